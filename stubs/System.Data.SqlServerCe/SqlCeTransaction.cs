// Stand-in für System.Data.SqlServerCe.SqlCeTransaction (SQL Server Compact, nur Windows).
// Reicht an Mono.Data.Sqlite.SqliteTransaction weiter. Nur Commit und Rollback, wie die Aufrufer sie brauchen.
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    /// <summary>
    /// Transaktion auf einer SqlCeConnection.
    /// </summary>
    public sealed class SqlCeTransaction
    {
        private readonly SqliteTransaction mSqlite;

        internal SqlCeTransaction(SqliteTransaction pSqlite)
        {
            mSqlite = pSqlite;
        }

        /// <summary>
        /// Die SQLite-Transaktion, an die weitergereicht wird.
        /// </summary>
        internal SqliteTransaction Sqlite
        {
            get { return mSqlite; }
        }

        /// <summary>
        /// Schreibt die Änderungen der Transaktion fest.
        /// </summary>
        public void Commit()
        {
            mSqlite.Commit();
        }

        /// <summary>
        /// Verwirft die Änderungen der Transaktion.
        /// </summary>
        public void Rollback()
        {
            mSqlite.Rollback();
        }
    }
}
