using System;
using System.Collections.Generic;
using System.IO;
using GalmeVio.Common.Enumerations;
using GalmeVio.Framework.General;
using GalmeVio.Framework.General.Exceptions;
using GalmeVio.Framework.General.Kommunikation;


namespace GalmeVio.Framework.Interface.DateiConnector
{
  /// <summary>
  /// Konkrete Implementierung für die Verbindungart Datei.
  /// </summary>
  public class NcDateiConnectorModel
  {

    
    #region Eigeschaftsvariable
    /// <summary>
    /// Backing field of DateiControllerKonfiguration, assigned once in the constructor; later
    /// setting changes modify this object's members in place rather than replacing it.
    /// </summary>
    private NcDateiConnectorKonfiguration _DateiControllerKonfiguration;
    #endregion

    #region Events
    /// <summary>
    /// Takes no arguments, so a handler has to read the new values from
    /// DateiControllerKonfiguration itself.
    /// </summary>
    internal delegate void NdVerbindungsdatenGeandert();
    /// <summary>
    /// Raised at the end of EinstellungenSpeichern and EinstellungenLaden, after the configuration
    /// has been updated, so handlers already see the new values; it is null while nobody
    /// subscribes, which the raising code checks.
    /// </summary>
    internal event NdVerbindungsdatenGeandert VerbindungsdatenGeandertEvent;
    #endregion

    #region Eigenschaften

    /// <summary>
    /// Item, welches intern verwenet wird 
    /// </summary>
    private object _QuellItem;

    /// <summary>
    /// Konfiguration des Connectors
    /// </summary>
    public NcDateiConnectorKonfiguration DateiControllerKonfiguration
    {
      get { return _DateiControllerKonfiguration; }
      // The private setter means only the constructor supplies the object; all other code changes
      // its properties instead.
      private set { _DateiControllerKonfiguration = value; }
    }

    #endregion


    #region Konstruktoren

    /// <summary>
    /// notwendig für die Instanziierung
    /// </summary>
    internal NcDateiConnectorModel(object pQuellItem,NcDateiConnectorKonfiguration pDateiControllerKonfiguration)
    {
        // The source item is kept only to build an NcPropDateiConnector when settings are saved or
        // loaded.
        _QuellItem = pQuellItem;
        
        // Stored without a null check; every public method dereferences the configuration, so a
        // null here only shows up at the first call as a NullReferenceException.
        this.DateiControllerKonfiguration = pDateiControllerKonfiguration;
    }
    #endregion

