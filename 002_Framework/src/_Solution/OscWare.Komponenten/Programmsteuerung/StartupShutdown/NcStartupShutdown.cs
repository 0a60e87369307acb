namespace GalmeVio.Framework.Programmsteuerung.StartupShutdown {
    using GalmeVio.Framework.Logger;

    using System;
    using System.Windows.Forms;

    using GalmeVio.Framework.General;

    public class NcStartupShutdown {
        
        public delegate void StartupEventHandler();
        public delegate void ShutdownEventHandler();
        public delegate void StartupFinishedEventHandler();

        #region Fields

        private NiLogger mStartupLog;
        
        private NiSplashScreen mSplashScreen;

        #endregion Fields

        #region Properties

        [HandleErrorAttribute()]
        public NiLogger StartupLog {
            get {
                if (mStartupLog == null) {
                    mStartupLog = new NcLogger(null);
                }

                return mStartupLog;
            }
        }
        
        #endregion Properties

        #region Events
        
        [HandleErrorAttribute()]
        public event StartupEventHandler StartupEvent;
        
        [HandleErrorAttribute()]
        public event StartupFinishedEventHandler StartupFinishedEvent;
        
        [HandleErrorAttribute()]
        public event ShutdownEventHandler ShutdownEvent;
        
        #endregion Events

        [HandleErrorAttribute()]
        public NcStartupShutdown() {
            mSplashScreen = new NcSplashScreen(StartupLog);
            mSplashScreen.Show();
        }

        /// <summary>
        /// Wird aufgerufen, danach ist die Anwendung voll funktionsfähig.
        /// </summary>
        [HandleErrorAttribute()]
        public void Startup() {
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
        [HandleErrorAttribute()]
        public void Shutdown(string pGrundDesBeendens) {
            MessageBox.Show(pGrundDesBeendens, "OscWare wird beendet", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            Shutdown();
        }

        /// <summary>
        /// Beendet Wpro.
        /// </summary>
        [HandleErrorAttribute()]
        public void Shutdown() {
            if (ShutdownEvent != null) {
                ShutdownEvent();
            }

            Application.Exit();

            Application.ExitThread();

            Environment.Exit(0);
        }

        /// <summary>
        /// Startet Wpro neu.
        /// </summary>
        [HandleErrorAttribute()]
        public void Restart() {
            if (ShutdownEvent != null) {
                ShutdownEvent();
            }

            Application.Restart();

            Application.ExitThread();

            Environment.Exit(0);
        }
    }
}
