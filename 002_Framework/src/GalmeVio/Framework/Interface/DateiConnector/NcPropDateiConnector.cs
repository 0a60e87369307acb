using GalmeVio.Framework.General;

namespace GalmeVio.Framework.Interface.DateiConnector
{
    using GalmeVio.Common.Enumerations;

    using GalmeVio.Framework.General.Attribute;


    /// <summary>
    /// Einstellungen für einen Datei-Connector.
    /// </summary>
    public class NcPropDateiConnector : NcEinstellungen
    {

        /// <summary>
        /// Art der Verbindung.
        /// </summary>
        private NeDateiVerbindungsArten mDateiVerbindungsArt;

        /// <summary>
        /// Dateicodierung.
        /// </summary>
        private NeDateiEncodings mDateiEncoding;

        /// <summary>
        /// Konstruktor.
        /// </summary>
        /// <param name="pItem">Übergeordnetes GUI-Element. Etwa ListView.</param>
        /// <param name="pPrefix">Prefix für den Data-Manager. Ein Prefix für die
        /// Dateieinstellung.</param>
        /// <remarks>Für log4net werden die Parameter übergeben.</remarks>
        public NcPropDateiConnector(object pItem, string pPrefix) : base(pItem, pPrefix)
        {
            // Only the connection type gets a default. Pattern, directories and FTP data stay
            // null, and DateiEncoding holds the enum's zero value until settings are loaded or
            // set.
            mDateiVerbindungsArt = NeDateiVerbindungsArten.Lokal;
        }


        /// <summary>
        /// Art der Dateiverbindung lokal,...
        /// </summary>
        [NaEinstellung(NaEinstellung.NeEinstellungsTyp.Default)]
        public NeDateiVerbindungsArten DateiVerbindungsArt
        {
            // Plain accessors with no validation: any enum value is stored as given, and changing
            // it does not clear settings that belong to the other connection type.
            get { return mDateiVerbindungsArt; }
            set { mDateiVerbindungsArt = value; }
        }

        /// <summary>
        /// Dateimuster für Datei.
        /// </summary>
        private string mDateiNamenMuster;

        /// <summary>
        /// Dateimuster für Datei.
        /// </summary>
        [NaEinstellung(NaEinstellung.NeEinstellungsTyp.Default)]
        public string DateiNamenMuster
        {
            // The pattern is stored as an opaque string. Nothing here checks its syntax or whether
            // it matches any file.
            get { return mDateiNamenMuster; }
            set { mDateiNamenMuster = value; }
        }

        /// <summary>
        /// Lokales Dateiverzeichnis.
        /// </summary>
        private string mLokalesVerzeichnis;

        /// <summary>
        /// Lokales Dateiverzeichnis.
        /// </summary>
        [NaEinstellung(NaEinstellung.NeEinstellungsTyp.Default)]
        public string LokalesVerzeichnis
        {
            // No check is made that the directory exists or is an absolute path. Null stays null
            // until a value is loaded or assigned.
            get { return mLokalesVerzeichnis; }
            set { mLokalesVerzeichnis = value; }
        }

        /// <summary>
        /// Der FTP-Server.
        /// </summary>
        private string mFTPServer;

        /// <summary>
        /// Der FTP-Server.
        /// </summary>
        [NaEinstellung(NaEinstellung.NeEinstellungsTyp.Default)]
        public string FTPServer
        {
            // The FTP values are kept independent of DateiVerbindungsArt. They keep whatever was
            // loaded even while the connection type is Lokal.
            get { return mFTPServer; }
            set { mFTPServer = value; }
        }

        /// <summary>
        /// Dateiverzeichnis auf dem FTP-Server.
        /// </summary>
        private string mFTPVerzeichnis;

        /// <summary>
        /// Dateiverzeichnis auf dem FTP-Server.
        /// </summary>
        [NaEinstellung(NaEinstellung.NeEinstellungsTyp.Default)]
        public string FTPVerzeichnis
        {
            get { return mFTPVerzeichnis; }
            set { mFTPVerzeichnis = value; }
        }

        /// <summary>
        /// Benutzer für den FTP-Server.
        /// </summary>
        private string mFTPBenutzer;

        /// <summary>
        /// Benutzer für den FTP-Server.
        /// </summary>
        [NaEinstellung(NaEinstellung.NeEinstellungsTyp.Default)]
        public string FTPBenutzer
        {
            get { return mFTPBenutzer; }
            set { mFTPBenutzer = value; }
        }

        /// <summary>
        /// Passwort für den FTP-Server.
        /// </summary>
        private string mFTPPasswort;

        /// <summary>
        /// Passwort für den FTP-Server.
        /// </summary>
        [NaEinstellung(NaEinstellung.NeEinstellungsTyp.Default)]
        public string FTPPasswort
        {
            // The password is held and exposed as a plain string, the same as every other setting
            // in this class.
            get { return mFTPPasswort; }
            set { mFTPPasswort = value; }
        }

        /// <summary>
        /// Encoding für Datei.
        /// </summary>
        [NaEinstellung(NaEinstellung.NeEinstellungsTyp.Default)]
        public NeDateiEncodings DateiEncoding
        {
            // The constructor never assigns mDateiEncoding, so before loading it is the enum's
            // default value.
            get { return mDateiEncoding; }
            set { mDateiEncoding = value; }
        }

    }
}
