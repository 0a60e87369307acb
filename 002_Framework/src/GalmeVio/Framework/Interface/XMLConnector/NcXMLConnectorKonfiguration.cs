/*
 * Holds the settings for an XML connector as a plain, changeable data object. The settings cover a
 * file-name pattern and how files are reached: a connection kind, a local directory, or an FTP
 * server, directory and login. Backup and error handling each get their own connection kind and
 * directory, followed by an XML interface version and type, trigger-file options and XSLT options.
 * Every property reads or writes its own private field directly, with no validation, conversion or
 * cross-checks between related values. Keeping the values consistent is left to the code that
 * fills and reads the object. Each accessor carries NcErrorTrace.
 */
using System.Windows.Forms;


using GalmeVio.Common;
using GalmeVio.Common.Enumerations;
using GalmeVio.Framework.Diagnose.Attribute;


namespace GalmeVio.Framework.Interface.XMLConnector
{
    //*******************************************************************************************
    public class NcXMLConnectorKonfiguration
    {
        /// <summary>
        /// Only the main connection kind gets an explicit start value. Every other field keeps the
        /// C# default: null for strings, false for bools, 0.0 for the version, and the zero member
        /// of NeDateiVerbindungsArten for the backup and error connection kinds, which need not
        /// equal ohne_Verbindungsart.
        /// </summary>
        [NcErrorTrace]
        public NcXMLConnectorKonfiguration()
        {
            // Set explicitly so a new configuration reports ohne_Verbindungsart until a caller
            // chooses a connection kind.
            this.mDateiVerbindungsArt = NeDateiVerbindungsArten.ohne_Verbindungsart;
        }


        #region Public Properties

        //======================================================
        public string DateiNamenMuster
        {
            // Returns the stored pattern unchanged; it is null until assigned, so readers must
            // handle a configuration where no pattern was set.
            [NcErrorTrace]
            get { return this.mDateiNamenMuster; }
            [NcErrorTrace]
            set { this.mDateiNamenMuster = value; }
        }

        //======================================================
        public NeDateiVerbindungsArten DateiVerbindungsArt
        {
            // Independent of SicherungsVerzeichnisVerbindungsArt and
            // FehlerVerzeichnisVerbindungsArt; changing this value does not change the connection
            // kind of the backup or error directory.
            [NcErrorTrace]
            get { return this.mDateiVerbindungsArt; }
            [NcErrorTrace]
            set { this.mDateiVerbindungsArt = value; }
        }

        //======================================================
        public string LokalesVerzeichnis
        {
            [NcErrorTrace]
            get { return this.mLokalesVerzeichnis; }
            [NcErrorTrace]
            set { this.mLokalesVerzeichnis = value; }
        }

        //======================================================
        public string FTPServer
        {
            // Server, directory, user and password are stored as separate raw strings; nothing
            // here combines them into an address or checks that they are set together.
            [NcErrorTrace]
            get { return this.mFTPServer; }
            [NcErrorTrace]
            set { this.mFTPServer = value; }
        }

        //======================================================
        public string FTPVerzeichnis
        {
            [NcErrorTrace]
            get { return this.mFTPVerzeichnis; }
            [NcErrorTrace]
            set { this.mFTPVerzeichnis = value; }
        }

        //======================================================
        public string FTPBenutzer {
            [NcErrorTrace]
            get { return this.mFTPBenutzer; }
            [NcErrorTrace]
            set { this.mFTPBenutzer = value; }
        }

        //======================================================
        public string FTPPasswort {
            // Returns the value exactly as it was assigned; the class applies no transformation to
            // it.
            [NcErrorTrace]
            get { return this.mFTPPasswort; }
            [NcErrorTrace]
            set { this.mFTPPasswort = value; }
        }

        //======================================================
        public NeDateiVerbindungsArten SicherungsVerzeichnisVerbindungsArt
        {
            // Starts at the zero value of NeDateiVerbindungsArten because the constructor does not
            // set it, unlike DateiVerbindungsArt.
            [NcErrorTrace]
            get { return this.mSicherungsVerzeichnisVerbindungsArt; }
            [NcErrorTrace]
            set { this.mSicherungsVerzeichnisVerbindungsArt = value; }
        }

