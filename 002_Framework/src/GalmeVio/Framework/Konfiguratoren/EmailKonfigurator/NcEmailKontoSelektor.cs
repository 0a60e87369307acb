/*
 * Offers a drop-down list of e-mail sender names next to a "..." button that opens the shared
 * e-mail account dialog. The list comes from NcEnvironment.EmailKonten. It is filled once in the
 * constructor and again on each account-change event. The control subscribes to that event on
 * creation and unsubscribes on dispose. Changes to the combo box text are passed on through this
 * control's own TextChanged event.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using GalmeVio.Common.Framework.Konfiguratoren;
using GalmeVio.Framework.General;
using GalmeVio.Framework.GUI.Steuerelemente;

namespace GalmeVio.Framework.Konfiguratoren.EmailKonfigurator
{
	/// <summary>
	/// Control zur Auswahl des Absenders für E-Mails.
	/// </summary>
	public class NcEmailKontoSelektor : NcUserControl
	{
		#region Eigene Ereignisse der Klasse

		/// <summary>
		/// Raised from the combo box's TextChanged with null EventArgs, so handlers must not use
		/// the second argument.
		/// </summary>
		public event EventHandler TextChanged;

		#endregion

		#region Designerdeklarationen

		private IContainer components;

		private NcComboBox cbxEmailKonten;

		private NcButton btnKonfigurator;

		#endregion

		/// <summary>
		/// Konstruktor
		/// </summary>
		public NcEmailKontoSelektor()
			: base()
		{
			InitializeComponent();
			this.cbxEmailKonten.TextChanged += new System.EventHandler(this.cbxEmailKontenTextChangedEventHandler);

			NcEnvironment.EmailKonten.EmailKontenGeandertEvent += new NdEmailKontenGeandert(EmailKontenGeandertEventHandler); 
			// Fills the list right away instead of waiting for the first change event.
			EmailKontenGeandertEventHandler();
		}

		#region Eventhandling

		private void EmailKontenGeandertEventHandler()
		{
			// The text is saved before Clear, because clearing drops the selection. Example: if
			// "Vertrieb" was selected and is still in the new list, it is selected again;
			// otherwise nothing is selected.
			string tempAktuellKonto = cbxEmailKonten.Text;

			cbxEmailKonten.Items.Clear();

			// A null account collection leaves the list empty.
			if (!(NcEnvironment.EmailKonten.EmailKonten == null))
			{
				foreach (NiEmailKonto lEmailKonto in NcEnvironment.EmailKonten.EmailKonten)
				{
					cbxEmailKonten.Items.Add(lEmailKonto.FromName);
				}

				if (cbxEmailKonten.Items.Contains(tempAktuellKonto))
				{
					cbxEmailKonten.SelectedIndex = cbxEmailKonten.Items.IndexOf(tempAktuellKonto);
				}
			}
		}


		private void btnKonfigurator_Click(object sender, EventArgs e)
		{
			NcEnvironment.EmailKonten.ShowDialog();
		}


		private void cbxEmailKontenTextChangedEventHandler(object sender, EventArgs e)
		{
			if (this.TextChanged != null)
			{
				this.TextChanged(this, null);
			}
		}
		#endregion
		#region Zuweisungsfunktionen für lokale Eigenschaften
		/// <summary>
		/// Names not in the list are ignored and the current selection stays.
		/// </summary>
		public void SetEmailKonto(string pEmailKonto)
		{
			if (cbxEmailKonten.Items.Contains(pEmailKonto))
			{
				cbxEmailKonten.SelectedIndex = cbxEmailKonten.Items.IndexOf(pEmailKonto);
			}
		}

		public string GetEmailKonto()
		{
			return cbxEmailKonten.Text;
		}
		#endregion

		#region Destruktor, Designer Code

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				// An equal delegate removes the subscription; without this, the shared service
				// keeps referencing and calling the disposed control.
				NcEnvironment.EmailKonten.EmailKontenGeandertEvent -= new NdEmailKontenGeandert(EmailKontenGeandertEventHandler);
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.cbxEmailKonten = new GalmeVio.Framework.GUI.Steuerelemente.NcComboBox();
			this.btnKonfigurator = new GalmeVio.Framework.GUI.Steuerelemente.NcButton(this.components);
			this.SuspendLayout();
			// 
			// cbxEmailKonten
			// 
			this.cbxEmailKonten.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbxEmailKonten.EnumTyp = null;
			this.cbxEmailKonten.FormattingEnabled = true;
			this.cbxEmailKonten.Location = new System.Drawing.Point(0, 1);
			this.cbxEmailKonten.Name = "cbxEmailKonten";
			this.cbxEmailKonten.Size = new System.Drawing.Size(180, 21);
			this.cbxEmailKonten.TabIndex = 0;
			// 
			// btnKonfigurator
			// 
			this.btnKonfigurator.Location = new System.Drawing.Point(186, 0);
			this.btnKonfigurator.Name = "btnKonfigurator";
			this.btnKonfigurator.Size = new System.Drawing.Size(30, 23);
			this.btnKonfigurator.TabIndex = 1;
			this.btnKonfigurator.Text = "...";
			this.btnKonfigurator.UseVisualStyleBackColor = true;
			this.btnKonfigurator.Click += new System.EventHandler(this.btnKonfigurator_Click);
			// 
			// NcEmailKontoSelektor
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.btnKonfigurator);
			this.Controls.Add(this.cbxEmailKonten);
			this.Name = "NcEmailKontoSelektor";
			this.Size = new System.Drawing.Size(216, 23);
			this.ResumeLayout(false);
		}

		#endregion
	}
}
