using System;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;
using GalmeVio.Framework.Ressourcen;

namespace GalmeVio.Framework.Programmsteuerung.StartupShutdown
{
    /// <summary>
    /// Rahmenloses Startfenster mit dem Startbild und einer Statuszeile.
    /// Wird von <see cref="NcSplashScreen"/> im eigenen Thread angezeigt; der Konstruktor
    /// erzeugt daher noch kein Fensterhandle.
    /// </summary>
    public class NcUCSplashScreen : Form
    {
        #region Felder

        /// <summary>
        /// Statuszeile mit dem letzten Logeintrag
        /// </summary>
        private Label mLblStatus;

        #endregion

        #region Konstruktor

        /// <summary>
        /// Erzeugt die Splashscreen mit dem Startbild
        /// </summary>
        public NcUCSplashScreen()
        {
            InitializeComponent();
        }

        #endregion

        #region Methoden

        /// <summary>
        /// The window takes the image size, and ImageLayout.None draws the image unscaled at top
        /// left. Without the resource the window is white and 480 by 300.
        /// </summary>
        private void InitializeComponent()
        {
            this.mLblStatus = new Label();
            this.SuspendLayout();

            this.mLblStatus.Dock = DockStyle.Bottom;
            this.mLblStatus.Height = 22;
            this.mLblStatus.BackColor = Color.Transparent;
            this.mLblStatus.TextAlign = ContentAlignment.MiddleLeft;
            this.mLblStatus.Padding = new Padding(6, 0, 6, 0);
            this.mLblStatus.Name = "mLblStatus";

            Image lStartbild = null;
            try
            {
                lStartbild = Bilder.StartbildOscware2010;
            }
            catch (MissingManifestResourceException)
            {
                // Ohne Startbild wird nur die Statuszeile angezeigt
            }

            this.BackgroundImage = lStartbild;
            this.BackgroundImageLayout = ImageLayout.None;
            this.ClientSize = lStartbild != null ? lStartbild.Size : new Size(480, 300);
            this.BackColor = Color.White;
            this.Controls.Add(this.mLblStatus);
            this.FormBorderStyle = FormBorderStyle.None;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.ShowInTaskbar = false;
            this.ShowIcon = false;
            this.ControlBox = false;
            this.Name = "NcUCSplashScreen";
            this.Text = "OscWare Pro 2010";
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Zeigt den übergebenen Text in der Statuszeile an (aus jedem Thread aufrufbar)
        /// </summary>
        /// <param name="pStatusInfo">anzuzeigender Text</param>
        public void SetStatusInfo(string pStatusInfo)
        {
            if (this.InvokeRequired)
            {
                // BeginInvoke does not wait, so a caller on another thread returns before the text
                // changes.
                this.BeginInvoke(new Action<string>(SetStatusInfo), pStatusInfo);
                return;
            }

            mLblStatus.Text = pStatusInfo;
            // Refresh paints at once instead of waiting for the next paint message.
            mLblStatus.Refresh();
        }

        #endregion
    }
}