    #region öffentl. Methoden
    /// <summary>
    /// Methode zum Einlesen des Dokuments
    /// </summary>
    public List<NiDokument> DokumenteEinlesen()
    {

        // First phase: only NcDokument objects are collected here, and their content is read after
        // the switch.
        List<NiDokument> listeDokumente = new List<NiDokument>();

        // The read side is chosen by DateiVerbindungsArt; any value other than Datei or FTP ends
        // in the default branch with a NexException.
        switch (this.DateiControllerKonfiguration.DateiVerbindungsArt)
        {
            case NeDateiVerbindungsArten.Datei:


                // Stays null if listing fails, but a failed listing throws, so the null check
                // below only guards the normal path.
                FileInfo[] dateien = null;

                // Filled only when triggers are used, and the matching loop below touches it only
                // in that case.
                FileInfo[] triggerDateien = null;

                if (this.DateiControllerKonfiguration.TriggerDateienVerwenden)
                {
                    try
                    {
                        DirectoryInfo directory = new DirectoryInfo(this.DateiControllerKonfiguration.LokalesVerzeichnis);

                        // The trigger search pattern is the data pattern plus the trigger ending,
                        // e.g. pattern "*.xml" with ending ".trg" searches "*.xml.trg".
                        triggerDateien = directory.GetFiles(string.Format("{0}{1}", this.DateiControllerKonfiguration.DateiNamenMuster, this.DateiControllerKonfiguration.TriggerDateiNamenEndung));

                    }
                    catch (Exception)
                    {
                        // A missing or unreadable folder makes DirectoryInfo.GetFiles throw; any
                        // such failure is turned into a NexDateiException that names the folder
                        // and the trigger pattern.
                        throw new NexDateiException(String.Format("Ordner {0} oder eine der Trigger-Dateien {1}{2} in diesem Ordner nicht gefunden!", this.DateiControllerKonfiguration.LokalesVerzeichnis, this.DateiControllerKonfiguration.DateiNamenMuster, this.DateiControllerKonfiguration.TriggerDateiNamenEndung));
                    }
                }
                try
                {
                    DirectoryInfo directory = new DirectoryInfo(this.DateiControllerKonfiguration.LokalesVerzeichnis);

                    // Triggers are listed before the data files, and DokumenteSchreiben creates a
                    // trigger only after its data file, so a trigger found above has its data file
                    // present by the time this listing runs.
                    dateien = directory.GetFiles(this.DateiControllerKonfiguration.DateiNamenMuster);
                }
                catch (Exception)
                {
                    throw new NexDateiException(String.Format("Ordner {0} oder eine der Dateien {1} in diesem Ordner nicht gefunden!", this.DateiControllerKonfiguration.LokalesVerzeichnis, this.DateiControllerKonfiguration.DateiNamenMuster));
                }

                //alle Dateien prüfen, ob sie einen Trigger haben, falls ja Datei hinzufügen
                if (dateien != null)
                {
                    // With triggers, a data file is taken once per trigger whose name minus the
                    // ending equals its name; a data file without a trigger is skipped and stays
                    // for a later call.
                    foreach (FileInfo item in dateien)
                    {
                        if (this.DateiControllerKonfiguration.TriggerDateienVerwenden)
                        {
                            foreach (FileInfo triggerItem in triggerDateien)
                            {
                                // LastIndexOf finds the ending at the end of the name, e.g.
                                // "a.xml.trg" with ".trg" gives 5, and Substring(0, 5) yields
                                // "a.xml".
                                int ende = triggerItem.Name.LastIndexOf(this.DateiControllerKonfiguration.TriggerDateiNamenEndung);
                                if (item.Name == triggerItem.Name.Substring(0, ende))
                                {
                                    // The document remembers this model, its file name and the
                                    // local directory; these are later used to move, back up or
                                    // delete it.
                                    NcDokument dokument = new NcDokument(this, item.Name, this.DateiControllerKonfiguration.LokalesVerzeichnis);

                                    listeDokumente.Add(dokument);
                                }
                            }
                        }
                        // wenn keine trigger verwendet werden, dann alle dateien zurückgeben
                        else
                        {
                            // Without triggers every file that matches the pattern becomes a
                            // document.
                            NcDokument dokument = new NcDokument(this, item.Name, this.DateiControllerKonfiguration.LokalesVerzeichnis);

                            listeDokumente.Add(dokument);
                        }
                    }

                }
                break;
            case NeDateiVerbindungsArten.FTP:

                // A fresh connection for this call; it is closed in the finally block below.
                NiFTP ftp = new NcFTP();

                string zielDatei = Path.Combine(NcEnvironment.TempVerzeichnis, this.DateiControllerKonfiguration.DateiNamenMuster);

                try
                {
                    try
                    {
                        // Server, user and password come from the configuration; a failure here is
                        // wrapped into a NexException by the inner catch.
                        ftp.Verbinden(this.DateiControllerKonfiguration.FTPServer, this.DateiControllerKonfiguration.FTPBenutzer, this.DateiControllerKonfiguration.FTPPasswort);

                        ftp.VerzeichnisWechseln(this.DateiControllerKonfiguration.FTPVerzeichnis);

                        List<string> listeDateinamen = null;

                        // wenn keine Trigger verwendet werden dann einfach alle Dokumente herunterladen
                        if (!this.DateiControllerKonfiguration.TriggerDateienVerwenden)
                        {
                            // Downloads all matching files into the temp directory; the returned
                            // names are what become documents.
                            listeDateinamen = ftp.DownloadDateien(this.DateiControllerKonfiguration.DateiNamenMuster, GalmeVio.Framework.General.NcEnvironment.TempVerzeichnis);
                        }

                        // andernfalls nur dessen vorhandene Triggerpartner
                        else
                        {
                            // Only names matching pattern plus ending are listed, so each one
                            // contains the ending searched for below.
                            List<string> triggerDateinamen = ftp.DateienAuflisten(string.Format("{0}{1}", this.DateiControllerKonfiguration.DateiNamenMuster, this.DateiControllerKonfiguration.TriggerDateiNamenEndung));

                            listeDateinamen = new List<string>();

                            foreach (string dateiname in triggerDateinamen)
                            {
                                // The trigger itself is downloaded into temp too, so the later
                                // backup or error handling finds it next to the data file in the
                                // document's directory.
                                ftp.DownloadDateien(dateiname, GalmeVio.Framework.General.NcEnvironment.TempVerzeichnis);

                                int ende = dateiname.LastIndexOf(this.DateiControllerKonfiguration.TriggerDateiNamenEndung);

                                // Strips the ending, e.g. "a.xml.trg" becomes "a.xml", which is
                                // then downloaded as the data file.
                                string trigger = dateiname.Substring(0, ende);

                                // Only the names returned for the data files are added, so trigger
                                // files never become documents.
                                listeDateinamen.AddRange(ftp.DownloadDateien(trigger, GalmeVio.Framework.General.NcEnvironment.TempVerzeichnis));
                            }
                        }

                        foreach (string dateiname in listeDateinamen)
                        {
                            string pfad = Path.Combine(NcEnvironment.TempVerzeichnis, dateiname);
                            // GetFileName keeps only the name part of what the download returned;
                            // the document's directory is the temp directory, which is where later
                            // moves and deletes for FTP documents happen.
                            NcDokument dokument = new NcDokument(this, Path.GetFileName(dateiname), NcEnvironment.TempVerzeichnis);

                            listeDokumente.Add(dokument);
                        }
                    }
                    catch (Exception ex)
                    {
                        // Any FTP failure, including in listing or downloading, is rethrown as
                        // NexException carrying the original as inner exception.
                        throw new NexException(string.Format("Fehler beim Zugriff per FTP: {0}", ex.Message), ex);
                    }
                }
                finally
                {
                    try
                    {
                        // Closing is attempted even after a failure; its own errors are swallowed
                        // so an exception thrown here cannot replace the one already propagating.
                        ftp.VerbindungBeenden();
                    }
                    catch { /* Verbindung schließen falls erfolgreich*/  }
                }

                break;

            default:
                // Reached for any read type that is neither Datei nor FTP.
                throw new NexException(string.Format("Verbindungsart {0} unbekannt!", this.DateiControllerKonfiguration.DateiVerbindungsArt));
        }

        // Second phase: read the content only after all files have been collected.
        List<NiDokument> fertigeListeDokumente = new List<NiDokument>();

        //das einlesen der Dokumente muss nach dem einlesen aller erfolgten
        //denn sonst besteht die Gefahr, das das Dokument nicht mehr auf der Platte liegt.
        foreach (NcDokument item in listeDokumente)
        {
            try
            {
                // Only NexXMLException is handled below; any other exception from reading
                // propagates without moving the document.
                item.DokumentEinlesen();
                fertigeListeDokumente.Add(item);
            }
            catch (NexXMLException ex)
            {
                // The faulty document is moved to the error location and its original removed
                // before rethrowing, so the loop stops at the first bad document: documents read
                // before it are not returned and the ones after it stay in their source location.
                FehlerhaftesDokumentBehandeln(item, ex.Message);
                throw ex;
            }


        }

        // Contains only documents read successfully; with no matching files the result is an empty
        // list.
        return fertigeListeDokumente;
    }

