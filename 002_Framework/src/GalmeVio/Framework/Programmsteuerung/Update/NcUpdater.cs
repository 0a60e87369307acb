using System;
using System.Data;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System.Security.Cryptography;
using System.Text;

using GalmeVio.Framework.Interface.PHPDataProvider;
using GalmeVio.Framework.General;
using GalmeVio.Framework.Diagnose.Attribute;

namespace GalmeVio.Framework.Programmsteuerung.Update
{
    /// <summary>
    /// Compares the customer's module files with the checksums on the rights server and downloads
    /// every file that is missing or differs. If any file had to go into the local update folder,
    /// the program restarts.
    /// </summary>
    public class NcUpdater : NiUpdater
    {
        private const bool mDebug = false;
        /// <summary>
        /// The AppSettings key "UpdateServer" takes precedence over the built-in default. The value
        /// is read once, when the type is first used.
        /// </summary>
        private static readonly string mUpdateServer = System.Configuration.ConfigurationManager.AppSettings["UpdateServer"] ?? "http://update.renvitia.de";
        /// <summary>
        /// Folder under the program directory that receives files which could not be downloaded to
        /// their own path.
        /// </summary>
        private const string mUpdateOrdnerLokale = "update";

        #region Konstruktor

        [NcErrorTrace]
        public NcUpdater()
        {
        }

        #endregion

        #region Öffentliche Methoden

        /// <summary>
        /// Update-Prozess wird gestartet.
        /// </summary>
        [NcErrorTrace]
        public void Update()
        {
            // Aktuelle Lizenz wird auf gültigkeit geprüft
            GueltigeLizenzPruefen();

            // Ermittle alle Module die zu der Modulgruppe des Kunden gehören
            List<NcModul> lstTmpModul = ModuleDesKundenAuslesen();

            // With no modules in the customer's group there is nothing to compare or download.
            if (lstTmpModul.Count <= 0)
            {
                return;
            }

            // Prüfe ob die Module aktuell sind und aktualisiere die Module falls neue Versionen vorhanden
            ModuleUpdaten(lstTmpModul);
        }

        #endregion

        #region Private Methoden

        /// <summary>
        /// Diese Prüft, ob die registrierte Lizenz, falls sie eine Testlizenz ist, gültig ist.
        /// </summary>
        [NcErrorTrace]
        private static void GueltigeLizenzPruefen()
        {
            // Only test licences are checked for expiry here. Any other licence passes without a
            // check.
            if (NcEnvironment.Rechteverwaltung.PruefeTestlizenzVorhanden(NcEnvironment.Rechteverwaltung.Registrierungsschluessel) == true)
            {
                if (NcEnvironment.Rechteverwaltung.PruefeTestlizenzGueltig(NcEnvironment.Rechteverwaltung.Registrierungsschluessel) == false)
                {
                    MessageBox.Show("Ihre Testlizenz ist abgelaufen! Bitte besuchen Sie www.renvitia.de für weitere Informationen.");

                    NcEnvironment.StartUpShutDown.Shutdown();
                }
            }
        }

