/*
 * A Windows Forms control that lists a model's automated filters in a grid and lets the user edit
 * the polling interval and the autostart flag of the selected filter. The constructor subscribes
 * to the model's change event, and each change rebinds the grid from the model's filters while
 * keeping the current selection. Changing the selection copies the selected filter's values into
 * the settings fields and switches the start and stop buttons according to its status. The save,
 * start and stop buttons hand the selected filter to whoever subscribed to this view's events; the
 * view itself persists nothing.
 */
using System;
using GalmeVio.Framework.GUI.Steuerelemente;
using GalmeVio.Framework.General.Helper;
using System.Collections.Generic;

namespace GalmeVio.Framework.Filter.Automatisierung
{
    public class NcAutomatisierungsView : System.Windows.Forms.UserControl
    {
        private NcAutomatisierungsModel mModel;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel pnlAutomatisierungsEinstellungen;
        public NcDataGridView dgvAutomatisierung;
        private System.Windows.Forms.Label lbAbrufintervall;
        private NcButton btnSpeichern;
        private NcButton btnModulStarten;
        private NcButton btnModulBeenden;
        private System.Windows.Forms.Label lbAbrufintervallMinuten;
        private NcMaskedTextBox mtxtAbrufintervall;
        private NcCheckBox cbAutomatischStarten;
        private NcGroupBox gbxEinstellungen;

        //Eigene Events für das Einstellungs Fenster
        internal event NdEinstellungenSpeichern EinstellungenSpeichernEvent;
        internal event NdModulStatusAendern ModulStartenEvent;
        internal event NdModulStatusAendern ModulBeendenEvent;

        #region "Model Events"
        private void ModelAutomatisierteFilterGeandertEventHandler()
        {
            NcToAutomatisierterFilter lAutomatisierterFilter = null;
            // The selection is read before rebinding so it can be reapplied once the new data
            // source is set.
            lAutomatisierterFilter = dgvAutomatisierung.GetSelektiertesTO<NcToAutomatisierterFilter>();

            // The model's filters are copied into a new list and then handed to the grid as an
            // array.
            System.Collections.Generic.List<NcToAutomatisierterFilter> lAutomatisierteFilter = new System.Collections.Generic.List<NcToAutomatisierterFilter>(mModel.AutomatisierteFilter.Values);
            dgvAutomatisierung.SetTOsAsDataSource(lAutomatisierteFilter.ToArray());

            if (lAutomatisierterFilter != null)
                dgvAutomatisierung.SetSelektiertesTO(lAutomatisierterFilter);
        }
        #endregion

        #region "DataGridView Handler"
        private void dgvAutomatisierungSelectionChangedEventHandler(object sender, EventArgs e)
        {
            NcToAutomatisierterFilter lAutomatisierungsFilter = dgvAutomatisierung.GetSelektiertesTO<NcToAutomatisierterFilter>();

            // With no selection, the fields and buttons keep whatever state the previous selection
            // left.
            if (lAutomatisierungsFilter != null)
            {
                mtxtAbrufintervall.Text = lAutomatisierungsFilter.Abrufintervall.ToString();
                cbAutomatischStarten.Checked = lAutomatisierungsFilter.AutomatischStarten;

                //Ist der Filter grade aktiv, darf der Benutzer den Filter nicht dirkekt neu starten/wieder beenden
                if (lAutomatisierungsFilter.Status == NcToAutomatisierterFilter.NeAutomatisierungsStatus.Gestartet)
                {
                    // A started filter can only be stopped, and its interval is locked; the
                    // autostart checkbox stays editable in both branches.
                    btnModulStarten.Enabled = false;
                    btnModulBeenden.Enabled = true;
                    mtxtAbrufintervall.Enabled = false;
                }
                else
                {
                    // Any status other than Gestartet allows starting and editing the interval,
                    // and disables stopping.
                    btnModulStarten.Enabled = true;
                    btnModulBeenden.Enabled = false;
                    mtxtAbrufintervall.Enabled = true;
                }
            }

        }
        #endregion

