/*
 * Settings page for three general options: start automation at program start, start minimized, and
 * the minimize target chosen from an enum drop-down. Values are read from and written back through
 * an NcPropEinstellungen instance created during loading, so saving relies on loading having run
 * first. While events are registered, edits to any control go to the base class's change handler.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using GalmeVio.Common.Filter;
using GalmeVio.Framework.Filter.Export;
using GalmeVio.Framework.GUI.Steuerelemente;

namespace GalmeVio.Framework.Einstellungen
{
    /// <summary>
    /// Einstellungsseite für die allgemeinen Programmeinstellungen
    /// </summary>
    public class NcAllgemeineEinstellungen : SoldeLixItemEinstellung
    {
        private NcPropEinstellungen mPropEinstellungen;
        private IContainer components;
        private NcGroupBox gbxAutomatisierung;
        private NcCheckBox cbAutomatisierung;
        private NcGroupBox gbxMinimieren;
        private NcLabel lbMinimieren;
        private NcComboBox cbxMinimieren;
        private NcCheckBox cbMinimiertStarten;

        public NcAllgemeineEinstellungen()
        {
            InitializeComponent();
            // Set after InitializeComponent, which resets EnumTyp to null, so the list shows the
            // NeProgrammMinimierungsArten values.
            cbxMinimieren.EnumTyp = typeof(NeProgrammMinimierungsArten);
        }

        protected override void EventsRegistrieren()
        {
            cbAutomatisierung.CheckedChanged += TextChangedEventHandler;
            cbMinimiertStarten.CheckedChanged += TextChangedEventHandler;
            // The combo box signals its edits through TextChanged, not a check state.
            cbxMinimieren.TextChanged += TextChangedEventHandler;
        }

        protected override void EventsDeRegistrieren()
        {
            // Removes exactly the three handlers that EventsRegistrieren adds, so the two lists
            // must stay in step.
            cbAutomatisierung.CheckedChanged -= TextChangedEventHandler;
            cbMinimiertStarten.CheckedChanged -= TextChangedEventHandler;
            cbxMinimieren.TextChanged -= TextChangedEventHandler;
        }

        public override void StatusErmitteln()
        {
            // Nothing on this page can be invalid, so the status is always Ok.
            Status = NeEinstellungenStatus.Ok;
        }

        protected override void EinstellungenLaden()
        {
            // A fresh settings object is created on each load and kept for EinstellungenSpeichern.
            mPropEinstellungen = new NcPropEinstellungen();
            mPropEinstellungen.EinstellungenLaden(false);
            cbxMinimieren.SetSelectedEnumEintrag(mPropEinstellungen.MinimierungsArt);
            cbAutomatisierung.Checked = mPropEinstellungen.AutomatisierungStarten;
            cbMinimiertStarten.Checked = mPropEinstellungen.MinimiertStarten;
        }

        public override void EinstellungenSpeichern()
        {
            mPropEinstellungen.AutomatisierungStarten = cbAutomatisierung.Checked;
            mPropEinstellungen.MinimiertStarten = cbMinimiertStarten.Checked;
            // The selected entry is cast back to the enum. Because the box is a DropDownList, only
            // listed values can be chosen.
            mPropEinstellungen.MinimierungsArt = (NeProgrammMinimierungsArten)cbxMinimieren.GetSelectedEnumEintrag();
            mPropEinstellungen.EinstellungenSpeichern();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Layout is suspended on the panel, both group boxes and the page while the controls are
        /// added and placed, then resumed.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            gbxAutomatisierung = new NcGroupBox(components);
            cbAutomatisierung = new NcCheckBox();
            gbxMinimieren = new NcGroupBox(components);
            cbxMinimieren = new NcComboBox();
            lbMinimieren = new NcLabel(components);
            cbMinimiertStarten = new NcCheckBox();
            pnlEinstellungen.SuspendLayout();
            gbxAutomatisierung.SuspendLayout();
            gbxMinimieren.SuspendLayout();
            this.SuspendLayout();
            //
            // pnlEinstellungen
            //
            pnlEinstellungen.Controls.Add(gbxAutomatisierung);
            pnlEinstellungen.Controls.Add(gbxMinimieren);
            pnlEinstellungen.Size = new Size(284, 162);
            //
            // gbxAutomatisierung
            //
            gbxAutomatisierung.Controls.Add(cbAutomatisierung);
            gbxAutomatisierung.Location = new Point(6, 104);
            gbxAutomatisierung.Name = "gbxAutomatisierung";
            gbxAutomatisierung.Size = new Size(265, 46);
            gbxAutomatisierung.TabIndex = 3;
            gbxAutomatisierung.TabStop = false;
            gbxAutomatisierung.Text = "Automatisierung";
            //
            // cbAutomatisierung
            //
            cbAutomatisierung.AutoSize = true;
            cbAutomatisierung.Location = new Point(9, 19);
            cbAutomatisierung.Name = "cbAutomatisierung";
            cbAutomatisierung.Size = new Size(245, 17);
            cbAutomatisierung.TabIndex = 2;
            cbAutomatisierung.Text = "Automatisierung beim Programmstart aktivieren";
            cbAutomatisierung.UseVisualStyleBackColor = true;
            //
            // gbxMinimieren
            //
            gbxMinimieren.Controls.Add(cbMinimiertStarten);
            gbxMinimieren.Controls.Add(cbxMinimieren);
            gbxMinimieren.Controls.Add(lbMinimieren);
            gbxMinimieren.Location = new Point(6, 7);
            gbxMinimieren.Name = "gbxMinimieren";
            gbxMinimieren.Size = new Size(265, 91);
            gbxMinimieren.TabIndex = 2;
            gbxMinimieren.TabStop = false;
            gbxMinimieren.Text = "Minimieren";
            //
            // cbxMinimieren
            //
            cbxMinimieren.ComboBoxTyp = NcComboBox.NeComboBoxTyp.EnumComboBox;
            cbxMinimieren.DropDownStyle = ComboBoxStyle.DropDownList;
            cbxMinimieren.EnumTyp = null;
            cbxMinimieren.FormattingEnabled = true;
            cbxMinimieren.Location = new Point(9, 39);
            cbxMinimieren.Name = "cbxMinimieren";
            cbxMinimieren.Size = new Size(131, 21);
            cbxMinimieren.TabIndex = 2;
            //
            // lbMinimieren
            //
            lbMinimieren.AutoSize = true;
            lbMinimieren.Location = new Point(6, 16);
            lbMinimieren.Name = "lbMinimieren";
            lbMinimieren.Size = new Size(166, 13);
            lbMinimieren.TabIndex = 1;
            lbMinimieren.Text = "Minimieren der Anwendung in die:";
            //
            // cbMinimiertStarten
            //
            cbMinimiertStarten.AutoSize = true;
            cbMinimiertStarten.Location = new Point(9, 66);
            cbMinimiertStarten.Name = "cbMinimiertStarten";
            cbMinimiertStarten.Size = new Size(102, 17);
            cbMinimiertStarten.TabIndex = 3;
            cbMinimiertStarten.Text = "Minimiert starten";
            cbMinimiertStarten.UseVisualStyleBackColor = true;
            //
            // NcAllgemeineEinstellungen
            //
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            Name = "NcAllgemeineEinstellungen";
            this.Size = new Size(284, 193);
            pnlEinstellungen.ResumeLayout(false);
            gbxAutomatisierung.ResumeLayout(false);
            gbxAutomatisierung.PerformLayout();
            gbxMinimieren.ResumeLayout(false);
            gbxMinimieren.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
