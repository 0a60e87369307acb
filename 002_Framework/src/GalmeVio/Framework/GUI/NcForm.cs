using System;
using System.Windows.Forms;

namespace GalmeVio.Framework.GUI
{
    /// <summary>
    /// Basisformular des Frameworks: merkt sich Ort, Größe und Fensterstatus (<see cref="FormStateSaver"/>)
    /// und kann ein Symbol im Infobereich anzeigen bzw. beim Minimieren dorthin verschwinden.
    /// Ein Doppelklick auf das Symbol stellt das Formular wieder her.
    /// </summary>
    public class NcForm : Form
    {
        #region Felder

        /// <summary>
        /// Speichert und lädt den Fensterzustand
        /// </summary>
        private NcFormStateSaver mFormStateSaver;

        /// <summary>
        /// Symbol im Infobereich
        /// </summary>
        private NotifyIcon mTrayIcon;

        /// <summary>
        /// Beim Minimieren in den Infobereich verschwinden
        /// </summary>
        private bool mMinimizeToTray;

        #endregion

        #region Konstruktor

        /// <summary>
        /// Erzeugt das Formular
        /// </summary>
        public NcForm()
        {
            // Created in the constructor so the saver is subscribed to Load before the form is
            // first shown.
            mFormStateSaver = new NcFormStateSaver(this);
            mTrayIcon = new NotifyIcon();
            mTrayIcon.DoubleClick += new EventHandler(TrayIconDoubleClick);
        }

        #endregion

        #region Eigenschaften

        /// <summary>
        /// Einstellungen zum Speichern von Ort, Größe und Fensterstatus
        /// </summary>
        public NcFormStateSaver FormStateSaver
        {
            get { return mFormStateSaver; }
        }

        /// <summary>
        /// Zeigt das Symbol des Formulars im Infobereich an
        /// </summary>
        public bool ShowTrayIcon
        {
            get
            {
                // After Dispose mTrayIcon is null, so this reports false.
                return mTrayIcon != null && mTrayIcon.Visible;
            }
            set
            {
                if (mTrayIcon == null)
                    return;

                // Icon and text are copied only when switching on; later changes to the form's
                // Icon or Text need the property to be set again.
                if (value)
                {
                    mTrayIcon.Icon = this.Icon;
                    // NotifyIcon erlaubt höchstens 63 Zeichen
                    mTrayIcon.Text = this.Text.Length > 63 ? this.Text.Substring(0, 63) : this.Text;
                }

                mTrayIcon.Visible = value;
            }
        }

        /// <summary>
        /// Das minimierte Formular wird ausgeblendet und ist nur noch über das Symbol im Infobereich erreichbar
        /// </summary>
        public bool MinimizeToTray
        {
            get
            {
                return mMinimizeToTray;
            }
            set
            {
                mMinimizeToTray = value;
                // Applies at once, so a form that is already minimized is hidden right away.
                InInfobereichMinimieren();
            }
        }

        #endregion

        #region Methoden

        /// <summary>
        /// Blendet das minimierte Formular aus, sofern das Symbol im Infobereich sichtbar ist
        /// </summary>
        private void InInfobereichMinimieren()
        {
            // Hides only while the tray icon is visible, so the form can always be brought back by
            // a double click.
            if (mMinimizeToTray && ShowTrayIcon && this.Visible && this.WindowState == FormWindowState.Minimized)
            {
                this.Hide();
            }
        }

        /// <summary>
        /// Stellt das Formular aus dem Infobereich wieder her
        /// </summary>
        private void TrayIconDoubleClick(object sender, EventArgs e)
        {
            this.Show();
            // Restores the form from the minimized state after showing it; Activate then brings it
            // to the front.
            this.WindowState = FormWindowState.Normal;
            this.Activate();
        }

        /// <summary>
        /// Prüft nach jeder Größenänderung, ob das Formular in den Infobereich verschwinden soll
        /// </summary>
        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            // Minimizing raises a resize, so this is where the form is hidden.
            InInfobereichMinimieren();
        }

        /// <summary>
        /// Entfernt das Symbol aus dem Infobereich
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Clearing the field turns ShowTrayIcon into a no-op after disposal.
            if (disposing && mTrayIcon != null)
            {
                mTrayIcon.Dispose();
                mTrayIcon = null;
            }

            base.Dispose(disposing);
        }

        #endregion
    }
}
