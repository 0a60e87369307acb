using System.Windows.Forms;


using GalmeVio.Common;
using GalmeVio.Common.Enumerations;
using GalmeVio.Logging;


namespace GalmeVio.Framework.Interface.XMLConnector
{
    //*******************************************************************************************
    public class NcXMLConnectorKonfiguration
    {
        [MethodAspect]
        public NcXMLConnectorKonfiguration()
        {
            this.mDateiVerbindungsArt = NeDateiVerbindungsArten.ohne_Verbindungsart;
        }


        #region Public Properties

        //======================================================
        public string DateiNamenMuster
        {
            [MethodAspect]
            get { return this.mDateiNamenMuster; }
            [MethodAspect]
            set { this.mDateiNamenMuster = value; }
        }

        //======================================================
        public NeDateiVerbindungsArten DateiVerbindungsArt
        {
            [MethodAspect]
            get { return this.mDateiVerbindungsArt; }
            [MethodAspect]
            set { this.mDateiVerbindungsArt = value; }
        }

        //======================================================
        public string LokalesVerzeichnis
        {
            [MethodAspect]
            get { return this.mLokalesVerzeichnis; }
            [MethodAspect]
            set { this.mLokalesVerzeichnis = value; }
        }

        //======================================================
        public string FTPServer
        {
            [MethodAspect]
            get { return this.mFTPServer; }
            [MethodAspect]
            set { this.mFTPServer = value; }
        }

        //======================================================
        public string FTPVerzeichnis
        {
            [MethodAspect]
            get { return this.mFTPVerzeichnis; }
            [MethodAspect]
            set { this.mFTPVerzeichnis = value; }
        }

        //======================================================
        public string FTPBenutzer {
            [MethodAspect]
            get { return this.mFTPBenutzer; }
            [MethodAspect]
            set { this.mFTPBenutzer = value; }
        }

        //======================================================
        public string FTPPasswort {
            [MethodAspect]
            get { return this.mFTPPasswort; }
            [MethodAspect]
            set { this.mFTPPasswort = value; }
        }

        //======================================================
        public NeDateiVerbindungsArten SicherungsVerzeichnisVerbindungsArt
        {
            [MethodAspect]
            get { return this.mSicherungsVerzeichnisVerbindungsArt; }
            [MethodAspect]
            set { this.mSicherungsVerzeichnisVerbindungsArt = value; }
        }

        //======================================================
        public string SicherungsVerzeichnis
        {
            [MethodAspect]
            get { return this.mSicherungsVerzeichnis; }
            [MethodAspect]
            set { this.mSicherungsVerzeichnis = value; }
        }
        
        //======================================================
        public NeDateiVerbindungsArten FehlerVerzeichnisVerbindungsArt
        {
            [MethodAspect]
            get { return this.mFehlerVerzeichnisVerbindungsArt; }
            [MethodAspect]
            set { this.mFehlerVerzeichnisVerbindungsArt = value; }
        }

        //======================================================
        public string FehlerVerzeichnis
        {
            [MethodAspect]
            get { return this.mFehlerVerzeichnis; }
            [MethodAspect]
            set { this.mFehlerVerzeichnis = value; }
        }

        //======================================================
        public double XMLSchnittstellenVersion
        {
            [MethodAspect]
            get { return this.mXMLSchnittstellenVersion; }
            [MethodAspect]
            set { this.mXMLSchnittstellenVersion = value; }
        }

        //======================================================
        public string XMLSchnittstellenTyp
        {
            [MethodAspect]
            get { return this.mXMLSchnittstellenTyp; }
            [MethodAspect]
            set { this.mXMLSchnittstellenTyp = value; }
        }

        //======================================================
        public bool TriggerDateienVerwenden
        {
            [MethodAspect]
            get { return this.mTriggerDateienVerwenden; }
            [MethodAspect]
            set { this.mTriggerDateienVerwenden = value; }
        }

        //======================================================
        public string TriggerDateiNamenEndung
        {
            [MethodAspect]
            get { return this.mTriggerDateiNamenEndung; }
            [MethodAspect]
            set { this.mTriggerDateiNamenEndung = value; }
        }

        //======================================================
        public bool TriggerDateienSichern {
            [MethodAspect]
            get { return this.mTriggerDateienSichern; }
            [MethodAspect]
            set { this.mTriggerDateienSichern = value; }
        }

        //======================================================
        public bool XSLTVerwenden
        {
            [MethodAspect]
            get { return this.mXSLTVerwenden; }
            [MethodAspect]
            set { this.mXSLTVerwenden = value; }
        }

        //======================================================
        public string XSLTVerzeichnis
        {
            [MethodAspect]
            get { return this.mXSLTVerzeichnis; }
            [MethodAspect]
            set { this.mXSLTVerzeichnis = value; }
        }

        //======================================================
        public string XSLTDateiName
        {
            [MethodAspect]
            get { return this.mXSLTDateiName; }
            [MethodAspect]
            set { this.mXSLTDateiName = value; }
        }

        #endregion

        #region Member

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
