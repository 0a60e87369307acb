/*
 * Dialog that asks for the name of a new interface item group. The constructor builds the label,
 * text box and buttons; OK and Abbrechen set the dialog result, and Enter and Esc act as those
 * buttons. After closing, the caller reads the name from InterfaceItemGroupName.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using GalmeVio.Framework.GUI.Steuerelemente;

namespace GalmeVio.Framework.Konfiguration
{
    /// <summary>
    /// Dialog, der den Namen einer neuen Interface Item Gruppe abfragt.
    /// </summary>
    internal class NcNeueInterfaceItemGroup : Form
    {
        #region Felder

        private NcLabel lbName;
        private NcTextBox txtName;
        private NcButton btnOK;
        private NcButton btnAbbrechen;

        #endregion

        #region Eigenschaften

        /// <summary>
        /// Der eingegebene Name der neuen Interface Item Gruppe (ohne führende und folgende Leerzeichen).
        /// </summary>
        public string InterfaceItemGroupName
        {
            // Trimmed on every read, so a name of only spaces comes back as an empty string that
            // callers must reject themselves.
            get { return txtName.Text.Trim(); }
        }

        #endregion

        #region Konstruktor

        /// <summary>
        /// Erstellt den Dialog.
        /// </summary>
        public NcNeueInterfaceItemGroup()
        {
            InitializeComponent();
        }

        #endregion

        #region InitializeComponent

        private void InitializeComponent()
        {
            lbName = new NcLabel();
            txtName = new NcTextBox();
            btnOK = new NcButton();
            btnAbbrechen = new NcButton();
            SuspendLayout();
            // 
            // lbName
            // 
            lbName.AutoSize = true;
            lbName.Location = new Point(12, 15);
            lbName.Name = "lbName";
            lbName.Text = "Name:";
            // 
            // txtName
            // 
            txtName.Location = new Point(60, 12);
            txtName.Name = "txtName";
            txtName.Size = new Size(232, 20);
            txtName.TabIndex = 0;
            // 
            // btnOK
            // 
            btnOK.DialogResult = DialogResult.OK;
            btnOK.Location = new Point(126, 45);
            btnOK.Name = "btnOK";
            btnOK.Size = new Size(80, 23);
            btnOK.TabIndex = 1;
            btnOK.Text = "OK";
            btnOK.UseVisualStyleBackColor = true;
            // 
            // btnAbbrechen
            // 
            btnAbbrechen.DialogResult = DialogResult.Cancel;
            btnAbbrechen.Location = new Point(212, 45);
            btnAbbrechen.Name = "btnAbbrechen";
            btnAbbrechen.Size = new Size(80, 23);
            btnAbbrechen.TabIndex = 2;
            btnAbbrechen.Text = "Abbrechen";
            btnAbbrechen.UseVisualStyleBackColor = true;
            // 
            // NcNeueInterfaceItemGroup
            // 
            AcceptButton = btnOK;
            CancelButton = btnAbbrechen;
            ClientSize = new Size(304, 80);
            Controls.Add(lbName);
            Controls.Add(txtName);
            Controls.Add(btnOK);
            Controls.Add(btnAbbrechen);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "NcNeueInterfaceItemGroup";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Neue Interface Item Gruppe";
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion
    }
}
