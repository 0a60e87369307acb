// Teil des Stand-ins für System.Data.SqlServerCe (SQL Server Compact, nur Windows).
// Übersetzt das SQL von SQL Server Compact, das die Aufrufer senden, in SQL für SQLite
// (Mono.Data.Sqlite). Übersetzt wird nur, was die Aufrufer tatsächlich schicken; Text in
// '...'-Zeichenketten bleibt unberührt.
using System.Text.RegularExpressions;

namespace System.Data.SqlServerCe
{
    /// <summary>
    /// Übersetzung von SQL-Server-Compact-SQL nach SQLite.
    /// </summary>
    internal static class SqlCeDialekt
    {
        /// <summary>Eine '...'-Zeichenkette (mit '' als Anführungszeichen darin); als Gruppe, damit Split sie behält.</summary>
        private static readonly Regex mZeichenkette = new Regex("('(?:[^']|'')*')");

        /// <summary>"DELETE Tabelle WHERE ..." ohne FROM, das SQLite verlangt.</summary>
        private static readonly Regex mDeleteOhneFrom = new Regex(@"^\s*DELETE\s+(?!FROM\b)", RegexOptions.IgnoreCase);

        /// <summary>"bigint IDENTITY(0,1)" / "int IDENTITY(1,1)", ggf. mit folgendem PRIMARY KEY.</summary>
        private static readonly Regex mIdentity = new Regex(@"\b(?:BIG)?INT\s+IDENTITY\s*\(\s*-?\d+\s*,\s*-?\d+\s*\)(?:\s+PRIMARY\s+KEY)?", RegexOptions.IgnoreCase);

        /// <summary>GETDATE() – die lokale Uhrzeit wie bei SQL Server Compact.</summary>
        private static readonly Regex mGetDate = new Regex(@"\bGETDATE\s*\(\s*\)", RegexOptions.IgnoreCase);

        /// <summary>Die Tabellenliste INFORMATION_SCHEMA.TABLES.</summary>
        private static readonly Regex mInformationSchemaTables = new Regex(@"\bINFORMATION_SCHEMA\s*\.\s*TABLES\b", RegexOptions.IgnoreCase);

        /// <summary>
        /// Übersetzt einen Befehlstext von SQL Server Compact nach SQLite.
        /// </summary>
        /// <param name="pSql">Befehlstext im SQL von SQL Server Compact.</param>
        /// <returns>Befehlstext für SQLite.</returns>
        internal static string Uebersetzen(string pSql)
        {
            if (string.IsNullOrEmpty(pSql))
            {
                return pSql;
            }

            // Der Anfang steht nie in einer Zeichenkette.
            string lSql = mDeleteOhneFrom.Replace(pSql, "DELETE FROM ");

            // Gerade Indizes liegen außerhalb von Zeichenketten, ungerade sind die Zeichenketten selbst.
            string[] lTeile = mZeichenkette.Split(lSql);
            for (int i = 0; i < lTeile.Length; i += 2)
            {
                string lTeil = lTeile[i];
                lTeil = mIdentity.Replace(lTeil, "INTEGER PRIMARY KEY AUTOINCREMENT");
                lTeil = mGetDate.Replace(lTeil, "datetime('now','localtime')");
                lTeil = mInformationSchemaTables.Replace(lTeil, "(SELECT name AS TABLE_NAME FROM sqlite_master WHERE type = 'table' AND name NOT LIKE 'sqlite_%')");
                lTeile[i] = lTeil;
            }
            return string.Concat(lTeile);
        }
    }
}
