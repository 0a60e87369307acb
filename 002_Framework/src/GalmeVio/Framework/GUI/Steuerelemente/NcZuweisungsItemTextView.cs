/*
 * Lets the user edit one line of text with OK and Abbrechen. The constructor fills the box, and
 * the caller reads the result through GetText after the dialog returns.
 */
using System.Drawing;
using System.Windows.Forms;

namespace GalmeVio.Framework.GUI.Steuerelemente
{
    /// <summary>
    /// Dialog zur Eingabe eines Textes
    /// (Bearbeitung eines NcZuweisungsItem mit EditArt Text)
    /// </summary>
    public class NcZuweisungsItemTextView : Form
    {
        #region Felder
        private NcTextBox txtText;
        private NcButton btnOk;
        private NcButton btnAbbrechen;
        #endregion

        #region Konstruktoren

        /// <summary>
        /// Erzeugt den Dialog
        /// </summary>
        /// <param name="pText">Der aktuelle Text</param>
        public NcZuweisungsItemTextView(string pText)
        {
            InitializeComponent();

            // A null text shows as an empty box instead of failing.
            txtText.Text = pText ?? string.Empty;
        }

        #endregion

        #region Methoden

        /// <summary>
        /// Liefert den eingegebenen Text
        /// </summary>
        public string GetText()
        {
            return txtText.Text;
        }

        private void InitializeComponent()
        {
            this.txtText = new NcTextBox();
            this.btnOk = new NcButton();
            this.btnAbbrechen = new NcButton();
            this.SuspendLayout();
            // 
            // txtText
            // 
            this.txtText.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.txtText.Location = new Point(12, 12);
            this.txtText.Name = "txtText";
            this.txtText.Size = new Size(310, 20);
            this.txtText.TabIndex = 0;
            // 
            // btnOk
            // 
            this.btnOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnOk.DialogResult = DialogResult.OK;
            this.btnOk.Location = new Point(166, 44);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new Size(75, 23);
            this.btnOk.TabIndex = 1;
            this.btnOk.Text = "OK";
            // 
            // btnAbbrechen
            // 
            this.btnAbbrechen.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnAbbrechen.DialogResult = DialogResult.Cancel;
            this.btnAbbrechen.Location = new Point(247, 44);
            this.btnAbbrechen.Name = "btnAbbrechen";
            this.btnAbbrechen.Size = new Size(75, 23);
            this.btnAbbrechen.TabIndex = 2;
            this.btnAbbrechen.Text = "Abbrechen";
            // 
            // NcZuweisungsItemTextView
            // 
            this.AcceptButton = this.btnOk;
            this.CancelButton = this.btnAbbrechen;
            this.ClientSize = new Size(334, 79);
            this.Controls.Add(this.txtText);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnAbbrechen);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.Name = "NcZuweisungsItemTextView";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Text";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
