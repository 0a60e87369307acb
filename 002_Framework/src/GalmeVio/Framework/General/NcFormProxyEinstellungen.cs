/*
 * Shows the settings of an NcProxy for editing, and on OK writes every field back and has the
 * proxy save itself. Abbrechen closes without touching the proxy. The constructor copies the
 * proxy's values into the controls only after InitializeComponent has created them, and
 * BtnOK_Click copies them back before saving.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace GalmeVio.Framework.General
{
    /// <summary>
    /// Dialog zum Bearbeiten der Proxy-Einstellungen (Adresse, Port, Benutzer, Passwort, Proxy verwenden).
    /// Mit OK werden die Werte übernommen und gespeichert.
    /// </summary>
    public class NcFormProxyEinstellungen : Form
    {
        #region Felder

        /// <summary>
        /// Der bearbeitete Proxy
        /// </summary>
        private NcProxy mProxy;

        private CheckBox mChkProxyVerwenden;
        private Label mLblAdresse;
        private TextBox mTxtAdresse;
        private Label mLblPort;
        private NumericUpDown mNumPort;
        private Label mLblBenutzername;
        private TextBox mTxtBenutzername;
        private Label mLblPasswort;
        private TextBox mTxtPasswort;
        private Button mBtnOK;
        private Button mBtnAbbrechen;

        #endregion

        #region Konstruktor

        /// <summary>
        /// Erzeugt den Dialog mit den aktuellen Werten des Proxys
        /// </summary>
        /// <param name="pProxy">zu bearbeitender Proxy</param>
        public NcFormProxyEinstellungen(NcProxy pProxy)
        {
            mProxy = pProxy;
            InitializeComponent();

            mChkProxyVerwenden.Checked = mProxy.HTTPProxyVerwenden;
            mTxtAdresse.Text = mProxy.HTTPAdresse;
            // The port is clamped to the spinner's range of 0 to 65535 because NumericUpDown
            // throws on values outside it; a stored 70000 shows as 65535 and -1 as 0.
            mNumPort.Value = Math.Max(mNumPort.Minimum, Math.Min(mNumPort.Maximum, mProxy.HTTPPort));
            mTxtBenutzername.Text = mProxy.HTTPBenutzername;
            mTxtPasswort.Text = mProxy.HTTPPasswort;
        }

        #endregion

        #region Methoden

        private void InitializeComponent()
        {
            this.mChkProxyVerwenden = new CheckBox();
            this.mLblAdresse = new Label();
            this.mTxtAdresse = new TextBox();
            this.mLblPort = new Label();
            this.mNumPort = new NumericUpDown();
            this.mLblBenutzername = new Label();
            this.mTxtBenutzername = new TextBox();
            this.mLblPasswort = new Label();
            this.mTxtPasswort = new TextBox();
            this.mBtnOK = new Button();
            this.mBtnAbbrechen = new Button();
            ((System.ComponentModel.ISupportInitialize)(this.mNumPort)).BeginInit();
            this.SuspendLayout();

            this.mChkProxyVerwenden.Location = new Point(12, 12);
            this.mChkProxyVerwenden.Size = new Size(300, 20);
            this.mChkProxyVerwenden.Text = "Proxy verwenden";
            this.mChkProxyVerwenden.Name = "mChkProxyVerwenden";

            this.mLblAdresse.Location = new Point(12, 44);
            this.mLblAdresse.Size = new Size(100, 20);
            this.mLblAdresse.Text = "Adresse:";
            this.mTxtAdresse.Location = new Point(118, 41);
            this.mTxtAdresse.Size = new Size(220, 20);
            this.mTxtAdresse.Name = "mTxtAdresse";

            this.mLblPort.Location = new Point(12, 72);
            this.mLblPort.Size = new Size(100, 20);
            this.mLblPort.Text = "Port:";
            this.mNumPort.Location = new Point(118, 69);
            this.mNumPort.Size = new Size(80, 20);
            this.mNumPort.Minimum = 0;
            this.mNumPort.Maximum = 65535;
            this.mNumPort.Name = "mNumPort";

            this.mLblBenutzername.Location = new Point(12, 100);
            this.mLblBenutzername.Size = new Size(100, 20);
            this.mLblBenutzername.Text = "Benutzername:";
            this.mTxtBenutzername.Location = new Point(118, 97);
            this.mTxtBenutzername.Size = new Size(220, 20);
            this.mTxtBenutzername.Name = "mTxtBenutzername";

            this.mLblPasswort.Location = new Point(12, 128);
            this.mLblPasswort.Size = new Size(100, 20);
            this.mLblPasswort.Text = "Passwort:";
            this.mTxtPasswort.Location = new Point(118, 125);
            this.mTxtPasswort.Size = new Size(220, 20);
            this.mTxtPasswort.UseSystemPasswordChar = true;
            this.mTxtPasswort.Name = "mTxtPasswort";

            this.mBtnOK.Location = new Point(182, 160);
            this.mBtnOK.Size = new Size(75, 23);
            this.mBtnOK.Text = "OK";
            this.mBtnOK.Name = "mBtnOK";
            this.mBtnOK.Click += new EventHandler(BtnOK_Click);

            this.mBtnAbbrechen.Location = new Point(263, 160);
            this.mBtnAbbrechen.Size = new Size(75, 23);
            this.mBtnAbbrechen.Text = "Abbrechen";
            this.mBtnAbbrechen.Name = "mBtnAbbrechen";
            this.mBtnAbbrechen.DialogResult = DialogResult.Cancel;

            this.AcceptButton = this.mBtnOK;
            this.CancelButton = this.mBtnAbbrechen;
            this.ClientSize = new Size(350, 195);
            this.Controls.AddRange(new Control[] {
                this.mChkProxyVerwenden, this.mLblAdresse, this.mTxtAdresse, this.mLblPort, this.mNumPort,
                this.mLblBenutzername, this.mTxtBenutzername, this.mLblPasswort, this.mTxtPasswort,
                this.mBtnOK, this.mBtnAbbrechen });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Name = "NcFormProxyEinstellungen";
            this.Text = "Proxy-Einstellungen";
            ((System.ComponentModel.ISupportInitialize)(this.mNumPort)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Übernimmt die Eingaben in den Proxy und speichert sie
        /// </summary>
        private void BtnOK_Click(object sender, EventArgs e)
        {
            mProxy.HTTPProxyVerwenden = mChkProxyVerwenden.Checked;
            // Only the address is trimmed; user name and password are kept exactly as typed.
            mProxy.HTTPAdresse = mTxtAdresse.Text.Trim();
            mProxy.HTTPPort = (int)mNumPort.Value;
            mProxy.HTTPBenutzername = mTxtBenutzername.Text;
            mProxy.HTTPPasswort = mTxtPasswort.Text;
            mProxy.EinstellungenSpeichern();

            // DialogResult is set only after the save call has returned, so a save that throws
            // never reaches the OK result.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        #endregion
    }
}