        /// <summary>
        /// Ermittelt die Module der Modulgruppe des Kunden und prüft, ob sie lokal vorhanden und aktuell sind.
        /// </summary>
        /// <returns>Module der Modulgruppe des Kunden</returns>
        [NcErrorTrace]
        private List<NcModul> ModuleDesKundenAuslesen()
        {
            List<NcModul> lstTmpModule = default(List<NcModul>);

            // Verbindungsparameter für den Rechteserver
            string sVerbindunsparameter =
                string.Format("Url={0}; ÜbertragungsMethode=post;", NcEnvironment.RechteServerPfad);

            // Neue Phpadapter
            NcPHPAdapterInterface tmpPhpadapter = new NcPHPAdapterInterface();
            // Both queries below go through this one adapter as POST requests to the rights
            // server.
            tmpPhpadapter.VerbindungsdatenSetzen(sVerbindunsparameter);

            // Connection open
            tmpPhpadapter.VerbindungOeffnen();

            // SQL-Syntax
            string SQL = string.Empty;

            // DataTables for Source and Filter
            DataTable dtTmpModule = new DataTable();
            DataTable dtTmpModulgruppenName = new DataTable();

            // Temporäre Variabeln füllen
            int tmpKundenNummer = NcEnvironment.Rechteverwaltung.KundenID;


            // Hole erst die Modulegruppe die der Kunde hat
            SQL = string.Format(
            "SELECT " +
                "mgzk.ModulGruppenID, mg.Name " +
            "FROM ModulGruppeZuKunden AS mgzk " +
            "INNER JOIN ModuleGruppen AS mg ON mgzk.ModulGruppenID = mg.ID " +
                "WHERE mgzk.KundenID = '{0}'", tmpKundenNummer);

            tmpPhpadapter.SQLAnweisung = SQL;

            dtTmpModulgruppenName = tmpPhpadapter.SQLAbfrageAusfuehren();

            // Kunden Modulgruppenname und id merken
            string sKundenModulGruppeName = dtTmpModulgruppenName.Rows[0]["Name"].ToString();
            // Only the first row is used, so a customer with several module groups gets whichever
            // group the server returns first.
            string sKundenModulGruppenID = dtTmpModulgruppenName.Rows[0]["ModulGruppenID"].ToString();
            // Static, so one group name serves every module's download URL in ModuleUpdaten. It
            // must be set before ModuleUpdaten runs.
            NcModul.ModulGruppenName = sKundenModulGruppeName;

            // Jetzt ermittle die Module für die Modulgruppe, die damit für den Kunden voraussicht erlaubt sind
            SQL = string.Format(
            "SELECT ID, ModulName, Pfad, Hashcode FROM Module WHERE ModulGruppenID = '{0}'",
            sKundenModulGruppenID.Replace("\\", "\\\\").Replace("'", "''"));

            tmpPhpadapter.SQLAnweisung = SQL;

            dtTmpModule = tmpPhpadapter.SQLAbfrageAusfuehren();

            // Nun erstelle ich meine Modulliste
            List<NcModul> tmpModul = new List<NcModul>();

            // Alle rein in die Liste
            foreach (DataRow dr in dtTmpModule.Rows)
            {
                NcModul tmpNcModul = new NcModul();

                tmpNcModul.Dateiname = dr["ModulName"].ToString();
                tmpNcModul.Unterverzeichnis = dr["Pfad"].ToString();
                // The hash is kept as the server sends it. It is compared as a plain string
                // against the lowercase hex from ErrechneHashCode.
                tmpNcModul.HashcodeServer = dr["Hashcode"].ToString();

                tmpModul.Add(tmpNcModul);
            }

            string sManagerPfad = NcEnvironment.ProgrammVerzeichnis.ToString();
            string tmpHashcode = string.Empty;

            // Jetzt prüfen ob die Datei(Modul)-vorhanden ist und ob die Datei aktuell ist
            // durch vergleich der Hashcodes(Checksumme, MD5)
            foreach (NcModul tmpNcModul in tmpModul)
            {
                // Ohne Unterverzeichnis liegt die Datei direkt im Programmverzeichnis
                if (string.IsNullOrEmpty(tmpNcModul.Unterverzeichnis) == true)
                {
                    tmpNcModul.KompletterLokalerDateiPfad = Path.Combine(sManagerPfad, tmpNcModul.Dateiname.ToString());
                }
                else
                {
                    // Unterverzeichnis may contain backslashes, for example "plugins\de".
                    // Path.Combine treats them as path separators.
                    tmpNcModul.KompletterLokalerDateiPfad = Path.Combine(sManagerPfad, tmpNcModul.Unterverzeichnis.ToString());
                    tmpNcModul.KompletterLokalerDateiPfad = Path.Combine(tmpNcModul.KompletterLokalerDateiPfad, tmpNcModul.Dateiname.ToString());
                }

                // A missing file counts as not current, so ModuleUpdaten downloads it.
                if (File.Exists(tmpNcModul.KompletterLokalerDateiPfad) == true)
                {
                    // Datei ist lokal vorhanden
                    tmpNcModul.DateiOfflineVorhanden = true;

                    tmpHashcode = ErrechneHashCode(tmpNcModul.KompletterLokalerDateiPfad);

                    // This is an ordinal, case-sensitive match. Only a 32-character lowercase hex
                    // string from the server can ever count as current.
                    if (tmpHashcode == tmpNcModul.HashcodeServer)
                    {
                        tmpNcModul.DateiAktuell = true;
                    }
                    else
                    {
                        tmpNcModul.DateiAktuell = false;
                    }
                }
                else
                {
                    tmpNcModul.DateiOfflineVorhanden = false;
                    tmpNcModul.DateiAktuell = false;
                }
            }

            lstTmpModule = tmpModul;

            return lstTmpModule;
        }

