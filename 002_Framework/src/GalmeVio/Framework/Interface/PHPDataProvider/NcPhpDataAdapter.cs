/*
 * Loads the result of an NcPhpCommand into ADO.NET DataSets through the IDataAdapter interface.
 * Fill runs the stored command once and passes the open reader to FillSchema. FillSchema adds the
 * table from the reader's GetSchemaTable to the data set. Fill then copies every row the reader
 * yields into that table. The parameterless Fill wraps this in a new DataSet and returns its first
 * table.
 */
using System;
using System.Data;
using GalmeVio.Framework.Diagnose.Attribute;

namespace GalmeVio.Framework.Interface.PHPDataProvider
{
    [NcErrorTrace]
    public class NcPhpDataAdapter : IDataAdapter
    {
        /// <summary>
        /// Command run by every Fill and by the SchemaType overload of FillSchema.
        /// </summary>
        private NcPhpCommand _selectCommand;

        public NcPhpDataAdapter(NcPhpCommand selectCommand)
        {
            _selectCommand = selectCommand;
        }

        #region IDataAdapter Members

        public int Fill(DataSet dataSet)
        {
            int count = 0;
            // The reader overload of FillSchema is used so the command runs only once for both the
            // table and its rows.
            NcPhpDataReader reader = _selectCommand.ExecuteReader() as NcPhpDataReader;
            DataTable tbl = FillSchema(dataSet, reader)[0];
            dataSet.BeginInit();
            while (reader.Read())
            {
                DataRow row = tbl.NewRow();
                // Sized by FieldCount and read as strings, so each cell holds a string value. The
                // target table must have at least FieldCount columns, because ItemArray rejects an
                // array longer than the column count.
                string[] values = new string[reader.FieldCount];
                reader.GetValues(values);
                row.ItemArray = values;
                tbl.Rows.Add(row);
                // The count of rows added is the return value.
                count++;
            }
            dataSet.EndInit();
            return count;
        }

        public DataTable Fill()
        {
            DataSet dataSet = new DataSet();
            Fill(dataSet);
            // Returns null only when the data set ends up with no tables.
            if (dataSet.Tables.Count > 0) return dataSet.Tables[0];
            else return null;
        }

        public DataTable[] FillSchema(DataSet dataSet, SchemaType schemaType)
        {
            DataTable[] tbls = new DataTable[1];
            // Runs the command on its own to get a reader just for the schema. It adds one table
            // to the data set on each call.
            NcPhpDataReader reader = _selectCommand.ExecuteReader() as NcPhpDataReader;
            tbls[0] = reader.GetSchemaTable();

            dataSet.BeginInit();
            dataSet.Tables.Add(tbls[0]);
            dataSet.EndInit();
            return tbls;
        }

        public DataTable[] FillSchema(DataSet dataSet, NcPhpDataReader pReader)
        {
            DataTable[] tbls = new DataTable[1];
            tbls[0] = pReader.GetSchemaTable();

            dataSet.BeginInit();
            dataSet.Tables.Add(tbls[0]);
            dataSet.EndInit();
            return tbls;
        }

        public IDataParameter[] GetFillParameters()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public MissingMappingAction MissingMappingAction
        {
            get
            {
                throw new Exception("The method or operation is not implemented.");
            }
            set
            {
                throw new Exception("The method or operation is not implemented.");
            }
        }

        public MissingSchemaAction MissingSchemaAction
        {
            get
            {
                throw new Exception("The method or operation is not implemented.");
            }
            set
            {
                throw new Exception("The method or operation is not implemented.");
            }
        }

        public ITableMappingCollection TableMappings
        {
            get
            {
                throw new Exception("The method or operation is not implemented.");
            }
        }

        public int Update(DataSet dataSet)
        {
            throw new Exception("The method or operation is not implemented.");
        }


        #endregion
    }
}
