using System.Drawing;
using System.Windows.Forms;

namespace GalmeVio.Framework.Konfiguratoren.EmailKonfigurator
{
    /// <summary>
    /// Dialog, der die View der Emailkonten (<see cref="NcEmailKonfiguratorView"/>) allein anzeigt.
    /// </summary>
    internal class NcEmailKonfiguratorForm : Form
    {
        #region Konstruktor

        /// <summary>
        /// Erstellt den leeren Dialog; die View wird mit <see cref="EmailKonfiguratorViewLaden"/> eingesetzt.
        /// </summary>
        public NcEmailKonfiguratorForm()
        {
            InitializeComponent();
        }

        #endregion

        #region Methoden

        /// <summary>
        /// Setzt die View der Emailkonten in den Dialog ein (und nimmt sie dabei ihrem bisherigen Container weg).
        /// </summary>
        /// <param name="pView">Die View der Emailkonten.</param>
        public void EmailKonfiguratorViewLaden(UserControl pView)
        {
            // Clearing would also remove the view already hosted here only to add it again, so an
            // already hosted view is left as it is.
            if (pView.Parent == this)
                return;

            // Clear only detaches any earlier view; it does not dispose it, and adding pView takes
            // it away from its previous parent.
            Controls.Clear();
            pView.Dock = DockStyle.Fill;
            Controls.Add(pView);
        }

        #endregion

        #region InitializeComponent

        private void InitializeComponent()
        {
            SuspendLayout();
            // 
            // NcEmailKonfiguratorForm
            // 
            ClientSize = new Size(401, 314); // Größe der NcEmailKonfiguratorView
            MinimizeBox = false;
            Name = "NcEmailKonfiguratorForm";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Emailkonten";
            ResumeLayout(false);
        }

        #endregion
    }
}
