/*
 * Licence key dialog: the constructor casts the passed rights manager to its concrete class and
 * fills the text box with the stored key. Prüfen (also Enter) sends the trimmed key to
 * PruefeSchluessel, and only a true result sets DialogResult.OK and closes the form. Every other
 * way of closing (Beenden, Esc, the close box) passes through OnFormClosing, which sets Beendet so
 * the caller can tell an abandoned entry from a valid one.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using GalmeVio.Common.Framework;
using GalmeVio.Framework.General;

namespace GalmeVio.Framework.Programmsteuerung.Rechteverwaltung
{
    /// <summary>
    /// Dialog zur Eingabe des Lizenzschlüssels. Der Schlüssel wird über die Rechteverwaltung
    /// am Server geprüft; nur ein gültiger Schlüssel schließt den Dialog mit OK.
    /// </summary>
    public class NcFormRegKeyInput : Form
    {
        #region Felder

        /// <summary>
        /// Rechteverwaltung, über die der Schlüssel geprüft wird
        /// </summary>
        private NcRechteverwaltung mRechteverwaltung;

        private Label mLblHinweis;
        private TextBox mTxtSchluessel;
        private Button mBtnPruefen;
        private Button mBtnBeenden;

        #endregion

        #region Konstruktor

        /// <summary>
        /// Erzeugt den Dialog
        /// </summary>
        /// <param name="pRechteverwaltung">Rechteverwaltung, die den Schlüssel prüft</param>
        public NcFormRegKeyInput(NiRechteverwaltung pRechteverwaltung)
        {
            // Direct cast: any other NiRechteverwaltung implementation makes the constructor throw
            // InvalidCastException.
            mRechteverwaltung = (NcRechteverwaltung)pRechteverwaltung;
            InitializeComponent();
            // Must follow InitializeComponent, because the text box only exists from then on.
            mTxtSchluessel.Text = mRechteverwaltung.Registrierungsschluessel;
        }

        #endregion

        #region Eigenschaften

        /// <summary>
        /// Gibt an, ob der Benutzer den Dialog ohne gültigen Schlüssel beendet hat
        /// </summary>
        public bool Beendet { get; private set; }

        #endregion

        #region Methoden

        private void InitializeComponent()
        {
            this.mLblHinweis = new Label();
            this.mTxtSchluessel = new TextBox();
            this.mBtnPruefen = new Button();
            this.mBtnBeenden = new Button();
            this.SuspendLayout();

            this.mLblHinweis.Location = new Point(12, 12);
            this.mLblHinweis.Size = new Size(360, 32);
            this.mLblHinweis.Text = "Bitte geben Sie Ihren Lizenzschlüssel ein:";
            this.mLblHinweis.Name = "mLblHinweis";

            this.mTxtSchluessel.Location = new Point(12, 48);
            this.mTxtSchluessel.Size = new Size(360, 20);
            this.mTxtSchluessel.Name = "mTxtSchluessel";

            this.mBtnPruefen.Location = new Point(216, 82);
            this.mBtnPruefen.Size = new Size(75, 23);
            this.mBtnPruefen.Text = "Prüfen";
            this.mBtnPruefen.Name = "mBtnPruefen";
            this.mBtnPruefen.Click += new EventHandler(BtnPruefen_Click);

            this.mBtnBeenden.Location = new Point(297, 82);
            this.mBtnBeenden.Size = new Size(75, 23);
            this.mBtnBeenden.Text = "Beenden";
            this.mBtnBeenden.Name = "mBtnBeenden";
            this.mBtnBeenden.Click += new EventHandler(BtnBeenden_Click);

            this.AcceptButton = this.mBtnPruefen;
            this.CancelButton = this.mBtnBeenden;
            this.ClientSize = new Size(384, 117);
            this.Controls.Add(this.mLblHinweis);
            this.Controls.Add(this.mTxtSchluessel);
            this.Controls.Add(this.mBtnPruefen);
            this.Controls.Add(this.mBtnBeenden);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = true;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Name = "NcFormRegKeyInput";
            this.Text = "Lizenzschlüssel";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Prüft den eingegebenen Schlüssel; bei Erfolg wird der Dialog geschlossen
        /// </summary>
        private void BtnPruefen_Click(object sender, EventArgs e)
        {
            bool lGueltig;
            try
            {
                lGueltig = mRechteverwaltung.PruefeSchluessel(mTxtSchluessel.Text.Trim());
            }
            catch (Exception lEx)
            {
                // A check that throws is logged and shown to the user, and the dialog stays open
                // for another try.
                NcEnvironment.Log.WriteExceptionToLog("NcFormRegKeyInput::Pruefen", lEx);
                MessageBox.Show(this, "Der Lizenzschlüssel konnte nicht geprüft werden:" + Environment.NewLine + lEx.Message,
                    "Lizenzschlüssel", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            if (!lGueltig)
            {
                MessageBox.Show(this, "Der eingegebene Lizenzschlüssel ist ungültig.", "Lizenzschlüssel",
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                // Focusing and selecting the rejected key lets the next typing replace it.
                mTxtSchluessel.Focus();
                mTxtSchluessel.SelectAll();
                return;
            }

            // DialogResult is set before Close so that OnFormClosing sees OK and leaves Beendet
            // false.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// Beendet die Eingabe ohne gültigen Schlüssel
        /// </summary>
        private void BtnBeenden_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Jedes Schließen ohne geprüften Schlüssel (Beenden, Esc, Fensterkreuz) gilt als Beenden
        /// </summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            base.OnFormClosing(e);

            // Skipped when a handler cancelled the close; Esc reaches here through CancelButton
            // and the Beenden click, with a result other than OK.
            if (!e.Cancel && this.DialogResult != DialogResult.OK)
            {
                Beendet = true;
            }
        }

        #endregion
    }
}
