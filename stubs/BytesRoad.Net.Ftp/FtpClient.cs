// Stand-in für BytesRoad.Net.Ftp (FtpClient), das keine Registry anbietet.
// Reicht jeden Befehl an .NET's eigenes System.Net.FtpWebRequest weiter. Da FtpWebRequest
// je Anfrage eine eigene Sitzung aufbaut, hält FtpClient Server, Port, Anmeldedaten und das
// aktuelle Verzeichnis selbst und bildet daraus die URIs (ftp://server:port/%2F<absoluter Pfad>).
// Connect prüft die Erreichbarkeit über die Begrüßung (220) des Servers, Login die Anmeldedaten
// über PWD, ChangeDirectory das Zielverzeichnis über ein CWD in einer NLST-Anfrage.
// Nur die Member, die NcFTP ruft.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;

using BytesRoad.Diag;

namespace BytesRoad.Net.Ftp
{
    /// <summary>
    /// FTP-Client mit dem Befehlsumfang, den NcFTP nutzt. Alle Zeitgrenzen in Millisekunden.
    /// </summary>
    public class FtpClient
    {
        #region Felder

        /// <summary>Name oder Adresse des Servers (gesetzt durch <see cref="Connect"/>).</summary>
        private string mServer;

        /// <summary>Port des Servers.</summary>
        private int mPort;

        /// <summary>Anmeldedaten (gesetzt durch ein erfolgreiches <see cref="Login"/>).</summary>
        private NetworkCredential mAnmeldung;

        /// <summary>Aktuelles Verzeichnis auf dem Server, absolut ("/" oder "/a/b").</summary>
        private string mAktuellesVerzeichnis = "/";

        /// <summary>Ob <see cref="Connect"/> erfolgreich war und noch kein <see cref="Disconnect"/> folgte.</summary>
        private bool mVerbunden;

        #endregion

        #region Eigenschaften

        /// <summary>
        /// Ob eine Verbindung zum Server besteht (nach <see cref="Connect"/>, bis <see cref="Disconnect"/>).
        /// </summary>
        public bool IsConnected
        {
            get { return mVerbunden; }
        }

        /// <summary>
        /// Ob Datenverbindungen passiv (PASV, der Client verbindet sich) aufgebaut werden. Vorgabe: <c>true</c>.
        /// </summary>
        public bool PassiveMode { get; set; } = true;

        #endregion

        #region Verbindung

        /// <summary>
        /// Verbindet mit dem Server und wartet auf seine Begrüßung.
        /// </summary>
        /// <param name="pTimeout">Zeitgrenze in Millisekunden.</param>
        /// <param name="pServer">Name oder Adresse des Servers.</param>
        /// <param name="pPort">Port des Servers (üblich: 21).</param>
        /// <exception cref="FtpErrorException">Der Server begrüßt mit einer Fehlerantwort (z. B. 421).</exception>
        public void Connect(int pTimeout, string pServer, int pPort)
        {
            if (mVerbunden)
            {
                throw new InvalidOperationException("Es besteht bereits eine Verbindung zum FTP-Server.");
            }

            if (string.IsNullOrEmpty(pServer))
            {
                throw new ArgumentNullException("pServer");
            }

            NSTraceOptions.Schreiben(TraceLevel.Info, string.Format("Verbinde mit {0}:{1}", pServer, pPort));

            using (TcpClient lClient = new TcpClient())
            {
                IAsyncResult lVersuch = lClient.BeginConnect(pServer, pPort, null, null);

                if (!lVersuch.AsyncWaitHandle.WaitOne(pTimeout))
                {
                    throw new TimeoutException(string.Format("Der FTP-Server {0}:{1} antwortet nicht innerhalb von {2} ms.", pServer, pPort, pTimeout));
                }

                lClient.EndConnect(lVersuch);

                NetworkStream lStrom = lClient.GetStream();
                lStrom.ReadTimeout = pTimeout;
                lStrom.WriteTimeout = pTimeout;

                string lBegruessung;

                try
                {
                    lBegruessung = AntwortLesen(lStrom);
                }
                catch (IOException ex) when (ex.InnerException is SocketException
                    && (((SocketException)ex.InnerException).SocketErrorCode == SocketError.TimedOut
                        || ((SocketException)ex.InnerException).SocketErrorCode == SocketError.WouldBlock))
                {
                    throw new TimeoutException(string.Format("Der FTP-Server {0}:{1} hat nicht innerhalb von {2} ms begrüßt.", pServer, pPort, pTimeout), ex);
                }

                NSTraceOptions.Schreiben(TraceLevel.Verbose, "<- " + lBegruessung);

                if (!lBegruessung.StartsWith("2", StringComparison.Ordinal))
                {
                    throw new FtpErrorException("Der FTP-Server hat die Verbindung abgelehnt", new FtpResponse(lBegruessung), null);
                }

                // Höflich abmelden; die eigentlichen Befehle laufen je Anfrage über FtpWebRequest.
                try
                {
                    byte[] lQuit = Encoding.ASCII.GetBytes("QUIT\r\n");
                    lStrom.Write(lQuit, 0, lQuit.Length);
                    AntwortLesen(lStrom);
                }
                catch (IOException)
                {
                    // Der Server hat die Verbindung schon geschlossen: unerheblich.
                }
            }

            mServer = pServer;
            mPort = pPort;
            mAnmeldung = null;
            mAktuellesVerzeichnis = "/";
            mVerbunden = true;
        }

