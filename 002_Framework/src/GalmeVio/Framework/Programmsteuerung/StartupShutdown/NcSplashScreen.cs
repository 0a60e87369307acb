using System;
using GalmeVio.Framework.General;

namespace GalmeVio.Framework.Programmsteuerung.StartupShutdown
{
    /// <summary>
    /// Splashscreen, die in einem eigenen Thread angezeigt wird und den letzten Logeintrag anzeigt.
    /// </summary>
    public class NcSplashScreen : NiSplashScreen
    {
        /// <summary>
        /// Strukturierte Logeinträge abspeichern in einer Datei
        /// </summary>
        private NiLogger mLogger ;

        /// <summary>
        /// Das angezeigte Formular der Splashscreen
        /// </summary>
        private NcUCSplashScreen mSplashScreenUC;

        /// <summary>
        /// Thread, in dem die Splashscreen läuft
        /// </summary>
        private System.Threading.Thread mSplashScreenThread;

        /// <summary>
        /// Wird gesetzt, sobald die Splashscreen angezeigt wird und Logeinträge annehmen kann
        /// </summary>
        private System.Threading.ManualResetEvent mAngezeigt;

        /// <summary>
        /// Registriert sich an den Events des Loggers.
        /// </summary>
        /// <param name="pLogger">Der Logger, dessen Einträge angezeigt werden</param>
        public NcSplashScreen(NiLogger pLogger)
        {
            mLogger = pLogger;
            // Entries logged before Show, or before the window handle exists, are not displayed;
            // StatusInfoSetzen drops them.
            mLogger.NeuerLogeintragEvent += new NeuerLogeintragDelegate(NeuerLogeintragEvent);
            mLogger.LogfileGeleertEvent += new LogfileGeleertDelegate(LogfileGeleertEvent);
        }

        private void LogfileGeleertEvent()
        {
            // A cleared log file empties the status line.
            StatusInfoSetzen("");
        }

        private void NeuerLogeintragEvent(DateTime pTime, string pMessage, string pSenderName)
        {
            StatusInfoSetzen(pMessage);
        }

        private delegate void SplashStatusChangedDelegate(string NewStatusInfo);
        private void StatusInfoSetzen(string pNachricht)
        {
            // Messages are forwarded only when the form exists and InvokeRequired is true.
            // InvokeRequired is false before the handle is created, so such messages are lost.
            // Invoke is synchronous, so the logging thread waits until the splash thread has
            // handled the text.
            if (mSplashScreenUC != null && mSplashScreenUC.InvokeRequired == true) {
                mSplashScreenUC.Invoke(new SplashStatusChangedDelegate(SetStatusInfoThreadSicher), new object[] { pNachricht });
            }
        }

        /// <summary>
        /// Zeigt die Splashscreen und überprüft ob nicht schon angezeigt.
        /// </summary>
        public void Show()
        {
            // A second Show while the splash runs does nothing. Close resets the thread field, so
            // Show afterwards opens a new splash.
            if(mSplashScreenThread != null) { 
                // Bin schon angezeigt im Vordergrund
                return; 
            }

            mSplashScreenUC = new NcUCSplashScreen();
            mAngezeigt = new System.Threading.ManualResetEvent(false);
            // Shown fires on the splash thread once the window is first displayed; from then on
            // Invoke can reach it.
            mSplashScreenUC.Shown += delegate { mAngezeigt.Set(); };
            mSplashScreenThread = new System.Threading.Thread(SplashScreenThread);
            // As a background thread, the splash never keeps the process alive on its own.
            mSplashScreenThread.IsBackground = true;
            // The apartment state has to be set before Start, and WinForms needs STA.
            mSplashScreenThread.SetApartmentState(System.Threading.ApartmentState.STA);
            // Show waits at most 10000 ms, that is 10 seconds. After that it continues, and
            // entries are still dropped until the handle exists.
            mSplashScreenThread.Start();

            // Erst weiter, wenn das Fenster steht: vorher gehen die Logeinträge des Starts verloren
            mAngezeigt.WaitOne(10000);
        }

        /// <summary>
        /// Versucht die Splashscreen zu schließen wird eine Exeption gefangen, das sie noch nicht angezeigt 
        /// wird
        /// </summary>
        public void Close()
        {
            try
            {
                // Close runs on the splash thread and ends its Application.Run loop. Errors are
                // swallowed, so Close before the window is shown, or after a previous Close, does
                // nothing visible.
                mSplashScreenUC.Invoke(new System.Windows.Forms.MethodInvoker(mSplashScreenUC.Close));
            }
            catch { }
            mSplashScreenThread = null;
            mSplashScreenUC=null;
        }

        private void SetStatusInfoThreadSicher(string pStr)
        {
            mSplashScreenUC.SetStatusInfo(pStr);
        }

        private void SplashScreenThread()
        {
            System.Windows.Forms.Application.Run(mSplashScreenUC);
        }
    }
}
