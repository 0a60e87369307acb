// Stand-in für System.Data.SqlServerCe.SqlCeEngine (SQL Server Compact, nur Windows).
// CreateDatabase legt über Mono.Data.Sqlite eine leere SQLite-Datei an der Data Source an;
// "encryption mode" und "Password" haben in SQLite kein Gegenstück und werden übergangen.
using System.IO;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    /// <summary>
    /// Verwaltung einer Datenbankdatei; hier nur das Anlegen.
    /// </summary>
    public sealed class SqlCeEngine
    {
        private readonly string mConnectionString;

        /// <summary>
        /// Engine für die Datenbank der Verbindungszeichenfolge (Format von SQL Server Compact).
        /// </summary>
        public SqlCeEngine(string pConnectionString)
        {
            mConnectionString = pConnectionString;
        }

        /// <summary>
        /// Legt die leere Datenbankdatei an. Wie bei SQL Server Compact ein Fehler, wenn sie schon besteht.
        /// </summary>
        public void CreateDatabase()
        {
            string lPfad = SqlCeConnection.DatenquelleLesen(mConnectionString);
            if (File.Exists(lPfad))
            {
                throw new IOException(string.Format("Die Datenbankdatei {0} besteht bereits.", lPfad));
            }
            SqliteConnection.CreateFile(lPfad);
        }
    }
}
