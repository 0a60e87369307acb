/*
 * A WinForms user control that lists e-mail accounts from a model and lets the user create, change
 * or delete one through an edit panel. The control never writes to the model itself. Its buttons
 * raise events carrying an account built from the text boxes, and the list is rebuilt whenever the
 * model raises its change event. A private three-state status decides which controls are enabled
 * and which event the accept button raises. A NexException thrown by a listener is shown in a
 * message box.
 */
using System;
using System.Windows.Forms;
using GalmeVio.Framework.General;
using GalmeVio.Framework.GUI.Steuerelemente;

namespace GalmeVio.Framework.Konfiguratoren.EmailKonfigurator
{
	public class NcEmailKonfiguratorView : UserControl
	{
		/// <summary>
		/// UnSelected locks the edit panel, Neu unlocks the address box for a new account, and
		/// Aendern edits the selected account with its address locked.
		/// </summary>
		private enum NeKonfiguratorStatus
		{
			UnSelected, Neu, Aendern
		}

		#region delegates

		public delegate void NdNeuesEmailKontoAnlegen(NcEmailKonto pEmailKonto);

		public delegate void NdEmailKontoAendern(NcEmailKonto pEmailKonto);

		public delegate void NdEmailKontoLoeschen(NcEmailKonto pEmailKonto);

		#endregion

		#region events

		public event NdNeuesEmailKontoAnlegen NeuesEmailKontoAnlegenEvent;
		public event NdEmailKontoAendern EmailKontoAendernEvent;
		public event NdEmailKontoLoeschen EmailKontoLoeschenEvent;

		#endregion

		#region member

		/// <summary>
		/// Written only by KonfiguratorStatus and read by btnUebernehmen_Click to choose the event;
		/// in UnSelected that click raises nothing.
		/// </summary>
		NeKonfiguratorStatus mAktuellerStatus;
		NcEmailKonfiguratorModel mModel;

		private System.ComponentModel.IContainer components;
		private NcGroupBox gbxEmailKonto;
		private NcButton btnLoeschen;
		private NcButton btnUebernehmen;
		private NcButton btnNeu;
		private NcListBox lbxEmailKonten;
		private NcLabel lbSMTPServer;
		private NcTextBox txtSMTPServer;
		private NcLabel lbEmailAdresse;
		private NcTextBox txtEmailAdresse;
		private NcLabel lbBenutzername;
		private NcTextBox txtBenutzername;
		private NcLabel lbPasswort;
		private NcTextBox txtPasswort;
		private NcButton btnAbbrechen;

		#endregion

		#region constructors

		/// <summary>
		/// InitializeComponent must run first, because the change handler fills the list box and
		/// reads the address text box.
		/// </summary>
		internal NcEmailKonfiguratorView(NcEmailKonfiguratorModel pModel)
		{
			InitializeComponent();
			mModel = pModel;
			mModel.EmailKontenGeandertEvent += new NcEmailKonfiguratorModel.NdEmailKontenGeandert(EmailKontenGeandertEventHandler);
			EmailKontenGeandertEventHandler();
			KonfiguratorStatus(NeKonfiguratorStatus.UnSelected);
		}

		#endregion

		#region methods

		/// <summary>
		/// Refills the list from the model, then reselects the entry whose FromName equals the
		/// address box. After an edit of "a@x" that account is found again and Aendern stays; after
		/// a delete it is gone, so the view falls back to UnSelected.
		/// </summary>
		private void EmailKontenGeandertEventHandler()
		{
			String tAktueller = txtEmailAdresse.Text;

			lbxEmailKonten.Items.Clear();

			if (mModel.EmailKonten.Count > 0)
				lbxEmailKonten.Items.AddRange(mModel.EmailKonten.ToArray());

			NcEmailKonto tZuVerwendenausgang = null;

			if (tAktueller != null)
			{
				foreach (NcEmailKonto tAcc in lbxEmailKonten.Items)
				{
					if (tAcc.FromName == tAktueller)
					{
						tZuVerwendenausgang = tAcc;
						break;
					}
				}
			}

			if (tZuVerwendenausgang != null)
			{
				// Setting SelectedItem fires SelectedIndexChanged, but the address already
				// matches, so the fields are not overwritten.
				lbxEmailKonten.SelectedItem = tZuVerwendenausgang;
				KonfiguratorStatus(NeKonfiguratorStatus.Aendern);
			}
			else
			{
				KonfiguratorStatus(NeKonfiguratorStatus.UnSelected);
			}
		}

