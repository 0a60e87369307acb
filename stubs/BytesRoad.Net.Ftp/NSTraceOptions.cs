// Stand-in für BytesRoad.Diag.NSTraceOptions aus BytesRoad.Net.Ftp, das keine Registry anbietet.
// Hält Stufe, Listener und AutoFlush, wie NcFTP sie setzt; FtpClient schreibt seine
// Protokollzeilen (Befehle und Antworten von System.Net.FtpWebRequest) über diese Listener.
using System;
using System.Diagnostics;

namespace BytesRoad.Diag
{
    /// <summary>
    /// Einstellungen der Ablaufverfolgung des FTP-Clients.
    /// </summary>
    public static class NSTraceOptions
    {
        /// <summary>Die Listener der Ablaufverfolgung (über eine eigene TraceSource, ohne Standard-Listener).</summary>
        private static readonly TraceSource mQuelle = QuelleErstellen();

        /// <summary>Sperre für das Schreiben an die Listener.</summary>
        private static readonly object mSperre = new object();

        /// <summary>
        /// Bis zu welcher Stufe Meldungen geschrieben werden; <see cref="TraceLevel.Off"/> schreibt nichts.
        /// </summary>
        public static TraceLevel Level { get; set; } = TraceLevel.Off;

        /// <summary>
        /// Die Listener, an die die Meldungen gehen.
        /// </summary>
        public static TraceListenerCollection Listeners
        {
            get { return mQuelle.Listeners; }
        }

        /// <summary>
        /// Ob die Listener nach jeder Meldung geleert werden.
        /// </summary>
        public static bool AutoFlush { get; set; }

        /// <summary>
        /// Schreibt eine Meldung an alle Listener, wenn <paramref name="pStufe"/> unter der eingestellten <see cref="Level"/> liegt.
        /// </summary>
        /// <param name="pStufe">Stufe der Meldung.</param>
        /// <param name="pText">Text der Meldung.</param>
        internal static void Schreiben(TraceLevel pStufe, string pText)
        {
            if (Level == TraceLevel.Off || pStufe == TraceLevel.Off || pStufe > Level)
            {
                return;
            }

            string lZeile = string.Format("{0:yyyy-MM-dd HH:mm:ss.fff} [{1}] {2}", DateTime.Now, pStufe, pText);

            lock (mSperre)
            {
                foreach (TraceListener lListener in Listeners)
                {
                    lListener.WriteLine(lZeile);

                    if (AutoFlush)
                    {
                        lListener.Flush();
                    }
                }
            }
        }

        /// <summary>
        /// Legt die TraceSource an und nimmt ihr den Standard-Listener, damit nur die von außen gesetzten Listener schreiben.
        /// </summary>
        private static TraceSource QuelleErstellen()
        {
            TraceSource lQuelle = new TraceSource("BytesRoad.Net.Ftp", SourceLevels.All);
            lQuelle.Listeners.Clear();
            return lQuelle;
        }
    }
}