    /// <summary>
    /// Methode zum Schreiben des Dokuments
    /// </summary>
    public void DokumenteSchreiben(string pDokument)
    {
        // The same DateiNamenMuster that filters files when reading is used here as the name of
        // the file to write.
        switch (this.DateiControllerKonfiguration.DateiVerbindungsArt)
        {
            case NeDateiVerbindungsArten.Datei:
                try
                {
                    string zielDatei = string.Empty;

                    // With a '*' the name is numbered: for "out*.xml" the first choice is
                    // "out.xml", and if that exists "out1.xml", "out2.xml" and so on are tried.
                    if (this.DateiControllerKonfiguration.DateiNamenMuster.Contains("*"))
                    {
                        string dateiName = this.DateiControllerKonfiguration.DateiNamenMuster.Replace("*", "");

                        zielDatei = Path.Combine(this.DateiControllerKonfiguration.LokalesVerzeichnis, dateiName);
                        if (File.Exists(zielDatei))
                        {
                            bool vorhanden = false;
                            int i = 1;
                            // Ends at the first number whose file does not exist yet; the flag is
                            // set to true exactly when a free name has been found.
                            while (!vorhanden)
                            {
                                dateiName = this.DateiControllerKonfiguration.DateiNamenMuster.Replace("*", i.ToString());
                                zielDatei = Path.Combine(this.DateiControllerKonfiguration.LokalesVerzeichnis, dateiName);
                                if (!File.Exists(zielDatei))
                                {
                                    vorhanden = true;
                                }
                                else
                                {
                                    i++;
                                }
                            }
                        }
                    }
                    else
                    {
                        // Without a '*' the pattern is used literally, and File.WriteAllText
                        // overwrites an existing file of that name.
                        zielDatei = Path.Combine(this.DateiControllerKonfiguration.LokalesVerzeichnis, this.DateiControllerKonfiguration.DateiNamenMuster);
                    }

                    // Directory.CreateDirectory also creates missing parent folders, so a new
                    // target path works on first write.
                    if (!Directory.Exists(this.DateiControllerKonfiguration.LokalesVerzeichnis))
                    {
                        Directory.CreateDirectory(this.DateiControllerKonfiguration.LokalesVerzeichnis);
                    }

                    // Written with the encoding that the configuration derives from its
                    // DateiEncoding setting.
                    File.WriteAllText(zielDatei, pDokument, this.DateiControllerKonfiguration.GetEncoding());

                    if (this.DateiControllerKonfiguration.TriggerDateienVerwenden)
                    {
                        // The trigger, named data file plus ending and holding "1", is written
                        // only after the data file is complete, so a reader that takes only files
                        // with triggers never picks up a half-written document.
                        File.WriteAllText(string.Format("{0}{1}", zielDatei, this.DateiControllerKonfiguration.TriggerDateiNamenEndung), "1", this.DateiControllerKonfiguration.GetEncoding());
                    }

                }
                catch (Exception ex)
                {
                    // Any failure, including creating the directory, becomes a NexDateiException
                    // naming the pattern rather than the final numbered file name.
                    throw new NexDateiException(string.Format("Fehler beim Schreiben des Dokuments {0} im Ordner {1}: {2}", this.DateiControllerKonfiguration.DateiNamenMuster, this.DateiControllerKonfiguration.LokalesVerzeichnis, ex.Message));
                }
                break;

            case NeDateiVerbindungsArten.FTP:

                // A fresh connection for this write; it is closed in the finally block.
                NiFTP ftp = new NcFTP();

                try
                {
                    try
                    {
                        ftp.Verbinden(this.DateiControllerKonfiguration.FTPServer, this.DateiControllerKonfiguration.FTPBenutzer, this.DateiControllerKonfiguration.FTPPasswort);

                        ftp.VerzeichnisWechseln(this.DateiControllerKonfiguration.FTPVerzeichnis);

                        string upload_fileName = string.Empty;


                        if (this.DateiControllerKonfiguration.DateiNamenMuster.Contains("*"))
                        {
                            // Every numbered candidate ("out.xml", "out1.xml", ...) matches the
                            // pattern itself, so listing only matching names is enough to detect
                            // collisions on the server.
                            List<string> listeDateinamen = ftp.DateienAuflisten(this.DateiControllerKonfiguration.DateiNamenMuster);
                            if (listeDateinamen != null && listeDateinamen.Count > 0)
                            {
                                // The numbering loop below works on this copy of the listing.
                                List<string> listeE = new List<string>(listeDateinamen);

                                upload_fileName = this.DateiControllerKonfiguration.DateiNamenMuster.Replace("*", "");
                                if (listeE.Contains(upload_fileName))
                                {
                                    bool vorhanden = false;
                                    int i = 1;
                                    while (!vorhanden)
                                    {
                                        upload_fileName = this.DateiControllerKonfiguration.DateiNamenMuster.Replace("*", i.ToString());
                                        if (!listeE.Contains(upload_fileName))
                                        {
                                            vorhanden = true;
                                        }
                                        else
                                        {
                                            i++;
                                        }
                                    }
                                }

                            }
                            else
                            {
                                // An empty or null listing means no collision is possible, so the
                                // '*' is simply removed.
                                upload_fileName = this.DateiControllerKonfiguration.DateiNamenMuster.Replace("*", "");
                            }
                        }
                        else
                        {
                            // Without a '*' the pattern is the upload name and the server is not
                            // checked for an existing file.
                            upload_fileName = this.DateiControllerKonfiguration.DateiNamenMuster;
                        }

                        // The local temp copy gets the chosen upload name before UploadDatei
                        // receives its path.
                        string localFile_Path = Path.Combine(GalmeVio.Framework.General.NcEnvironment.TempVerzeichnis, upload_fileName);

                        File.WriteAllText(localFile_Path, pDokument, this.DateiControllerKonfiguration.GetEncoding());

                        // The data file is uploaded before its trigger, keeping the same order as
                        // the local write.
                        ftp.UploadDatei(localFile_Path);

                        // Ctreate Dummy file if configured:
                        if (this.DateiControllerKonfiguration.TriggerDateienVerwenden)
                        {
                            // Local trigger path is the data path plus the ending, e.g. "out1.xml"
                            // with ".trg" becomes "out1.xml.trg".
                            string localTrigger_Path = string.Format("{0}{1}", localFile_Path, this.DateiControllerKonfiguration.TriggerDateiNamenEndung);
                            File.WriteAllText(localTrigger_Path, "1", this.DateiControllerKonfiguration.GetEncoding());
                            ftp.UploadDatei(localTrigger_Path);
                            // The temp trigger is deleted right after its upload.
                            File.Delete(localTrigger_Path);
                        }

                        // The temp data file is deleted only after all uploads succeeded; if an
                        // upload fails, the temp files stay in place.
                        File.Delete(localFile_Path);


                    }
                    catch (Exception ex)
                    {
                        // Wrapped into a NexDateiException naming the pattern and the FTP
                        // directory.
                        throw new NexDateiException(string.Format("Fehler beim Schreiben des Dokuments {0} per FTP im Ordner {1}: {2}", this.DateiControllerKonfiguration.DateiNamenMuster, this.DateiControllerKonfiguration.FTPVerzeichnis, ex.Message));
                    }
                }
                finally
                {
                    try
                    {
                        // Closing errors are ignored so they cannot hide an exception from the
                        // write.
                        ftp.VerbindungBeenden();
                    }
                    catch { /* Verbindung schließen falls erfolgreich*/  }
                }

                break;

            default:
                // Reached for any write type that is neither Datei nor FTP.
                throw new NexException(string.Format("Verbindungsart {0} unbekannt!", this.DateiControllerKonfiguration.DateiVerbindungsArt));
        }
    }