        #region "View Events"
        private void btnSpeichern_Click(object sender, EventArgs e)
        {
            NcToAutomatisierterFilter lFilter = dgvAutomatisierung.GetSelektiertesTO<NcToAutomatisierterFilter>();
            if (lFilter == null)
            {
                System.Windows.Forms.MessageBox.Show("Kein Datensatz ausgewählt", "Speichern fehlgeschlagen", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
                return;
            }

            //Einstellungen auf die TO mappen
            lFilter.Abrufintervall = NcCastHelper.ConvertTo<int>(mtxtAbrufintervall.Text, 15);
            // The selected object is changed in place, so the grid's bound filter already carries
            // the new values before any subscriber runs.
            lFilter.AutomatischStarten = cbAutomatischStarten.Checked;

            // Without a subscriber the edited values stay only on the in-memory object.
            if (EinstellungenSpeichernEvent != null)
                EinstellungenSpeichernEvent.Invoke(lFilter);
        }

        private void btnModulStarten_Click(object sender, EventArgs e)
        {
            // Unlike saving, there is no selection check here, so subscribers receive null when no
            // row is selected.
            NcToAutomatisierterFilter lFilter = dgvAutomatisierung.GetSelektiertesTO<NcToAutomatisierterFilter>();
            if (ModulStartenEvent != null)
                ModulStartenEvent.Invoke(lFilter);
        }

        private void btnModulBeenden_Click(object sender, EventArgs e)
        {
            NcToAutomatisierterFilter lFilter = dgvAutomatisierung.GetSelektiertesTO<NcToAutomatisierterFilter>();
            if (ModulBeendenEvent != null)
                ModulBeendenEvent.Invoke(lFilter);
        }
        #endregion

        #region "Events"
        /// <summary>
        /// Signature of the save event; it receives the filter that already holds the edited
        /// settings.
        /// </summary>
        internal delegate void NdEinstellungenSpeichern(NcToAutomatisierterFilter pTo);
        #endregion

        #region "Konstruktor und Destruktor"
        public NcAutomatisierungsView(NcAutomatisierungsModel pModel)
        {
            // This must run first because it creates the grid and the input controls used below.
            InitializeComponent();

            //Model dem View und den Events zuweisen
            mModel = pModel;
            mModel.AutomatisierteFilterGeandertEvent += ModelAutomatisierteFilterGeandertEventHandler;

            // This overrides the value of true that the designer code sets, so it must come after
            // InitializeComponent.
            dgvAutomatisierung.DatensatzAuswahl = false;
            // The grid gets no rows here; they appear only when the model raises its change event.
            dgvAutomatisierung.SelectionChanged += dgvAutomatisierungSelectionChangedEventHandler;
        }

        //UserControl überschreibt Dispose(bool disposing) um Components zu bereinigen.
        protected override void Dispose(bool disposing)
        {
            // The container holds the custom buttons, masked text box and group box that were
            // created with it.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region "Designer"
        /// <summary>
        /// The grid fills the control, and a 108-pixel panel docked at the bottom holds the
        /// settings group and the three buttons.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            pnlAutomatisierungsEinstellungen = new System.Windows.Forms.Panel();
            cbAutomatischStarten = new NcCheckBox();
            mtxtAbrufintervall = new NcMaskedTextBox(components);
            lbAbrufintervallMinuten = new System.Windows.Forms.Label();
            btnModulStarten = new NcButton(components);
            btnModulBeenden = new NcButton(components);
            btnSpeichern = new NcButton(components);
            lbAbrufintervall = new System.Windows.Forms.Label();
            dgvAutomatisierung = new NcDataGridView();
            gbxEinstellungen = new NcGroupBox(components);
            pnlAutomatisierungsEinstellungen.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)dgvAutomatisierung).BeginInit();
            gbxEinstellungen.SuspendLayout();
            SuspendLayout();

