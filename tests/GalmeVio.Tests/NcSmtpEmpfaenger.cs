/*
 * Runs a minimal SMTP server on loopback port 25 and keeps every message received, so tests can
 * inspect what the code under test sent. A lazily created single instance owns the listener and a
 * background accept thread. Annehmen serves one client at a time, and Bedienen walks the SMTP
 * dialogue, filling an NcEmpfangeneEmail from MAIL FROM, RCPT TO and DATA. Emails and Leeren share
 * mEmails with that thread under a lock. NcEmpfangeneEmail splits the raw DATA text into headers
 * and MIME parts and decodes base64 or quoted-printable bodies for Text, Kopfzeile and Anlage.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;

namespace GalmeVio.Tests
{
    /// <summary>
    /// Kleiner SMTP-Server der Tests auf 127.0.0.1:25 (dort sendet NcEmailKonto).
    /// Spricht gerade genug SMTP und behält die empfangenen Emails.
    /// </summary>
    public sealed class NcSmtpEmpfaenger
    {
        #region Felder

        private static NcSmtpEmpfaenger mInstanz;

        private readonly TcpListener mListener;

        private readonly List<NcEmpfangeneEmail> mEmails = new List<NcEmpfangeneEmail>();

        #endregion

        #region Eigenschaften

        /// <summary>
        /// Der eine, beim ersten Zugriff gestartete Empfänger.
        /// </summary>
        public static NcSmtpEmpfaenger Instanz
        {
            get
            {
                // The first access binds port 25 and starts the accept thread; every later access
                // reuses them.
                if (mInstanz == null)
                {
                    mInstanz = new NcSmtpEmpfaenger();
                }

                return mInstanz;
            }
        }

        /// <summary>
        /// Die bisher empfangenen Emails.
        /// </summary>
        public List<NcEmpfangeneEmail> Emails
        {
            get
            {
                lock (mEmails)
                {
                    // Returns a copy taken under the lock, so callers can enumerate it while the
                    // accept thread keeps adding.
                    return new List<NcEmpfangeneEmail>(mEmails);
                }
            }
        }

        #endregion

        #region Konstruktor

        private NcSmtpEmpfaenger()
        {
            mListener = new TcpListener(IPAddress.Loopback, 25);
            mListener.Start();

            Thread lThread = new Thread(Annehmen);
            // A background thread lets the test process end even though Annehmen never returns.
            lThread.IsBackground = true;
            lThread.Start();
        }

        #endregion

        #region Methoden

        /// <summary>
        /// Vergisst die bisher empfangenen Emails.
        /// </summary>
        public void Leeren()
        {
            lock (mEmails)
            {
                mEmails.Clear();
            }
        }

        private void Annehmen()
        {
            while (true)
            {
                // Clients are served one after another; a second connection waits in the listen
                // queue until the first session ends.
                using (TcpClient lClient = mListener.AcceptTcpClient())
                {
                    try
                    {
                        // With a 10 s read timeout, a silent client raises an IOException. That
                        // ends only this session, and the loop accepts the next client.
                        lClient.ReceiveTimeout = 10000;
                        Bedienen(lClient.GetStream());
                    }
                    catch (IOException)
                    {
                    }
                }
            }
        }

        private void Bedienen(NetworkStream pStream)
        {
            StreamReader lLeser = new StreamReader(pStream, Encoding.ASCII);
            StreamWriter lSchreiber = new StreamWriter(pStream, Encoding.ASCII);
            // SMTP lines end in CRLF. AutoFlush sends each reply at once, because the client waits
            // for it before sending its next command.
            lSchreiber.NewLine = "\r\n";
            lSchreiber.AutoFlush = true;
            lSchreiber.WriteLine("220 127.0.0.1 SMTP");

            NcEmpfangeneEmail lEmail = new NcEmpfangeneEmail();
            string lZeile;

            while ((lZeile = lLeser.ReadLine()) != null)
            {
                // Commands are matched in upper case, but arguments are cut from the original
                // line, so addresses keep their case.
                string lBefehl = lZeile.ToUpperInvariant();

                if (lBefehl.StartsWith("EHLO"))
                {
                    lSchreiber.WriteLine("250-127.0.0.1");
                    lSchreiber.WriteLine("250 8BITMIME");
                }
                else if (lBefehl.StartsWith("MAIL FROM:"))
                {
                    // Substring(10) skips "MAIL FROM:". For example, "MAIL FROM: <a@b>" gives
                    // "a@b" after blanks and angle brackets are trimmed.
                    lEmail.Absender = lZeile.Substring(10).Trim().Trim('<', '>');
                    lSchreiber.WriteLine("250 OK");
                }
                else if (lBefehl.StartsWith("RCPT TO:"))
                {
                    // Each RCPT TO appends one address; Substring(8) skips "RCPT TO:".
                    lEmail.Empfaenger.Add(lZeile.Substring(8).Trim().Trim('<', '>'));
                    lSchreiber.WriteLine("250 OK");
                }
                else if (lBefehl.StartsWith("DATA"))
                {
                    lSchreiber.WriteLine("354 Daten bis <CRLF>.<CRLF>");
                    StringBuilder lDaten = new StringBuilder();

                    // Reads until a line holding only a dot. A leading ".." is a dot-stuffed line
                    // that starts with ".", so one dot is dropped. Each line gets its CRLF back.
                    while ((lZeile = lLeser.ReadLine()) != null && lZeile != ".")
                    {
                        lDaten.Append(lZeile.StartsWith("..") ? lZeile.Substring(1) : lZeile).Append("\r\n");
                    }

                    lEmail.Daten = lDaten.ToString();

                    // The email is stored under the lock it shares with Emails and Leeren. The
                    // fresh object that follows lets a further transaction on the same connection
                    // start empty.
                    lock (mEmails)
                    {
                        mEmails.Add(lEmail);
                    }

                    lEmail = new NcEmpfangeneEmail();
                    lSchreiber.WriteLine("250 OK");
                }
                else if (lBefehl.StartsWith("QUIT"))
                {
                    lSchreiber.WriteLine("221 Tschuess");
                    return;
                }
                else
                {
                    // Any other command, such as HELO, RSET or NOOP, just gets 250 so the client
                    // carries on.
                    lSchreiber.WriteLine("250 OK");
                }
            }
        }

        #endregion
    }

    /// <summary>
    /// Eine vom <see cref="NcSmtpEmpfaenger"/> empfangene Email mit einfacher MIME-Zerlegung.
    /// </summary>
    public sealed class NcEmpfangeneEmail
    {
        #region Eigenschaften

        /// <summary>
        /// Absender aus MAIL FROM
        /// </summary>
        public string Absender { get; set; }

        /// <summary>
        /// Empfänger aus RCPT TO (To, CC und BCC)
        /// </summary>
        public List<string> Empfaenger { get; } = new List<string>();

        /// <summary>
        /// Die Daten der Email, wie sie nach DATA kamen
        /// </summary>
        public string Daten { get; set; }

        /// <summary>
        /// Der Text der Email (der Teil ohne Dateinamen), ohne abschließende Zeilenumbrüche
        /// </summary>
        public string Text
        {
            get
            {
                // Returns the first part whose headers carry no "filename=", decoded as UTF-8 with
                // trailing line breaks cut. Returns null if every part names a file.
                foreach (KeyValuePair<string, string> lTeil in Teile())
                {
                    if (!lTeil.Key.Contains("filename="))
                    {
                        return Encoding.UTF8.GetString(Dekodieren(lTeil.Key, lTeil.Value)).TrimEnd('\r', '\n');
                    }
                }

                return null;
            }
        }

        #endregion

        #region Methoden

        /// <summary>
        /// Gibt den Wert einer Kopfzeile der Email zurück.
        /// </summary>
        public string Kopfzeile(string pName)
        {
            // Searches only the unfolded header block, line by line and case-insensitive. With
            // Multiline, "$" stops before "\n", so the captured value keeps a "\r" that is trimmed
            // here.
            Match lTreffer = Regex.Match(Kopf(Daten), "^" + pName + ": (.*)$", RegexOptions.Multiline | RegexOptions.IgnoreCase);
            return lTreffer.Success ? lTreffer.Groups[1].Value.TrimEnd('\r') : null;
        }

        /// <summary>
        /// Gibt den Inhalt der Anlage mit dem Dateinamen zurück (null, wenn es sie nicht gibt).
        /// </summary>
        public byte[] Anlage(string pDateiname)
        {
            foreach (KeyValuePair<string, string> lTeil in Teile())
            {
                // Matches the escaped name, quoted or not, when it is followed by whitespace, ";"
                // or the line end. So "a.txt" does not match a part named "a.txt.bak".
                if (Regex.IsMatch(lTeil.Key, "filename=\"?" + Regex.Escape(pDateiname) + "\"?(\\s|;|$)", RegexOptions.Multiline))
                {
                    return Dekodieren(lTeil.Key, lTeil.Value);
                }
            }

            return null;
        }

        private static string Kopf(string pTeil)
        {
            // Headers end at the first blank line; a text without one is all header. Folded lines
            // (CRLF followed by a space or tab) are joined with one space, so each header value
            // sits on a single line.
            int lEnde = pTeil.IndexOf("\r\n\r\n", StringComparison.Ordinal);
            return (lEnde < 0 ? pTeil : pTeil.Substring(0, lEnde)).Replace("\r\n ", " ").Replace("\r\n\t", " ");
        }

        private List<KeyValuePair<string, string>> Teile()
        {
            List<KeyValuePair<string, string>> lTeile = new List<KeyValuePair<string, string>>();
            string lKopf = Kopf(Daten);
            // The boundary is taken from the top headers, quoted or not. Without one, the whole
            // message is a single part whose body starts after the first blank line.
            Match lGrenze = Regex.Match(lKopf, "boundary=\"?([^\";\r\n]+)");

            if (!lGrenze.Success)
            {
                lTeile.Add(new KeyValuePair<string, string>(lKopf, Daten.Substring(Daten.IndexOf("\r\n\r\n", StringComparison.Ordinal) + 4)));
                return lTeile;
            }

            // Splitting on "--boundary" leaves the preamble at index 0, which the loop skips. The
            // piece after the closing "--boundary--" starts with "--" and ends the loop.
            string[] lStuecke = Daten.Split(new[] { "--" + lGrenze.Groups[1].Value }, StringSplitOptions.None);

            for (int i = 1; i < lStuecke.Length && !lStuecke[i].StartsWith("--"); i++)
            {
                int lEnde = lStuecke[i].IndexOf("\r\n\r\n", StringComparison.Ordinal);
                // Each part's body starts after its own blank line. The CRLF before the next
                // delimiter stays at the end of the body and is removed in Dekodieren.
                lTeile.Add(new KeyValuePair<string, string>(Kopf(lStuecke[i]), lStuecke[i].Substring(lEnde + 4)));
            }

            return lTeile;
        }

        private static byte[] Dekodieren(string pKopf, string pInhalt)
        {
            if (Regex.IsMatch(pKopf, "transfer-encoding: *base64", RegexOptions.IgnoreCase))
            {
                // All whitespace, including line breaks and the trailing CRLF, is removed before
                // base64 decoding.
                return Convert.FromBase64String(Regex.Replace(pInhalt, "\\s", string.Empty));
            }

            string lInhalt = pInhalt.EndsWith("\r\n") ? pInhalt.Substring(0, pInhalt.Length - 2) : pInhalt;

            if (!Regex.IsMatch(pKopf, "transfer-encoding: *quoted-printable", RegexOptions.IgnoreCase))
            {
                return Encoding.UTF8.GetBytes(lInhalt);
            }

            List<byte> lBytes = new List<byte>();
            // Soft line breaks ("=" at a line end) are removed first. Then each "=XY" becomes the
            // byte with hex value XY; for example, "=C3=A4" gives 0xC3 0xA4, the UTF-8 bytes of
            // "ä".
            lInhalt = lInhalt.Replace("=\r\n", string.Empty);

            for (int i = 0; i < lInhalt.Length; i++)
            {
                if (lInhalt[i] == '=' && i + 2 < lInhalt.Length)
                {
                    lBytes.Add(Convert.ToByte(lInhalt.Substring(i + 1, 2), 16));
                    i += 2;
                }
                else
                {
                    // Any other character is taken as a single byte, which fits the ASCII text
                    // that quoted-printable consists of.
                    lBytes.Add((byte)lInhalt[i]);
                }
            }

            return lBytes.ToArray();
        }

        #endregion
    }
}
