// Stand-in für System.Data.SqlServerCe.SqlCeParameterCollection und SqlCeParameter (SQL Server Compact, nur Windows).
// Sammelt nur Name und Wert; SqlCeCommand reicht sie beim Ausführen an Mono.Data.Sqlite.SqliteParameter weiter.
// Nur AddWithValue und Clear, wie die Aufrufer sie brauchen.
using System.Collections.Generic;

namespace System.Data.SqlServerCe
{
    /// <summary>
    /// Parameter eines SqlCeCommand.
    /// </summary>
    public sealed class SqlCeParameterCollection : IEnumerable<SqlCeParameter>
    {
        private readonly List<SqlCeParameter> mParameter = new List<SqlCeParameter>();

        /// <summary>
        /// Fügt einen Parameter mit Wert hinzu.
        /// </summary>
        /// <param name="pParameterName">Name wie im Befehlstext, z.B. "@Name".</param>
        /// <param name="pValue">Wert; DBNull.Value für NULL.</param>
        public SqlCeParameter AddWithValue(string pParameterName, object pValue)
        {
            SqlCeParameter lParameter = new SqlCeParameter(pParameterName, pValue);
            mParameter.Add(lParameter);
            return lParameter;
        }

        /// <summary>
        /// Entfernt alle Parameter.
        /// </summary>
        public void Clear()
        {
            mParameter.Clear();
        }

        /// <summary>
        /// Zählt die Parameter auf.
        /// </summary>
        public IEnumerator<SqlCeParameter> GetEnumerator()
        {
            return mParameter.GetEnumerator();
        }

        Collections.IEnumerator Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    /// <summary>
    /// Ein Parameter eines SqlCeCommand: Name und Wert.
    /// </summary>
    public sealed class SqlCeParameter
    {
        internal SqlCeParameter(string pParameterName, object pValue)
        {
            ParameterName = pParameterName;
            Value = pValue;
        }

        /// <summary>
        /// Name wie im Befehlstext, z.B. "@Name".
        /// </summary>
        public string ParameterName { get; private set; }

        /// <summary>
        /// Wert des Parameters.
        /// </summary>
        public object Value { get; private set; }
    }
}
