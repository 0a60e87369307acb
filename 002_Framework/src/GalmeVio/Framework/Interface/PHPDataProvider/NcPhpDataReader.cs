using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Xml;
using System.Xml.XPath;
using GalmeVio.Framework.Diagnose.Attribute;

namespace GalmeVio.Framework.Interface.PHPDataProvider
{
    /// <summary>
    /// Forward-only reader over an XML CommandResult string. Each /CommandResult/Reihe element is
    /// one row, and its Spalte children are the column values as strings, matched to
    /// /CommandResult/Headers/ColHeader names by position only.
    /// </summary>
    [NcErrorTrace]
    [NcErrorTrace]
    [NcErrorTrace]
    [NcErrorTrace]
    [NcErrorTrace]
    [NcErrorTrace]
    [NcErrorTrace]
    [NcErrorTrace]
    [NcErrorTrace]
    [NcErrorTrace]
    [NcErrorTrace]
    [NcErrorTrace]
    [NcErrorTrace]
    [NcErrorTrace]
    [NcErrorTrace]
    [NcErrorTrace]
    [NcErrorTrace]
    [NcErrorTrace]
    [NcErrorTrace]
    [NcErrorTrace]
    [NcErrorTrace]
    [NcErrorTrace]
    [NcErrorTrace]
    [NcErrorTrace]
    [NcErrorTrace]
    [NcErrorTrace]
    [NcErrorTrace]
    [NcErrorTrace]
    [NcErrorTrace]
    [NcErrorTrace]
    [NcErrorTrace]
    [NcErrorTrace]
    [NcErrorTrace]
    public class NcPhpDataReader : IDataReader, IDataRecord
    {
        private string _commandResult;

        private bool _isClosed;

        private XPathDocument _document;

        private XPathNavigator _navigator;

        private XPathNodeIterator _iterator;

        private List<string> _curColumns;

        #region Constructor

        /// <summary>
		/// 
		/// Constructor
		/// 
		/// Opens the reader working on the passed result string from php query.
		/// 
		/// Exceptions: never due to Aspect.
		/// 
		/// Changes: none
		/// Refactorings: none
		/// 
		/// </summary>
		/// <param name="commandResult">String with XML CommandResult from PHP query.</param>
        public NcPhpDataReader(string commandResult)
        {
            // init default values
            _isClosed = true;
            // Starts empty so FieldCount is 0 until the first successful Read.
            _curColumns = new List<string>();

            // real code
            _commandResult = commandResult;
            // DTDs are ignored and no resolver is set, so declarations and external references in
            // the result string are neither expanded nor fetched.
            XmlReaderSettings settings = new XmlReaderSettings();
            settings.DtdProcessing = DtdProcessing.Ignore;
            settings.XmlResolver = null;
            // The whole string is parsed here; malformed XML throws from the constructor, so no
            // half-open reader is ever returned.
            _document = new XPathDocument(XmlReader.Create(new StringReader(_commandResult), settings));
            _navigator = _document.CreateNavigator();

            // XPath attention: count starts at 1  !!!!!!!!!!!!
            _iterator = _navigator.Select("/CommandResult/Reihe");

            // Only from here does the reader count as open; while closed, Read returns false and
            // GetSchemaTable returns an empty table.
            _isClosed = false;
        }

        #endregion

        #region Close

        /// <summary> 
        /// Close the current result and cleanup some things.
        /// 
        /// 
        /// Exceptions: never due to Aspect.
        /// 
        /// Changes: none
        /// Refactorings: none
        /// </summary>
        public void Close()
        {
            // real code
            _isClosed = true;
        }

        #endregion

        #region Depth

        /// <summary>
		/// Return the Depth of nesting - currently always 0. 
		/// 
		/// Exceptions: never due to Aspect
		/// 
		/// Changes: none
		/// Refactorings: none
		/// </summary>
		public int Depth
        {
            get
            {
                // real code
                return 0;
            }
        }

        #endregion

        #region GetSchemaTable

