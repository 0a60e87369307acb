/*
 * Shows transfer history entries from a model in a grid and lets the user filter and delete them.
 * The combo boxes are filled from the model's filter lists, each with "Alle" at the top. The query
 * button collects every filter other than "Alle", plus the ID text, into a key/value dictionary
 * and raises an event. The grid is rebound only when the model later raises its change event. The
 * query runs once when the window is first shown. A non-modal window is hidden when the user
 * closes it instead of being closed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using GalmeVio.Framework.GUI.Steuerelemente;

namespace GalmeVio.Framework.Filter.TransferHistorie
{
    public class NcTransferHistorieView : Form
    {
        private IContainer components;
        private Panel pnlAutomatisierungsEinstellungen;
        private NcButton btnLoeschen;
        private NcButton btnAbfragen;
        private Panel pnlFilter;
        public NcDataGridView dgvHistorieEintraege;
        private NcComboBox cbxQuellen;
        private NcLabel lbQuellsystem;
        private NcLabel lbQuellInstanz;
        private NcComboBox cbxQuellInstanzen;
        private NcLabel lbZielInstanz;
        private NcComboBox cbxZielInstanzen;
        private NcLabel lbZiele;
        private NcComboBox cbxZiele;
        private NcLabel lbArt;
        private NcComboBox cbxArt;
        private NcLabel lbID;
        private NcTextBox txtID;
        /// <summary>
        /// Model whose lists feed both the combo boxes and the grid; the constructor subscribes to
        /// its two events.
        /// </summary>
        private NcTransferHistorieModel mModel;

        /// <summary>
        /// Keys passed are "Quelle", "QuelleInstanz", "Ziel", "ZielInstanz", "Art" and "ID"; a
        /// missing key means that criterion was left open.
        /// </summary>
        internal delegate void NdHistorieAbfragen(Dictionary<string, string> pFilterwerte);
        internal event NdHistorieAbfragen HistorieAbfragenEvent;

        internal delegate void NdHistoryEintraegeLoeschen(List<NcToTransferHistorieEintrag> pEintrage);
        internal event NdHistoryEintraegeLoeschen HistoryEintraegeLoeschenEvent;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NcTransferHistorieView));
            this.pnlAutomatisierungsEinstellungen = new System.Windows.Forms.Panel();
            this.pnlFilter = new System.Windows.Forms.Panel();
            this.dgvHistorieEintraege = new GalmeVio.Framework.GUI.Steuerelemente.NcDataGridView();
            this.lbID = new GalmeVio.Framework.GUI.Steuerelemente.NcLabel(this.components);
            this.txtID = new GalmeVio.Framework.GUI.Steuerelemente.NcTextBox(this.components);
            this.lbArt = new GalmeVio.Framework.GUI.Steuerelemente.NcLabel(this.components);
            this.cbxArt = new GalmeVio.Framework.GUI.Steuerelemente.NcComboBox();
            this.lbZielInstanz = new GalmeVio.Framework.GUI.Steuerelemente.NcLabel(this.components);
            this.cbxZielInstanzen = new GalmeVio.Framework.GUI.Steuerelemente.NcComboBox();
            this.lbZiele = new GalmeVio.Framework.GUI.Steuerelemente.NcLabel(this.components);
            this.cbxZiele = new GalmeVio.Framework.GUI.Steuerelemente.NcComboBox();
            this.lbQuellInstanz = new GalmeVio.Framework.GUI.Steuerelemente.NcLabel(this.components);
            this.cbxQuellInstanzen = new GalmeVio.Framework.GUI.Steuerelemente.NcComboBox();
            this.lbQuellsystem = new GalmeVio.Framework.GUI.Steuerelemente.NcLabel(this.components);
            this.cbxQuellen = new GalmeVio.Framework.GUI.Steuerelemente.NcComboBox();
            this.btnAbfragen = new GalmeVio.Framework.GUI.Steuerelemente.NcButton(this.components);
            this.btnLoeschen = new GalmeVio.Framework.GUI.Steuerelemente.NcButton(this.components);
            this.pnlAutomatisierungsEinstellungen.SuspendLayout();
            this.pnlFilter.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvHistorieEintraege)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlAutomatisierungsEinstellungen
            // 
            this.pnlAutomatisierungsEinstellungen.Controls.Add(this.btnAbfragen);
            this.pnlAutomatisierungsEinstellungen.Controls.Add(this.btnLoeschen);
            this.pnlAutomatisierungsEinstellungen.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlAutomatisierungsEinstellungen.Location = new System.Drawing.Point(0, 378);
            this.pnlAutomatisierungsEinstellungen.Name = "pnlAutomatisierungsEinstellungen";
            this.pnlAutomatisierungsEinstellungen.Size = new System.Drawing.Size(791, 31);
            this.pnlAutomatisierungsEinstellungen.TabIndex = 46;
            // 
            // pnlFilter
            // 
            this.pnlFilter.Controls.Add(this.lbID);
            this.pnlFilter.Controls.Add(this.txtID);
            this.pnlFilter.Controls.Add(this.lbArt);
            this.pnlFilter.Controls.Add(this.cbxArt);
            this.pnlFilter.Controls.Add(this.lbZielInstanz);
            this.pnlFilter.Controls.Add(this.cbxZielInstanzen);
            this.pnlFilter.Controls.Add(this.lbZiele);
            this.pnlFilter.Controls.Add(this.cbxZiele);
            this.pnlFilter.Controls.Add(this.lbQuellInstanz);
            this.pnlFilter.Controls.Add(this.cbxQuellInstanzen);
            this.pnlFilter.Controls.Add(this.lbQuellsystem);
            this.pnlFilter.Controls.Add(this.cbxQuellen);
            this.pnlFilter.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlFilter.Location = new System.Drawing.Point(0, 0);
            this.pnlFilter.Name = "pnlFilter";
            this.pnlFilter.Size = new System.Drawing.Size(791, 69);
            this.pnlFilter.TabIndex = 50;
            // 
            // dgvHistorieEintraege
            // 
            this.dgvHistorieEintraege.AllowUserToAddRows = false;
            this.dgvHistorieEintraege.AllowUserToDeleteRows = false;
            this.dgvHistorieEintraege.AllowUserToOrderColumns = true;
            this.dgvHistorieEintraege.AllowUserToResizeRows = false;
            this.dgvHistorieEintraege.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            this.dgvHistorieEintraege.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvHistorieEintraege.DatensatzAuswahl = true;
            this.dgvHistorieEintraege.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvHistorieEintraege.EnableHeadersVisualStyles = false;
            this.dgvHistorieEintraege.Location = new System.Drawing.Point(0, 69);
            this.dgvHistorieEintraege.MultiSelect = false;
            this.dgvHistorieEintraege.Name = "dgvHistorieEintraege";
            this.dgvHistorieEintraege.Nummerierung = true;
            this.dgvHistorieEintraege.RowHeadersVisible = false;
            this.dgvHistorieEintraege.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvHistorieEintraege.Size = new System.Drawing.Size(791, 309);
            this.dgvHistorieEintraege.TabIndex = 51;
            // 
            // lbID
            // 
            this.lbID.AutoSize = true;
            this.lbID.Location = new System.Drawing.Point(454, 42);
            this.lbID.Name = "lbID";
            this.lbID.Size = new System.Drawing.Size(21, 13);
            this.lbID.TabIndex = 12;
            this.lbID.Text = "ID:";
            // 
            // txtID
            // 
            this.txtID.Location = new System.Drawing.Point(500, 39);
            this.txtID.Name = "txtID";
            this.txtID.Size = new System.Drawing.Size(159, 20);
            this.txtID.TabIndex = 11;
            // 
            // lbArt
            // 
            this.lbArt.AutoSize = true;
            this.lbArt.Location = new System.Drawing.Point(454, 15);
            this.lbArt.Name = "lbArt";
            this.lbArt.Size = new System.Drawing.Size(23, 13);
            this.lbArt.TabIndex = 10;
            this.lbArt.Text = "Art:";
            // 
            // cbxArt
            // 
            this.cbxArt.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxArt.EnumTyp = null;
            this.cbxArt.FormattingEnabled = true;
            this.cbxArt.Location = new System.Drawing.Point(500, 12);
            this.cbxArt.Name = "cbxArt";
            this.cbxArt.Size = new System.Drawing.Size(159, 21);
            this.cbxArt.TabIndex = 9;
            // 
            // lbZielInstanz
            // 
            this.lbZielInstanz.AutoSize = true;
            this.lbZielInstanz.Location = new System.Drawing.Point(224, 42);
            this.lbZielInstanz.Name = "lbZielInstanz";
            this.lbZielInstanz.Size = new System.Drawing.Size(44, 13);
            this.lbZielInstanz.TabIndex = 8;
            this.lbZielInstanz.Text = "Instanz:";
            // 
            // cbxZielInstanzen
            // 
            this.cbxZielInstanzen.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxZielInstanzen.EnumTyp = null;
            this.cbxZielInstanzen.FormattingEnabled = true;
            this.cbxZielInstanzen.Location = new System.Drawing.Point(270, 39);
            this.cbxZielInstanzen.Name = "cbxZielInstanzen";
            this.cbxZielInstanzen.Size = new System.Drawing.Size(159, 21);
            this.cbxZielInstanzen.TabIndex = 7;
            // 
            // lbZiele
            // 
            this.lbZiele.AutoSize = true;
            this.lbZiele.Location = new System.Drawing.Point(224, 15);
            this.lbZiele.Name = "lbZiele";
            this.lbZiele.Size = new System.Drawing.Size(27, 13);
            this.lbZiele.TabIndex = 6;
            this.lbZiele.Text = "Ziel:";
            // 
            // cbxZiele
            // 
            this.cbxZiele.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxZiele.EnumTyp = null;
            this.cbxZiele.FormattingEnabled = true;
            this.cbxZiele.Location = new System.Drawing.Point(270, 12);
            this.cbxZiele.Name = "cbxZiele";
            this.cbxZiele.Size = new System.Drawing.Size(159, 21);
            this.cbxZiele.TabIndex = 5;
            // 
            // lbQuellInstanz
            // 
            this.lbQuellInstanz.AutoSize = true;
            this.lbQuellInstanz.Location = new System.Drawing.Point(3, 42);
            this.lbQuellInstanz.Name = "lbQuellInstanz";
            this.lbQuellInstanz.Size = new System.Drawing.Size(44, 13);
            this.lbQuellInstanz.TabIndex = 4;
            this.lbQuellInstanz.Text = "Instanz:";
            // 
            // cbxQuellInstanzen
            // 
            this.cbxQuellInstanzen.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxQuellInstanzen.EnumTyp = null;
            this.cbxQuellInstanzen.FormattingEnabled = true;
            this.cbxQuellInstanzen.Location = new System.Drawing.Point(49, 39);
            this.cbxQuellInstanzen.Name = "cbxQuellInstanzen";
            this.cbxQuellInstanzen.Size = new System.Drawing.Size(159, 21);
            this.cbxQuellInstanzen.TabIndex = 3;
            // 
            // lbQuellsystem
            // 
            this.lbQuellsystem.AutoSize = true;
            this.lbQuellsystem.Location = new System.Drawing.Point(3, 15);
            this.lbQuellsystem.Name = "lbQuellsystem";
            this.lbQuellsystem.Size = new System.Drawing.Size(40, 13);
            this.lbQuellsystem.TabIndex = 2;
            this.lbQuellsystem.Text = "Quelle:";
            // 
            // cbxQuellen
            // 
            this.cbxQuellen.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxQuellen.EnumTyp = null;
            this.cbxQuellen.FormattingEnabled = true;
            this.cbxQuellen.Location = new System.Drawing.Point(49, 12);
            this.cbxQuellen.Name = "cbxQuellen";
            this.cbxQuellen.Size = new System.Drawing.Size(159, 21);
            this.cbxQuellen.TabIndex = 1;
            // 
            // btnAbfragen
            // 
            this.btnAbfragen.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnAbfragen.Location = new System.Drawing.Point(3, 5);
            this.btnAbfragen.Name = "btnAbfragen";
            this.btnAbfragen.RechteAktiviert = true;
            this.btnAbfragen.RechteVerwaltung = "Lexware";
            this.btnAbfragen.Size = new System.Drawing.Size(89, 23);
            this.btnAbfragen.TabIndex = 45;
            this.btnAbfragen.Text = "Abfragen";
            this.btnAbfragen.UseVisualStyleBackColor = true;
            this.btnAbfragen.Click += new System.EventHandler(this.btnAbfragen_Click);
            // 
            // btnLoeschen
            // 
            this.btnLoeschen.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnLoeschen.Location = new System.Drawing.Point(620, 5);
            this.btnLoeschen.Name = "btnLoeschen";
            this.btnLoeschen.RechteAktiviert = true;
            this.btnLoeschen.RechteVerwaltung = "Lexware";
            this.btnLoeschen.Size = new System.Drawing.Size(168, 23);
            this.btnLoeschen.TabIndex = 44;
            this.btnLoeschen.Text = "Selektierte Einträge löschen";
            this.btnLoeschen.UseVisualStyleBackColor = true;
            this.btnLoeschen.Click += new System.EventHandler(this.btnLoeschen_Click);
            // 
            // NcTransferHistorieView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(791, 409);
            this.Controls.Add(this.dgvHistorieEintraege);
            this.Controls.Add(this.pnlFilter);
            this.Controls.Add(this.pnlAutomatisierungsEinstellungen);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(677, 443);
            this.Name = "NcTransferHistorieView";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Transfer Historie";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.NcTransferHistorieView_FormClosing);
            this.pnlAutomatisierungsEinstellungen.ResumeLayout(false);
            this.pnlFilter.ResumeLayout(false);
            this.pnlFilter.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvHistorieEintraege)).EndInit();
            this.ResumeLayout(false);

        }

        private void btnLoeschen_Click(object sender, EventArgs e)
        {
            // Nothing is raised for a null or empty list.
            List<NcToTransferHistorieEintrag> lList = this.dgvHistorieEintraege.GetTOsFromDataSource<NcToTransferHistorieEintrag>();
            if ((lList != null) && (lList.Count > 0))
            {
                if (this.HistoryEintraegeLoeschenEvent != null)
                {
                    // Afterwards the query is rerun with the current filters so the grid can be
                    // rebound from the model; this happens only when a delete handler is attached.
                    this.HistoryEintraegeLoeschenEvent(lList);
                    this.btnAbfragen_Click(null, null);
                }
            }
        }

        private void btnAbfragen_Click(object sender, EventArgs e)
        {
            // The grid stays empty until the model's change event rebinds it, so with no handler
            // or no model event the grid is left blank.
            this.dgvHistorieEintraege.DataSource = null;

            Dictionary<String, String> lFilterwerte = new Dictionary<String, String>();
            //Quelle
            try
            {
                // With no selection, SelectedItem is null and ToString throws; the empty catch
                // then just leaves this key out. Each filter has its own try, so one failure
                // doesn't drop the others. Example: Quelle "Alle" and Art "X" give only {"Art":
                // "X"}.
                String lQuelle = this.cbxQuellen.SelectedItem.ToString();
                if (!String.IsNullOrEmpty(lQuelle) && (lQuelle != "Alle"))
                {
                    lFilterwerte.Add("Quelle", lQuelle);
                }
            }
            catch { }
            //QuellInstanz
            try
            {
                String lQuellInstanz = this.cbxQuellInstanzen.SelectedItem.ToString();
                if (!String.IsNullOrEmpty(lQuellInstanz) && (lQuellInstanz != "Alle"))
                {
                    lFilterwerte.Add("QuelleInstanz", lQuellInstanz);
                }
            }
            catch { }
            //Ziel
            try
            {
                String lZiel = this.cbxZiele.SelectedItem.ToString();
                if (!String.IsNullOrEmpty(lZiel) && (lZiel != "Alle"))
                {
                    lFilterwerte.Add("Ziel", lZiel);
                }
            }
            catch { }
            //ZielInstanz
            try
            {
                String lZielInstanz = this.cbxZielInstanzen.SelectedItem.ToString();
                if (!string.IsNullOrEmpty(lZielInstanz) && (lZielInstanz != "Alle"))
                {
                    lFilterwerte.Add("ZielInstanz", lZielInstanz);
                }
            }
            catch { }
            //Art
            try
            {
                String lArt = this.cbxArt.SelectedItem.ToString();
                if (!string.IsNullOrEmpty(lArt) && (lArt != "Alle"))
                {
                    lFilterwerte.Add("Art", lArt);
                }
            }
            catch { }
            //ID
            try
            {
                // The text is passed exactly as typed, with no trimming, so a value of only spaces
                // is still added.
                String lID = this.txtID.Text;
                if (!string.IsNullOrEmpty(lID))
                {
                    lFilterwerte.Add("ID", lID);
                }
            }
            catch { }

            // Without a subscriber the only effect of the click is the cleared grid.
            if (this.HistorieAbfragenEvent != null)
            {
                this.HistorieAbfragenEvent(lFilterwerte);
            }

        }

        private void ModelTransferHistorieEintraegeGeandertEventHandler()
        {
            // Binds an array copy of the model's list, so later changes to that list show only
            // after the next event.
            this.dgvHistorieEintraege.SetTOsAsDataSource(this.mModel.TransferHistorieEintraege.ToArray());
        }

        private void ModelFilterGrundlagenEventHandler()
        {
            // Quellen
            String lQuelle = Convert.ToString(this.cbxQuellen.SelectedItem);
            // Convert.ToString turns a null selection into an empty string, which keeps the lookup
            // below from throwing. Rebuilding the items keeps "Alle" at index 0 and then restores
            // the previous choice if it is still offered. Example: "A" was chosen and the new list
            // lacks "A", so "Alle" becomes selected. This pattern repeats for each of the five
            // combo boxes.
            this.cbxQuellen.Items.Clear();
            this.cbxQuellen.Items.Add("Alle");
            this.cbxQuellen.Items.AddRange(this.mModel.Quellen.ToArray());
            if (this.cbxQuellen.Items.Contains(lQuelle))
            {
                this.cbxQuellen.SelectedIndex = this.cbxQuellen.Items.IndexOf(lQuelle);
            }
            else
            {
                this.cbxQuellen.SelectedIndex = 0;
            }
            // Quellinstanzen
            String lQuellInstanz = Convert.ToString(this.cbxQuellInstanzen.SelectedItem);
            this.cbxQuellInstanzen.Items.Clear();
            this.cbxQuellInstanzen.Items.Add("Alle");
            this.cbxQuellInstanzen.Items.AddRange(this.mModel.QuellInstanzen.ToArray());
            if (this.cbxQuellInstanzen.Items.Contains(lQuellInstanz))
            {
                this.cbxQuellInstanzen.SelectedIndex = this.cbxQuellInstanzen.Items.IndexOf(lQuellInstanz);
            }
            else
            {
                this.cbxQuellInstanzen.SelectedIndex = 0;
            }
            // Ziele
            String lZiel = Convert.ToString(this.cbxZiele.SelectedItem);
            this.cbxZiele.Items.Clear();
            this.cbxZiele.Items.Add("Alle");
            this.cbxZiele.Items.AddRange(this.mModel.Ziele.ToArray());
            if (this.cbxZiele.Items.Contains(lZiel))
            {
                this.cbxZiele.SelectedIndex = this.cbxZiele.Items.IndexOf(lZiel);
            }
            else
            {
                this.cbxZiele.SelectedIndex = 0;
            }
            // ZielInstanzen
            String lZielInstanz = Convert.ToString(this.cbxZielInstanzen.SelectedItem);
            this.cbxZielInstanzen.Items.Clear();
            this.cbxZielInstanzen.Items.Add("Alle");
            this.cbxZielInstanzen.Items.AddRange(this.mModel.ZielInstanzen.ToArray());
            if (this.cbxZielInstanzen.Items.Contains(lZielInstanz))
            {
                this.cbxZielInstanzen.SelectedIndex = this.cbxZielInstanzen.Items.IndexOf(lZielInstanz);
            }
            else
            {
                this.cbxZielInstanzen.SelectedIndex = 0;
            }
            // Arten
            String lArt = Convert.ToString(this.cbxArt.SelectedItem);
            this.cbxArt.Items.Clear();
            this.cbxArt.Items.Add("Alle");
            this.cbxArt.Items.AddRange(this.mModel.Arten.ToArray());
            if (this.cbxArt.Items.Contains(lArt))
            {
                this.cbxArt.SelectedIndex = this.cbxArt.Items.IndexOf(lArt);
            }
            else
            {
                this.cbxArt.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Fills the grid once the window is first shown, using the filters set up in the
        /// constructor.
        /// </summary>
        private void TransferHistorieViewShownEventHandler(object sender, EventArgs e)
        {
            this.btnAbfragen_Click(null, null);
        }

        public NcTransferHistorieView(NcTransferHistorieModel pModel)
        {
            // The controls must exist before the model is wired up and the combo boxes are filled.
            this.InitializeComponent();

            this.mModel = pModel;
            this.mModel.TransferHistorieEintraegeGeandertEvent += this.ModelTransferHistorieEintraegeGeandertEventHandler;
            this.mModel.FilterGrundlagenEvent += this.ModelFilterGrundlagenEventHandler;
            this.Shown += this.TransferHistorieViewShownEventHandler;

            this.dgvHistorieEintraege.DatensatzAuswahl = true;

            // Fills the combo boxes right away so the query on first show finds "Alle" or a
            // restored value, not an empty selection.
            this.ModelFilterGrundlagenEventHandler();
        }

        private void NcTransferHistorieView_FormClosing(object sender, FormClosingEventArgs e)
        {
            // modal gezeigt blendet ShowDialog die View beim Schließen selbst aus und gibt das Hauptfenster wieder frei
            if (this.Modal || e.CloseReason != CloseReason.UserClosing)
                return;
            // Hiding and cancelling keeps this instance and its model subscriptions for the next
            // show; modal windows and other close reasons, such as application shutdown, close
            // normally.
            this.Hide();
            e.Cancel = true;
        }
    }
}
