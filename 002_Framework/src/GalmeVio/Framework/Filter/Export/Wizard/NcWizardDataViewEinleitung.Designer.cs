using GalmeVio.Framework.Diagnose.Attribute;
namespace GalmeVio.Framework.Filter.Export.Wizard
{
	/// <summary>
	/// Zusammenfassung für NcWizardDataViewEinleitung.
	/// </summary>
	partial class NcWizardDataViewEinleitung
	{
		/// <summary> 
		/// Erforderliche Designervariable.
		/// </summary>
        private System.ComponentModel.IContainer components;

		/// <summary> 
		/// Verwendete Ressourcen bereinigen.
		/// </summary>
		/// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
		[NcErrorTrace]
		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Vom Komponenten-Designer generierter Code
		/// <summary> 
		/// Erforderliche Methode für die Designerunterstützung. 
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
		[NcErrorTrace]
		private void InitializeComponent()
		{
			this.txtVorgangsbeschreibung = new System.Windows.Forms.TextBox();
			this.SuspendLayout();
			// 
			// txtVorgangsbeschreibung
			// 
			this.txtVorgangsbeschreibung.BackColor = System.Drawing.SystemColors.Control;
			this.txtVorgangsbeschreibung.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.txtVorgangsbeschreibung.Location = new System.Drawing.Point(35, 85);
			this.txtVorgangsbeschreibung.Multiline = true;
			this.txtVorgangsbeschreibung.Name = "txtVorgangsbeschreibung";
			this.txtVorgangsbeschreibung.Size = new System.Drawing.Size(325, 119);
			this.txtVorgangsbeschreibung.TabIndex = 39;
			this.txtVorgangsbeschreibung.Text = "Im Folgenden können Sie die Verbindung\r\nZwischen X und Y konfigurieren.";
			// 
			// NcWizardDataViewEinleitung
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.txtVorgangsbeschreibung);
			this.Name = "NcWizardDataViewEinleitung";
			this.Size = new System.Drawing.Size(386, 270);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		private System.Windows.Forms.TextBox txtVorgangsbeschreibung;
	}
}
