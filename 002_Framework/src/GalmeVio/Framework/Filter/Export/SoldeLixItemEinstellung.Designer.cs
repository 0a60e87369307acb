using System;
using GalmeVio.Framework.GUI.Steuerelemente;
using System.ComponentModel;

namespace GalmeVio.Framework.Filter.Export {

	public partial class SoldeLixItemEinstellung {

		private System.ComponentModel.IContainer components;

		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private NcPanel pnlButtonleiste;
		private NcButton btnSpeichern;
		public SoldeLixItemEinstellung() {
			InitializeComponent();
		}

		protected NcPanel pnlEinstellungen;
		private void InitializeComponent() {
			components = new System.ComponentModel.Container();
			this.pnlButtonleiste = new GalmeVio.Framework.GUI.Steuerelemente.NcPanel(this.components);
			this.btnSpeichern = new GalmeVio.Framework.GUI.Steuerelemente.NcButton(this.components);
			this.pnlEinstellungen = new GalmeVio.Framework.GUI.Steuerelemente.NcPanel(this.components);
			pnlButtonleiste.SuspendLayout();
			this.SuspendLayout();
			// 
			// pnlButtonleiste
			// 
			this.pnlButtonleiste.Controls.Add(this.btnSpeichern);
			this.pnlButtonleiste.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnlButtonleiste.Location = new System.Drawing.Point(0, 402);
			this.pnlButtonleiste.Name = "pnlButtonleiste";
			this.pnlButtonleiste.Size = new System.Drawing.Size(818, 31);
			this.pnlButtonleiste.TabIndex = 0;
			// 
			// btnSpeichern
			// 
			this.btnSpeichern.Location = new System.Drawing.Point(3, 4);
			this.btnSpeichern.Name = "btnSpeichern";
			this.btnSpeichern.Size = new System.Drawing.Size(75, 23);
			this.btnSpeichern.TabIndex = 0;
			this.btnSpeichern.Text = "Speichern";
			this.btnSpeichern.UseVisualStyleBackColor = true;
			this.btnSpeichern.Click += new System.EventHandler(this.btnSpeichern_Click);
			// 
			// pnlEinstellungen
			// 
			this.pnlEinstellungen.AutoScroll = true;
			this.pnlEinstellungen.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlEinstellungen.Location = new System.Drawing.Point(0, 0);
			this.pnlEinstellungen.Name = "pnlEinstellungen";
			this.pnlEinstellungen.Size = new System.Drawing.Size(818, 402);
			this.pnlEinstellungen.TabIndex = 2;
			// 
			// NcExportFilterItemEinstellung
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.pnlEinstellungen);
			this.Controls.Add(this.pnlButtonleiste);
			this.Name = "NcExportFilterItemEinstellung";
			this.Size = new System.Drawing.Size(818, 433);
			pnlButtonleiste.ResumeLayout(false);
			this.ResumeLayout(false);
		}

	}

}
