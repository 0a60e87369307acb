using System;
using System.Windows.Forms;

namespace GalmeVio.Manager
{
    /// <summary>
    /// Einstiegspunkt von OscWare Pro 2010
    /// </summary>
    public static class NcProgramm
    {
        /// <summary>
        /// Startet die Manager (Splash, Lizenz, Hauptfenster, Schnittstellen, Filter)
        /// und die Nachrichtenschleife; NcMMIManager zeigt das Hauptfenster bei
        /// StartupFinishedEvent und beendet die Anwendung, wenn es geschlossen wird.
        /// </summary>
        [STAThread]
        public static void Main()
        {
            Application.EnableVisualStyles();
            // Reading Handle constructs NcModulManager, which creates all managers and runs
            // startup before the message loop starts.
            NcModulManager lModulManager = NcModulManager.Handle;
            // Run without a form keeps the loop going until Application.Exit or ExitThread is
            // called.
            Application.Run();
        }
    }
}