        /// <summary>
		/// Only workable for simple queries returning only rows not grouped.
		/// 
		/// 
		/// Exceptions: never due to Aspect.
		/// 
		/// Changes: none
		/// Refactorings: none
		/// </summary>
		public DataTable GetSchemaTable()
        {
            // real code
            DataTable result = new DataTable();

            // A closed reader yields a table without columns, so GetName, GetOrdinal, GetFieldType
            // and the name indexer fail on lookup.
            if (!IsClosed)
            {
                // Names come from the header block and do not depend on the current row.
                XPathNodeIterator iterator = _navigator.Select("/CommandResult/Headers/ColHeader");
                while (iterator.MoveNext())
                {
                    // add the column as string, we don't know any other, should not be used
                    result.Columns.Add(iterator.Current.Value, typeof(string));
                }
            }

            // Rebuilt on every call; each name or type lookup re-queries the document.
            return result;
        }

        #endregion

        #region IsClosed

        /// <summary>
        /// 
        /// Returns the _isClosed flag, we dont't have to care about C# closed keyword.
        /// 
        /// Exceptions: never due to Aspect.
        /// 
        /// Changes: none
        /// Refactorings: none
        /// 
        /// </summary>
        public bool IsClosed
        {
            get
            {
                // real code
                return _isClosed;
            }
        }

        #endregion

        #region NextResult

        /// <summary>
        /// Moves to the next result. As we don't support resultsets return false.
        /// 
        /// Exceptions: never due to Aspect.
        /// 
        /// Changes: none
        /// Refactorings: none
        /// </summary>
        public bool NextResult()
        {
            // real code
            return false;
        }

        #endregion

        #region Read

        /// <summary>
        /// 
        /// Reads an entry from the result. Returns true if a new entry is present, false otherwise.
        /// 
        /// 
        /// Exceptions: never due to Aspect.
        /// 
        /// Changes: none
        /// Refactorings: none
        /// </summary>
        public bool Read()
        {
            // real code
            bool result = false;
            // After Close, the values of the last row stay in _curColumns.
            if (!IsClosed)
            {
                // The iterator only moves forward, and there is no reset, so rows cannot be
                // revisited.
                result = _iterator.MoveNext();
                // Cleared even when the end is reached, so after Read returns false FieldCount is
                // 0 and any column access throws.
                _curColumns.Clear();
                if (result)
                {
                    // Relative path: only direct Spalte children of the current row, in document
                    // order; index i is the i-th Spalte element.
                    XPathNodeIterator columnIterator = _iterator.Current.Select("Spalte");
                    while (columnIterator.MoveNext())
                    {
                        // Value is the element's concatenated text; an empty element gives an
                        // empty string, which IsDBNull reports as null.
                        _curColumns.Add(columnIterator.Current.Value);
                    }
                }
            }

            return result;
        }

        #endregion

        #region RecordsAffected

        /// <summary>
		/// 
		/// Not supported - currently always returns 0.
		/// 
		/// 
		/// Exceptions: never due to Aspect.
		/// 
		/// Changes: none
		/// Refactorings: none
		/// </summary>
		public int RecordsAffected
        {
            get
            {
                // real code
                return 0;
            }
        }

        #endregion

        #region Dispose

        /// <summary>
        /// Only sets the closed flag; the parsed document stays referenced.
        /// </summary>
        public void Dispose()
        {
            // real code
            Close();
        }

        #endregion

        #region FieldCount

        /// <summary>
		/// 
		/// FieldCount of current row.
		/// 
		/// Small problem : empty results are also return with one colum.
		/// 
		/// Exceptions: never due to Aspect.
		/// 
		/// Changes: none
		/// Refactorings: none
		/// </summary>
		public int FieldCount
        {
            get
            {
                // real code
                return _curColumns.Count;
            }
        }


        #endregion

        #region GetBoolean

        /// <summary>
		/// 
		/// Gets the column specified by index converted to boolean.
		/// 
		/// 
		/// Exceptions: never due to Aspect.
		/// 
		/// Changes: none
		/// Refactorings: none
		/// 
		/// </summary>
		/// <param name="i">Index of column</param>
		/// <returns></returns>
        public bool GetBoolean(int i)
        {
            // real code
            return Convert.ToBoolean(_curColumns[i]);
        }

        #endregion

        #region GetByte

        public byte GetByte(int i)
        {
            // real code
            return Convert.ToByte(_curColumns[i]);
        }

        #endregion

        #region GetBytes

        public long GetBytes(int i, long fieldOffset, byte[] buffer, int bufferoffset, int length)
        {
            // real code
            return 0;
        }

        #endregion

        #region GetChar

        public char GetChar(int i)
        {
            // real code
            return Convert.ToChar(_curColumns[i]);
        }

        #endregion

        #region GetChars

        public long GetChars(int i, long fieldoffset, char[] buffer, int bufferoffset, int length)
        {
            // real code
            return 0;
        }