        /// <summary>
        /// Meldet sich am Server an. Das aktuelle Verzeichnis wird das Anmeldeverzeichnis des Benutzers.
        /// </summary>
        /// <param name="pTimeout">Zeitgrenze in Millisekunden.</param>
        /// <param name="pBenutzer">Benutzername (leer: "anonymous").</param>
        /// <param name="pPasswort">Passwort.</param>
        /// <exception cref="FtpErrorException">Der Server lehnt die Anmeldung ab (z. B. "530 Login incorrect.").</exception>
        public void Login(int pTimeout, string pBenutzer, string pPasswort)
        {
            VerbindungPruefen();

            NetworkCredential lAnmeldung = new NetworkCredential(
                string.IsNullOrEmpty(pBenutzer) ? "anonymous" : pBenutzer,
                pPasswort ?? string.Empty);

            NSTraceOptions.Schreiben(TraceLevel.Info, "Anmeldung als " + lAnmeldung.UserName);

            string lAntwort = Ausfuehren(pTimeout, WebRequestMethods.Ftp.PrintWorkingDirectory, "/", true, lAnmeldung, "Anmeldung", null, null);

            mAnmeldung = lAnmeldung;
            mAktuellesVerzeichnis = PfadAusPwdLesen(lAntwort);
        }

        /// <summary>
        /// Trennt die Verbindung zum Server; Anmeldung und aktuelles Verzeichnis verfallen.
        /// </summary>
        /// <param name="pTimeout">Zeitgrenze in Millisekunden (FtpWebRequest hält keine Verbindung offen, es ist nichts abzuwarten).</param>
        public void Disconnect(int pTimeout)
        {
            NSTraceOptions.Schreiben(TraceLevel.Info, "Verbindung beendet");

            mVerbunden = false;
            mAnmeldung = null;
            mAktuellesVerzeichnis = "/";
        }

        #endregion

        #region Verzeichnisse

        /// <summary>
        /// Liest den Inhalt des aktuellen Verzeichnisses (LIST).
        /// </summary>
        /// <param name="pTimeout">Zeitgrenze in Millisekunden.</param>
        /// <returns>Dateien, Verzeichnisse und Verweise ohne "." und "..".</returns>
        public FtpItem[] GetDirectoryList(int pTimeout)
        {
            AnmeldungPruefen();

            string lListe = Ausfuehren(pTimeout, WebRequestMethods.Ftp.ListDirectoryDetails, mAktuellesVerzeichnis, true, mAnmeldung, "Verzeichnis auflisten", null, null);

            return FtpListenLeser.Lesen(lListe);
        }