    /// <summary>
    /// Schreibt die fehlerhaften Dokumente in ein Rückgabe-Verzeichnis zurück
    /// </summary>
    public void FehlerhaftesDokumentBehandeln(NiDokument pDokument, string pFehler)
    {
        // Only NcDokument is supported; any other NiDokument implementation makes this cast throw
        // InvalidCastException.
        NcDokument dokument = (NcDokument)pDokument;
        bool triggerVerwenden = dokument.DateiConnectorModel.DateiControllerKonfiguration.TriggerDateienVerwenden;
        string triggerNamensEndung = dokument.DateiConnectorModel.DateiControllerKonfiguration.TriggerDateiNamenEndung;
        // Trigger settings come from the document's own model, while the FTP credentials used
        // below come from this model's configuration.
        bool triggerSichern = dokument.DateiConnectorModel.DateiControllerKonfiguration.TriggerDateienSichern;

        NiFTP ftp = new NcFTP();
        // The error location's connection type is configured separately from the read type, so a
        // local document can be reported to FTP and the other way round.
        switch (dokument.DateiConnectorModel.DateiControllerKonfiguration.FehlerVerzeichnisVerbindungsArt)
        {
            case NeDateiVerbindungsArten.Datei:
                string zielVerzeichnis = dokument.DateiConnectorModel.DateiControllerKonfiguration.FehlerVerzeichnis;
                // Without a configured error directory the faulty file is renamed inside its own
                // directory.
                if (string.IsNullOrEmpty(dokument.DateiConnectorModel.DateiControllerKonfiguration.FehlerVerzeichnis))
                {
                    zielVerzeichnis = dokument.Verzeichnis;
                }

                string errorXmlDateiPfad = string.Empty;
                string errorLogDateiPfad = string.Empty;
                string errorTriggerDateiPfad = string.Empty;
                try
                {
                    // Moves the document to its timestamped name in the target directory and
                    // writes the error text beside it as a .log file.
                    FehlerhafteDokumentiLokalSichern(pDokument.DateiName, dokument.Verzeichnis, zielVerzeichnis, pFehler, triggerVerwenden, triggerNamensEndung, triggerSichern, out errorXmlDateiPfad, out errorLogDateiPfad, out errorTriggerDateiPfad);
                }
                catch (Exception ex)
                {
                    // Any failure during saving is rethrown as NexXMLException, and then the
                    // original is not deleted.
                    throw new NexXMLException(string.Format("Fehler beim Sichern des Fehlerhaften Dokuments {0}: {1}", pDokument.DateiName, ex.Message), ex);
                }
                break;

            case NeDateiVerbindungsArten.FTP:
                try
                {
                    // A fresh connection for the error upload, closed again in both the success
                    // and the failure path.
                    ftp.Verbinden(this.DateiControllerKonfiguration.FTPServer, this.DateiControllerKonfiguration.FTPBenutzer, this.DateiControllerKonfiguration.FTPPasswort);

                    string zielVerz = dokument.DateiConnectorModel.DateiControllerKonfiguration.FehlerVerzeichnis;
                    if (string.IsNullOrEmpty(dokument.DateiConnectorModel.DateiControllerKonfiguration.FehlerVerzeichnis))
                    {
                        // Without a configured error directory the error files go back into the
                        // FTP read directory.
                        zielVerz = dokument.DateiConnectorModel.DateiControllerKonfiguration.FTPVerzeichnis;
                    }

                    ftp.VerzeichnisWechseln(zielVerz);

                    string errorXmlFtpDateiPfad_Local = string.Empty;
                    string errorLogFtpDateiPfad_Local = string.Empty;
                    string errorTriggerFtpDateiPfad_Local = string.Empty;

                    try
                    {
                        // Source and target are both the document's directory, so the file is
                        // renamed in place and the log written beside it, ready for upload.
                        FehlerhafteDokumentiLokalSichern(dokument.DateiName, dokument.Verzeichnis, dokument.Verzeichnis, pFehler, triggerVerwenden, triggerNamensEndung, triggerSichern, out errorXmlFtpDateiPfad_Local, out errorLogFtpDateiPfad_Local, out errorTriggerFtpDateiPfad_Local);
                    }
                    catch (Exception ex)
                    {
                        throw new NexXMLException(string.Format("Fehler beim Sichern des Fehlerhaften Dokuments {0}: {1}", dokument.DateiName, ex.Message), ex);
                    }

                    // The data file and the log are always uploaded; the trigger only when
                    // triggers are used and configured to be saved.
                    ftp.UploadDatei(errorXmlFtpDateiPfad_Local);
                    ftp.UploadDatei(errorLogFtpDateiPfad_Local);
                    if (triggerVerwenden)
                    {
                        if (triggerSichern)
                        {
                            ftp.UploadDatei(errorTriggerFtpDateiPfad_Local);
                        }
                    }

                    //Dateien lokal aus dem Temp-Ordner löschen
                    DokumentLokalLoeschen(Path.GetFileName(errorXmlFtpDateiPfad_Local), Path.GetDirectoryName(errorXmlFtpDateiPfad_Local), triggerVerwenden, triggerNamensEndung);
                    // The call before this one already removed the timestamped data file and its
                    // trigger (same name plus ending); this one removes only the log.
                    DokumentLokalLoeschen(Path.GetFileName(errorLogFtpDateiPfad_Local), Path.GetDirectoryName(errorLogFtpDateiPfad_Local), false, "");
                    try
                    {
                        // Closed before the second phase, which opens its own connection for the
                        // deletion.
                        ftp.VerbindungBeenden();
                    }
                    catch { /* Verbindung schließen falls erfolgreich*/  }

                }
                catch (Exception ex)
                {
                    try
                    {
                        // On failure the connection is closed and the exception rethrown, so the
                        // original document is not deleted.
                        ftp.VerbindungBeenden();

                    }
                    catch { /* Verbindung schließen falls erfolgreich*/  }
                    throw ex;
                }
                break;

            default:
                // Reached for any error location type that is neither Datei nor FTP.
                throw new NexException(string.Format("Verbindungsart {0} unbekannt!", dokument.DateiConnectorModel.DateiControllerKonfiguration.DateiVerbindungsArt));
        }

        //Dokument lokal/ftp löschen
        switch (dokument.DateiConnectorModel.DateiControllerKonfiguration.DateiVerbindungsArt)
        {
            case NeDateiVerbindungsArten.Datei:
                // After a local error save the data file has already been moved, so File.Exists
                // makes this remove only what is left, such as a trigger.
                DokumentLokalLoeschen(dokument.DateiName, dokument.Verzeichnis, triggerVerwenden, triggerNamensEndung);

                break;

            case NeDateiVerbindungsArten.FTP:
                try
                {
                    // The original is deleted in the configured FTP read directory over a new
                    // connection; read types other than Datei and FTP skip deletion, since this
                    // switch has no default.
                    ftp.Verbinden(this.DateiControllerKonfiguration.FTPServer, this.DateiControllerKonfiguration.FTPBenutzer, this.DateiControllerKonfiguration.FTPPasswort);
                    DokumentAufFTPLoeschen(dokument.DateiName, dokument.DateiConnectorModel.DateiControllerKonfiguration.FTPVerzeichnis, triggerVerwenden, triggerNamensEndung, ftp);
                }
                finally
                {
                    try
                    {
                        ftp.VerbindungBeenden();
                    }
                    catch { /* Verbindung schließen falls erfolgreich*/  }
                }
                break;
        }
    }