        //======================================================
        public string SicherungsVerzeichnis
        {
            [NcErrorTrace]
            get { return this.mSicherungsVerzeichnis; }
            [NcErrorTrace]
            set { this.mSicherungsVerzeichnis = value; }
        }
        
        //======================================================
        public NeDateiVerbindungsArten FehlerVerzeichnisVerbindungsArt
        {
            // Like the backup connection kind, not set by the constructor, so it starts at the
            // enum's zero value until assigned.
            [NcErrorTrace]
            get { return this.mFehlerVerzeichnisVerbindungsArt; }
            [NcErrorTrace]
            set { this.mFehlerVerzeichnisVerbindungsArt = value; }
        }

        //======================================================
        public string FehlerVerzeichnis
        {
            [NcErrorTrace]
            get { return this.mFehlerVerzeichnis; }
            [NcErrorTrace]
            set { this.mFehlerVerzeichnis = value; }
        }

        //======================================================
        public double XMLSchnittstellenVersion
        {
            // A double defaulting to 0.0, so an unset version reads as 0.0 rather than as a
            // missing value.
            [NcErrorTrace]
            get { return this.mXMLSchnittstellenVersion; }
            [NcErrorTrace]
            set { this.mXMLSchnittstellenVersion = value; }
        }

        //======================================================
        public string XMLSchnittstellenTyp
        {
            [NcErrorTrace]
            get { return this.mXMLSchnittstellenTyp; }
            [NcErrorTrace]
            set { this.mXMLSchnittstellenTyp = value; }
        }

        //======================================================
        public bool TriggerDateienVerwenden
        {
            // Defaults to false; TriggerDateiNamenEndung and TriggerDateienSichern are stored
            // whatever this flag holds, and nothing here makes them depend on it.
            [NcErrorTrace]
            get { return this.mTriggerDateienVerwenden; }
            [NcErrorTrace]
            set { this.mTriggerDateienVerwenden = value; }
        }

        //======================================================
        public string TriggerDateiNamenEndung
        {
            [NcErrorTrace]
            get { return this.mTriggerDateiNamenEndung; }
            [NcErrorTrace]
            set { this.mTriggerDateiNamenEndung = value; }
        }

        //======================================================
        public bool TriggerDateienSichern {
            [NcErrorTrace]
            get { return this.mTriggerDateienSichern; }
            [NcErrorTrace]
            set { this.mTriggerDateienSichern = value; }
        }

        //======================================================
        public bool XSLTVerwenden
        {
            // Defaults to false; XSLTVerzeichnis and XSLTDateiName are kept independently of this
            // flag and stay null until assigned.
            [NcErrorTrace]
            get { return this.mXSLTVerwenden; }
            [NcErrorTrace]
            set { this.mXSLTVerwenden = value; }
        }

        //======================================================
        public string XSLTVerzeichnis
        {
            [NcErrorTrace]
            get { return this.mXSLTVerzeichnis; }
            [NcErrorTrace]
            set { this.mXSLTVerzeichnis = value; }
        }

        //======================================================
        public string XSLTDateiName
        {
            [NcErrorTrace]
            get { return this.mXSLTDateiName; }
            [NcErrorTrace]
            set { this.mXSLTDateiName = value; }
        }

        #endregion

        #region Member

        /// <summary>
        /// Backing fields, one per property. Each is touched only by its own property accessor, and
        /// mDateiVerbindungsArt also by the constructor.
        /// </summary>
        private bool mTriggerDateienVerwenden;
        private NeDateiVerbindungsArten mDateiVerbindungsArt;

        private string mDateiNamenMuster;
        private string mLokalesVerzeichnis;
        private string mFTPServer;
        private string mFTPVerzeichnis;
        private string mFTPBenutzer;
        private string mFTPPasswort;
        private NeDateiVerbindungsArten mSicherungsVerzeichnisVerbindungsArt;
        private string mSicherungsVerzeichnis;
        private NeDateiVerbindungsArten mFehlerVerzeichnisVerbindungsArt;
        private string mFehlerVerzeichnis;
        private double mXMLSchnittstellenVersion;
        private string mXMLSchnittstellenTyp;
        private string mTriggerDateiNamenEndung;
        private bool mTriggerDateienSichern;
        private bool mXSLTVerwenden;
        private string mXSLTVerzeichnis;
        private string mXSLTDateiName;
            
        #endregion
        
    }
    
}