        /// <summary>
        /// Wechselt das aktuelle Verzeichnis, wenn es auf dem Server besteht (CWD).
        /// </summary>
        /// <param name="pTimeout">Zeitgrenze in Millisekunden.</param>
        /// <param name="pVerzeichnis">Absolut ("/a/b") oder relativ zum aktuellen Verzeichnis ("b", "..", "../c").</param>
        /// <exception cref="FtpErrorException">Das Verzeichnis besteht nicht (z. B. "550 No such file or directory.").</exception>
        public void ChangeDirectory(int pTimeout, string pVerzeichnis)
        {
            AnmeldungPruefen();

            string lZiel = PfadAufloesen(pVerzeichnis);

            // FtpWebRequest wechselt für eine Verzeichnis-URI per CWD hinein: lehnt der Server das ab, gibt es das Verzeichnis nicht.
            Ausfuehren(pTimeout, WebRequestMethods.Ftp.ListDirectory, lZiel, true, mAnmeldung, "Verzeichnis wechseln (" + pVerzeichnis + ")", null, null);

            mAktuellesVerzeichnis = lZiel;
        }

        /// <summary>
        /// Legt ein Verzeichnis an (MKD).
        /// </summary>
        /// <param name="pTimeout">Zeitgrenze in Millisekunden.</param>
        /// <param name="pVerzeichnis">Absolut oder relativ zum aktuellen Verzeichnis.</param>
        public void CreateDirectory(int pTimeout, string pVerzeichnis)
        {
            AnmeldungPruefen();

            Ausfuehren(pTimeout, WebRequestMethods.Ftp.MakeDirectory, PfadAufloesen(pVerzeichnis), false, mAnmeldung, "Verzeichnis anlegen (" + pVerzeichnis + ")", null, null);
        }

        /// <summary>
        /// Löscht ein (leeres) Verzeichnis (RMD).
        /// </summary>
        /// <param name="pTimeout">Zeitgrenze in Millisekunden.</param>
        /// <param name="pVerzeichnis">Absolut oder relativ zum aktuellen Verzeichnis.</param>
        public void DeleteDirectory(int pTimeout, string pVerzeichnis)
        {
            AnmeldungPruefen();

            Ausfuehren(pTimeout, WebRequestMethods.Ftp.RemoveDirectory, PfadAufloesen(pVerzeichnis), false, mAnmeldung, "Verzeichnis löschen (" + pVerzeichnis + ")", null, null);
        }

        #endregion

        #region Dateien

        /// <summary>
        /// Löscht eine Datei (DELE).
        /// </summary>
        /// <param name="pTimeout">Zeitgrenze in Millisekunden.</param>
        /// <param name="pDatei">Absolut oder relativ zum aktuellen Verzeichnis.</param>
        public void DeleteFile(int pTimeout, string pDatei)
        {
            AnmeldungPruefen();

            Ausfuehren(pTimeout, WebRequestMethods.Ftp.DeleteFile, PfadAufloesen(pDatei), false, mAnmeldung, "Datei löschen (" + pDatei + ")", null, null);
        }

        /// <summary>
        /// Benennt eine Datei um oder verschiebt sie (RNFR/RNTO).
        /// </summary>
        /// <param name="pTimeout">Zeitgrenze in Millisekunden.</param>
        /// <param name="pNameAlt">Bisheriger Name, absolut oder relativ zum aktuellen Verzeichnis.</param>
        /// <param name="pNameNeu">Neuer Name, absolut oder relativ zum aktuellen Verzeichnis.</param>
        public void RenameFile(int pTimeout, string pNameAlt, string pNameNeu)
        {
            AnmeldungPruefen();

            string lNeu = PfadAufloesen(pNameNeu);

            Ausfuehren(pTimeout, WebRequestMethods.Ftp.Rename, PfadAufloesen(pNameAlt), false, mAnmeldung,
                "Datei umbenennen (" + pNameAlt + " -> " + pNameNeu + ")",
                pAnfrage => pAnfrage.RenameTo = lNeu, null);
        }

