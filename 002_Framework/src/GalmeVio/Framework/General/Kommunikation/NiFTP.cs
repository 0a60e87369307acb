using System.Collections.Generic;

namespace GalmeVio.Framework.General.Kommunikation
{
    /// <summary>
    /// Stellt alle Basis-Funktionen zur Verfügung, um Daten unabhängig von den dahinterliegenden
    /// Zugriffsmöglichkeiten (NMDI-Webserver / Eigener Webserver mit PHP / ...) zu erhalten bzw. zu versenden.
    /// </summary>
    public interface NiFTP
    {
        /// <summary>
        /// The overloads without pVerzeichnis take no directory, so the directory they act on is up
        /// to the implementation.
        /// </summary>
        List<string> DateienAuflisten();

        List<string> DateienAuflisten(string pVerzeichnis);

        List<string> DateienAuflisten(string pVerzeichnis, string pDateiNamenMuster);

        void OrdnerLoeschen(string pVerzeichnis);

        void DateiLoeschen(string pDateiName);

        /// <summary>
        /// The parameters are the old name and then the new name, in that order.
        /// </summary>
        void DateiUmbenennen(string pDateiNameAlt, string pDtaieNameNeu);

        void UploadDatei(string pDateiPfadLokal);

        void UploadDatei(string pVerzeichnis, string pDateiPfadLokal);

        /// <summary>
        /// Unlike UploadDatei, the download methods return strings: one string for a single file,
        /// or a list when a name pattern is used.
        /// </summary>
        string DownloadDatei(string pDateiname, string pVerzeichnisLokal);

        string DownloadDatei(string pVerzeichnis, string pDateiname, string pVerzeichnisLokal);

        List<string> DownloadDateien(string pDateiNamenMuster, string pVerzeichnisLokal);

        List<string> DownloadDateien(string pVerzeichnis, string pDateiNamenMuster, string pVerzeichnisLokal);

        /// <summary>
        /// Baut die Verbindung zum Server ab und beendett die FTP-Verbindung
        /// </summary>
        void VerbindungBeenden();

        /// <summary>
        /// Baut eine Verbindung zum Server auf.
        /// </summary>
        /// <param name="pServer">Austauschverzeichnis</param>
        /// <param name="pBenutzerName">Benutzername zum Server für Up- und Download</param>
        /// <param name="pPasswort">Passwort zum Server für Up- und Download</param>
        void Verbinden(string pServer, string pBenutzerName, string pPasswort);

        void VerzeichnisErstellen(string pVerzeichnis);

        void VerzeichnisLoeschen(string pVerzeichnis);
        
        void VerzeichnisWechseln(string pVerzeichnis);

        List<string> VerzeichnisseAuflisten();
    }
}
