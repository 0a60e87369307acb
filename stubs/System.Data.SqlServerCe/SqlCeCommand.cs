// Stand-in für System.Data.SqlServerCe.SqlCeCommand (SQL Server Compact, nur Windows).
// Reicht an Mono.Data.Sqlite.SqliteCommand weiter; der Befehlstext geht vorher durch
// SqlCeDialekt.Uebersetzen (SQL-Server-Compact-SQL nach SQLite). Nur die Member, die
// NcSQLCompactServerInterfaceModel und NcAppDataModel verwenden.
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    /// <summary>
    /// SQL-Befehl auf einer SqlCeConnection.
    /// </summary>
    public sealed class SqlCeCommand
    {
        private readonly SqlCeParameterCollection mParameters;

        /// <summary>
        /// Befehl ohne Text und ohne Verbindung.
        /// </summary>
        public SqlCeCommand()
        {
            mParameters = new SqlCeParameterCollection();
            CommandText = string.Empty;
        }

        /// <summary>
        /// Befehlstext im SQL von SQL Server Compact.
        /// </summary>
        public string CommandText { get; set; }

        /// <summary>
        /// Verbindung, auf der der Befehl läuft.
        /// </summary>
        public SqlCeConnection Connection { get; set; }

        /// <summary>
        /// Transaktion, in der der Befehl läuft.
        /// </summary>
        public SqlCeTransaction Transaction { get; set; }

        /// <summary>
        /// Parameter des Befehls (Namen mit "@").
        /// </summary>
        public SqlCeParameterCollection Parameters
        {
            get { return mParameters; }
        }

        /// <summary>
        /// Führt den Befehl aus.
        /// </summary>
        /// <returns>Anzahl betroffener Zeilen.</returns>
        public int ExecuteNonQuery()
        {
            using (SqliteCommand lBefehl = SqliteBefehlErstellen())
            {
                return lBefehl.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Baut den SQLite-Befehl: übersetzter Text, geöffnete Verbindung, Transaktion und Parameter.
        /// </summary>
        internal SqliteCommand SqliteBefehlErstellen()
        {
            if (Connection == null || Connection.Sqlite == null || Connection.Sqlite.State != ConnectionState.Open)
            {
                throw new InvalidOperationException("Der Befehl braucht eine geöffnete Verbindung.");
            }

            SqliteCommand lBefehl = new SqliteCommand(SqlCeDialekt.Uebersetzen(CommandText), Connection.Sqlite);
            if (Transaction != null)
            {
                lBefehl.Transaction = Transaction.Sqlite;
            }
            foreach (SqlCeParameter lParameter in mParameters)
            {
                lBefehl.Parameters.AddWithValue(lParameter.ParameterName, lParameter.Value);
            }
            return lBefehl;
        }
    }
}