        /// <summary>
        /// Lädt eine lokale Datei auf den Server (STOR); eine vorhandene Datei wird überschrieben.
        /// </summary>
        /// <param name="pTimeout">Zeitgrenze in Millisekunden (für den Aufbau und für jedes Schreiben).</param>
        /// <param name="pDateiEntfernt">Name auf dem Server, absolut oder relativ zum aktuellen Verzeichnis.</param>
        /// <param name="pDateiLokal">Pfad der lokalen Datei.</param>
        public void PutFile(int pTimeout, string pDateiEntfernt, string pDateiLokal)
        {
            AnmeldungPruefen();

            using (FileStream lLokal = new FileStream(pDateiLokal, FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                Ausfuehren(pTimeout, WebRequestMethods.Ftp.UploadFile, PfadAufloesen(pDateiEntfernt), false, mAnmeldung,
                    "Datei hochladen (" + pDateiEntfernt + ")",
                    pAnfrage =>
                    {
                        pAnfrage.ContentLength = lLokal.Length;

                        using (Stream lZiel = pAnfrage.GetRequestStream())
                        {
                            lLokal.CopyTo(lZiel);
                        }
                    },
                    null);
            }
        }

        /// <summary>
        /// Lädt eine Datei vom Server in eine lokale Datei (RETR); eine vorhandene lokale Datei wird überschrieben.
        /// </summary>
        /// <param name="pTimeout">Zeitgrenze in Millisekunden (für den Aufbau und für jedes Lesen).</param>
        /// <param name="pDateiLokal">Pfad der lokalen Zieldatei.</param>
        /// <param name="pDateiEntfernt">Name auf dem Server, absolut oder relativ zum aktuellen Verzeichnis.</param>
        public void GetFile(int pTimeout, string pDateiLokal, string pDateiEntfernt)
        {
            AnmeldungPruefen();

            Ausfuehren(pTimeout, WebRequestMethods.Ftp.DownloadFile, PfadAufloesen(pDateiEntfernt), false, mAnmeldung,
                "Datei herunterladen (" + pDateiEntfernt + ")",
                null,
                pQuelle =>
                {
                    // Die lokale Datei erst anlegen, wenn der Server die Übertragung angenommen hat.
                    try
                    {
                        using (FileStream lLokal = new FileStream(pDateiLokal, FileMode.Create, FileAccess.Write, FileShare.None))
                        {
                            pQuelle.CopyTo(lLokal);
                        }
                    }
                    catch
                    {
                        TeilDateiEntfernen(pDateiLokal);
                        throw;
                    }
                });
        }

        #endregion

        #region Hilfsmethoden

        /// <summary>
        /// Führt eine Anfrage über FtpWebRequest aus.
        /// </summary>
        /// <param name="pTimeout">Zeitgrenze in Millisekunden.</param>
        /// <param name="pMethode">Die FTP-Methode (<see cref="WebRequestMethods.Ftp"/>).</param>
        /// <param name="pPfad">Absoluter Pfad auf dem Server.</param>
        /// <param name="pIstVerzeichnis">Ob der Pfad ein Verzeichnis ist (die URI endet dann auf "/").</param>
        /// <param name="pAnmeldung">Anmeldedaten.</param>
        /// <param name="pBeschreibung">Was getan wird, für Meldungen.</param>
        /// <param name="pVorbereiten">Wird vor dem Abholen der Antwort mit der Anfrage gerufen (RenameTo, Hochladen); darf <c>null</c> sein.</param>
        /// <param name="pLesen">Liest den Datenstrom der Antwort; <c>null</c>: der Strom wird als Text gelesen und zurückgegeben.</param>
        /// <returns>Bei PWD und mit <paramref name="pLesen"/> die Statuszeile der Antwort, sonst der gelesene Text.</returns>
        private string Ausfuehren(int pTimeout, string pMethode, string pPfad, bool pIstVerzeichnis, NetworkCredential pAnmeldung,
            string pBeschreibung, Action<FtpWebRequest> pVorbereiten, Action<Stream> pLesen)
        {
            Uri lUri = UriBilden(pPfad, pIstVerzeichnis);

            NSTraceOptions.Schreiben(TraceLevel.Verbose, string.Format("-> {0} {1}", pMethode, lUri));

            FtpWebRequest lAnfrage = (FtpWebRequest)WebRequest.Create(lUri);
            lAnfrage.Method = pMethode;
            lAnfrage.Credentials = pAnmeldung;
            lAnfrage.UsePassive = PassiveMode;
            lAnfrage.UseBinary = true;
            lAnfrage.KeepAlive = false;
            lAnfrage.Proxy = null;
            lAnfrage.Timeout = pTimeout;
            lAnfrage.ReadWriteTimeout = pTimeout;

            try
            {
                if (pVorbereiten != null)
                {
                    pVorbereiten(lAnfrage);
                }

                using (FtpWebResponse lAntwort = (FtpWebResponse)lAnfrage.GetResponse())
                {
                    string lErgebnis;

                    using (Stream lStrom = lAntwort.GetResponseStream())
                    {
                        if (pLesen != null)
                        {
                            pLesen(lStrom);
                            lErgebnis = null;
                        }
                        else
                        {
                            using (StreamReader lLeser = new StreamReader(lStrom, new UTF8Encoding(false)))
                            {
                                lErgebnis = lLeser.ReadToEnd();
                            }
                        }
                    }

                    string lStatus = (lAntwort.StatusDescription ?? string.Empty).Trim();
                    NSTraceOptions.Schreiben(TraceLevel.Verbose, "<- " + lStatus);

                    return pLesen != null || pMethode == WebRequestMethods.Ftp.PrintWorkingDirectory ? lStatus : lErgebnis;
                }
            }
            catch (WebException ex)
            {
                FtpWebResponse lFehlerAntwort = ex.Response as FtpWebResponse;

                if (lFehlerAntwort != null && (int)lFehlerAntwort.StatusCode >= 400)
                {
                    string lStatus = (lFehlerAntwort.StatusDescription ?? string.Empty).Trim();
                    NSTraceOptions.Schreiben(TraceLevel.Error, "<- " + lStatus);

                    throw new FtpErrorException(string.Format("Der FTP-Server hat '{0}' abgelehnt", pBeschreibung), new FtpResponse(lStatus), ex);
                }

                NSTraceOptions.Schreiben(TraceLevel.Error, pBeschreibung + ": " + ex.Message);
                throw;
            }
        }

        /// <summary>
        /// Bildet die URI für einen absoluten Pfad: ftp://server:port/%2F&lt;Pfad&gt;, damit FtpWebRequest den Pfad
        /// absolut (ab "/") und nicht relativ zum Anmeldeverzeichnis nimmt.
        /// </summary>
        /// <param name="pPfad">Absoluter Pfad auf dem Server.</param>
        /// <param name="pIstVerzeichnis">Ob die URI auf "/" enden soll.</param>
        private Uri UriBilden(string pPfad, bool pIstVerzeichnis)
        {
            string lServer = mServer.Contains(":") && !mServer.StartsWith("[", StringComparison.Ordinal) ? "[" + mServer + "]" : mServer;

            List<string> lTeile = new List<string>();
            foreach (string lTeil in pPfad.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries))
            {
                lTeile.Add(Uri.EscapeDataString(lTeil));
            }

            string lPfad = string.Join("/", lTeile.ToArray());

            if (pIstVerzeichnis)
            {
                lPfad += "/";
            }

            return new Uri(string.Format("ftp://{0}:{1}/%2F{2}", lServer, mPort, lPfad));
        }