        #endregion

        #region GetData

        /// <summary>
        /// The column text is parsed as a full CommandResult document; text that is not XML throws
        /// from the constructor.
        /// </summary>
        public IDataReader GetData(int i)
        {
            // real code
            return new NcPhpDataReader(_curColumns[i]);
        }

        #endregion

        #region GetDataTypeName

        /// <summary>
        /// Always "String", because GetSchemaTable adds every column as string.
        /// </summary>
        public string GetDataTypeName(int i)
        {
            // real code
            return GetSchemaTable().Columns[i].DataType.Name;
        }

        #endregion

        #region GetDateTime

        /// <summary>
        /// Parsed with the current thread culture, unlike GetDecimal, GetDouble and GetFloat, which
        /// use the invariant culture.
        /// </summary>
        public DateTime GetDateTime(int i)
        {
            // real code
            return Convert.ToDateTime(_curColumns[i]);
        }

        #endregion

        #region GetDecimal

        /// <summary>
        /// Invariant culture, so "1.5" reads as one and a half whatever the machine locale is.
        /// </summary>
        public decimal GetDecimal(int i)
        {
            // real code
            return Convert.ToDecimal(_curColumns[i], CultureInfo.InvariantCulture);
        }

        #endregion

        #region GetDouble

        public double GetDouble(int i)
        {
            // real code
            return Convert.ToDouble(_curColumns[i], CultureInfo.InvariantCulture);
        }

        #endregion

        #region GetFieldType

        public Type GetFieldType(int i)
        {
            // real code
            return GetSchemaTable().Columns[i].DataType;
        }

        #endregion

        #region GetFloat

        public float GetFloat(int i)
        {
            // real code
            return Convert.ToSingle(_curColumns[i], CultureInfo.InvariantCulture);
        }

        #endregion

        #region GetGuid

        public Guid GetGuid(int i)
        {
            // real code
            return Guid.NewGuid();
        }

        #endregion

        #region GetInt16

        /// <summary>
        /// Current culture; out-of-range text throws OverflowException, e.g. "40000" for Int16.
        /// </summary>
        public short GetInt16(int i)
        {
            // real code
            return Convert.ToInt16(_curColumns[i]);
        }

        #endregion

        #region GetInt32

        public int GetInt32(int i)
        {
            // real code
            return Convert.ToInt32(_curColumns[i]);
        }

        #endregion

        #region GetInt64

        public long GetInt64(int i)
        {
            // real code
            return Convert.ToInt64(_curColumns[i]);
        }

        #endregion

        #region GetName

        public string GetName(int i)
        {
            // real code
            return GetSchemaTable().Columns[i].ColumnName;
        }

        #endregion

        #region GetOrdinal

        /// <summary>
        /// Columns[name] returns null for an unknown name, so an unknown name throws
        /// NullReferenceException here.
        /// </summary>
        public int GetOrdinal(string name)
        {
            // real code
            return GetSchemaTable().Columns[name].Ordinal;
        }

        #endregion

        #region GetString

        public string GetString(int i)
        {
            // real code
            return Convert.ToString(_curColumns[i]);
        }

        #endregion

        #region GetValue

        /// <summary>
        /// Values are returned as the raw strings, with no type conversion.
        /// </summary>
        public object GetValue(int i)
        {
            // real code
            return _curColumns[i];
        }

        #endregion

        #region GetValues

        /// <summary>
        /// values must have at least FieldCount slots, or the copy throws IndexOutOfRangeException.
        /// </summary>
        public int GetValues(object[] values)
        {
            // real code
            for (int i = 0; i < _curColumns.Count; i++)
            {
                values[i] = _curColumns[i];
            }

            return values.Length;
        }

        #endregion

        #region IsDBNull

        public bool IsDBNull(int i)
        {
            // real code
            if (_curColumns[i] != null)
            {
                // An empty string counts as DB null, so an empty text value cannot be told apart
                // from a missing one.
                return _curColumns[i].Length == 0;
            }
            else
            {
                return true;
            }
        }

        #endregion

        /// <summary>
        /// The name is resolved through the header list on each access.
        /// </summary>
        public object this[string name]
        {
            get
            {
                // real code
                return _curColumns[GetSchemaTable().Columns[name].Ordinal];
            }
        }


        public object this[int i]
        {
            get
            {
                // real code
                return _curColumns[i];
            }
        }
    }

}
