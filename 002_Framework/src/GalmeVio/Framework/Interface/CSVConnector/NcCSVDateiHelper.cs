/*
 * Converts between delimited text and a DataTable of string columns. CSVToTable takes one line to
 * size and name the columns, then rereads the text from the start, skips to the first data line
 * and fills rows until the text ends or MaxRows is reached. Every line read passes through
 * CleanString first. TableToCSV goes the other way, writing captions and then cell values joined
 * by Delimiter. Set the properties, Delimiter above all, before calling either method.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Data;
using System.IO;
using GalmeVio.Framework.Interface;


namespace GalmeVio.Framework.Interface.CSVConnector
{
    public class NcCSVDateiHelper
    {
        #region Variablendeklaration

        /// <summary>
        /// Zero-based index of the line holding column names; -1 means there is none, so the first
        /// line only fixes the column count.
        /// </summary>
        private int mvHeaderRow = -1;
        private string mvCSVDokument;
        /// <summary>
        /// Zero-based index of the first data line; with the default 0 and HeaderRow 0, the header
        /// line is also read as data.
        /// </summary>
        private int mvDataRow1;
        private string mvDelimiter;
        /// <summary>
        /// Zero or less means no row limit.
        /// </summary>
        private int mvMaxRows;

        #endregion

        #region Constructor
        public NcCSVDateiHelper()
        {
        }

        public NcCSVDateiHelper(string pCSVDokument)
        {
            CSVDokument = pCSVDokument;
        }

      
        #endregion

        #region Properties

        public string CSVDokument
        {
            get { return mvCSVDokument; }
            private set { mvCSVDokument = value; }
        }

        public int HeaderRow
        {
            get { return mvHeaderRow; }
            set { mvHeaderRow = value; }
        }

        public int DataRow1
        {
            get { return mvDataRow1; }
            set { mvDataRow1 = value; }
        }

        public string Delimiter
        {
            get { return mvDelimiter; }
            set { mvDelimiter = value; }
        }

        public int MaxRows
        {
            get { return mvMaxRows; }
            set { mvMaxRows = value; }
        }

		#endregion

        #region Methods

        public DataTable CSVToTable()
        {
            if (string.IsNullOrEmpty(CSVDokument))
                return null;

            DataTable oTable = new DataTable();
            string[] sFields;
            string sLine = null;
            DataRow oRow;
            int iRow = 0;

            StringReader oSR = new StringReader(CSVDokument);


            // HeaderRow 2 reads three lines, leaving sLine on line index 2.
            if (mvHeaderRow > -1)
            {
                for (int i = 0; i < mvHeaderRow +1; i++)
                {
                    sLine = CleanString(oSR.ReadLine());
                }
            }
            else
            {
                sLine = CleanString(oSR.ReadLine());
            }

            CreateColumns(oTable, sLine);

            if (oTable.Columns.Count == 0)
                return null;

            oSR.Close();
            // Headers and data are located by absolute line index, so reading restarts from the
            // top.
            oSR = new StringReader(CSVDokument);

            // Reads DataRow1 + 1 lines, so DataRow1 = 1 leaves sLine on line index 1.
            for (int i = 0; i < this.DataRow1 +1; i++)
            {
                sLine = CleanString(oSR.ReadLine());
            }

            while (sLine != null)
            {
                sFields = sLine.Split(new string[] { this.Delimiter }, StringSplitOptions.None);
                oRow = oTable.NewRow();

                // Extra fields beyond the column count are dropped, and missing ones leave the
                // cell DBNull.
                for (int j = 0; j < oTable.Columns.Count; j++)
                {
                    // COLUMNS COUNT VS COLUMNS.LENGTH
                    if (j < sFields.Length)
                    {
                        oRow[j] = sFields[j];
                    }
                }
                
                iRow++;

                // iRow is counted before the check, so with MaxRows 2 the third row makes iRow 3
                // and breaks before it is added, keeping exactly two rows.
                if ((this.MaxRows > 0) && (iRow > this.MaxRows))
                    break;

                oTable.Rows.Add(oRow);

                sLine = CleanString(oSR.ReadLine());
            }

            oSR.Close();
            oSR.Dispose();

            // Marks the loaded rows as Unchanged, so they do not count as pending additions.
            oTable.AcceptChanges();

            return oTable;
        }

        private string CleanString(string sLine)
        {
            if (sLine == null)
                return null;

            // SOME SQL DATABASES SEEM TO VALIDATE STATEMENTS. USED FOR DATA INSERTS
            sLine = sLine.Replace("'", "''");

            // DOUBLE QUOTES ONLY OPENING AND CLOSED
            sLine = sLine.Replace("\"", "");

            return sLine;
        }

        private void CreateColumns(DataTable oTable, string sLine)
        {
            int Count = 0;
            string ColName = null;
            DataColumn oCol;

            string[] sFields = sLine.Split(new string[] { Delimiter }, StringSplitOptions.None);

            for (int i = 0; i < sFields.Length; i++)
            {
                ColName = string.Empty;

                // Without a header row every field falls through to a generated name, giving
                // ColName_0, ColName_1 and so on.
                if (this.mvHeaderRow != -1)
                {
                    ColName = sFields[i];
                }

                if (ColName.Trim().Length == 0)
                {
                    ColName = string.Format("ColName_{0}", i.ToString());
                }

                // Duplicate names get a counter starting at the current column count plus 100: for
                // header "A;A" the second A becomes ColName_101.
                Count = oTable.Columns.Count + 100;
                while (oTable.Columns.Contains(ColName))
                {
                    ColName = string.Format("ColName_{0}", Count.ToString());
                    Count++;
                }

                oCol = new DataColumn(ColName, Type.GetType("System.String"));
                oTable.Columns.Add(oCol);
            }
        }

        public string TableToCSV(DataTable dvData, bool bExcludeTitles)
        {
            if (dvData == null)
                return null;

            StringBuilder sbLine = new StringBuilder();
            StringBuilder sbDoc = new StringBuilder();
            StringWriter sw = new StringWriter(sbDoc);

            if (!bExcludeTitles)
            {
                foreach (DataColumn oCol in dvData.Columns)
                {
                    // The column Caption is written, not ColumnName, and values are not quoted or
                    // escaped.
                    sbLine.AppendFormat("{0}{1}", oCol.Caption, Delimiter);
                }

                // Drops the last character to remove the trailing delimiter.
                sbLine.Length = sbLine.Length - 1;
                sw.WriteLine(sbLine.ToString());
            }

            for (int i = 0; i < dvData.Rows.Count; i++)
            {
                sbLine.Length = 0;
                for (int k = 0; k < dvData.Columns.Count; k++)
                {
                    // Convert.ToString turns DBNull into an empty string, so null cells come out
                    // as empty fields.
                    sbLine.AppendFormat("{0}{1}", Convert.ToString(dvData.Rows[i][k]), Delimiter);
                }
                sbLine.Length = sbLine.Length - 1;
                sw.WriteLine(sbLine.ToString());
            }

            sw.Flush();
            sw.Close();

            return sbDoc.ToString();
        }

        #endregion
    }
}
