#region

using System;
using System.Drawing;
using System.Windows.Forms;
using GalmeVio.Framework.GUI.Steuerelemente;

#endregion

namespace GalmeVio.Framework.Interface.XMLConnector
{
    /// <summary>
    ///     Dialog, der die <see cref="NcXMLConnectorView"/> mit OK und Abbrechen anzeigt.
    ///     OK speichert die Einstellungen über die View.
    /// </summary>
    internal class NcXMLConnectorViewContainer : Form
    {
        #region Klassenvariablen

        private readonly NcXMLConnectorView mView;
        private FlowLayoutPanel pnlButtons;
        private NcButton btnAbbrechen;
        private NcButton btnOK;

        #endregion

        #region Konstruktor

        /// <summary>
        ///     Erstellt den Dialog für die übergebene View.
        /// </summary>
        /// <param name="pView">Die View mit den Verbindungsdaten.</param>
        internal NcXMLConnectorViewContainer(NcXMLConnectorView pView)
        {
            mView = pView;
            InitializeComponent();
        }

        #endregion

        #region Ereignisbehandlung

        /// <summary>
        ///     Speichert die Einstellungen über die View und schließt den Dialog mit OK.
        ///     Bei einem Fehler bleibt der Dialog offen.
        /// </summary>
        private void btnOK_Click(object pSender, EventArgs pEa)
        {
            try
            {
                mView.EinstellungenSpeichern();
                DialogResult = DialogResult.OK;
            }
            catch (Exception lEx)
            {
                MessageBox.Show(lEx.Message, "Fehler beim Speichern der Einstellungen", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        #endregion

        #region InitializeComponent

        private void InitializeComponent()
        {
            pnlButtons = new FlowLayoutPanel();
            btnAbbrechen = new NcButton();
            btnOK = new NcButton();
            pnlButtons.SuspendLayout();
            SuspendLayout();
            // 
            // btnAbbrechen
            // 
            btnAbbrechen.DialogResult = DialogResult.Cancel;
            btnAbbrechen.Name = "btnAbbrechen";
            btnAbbrechen.Size = new Size(80, 23);
            btnAbbrechen.TabIndex = 1;
            btnAbbrechen.Text = "Abbrechen";
            btnAbbrechen.UseVisualStyleBackColor = true;
            // 
            // btnOK
            // 
            btnOK.Name = "btnOK";
            btnOK.Size = new Size(80, 23);
            btnOK.TabIndex = 0;
            btnOK.Text = "OK";
            btnOK.UseVisualStyleBackColor = true;
            btnOK.Click += new EventHandler(btnOK_Click);
            // 
            // pnlButtons
            // 
            pnlButtons.Controls.Add(btnAbbrechen);
            pnlButtons.Controls.Add(btnOK);
            pnlButtons.Dock = DockStyle.Bottom;
            pnlButtons.FlowDirection = FlowDirection.RightToLeft;
            pnlButtons.Name = "pnlButtons";
            pnlButtons.Padding = new Padding(6);
            pnlButtons.Height = 41;
            // 
            // mView
            // 
            mView.Dock = DockStyle.Fill;
            // 
            // NcXMLConnectorViewContainer
            // 
            AcceptButton = btnOK;
            CancelButton = btnAbbrechen;
            ClientSize = new Size(mView.Width, mView.Height + pnlButtons.Height);
            Controls.Add(mView);
            Controls.Add(pnlButtons);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "NcXMLConnectorViewContainer";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "XML-Verbindung";
            pnlButtons.ResumeLayout(false);
            ResumeLayout(false);
        }

        #endregion
    }
}