    /// <summary>
    /// Sichert das Dokument ( lokal oder per FTP ) und löscht es dann aus der Datenablage
    /// </summary>
    public void DokumentQuittieren(NiDokument pDokument)
    {
        // Same cast requirement as in FehlerhaftesDokumentBehandeln: only NcDokument instances are
        // accepted.
        NcDokument dokument = (NcDokument)pDokument;
        bool triggerVerwenden = dokument.DateiConnectorModel.DateiControllerKonfiguration.TriggerDateienVerwenden;
        string triggerNamensEndung = dokument.DateiConnectorModel.DateiControllerKonfiguration.TriggerDateiNamenEndung;
        bool triggerSichern = dokument.DateiConnectorModel.DateiControllerKonfiguration.TriggerDateienSichern;
        // These stay empty when no backup directory is configured, because then no backup is made.
        string sicherungsPfadDatei = string.Empty;
        string sicherungsPfadTrigger = string.Empty;
        NiFTP ftp = new NcFTP();

        //Dokument sichern mit trigger
        switch (dokument.DateiConnectorModel.DateiControllerKonfiguration.SicherungsVerzeichnisVerbindungsArt)
        {
            // A local backup is made only if SicherungsVerzeichnis is set; otherwise the document
            // is just deleted in the second step.
            case NeDateiVerbindungsArten.Datei:
                if (!string.IsNullOrEmpty(dokument.DateiConnectorModel.DateiControllerKonfiguration.SicherungsVerzeichnis))
                {
                    try
                    {

                        // Moves the document, and when triggers are used also its trigger, into
                        // the backup directory under a timestamped name.
                        DokumentLokalSichern(pDokument.DateiName, ((NcDokument)pDokument).Verzeichnis, dokument.DateiConnectorModel.DateiControllerKonfiguration.SicherungsVerzeichnis, triggerVerwenden, triggerNamensEndung, triggerSichern, out sicherungsPfadDatei, out sicherungsPfadTrigger);
                    }
                    catch (Exception ex)
                    {
                        throw new NexXMLException(string.Format("Fehler beim Sichern des Dokuments {0}: {1}", pDokument.DateiName, ex.Message), ex);
                    }
                }
                break;

            case NeDateiVerbindungsArten.FTP:
                // An empty backup directory skips the FTP upload entirely, and only the deletion
                // below runs.
                if (!string.IsNullOrEmpty(dokument.DateiConnectorModel.DateiControllerKonfiguration.SicherungsVerzeichnis))
                {
                    try
                    {
                        // A fresh connection for the backup upload; the current directory becomes
                        // the backup directory.
                        ftp.Verbinden(this.DateiControllerKonfiguration.FTPServer, this.DateiControllerKonfiguration.FTPBenutzer, this.DateiControllerKonfiguration.FTPPasswort);

                        string zielVerz = dokument.DateiConnectorModel.DateiControllerKonfiguration.SicherungsVerzeichnis;
                        ftp.VerzeichnisWechseln(zielVerz);

                        try
                        {
                            // Source and target are the document's own directory, so the file is
                            // renamed in place with a timestamp and then uploaded from there.
                            DokumentLokalSichern(pDokument.DateiName, ((NcDokument)pDokument).Verzeichnis, ((NcDokument)pDokument).Verzeichnis, triggerVerwenden, triggerNamensEndung, triggerSichern, out sicherungsPfadDatei, out sicherungsPfadTrigger);
                        }
                        catch (Exception ex)
                        {
                            throw new NexXMLException(string.Format("Fehler beim Sichern des Dokuments-Datei {0}: {1}", pDokument.DateiName, ex.Message), ex);
                        }

                        // The renamed data file is always uploaded; the trigger only when triggers
                        // are used and are to be saved.
                        ftp.UploadDatei(sicherungsPfadDatei);
                        if (triggerVerwenden)
                        {
                            if (triggerSichern)
                            {
                                ftp.UploadDatei(sicherungsPfadTrigger);

                            }

                        }

                        //Dateien lokal aus dem Temp-Ordner löschen
                        DokumentLokalLoeschen(Path.GetFileName(sicherungsPfadDatei), Path.GetDirectoryName(sicherungsPfadDatei), triggerVerwenden, triggerNamensEndung);
                        // Closed before the deletion step, which opens its own connection.
                        try
                        {
                            ftp.VerbindungBeenden();
                        }
                        catch { /* Verbindung schließen falls erfolgreich*/  }
                    }
                    catch (Exception ex)
                    {
                        try
                        {
                            ftp.VerbindungBeenden();
                        }
                        catch { /* Verbindung schließen falls erfolgreich*/  }
                        // The failure is rethrown after closing, so the original document is not
                        // deleted.
                        throw ex;
                    }

                }
                break;

            default:
                // Reached for any backup type that is neither Datei nor FTP.
                throw new NexException(string.Format("Verbindungsart {0} unbekannt!", dokument.DateiConnectorModel.DateiControllerKonfiguration.DateiVerbindungsArt));
        }

        //Dokument lokal/ftp löschen
        switch (dokument.DateiConnectorModel.DateiControllerKonfiguration.DateiVerbindungsArt)
        {
            case NeDateiVerbindungsArten.Datei:
                // After a local backup the data file has already been moved, so this only removes
                // leftovers; without a backup it deletes the file and, when used, its trigger.
                DokumentLokalLoeschen(pDokument.DateiName, ((NcDokument)pDokument).Verzeichnis, triggerVerwenden, triggerNamensEndung);

                break;

            case NeDateiVerbindungsArten.FTP:
                try
                {
                    ftp.Verbinden(this.DateiControllerKonfiguration.FTPServer, this.DateiControllerKonfiguration.FTPBenutzer, this.DateiControllerKonfiguration.FTPPasswort);
                    // Deletes the original and its trigger on the server; read types other than
                    // Datei and FTP skip deletion, since this switch has no default.
                    DokumentAufFTPLoeschen(pDokument.DateiName, dokument.DateiConnectorModel.DateiControllerKonfiguration.FTPVerzeichnis, triggerVerwenden, triggerNamensEndung, ftp);
                }
                finally
                {
                    try
                    {
                        // Closing errors are swallowed so they do not replace an exception from
                        // the deletion.
                        ftp.VerbindungBeenden();

                    }
                    catch { /* Verbindung schließen falls erfolgreich*/  }
                }
                break;
        }
    }


