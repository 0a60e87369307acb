// Stand-in für System.Data.SqlServerCe.SqlCeDataAdapter (SQL Server Compact, nur Windows).
// Reicht an Mono.Data.Sqlite.SqliteDataAdapter weiter. Nur der Konstruktor mit Befehl und Fill(DataTable),
// wie NcSQLCompactServerInterfaceModel und NcAppDataModel sie verwenden.
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    /// <summary>
    /// Füllt eine DataTable aus dem Ergebnis eines SqlCeCommand.
    /// </summary>
    public sealed class SqlCeDataAdapter
    {
        private readonly SqlCeCommand mSelectCommand;

        /// <summary>
        /// Adapter für den Abfragebefehl pSelectCommand.
        /// </summary>
        public SqlCeDataAdapter(SqlCeCommand pSelectCommand)
        {
            mSelectCommand = pSelectCommand;
        }

        /// <summary>
        /// Führt die Abfrage aus und trägt das Ergebnis in pDataTable ein.
        /// </summary>
        /// <returns>Anzahl eingetragener Zeilen.</returns>
        public int Fill(DataTable pDataTable)
        {
            using (SqliteCommand lBefehl = mSelectCommand.SqliteBefehlErstellen())
            using (SqliteDataAdapter lAdapter = new SqliteDataAdapter(lBefehl))
            {
                return lAdapter.Fill(pDataTable);
            }
        }
    }
}
