using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using GalmeVio.Framework.General;
using GalmeVio.Framework.General.Exceptions;

namespace GalmeVio.Framework.GUI
{
    /// <summary>
    /// Merkt sich Ort, Größe und Fensterstatus eines Formulars in den AppSettings
    /// (Instanz = Name des Formulars), stellt sie beim Laden wieder her und speichert sie beim Schließen.
    /// </summary>
    public class NcFormStateSaver
    {
        #region Felder

        /// <summary>
        /// Das überwachte Formular
        /// </summary>
        private Form mForm;

        #endregion

        #region Konstruktor

        /// <summary>
        /// Meldet sich an Load und FormClosing des Formulars an
        /// </summary>
        /// <param name="pForm">zu überwachendes Formular</param>
        public NcFormStateSaver(Form pForm)
        {
            // Hooking Load means the values are restored before the form first appears;
            // FormClosing stores them.
            mForm = pForm;
            mForm.Load += new EventHandler(FormLoad);
            mForm.FormClosing += new FormClosingEventHandler(FormClosing);
        }

        #endregion

        #region Eigenschaften

        /// <summary>
        /// Ort des Formulars speichern und wiederherstellen
        /// </summary>
        public bool SaveLocation { get; set; }

        /// <summary>
        /// Größe des Formulars speichern und wiederherstellen
        /// </summary>
        public bool SaveSize { get; set; }

        /// <summary>
        /// Fensterstatus (normal/maximiert) speichern und wiederherstellen
        /// </summary>
        public bool SaveWindowState { get; set; }

        /// <summary>
        /// Instanzname in den AppSettings
        /// </summary>
        private string Instanz
        {
            // Settings are keyed by the form's Name, or by the type's full name when Name is
            // empty. Forms sharing a Name share their saved values.
            get { return string.IsNullOrEmpty(mForm.Name) ? mForm.GetType().FullName : mForm.Name; }
        }

        #endregion

        #region Private Methoden

        /// <summary>
        /// Stellt die gespeicherten Werte wieder her
        /// </summary>
        private void FormLoad(object sender, EventArgs e)
        {
            int lX, lY, lBreite, lHoehe, lStatus;

            // Size is restored first, because the screen check below uses the restored size.
            if (SaveSize && Lade("Breite", out lBreite) && Lade("Hoehe", out lHoehe))
            {
                mForm.Size = new Size(lBreite, lHoehe);
            }

            if (SaveLocation && Lade("X", out lX) && Lade("Y", out lY))
            {
                Rectangle lGrenzen = new Rectangle(new Point(lX, lY), mForm.Size);

                // Nur wiederherstellen, wenn das Fenster auf einem vorhandenen Bildschirm liegt
                if (Screen.AllScreens.Any(pScreen => pScreen.WorkingArea.IntersectsWith(lGrenzen)))
                {
                    // Without Manual the form's StartPosition would override the restored
                    // Location.
                    mForm.StartPosition = FormStartPosition.Manual;
                    mForm.Location = lGrenzen.Location;
                }
            }

            // Only Maximized is restored; a stored Normal or Minimized leaves the window state as
            // it is.
            if (SaveWindowState && Lade("FensterStatus", out lStatus) && (FormWindowState)lStatus == FormWindowState.Maximized)
            {
                mForm.WindowState = FormWindowState.Maximized;
            }
        }

        /// <summary>
        /// Speichert die aktuellen Werte
        /// </summary>
        private void FormClosing(object sender, FormClosingEventArgs e)
        {
            // Skips saving if an earlier handler has already cancelled closing.
            if (e.Cancel)
                return;

            try
            {
                // Im minimierten/maximierten Zustand die Grenzen des normalen Fensters speichern
                Rectangle lGrenzen = mForm.WindowState == FormWindowState.Normal ? mForm.Bounds : mForm.RestoreBounds;

                if (SaveSize)
                {
                    NcEnvironment.AppSettings.SpeichereIntEinstellung(this, "Breite", Instanz, lGrenzen.Width);
                    NcEnvironment.AppSettings.SpeichereIntEinstellung(this, "Hoehe", Instanz, lGrenzen.Height);
                }

                if (SaveLocation)
                {
                    NcEnvironment.AppSettings.SpeichereIntEinstellung(this, "X", Instanz, lGrenzen.X);
                    NcEnvironment.AppSettings.SpeichereIntEinstellung(this, "Y", Instanz, lGrenzen.Y);
                }

                if (SaveWindowState)
                {
                    NcEnvironment.AppSettings.SpeichereIntEinstellung(this, "FensterStatus", Instanz, (int)mForm.WindowState);
                }
            }
            catch (Exception lEx)
            {
                // Errors are only logged, so saving can never stop the form from closing.
                NcEnvironment.Log.WriteExceptionToLog("NcFormStateSaver::Speichern", lEx);
            }
        }

        /// <summary>
        /// Lädt einen gespeicherten Wert
        /// </summary>
        /// <returns>false, wenn noch kein Wert gespeichert ist</returns>
        private bool Lade(string pName, out int pWert)
        {
            // The value is 0 whenever false is returned.
            pWert = 0;
            try
            {
                pWert = NcEnvironment.AppSettings.LadeIntEinstellung(this, pName, Instanz);
                return true;
            }
            catch (NexAppSettingNichtGefunden)
            {
                return false;
            }
            catch (Exception lEx)
            {
                NcEnvironment.Log.WriteExceptionToLog("NcFormStateSaver::Laden", lEx);
                return false;
            }
        }

        #endregion
    }
}