    /// <summary>
    /// Sichert das Dokument lokal und löscht es dann aus der Datenablage
    /// </summary>
    private void DokumentLokalSichern(string pDateiName, string pQuellVerzeichnis, string pZielVerzeichnis, bool pTriggerDateieVerwenden, string pTriggerDateiNamenEndung, bool pTriggerDateienSichern, out string pDokumentenPfad, out string pTriggerDateiPfad)
    {
        // All three of target directory, source directory and file name are required; an empty or
        // null value throws NexArgumentException before anything is moved.
        if (string.IsNullOrEmpty(pZielVerzeichnis))
        {
            throw new NexArgumentException("Zielverzeichnis für das Umbennnen des Dokuments nicht angegeben!");
        }
        if (string.IsNullOrEmpty(pQuellVerzeichnis))
        {
            throw new NexArgumentException("Quellverzeichnis für das Umbennnen des Dokuments nicht angegeben!"); ;
        }
        if (string.IsNullOrEmpty(pDateiName))
        {
            throw new NexArgumentException("Dateiname für das Umbennnen des Dokuments nicht angegeben!"); ;
        }

        string quelleDatei = Path.Combine(pQuellVerzeichnis, pDateiName);


        // One timestamp is taken for both names, so a saved data file and its trigger keep
        // matching names.
        DateTime now = DateTime.Now;

        // The timestamp goes before the extension: "a.xml" becomes "a-yyyyMMddHHmmss.xml", with
        // the current local time to the second.
        string dateiname = string.Format("{0}-{1}{2}", Path.GetFileNameWithoutExtension(pDateiName), now.ToString("yyyyMMddHHmmss"), Path.GetExtension(pDateiName));

        pDokumentenPfad = Path.Combine(pZielVerzeichnis, dateiname);

        // A move, not a copy: the source file is gone afterwards, and File.Move throws if the
        // target name already exists, for example after two saves of the same name within one
        // second.
        File.Move(quelleDatei, pDokumentenPfad);

        // Stays empty unless the trigger is actually saved.
        pTriggerDateiPfad = "";

        if (pTriggerDateieVerwenden)
        {
            quelleDatei = string.Format("{0}{1}", quelleDatei, pTriggerDateiNamenEndung);
            if (pTriggerDateienSichern)
            {
                // The saved trigger is the timestamped data name plus the ending, e.g.
                // "a-yyyyMMddHHmmss.xml.trg".
                dateiname = string.Format("{0}-{1}{2}{3}", Path.GetFileNameWithoutExtension(pDateiName), now.ToString("yyyyMMddHHmmss"), Path.GetExtension(pDateiName), pTriggerDateiNamenEndung);
                pTriggerDateiPfad = Path.Combine(pZielVerzeichnis, dateiname);
                // Here the trigger must exist, because File.Move throws for a missing source.
                File.Move(quelleDatei, pTriggerDateiPfad);
            }
            else if (File.Exists(quelleDatei))
            {
                // When triggers are not saved, the trigger is deleted only if present, so a
                // missing trigger is not an error.
                File.Delete(quelleDatei);
            }
        }
    }

