using System.Data;
using GalmeVio.Framework.General;
using GalmeVio.Framework.Diagnose.Attribute;

namespace GalmeVio.Framework.Interface.CSVConnector
{
    public class NcCSVDatei : DateiConnector.NcDokument
    {
        #region private Variablen
        private DataSet mCSVDokument;
        #endregion

        #region Eigenschaften
        #region Eigenschaften des Dokuments
        public DataSet CSVDokument
        {
            [NcErrorTrace]
            get
            {
                return mCSVDokument;
            }
            [NcErrorTrace]
            private set
            {
                mCSVDokument = value;
            }
        }
        #endregion
        #endregion

        #region Konstruktoren
        [NcErrorTrace]
        internal NcCSVDatei(NcCSVConnectorModel pCSVConnectorModel, string pDateiName, string pVerzeichnis)
            : base(pCSVConnectorModel, pDateiName, pVerzeichnis)
        {
        }
        #endregion

        #region Methoden des Dokuments


        [NcErrorTrace]
        public void XMLDokumentEinlesen()
        {
            DokumentEinlesen();
            Framework.Interface.CSVConnector.NcCSVDateiHelper vCSVHelper = new Framework.Interface.CSVConnector.NcCSVDateiHelper(this.Dokument);

            vCSVHelper.CSVToTable();

        }

        #endregion
    }
}
