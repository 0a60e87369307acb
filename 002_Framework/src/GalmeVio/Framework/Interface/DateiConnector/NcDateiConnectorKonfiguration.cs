namespace GalmeVio.Framework.Interface.DateiConnector {
    
    
    /// <summary>
    /// Diese Klasse ist für die korrekte übergabe der Zugriffsdaten für Datetien arten verantwortlich
    /// </summary>
    public class NcDateiConnectorKonfiguration {
        private bool mTriggerDateienVerwenden;
        
        /// <summary>
        /// Only the main connection kind starts at kein; the backup and error connection kinds
        /// start at the enum's zero value.
        /// </summary>
        private GalmeVio.Common.Enumerations.NeDateiVerbindungsArten mDateiVerbindungsArt = GalmeVio.Common.Enumerations.NeDateiVerbindungsArten.kein;
        
        private NeDateiEncodings mEncoding;
        
        private string mDateiNamenMuster;
        
        private string mLokalesVerzeichnis;
        
        private string mFTPServer;
        
        private string mFTPVerzeichnis;
        
        private string mFTPBenutzer;
        
        private string mFTPPasswort;
        
        private GalmeVio.Common.Enumerations.NeDateiVerbindungsArten mSicherungsVerzeichnisVerbindungsArt;
        
        private string mSicherungsVerzeichnis;
        
        private GalmeVio.Common.Enumerations.NeDateiVerbindungsArten mFehlerVerzeichnisVerbindungsArt;
        
        private string mFehlerVerzeichnis;
        
        private string mTriggerDateiNamenEndung;
        
        private bool mTriggerDateienSichern;
        
        /// <summary>
        /// Aktuelle Endung der Datei für den Datei Import
        /// </summary>
        public string DateiNamenMuster {
            get {
                return mDateiNamenMuster;
            }
            set {
                mDateiNamenMuster = value;
            }
        }
        
        /// <summary>
        /// Aktuelle Verbindungart
        /// </summary>
        public GalmeVio.Common.Enumerations.NeDateiVerbindungsArten DateiVerbindungsArt {
            get {
                return mDateiVerbindungsArt;
            }
            set {
                mDateiVerbindungsArt = value;
            }
        }

        /// <summary>
        /// Aktuelle Lokale Verzeichnis;
        /// </summary>
        public string LokalesVerzeichnis {
            get {
                return mLokalesVerzeichnis;
            }
            set {
                mLokalesVerzeichnis = value;
            }
        }
        
        /// <summary>
        /// Ftp-Server IP Adresse
        /// </summary>
        public string FTPServer {
            get {
                return mFTPServer;
            }
            set {
                mFTPServer = value;
            }
        }
        
        /// <summary>
        /// FTP Verzeichnis in dem die Dateien ausgelesen werden.
        /// </summary>
        public string FTPVerzeichnis {
            get {
                return mFTPVerzeichnis;
            }
            set {
                mFTPVerzeichnis = value;
            }
        }
        
        /// <summary>
        /// FTP-Benutzer
        /// </summary>
        public string FTPBenutzer {
            get {
                return mFTPBenutzer;
            }
            set {
                mFTPBenutzer = value;
            }
        }
        
        /// <summary>
        /// FTP-Passwort
        /// </summary>
        public string FTPPasswort {
            get {
                return mFTPPasswort;
            }
            set {
                mFTPPasswort = value;
            }
        }
        
        /// <summary>
        /// Sicherungs Verzeichnis Verbindungsart
        /// </summary>
        public GalmeVio.Common.Enumerations.NeDateiVerbindungsArten SicherungsVerzeichnisVerbindungsArt {
            get {
                return mSicherungsVerzeichnisVerbindungsArt;
            }
            set {
                mSicherungsVerzeichnisVerbindungsArt = value;
            }
        }
        
        /// <summary>
        /// Sicherungs Verzeichnis
        /// </summary>
        public string SicherungsVerzeichnis {
            get {
                return mSicherungsVerzeichnis;
            }
            set {
                mSicherungsVerzeichnis = value;
            }
        }
        
        /// <summary>
        /// Fehler Verzeichnis Verbindungsart
        /// </summary>
        public GalmeVio.Common.Enumerations.NeDateiVerbindungsArten FehlerVerzeichnisVerbindungsArt {
            get {
                return mFehlerVerzeichnisVerbindungsArt;
            }
            set {
                mFehlerVerzeichnisVerbindungsArt = value;
            }
        }
        
        /// <summary>
        /// Fehler Verzeichnis
        /// </summary>
        public string FehlerVerzeichnis {
            get {
                return mFehlerVerzeichnis;
            }
            set {
                mFehlerVerzeichnis = value;
            }
        }
        
        /// <summary>
        /// Trigger Datei verarbeiten
        /// </summary>
        public bool TriggerDateienVerwenden {
            get {
                return mTriggerDateienVerwenden;
            }
            set {
                mTriggerDateienVerwenden = value;
            }
        }
        
        /// <summary>
        /// Gibt die Trigger Datei Namenendung an, nach der im Verzeichnis gesucht werden
        /// </summary>
        public string TriggerDateiNamenEndung {
            get {
                return mTriggerDateiNamenEndung;
            }
            set {
                mTriggerDateiNamenEndung = value;
            }
        }
        
        /// <summary>
        /// Gibt an ob Trigger Dateien gesichert werden sollen
        /// </summary>
        public bool TriggerDateienSichern {
            get {
                return mTriggerDateienSichern;
            }
            set {
                mTriggerDateienSichern = value;
            }
        }
        
        /// <summary>
        /// Angabe welcher Datei Encoding für das DDB4 System verwendet werden soll
        /// </summary>
        public NeDateiEncodings DateiEncoding {
            get {
                return mEncoding;
            }
            set {
                mEncoding = value;
            }
        }
        
        /// <summary>
        /// Gibt die ausgewählte Code-Seite in einem Encoding Objekt Referenz zurück
        /// </summary>
        public System.Text.Encoding GetEncoding() {
            switch (DateiEncoding) {
                case NeDateiEncodings.UTF8:
                    // The shared Encoding.UTF8 instance includes a byte order mark in its
                    // preamble, so writers that emit the preamble start the file with EF BB BF.
                    return System.Text.Encoding.UTF8;
                case NeDateiEncodings.ASCII:
                    // Encoding.ASCII replaces every character above 0x7F with '?', so umlauts such
                    // as 'ä' are lost without an error.
                    return System.Text.Encoding.ASCII;
                case NeDateiEncodings.ANSI:
                    // Encoding.Default depends on the runtime: on .NET Framework it is the
                    // machine's ANSI code page, so the same file can decode differently on another
                    // host; on .NET Core and later it is UTF-8.
                    return System.Text.Encoding.Default;
                // Any value not listed above falls back to UTF-8, so an unrecognized setting never
                // throws.
                default:
                    return System.Text.Encoding.UTF8;
            }
        }
    }
}