        /// <summary>
        /// Macht aus einem absoluten oder relativen Pfad einen absoluten, bezogen auf das aktuelle Verzeichnis;
        /// "." und ".." werden aufgelöst.
        /// </summary>
        /// <param name="pPfad">Der Pfad.</param>
        /// <returns>Der absolute Pfad ("/" oder "/a/b").</returns>
        private string PfadAufloesen(string pPfad)
        {
            if (string.IsNullOrEmpty(pPfad))
            {
                throw new ArgumentException("Der Pfad auf dem FTP-Server fehlt.", "pPfad");
            }

            string lBasis = pPfad.StartsWith("/", StringComparison.Ordinal) ? "/" : mAktuellesVerzeichnis;

            List<string> lTeile = new List<string>(lBasis.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries));

            foreach (string lTeil in pPfad.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries))
            {
                if (lTeil == ".")
                {
                    continue;
                }

                if (lTeil == "..")
                {
                    if (lTeile.Count > 0)
                    {
                        lTeile.RemoveAt(lTeile.Count - 1);
                    }

                    continue;
                }

                lTeile.Add(lTeil);
            }

            return "/" + string.Join("/", lTeile.ToArray());
        }

        /// <summary>
        /// Liest den Pfad aus einer PWD-Antwort (<c>257 "/pfad" is the current directory.</c>; "" steht für ").
        /// </summary>
        /// <param name="pAntwort">Die Statuszeile der PWD-Antwort.</param>
        /// <returns>Der Pfad; "/", wenn die Antwort keinen in Anführungszeichen enthält.</returns>
        private static string PfadAusPwdLesen(string pAntwort)
        {
            int lAnfang = pAntwort.IndexOf('"');

            if (lAnfang < 0)
            {
                return "/";
            }

            StringBuilder lPfad = new StringBuilder();

            for (int lPos = lAnfang + 1; lPos < pAntwort.Length; lPos++)
            {
                if (pAntwort[lPos] == '"')
                {
                    if (lPos + 1 < pAntwort.Length && pAntwort[lPos + 1] == '"')
                    {
                        lPfad.Append('"');
                        lPos++;
                        continue;
                    }

                    break;
                }

                lPfad.Append(pAntwort[lPos]);
            }

            string lErgebnis = lPfad.ToString();
            return lErgebnis.StartsWith("/", StringComparison.Ordinal) ? lErgebnis : "/" + lErgebnis;
        }

        /// <summary>
        /// Liest eine (ggf. mehrzeilige) Antwort des Servers von der Steuerverbindung.
        /// </summary>
        /// <param name="pStrom">Die Steuerverbindung.</param>
        /// <returns>Die Antwort, mehrere Zeilen durch Zeilenumbrüche getrennt.</returns>
        private static string AntwortLesen(Stream pStrom)
        {
            StringBuilder lAntwort = new StringBuilder();
            string lZeile = ZeileLesen(pStrom);

            lAntwort.Append(lZeile);

            // Mehrzeilig: "220-..." bis zur Zeile "220 ...".
            if (lZeile.Length >= 4 && lZeile[3] == '-')
            {
                string lEnde = lZeile.Substring(0, 3) + " ";

                do
                {
                    lZeile = ZeileLesen(pStrom);
                    lAntwort.Append(Environment.NewLine).Append(lZeile);
                }
                while (!lZeile.StartsWith(lEnde, StringComparison.Ordinal));
            }

            return lAntwort.ToString();
        }

        /// <summary>
        /// Liest eine Zeile (bis LF) von der Steuerverbindung.
        /// </summary>
        /// <param name="pStrom">Die Steuerverbindung.</param>
        /// <returns>Die Zeile ohne CR/LF.</returns>
        private static string ZeileLesen(Stream pStrom)
        {
            List<byte> lBytes = new List<byte>();
            int lByte;

            while ((lByte = pStrom.ReadByte()) != '\n')
            {
                if (lByte < 0)
                {
                    throw new IOException("Der FTP-Server hat die Verbindung geschlossen.");
                }

                lBytes.Add((byte)lByte);
            }

            return Encoding.UTF8.GetString(lBytes.ToArray()).TrimEnd('\r');
        }

        /// <summary>
        /// Entfernt eine unvollständig heruntergeladene Datei; Fehler dabei werden übergangen.
        /// </summary>
        /// <param name="pDatei">Die Datei.</param>
        private static void TeilDateiEntfernen(string pDatei)
        {
            try
            {
                File.Delete(pDatei);
            }
            catch (IOException)
            {
            }
            catch (UnauthorizedAccessException)
            {
            }
        }

        /// <summary>
        /// Wirft, wenn keine Verbindung besteht.
        /// </summary>
        private void VerbindungPruefen()
        {
            if (!mVerbunden)
            {
                throw new InvalidOperationException("Es besteht keine Verbindung zum FTP-Server (Connect fehlt).");
            }
        }

        /// <summary>
        /// Wirft, wenn keine Verbindung oder keine Anmeldung besteht.
        /// </summary>
        private void AnmeldungPruefen()
        {
            VerbindungPruefen();

            if (mAnmeldung == null)
            {
                throw new InvalidOperationException("Es besteht keine Anmeldung am FTP-Server (Login fehlt oder ist misslungen).");
            }
        }

        #endregion
    }
}
