using System;
using System.Diagnostics;
using System.IO;
using System.Net.Sockets;
using System.Threading;

namespace GalmeVio.Tests
{
    /// <summary>
    /// FTP-Server der Tests auf 127.0.0.1:21 (NcFTP verbindet fest auf Port 21): läuft dort keiner,
    /// wird einer aus dem Debian-Paket python3-pyftpdlib in einem festen Temp-Ordner gestartet.
    /// Jeder Test arbeitet in einem eigenen Unterordner (<see cref="NeuerOrdner"/>).
    /// </summary>
    public sealed class NcFtpServerFixture : IDisposable
    {
        #region Felder

        public const string Server = "127.0.0.1";
        public const string Benutzer = "oscware";
        public const string Passwort = "geheim";

        private Process mServerProzess;

        #endregion

        #region Eigenschaften

        /// <summary>
        /// Lokaler Ordner, den der FTP-Server als Wurzel "/" zeigt.
        /// </summary>
        public string Wurzel { get; private set; }

        #endregion

        #region Konstruktoren

        public NcFtpServerFixture()
        {
            // The root has a fixed name under the temp path, so folders from earlier runs remain;
            // tests keep apart through NeuerOrdner instead.
            Wurzel = Path.Combine(Path.GetTempPath(), "OscWareFtpTests");
            Directory.CreateDirectory(Wurzel);

            if (!PortOffen())
            {
                ProcessStartInfo lStart = new ProcessStartInfo("/usr/bin/python3",
                    string.Format("-m pyftpdlib -i {0} -p 21 -u {1} -P {2} -d \"{3}\" -w", Server, Benutzer, Passwort, Wurzel));
                lStart.UseShellExecute = false;
                lStart.RedirectStandardError = true;
                lStart.RedirectStandardOutput = true;
                mServerProzess = Process.Start(lStart);
                // The empty handlers plus the asynchronous reads keep both redirected pipes
                // drained, so a full pipe cannot block the server.
                mServerProzess.ErrorDataReceived += (pSender, pDaten) => { };
                mServerProzess.OutputDataReceived += (pSender, pDaten) => { };
                mServerProzess.BeginErrorReadLine();
                mServerProzess.BeginOutputReadLine();

                // Waits at most 20 s, probing about every 200 ms. An exited process or a passed
                // deadline throws, so a server that cannot start fails the fixture with a clear
                // message.
                DateTime lFrist = DateTime.Now.AddSeconds(20);
                while (!PortOffen())
                {
                    if (mServerProzess.HasExited || DateTime.Now > lFrist)
                    {
                        throw new InvalidOperationException("Der FTP-Server (python3-pyftpdlib) ist auf 127.0.0.1:21 nicht gestartet.");
                    }
                    Thread.Sleep(200);
                }
            }
        }

        #endregion

        #region Methoden

        /// <summary>
        /// Legt unter der Wurzel einen neuen, leeren Ordner an und gibt seinen Namen zurück.
        /// </summary>
        public string NeuerOrdner()
        {
            // The "N" format gives 32 hex digits without dashes, so each name is unique and valid
            // as a folder name.
            string lName = "lauf-" + Guid.NewGuid().ToString("N");
            Directory.CreateDirectory(Path.Combine(Wurzel, lName));
            return lName;
        }

        private static bool PortOffen()
        {
            using (TcpClient lClient = new TcpClient())
            {
                try
                {
                    // The port counts as open only if the connect finishes within 1 s. A refused
                    // connection faults the task, and Wait reports that as an AggregateException,
                    // which means closed.
                    return lClient.ConnectAsync(Server, 21).Wait(1000) && lClient.Connected;
                }
                catch (AggregateException)
                {
                    return false;
                }
            }
        }

        public void Dispose()
        {
            // mServerProzess stays null when a server was already listening, so nothing is killed
            // in that case.
            if (mServerProzess != null && !mServerProzess.HasExited)
            {
                mServerProzess.Kill();
                mServerProzess.WaitForExit(5000);
            }
        }

        #endregion
    }
}
