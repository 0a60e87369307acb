/*
 * Shows the given values in a list box with OK and Abbrechen and preselects the current value. The
 * caller reads the choice through GetAuswahl after the dialog closes. A double click on an entry
 * confirms like OK.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace GalmeVio.Framework.GUI.Steuerelemente
{
    /// <summary>
    /// Dialog zur Auswahl eines Wertes aus einer Liste
    /// (Bearbeitung eines NcZuweisungsItem mit EditArt AuswahlListe)
    /// </summary>
    public class NcZuweisungsItemAuswahlListeView : Form
    {
        #region Felder
        private NcListBox lbxAuswahl;
        private NcButton btnOk;
        private NcButton btnAbbrechen;
        #endregion

        #region Konstruktoren

        /// <summary>
        /// Erzeugt den Dialog
        /// </summary>
        /// <param name="pAuswahlItems">Die auswählbaren Werte</param>
        /// <param name="pAuswahl">Der aktuell gewählte Wert (wird vorselektiert)</param>
        public NcZuweisungsItemAuswahlListeView(List<object> pAuswahlItems, object pAuswahl)
        {
            InitializeComponent();

            if (pAuswahlItems != null)
            {
                // Items are added before the preselection because SelectedItem can only point at
                // an entry already in the list.
                lbxAuswahl.Items.AddRange(pAuswahlItems.ToArray());
            }
            if (pAuswahl != null)
            {
                lbxAuswahl.SelectedItem = pAuswahl;
            }
        }

        #endregion

        #region Methoden

        /// <summary>
        /// Liefert den ausgewählten Wert (null, wenn nichts ausgewählt ist)
        /// </summary>
        public object GetAuswahl()
        {
            return lbxAuswahl.SelectedItem;
        }

        private void lbxAuswahl_DoubleClick(object sender, EventArgs e)
        {
            // The guard stops a double click on empty space from confirming with nothing chosen.
            // Setting DialogResult closes the modal dialog.
            if (lbxAuswahl.SelectedItem != null)
            {
                DialogResult = DialogResult.OK;
            }
        }

        private void InitializeComponent()
        {
            this.lbxAuswahl = new NcListBox();
            this.btnOk = new NcButton();
            this.btnAbbrechen = new NcButton();
            this.SuspendLayout();
            // 
            // lbxAuswahl
            // 
            this.lbxAuswahl.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.lbxAuswahl.IntegralHeight = false;
            this.lbxAuswahl.Location = new Point(12, 12);
            this.lbxAuswahl.Name = "lbxAuswahl";
            this.lbxAuswahl.Size = new Size(268, 209);
            this.lbxAuswahl.TabIndex = 0;
            this.lbxAuswahl.DoubleClick += new EventHandler(this.lbxAuswahl_DoubleClick);
            // 
            // btnOk
            // 
            this.btnOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnOk.DialogResult = DialogResult.OK;
            this.btnOk.Location = new Point(124, 231);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new Size(75, 23);
            this.btnOk.TabIndex = 1;
            this.btnOk.Text = "OK";
            // 
            // btnAbbrechen
            // 
            this.btnAbbrechen.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnAbbrechen.DialogResult = DialogResult.Cancel;
            this.btnAbbrechen.Location = new Point(205, 231);
            this.btnAbbrechen.Name = "btnAbbrechen";
            this.btnAbbrechen.Size = new Size(75, 23);
            this.btnAbbrechen.TabIndex = 2;
            this.btnAbbrechen.Text = "Abbrechen";
            // 
            // NcZuweisungsItemAuswahlListeView
            // 
            this.AcceptButton = this.btnOk;
            this.CancelButton = this.btnAbbrechen;
            this.ClientSize = new Size(292, 266);
            this.Controls.Add(this.lbxAuswahl);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnAbbrechen);
            this.FormBorderStyle = FormBorderStyle.SizableToolWindow;
            this.Name = "NcZuweisungsItemAuswahlListeView";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Auswahl";
            this.ResumeLayout(false);
        }

        #endregion
    }
}
