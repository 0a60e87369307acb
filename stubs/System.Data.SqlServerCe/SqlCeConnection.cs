// Stand-in für System.Data.SqlServerCe.SqlCeConnection (SQL Server Compact, nur Windows).
// Reicht an Mono.Data.Sqlite.SqliteConnection weiter: die Data Source der Verbindungszeichenfolge
// ist der Pfad der SQLite-Datei; "encryption mode" und "Password" haben in SQLite kein Gegenstück
// und werden übergangen. Nur die Member, die NcSQLCompactServerInterfaceModel und NcAppDataModel verwenden.
using System;
using System.Data.Common;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    /// <summary>
    /// Verbindung zu einer Datenbankdatei; die Datei ist eine SQLite-Datenbank.
    /// </summary>
    public sealed class SqlCeConnection
    {
        private string mConnectionString;
        private SqliteConnection mSqlite;

        /// <summary>
        /// Verbindung ohne Verbindungszeichenfolge.
        /// </summary>
        public SqlCeConnection()
        {
            mConnectionString = string.Empty;
        }

        /// <summary>
        /// Verbindung mit Verbindungszeichenfolge im Format von SQL Server Compact.
        /// </summary>
        /// <param name="pConnectionString">z.B. "Data Source=...AppSettings.sdf;encryption mode=...;Password=..."</param>
        public SqlCeConnection(string pConnectionString)
        {
            ConnectionString = pConnectionString;
        }

        /// <summary>
        /// Verbindungszeichenfolge im Format von SQL Server Compact.
        /// </summary>
        public string ConnectionString
        {
            get { return mConnectionString; }
            set { mConnectionString = value ?? string.Empty; }
        }

        /// <summary>
        /// Pfad der Datenbankdatei (die Data Source), wie bei SQL Server Compact.
        /// </summary>
        public string Database
        {
            get { return DatenquelleLesen(mConnectionString); }
        }

        /// <summary>
        /// Die geöffnete SQLite-Verbindung, an die Befehle weitergereicht werden (null, solange nie geöffnet).
        /// </summary>
        internal SqliteConnection Sqlite
        {
            get { return mSqlite; }
        }

        /// <summary>
        /// Öffnet die Verbindung. Wie bei SQL Server Compact muss die Datei schon bestehen (SqlCeEngine.CreateDatabase).
        /// </summary>
        public void Open()
        {
            if (mSqlite == null)
            {
                mSqlite = new SqliteConnection();
            }
            if (mSqlite.State == ConnectionState.Closed)
            {
                mSqlite.ConnectionString = SqliteVerbindungszeichenfolge(Database);
            }
            mSqlite.Open();
        }

        /// <summary>
        /// Schließt die Verbindung; schadet nicht, wenn sie schon geschlossen ist.
        /// </summary>
        public void Close()
        {
            if (mSqlite != null)
            {
                mSqlite.Close();
            }
        }

        /// <summary>
        /// Beginnt eine Transaktion auf der geöffneten Verbindung.
        /// </summary>
        public SqlCeTransaction BeginTransaction()
        {
            if (mSqlite == null)
            {
                throw new InvalidOperationException("Die Verbindung ist nicht geöffnet.");
            }
            return new SqlCeTransaction(mSqlite.BeginTransaction());
        }

        /// <summary>
        /// Liest die Data Source aus einer Verbindungszeichenfolge von SQL Server Compact.
        /// </summary>
        internal static string DatenquelleLesen(string pConnectionString)
        {
            DbConnectionStringBuilder lBuilder = new DbConnectionStringBuilder();
            lBuilder.ConnectionString = pConnectionString ?? string.Empty;
            object lPfad;
            if (lBuilder.TryGetValue("Data Source", out lPfad))
            {
                return Convert.ToString(lPfad);
            }
            return string.Empty;
        }

        /// <summary>
        /// Verbindungszeichenfolge für SQLite zur Datei pPfad; fehlt die Datei, schlägt Open fehl wie bei SQL Server Compact.
        /// </summary>
        internal static string SqliteVerbindungszeichenfolge(string pPfad)
        {
            SqliteConnectionStringBuilder lBuilder = new SqliteConnectionStringBuilder();
            lBuilder.DataSource = pPfad;
            lBuilder.FailIfMissing = true;
            return lBuilder.ConnectionString;
        }
    }
}
