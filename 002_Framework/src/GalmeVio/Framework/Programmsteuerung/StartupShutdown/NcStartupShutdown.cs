/*
 * Drives application start and exit around a splash screen. The constructor creates the startup
 * logger and shows the splash. Startup raises StartupEvent, then StartupFinishedEvent, and then
 * closes the splash. Both Shutdown overloads and Restart raise ShutdownEvent before ending the
 * process. Handlers must be attached before the matching call, because each event is raised only
 * at that point.
 */
namespace GalmeVio.Framework.Programmsteuerung.StartupShutdown {

    using System;
    using System.Windows.Forms;

    using GalmeVio.Framework.General;
    using GalmeVio.Framework.Diagnose.Attribute;

    public class NcStartupShutdown {
        
        public delegate void StartupEventHandler();
        public delegate void ShutdownEventHandler();
        public delegate void StartupFinishedEventHandler();

        #region Fields

        private NiLogger mStartupLog;
        
        private NiSplashScreen mSplashScreen;

        #endregion Fields

        #region Properties

        [NcErrorTrace]
        public NiLogger StartupLog {
            // Created on first read with a null argument. The constructor reads it first, so the
            // splash screen and all later callers share this one logger.
            get {
                if (mStartupLog == null) {
                    mStartupLog = new NcLogger(null);
                }

                return mStartupLog;
            }
        }
        
        #endregion Properties

        #region Events
        
        [NcErrorTrace]
        public event StartupEventHandler StartupEvent;
        
        [NcErrorTrace]
        public event StartupFinishedEventHandler StartupFinishedEvent;
        
        [NcErrorTrace]
        public event ShutdownEventHandler ShutdownEvent;
        
        #endregion Events

        [NcErrorTrace]
        public NcStartupShutdown() {
            mSplashScreen = new NcSplashScreen(StartupLog);
            mSplashScreen.Show();
        }

        /// <summary>
        /// Wird aufgerufen, danach ist die Anwendung voll funktionsfähig.
        /// </summary>
        [NcErrorTrace]
        public void Startup() {
            // Handlers run synchronously, so an exception from a StartupEvent handler skips
            // StartupFinishedEvent and leaves the splash screen open.
            if (StartupEvent != null) {
                StartupEvent();
            }

            if (StartupFinishedEvent != null) {
                StartupFinishedEvent();
            }

            mSplashScreen.Close();
        }

        /// <summary>
        /// Beendet Wpro.
        /// </summary>
        [NcErrorTrace]
        public void Shutdown(string pGrundDesBeendens) {
            // The message box blocks until it is dismissed, so shutdown handlers run only after
            // the user confirms.
            MessageBox.Show(pGrundDesBeendens, "OscWare wird beendet", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            Shutdown();
        }

        /// <summary>
        /// Beendet Wpro.
        /// </summary>
        [NcErrorTrace]
        public void Shutdown() {
            if (ShutdownEvent != null) {
                ShutdownEvent();
            }

            Application.Exit();

            Application.ExitThread();

            // Ends the process with exit code 0 even if other threads are still running, so
            // nothing after this call runs.
            Environment.Exit(0);
        }

        /// <summary>
        /// Startet Wpro neu.
        /// </summary>
        [NcErrorTrace]
        public void Restart() {
            if (ShutdownEvent != null) {
                ShutdownEvent();
            }

            // Launches a new instance of the application, then the same forced exit as in Shutdown
            // follows.
            Application.Restart();

            Application.ExitThread();

            Environment.Exit(0);
        }
    }
}