            // pnlAutomatisierungsEinstellungen
            pnlAutomatisierungsEinstellungen.Controls.Add(gbxEinstellungen);
            pnlAutomatisierungsEinstellungen.Controls.Add(btnModulStarten);
            pnlAutomatisierungsEinstellungen.Controls.Add(btnModulBeenden);
            pnlAutomatisierungsEinstellungen.Controls.Add(btnSpeichern);
            pnlAutomatisierungsEinstellungen.Dock = System.Windows.Forms.DockStyle.Bottom;
            pnlAutomatisierungsEinstellungen.Location = new System.Drawing.Point(0, 315);
            pnlAutomatisierungsEinstellungen.Name = "pnlAutomatisierungsEinstellungen";
            pnlAutomatisierungsEinstellungen.Size = new System.Drawing.Size(561, 108);
            pnlAutomatisierungsEinstellungen.TabIndex = 5;

            // cbAutomatischStarten
            cbAutomatischStarten.AutoSize = true;
            cbAutomatischStarten.Location = new System.Drawing.Point(9, 45);
            cbAutomatischStarten.Name = "cbAutomatischStarten";
            cbAutomatischStarten.Size = new System.Drawing.Size(227, 17);
            cbAutomatischStarten.TabIndex = 47;
            cbAutomatischStarten.Text = "Automatisch beim programmstart aktivieren";
            cbAutomatischStarten.UseVisualStyleBackColor = true;

            // mtxtAbrufintervall
            mtxtAbrufintervall.Location = new System.Drawing.Point(83, 19);
            mtxtAbrufintervall.Mask = "000";
            mtxtAbrufintervall.Name = "mtxtAbrufintervall";
            mtxtAbrufintervall.PromptChar = ' ';
            mtxtAbrufintervall.Size = new System.Drawing.Size(42, 20);
            mtxtAbrufintervall.TabIndex = 46;
            mtxtAbrufintervall.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;

            // lbAbrufintervallMinuten
            lbAbrufintervallMinuten.AutoSize = true;
            lbAbrufintervallMinuten.Location = new System.Drawing.Point(131, 19);
            lbAbrufintervallMinuten.Margin = new System.Windows.Forms.Padding(3);
            lbAbrufintervallMinuten.Name = "lbAbrufintervallMinuten";
            lbAbrufintervallMinuten.Padding = new System.Windows.Forms.Padding(0, 3, 0, 3);
            lbAbrufintervallMinuten.Size = new System.Drawing.Size(45, 19);
            lbAbrufintervallMinuten.TabIndex = 45;
            lbAbrufintervallMinuten.Text = "Minuten";
            lbAbrufintervallMinuten.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;

            // btnModulStarten
            btnModulStarten.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            btnModulStarten.Location = new System.Drawing.Point(374, 82);
            btnModulStarten.Name = "btnModulStarten";
            btnModulStarten.RechteAktiviert = true;
            btnModulStarten.RechteVerwaltung = "Lexware";
            btnModulStarten.Size = new System.Drawing.Size(89, 23);
            btnModulStarten.TabIndex = 44;
            btnModulStarten.Text = "Modul starten";
            btnModulStarten.UseVisualStyleBackColor = true;
            btnModulStarten.Click += btnModulStarten_Click;

            // btnModulBeenden
            btnModulBeenden.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            btnModulBeenden.Location = new System.Drawing.Point(469, 82);
            btnModulBeenden.Name = "btnModulBeenden";
            btnModulBeenden.RechteAktiviert = true;
            btnModulBeenden.RechteVerwaltung = "Lexware";
            btnModulBeenden.Size = new System.Drawing.Size(89, 23);
            btnModulBeenden.TabIndex = 43;
            btnModulBeenden.Text = "Modul beenden";
            btnModulBeenden.UseVisualStyleBackColor = true;
            btnModulBeenden.Click += btnModulBeenden_Click;

