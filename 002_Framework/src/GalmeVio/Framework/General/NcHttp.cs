/*
 * Keeps FTP connection settings (server address, path, user and password) and downloads a file
 * from a URL to a local path. The address and path setters clean up their input as it is stored,
 * but DownloadDatei reads none of these settings. Instead it takes both locations as arguments and
 * uses the shared NcEnvironment proxy settings when HTTP proxy use is switched on. It reports
 * failure by logging to NcEnvironment.ErrorLog and returning false instead of throwing.
 */
using System;
using System.Net;

using GalmeVio.Common.Enumerations;

using GalmeVio.Framework.Diagnose.Attribute;




namespace GalmeVio.Framework.General
{
    /// <summary>
    /// Mit dieser Klasse lassen sich die Verbindungsdaten für den eigentlichen GalmeVio-Datenaustausch einstellen
    /// </summary>
    [NcErrorTrace]
    class NcHttp
    {
        private string mFtpServerIP = "";
        public string NcFtpServerIP
        {
            get
            {
                return mFtpServerIP;
            }
            set
            {
                mFtpServerIP = value;
                // Only trailing whitespace is removed; leading whitespace stays in the stored
                // address.
                mFtpServerIP = mFtpServerIP.TrimEnd();
            }
        }


        private string mFtpServerPfad = "";
        public string FtpServerPfad
        {
            get
            {
                return mFtpServerPfad;
            }
            set
            {
                mFtpServerPfad = value;
                // Strips all leading and trailing slashes but keeps inner ones, e.g. "/daten/in/"
                // is stored as "daten/in".
                mFtpServerPfad = mFtpServerPfad.TrimEnd('/');
                mFtpServerPfad = mFtpServerPfad.TrimStart('/');
            }
        }


        private string mFtpUserID = "";
        public string FtpUserID
        {
            get
            {
                return mFtpUserID;
            }
            set
            {
                mFtpUserID = value;
            }
        }


        private string mFtpPassword = "";
        public string FtpPassword
        {
            get
            {
                return mFtpPassword;
            }
            set
            {
                mFtpPassword = value;
            }
        }


        /// <summary>
        /// Konstruktor mit Standardeinstellungen
        /// </summary>
        public NcHttp()
        {
        }


        /// <summary>
        /// Download einer Datei über das GalmeVio-Netzwerk
        /// </summary>
        /// <returns>Bei True ist der Download erfolgreich gewesen, bei False nicht</returns>
        public bool DownloadDatei(string pDateiPfad_Url, string pDateiPfad_Lokal)
        {
            try
            {
                WebClient myWebClient = new WebClient();

                // The proxy is assigned only when the shared setting enables it; otherwise
                // WebClient keeps its default proxy.
                if (NcEnvironment.Proxy.HTTPProxyVerwenden == true) myWebClient.Proxy = (IWebProxy)NcEnvironment.Proxy.GetHTTPWebProxy();
                myWebClient.DownloadFile(pDateiPfad_Url, pDateiPfad_Lokal);

                // ¦ Datei wurde erfolgreich gefunden, dann
                return true;
            }
            catch (Exception ex)
            {
                // ¦ Datei wurde nicht gefunden, dann
                NcEnvironment.ErrorLog.AddMessage(ex.Message, this);
                // Any exception ends here, not only a missing file, e.g. a bad URL or an
                // unwritable local path; its message is logged with this instance as source.
                return false;
            }
        }
    }
}