    /// <summary>
    /// Deletes a file and, if asked, its trigger (file name plus ending); files that do not exist
    /// are skipped without error.
    /// </summary>
    private void DokumentLokalLoeschen(string pDateiName, string pVerzeichnis, bool pTriggerDateieVerwenden, string pTriggerDateiNamenEndung)
    {
        string quelleDatei = Path.Combine(pVerzeichnis, pDateiName);
        if (File.Exists(quelleDatei))
        {
            File.Delete(quelleDatei);
        }
        if (pTriggerDateieVerwenden)
        {
            quelleDatei = string.Format("{0}{1}", quelleDatei, pTriggerDateiNamenEndung);
            if (File.Exists(quelleDatei))
            {
                File.Delete(quelleDatei);
            }
        }
    }

    /// <summary>
    /// Expects pFTP to be connected already; it changes the current directory but neither opens nor
    /// closes the connection.
    /// </summary>
    private void DokumentAufFTPLoeschen(string pDateiName, string pVerzeichnis, bool pTriggerDateieVerwenden, string pTriggerDateiNamenEndung, NiFTP pFTP)
    {
        // prevent errors of linux machines
        string zielVerz = pVerzeichnis;
        if (!pVerzeichnis.StartsWith("/"))
        {
            // A relative directory is made absolute, e.g. "in" becomes "/in".
            zielVerz = string.Format("/{0}", zielVerz);
        }
        pFTP.VerzeichnisWechseln(zielVerz);


        // A null or empty listing leaves the name list empty, so nothing is deleted.
        List<string> dateiliste = pFTP.DateienAuflisten();
        List<string> listeDateinamen = new List<string>();

        if (dateiliste != null && dateiliste.Count > 0)
        {
            listeDateinamen.AddRange(dateiliste);
        }

        if (listeDateinamen.Contains(pDateiName))
        {
            // Deletes only a file seen in the listing, so an already missing file causes no FTP
            // error.
            pFTP.DateiLoeschen(pDateiName);
        }

        // The directory is listed again after the deletion before the trigger is looked for.
        dateiliste = pFTP.DateienAuflisten();
        listeDateinamen.Clear();
        if (dateiliste != null && dateiliste.Count > 0)
        {
            listeDateinamen.AddRange(dateiliste);
        }

        string nameDerTriggerdatei = string.Format("{0}{1}", pDateiName, pTriggerDateiNamenEndung);

        // The trigger is deleted only when triggers are used and it appears in the fresh listing.
        if (pTriggerDateieVerwenden && listeDateinamen.Contains(nameDerTriggerdatei))
        {
            pFTP.DateiLoeschen(nameDerTriggerdatei);
        }

    }

    /// <summary>
    /// kopiert die fehlerhafte Datei in das hierfür vorbesimmte Verzeichnis
    /// Trigger dürfen nicht kopiert werden
    /// </summary>
    public void FehlerhafteDokumentiLokalSichern(string pDateiName, string pQuellVerzeichnis, string pZielVerzeichnis, string pFehler, bool pTriggerDateieVerwenden, string pTriggerDateiNamenEndung, bool pTriggerDateienSichern, out string pErrorXmlDateiPfad, out string pErrorLogDateiPfad, out string pErrorTriggerDateiPfad)
    {
        // Same required arguments as DokumentLokalSichern; an empty or null value throws
        // NexArgumentException before any file is moved.
        if (string.IsNullOrEmpty(pZielVerzeichnis))
        {
            throw new NexArgumentException("Zielverzeichnis für das Umbennnen des Dokuments nicht angegeben!"); ;
        }
        if (string.IsNullOrEmpty(pQuellVerzeichnis))
        {
            throw new NexArgumentException("Quellverzeichnis für das Umbennnen des Dokuments nicht angegeben!"); ;
        }
        if (string.IsNullOrEmpty(pDateiName))
        {
            throw new NexArgumentException("Dateiname für das Umbennnen des Dokuments nicht angegeben!"); ;
        }

        // One timestamp shared by the data file, the log and the trigger, so all three names
        // match.
        DateTime now = DateTime.Now;

        string quelleDatei = Path.Combine(pQuellVerzeichnis, pDateiName);
        // For "a.xml" this gives "a-yyyyMMddHHmmss.xml", the name the error data file is moved to.
        string dateiname = string.Format("{0}-{1}{2}", Path.GetFileNameWithoutExtension(pDateiName), now.ToString("yyyyMMddHHmmss"), Path.GetExtension(pDateiName));

        pErrorXmlDateiPfad = Path.Combine(pZielVerzeichnis, dateiname);

        // Moves rather than copies; File.Move throws if the target already exists.
        File.Move(quelleDatei, pErrorXmlDateiPfad);

        // The log name is the full timestamped name plus ".log", e.g. "a-yyyyMMddHHmmss.xml.log".
        string logDateiname = string.Format("{0}.log", dateiname);

        pErrorLogDateiPfad = Path.Combine(pZielVerzeichnis, logDateiname);

        // The log holds only the error text passed in, written with the configured encoding.
        File.WriteAllText(pErrorLogDateiPfad, pFehler, DateiControllerKonfiguration.GetEncoding());

        // Stays empty unless the trigger is saved.
        pErrorTriggerDateiPfad = "";

        if (pTriggerDateieVerwenden)
        {
            string fehlerhafteTriggerDatei = string.Format("{0}{1}", pDateiName, pTriggerDateiNamenEndung);
            // The trigger is looked up in the source directory under the original file name plus
            // ending.
            quelleDatei = Path.Combine(pQuellVerzeichnis, fehlerhafteTriggerDatei);

            if (pTriggerDateienSichern)
            {
                // The saved trigger name is the timestamped data name plus ending, so it equals
                // the data path plus ending, which DokumentLokalLoeschen relies on when it cleans
                // up temp copies.
                dateiname = string.Format("{0}{1}", dateiname, pTriggerDateiNamenEndung);
                pErrorTriggerDateiPfad = Path.Combine(pZielVerzeichnis, dateiname);
                File.Move(quelleDatei, pErrorTriggerDateiPfad);

            }
            else if (File.Exists(quelleDatei))
            {
                // Without trigger saving, an existing trigger is deleted; a missing one is
                // ignored.
                File.Delete(quelleDatei);
            }
        }
    }

