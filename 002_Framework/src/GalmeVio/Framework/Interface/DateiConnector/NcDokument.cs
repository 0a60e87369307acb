/*
 * Holds one file known to a file connector. The constructor records the connector model, file name
 * and directory. DokumentEinlesen reads the whole file into Dokument as text, using the encoding
 * from the model's controller configuration.
 */
using System.IO;


namespace GalmeVio.Framework.Interface.DateiConnector {
    public class NcDokument : NiDokument {

        #region Felder

        private string mDateiName;
        private string mVerzeichnis;
        private NcDateiConnectorModel mDateiConnectorModel;

        /// <summary>
        /// Stays null until DokumentEinlesen succeeds.
        /// </summary>
        private string mDokument;

        #endregion

        #region Eigenschaften

        public string DateiName {
            get { return mDateiName; }
            private set { mDateiName = value; }
        }

        /// <summary>
        /// Settable after construction, so the directory can change before the file is read.
        /// </summary>
        internal string Verzeichnis {
            get { return mVerzeichnis; }
            set { mVerzeichnis = value; }
        }

        internal NcDateiConnectorModel DateiConnectorModel {
            get { return mDateiConnectorModel; }
            private set { mDateiConnectorModel = value; }
        }

        public string Dokument {
            get { return mDokument; }
            private set { mDokument = value; }
        }

        #endregion

        #region Konstruktoren

        internal NcDokument(NcDateiConnectorModel pDateiConnectorModel, string pDateiName, string pVerzeichnis) {
            DateiConnectorModel = pDateiConnectorModel;

            DateiName = pDateiName;
            Verzeichnis = pVerzeichnis;
        }

        #endregion

        #region Methoden

        public void DokumentEinlesen() {
            string lDateiPfad;

            // Path.Combine with "C:\in" and "a.txt" gives "C:\in\a.txt"; if DateiName is rooted,
            // Verzeichnis is ignored.
            lDateiPfad = Path.Combine(Verzeichnis, DateiName);
            // File.ReadAllText throws if the file is missing or unreadable, leaving Dokument
            // unchanged.
            Dokument = File.ReadAllText(lDateiPfad, DateiConnectorModel.DateiControllerKonfiguration.GetEncoding());
        }

        #endregion

    }
}