            // btnSpeichern
            btnSpeichern.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            btnSpeichern.Location = new System.Drawing.Point(3, 82);
            btnSpeichern.Name = "btnSpeichern";
            btnSpeichern.RechteAktiviert = true;
            btnSpeichern.RechteVerwaltung = "Lexware";
            btnSpeichern.Size = new System.Drawing.Size(75, 23);
            btnSpeichern.TabIndex = 42;
            btnSpeichern.Text = "Speichern";
            btnSpeichern.UseVisualStyleBackColor = true;
            btnSpeichern.Click += btnSpeichern_Click;

            // lbAbrufintervall
            lbAbrufintervall.AutoSize = true;
            lbAbrufintervall.Location = new System.Drawing.Point(6, 19);
            lbAbrufintervall.Margin = new System.Windows.Forms.Padding(3);
            lbAbrufintervall.Name = "lbAbrufintervall";
            lbAbrufintervall.Padding = new System.Windows.Forms.Padding(0, 3, 0, 3);
            lbAbrufintervall.Size = new System.Drawing.Size(71, 19);
            lbAbrufintervall.TabIndex = 40;
            lbAbrufintervall.Text = "Abrufintervall:";
            lbAbrufintervall.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;

            // dgvAutomatisierung
            dgvAutomatisierung.AllowUserToAddRows = false;
            dgvAutomatisierung.AllowUserToDeleteRows = false;
            dgvAutomatisierung.AllowUserToOrderColumns = true;
            dgvAutomatisierung.AllowUserToResizeRows = false;
            dgvAutomatisierung.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            dgvAutomatisierung.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dgvAutomatisierung.DatensatzAuswahl = true;
            dgvAutomatisierung.Dock = System.Windows.Forms.DockStyle.Fill;
            dgvAutomatisierung.EnableHeadersVisualStyles = false;
            dgvAutomatisierung.Location = new System.Drawing.Point(0, 0);
            dgvAutomatisierung.MultiSelect = false;
            dgvAutomatisierung.Name = "dgvAutomatisierung";
            dgvAutomatisierung.Nummerierung = true;
            dgvAutomatisierung.RowHeadersVisible = false;
            dgvAutomatisierung.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            dgvAutomatisierung.Size = new System.Drawing.Size(561, 315);
            dgvAutomatisierung.TabIndex = 6;

            // gbxEinstellungen
            gbxEinstellungen.Controls.Add(lbAbrufintervall);
            gbxEinstellungen.Controls.Add(cbAutomatischStarten);
            gbxEinstellungen.Controls.Add(lbAbrufintervallMinuten);
            gbxEinstellungen.Controls.Add(mtxtAbrufintervall);
            gbxEinstellungen.Location = new System.Drawing.Point(3, 6);
            gbxEinstellungen.Name = "gbxEinstellungen";
            gbxEinstellungen.Size = new System.Drawing.Size(246, 70);
            gbxEinstellungen.TabIndex = 48;
            gbxEinstellungen.TabStop = false;
            gbxEinstellungen.Text = "Einstellungen";

            // NcAutomatisierungsView
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(dgvAutomatisierung);
            Controls.Add(pnlAutomatisierungsEinstellungen);
            Name = "NcAutomatisierungsView";
            Size = new System.Drawing.Size(561, 423);
            pnlAutomatisierungsEinstellungen.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)dgvAutomatisierung).EndInit();
            gbxEinstellungen.ResumeLayout(false);
            gbxEinstellungen.PerformLayout();
            ResumeLayout(false);
        }
        #endregion

        /// <summary>
        /// Shared by the start and stop events; both pass the selected filter.
        /// </summary>
        internal delegate void NdModulStatusAendern(NcToAutomatisierterFilter pTo);

    }

}