		private void lbxEmailKonten_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (lbxEmailKonten.SelectedItem != null)
			{
				NcEmailKonto tEmailKonto = lbxEmailKonten.SelectedItem as NcEmailKonto;

				// Reselecting the account that is already shown leaves the text boxes as typed
				// instead of reloading them from the account.
				if (tEmailKonto.FromName != txtEmailAdresse.Text)
				{
					txtEmailAdresse.Text = tEmailKonto.FromName;
					txtSMTPServer.Text = tEmailKonto.SmtpServer;
					txtBenutzername.Text = tEmailKonto.BenutzerName;
					txtPasswort.Text = tEmailKonto.Passwort;
					KonfiguratorStatus(NeKonfiguratorStatus.Aendern);
				}
			}
		}

		private void btnNeu_Click(object sender, EventArgs e)
		{
			// With the selection cleared, SelectedIndexChanged sees null and leaves the fields
			// alone before they are emptied.
			lbxEmailKonten.SelectedItem = null;
			EingabeFelderLeeren();
			KonfiguratorStatus(NeKonfiguratorStatus.Neu);
		}

		private void EingabeFelderLeeren()
		{
			txtEmailAdresse.Text = "";
			txtSMTPServer.Text = "";
			txtBenutzername.Text = "";
			txtPasswort.Text = "";
		}


		private void btnLoeschen_Click(object sender, EventArgs e)
		{
			if (lbxEmailKonten.SelectedIndex >= 0)
			{
				try
				{
					// The status reset and field clearing run only if no listener threw; on a
					// NexException the form keeps its contents.
					EmailKontoLoeschenEvent(lbxEmailKonten.SelectedItem as NcEmailKonto);
					KonfiguratorStatus(NeKonfiguratorStatus.UnSelected);
					EingabeFelderLeeren();
				}
				catch (General.Exceptions.NexException ex)
				{
					MessageBox.Show(ex.Message);
				}
			}
		}

