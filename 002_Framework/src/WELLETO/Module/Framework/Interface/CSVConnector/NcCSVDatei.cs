using System.Data;
using GalmeVio.General.Trace.Framework.Attribute;
using GalmeVio.Framework.General;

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
            [NcMethodInfo(
                Category = NeTracingCategoryEnum.Method,
                Duration = NeTracingDurationEnum.None,
                Importance = NeTracingImportanceEnum.High,
                Visibility = NeTracingVisibilityEnum.Logfile
            )]
            get
            {
                return mCSVDokument;
            }
            [NcMethodInfo(
                Category = NeTracingCategoryEnum.Method,
                Duration = NeTracingDurationEnum.None,
                Importance = NeTracingImportanceEnum.High,
                Visibility = NeTracingVisibilityEnum.Logfile
            )]
            private set
            {
                mCSVDokument = value;
            }
        }
        #endregion
        #endregion

        #region Konstruktoren
        [NcMethodInfo(
                Category = NeTracingCategoryEnum.Method,
                Duration = NeTracingDurationEnum.None,
                Importance = NeTracingImportanceEnum.High,
                Visibility = NeTracingVisibilityEnum.Logfile
            )]
        internal NcCSVDatei(NcCSVConnectorModel pCSVConnectorModel, string pDateiName, string pVerzeichnis)
            : base(pCSVConnectorModel, pDateiName, pVerzeichnis)
        {
        }
        #endregion

        #region Methoden des Dokuments


        [NcMethodInfo(
                Category = NeTracingCategoryEnum.Method,
                Duration = NeTracingDurationEnum.None,
                Importance = NeTracingImportanceEnum.High,
                Visibility = NeTracingVisibilityEnum.Logfile
            )]
        public void XMLDokumentEinlesen()
        {
            DokumentEinlesen();
            Framework.Interface.CSVConnector.NcCSVDateiHelper vCSVHelper = new Framework.Interface.CSVConnector.NcCSVDateiHelper(this.Dokument);

            vCSVHelper.CSVToTable();

        }

        #endregion
    }
}