        /// <summary>
        /// Prüfe ob die Module aktuell sind und aktualisiere die Module falls neue Versionen vorhanden
        /// </summary>
        /// <param name="tmpModule">Nc-Module</param>
        [NcErrorTrace()]
        private void ModuleUpdaten(List<NcModul> tmpModule)
        {
            // Connection für den Download
            NcHttp tmpHttpManager = new NcHttp();
            string tmpDateiSpeicherpfad = string.Empty;
            bool tmpProgrammManagerAktivieren = false;

            // Prüfe die Dateien und updatege sie falls nichtmehr die Aktuelle Version
            // vorhanden ist, wenn noch nicht vorhanden, dann Datei neu holen
            foreach (NcModul tmpModules in tmpModule)
            {
                // Only files flagged here are downloaded: missing ones and ones whose checksum
                // differs.
                if (tmpModules.DateiAktuell == false)
                {
                    // SOLLPFAD
                    string tmpVirtuellerUrl = string.Format("{0}/{1}/{2}", mUpdateServer, NcModul.ModulGruppenName, tmpModules.Unterverzeichnis.Replace("\\", ""));
                    // SOLLPFAD + DATEINAME
                    if (tmpVirtuellerUrl.EndsWith("/") == true)
                    {
                        // Backslashes are stripped from Unterverzeichnis for the URL, so "a\b"
                        // becomes the single segment "ab". With an empty Unterverzeichnis the URL
                        // already ends in "<group>/", and the file name is appended without a
                        // second slash.
                        tmpVirtuellerUrl = string.Format("{0}{1}", tmpVirtuellerUrl, tmpModules.Dateiname);
                    }
                    else
                    {
                        tmpVirtuellerUrl = string.Format("{0}/{1}", tmpVirtuellerUrl, tmpModules.Dateiname);
                    }

                    try
                    {
                        // Gewünschte Datei herunterladen in gewünschten Pfad
                        NcEnvironment.StartUpShutDown.StartupLog.AddMessage(string.Format("Update der Datei: {0}\\{1}", tmpModules.Unterverzeichnis, tmpModules.Dateiname), this);

                        // The target directory is created first so that a file in a
                        // not-yet-existing subdirectory can be written directly.
                        System.IO.Directory.CreateDirectory(new FileInfo(tmpModules.KompletterLokalerDateiPfad).DirectoryName);
                        // If the direct download returns false, the same URL is fetched into
                        // update\<Unterverzeichnis>\<Dateiname> below the program directory
                        // instead.
                        if (tmpHttpManager.DownloadDatei(tmpVirtuellerUrl, tmpModules.KompletterLokalerDateiPfad)
                            == false)
                        {
                            // Programm updated auf alternativen Alterantiv pfad
                            tmpDateiSpeicherpfad = Path.Combine(NcEnvironment.ProgrammVerzeichnis, mUpdateOrdnerLokale);
                            tmpDateiSpeicherpfad = Path.Combine(tmpDateiSpeicherpfad, tmpModules.Unterverzeichnis);
                            tmpDateiSpeicherpfad = Path.Combine(tmpDateiSpeicherpfad, tmpModules.Dateiname);

                            FileInfo tmpFI = new FileInfo(tmpDateiSpeicherpfad);

                            if (System.IO.Directory.Exists(tmpFI.DirectoryName) == false)
                            {
                                System.IO.Directory.CreateDirectory(tmpFI.DirectoryName);
                            }

                            try
                            {
                                if (tmpHttpManager.DownloadDatei(tmpVirtuellerUrl, tmpDateiSpeicherpfad) == true)
                                {
                                    // Only a successful download into the update folder triggers
                                    // the restart. Direct downloads do not.
                                    tmpProgrammManagerAktivieren = true;
                                }
                            }
                            catch (Exception ex1)
                            {
                                // A failed fallback download is logged, and the loop moves on to
                                // the next module.
                                NcEnvironment.ErrorLog.AddMessage(ex1.Message, this);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // An error on one module is logged without stopping the remaining modules.
                        NcEnvironment.ErrorLog.AddMessage(ex.Message, this);
                    }
                }
            }

            // Falls Dateien in den Update-Ordner geladen wurden, dann Programm neu starten
            if (tmpProgrammManagerAktivieren == true)
            {
                // Restarts once, after all modules have been processed, not once per file.
                NcEnvironment.StartUpShutDown.Restart();
            }
        }

        /// <summary>
        /// MD5 Checksumme errechnen.
        /// </summary>
        /// <param name="pPfad">Pfad der Datei</param>
        /// <returns>Checksumme als Hex-String</returns>
        [NcErrorTrace]
        public string ErrechneHashCode(string pPfad)
        {
            // FileStream to read the file
            FileStream tmpFileStream = new FileStream(pPfad, FileMode.Open, System.IO.FileAccess.Read);

            // Hashcode
            MD5CryptoServiceProvider tmpHashAlgo = new MD5CryptoServiceProvider();

            // Errechne den Hashcode als byte-Array
            byte[] hash = tmpHashAlgo.ComputeHash(tmpFileStream);

            // The file must be closed before ModuleUpdaten writes a new version to the same path.
            tmpFileStream.Close();

            // Byte-Array to Hex.
            string tmpStringHashcode = BytesToHexString(hash);

            return tmpStringHashcode;
        }

        /// <summary>
        /// Konvertiert Byte Array mit Hashcode-toString (HexString)
        /// </summary>
        /// <param name="bytes">Hashcode als Byte-Array</param>
        /// <returns>Hex-String</returns>
        [NcErrorTrace()]
        private string BytesToHexString(byte[] bytes)
        {
            // Two hex characters per byte, so a 16-byte MD5 hash gives 32 characters.
            StringBuilder sbTmpString = new StringBuilder(bytes.Length * 2);

            foreach (byte b in bytes)
            {
                // Convert.ToString(b, 16) gives lowercase hex without a leading zero, for example
                // 10 becomes "a". Padding turns it into "0a" so every byte takes exactly two
                // characters.
                sbTmpString.Append(Convert.ToString(b, 16).PadLeft(2, '0'));
            }

            return sbTmpString.ToString();
        }

        /// <summary>
        /// Vergleicht die Checksumme der Datei mit dem angegebenen Hashcode.
        /// </summary>
        /// <param name="pPfad">Pfad der Datei</param>
        /// <param name="pHashcode">Erwarteter Hashcode</param>
        /// <returns>true, wenn die Hashcodes übereinstimmen</returns>
        [NcErrorTrace()]
        private bool VergleicheHashcode(string pPfad, string pHashcode)
        {
            // Hashcode prüfen
            if (ErrechneHashCode(pPfad).ToString() == pHashcode)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        #endregion
    }
}