		private void btnUebernehmen_Click(object sender, EventArgs e)
		{
			if (String.IsNullOrEmpty(txtEmailAdresse.Text))
			{
				MessageBox.Show("Keine Emailadresse angegeben!", "Emailadresse fehlt", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}

			// A fresh account is built from the text boxes rather than the selected item. In
			// Aendern the address box is disabled, so FromName still carries the selected
			// account's address.
			NcEmailKonto eEmailKonto = new NcEmailKonto();

			eEmailKonto.FromName = txtEmailAdresse.Text;
			eEmailKonto.SmtpServer = txtSMTPServer.Text;
			eEmailKonto.BenutzerName = txtBenutzername.Text;
			eEmailKonto.Passwort = txtPasswort.Text;

			try
			{
				switch (mAktuellerStatus)
				{
					case NeKonfiguratorStatus.Neu :
						NeuesEmailKontoAnlegenEvent(eEmailKonto);
						break;
					case NeKonfiguratorStatus.Aendern :
						EmailKontoAendernEvent(eEmailKonto);
						break;
				}
			}
			catch (General.Exceptions.NexException ex)
			{
				MessageBox.Show(ex.Message);
			}
		}

		private void btnAbbrechen_Click(object sender, EventArgs e)
		{
			EingabeFelderLeeren();
			KonfiguratorStatus(NeKonfiguratorStatus.UnSelected);
		}

		/// <summary>
		/// Each case sets every button and the panel, so the result does not depend on the previous
		/// status; only Aendern keeps the list selection.
		/// </summary>
		private void KonfiguratorStatus(NeKonfiguratorStatus pStatus)
		{
			switch (pStatus)
			{
				case NeKonfiguratorStatus.UnSelected :
					lbxEmailKonten.SelectedItem = null;
					gbxEmailKonto.Enabled = false;
					btnUebernehmen.Enabled = false;
					btnAbbrechen.Enabled = false;
					btnLoeschen.Enabled = false;
					btnNeu.Enabled = true;
					txtEmailAdresse.Enabled = false;
					break;
				case NeKonfiguratorStatus.Aendern :
					gbxEmailKonto.Enabled = true;
					btnUebernehmen.Enabled = true;
					btnAbbrechen.Enabled = true;
					btnLoeschen.Enabled = true;
					btnNeu.Enabled = true;
					txtEmailAdresse.Enabled = false;
					break;
				case NeKonfiguratorStatus.Neu :
					lbxEmailKonten.SelectedItem = null;
					gbxEmailKonto.Enabled = true;
					btnUebernehmen.Enabled = true;
					btnAbbrechen.Enabled = true;
					btnLoeschen.Enabled = false;
					btnNeu.Enabled = false;
					txtEmailAdresse.Enabled = true;
					txtEmailAdresse.Focus();
					break;
			}

			mAktuellerStatus = pStatus;
		}

		/// <summary>
		/// Disposing the container also disposes every Nc control that was constructed with it.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#endregion

		#region designer

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.btnAbbrechen = new NcButton(this.components);
			this.btnLoeschen = new NcButton(this.components);
			this.btnUebernehmen = new NcButton(this.components);
			this.btnNeu = new NcButton(this.components);
			this.lbxEmailKonten = new NcListBox(this.components);
			this.gbxEmailKonto = new NcGroupBox(this.components);
			this.lbPasswort = new NcLabel(this.components);
			this.txtPasswort = new NcTextBox(this.components);
			this.lbBenutzername = new NcLabel(this.components);
			this.txtBenutzername = new NcTextBox(this.components);
			this.txtEmailAdresse = new NcTextBox(this.components);
			this.lbEmailAdresse = new NcLabel(this.components);
			this.lbSMTPServer = new NcLabel(this.components);
			this.txtSMTPServer = new NcTextBox(this.components);
			this.gbxEmailKonto.SuspendLayout();
			this.SuspendLayout();
			// 
			// btnAbbrechen
			// 
			this.btnAbbrechen.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
			this.btnAbbrechen.Location = new System.Drawing.Point(310, 285);
			this.btnAbbrechen.Name = "btnAbbrechen";
			this.btnAbbrechen.Size = new System.Drawing.Size(80, 23);
			this.btnAbbrechen.TabIndex = 3;
			this.btnAbbrechen.Text = "Abbrechen";
			this.btnAbbrechen.UseVisualStyleBackColor = true;
			this.btnAbbrechen.Click += new System.EventHandler(this.btnAbbrechen_Click);
			// 
			// btnLoeschen
			// 
			this.btnLoeschen.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
			this.btnLoeschen.Location = new System.Drawing.Point(98, 285);
			this.btnLoeschen.Name = "btnLoeschen";
			this.btnLoeschen.Size = new System.Drawing.Size(80, 23);
			this.btnLoeschen.TabIndex = 5;
			this.btnLoeschen.Text = "Löschen";
			this.btnLoeschen.UseVisualStyleBackColor = true;
			this.btnLoeschen.Click += new System.EventHandler(this.btnLoeschen_Click);
			// 
			// btnUebernehmen
			// 
			this.btnUebernehmen.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
			this.btnUebernehmen.Location = new System.Drawing.Point(224, 285);
			this.btnUebernehmen.Name = "btnUebernehmen";
			this.btnUebernehmen.Size = new System.Drawing.Size(80, 23);
			this.btnUebernehmen.TabIndex = 2;
			this.btnUebernehmen.Text = "Übernehmen";
			this.btnUebernehmen.UseVisualStyleBackColor = true;
			this.btnUebernehmen.Click += new System.EventHandler(this.btnUebernehmen_Click);
			// 
			// btnNeu
			// 
			this.btnNeu.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
			this.btnNeu.Location = new System.Drawing.Point(12, 285);
			this.btnNeu.Name = "btnNeu";
			this.btnNeu.Size = new System.Drawing.Size(80, 23);
			this.btnNeu.TabIndex = 4;
			this.btnNeu.Text = "Neu";
			this.btnNeu.UseVisualStyleBackColor = true;
			this.btnNeu.Click += new System.EventHandler(this.btnNeu_Click);
			// 
			// lbxEmailKonten
			// 
			this.lbxEmailKonten.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left)));
			this.lbxEmailKonten.FormattingEnabled = true;
			this.lbxEmailKonten.Location = new System.Drawing.Point(12, 12);
			this.lbxEmailKonten.MinimumSize = new System.Drawing.Size(378, 100);
			this.lbxEmailKonten.Name = "lbxEmailKonten";
			this.lbxEmailKonten.Size = new System.Drawing.Size(378, 134);
			this.lbxEmailKonten.TabIndex = 0;
			this.lbxEmailKonten.SelectedIndexChanged += new System.EventHandler(this.lbxEmailKonten_SelectedIndexChanged);
			// 
			// gbxEmailKonto
			// 
			this.gbxEmailKonto.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
			this.gbxEmailKonto.Controls.Add(this.lbPasswort);
			this.gbxEmailKonto.Controls.Add(this.txtPasswort);
			this.gbxEmailKonto.Controls.Add(this.lbBenutzername);
			this.gbxEmailKonto.Controls.Add(this.txtBenutzername);
			this.gbxEmailKonto.Controls.Add(this.txtEmailAdresse);
			this.gbxEmailKonto.Controls.Add(this.lbEmailAdresse);
			this.gbxEmailKonto.Controls.Add(this.lbSMTPServer);
			this.gbxEmailKonto.Controls.Add(this.txtSMTPServer);
			this.gbxEmailKonto.Location = new System.Drawing.Point(12, 152);
			this.gbxEmailKonto.Name = "gbxEmailKonto";
			this.gbxEmailKonto.Size = new System.Drawing.Size(378, 127);
			this.gbxEmailKonto.TabIndex = 1;
			this.gbxEmailKonto.TabStop = false;
			this.gbxEmailKonto.Text = "Emailkonto";
			// 
			// lbPasswort
			// 
			this.lbPasswort.AutoSize = true;
			this.lbPasswort.Location = new System.Drawing.Point(6, 100);
			this.lbPasswort.Name = "lbPasswort";
			this.lbPasswort.Size = new System.Drawing.Size(53, 13);
			this.lbPasswort.TabIndex = 7;
			this.lbPasswort.Text = "Passwort:";
			// 
			// txtPasswort
			// 
			this.txtPasswort.Location = new System.Drawing.Point(157, 97);
			this.txtPasswort.Name = "txtPasswort";
			this.txtPasswort.PasswordChar = '*';
			this.txtPasswort.Size = new System.Drawing.Size(211, 20);
			this.txtPasswort.TabIndex = 3;
			// 
			// lbBenutzername
			// 
			this.lbBenutzername.AutoSize = true;
			this.lbBenutzername.Location = new System.Drawing.Point(6, 74);
			this.lbBenutzername.Name = "lbBenutzername";
			this.lbBenutzername.Size = new System.Drawing.Size(78, 13);
			this.lbBenutzername.TabIndex = 5;
			this.lbBenutzername.Text = "Benutzername:";
			// 
			// txtBenutzername
			// 
			this.txtBenutzername.Location = new System.Drawing.Point(157, 71);
			this.txtBenutzername.Name = "txtBenutzername";
			this.txtBenutzername.Size = new System.Drawing.Size(211, 20);
			this.txtBenutzername.TabIndex = 2;
			// 
			// txtEmailAdresse
			// 
			this.txtEmailAdresse.Location = new System.Drawing.Point(157, 19);
			this.txtEmailAdresse.Name = "txtEmailAdresse";
			this.txtEmailAdresse.Size = new System.Drawing.Size(211, 20);
			this.txtEmailAdresse.TabIndex = 0;
			// 
			// lbEmailAdresse
			// 
			this.lbEmailAdresse.AutoSize = true;
			this.lbEmailAdresse.Location = new System.Drawing.Point(6, 22);
			this.lbEmailAdresse.Name = "lbEmailAdresse";
			this.lbEmailAdresse.Size = new System.Drawing.Size(72, 13);
			this.lbEmailAdresse.TabIndex = 2;
			this.lbEmailAdresse.Text = "Emailadresse:";
			// 
			// lbSMTPServer
			// 
			this.lbSMTPServer.AutoSize = true;
			this.lbSMTPServer.Location = new System.Drawing.Point(6, 48);
			this.lbSMTPServer.Name = "lbSMTPServer";
			this.lbSMTPServer.Size = new System.Drawing.Size(145, 13);
			this.lbSMTPServer.TabIndex = 1;
			this.lbSMTPServer.Text = "Postausgangsserver (SMTP):";
			// 
			// txtSMTPServer
			// 
			this.txtSMTPServer.Location = new System.Drawing.Point(157, 45);
			this.txtSMTPServer.Name = "txtSMTPServer";
			this.txtSMTPServer.Size = new System.Drawing.Size(211, 20);
			this.txtSMTPServer.TabIndex = 1;
			// 
			// NcEmailKonfiguratorView
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.AutoScroll = true;
			this.AutoSize = true;
			this.Controls.Add(this.btnAbbrechen);
			this.Controls.Add(this.btnLoeschen);
			this.Controls.Add(this.btnUebernehmen);
			this.Controls.Add(this.btnNeu);
			this.Controls.Add(this.lbxEmailKonten);
			this.Controls.Add(this.gbxEmailKonto);
			this.Name = "NcEmailKonfiguratorView";
			this.Size = new System.Drawing.Size(401, 314);
			this.gbxEmailKonto.ResumeLayout(false);
			this.gbxEmailKonto.PerformLayout();
			this.ResumeLayout(false);
		}

		#endregion
	}
}
