/*
 * Hosts a connector settings view in a fixed dialog with OK and Abbrechen, sized to the view plus
 * the button bar. Derived dialogs pass their own view, save action and title through the protected
 * constructor. OK runs the save action and closes only if it succeeds.
 */
#region

using System;
using System.Drawing;
using System.Windows.Forms;
using GalmeVio.Framework.GUI.Steuerelemente;

#endregion

namespace GalmeVio.Framework.Interface.DateiConnector
{
    /// <summary>
    ///     Dialog, der die <see cref="NcDateiConnectorView"/> (und die Views der anderen Konnektoren)
    ///     mit OK und Abbrechen anzeigt. OK speichert die Einstellungen über die View.
    /// </summary>
    internal class NcDateiConnectorViewContainer : Form
    {
        #region Klassenvariablen

        private readonly UserControl mView;
        private readonly Action mEinstellungenSpeichern;
        private FlowLayoutPanel pnlButtons;
        private NcButton btnAbbrechen;
        private NcButton btnOK;

        #endregion

        #region Konstruktor

        /// <summary>
        ///     Erstellt den Dialog für die übergebene View.
        /// </summary>
        /// <param name="pView">Die View mit den Verbindungsdaten.</param>
        internal NcDateiConnectorViewContainer(NcDateiConnectorView pView)
            : this(pView, pView.EinstellungenSpeichern, "Datei-Verbindung")
        {
        }

        /// <summary>
        ///     Erstellt den Dialog für eine View, die über pEinstellungenSpeichern speichert.
        /// </summary>
        protected NcDateiConnectorViewContainer(UserControl pView, Action pEinstellungenSpeichern, string pTitel)
        {
            mView = pView;
            mEinstellungenSpeichern = pEinstellungenSpeichern;
            // mView must be set before InitializeComponent, which docks it and reads its size.
            InitializeComponent();
            Name = GetType().Name;
            Text = pTitel;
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
                mEinstellungenSpeichern();
                DialogResult = DialogResult.OK;
            }
            catch (Exception lEx)
            {
                // DialogResult stays unset here, so the dialog remains open and the user can
                // correct the input and press OK again.
                MessageBox.Show(lEx.Message, "Fehler beim Speichern der Einstellungen", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        #endregion

        #region InitializeComponent

        /// <summary>
        /// The panel flows right to left, so Abbrechen, added first, sits at the right edge with OK
        /// to its left. The client height is the view's height plus the panel's 41 pixels.
        /// </summary>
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
            // NcDateiConnectorViewContainer
            // 
            AcceptButton = btnOK;
            CancelButton = btnAbbrechen;
            ClientSize = new Size(mView.Width, mView.Height + pnlButtons.Height);
            Controls.Add(mView);
            Controls.Add(pnlButtons);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            pnlButtons.ResumeLayout(false);
            ResumeLayout(false);
        }

        #endregion
    }
}
