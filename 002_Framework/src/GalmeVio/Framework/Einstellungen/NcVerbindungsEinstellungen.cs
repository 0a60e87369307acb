/*
 * Settings page for editing the HTTP(S) connection timeout in seconds. EinstellungenLaden creates
 * and loads a fresh NcPropEinstellungen and shows its timeout in the masked box.
 * EinstellungenSpeichern writes the typed value back into that same object and saves it.
 * TextChangedEventHandler is attached and detached through the register/deregister overrides.
 * StatusErmitteln reports no changes whatever was typed.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using GalmeVio.Common;
using GalmeVio.Common.Filter;

using GalmeVio.Framework.Einstellungen;
using GalmeVio.Framework.GUI.Steuerelemente;

namespace GalmeVio.Framework.Einstellungen {
    public class NcVerbindungsEinstellungen : Filter.Export.SoldeLixItemEinstellung {

        #region Felder

        /// <summary>
        /// Created in EinstellungenLaden and reused by EinstellungenSpeichern, so a save needs a
        /// prior load or it hits a null reference.
        /// </summary>
        private NcPropEinstellungen mPropEinstellungen;

        private IContainer components;
        private NcGroupBox gbxVerbindung;
        private NcLabel lbTimeout;
        private NcMaskedTextBox mtxtTimeoutSekunden;
        private NcLabel lbTimeoutSekunden;
        private NcLabel lbNeustart2;
        private NcLabel lbNeustart1;

        #endregion

        #region Konstruktoren

        public NcVerbindungsEinstellungen() {
            InitializeComponent();
        }

        #endregion

        #region Methoden

        protected override void EventsRegistrieren() {
            mtxtTimeoutSekunden.TextChanged += TextChangedEventHandler;
        }

        protected override void EventsDeRegistrieren() {
            mtxtTimeoutSekunden.TextChanged -= TextChangedEventHandler;
        }

        public override void StatusErmitteln() {
            Status = NeEinstellungenStatus.keineAenderungen;
        }

        protected override void EinstellungenLaden() {
            // A new instance per load drops any values kept from an earlier load.
            mPropEinstellungen = new NcPropEinstellungen();
            mPropEinstellungen.EinstellungenLaden(false);

            // Timeout
            mtxtTimeoutSekunden.Text = mPropEinstellungen.VerbindungsTimeOut.ToString();
        }

        public override void EinstellungenSpeichern() {
            int lTimeout;
            // The "00" mask limits input to two digits, so a parsed value lies in 0..99; if the
            // text does not parse, for example when empty, the previous timeout is kept.
            if (int.TryParse(mtxtTimeoutSekunden.Text, out lTimeout)) {
                mPropEinstellungen.VerbindungsTimeOut = lTimeout;
            }
            // Runs even when parsing failed, so the other loaded settings are still written back.
            mPropEinstellungen.EinstellungenSpeichern();
        }

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            this.components = new Container();
            this.gbxVerbindung = new NcGroupBox(this.components);
            this.lbTimeoutSekunden = new NcLabel(this.components);
            this.mtxtTimeoutSekunden = new NcMaskedTextBox(this.components);
            this.lbTimeout = new NcLabel(this.components);
            this.lbNeustart1 = new NcLabel(this.components);
            this.lbNeustart2 = new NcLabel(this.components);
            this.pnlEinstellungen.SuspendLayout();
            this.gbxVerbindung.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlEinstellungen
            // 
            this.pnlEinstellungen.Controls.Add(this.gbxVerbindung);
            this.pnlEinstellungen.Size = new Size(653, 208);
            // 
            // gbxVerbindung
            // 
            this.gbxVerbindung.Controls.Add(this.lbNeustart2);
            this.gbxVerbindung.Controls.Add(this.lbNeustart1);
            this.gbxVerbindung.Controls.Add(this.lbTimeoutSekunden);
            this.gbxVerbindung.Controls.Add(this.mtxtTimeoutSekunden);
            this.gbxVerbindung.Controls.Add(this.lbTimeout);
            this.gbxVerbindung.Location = new Point(3, 3);
            this.gbxVerbindung.Name = "gbxVerbindung";
            this.gbxVerbindung.Size = new Size(270, 82);
            this.gbxVerbindung.TabIndex = 3;
            this.gbxVerbindung.TabStop = false;
            this.gbxVerbindung.Text = "Verbindung";
            // 
            // lbTimeoutSekunden
            // 
            this.lbTimeoutSekunden.AutoSize = true;
            this.lbTimeoutSekunden.Location = new Point(208, 25);
            this.lbTimeoutSekunden.Name = "lbTimeoutSekunden";
            this.lbTimeoutSekunden.Size = new Size(56, 13);
            this.lbTimeoutSekunden.TabIndex = 6;
            this.lbTimeoutSekunden.Text = "Sekunden";
            // 
            // mtxtTimeoutSekunden
            // 
            this.mtxtTimeoutSekunden.Location = new Point(181, 22);
            this.mtxtTimeoutSekunden.Mask = "00";
            this.mtxtTimeoutSekunden.Name = "mtxtTimeoutSekunden";
            this.mtxtTimeoutSekunden.Size = new Size(21, 20);
            this.mtxtTimeoutSekunden.TabIndex = 4;
            // 
            // lbTimeout
            // 
            this.lbTimeout.AutoSize = true;
            this.lbTimeout.Location = new Point(6, 25);
            this.lbTimeout.Name = "lbTimeout";
            this.lbTimeout.Size = new Size(169, 13);
            this.lbTimeout.TabIndex = 5;
            this.lbTimeout.Text = "Timeout der Http(s)-Verbindungen:";
            // 
            // lbNeustart1
            // 
            this.lbNeustart1.AutoSize = true;
            this.lbNeustart1.Location = new Point(6, 45);
            this.lbNeustart1.Name = "lbNeustart1";
            this.lbNeustart1.Size = new Size(260, 13);
            this.lbNeustart1.TabIndex = 7;
            this.lbNeustart1.Text = "(Damit diese Einstellung wirksam wird, muss OscWare";
            // 
            // lbNeustart2
            // 
            this.lbNeustart2.AutoSize = true;
            this.lbNeustart2.Location = new Point(6, 61);
            this.lbNeustart2.Name = "lbNeustart2";
            this.lbNeustart2.Size = new Size(110, 13);
            this.lbNeustart2.TabIndex = 8;
            this.lbNeustart2.Text = "neu gestartet werden)";
            // 
            // NcVerbindungsEinstellungen
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Name = "NcVerbindungsEinstellungen";
            this.Size = new Size(653, 239);
            this.pnlEinstellungen.ResumeLayout(false);
            this.gbxVerbindung.ResumeLayout(false);
            this.gbxVerbindung.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

    }
}
