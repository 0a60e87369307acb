/*
 * Reads XML documents from a local folder or an FTP directory, writes documents back to the same
 * kind of location, and afterwards archives or deletes each processed file. The connection
 * settings all come from one NcXMLConnectorKonfiguration, which the settings methods can reload or
 * replace at run time. Files can be paired with trigger files, which carry the data file's name
 * plus a configured ending. Reading first loads the optional XSLT and then builds one NcXMLDatei
 * per file, passing this model along. After that it parses each file, so a parse failure can
 * divert that file to FehlerhafteXMLDateiBehandeln. A file read without error is backed up and
 * removed through XMLDateiQuittieren, and each FTP step opens and closes its own connection.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Xsl;
using GalmeVio.Common.Enumerations;
using GalmeVio.Framework.General;
using GalmeVio.Framework.General.Exceptions;
using GalmeVio.Framework.General.Kommunikation;

namespace GalmeVio.Framework.Interface.XMLConnector
{
    /// <summary>
    /// Stellt die Basisfunktionalit채ten des XML-Connectors f체r die Skripte zur Verf체gung.
    /// </summary>
    internal class NcXMLConnectorModel
    {
        #region Internal Delegates

        /// <summary>
        /// Takes no arguments, so subscribers must read the new settings back from
        /// XMLControllerKonfiguration themselves.
        /// </summary>
        internal delegate void NdVerbindungsdatenGeandert();

        #endregion

        #region Privat Variablen

        /// <summary>
        /// Raised at the end of EinstellungenSpeichern and EinstellungenLaden, after the in-memory
        /// configuration has been overwritten.
        /// </summary>
        internal event NdVerbindungsdatenGeandert VerbindungsdatenGeandertEvent;

        private XmlSchemaSet mXMLSchema;

        /// <summary>
        /// Holds the stylesheet built by XMLTransformationEinlesen and stays null until a read with
        /// XSLT enabled has run. When XSLT is switched off, it keeps whatever value an earlier call
        /// left.
        /// </summary>
        private XslTransform mXMLTransformation;

        /// <summary>
        /// Never read in this class except to hand it to NcPropXMLConnector when settings are
        /// stored or loaded.
        /// </summary>
        private object mQuellItem;

        /// <summary>
        /// Only the constructor sets this reference, but EinstellungenSpeichern and
        /// EinstellungenLaden change its connection fields in place. Every other method reads the
        /// current values at the moment it is called.
        /// </summary>
        private NcXMLConnectorKonfiguration pXMLControllerKonfiguration;

        #endregion

        #region Public Attributes

        public NcXMLConnectorKonfiguration XMLControllerKonfiguration
        {
            get { return pXMLControllerKonfiguration; }
            private set { pXMLControllerKonfiguration = value; }
        }

        public XmlSchemaSet XMLSchema
        {
            get { return mXMLSchema; }
            private set { mXMLSchema = value; }
        }

        /// <summary>
        /// NcXMLDatei instances receive this model through their constructor, so they can reach
        /// this property after XMLTransformationEinlesen has run.
        /// </summary>
        public XslTransform XMLTransformation
        {
            get { return mXMLTransformation; }
            private set { mXMLTransformation = value; }
        }

        #endregion

        #region Konstruktoren

        /// <summary>
        /// Erzeugt einen Controller f체r eine XML-Schnittstelle anhand der Konfiguration.
        /// </summary>
        /// <param name="pQuellItem">Das global Objekt.</param>
        /// <param name="pXMLControllerKonfiguration">Die Schnittstellenkonfiguration.</param>
        internal NcXMLConnectorModel(object
                                         pQuellItem,
                                     NcXMLConnectorKonfiguration
                                         pXMLControllerKonfiguration)
        {
            // No argument is checked here, so a null configuration only fails on the first member
            // access in any other method.
            mQuellItem = pQuellItem;
            XMLControllerKonfiguration =
                pXMLControllerKonfiguration;
        }

        #endregion

        #region Public Funktionen

        /// <summary>
        /// Liest alles XML-Dokumente der aktuellen Konfiguration ein.
        /// </summary>
        public List<NiXMLDatei> XMLDokumenteEinlesen()
        {
            // XSLT einlesen (wenn eingestellt)
            XMLTransformationEinlesen();

            // Collects the unparsed NcXMLDatei objects from either connection kind, so that a
            // single loop after the switch can parse them all.
            List<NiXMLDatei> gNiXMLDateiEinlesen = new
                List<NiXMLDatei>();

            // XML-Dateien bestimmen der
            // Einlesvorgang muss extra fuer die Verbindungsart implementiert werden
            switch (XMLControllerKonfiguration.DateiVerbindungsArt)
            {
                // Local mode reads straight from LokalesVerzeichnis and downloads nothing.
                case NeDateiVerbindungsArten.Lokal:
                    // Alle Dateien lokal suchen und die laden die den
                    // Suchkriterien entsprechen

                    FileInfo[] gXMLFiles = null;
                    // Stays null when trigger files are off, which is harmless because the trigger
                    // loop below only runs when they are on.
                    FileInfo[] gXMLFilesKey = null;

                    // alle Trigger-Dateien im Verzeichnis bestimmen
                    if (XMLControllerKonfiguration.TriggerDateienVerwenden)
                    {
                        // Any failure, such as a missing or inaccessible folder, is turned into a
                        // NexDateiException that keeps only the folder and pattern and drops the
                        // original exception.
                        try
                        {
                            DirectoryInfo gDir = new DirectoryInfo(XMLControllerKonfiguration.LokalesVerzeichnis);

                            // The trigger pattern is the data pattern with the ending appended,
                            // e.g. pattern "order*.xml" and ending ".trg" give "order*.xml.trg".
                            gXMLFilesKey =
                                gDir.GetFiles(string.Format("{0}{1}",
                                                            XMLControllerKonfiguration.
                                                                DateiNamenMuster,
                                                            XMLControllerKonfiguration.
                                                                TriggerDateiNamenEndung));
                        }
                        catch (Exception)
                        {
                            throw new NexDateiException(
                                string.Format(
                                    "Ordner {0} oder eine der Trigger-Dateien {1}{2} in diesem Ordner nicht gefunden!",
                                    XMLControllerKonfiguration.
                                        LokalesVerzeichnis,
                                    XMLControllerKonfiguration.
                                        DateiNamenMuster,
                                    XMLControllerKonfiguration.
                                        TriggerDateiNamenEndung));
                        }
                    }

                    // alle Dateien im Verzeichnis bestimmen
                    try
                    {
                        // The data files are listed in a second pass, so with trigger files on
                        // there are two directory listings that are compared name by name.
                        DirectoryInfo gDir = new DirectoryInfo(XMLControllerKonfiguration.LokalesVerzeichnis);

                        gXMLFiles =
                            gDir.GetFiles(
                                XMLControllerKonfiguration.
                                    DateiNamenMuster);
                    }
                    catch (Exception)
                    {
                        throw new NexDateiException(
                            string.Format(
                                "Ordner {0} oder eine der Dateien {1} in diesem Ordner nicht gefunden!",
                                XMLControllerKonfiguration.
                                    LokalesVerzeichnis,
                                XMLControllerKonfiguration.
                                    DateiNamenMuster));
                    }

                    if (gXMLFiles == null)
                    {
                        return new List<NiXMLDatei>();
                    }
                    else
                    {
                        // alle gefundene Dateien behandeln

                        foreach (FileInfo gXMLFile in gXMLFiles)
                        {
                            // A data file is kept only when some trigger name, with its ending
                            // removed, equals it exactly. For example, trigger "order1.xml.trg"
                            // gives LastIndexOf(".trg") = 10 and Substring(0, 10) = "order1.xml".
                            // A data file without a trigger is skipped and stays where it is.
                            if (XMLControllerKonfiguration.
                                    TriggerDateienVerwenden)
                            {
                                // Trigger-Dateien behandeln
                                foreach (FileInfo gXMLTriggerFile in
                                    gXMLFilesKey)
                                {
                                    // Trigger-Endung entfernen und
                                    // mit Dateinamen vergleichen
                                    int gEndungStelle =
                                        gXMLTriggerFile.Name.LastIndexOf(XMLControllerKonfiguration.TriggerDateiNamenEndung);

                                    // Gefundene Datei behandeln
                                    if (gXMLFile.Name == gXMLTriggerFile.Name.Substring(0, gEndungStelle))
                                    {
                                        // XML-Datei anhand der Konfiguration
                                        // laden
                                        NcXMLDatei gNcXMLDatei = new NcXMLDatei(this, gXMLFile.Name, XMLControllerKonfiguration.LokalesVerzeichnis);

                                        // NXML-Datei hinzufuegen
                                        gNiXMLDateiEinlesen.Add(
                                            gNcXMLDatei);
                                    }
                                }
                            }
                            else
                            {
                                // XML-Datei anhand der Konfiguration laden
                                NcXMLDatei gNcXMLDatei = new NcXMLDatei(this, gXMLFile.Name, XMLControllerKonfiguration.LokalesVerzeichnis);

                                // NXML-Datei hinzufuegen
                                gNiXMLDateiEinlesen.Add(
                                    gNcXMLDatei);
                            }
                        }
                    }
                    break;

                // FTP mode downloads matching files into NcEnvironment.TempVerzeichnis, and each
                // NcXMLDatei then points at that temp folder rather than at the server.
                case NeDateiVerbindungsArten.FTP:

                    // FTP-Verbindung aufbauen
                    NiFTP gFTP = new NcFTP();

                    // Any failure in connecting, listing, downloading or building the file objects
                    // is rethrown as a NexException that carries the original as inner exception.
                    try
                    {
                        // FTP-Verbindung aufbauen
                        gFTP.Verbinden(
                            XMLControllerKonfiguration.FTPServer,
                            XMLControllerKonfiguration.FTPBenutzer,
                            XMLControllerKonfiguration.FTPPasswort);

                        // entsprechendes Verzeichnis waehlen
                        gFTP.VerzeichnisWechseln(XMLControllerKonfiguration.FTPVerzeichnis);

                        List<string> gDownloadedFiles = null;

                        // Without triggers, every remote file that matches the pattern is
                        // downloaded in one call.
                        if (XMLControllerKonfiguration.TriggerDateienVerwenden == false)
                        {
                            // Alle zu der XML-Schnittstelle passenden Dateien herunterladen
                            gDownloadedFiles =
                                gFTP.DownloadDateien(
                                    XMLControllerKonfiguration
                                        .DateiNamenMuster,
                                    NcEnvironment.
                                        TempVerzeichnis);
                        }
                        else
                        {
                            // With triggers, only the names from the trigger listing decide which
                            // data files get fetched.
                            List<string> gTriggerFiles =
                                gFTP.DateienAuflisten(string.Format("{0}{1}",
                                                            XMLControllerKonfiguration.DateiNamenMuster,
                                                            XMLControllerKonfiguration.TriggerDateiNamenEndung));

                            gDownloadedFiles =
                                new List<string>();
                            foreach (string gFile in gTriggerFiles)
                            {
                                // The trigger itself is also copied to the temp folder, but it is
                                // never added to the result list.
                                gFTP.DownloadDatei(gFile,
                                                   NcEnvironment.TempVerzeichnis);

                                // Strips the last occurrence of the ending, so "order1.xml.trg"
                                // becomes "order1.xml", the exact name of the data file to fetch.
                                int gEndungStelle = gFile.LastIndexOf(XMLControllerKonfiguration.TriggerDateiNamenEndung);
                                string gOrgFile = gFile.Substring(0, gEndungStelle);

                                // The stripped name is passed as the pattern, so normally only
                                // that single data file is downloaded, and its local path is
                                // appended.
                                gDownloadedFiles.AddRange(gFTP.DownloadDateien(gOrgFile,
                                                                               NcEnvironment.TempVerzeichnis));

                            }
                        }

                        // Path.GetFileName keeps only the name, because the folder is always taken
                        // to be the temp folder.
                        foreach (string gFile in gDownloadedFiles)
                        {
                            NiXMLDatei gNiXMLDatei =
                                new NcXMLDatei(this, Path.GetFileName(gFile), NcEnvironment.TempVerzeichnis);

                            gNiXMLDateiEinlesen.Add(gNiXMLDatei);
                        }
                    }
                    catch (Exception
                        pEx)
                    {
                        throw new NexException(string.Format("Fehler beim Zugriff per FTP: {0}",
                                                             pEx.Message),
                                               pEx);
                    }
                    finally
                    {
                        // The connection is closed in every case. An error during closing is
                        // swallowed so that it cannot hide the original exception.
                        try
                        {
                            gFTP.VerbindungBeenden();
                        }
                        catch
                        {
                        }
                    }
                    break;

                // Any connection kind other than Lokal or FTP aborts before a file is touched.
                default:
                    throw new NexException(string.Format("Verbindungsart {0} unbekannt!",
                                                         XMLControllerKonfiguration.DateiVerbindungsArt));
            }

            // Receives only the documents that were parsed without error, in the order the listing
            // produced them.
            List<NiXMLDatei> gCheckedList =
                    new List<NiXMLDatei>();

            foreach (NiXMLDatei gNiXMLDatei in gNiXMLDateiEinlesen)
            {
                // If parsing throws a NexXMLException, the file is first moved to the error
                // location with its log, and then the exception ends the whole read. Files parsed
                // before it are not returned, and files after it are not examined. Other exception
                // types propagate without this error handling.
                try
                {
                    // The cast succeeds because both branches above add only NcXMLDatei instances.
                    NcXMLDatei gNcXMLDatei =
                        (NcXMLDatei)gNiXMLDatei;
                    gNcXMLDatei.XMLDokumentEinlesen();

                    // XML-Datei der aktuellen Speicherliste hinzufuegen
                    gCheckedList.Add(gNiXMLDatei);
                }
                catch (NexXMLException
                    gEX)
                {
                    // Datei als Fehlerhaft behandeln
                    FehlerhafteXMLDateiBehandeln(gNiXMLDatei as NcXMLDatei,
                                                 gEX.Message);

                    // Exception erneut behandeln
                    throw gEX;

                    // die Fehlerhafte Datei wird nicht der aktuellen Speicherliste hinzugefuegt
                }
            }

            // An empty folder or an empty listing gives an empty list, not null.
            return gCheckedList;
        }

        /// <summary>
        /// Schreibt das XML-Dokument in die aktuell eingestellte Senke.
        /// </summary>
        /// <param name="pXMLDatei">Der Inhalt des XML-Dokuments.</param>
        public void XMLDokumenteSchreiben(string pXMLDatei)
        {
            // Writing uses the same DateiVerbindungsArt and DateiNamenMuster as reading, so a
            // connector writes into the location it would read from.
            switch (XMLControllerKonfiguration.DateiVerbindungsArt)
            {
                case NeDateiVerbindungsArten.Lokal:
                    // Any failure, including creating the folder, is reported as a
                    // NexDateiException that keeps only the message text of the cause.
                    try
                    {

                        // XML-Dokument im Lokalen Speicher ablegen
                        string gXMLFileName = string.Empty;

                        // Wenn der Dateinamenaufruf ein Stern enthaelt,
                        // den Stern durch eine fortlaufende Nummer ersetzen
                        if (XMLControllerKonfiguration.DateiNamenMuster.Contains("*"))
                        {
                            // aktuell gesuchten Dateinamen vorbereiten
                            string gDateiName = XMLControllerKonfiguration.DateiNamenMuster.Replace("*", "");
                            // A "*" in the pattern is first simply removed, e.g. "out*.xml" gives
                            // "out.xml".
                            gXMLFileName = Path.Combine(XMLControllerKonfiguration.LokalesVerzeichnis, gDateiName);

                            // Datei pruefen ob diese bereits unter diesem Namen vorhanden ist
                            if (File.Exists(gXMLFileName))
                            {
                                // aktuell gesuchten Dateinamen vorbereiten
                                bool gAbbruch = false;
                                // If "out.xml" exists, the loop tries "out1.xml", "out2.xml" and
                                // so on, stopping at the first name not present in the folder.
                                int gZaehler = 1;
                                while (gAbbruch == false)
                                {
                                    // ersten Dateinamen ermitteln
                                    gDateiName = XMLControllerKonfiguration.DateiNamenMuster.Replace("*", gZaehler.ToString());
                                    gXMLFileName = Path.Combine(XMLControllerKonfiguration.LokalesVerzeichnis, gDateiName);

                                    if (File.Exists(gXMLFileName) == false)
                                    {
                                        gAbbruch = true;
                                    }
                                    else
                                    {
                                        gZaehler++;
                                    }
                                }
                            }
                        }
                        else
                        {
                            // Without a "*", the pattern is the literal file name, and
                            // File.WriteAllText overwrites an existing file of that name.
                            gXMLFileName =
                                Path.Combine(
                                    XMLControllerKonfiguration.
                                        LokalesVerzeichnis,
                                    XMLControllerKonfiguration.
                                        DateiNamenMuster);
                        }

                        // alle Pfade pruefen bzw. erstellen
                        // Output-Ordner nehmen
                        if (Directory.Exists(XMLControllerKonfiguration.LokalesVerzeichnis) == false)
                        {
                            // erstellen falls nicht vorhar
                            Directory.CreateDirectory(XMLControllerKonfiguration.LokalesVerzeichnis);
                        }

                        // The folder is created beforehand when it is missing. Because the
                        // existence checks above ran on a missing folder, a new folder always
                        // receives the star-stripped name.
                        File.WriteAllText(gXMLFileName,
                                          pXMLDatei);

                        // Wenn Triggerdateien verwendet werden, eine entsprechende Datei anlegen
                        if (XMLControllerKonfiguration.TriggerDateienVerwenden)
                        {
                            // The trigger is written after the XML file, so its presence implies
                            // the XML file is already complete. It holds the text "1" under the
                            // XML path plus the configured ending.
                            File.WriteAllText(string.Format("{0}{1}",
                                                            gXMLFileName,
                                                            XMLControllerKonfiguration.
                                                                TriggerDateiNamenEndung),
                                              "1");
                        }
                    }
                    catch (Exception
                        e)
                    {
                        // The message names the pattern rather than the resolved file name,
                        // together with the folder and the cause's message.
                        throw new NexDateiException(
                            string.Format("Fehler beim Schreiben des XML-Dokuments {0} im Ordner {1}: {2}",
                                          XMLControllerKonfiguration.DateiNamenMuster,
                                          XMLControllerKonfiguration.LokalesVerzeichnis,
                                          e.Message));
                    }
                    break;

                case NeDateiVerbindungsArten.FTP:
                    // The document is staged as a temp file, because the FTP helper only uploads a
                    // local path.
                    NiFTP gFTP = new NcFTP();
                    string gFTPDateiName = string.Empty;

                    // FTP-XML-Dokument Senke lokal ablegen
                    try
                    {
                        // FTP-Verbindung aufbauen
                        gFTP.Verbinden(XMLControllerKonfiguration.FTPServer,
                                       XMLControllerKonfiguration.FTPBenutzer,
                                       XMLControllerKonfiguration.
                                           FTPPasswort);

                        // entsprechendes Verzeichnis waehlem
                        gFTP.VerzeichnisWechseln(XMLControllerKonfiguration.FTPVerzeichnis);

                        // Das XML-Dokument uebertagen 
                        // XML-Dokument als Datei im temporaeren Verzeichnis anlegen und uebertragen

                        // Wenn der Dateinamenaufruf ein "Stern" sthaelt,
                        // den Stern durch eine fortlaufende Nummer ersetzen
                        if (XMLControllerKonfiguration.DateiNamenMuster.Contains("*"))
                        {
                            // die Verzeichnisliste laden

                            List<string> gTempListe =
                                gFTP.DateienAuflisten(
                                    XMLControllerKonfiguration.DateiNamenMuster);

                            // The numbering is checked against the remote listing for the pattern,
                            // not against the local temp folder.
                            if (gTempListe != null &&
                                gTempListe.Count > 0)
                            {
                                // Liste der Tempordnerdateien zu
                                // einer Liste umwandeln
                                List<string> gTempDateiListe =
                                    new List<string>(gTempListe);

                                // aktuell gesuchten Dateinamen vorbereiten
                                gFTPDateiName = XMLControllerKonfiguration.DateiNamenMuster.Replace("*", "");

                                // Datei pruefen ob diese bereits unter diesem Namen vorhanden ist
                                if (gTempDateiListe.Contains(gFTPDateiName))
                                {
                                    // aktuell gesuchten Dateinamen vorbereiten
                                    bool gAbbruch =
                                        false;
                                    // For example, with "out.xml" and "out1.xml" listed, the
                                    // counter stops at 2 and gives "out2.xml". If "out.xml" is not
                                    // listed, the star-stripped name is used even when other
                                    // matches exist.
                                    int gZaehler = 1;
                                    while (gAbbruch == false)
                                    {
                                        // ermitteln
                                        gFTPDateiName = XMLControllerKonfiguration.DateiNamenMuster.Replace("*", gZaehler.ToString());

                                        if (gTempDateiListe.Contains(gFTPDateiName) == false)
                                        {
                                            gAbbruch = true;
                                        }
                                        else
                                        {
                                            gZaehler++;
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // keine gefunden, dann ist der Stern zu entfernen
                                gFTPDateiName = XMLControllerKonfiguration.DateiNamenMuster.Replace("*", "");
                            }
                        }
                        else
                        {
                            // A pattern without "*" is used unchanged as the remote name.
                            gFTPDateiName = XMLControllerKonfiguration.DateiNamenMuster;
                        }

                        // The temp copy uses the same name as the remote target, so an earlier
                        // temp file of that name is overwritten.
                        string gTempDateiPfad =
                            Path.Combine(
                                NcEnvironment.
                                    TempVerzeichnis,
                                gFTPDateiName);

                        // Das XML-Dokument im temporaeren Speicher ablegen
                        File.WriteAllText(gTempDateiPfad, pXMLDatei);

                        // The data file is uploaded before its trigger, so the remote trigger
                        // appears only once the data transfer has returned.
                        gFTP.UploadDatei(gTempDateiPfad);

                        // Wenn Triggerdateien verwendet werden,
                        // eine entsprechende Datei anlegen und zwar im temporaeren Verzeichnis
                        // und lader sie dann hoch
                        if (XMLControllerKonfiguration.TriggerDateienVerwenden)
                        {
                            // The trigger temp file is the data temp path plus the ending, which
                            // keeps the name pairing used when reading.
                            string gFTPTriggerDateiName = string.Format("{0}{1}",
                                                                        gTempDateiPfad,
                                                                        XMLControllerKonfiguration.TriggerDateiNamenEndung);

                            File.WriteAllText(gFTPTriggerDateiName,
                                              "1");

                            // und auf den FTP senden
                            gFTP.UploadDatei(gFTPTriggerDateiName);

                            // temporaere Datei loeschen
                            File.Delete(gFTPTriggerDateiName);
                        }

                        // temporaere Datei loeschen
                        File.Delete(gTempDateiPfad);
                    }
                    catch (Exception e)
                    {
                        // Both FTP and temp-file errors end up here, reported with the pattern and
                        // the FTP folder.
                        throw new NexDateiException(String.Format("Fehler beim Schreiben des XML-Dokuments {0} per FTP im Ordner {1}: {2}",
                                                                     XMLControllerKonfiguration.DateiNamenMuster,
                                                                     XMLControllerKonfiguration.
                                                                         FTPVerzeichnis,
                                                                     e.
                                                                         Message));
                    }
                    finally
                    {
                        // Closing can fail if the connection was never opened or has already
                        // dropped, and that failure is swallowed.
                        try
                        {
                            // je nach Fehler ist die FTP-Verbindung evtl. nicht mehr vorhanden
                            gFTP.VerbindungBeenden();
                        }
                        catch
                        { 
                        }
                    }
                    break;

                default:
                    throw new NexException(string.Format("Verbindungsart {0} unbekannt!",
                                                         XMLControllerKonfiguration.DateiVerbindungsArt));
            }
        }

        /// <summary>
        /// Behandelt fehlerhafte XML-Eingaben
        /// </summary>
        /// <param name="pXMLDatei">Die NXML-Datei.</param>
        /// <param name="pFehler">Der Fehler.</param>
        public void FehlerhafteXMLDateiBehandeln(NiXMLDatei pXMLDatei, string pFehler)
        {
            // The later `as NcXMLDatei` casts cannot yield null, because this hard cast has
            // already succeeded or thrown.
            NcXMLDatei gXMLDatei = (NcXMLDatei)pXMLDatei;

            // Schnittstellenkonfiguration ermitteln
            bool gTriggerUse = gXMLDatei.XMLConnectorModel.XMLControllerKonfiguration.TriggerDateienVerwenden;
            // The trigger settings are read through the file's own model, which the file was given
            // when this model created it.
            string gTriggerNameEnd = gXMLDatei.XMLConnectorModel.XMLControllerKonfiguration.TriggerDateiNamenEndung;
            bool gSicheNamenTrigger = gXMLDatei.XMLConnectorModel.XMLControllerKonfiguration.TriggerDateienSichern;

            // One FTP object serves both switches below, which connect and close it independently.
            NiFTP gFTP = new NcFTP();

            // Where the broken file is archived is chosen by FehlerVerzeichnisVerbindungsArt. The
            // second switch then removes the original according to DateiVerbindungsArt.
            switch (gXMLDatei.XMLConnectorModel.XMLControllerKonfiguration.FehlerVerzeichnisVerbindungsArt)
            {
                case NeDateiVerbindungsArten.Lokal:
                    // Sicherungsverzeichnis ermitteln, wenn keines definiert dann das QuellVerzeichnis
                    string gZielPfad = gXMLDatei.XMLConnectorModel.XMLControllerKonfiguration.FehlerVerzeichnis;
                    // Declared in the Lokal case but in scope for the whole switch block, so the
                    // FTP case reuses these variables after assigning them.
                    string gXMLFile, gXMLErrorLogFile, gXMLTriggerFile;

                    // Without an error folder, the timestamped copy and its log stay in the folder
                    // the file came from.
                    if (string.IsNullOrEmpty(gXMLDatei.XMLConnectorModel.XMLControllerKonfiguration.FehlerVerzeichnis))
                    {
                        gZielPfad = (pXMLDatei as NcXMLDatei).Verzeichnis;
                    } 

                    // lokale Datei umbenennen
                    gXMLFile = string.Empty;
                    gXMLErrorLogFile = string.Empty;
                    gXMLTriggerFile = string.Empty;

                    try
                    {
                        // Moves the file into gZielPfad under a timestamped name and writes the
                        // error text next to it as a .log file.
                        FehlerhafteXMLDateiLokalSichern(pXMLDatei.DateiName,
                                                        (pXMLDatei as NcXMLDatei).
                                                            Verzeichnis,
                                                        gZielPfad,
                                                        pFehler,
                                                        gTriggerUse,
                                                        gTriggerNameEnd,
                                                        gSicheNamenTrigger,
                                                        out gXMLFile,
                                                        out gXMLErrorLogFile,
                                                        out gXMLTriggerFile);
                    }
                    catch (Exception gEx)
                    {
                        // The message names the original file and the cause, and the cause is kept
                        // as the inner exception.
                        throw new NexXMLException("Fehler beim Sichern der Fehlerhaften XML-Datei " + pXMLDatei.DateiName + ": " + gEx.Message, gEx);
                    }

                    break;

                case NeDateiVerbindungsArten.FTP:

                    // FTP-Verbindung aufbauen
                    try
                    {
                        // There is no catch here, so a connection or upload failure propagates
                        // unchanged after the finally block closes the connection.
                        gFTP.Verbinden(XMLControllerKonfiguration.FTPServer, XMLControllerKonfiguration.FTPBenutzer,
                                       XMLControllerKonfiguration.FTPPasswort);

                        // Sicherungsverzeichnis ermitteln, wenn keines definiert dann das QuellVerzeichnis
                        gZielPfad = gXMLDatei.XMLConnectorModel.XMLControllerKonfiguration.FehlerVerzeichnis;

                        // Without an error folder, the FTP source folder is used as the error
                        // folder.
                        if (string.IsNullOrEmpty(gXMLDatei.XMLConnectorModel.XMLControllerKonfiguration.FehlerVerzeichnis))
                        {
                            // FTP gilt fuer Quell als auch Ziel
                            gZielPfad = gXMLDatei.XMLConnectorModel.XMLControllerKonfiguration.FTPVerzeichnis;
                        }

                        // entsprechendes Ordner waehlen
                        gFTP.VerzeichnisWechseln(gZielPfad);

                        // Dateien vorbereiten
                        gXMLFile = string.Empty;
                        gXMLErrorLogFile = string.Empty;
                        gXMLTriggerFile = string.Empty;

                        try
                        {
                            // The source folder is passed as the target too, so the timestamped
                            // copy and the log are created beside the original, in the folder
                            // recorded for the NcXMLDatei.
                            FehlerhafteXMLDateiLokalSichern(pXMLDatei.DateiName,
                                                            (pXMLDatei as NcXMLDatei).
                                                                Verzeichnis,
                                                            (pXMLDatei as NcXMLDatei).
                                                                Verzeichnis,
                                                            pFehler,
                                                            gTriggerUse,
                                                            gTriggerNameEnd,
                                                            gSicheNamenTrigger,
                                                            out gXMLFile,
                                                            out gXMLErrorLogFile,
                                                            out gXMLTriggerFile);
                        }
                        catch (Exception gEx)
                        {
                            throw new NexXMLException("Fehler beim Sichern der Fehlerhaften XML-Datei " + pXMLDatei.DateiName + ": " + gEx.Message, gEx);
                        }

                        // Dateien per FTP hochladen
                        gFTP.UploadDatei(gXMLFile);
                        // The log is always uploaded, and the trigger only when triggers are used
                        // and are to be kept. In that case gXMLTriggerFile is a real path rather
                        // than "".
                        gFTP.UploadDatei(gXMLErrorLogFile);
                        if (gTriggerUse)
                        {
                            if (gSicheNamenTrigger)
                            {
                                gFTP.UploadDatei(gXMLTriggerFile);
                            }
                        }

                        // die lokale Kopie loeschen 
                        XMLDateiLokalLoeschen(gXMLFile, gXMLFile, gTriggerUse, gTriggerNameEnd);
                        // The log's name and folder are split apart because XMLDateiLokalLoeschen
                        // combines them again.
                        XMLDateiLokalLoeschen(Path.GetFileName(gXMLErrorLogFile), Path.GetDirectoryName(gXMLErrorLogFile), false, string.Empty);
                    }
                    finally
                    {
                        // wenn die Verbindung war ist haben wir ein Problem
                        // wenn diese nicht aufgemacht wurde macht das nichts
                        try
                        {
                            gFTP.VerbindungBeenden();
                        }
                        catch
                        {                            
                        }
                    }
                    break;

                default:
                    // The message reports DateiVerbindungsArt, even though this switch selects on
                    // FehlerVerzeichnisVerbindungsArt.
                    throw new NexException(string.Format("Verbindungsart {0} unbekannt!",
                                                         gXMLDatei.XMLConnectorModel.XMLControllerKonfiguration.DateiVerbindungsArt));
            }
            
            // This switch has no default, so for any other connection kind the original is simply
            // not deleted.
            switch (gXMLDatei.XMLConnectorModel.XMLControllerKonfiguration.DateiVerbindungsArt)
	        {
                // After a local archive the file has already been moved away, so the existence
                // checks in XMLDateiLokalLoeschen make this a no-op for it. It still removes a
                // trigger that was not kept.
                case NeDateiVerbindungsArten.Lokal:

                    // XML-Datei und Triggerdatei loeschen
                    XMLDateiLokalLoeschen(pXMLDatei.DateiName, (pXMLDatei as NcXMLDatei).Verzeichnis, gTriggerUse, gTriggerNameEnd);
    		        break;

                case NeDateiVerbindungsArten.FTP:

                    // FTP-Verbindung aufbauen
                    try
                    {
                        // A fresh connection is opened, because the archiving step above has
                        // already closed it.
                        gFTP.Verbinden(XMLControllerKonfiguration.FTPServer, XMLControllerKonfiguration.FTPBenutzer, XMLControllerKonfiguration.FTPPasswort);
                        
                        // XML-Datei und Triggerdatei loeschen
                        XMLDateiFTPLoeschen(pXMLDatei.DateiName, gXMLDatei.XMLConnectorModel.XMLControllerKonfiguration.FTPVerzeichnis, gTriggerUse, gTriggerNameEnd, gFTP);
                    }
                    finally
                    {
                        // wenn die Verbindung war ist haben wir ein Problem
                        // wenn diese nicht aufgemacht wurde macht das nichts
                        try
                        {
                            // The connection is closed whether or not the remote deletion
                            // succeeded.
                            gFTP.VerbindungBeenden();
                        }
                        catch
                        {                            
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// Entfernt / verschiebt die verwendeten XML-Dateien auf
        /// bestimmten Wunsch in die konfigurierten Ordner.
        /// </summary>
        /// <param name="pXMLDatei">Die NXML-Datei.</param>
        public void XMLDateiQuittieren(NiXMLDatei pXMLDatei)
        {
            // XMLConnector Objekt bzw. Datei ermitteln
            NcXMLDatei gXMLDatei = (NcXMLDatei)pXMLDatei;

            // Es ist ein XMLConnector Objekt bzw eine Datei
            // Backup der Datei vor dem Loeschenvorbereiten...
            bool gTriggerUse = gXMLDatei.XMLConnectorModel.XMLControllerKonfiguration.TriggerDateienVerwenden;
            // These three settings are taken from the file's model once and passed on to every
            // helper below.
            string gTriggerNameEnd = gXMLDatei.XMLConnectorModel.XMLControllerKonfiguration.TriggerDateiNamenEndung;
            bool gSicheNamenTrigger = gXMLDatei.XMLConnectorModel.XMLControllerKonfiguration.TriggerDateienSichern;
            // Both paths start empty and are only filled when a backup actually takes place.
            string gXMLFile = string.Empty;
            string gXMLTriggerFile = string.Empty;

            // As in error handling, the same FTP object is connected and closed separately by each
            // switch.
            NiFTP gFTP = new NcFTP();

            // The backup location is chosen by SicherungsVerzeichnisVerbindungsArt, while the
            // deletion afterwards follows DateiVerbindungsArt.
            switch (gXMLDatei.XMLConnectorModel.XMLControllerKonfiguration.SicherungsVerzeichnisVerbindungsArt)
            {
                // An empty SicherungsVerzeichnis skips the backup, but the original is still
                // deleted by the switch further down.
                case NeDateiVerbindungsArten.Lokal:
                    // Sicherungsverzeichnis ermitteln, wenn keines definiert wird die Datei nicht gesichert
                    if (!string.IsNullOrEmpty(gXMLDatei.XMLConnectorModel.XMLControllerKonfiguration.SicherungsVerzeichnis))
                    {
                        // Dateien vorbereiten
                        try
                        {
                            // Moves the file, and the trigger if it is to be kept, into the backup
                            // folder under a timestamped name.
                            XMLDateiLokalSichern(pXMLDatei.DateiName, (pXMLDatei as NcXMLDatei).Verzeichnis,
                                                 gXMLDatei.XMLConnectorModel.XMLControllerKonfiguration.SicherungsVerzeichnis,
                                                 gTriggerUse, gTriggerNameEnd, gSicheNamenTrigger,
                                                 out gXMLFile, out gXMLTriggerFile);
                        }
                        catch (Exception gEx)
                        {
                            throw new NexXMLException(string.Format("Fehler beim Sichern der XML-Datei {0}: {1}", pXMLDatei.DateiName, gEx.Message), gEx);
                        }
                    }
                    break;

                case NeDateiVerbindungsArten.FTP:
                    try
                    {
                        // The connection is opened only when a backup folder is configured, and
                        // the finally below then closes a possibly unopened connection.
                        if (!string.IsNullOrEmpty(gXMLDatei.XMLConnectorModel.XMLControllerKonfiguration.SicherungsVerzeichnis))
                        {
                            try
                            {
                                // FTP-Verbindung aufbauen
                                gFTP.Verbinden(
                                    XMLControllerKonfiguration.FTPServer,
                                    XMLControllerKonfiguration.FTPBenutzer,
                                    XMLControllerKonfiguration.FTPPasswort);

                                // Sicherungsverzeichnis ermitteln
                                string gZielPfad = gXMLDatei.XMLConnectorModel.XMLControllerKonfiguration.SicherungsVerzeichnis;

                                // entsprechendes Ordner waehlen
                                gFTP.VerzeichnisWechseln(gZielPfad);

                                // The file is renamed with a timestamp inside its own folder and
                                // uploaded into the backup directory. The renamed local copy is
                                // deleted only after the upload, outside the inner try, so a
                                // deletion error there is not wrapped.
                                XMLDateiLokalSichern(pXMLDatei.DateiName, (pXMLDatei as NcXMLDatei).Verzeichnis, (pXMLDatei as NcXMLDatei).Verzeichnis, gTriggerUse,
                                                     gTriggerNameEnd, gSicheNamenTrigger,
                                                     out gXMLFile, out gXMLTriggerFile);

                                // Dateien per FTP hochladen
                                gFTP.UploadDatei(gXMLFile);
                                // The trigger is uploaded only when it was moved rather than
                                // deleted, which is exactly when gXMLTriggerFile is non-empty.
                                if (gTriggerUse)
                                {
                                    if (gSicheNamenTrigger)
                                    {
                                        gFTP.UploadDatei(gXMLTriggerFile);
                                    }
                                }
                            }
                            catch (Exception gEx)
                            {
                                // Connection, folder-change, rename and upload failures are all
                                // reported under the file's original name, with the cause as inner
                                // exception.
                                throw new NexXMLException(string.Format("Fehler beim Sichern der XML-Datei {0}: {1}", pXMLDatei.DateiName, gEx.Message), gEx);
                            }

                            // die lokale Kopie loeschen 
                            XMLDateiLokalLoeschen(Path.GetFileName(gXMLFile), Path.GetDirectoryName(gXMLFile), gTriggerUse, gTriggerNameEnd);
                        }
                    }
                    finally
                    {
                        // wenn die Verbindung war ist haben wir ein Problem
                        // wenn diese nicht aufgemacht wurde macht das nichts
                        try
                        {
                            gFTP.VerbindungBeenden();
                        }
                        catch
                        {                            
                        }
                    }
                    break;

                default:
                    // An unknown backup connection kind throws before the original is deleted.
                    throw new NexException(string.Format("Verbindungsart {0} unbekannt!",
                                                         gXMLDatei.XMLConnectorModel.XMLControllerKonfiguration.DateiVerbindungsArt));
            }

            // As in error handling, this switch has no default branch, so other connection kinds
            // leave the original in place.
            switch (gXMLDatei.XMLConnectorModel.XMLControllerKonfiguration.DateiVerbindungsArt)
            {
                // Once a local backup has moved the file, only a trigger that was not kept can
                // still be removed here.
                case NeDateiVerbindungsArten.Lokal:

                    // XML-Datei und Triggerdatei loeschen
                    XMLDateiLokalLoeschen(pXMLDatei.DateiName, (pXMLDatei as NcXMLDatei).Verzeichnis, gTriggerUse, gTriggerNameEnd);
                    break;

                case NeDateiVerbindungsArten.FTP:
                    // FTP-Verbindung aufbauen
                    try
                    {
                        // Deletes the original and its trigger from FTPVerzeichnis, which is where
                        // reading downloaded them from.
                        gFTP.Verbinden(XMLControllerKonfiguration.FTPServer, XMLControllerKonfiguration.FTPBenutzer, XMLControllerKonfiguration.FTPPasswort);

                        // XML-Datei und Triggerdatei loeschen
                        XMLDateiFTPLoeschen(pXMLDatei.DateiName, gXMLDatei.XMLConnectorModel.XMLControllerKonfiguration.FTPVerzeichnis, gTriggerUse, gTriggerNameEnd, gFTP);
                    }
                    finally
                    {
                        // wenn die Verbindung war ist haben wir ein Problem
                        // wenn diese nicht aufgemacht wurde macht das nichts
                        try
                        {
                            gFTP.VerbindungBeenden();
                        }
                        catch
                        {                            
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// Sichert eine lokale XML-Datei und die entsprechende Triggerdatei ins Zielverzeichnis
        /// </summary>
        /// <param name="pDateiName">Der Dateiname.</param>
        /// <param name="pQuellVerzeichnis">Das Quellverzeichnis.</param>
        /// <param name="pZielVerzeichnis">Das Zielverzeichnis.</param>
        /// <param name="pTriggerDateieVerwenden">referenz auf bool ob Triggerdateien genommen werden.</param>
        /// <param name="pTriggerDateiNamenEndung">Endung fuer Triggerdateien</param>
        /// <param name="pTriggerDateienSichern">bool ob die Trigerndatei gesichert wird.</param>
        /// <param name="pXmlDateiPfad">XML-Dateipfad.</param>
        /// <param name="pTriggerDateiPfad">Trigger-Dateipfad.</param>
        private void XMLDateiLokalSichern(string pDateiName, string pQuellVerzeichnis, string pZielVerzeichnis, bool pTriggerDateieVerwenden, string pTriggerDateiNamenEndung, bool pTriggerDateienSichern, out string pXmlDateiPfad, out string pTriggerDateiPfad)
        {
            // The arguments are checked in the order target folder, source folder and file name,
            // and both null and "" are rejected.
            if (string.IsNullOrEmpty(pZielVerzeichnis))
            {
                throw new NexArgumentException("Zielverzeichnis für das Umbennnen der XML-Datei nicht angegeben!");
            }
            if (string.IsNullOrEmpty(pQuellVerzeichnis))
            {
                throw new NexArgumentException("Quellverzeichnis für das Umbennnen der XML-Datei nicht angegeben!");
            }
            if (string.IsNullOrEmpty(pDateiName))
            {
                throw new NexArgumentException("Dateiname für das Umbennnen der XML-Datei nicht angegeben!");
            }

            // The timestamp is taken once, so the XML file and its trigger receive identical
            // suffixes.
            string gQuellDatei = Path.Combine(pQuellVerzeichnis, pDateiName);
            DateTime gZeitpunkt = DateTime.Now;

            // XML-Datei mit Zeitstempel ins Zielverzeichnis verschieben
            string gZielDateiName = string.Format("{0}-{1}{2}",
                                                  Path.GetFileNameWithoutExtension(pDateiName),
                                                  gZeitpunkt.ToString("yyyyMMddHHmmss"),
                                                  Path.GetExtension(pDateiName));
            pXmlDateiPfad = Path.Combine(pZielVerzeichnis, gZielDateiName);
            // The timestamp has one-second resolution, and File.Move throws if the target path
            // already exists or the source file is missing.
            File.Move(gQuellDatei, pXmlDateiPfad);

            // Stays "" unless the trigger is actually moved, which callers use to decide whether
            // to upload it.
            pTriggerDateiPfad = "";
            if (pTriggerDateieVerwenden)
            {
                // The trigger path is the full source path plus the ending, matching how the
                // trigger was named when written.
                gQuellDatei = string.Format("{0}{1}", gQuellDatei, pTriggerDateiNamenEndung);
                if (pTriggerDateienSichern)
                {
                    // Triggerdatei ebenfalls mit Zeitstempel verschieben
                    gZielDateiName = string.Format("{0}-{1}{2}{3}",
                                                   Path.GetFileNameWithoutExtension(pDateiName),
                                                   gZeitpunkt.ToString("yyyyMMddHHmmss"),
                                                   Path.GetExtension(pDateiName),
                                                   pTriggerDateiNamenEndung);
                    pTriggerDateiPfad = Path.Combine(pZielVerzeichnis, gZielDateiName);
                    // For example, "order1.xml" with ending ".trg" becomes
                    // "order1-<yyyyMMddHHmmss>.xml.trg", next to "order1-<yyyyMMddHHmmss>.xml". A
                    // missing trigger makes File.Move throw here.
                    File.Move(gQuellDatei, pTriggerDateiPfad);
                }
                else if (File.Exists(gQuellDatei))
                {
                    // A trigger that is not kept is deleted if present, so an absent trigger
                    // causes no error on this path.
                    File.Delete(gQuellDatei);
                }
            }
        }

        /// <summary>
        /// Loescht eine lokale XML-Datei und die entsprechende Triggerdatei
        /// </summary>
        /// <param name="pDateiName">Der Dateiname.</param>
        /// <param name="pVerzeichnis">Das Verzeichnis.</param>
        /// <param name="pTriggerDateieVerwenden">referenz auf bool ob Triggerdateien genommen werden.</param>
        /// <param name="pTriggerDateiNamenEndung">Endung fuer Triggerdateien</param>
        private void XMLDateiLokalLoeschen(string pDateiName, string pVerzeichnis, bool pTriggerDateieVerwenden, string pTriggerDateiNamenEndung)
        {
            // At first the variable holds the XML path itself. It is reused for the trigger path
            // below.
            string gDeleteTriggerFile = Path.Combine(pVerzeichnis, pDateiName);

            // Checking existence first lets callers run this after the file has already been moved
            // without getting an error.
            if (File.Exists(gDeleteTriggerFile))
            {
                File.Delete(gDeleteTriggerFile);
            }

            if (pTriggerDateieVerwenden == true)
            {
                // The trigger path is the XML path plus the ending, as in every other method here.
                gDeleteTriggerFile = string.Format("{0}{1}", gDeleteTriggerFile, pTriggerDateiNamenEndung);
                if (File.Exists(gDeleteTriggerFile))
                {
                    File.Delete(gDeleteTriggerFile);
                }
            }
        }

        /// <summary>
        /// Loeschen der XML-Dateien auf einem FTP-Server.
        /// </summary>
        /// <param name="pDateiName">Der Dateiname.</param>
        /// <param name="pVerzeichnis">Das Verzeichnis.</param>
        /// <param name="pTriggerDateieVerwenden">referenz auf bool ob Triggerdateien genommen werden.</param>
        /// <param name="pTriggerDateiNamenEndung">Endung fuer Triggerdateien</param>
        /// <param name="pFTP">Referenz auf FTP-Verbindung.</param>
        private void XMLDateiFTPLoeschen(string pDateiName, string pVerzeichnis, bool pTriggerDateieVerwenden, string pTriggerDateiNamenEndung, NiFTP pFTP)
        {
            // FTP-Ordner wechseln
            string tCurPath = pVerzeichnis;

            // A leading "/" is added, so a relative FTPVerzeichnis such as "in" is treated as the
            // absolute path "/in".
            if (!pVerzeichnis.StartsWith("/"))
                tCurPath = "/" + tCurPath;

            pFTP.VerzeichnisWechseln(tCurPath);

            // XML-Datei loeschen        
            // Datei zunaechst finden
            List<string> gDateiListe = pFTP.DateienAuflisten();
            // The listing is compared with the bare file name, so the remote delete is only
            // attempted for a file that exists.
            if (gDateiListe.Contains(Path.GetFileName(pDateiName)))
            {
                pFTP.DateiLoeschen(pDateiName);
            }

            // Triggerdatei loeschen
            // Datei zunaechst finden
            gDateiListe = pFTP.DateienAuflisten();

            // The directory is listed again after the first deletion, so the trigger check sees
            // the current state of the server.
            string gDeleteTriggerFile = pDateiName + pTriggerDateiNamenEndung;
            // When triggers are off, no trigger is deleted even if one is listed.
            if (pTriggerDateieVerwenden == true
                && gDateiListe.Contains(Path.GetFileName(gDeleteTriggerFile)))
            {
                pFTP.DateiLoeschen(gDeleteTriggerFile);
            }
        }

        /// <summary>
        /// Die XML-Datei und bei Bedarf die Triggerdatei lokal sichern.
        /// </summary>
        /// <param name="pDateiName">Der Dateiname.</param>
        /// <param name="pQuellVerzeichnis">Das Quellverzeichnis.</param>
        /// <param name="pZielVerzeichnis">Das Zielverzeichnis.</param>
        /// <param name="pFehler">Der Fehler.</param>
        /// <param name="pTriggerDateieVerwenden">referenz auf bool ob Triggerdateien genommen werden.</param>
        /// <param name="pTriggerDateiNamenEndung">Endung fuer Triggerdateien</param>
        /// <param name="pTriggerDateienSichern">bool ob die Trigerndatei gesichert wird.</param>
        /// <param name="pErrorXmlDateiPfad">XML-Dateipfad.</param>
        /// <param name="pErrorLogDateiPfad">Log-Dateipfad.</param>
        /// <param name="pErrorTriggerDateiPfad">Trigger-Dateipfad.</param>
        private void FehlerhafteXMLDateiLokalSichern(string pDateiName, string pQuellVerzeichnis, string pZielVerzeichnis, string pFehler, bool pTriggerDateieVerwenden, string pTriggerDateiNamenEndung, bool pTriggerDateienSichern, out string pErrorXmlDateiPfad, out string pErrorLogDateiPfad, out string pErrorTriggerDateiPfad)
        {
            // Validation is identical to XMLDateiLokalSichern, so empty arguments fail before any
            // file is moved.
            if (string.IsNullOrEmpty(pZielVerzeichnis))
            {
                throw new NexArgumentException("Zielverzeichnis für das Umbennnen der XML-Datei nicht angegeben!");
            }
            if (string.IsNullOrEmpty(pQuellVerzeichnis))
            {
                throw new NexArgumentException("Quellverzeichnis für das Umbennnen der XML-Datei nicht angegeben!");
            }
            if (string.IsNullOrEmpty(pDateiName))
            {
                throw new NexArgumentException("Dateiname für das Umbennnen der XML-Datei nicht angegeben!");
            }

            // One timestamp is shared by the XML copy, the log and the trigger, so all three names
            // line up.
            DateTime gZeitpunkt = DateTime.Now;
            string gQuellDatei = Path.Combine(pQuellVerzeichnis, pDateiName);

            // XML-Datei mit Zeitstempel ins Zielverzeichnis verschieben
            string gZielDateiName = string.Format("{0}-{1}{2}",
                                                  Path.GetFileNameWithoutExtension(pDateiName),
                                                  gZeitpunkt.ToString("yyyyMMddHHmmss"),
                                                  Path.GetExtension(pDateiName));
            pErrorXmlDateiPfad = Path.Combine(pZielVerzeichnis, gZielDateiName);
            // The move throws if the source is missing or the timestamped target already exists.
            // In that case no log is written.
            File.Move(gQuellDatei, pErrorXmlDateiPfad);

            // Fehlerbeschreibung als Log-Datei ablegen
            string gLogDateiName = string.Format("{0}.log", gZielDateiName);
            pErrorLogDateiPfad = Path.Combine(pZielVerzeichnis, gLogDateiName);
            // The log is named after the timestamped XML name with ".log" appended, e.g.
            // "order1-<yyyyMMddHHmmss>.xml.log", and holds only the error text.
            File.WriteAllText(pErrorLogDateiPfad, pFehler);

            // Stays "" unless the trigger is moved, which the FTP caller checks before uploading
            // it.
            pErrorTriggerDateiPfad = "";
            if (pTriggerDateieVerwenden)
            {
                // The trigger is looked up in the source folder under the original name plus the
                // ending, not under the timestamped name.
                string gTriggerDateiName = string.Format("{0}{1}", pDateiName, pTriggerDateiNamenEndung);
                gQuellDatei = Path.Combine(pQuellVerzeichnis, gTriggerDateiName);
                if (pTriggerDateienSichern)
                {
                    // The timestamped XML name plus the ending gives the same pattern as in
                    // XMLDateiLokalSichern.
                    gZielDateiName = string.Format("{0}{1}", gZielDateiName, pTriggerDateiNamenEndung);
                    pErrorTriggerDateiPfad = Path.Combine(pZielVerzeichnis, gZielDateiName);
                    File.Move(gQuellDatei, pErrorTriggerDateiPfad);
                }
                else if (File.Exists(gQuellDatei))
                {
                    // A trigger that is not kept is deleted only if it exists, so its absence
                    // causes no error here.
                    File.Delete(gQuellDatei);
                }
            }
        }

        /// <summary>
        /// Holt die entsprechende XSLT-Transformation der aktuellen
        /// Einstellungen ein.
        /// </summary>
        public void XMLTransformationEinlesen()
        {
            // With XSLT off, nothing is loaded, and an earlier transformation stays in place.
            if (!XMLControllerKonfiguration.XSLTVerwenden)
                return;

            // The stylesheet is fetched over the same connection kind as the data files, from
            // XSLTVerzeichnis rather than from the data folder.
            switch (XMLControllerKonfiguration.DateiVerbindungsArt)
            {
                case NeDateiVerbindungsArten.Lokal:
                   
                    // Builds the path locally, e.g. folder "xslt" and name "map.xsl" give
                    // "xslt\map.xsl" on Windows.
                    string gXMLTransformationPath =
                        Path.Combine(
                            XMLControllerKonfiguration.XSLTVerzeichnis,
                            XMLControllerKonfiguration.XSLTDateiName);

                    // A missing stylesheet is reported before a new transformation object replaces
                    // the old one.
                    if (!File.Exists(gXMLTransformationPath))
                    {
                        throw new NexDateiException(string.Format("Ordner {0} oder XSLT-Datei {1} wurde nicht gefunden!",
                                                                     XMLControllerKonfiguration.XSLTVerzeichnis,
                                                                     XMLControllerKonfiguration.XSLTDateiName));
                    }

                    // A new instance is created for each load, so a failed load leaves
                    // XMLTransformation holding an object that has not been loaded.
                    XMLTransformation = new XslTransform();
                    XSLTLaden(XMLTransformation, gXMLTransformationPath);
                    break;

                case NeDateiVerbindungsArten.FTP:

                    // FTP-Verbindung aufbauen
                    NiFTP gFTP = new NcFTP();

                    // There is no catch, so connection errors propagate unwrapped, while only
                    // download errors are wrapped below.
                    try
                    {
                        gFTP.Verbinden(XMLControllerKonfiguration.FTPServer, XMLControllerKonfiguration.FTPBenutzer, XMLControllerKonfiguration.FTPPasswort);

                        // entsprechendes Verzeichnis waehlen
                        gFTP.VerzeichnisWechseln(XMLControllerKonfiguration.XSLTVerzeichnis);

                        // DownloadDatei receives only the folder, so this path is built on the
                        // assumption that the file keeps its name in the temp folder.
                        string gFTPDatei = Path.Combine(NcEnvironment.TempVerzeichnis, XMLControllerKonfiguration.XSLTDateiName);

                        try
                        {
                            gFTP.DownloadDatei(XMLControllerKonfiguration.XSLTDateiName, NcEnvironment.TempVerzeichnis);

                        }
                        catch (Exception e)
                        {
                            // The placeholders are filled out of order, so the message names the
                            // file first and the folder second.
                            throw new NexDateiException(string.Format("Fehler beim Herunterladen der XSLT-Datei {1} aus dem Ordner {0}: {2}",
                                                                         XMLControllerKonfiguration.XSLTVerzeichnis,
                                                                         XMLControllerKonfiguration.XSLTDateiName,
                                                                         e.Message));
                        }
                        // The stylesheet is loaded from the temp copy after the download has
                        // returned.
                        XMLTransformation = new XslTransform();
                        XSLTLaden(XMLTransformation, gFTPDatei);
                    }
                    finally
                    {
                        // Closing is attempted even when the download or load failed, and errors
                        // from closing are swallowed.
                        try
                        {
                            gFTP.VerbindungBeenden();
                        }
                        catch
                        {
                        }
                    }


                    break;

                default:
                    throw new NexException(string.Format("Verbindungsart {0} unbekannt!",
                                                         XMLControllerKonfiguration.DateiVerbindungsArt));
            }
        }

        #endregion

        #region Interne Funktionen

        /// <summary>
        /// Laedt eine XSLT-Datei, ohne externe Entitaeten aufzuloesen.
        /// </summary>
        /// <param name="pXslTransform">Die Transformation.</param>
        /// <param name="pPfad">Der Pfad der XSLT-Datei.</param>
        private static void XSLTLaden(XslTransform pXslTransform, string pPfad)
        {
            // These reader settings govern how the stylesheet document itself is parsed.
            XmlReaderSettings gEinstellungen = new XmlReaderSettings();
            // Parse allows stylesheets that contain a DTD, where Prohibit would make the reader
            // throw on one.
            gEinstellungen.DtdProcessing = DtdProcessing.Parse;
            // With no resolver, the reader itself does not fetch external resources referenced by
            // the DTD.
            gEinstellungen.XmlResolver = null;

            // The reader is disposed after Load returns, which releases the file handle.
            using (XmlReader gReader = XmlReader.Create(pPfad, gEinstellungen))
            {
                // The resolver passed to Load is the one XslTransform uses for xsl:include and
                // xsl:import.
                pXslTransform.Load(gReader, new XmlUrlResolver());
            }
        }

        /// <summary>
        /// Sichert die Conectorkonfiguration (Verbindungsart / Verbindungseinstellungen)
        /// </summary>
        /// <param name="pDateiVerbindungsart">Dateiverbindungsart.</param>
        /// <param name="pDateiNamenMuster">Das zu sichernde Dateinamenmuster.</param>
        /// <param name="pLokalesVerzeichnis">Das lokale Verzeichnis.</param>
        /// <param name="pFTPServer">zu sichernder FTP-Server.</param>
        /// <param name="pFTPVerzeichnis">Das FTP-Verzeichnis.</param>
        /// <param name="pFTPBenuter">zu sichernder Benutzer, Authentifizierung FTP-Server.</param>
        /// <param name="pFTPPasswort">zu sichernder Passwort, Authentifizierung FTP-Server.</param>
        internal void EinstellungenSpeichern(NeDateiVerbindungsArten pDateiVerbindungsart, string pDateiNamenMuster, string pLokalesVerzeichnis, string pFTPServer, string pFTPVerzeichnis, string pFTPBenuter, string pFTPPasswort)
        {
            // neuer Properyzugriff
            NcPropXMLConnector gNcPropController = new NcPropXMLConnector(mQuellItem, XMLControllerKonfiguration.XMLSchnittstellenTyp.ToString());

            // Einstellungen werden genauso wie im Controller uebergeben gespeichert
            gNcPropController.DateiNamenMuster = pDateiNamenMuster;
            // The values are first stored through NcPropXMLConnector, keyed by mQuellItem and the
            // interface type as a string.
            gNcPropController.DateiVerbindungsArt = pDateiVerbindungsart;
            gNcPropController.LokalesVerzeichnis = pLokalesVerzeichnis;
            gNcPropController.FTPServer = pFTPServer;
            gNcPropController.FTPVerzeichnis = pFTPVerzeichnis;
            gNcPropController.FTPBenutzer = pFTPBenuter;
            gNcPropController.FTPPasswort = pFTPPasswort;
            // Persisting happens before the in-memory configuration changes, so if this call
            // throws, the configuration and subscribers are left unchanged.
            gNcPropController.EinstellungenSpeichern();

            // Zwischenspeicher aktualisieren
            XMLControllerKonfiguration.DateiVerbindungsArt = pDateiVerbindungsart;
            // Only the seven connection fields are replaced, and trigger, XSLT, error and backup
            // settings keep their current values.
            XMLControllerKonfiguration.DateiNamenMuster = pDateiNamenMuster;
            XMLControllerKonfiguration.LokalesVerzeichnis = pLokalesVerzeichnis;
            XMLControllerKonfiguration.FTPServer = pFTPServer;
            XMLControllerKonfiguration.FTPVerzeichnis = pFTPVerzeichnis;
            XMLControllerKonfiguration.FTPBenutzer = pFTPBenuter;
            XMLControllerKonfiguration.FTPPasswort = pFTPPasswort;

            // das Event benachrichtigen
            if (VerbindungsdatenGeandertEvent != null)
            {
                // The event is raised synchronously, so handlers run before this method returns.
                VerbindungsdatenGeandertEvent();
            }
        }

        /// <summary>
        /// Laedt die XML-Connector-Konfiguration (Verbindungsart / Verbindungseinstellungen)
        /// </summary> 
        internal void EinstellungenLaden()
        {
            // neuer Properyzugriff
            NcPropXMLConnector gNcPropController = new NcPropXMLConnector(mQuellItem, XMLControllerKonfiguration.XMLSchnittstellenTyp);

            // laden
            gNcPropController.EinstellungenLaden(false);

            // wieder Zwischenspeichern...
            XMLControllerKonfiguration.DateiVerbindungsArt = gNcPropController.DateiVerbindungsArt;
            // Copies back the same seven connection fields that EinstellungenSpeichern writes,
            // overwriting any unsaved in-memory changes.
            XMLControllerKonfiguration.DateiNamenMuster = gNcPropController.DateiNamenMuster;
            XMLControllerKonfiguration.LokalesVerzeichnis = gNcPropController.LokalesVerzeichnis;
            XMLControllerKonfiguration.FTPServer = gNcPropController.FTPServer;
            XMLControllerKonfiguration.FTPVerzeichnis = gNcPropController.FTPVerzeichnis;
            XMLControllerKonfiguration.FTPBenutzer = gNcPropController.FTPBenutzer;
            XMLControllerKonfiguration.FTPPasswort = gNcPropController.FTPPasswort;

            // das Event benachrichtigen
            if (VerbindungsdatenGeandertEvent != null)
            {
                // Subscribers are notified even if the loaded values equal the previous ones.
                VerbindungsdatenGeandertEvent();
            }
        }

        #endregion
    }
}