    #endregion

    #region Methoden

    /// <summary>
    /// Persists the connection settings through the source item first and then copies them into the
    /// live configuration; trigger, error and backup settings are not touched here.
    /// </summary>
    internal virtual void EinstellungenSpeichern(NeDateiVerbindungsArten pDateiVerbindungsart, string pDateiNamenMuster, string pLokalesVerzeichnis, string pFTPServer, string pFTPVerzeichnis, string pFTPBenuter, string pFTPPasswort, NeDateiEncodings pDateiEncoding)
    {
        // Built on the source item kept by the constructor; its properties are set and then saved.
        NcPropDateiConnector propDateiConnector = new NcPropDateiConnector(_QuellItem, "");

        propDateiConnector.DateiNamenMuster = pDateiNamenMuster;
        propDateiConnector.DateiVerbindungsArt = pDateiVerbindungsart;
        propDateiConnector.LokalesVerzeichnis = pLokalesVerzeichnis;
        propDateiConnector.FTPServer = pFTPServer;
        propDateiConnector.FTPVerzeichnis = pFTPVerzeichnis;
        propDateiConnector.FTPBenutzer = pFTPBenuter;
        propDateiConnector.FTPPasswort = pFTPPasswort;
        propDateiConnector.DateiEncoding = pDateiEncoding;

        //Änderungen in der Item Konnektion speichern
        propDateiConnector.EinstellungenSpeichern();

        //Änderungen im Controller übergeben
        DateiControllerKonfiguration.DateiVerbindungsArt = pDateiVerbindungsart;
        // The live configuration is updated only after EinstellungenSpeichern above returned, so a
        // failure in saving leaves it unchanged.
        DateiControllerKonfiguration.DateiNamenMuster = pDateiNamenMuster;
        DateiControllerKonfiguration.LokalesVerzeichnis = pLokalesVerzeichnis;
        DateiControllerKonfiguration.FTPServer = pFTPServer;
        DateiControllerKonfiguration.FTPVerzeichnis = pFTPVerzeichnis;
        DateiControllerKonfiguration.FTPBenutzer = pFTPBenuter;
        DateiControllerKonfiguration.FTPPasswort = pFTPPasswort;
        DateiControllerKonfiguration.DateiEncoding = pDateiEncoding;

        //die Änderung bekannt geben, damit alle UI-Elemente den Wert übernehmen
        if (VerbindungsdatenGeandertEvent != null)
        {
            // Raised after the configuration has been updated, so handlers read the new values.
            VerbindungsdatenGeandertEvent();
        }
    }

    /// <summary>
    /// Loads the same eight connection settings from the source item and copies them into the live
    /// configuration, leaving trigger, error and backup settings unchanged.
    /// </summary>
    internal virtual void EinstellungenLaden()
    {
        // Built on the source item kept by the constructor; its EinstellungenLaden fills the
        // properties read below.
        NcPropDateiConnector propDateiController = new NcPropDateiConnector(_QuellItem, "");

        //Einstellungen aus der Item Konnektion laden
        propDateiController.EinstellungenLaden(false);

        //Änderungen im Connector übergeben
        DateiControllerKonfiguration.DateiVerbindungsArt = propDateiController.DateiVerbindungsArt;
        // The properties are copied one by one into the existing configuration object rather than
        // replacing it.
        DateiControllerKonfiguration.DateiNamenMuster = propDateiController.DateiNamenMuster;
        DateiControllerKonfiguration.LokalesVerzeichnis = propDateiController.LokalesVerzeichnis;
        DateiControllerKonfiguration.FTPServer = propDateiController.FTPServer;
        DateiControllerKonfiguration.FTPVerzeichnis = propDateiController.FTPVerzeichnis;
        DateiControllerKonfiguration.FTPBenutzer = propDateiController.FTPBenutzer;
        DateiControllerKonfiguration.FTPPasswort = propDateiController.FTPPasswort;
        DateiControllerKonfiguration.DateiEncoding = propDateiController.DateiEncoding;

        //die Änderung bekannt geben, damit alle UI-Elemente den Wert übernehmen
        if (VerbindungsdatenGeandertEvent != null)
        {
            // Raised after all values have been copied, so handlers see a consistent
            // configuration.
            VerbindungsdatenGeandertEvent();
        }
    }


    #endregion



  }
}
