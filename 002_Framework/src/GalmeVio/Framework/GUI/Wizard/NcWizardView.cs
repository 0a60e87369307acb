/*
 * Shows a modal wizard whose pages are controls held by the model in a map from state name to
 * page. The left icon list has one entry per state with a status icon, and the group box shows the
 * current page. The buttons do not change pages themselves: each one passes the current page's
 * GetDaten() result to the delegate that has been assigned to it. A page change reaches the view
 * through the model's WizardZustandWechselnEvent, which swaps the page in. Initialisieren must
 * fill the list before any switch, because switching looks up list entries by state name, and
 * ShowLockedDialog blocks until the model's WizardBeenden closes the form.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using GalmeVio.Common.Filter;
using GalmeVio.Framework.GUI.Steuerelemente.IconListe;
using GalmeVio.Framework.GUI.WizardNeu;
using GalmeVio.Framework.Ressourcen;
using GalmeVio.Common.Framework.GUI;
using GalmeVio.Framework.GUI.Steuerelemente;

namespace GalmeVio.Framework.GUI.Wizard
{
	public class NcWizardView : Form
	{
		/// <summary>
		/// Receives the object that the current page returns from GetDaten().
		/// </summary>
		public delegate void NdWizardButtonClick(object pDaten);
		/// <summary>
		/// Receives the name of the state picked in the left list.
		/// </summary>
		public delegate void NdWizardZustandWechselnClick(string pWizardZustandNeu);

		/// <summary>
		/// Supplies the map of states to pages and the current, first and last state, and raises
		/// the change, refusal and end events that the constructor subscribes to.
		/// </summary>
		protected NcWizardModel mModel;
		/// <summary>
		/// These are public delegate fields, so any caller may assign or invoke them; while one is
		/// null, its button does nothing.
		/// </summary>
		public NdWizardButtonClick WeiterButtonClickEvent;
		public NdWizardButtonClick ZurueckButtonClickEvent;
		public NdWizardButtonClick AbbrechenButtonClickEvent;
		public NdWizardButtonClick FertigstellenButtonClickEvent;
		public NdWizardZustandWechselnClick WizardZustandWechselnEvent;

		/// <summary>
		/// True shows the left state list; the value is the inverse of Panel1Collapsed.
		/// </summary>
		[Browsable(true)]
		public bool MenueAnzeigen
		{
			get
			{
				try
				{
					return !this.scMenueEinstellungen.Panel1Collapsed;
				}
				catch (Exception)
				{
					throw;
				}
			}
			set
			{
				try
				{
					this.scMenueEinstellungen.Panel1Collapsed = !value;
				}
				catch (Exception)
				{
					throw;
				}
			}
		}

		private string mTitel;

		/// <summary>
		/// Initialisieren copies this value into the window caption, so a change made afterwards
		/// does not show until Initialisieren runs again.
		/// </summary>
		public string Titel
		{
			get
			{
				try
				{
					return this.mTitel;
				}
				catch (Exception)
				{
					throw;
				}
			}
			protected set
			{
				try
				{
					this.mTitel = value;
				}
				catch (Exception)
				{
					throw;
				}
			}
		}

		/// <summary>
		/// The icon is set after InitializeComponent so that it replaces the designer's default.
		/// </summary>
		public NcWizardView(NcWizardModel pModel)
		{
			try
			{
				this.InitializeComponent();

				this.Icon = Bilder.OscWare32x32;

				this.mModel = pModel;
				this.mModel.WizardZustandWechselnEvent += WizardZustandWechselnEventHaendler;
				this.mModel.WizardZustandKonnteNichtGewechseltWerdenEvent += WizardZustandKonnteNichtGeandertWerdenEventHaendler;
				this.mModel.WizardBeenden += WizardBeendenEventHanlder;
			}
			catch (Exception)
			{
				throw;
			}
		}

		#region OnClick Event Handler

		/// <summary>
		/// The click only hands the page data to the subscriber and leaves navigation to it;
		/// nothing happens when there is no subscriber or the current state has no page.
		/// </summary>
		private void btnWeiter_Click(object sender, EventArgs e)
		{
			try
			{
				if (this.WeiterButtonClickEvent != null &&
					this.mModel.WizardZustaendeMitViews.ContainsKey(this.mModel.AktuellerWizardZustand))
				{
					this.WeiterButtonClickEvent(this.mModel.WizardZustaendeMitViews[this.mModel.AktuellerWizardZustand].GetDaten());
				}
			}
			catch (Exception)
			{
				throw;
			}
		}

		private void btnZurueck_Click(object sender, EventArgs e)
		{
			try
			{
				if (this.ZurueckButtonClickEvent != null &&
					this.mModel.WizardZustaendeMitViews.ContainsKey(this.mModel.AktuellerWizardZustand))
				{
					this.ZurueckButtonClickEvent(this.mModel.WizardZustaendeMitViews[this.mModel.AktuellerWizardZustand].GetDaten());
				}
			}
			catch (Exception)
			{
				throw;
			}
		}

		private void btnAbbrechen_Click(object sender, EventArgs e)
		{
			try
			{
				if (this.AbbrechenButtonClickEvent != null &&
					this.mModel.WizardZustaendeMitViews.ContainsKey(this.mModel.AktuellerWizardZustand))
				{
					this.AbbrechenButtonClickEvent(this.mModel.WizardZustaendeMitViews[this.mModel.AktuellerWizardZustand].GetDaten());
				}
			}
			catch (Exception)
			{
				throw;
			}
		}

		/// <summary>
		/// Same pattern as Weiter: the subscriber decides whether the wizard ends, and the model
		/// then signals this through WizardBeenden.
		/// </summary>
		private void btnFertigstellen_Click(object sender, EventArgs e)
		{
			try
			{
				if (this.FertigstellenButtonClickEvent != null &&
					this.mModel.WizardZustaendeMitViews.ContainsKey(this.mModel.AktuellerWizardZustand))
				{
					this.FertigstellenButtonClickEvent(this.mModel.WizardZustaendeMitViews[this.mModel.AktuellerWizardZustand].GetDaten());
				}
			}
			catch (Exception)
			{
				throw;
			}
		}
		#endregion

		#region Wizard Control Event Handler

		/// <summary>
		/// Example: with states A, B and C, A first and C last, a switch to C enables Zurück and
		/// disables Weiter; WizardZustandWechseln then applies the same rule again and saves the
		/// page being left.
		/// </summary>
		private void WizardZustandWechselnEventHaendler(string pNeuerWizardZustand)
		{
			try
			{
				if (pNeuerWizardZustand.Equals(this.mModel.ErsterWizardZustand))
				{
					this.btnZurueck.Enabled = false;
				}
				else
				{
					this.btnZurueck.Enabled = true;
				}

				if (pNeuerWizardZustand.Equals(this.mModel.LetzterWizardZustand))
				{
					this.btnWeiter.Enabled = false;
				}
				else
				{
					this.btnWeiter.Enabled = true;
				}

				this.WizardZustandWechseln(pNeuerWizardZustand, true);
			}
			catch (Exception)
			{
				throw;
			}
		}

		/// <summary>
		/// An empty hint means the refusal is silent; otherwise an error box is shown with the
		/// model's title.
		/// </summary>
		private void WizardZustandKonnteNichtGeandertWerdenEventHaendler(string pHinweis, string pTitel)
		{
			try
			{
				if (!string.IsNullOrEmpty(pHinweis))
				{
					MessageBox.Show(pHinweis, pTitel, MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}
			catch (Exception)
			{
				throw;
			}
		}

		/// <summary>
		/// Removing the page first detaches it from the form, so disposing the form does not
		/// dispose the model's page; Fertigstellen maps to OK and any other result to Abort.
		/// </summary>
		private void WizardBeendenEventHanlder(NeWizardErgebnis pErgebnis)
		{
			try
			{
				this.gbxEinstellungen.Controls.Clear();

				if (pErgebnis == NeWizardErgebnis.Fertigstellen)
				{
					this.DialogResult = DialogResult.OK;
				}
				else
				{
					this.DialogResult = DialogResult.Abort;
				}
				this.Close();
			}
			catch (Exception)
			{
				throw;
			}
		}
		#endregion

		#region Methoden
		/// <summary>
		/// A null or unknown state is ignored. The code treats Controls[0] of the group box as the
		/// single current page, and the order is: notify the old page, refresh its icon, remove it,
		/// notify the new page, show it, update the buttons and select the list entry.
		/// </summary>
		public virtual void WizardZustandWechseln(string pNeuerWizardZustand, bool pBeimVerlassenSpeichern)
		{
			try
			{
				if (pNeuerWizardZustand != null &&
					this.mModel.WizardZustaendeMitViews.ContainsKey(pNeuerWizardZustand))
				{
					// ShowLockedDialog passes false, so the first display does not trigger
					// BeforeControlVerlassen on a page that is already there.
					if (pBeimVerlassenSpeichern &&
						this.gbxEinstellungen.Controls.Count > 0 &&
						this.gbxEinstellungen.Controls[0] is NiBenachrichtigungsControl)
					{
						(this.gbxEinstellungen.Controls[0] as NiBenachrichtigungsControl).BeforeControlVerlassen();
					}

					// The status of the page being left may have changed while it was edited, so
					// its list icon is refreshed before the page is removed.
					if (this.gbxEinstellungen.Controls.Count > 0 &&
						this.gbxEinstellungen.Controls[0] is NiWizardDataView)
					{
						//Menue Eintrag Icon aktuallisieren
						NcListenEintrag tmpListenEintrag = this.lstWizardZustaendeListe.Eintraege[(this.gbxEinstellungen.Controls[0] as NiWizardDataView).WizardZustandName];
						this.MenueEintragAktuallisieren(this.gbxEinstellungen.Controls[0] as NiWizardDataView, tmpListenEintrag);
					}

					#region Control verstauen

					// On the cross-thread path only Controls[0] is removed, and this happens on
					// the page's own thread; on the normal path Clear removes everything.
					if (this.gbxEinstellungen.Controls.Count > 0 &&
						this.gbxEinstellungen.Controls[0].InvokeRequired)
					{
						this.gbxEinstellungen.Controls[0].Invoke((MethodInvoker) delegate()
						                                                         {
                                                                                     gbxEinstellungen.Controls.Remove(gbxEinstellungen.Controls[0]);
						                                                         });
					}
					else
					{
						this.gbxEinstellungen.Controls.Clear();
					}
					#endregion

					//Control holen und anzeigen
					Control tmpControl = this.mModel.WizardZustaendeMitViews[pNeuerWizardZustand] as Control;
					// The page is told it is shown before it is added to the group box.
					if (tmpControl is NiBenachrichtigungsControl)
					{
						(tmpControl as NiBenachrichtigungsControl).OnControlAngezeigt();
					}

					//Beschreibung anzeigen
					if (tmpControl is NiWizardDataView &&
						!string.IsNullOrEmpty((tmpControl as NiWizardDataView).Beschreibung))
					{
						txtBeschreibung.Text = (tmpControl as NiWizardDataView).Beschreibung;
						txtBeschreibung.Visible = true;
					}
					else
					{
						txtBeschreibung.Text = string.Empty;
						txtBeschreibung.Visible = false;
					}

					//Seite der Modulliste anzeigen
					tmpControl.Dock = DockStyle.Fill;

					#region Control zufügen
					if (tmpControl.InvokeRequired)
					{
						tmpControl.Invoke((MethodInvoker)delegate()
						{
							this.gbxEinstellungen.Controls.Add(tmpControl);
						});
					}
					else
					{
						this.gbxEinstellungen.Controls.Add(tmpControl);
					}
					#endregion

					//Button Weiter/Zurueck disablen/enablen
					if (pNeuerWizardZustand.Equals(this.mModel.ErsterWizardZustand))
					{
						this.btnZurueck.Enabled = false;
					}
					else
					{
						this.btnZurueck.Enabled = true;
					}
					if (pNeuerWizardZustand.Equals(this.mModel.LetzterWizardZustand))
					{
						this.btnWeiter.Enabled = false;
					}
					else
					{
						this.btnWeiter.Enabled = true;
					}

					//Liste Eintag selektieren
					this.lstWizardZustaendeListe.ListenEintragSelektieren(this.lstWizardZustaendeListe.Eintraege[pNeuerWizardZustand.ToString()], false);
				}
			}
			catch (Exception)
			{
				throw;
			}
		}

		/// <summary>
		/// Refreshes one list icon after a page's status has changed; it does nothing for an empty
		/// or unknown state, a null page or a state without a list entry.
		/// </summary>
		public virtual void WizardZustandGeandert(string pWizardZustand)
		{
			try
			{
				if (!string.IsNullOrEmpty(pWizardZustand) &&
					this.mModel.WizardZustaendeMitViews.ContainsKey(pWizardZustand) &&
					this.mModel.WizardZustaendeMitViews[pWizardZustand] != null &&
					this.lstWizardZustaendeListe.Eintraege.ContainsKey(pWizardZustand))
				{
					NcListenEintrag tmpListenEintrag = this.lstWizardZustaendeListe.Eintraege[pWizardZustand];
					this.MenueEintragAktuallisieren(this.mModel.WizardZustaendeMitViews[pWizardZustand], tmpListenEintrag);
				}
			}
			catch (Exception)
			{
				throw;
			}
		}

		/// <summary>
		/// Both collections are cleared first, so a repeated call rebuilds the list instead of
		/// adding duplicates.
		/// </summary>
		public void Initialisieren()
		{
			try
			{
				this.lstWizardZustaendeListe.Eintraege.Clear();
				this.lstWizardZustaendeListe.Elemente.Clear();


				//Bild Element
				NcListenEintragElement tmpIconElement = new NcListenEintragElement("Icon");
				tmpIconElement.Typ = NeElementTypen.Bild;
				tmpIconElement.AutoSize = true;
				this.lstWizardZustaendeListe.Elemente.Add(tmpIconElement);

				//Text Element
				tmpIconElement = new NcListenEintragElement("Text");
				tmpIconElement.Typ = NeElementTypen.Text;
				tmpIconElement.AutoSize = false;
				this.lstWizardZustaendeListe.Elemente.Add(tmpIconElement);


				// This is a plain copy of the model's map with no ordering applied, so entries
				// appear in the order the model's dictionary enumerates.
				Dictionary<string, NiWizardDataView> tmpSortierteFilterEinstellungen =
					(from tmpFilterEinstellung in this.mModel.WizardZustaendeMitViews
					 select tmpFilterEinstellung).ToDictionary(tmpKey => tmpKey.Key, tmpValue => tmpValue.Value);


				NcListenEintrag tmpListenEintrag;
				foreach (var tmpDictEintrag in tmpSortierteFilterEinstellungen)
				{
					tmpListenEintrag = this.lstWizardZustaendeListe.NeuerListenEintrag(tmpDictEintrag.Key);
					tmpListenEintrag.Elemente["Text"].Value = tmpDictEintrag.Value.Bezeichnung;
					// A click only raises WizardZustandWechselnEvent; the view changes page once
					// the model answers with its change event.
					tmpListenEintrag.OnClickListenEintragEvent += this.ListenEintragOnClickListenEintragEventHandler;

					//Menue Eintrag Icon aktuallisieren
					this.MenueEintragAktuallisieren(tmpDictEintrag.Value, tmpListenEintrag);

					//den Menünamen dem Control hinzufügen
					this.lstWizardZustaendeListe.Eintraege.Add(tmpDictEintrag.Key, tmpListenEintrag);
				}

				//den Menünamen auf den Titelleisten setzen
				this.Text = this.Titel;
			}
			catch (Exception)
			{
				throw;
			}
		}

		/// <summary>
		/// A null Status shows Sanduhr24x24, while Unbekannt, Warnung and Ok map to Kreuz24x24,
		/// Ausrufezeichen24x24 and Haken24x24; any other value leaves the icon unchanged.
		/// </summary>
		private void MenueEintragAktuallisieren(NiWizardDataView pFilterEinstellung, NcListenEintrag pEintrag)
		{
			try
			{
				if (!pFilterEinstellung.Status.HasValue)
				{
					pEintrag.Elemente["Icon"].Value = Bilder.Sanduhr24x24;
				}
				else
				{
					switch (pFilterEinstellung.Status)
					{
						case NeEinstellungenStatus.Unbekannt:
							pEintrag.Elemente["Icon"].Value = Bilder.Kreuz24x24;
							break;
						case NeEinstellungenStatus.Warnung:
							pEintrag.Elemente["Icon"].Value = Bilder.Ausrufezeichen24x24;
							break;
						case NeEinstellungenStatus.Ok:
							pEintrag.Elemente["Icon"].Value = Bilder.Haken24x24;
							break;
					}
				}
			}
			catch (Exception)
			{
				throw;
			}
		}

		/// <summary>
		/// Only the newly clicked entry's Name is passed on; the previous entry is ignored.
		/// </summary>
		private void ListenEintragOnClickListenEintragEventHandler(NcListenEintrag pListenEintragNeu, NcListenEintrag pListenEintragAlt)
		{
			try
			{
				if (this.WizardZustandWechselnEvent != null)
				{
					this.WizardZustandWechselnEvent(pListenEintragNeu.Name);
				}
			}
			catch (Exception)
			{
				throw;
			}
		}

		/// <summary>
		/// Shows the current state's page without calling BeforeControlVerlassen, then blocks. Any
		/// result other than OK, including closing through the title bar, returns Abbrechen.
		/// </summary>
		public NeWizardErgebnis ShowLockedDialog()
		{
			try
			{
				this.WizardZustandWechseln(this.mModel.AktuellerWizardZustand, false);

				DialogResult tmpErgebnis = DialogResult.None;

				tmpErgebnis = this.ShowDialog();

				if (tmpErgebnis == DialogResult.OK)
				{
					return NeWizardErgebnis.Fertigstellen;
				}
				else
				{
					return NeWizardErgebnis.Abbrechen;
				}
			}

			catch (Exception)
			{
				throw;
			}
		}

		#endregion

		#region IDisposable Member

		/// <summary>
		/// Disposes the designer container, then the form and its child controls.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			try
			{
				if (disposing && this.components != null)
				{
					this.components.Dispose();
				}
				base.Dispose(disposing);
			}
			catch (Exception)
			{
				throw;
			}
		}

		#endregion

		#region Windows Form-Designer generierter Code

		/// <summary>
		/// Erforderliche Methode für die Designerunterstützung.
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
			this.btnFertigstellen = new System.Windows.Forms.Button();
			this.btnZurueck = new System.Windows.Forms.Button();
			this.btnAbbrechen = new System.Windows.Forms.Button();
			this.btnWeiter = new System.Windows.Forms.Button();
			this.scMenueEinstellungen = new GalmeVio.Framework.GUI.Steuerelemente.NcSplitContainer(this.components);
			this.lstWizardZustaendeListe = new GalmeVio.Framework.GUI.Steuerelemente.IconListe.NcIconListe();
			this.pnlEinstellungen = new GalmeVio.Framework.GUI.Steuerelemente.NcPanel(this.components);
			this.scEinstellungenBeschreibung = new GalmeVio.Framework.GUI.Steuerelemente.NcSplitContainer(this.components);
			this.gbxEinstellungen = new GalmeVio.Framework.GUI.Steuerelemente.NcGroupBox(this.components);
			this.gbxBeschreibung = new GalmeVio.Framework.GUI.Steuerelemente.NcGroupBox(this.components);
			this.txtBeschreibung = new GalmeVio.Framework.GUI.Steuerelemente.NcTextBox(this.components);
			this.scMenueEinstellungen.Panel1.SuspendLayout();
			this.scMenueEinstellungen.Panel2.SuspendLayout();
			this.scMenueEinstellungen.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.lstWizardZustaendeListe)).BeginInit();
			this.pnlEinstellungen.SuspendLayout();
			this.scEinstellungenBeschreibung.Panel1.SuspendLayout();
			this.scEinstellungenBeschreibung.Panel2.SuspendLayout();
			this.scEinstellungenBeschreibung.SuspendLayout();
			this.gbxBeschreibung.SuspendLayout();
			this.SuspendLayout();
			// 
			// btnFertigstellen
			// 
			this.btnFertigstellen.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnFertigstellen.Location = new System.Drawing.Point(818, 416);
			this.btnFertigstellen.Name = "btnFertigstellen";
			this.btnFertigstellen.Size = new System.Drawing.Size(85, 23);
			this.btnFertigstellen.TabIndex = 3;
			this.btnFertigstellen.Text = "Fertigstellen";
			this.btnFertigstellen.UseVisualStyleBackColor = true;
			this.btnFertigstellen.Click += new System.EventHandler(this.btnFertigstellen_Click);
			// 
			// btnZurueck
			// 
			this.btnZurueck.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnZurueck.Location = new System.Drawing.Point(600, 416);
			this.btnZurueck.Name = "btnZurueck";
			this.btnZurueck.Size = new System.Drawing.Size(85, 23);
			this.btnZurueck.TabIndex = 2;
			this.btnZurueck.Text = "< Zurück";
			this.btnZurueck.UseVisualStyleBackColor = true;
			this.btnZurueck.Click += new System.EventHandler(this.btnZurueck_Click);
			// 
			// btnAbbrechen
			// 
			this.btnAbbrechen.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnAbbrechen.Location = new System.Drawing.Point(909, 416);
			this.btnAbbrechen.Name = "btnAbbrechen";
			this.btnAbbrechen.Size = new System.Drawing.Size(85, 23);
			this.btnAbbrechen.TabIndex = 0;
			this.btnAbbrechen.Text = "Abbrechen";
			this.btnAbbrechen.UseVisualStyleBackColor = true;
			this.btnAbbrechen.Click += new System.EventHandler(this.btnAbbrechen_Click);
			// 
			// btnWeiter
			// 
			this.btnWeiter.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnWeiter.Location = new System.Drawing.Point(691, 416);
			this.btnWeiter.Name = "btnWeiter";
			this.btnWeiter.Size = new System.Drawing.Size(85, 23);
			this.btnWeiter.TabIndex = 1;
			this.btnWeiter.Text = "Weiter >";
			this.btnWeiter.UseVisualStyleBackColor = true;
			this.btnWeiter.Click += new System.EventHandler(this.btnWeiter_Click);
			// 
			// scMenueEinstellungen
			// 
			this.scMenueEinstellungen.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.scMenueEinstellungen.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
			this.scMenueEinstellungen.Location = new System.Drawing.Point(0, 0);
			this.scMenueEinstellungen.Name = "scMenueEinstellungen";
			// 
			// scMenueEinstellungen.Panel1
			// 
			this.scMenueEinstellungen.Panel1.Controls.Add(this.lstWizardZustaendeListe);
			// 
			// scMenueEinstellungen.Panel2
			// 
			this.scMenueEinstellungen.Panel2.Controls.Add(this.pnlEinstellungen);
			this.scMenueEinstellungen.Size = new System.Drawing.Size(1003, 410);
			this.scMenueEinstellungen.SplitterDistance = 241;
			this.scMenueEinstellungen.SplitterVerhaeltnis = GalmeVio.Framework.GUI.Steuerelemente.NcSplitContainer.NeSplitterVerhaeltnis.ZweiDrittelEinDrittel;
			this.scMenueEinstellungen.SplitterVerhaeltnisVerwenden = false;
			this.scMenueEinstellungen.TabIndex = 46;
			// 
			// lstWizardZustaendeListe
			// 
			this.lstWizardZustaendeListe.AllowUserToAddRows = false;
			this.lstWizardZustaendeListe.AllowUserToDeleteRows = false;
			this.lstWizardZustaendeListe.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.lstWizardZustaendeListe.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
			this.lstWizardZustaendeListe.BackgroundColor = System.Drawing.SystemColors.Control;
			this.lstWizardZustaendeListe.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
			this.lstWizardZustaendeListe.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.lstWizardZustaendeListe.ColumnHeadersVisible = false;
			dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
			dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
			dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
			this.lstWizardZustaendeListe.DefaultCellStyle = dataGridViewCellStyle2;
			this.lstWizardZustaendeListe.Location = new System.Drawing.Point(8, 9);
			this.lstWizardZustaendeListe.MultiSelect = false;
			this.lstWizardZustaendeListe.Name = "lstWizardZustaendeListe";
			this.lstWizardZustaendeListe.ReadOnly = true;
			this.lstWizardZustaendeListe.RowHeadersVisible = false;
			this.lstWizardZustaendeListe.RowTemplate.DefaultCellStyle.SelectionBackColor = System.Drawing.SystemColors.MenuHighlight;
			this.lstWizardZustaendeListe.RowTemplate.DefaultCellStyle.SelectionForeColor = System.Drawing.SystemColors.MenuText;
			this.lstWizardZustaendeListe.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.lstWizardZustaendeListe.Size = new System.Drawing.Size(233, 396);
			this.lstWizardZustaendeListe.SpaltenUeberschriftenAnzeigen = false;
			this.lstWizardZustaendeListe.TabIndex = 45;
			// 
			// pnlEinstellungen
			// 
			this.pnlEinstellungen.Controls.Add(this.scEinstellungenBeschreibung);
			this.pnlEinstellungen.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlEinstellungen.Location = new System.Drawing.Point(0, 0);
			this.pnlEinstellungen.Name = "pnlEinstellungen";
			this.pnlEinstellungen.Size = new System.Drawing.Size(758, 410);
			this.pnlEinstellungen.TabIndex = 46;
			// 
			// scEinstellungenBeschreibung
			// 
			this.scEinstellungenBeschreibung.Dock = System.Windows.Forms.DockStyle.Fill;
			this.scEinstellungenBeschreibung.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
			this.scEinstellungenBeschreibung.Location = new System.Drawing.Point(0, 0);
			this.scEinstellungenBeschreibung.Name = "scEinstellungenBeschreibung";
			// 
			// scEinstellungenBeschreibung.Panel1
			// 
			this.scEinstellungenBeschreibung.Panel1.Controls.Add(this.gbxEinstellungen);
			// 
			// scEinstellungenBeschreibung.Panel2
			// 
			this.scEinstellungenBeschreibung.Panel2.Controls.Add(this.gbxBeschreibung);
			this.scEinstellungenBeschreibung.Size = new System.Drawing.Size(758, 410);
			this.scEinstellungenBeschreibung.SplitterDistance = 561;
			this.scEinstellungenBeschreibung.SplitterVerhaeltnis = GalmeVio.Framework.GUI.Steuerelemente.NcSplitContainer.NeSplitterVerhaeltnis.ZweiDrittelEinDrittel;
			this.scEinstellungenBeschreibung.SplitterVerhaeltnisVerwenden = false;
			this.scEinstellungenBeschreibung.TabIndex = 46;
			// 
			// gbxEinstellungen
			// 
			this.gbxEinstellungen.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.gbxEinstellungen.Location = new System.Drawing.Point(1, 3);
			this.gbxEinstellungen.Name = "gbxEinstellungen";
			this.gbxEinstellungen.Size = new System.Drawing.Size(560, 402);
			this.gbxEinstellungen.TabIndex = 47;
			this.gbxEinstellungen.TabStop = false;
			this.gbxEinstellungen.Text = "Einstellungen";
			// 
			// gbxBeschreibung
			// 
			this.gbxBeschreibung.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.gbxBeschreibung.Controls.Add(this.txtBeschreibung);
			this.gbxBeschreibung.Location = new System.Drawing.Point(0, 3);
			this.gbxBeschreibung.Name = "gbxBeschreibung";
			this.gbxBeschreibung.Size = new System.Drawing.Size(184, 402);
			this.gbxBeschreibung.TabIndex = 46;
			this.gbxBeschreibung.TabStop = false;
			this.gbxBeschreibung.Text = "Beschreibung";
			// 
			// txtBeschreibung
			// 
			this.txtBeschreibung.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.txtBeschreibung.BackColor = System.Drawing.SystemColors.Control;
			this.txtBeschreibung.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.txtBeschreibung.Location = new System.Drawing.Point(11, 19);
			this.txtBeschreibung.Multiline = true;
			this.txtBeschreibung.Name = "txtBeschreibung";
			this.txtBeschreibung.Size = new System.Drawing.Size(165, 377);
			this.txtBeschreibung.TabIndex = 45;
			// 
			// NcWizardView
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(1003, 444);
			this.Controls.Add(this.btnFertigstellen);
			this.Controls.Add(this.scMenueEinstellungen);
			this.Controls.Add(this.btnZurueck);
			this.Controls.Add(this.btnAbbrechen);
			this.Controls.Add(this.btnWeiter);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "NcWizardView";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Wizard";
			this.scMenueEinstellungen.Panel1.ResumeLayout(false);
			this.scMenueEinstellungen.Panel2.ResumeLayout(false);
			this.scMenueEinstellungen.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.lstWizardZustaendeListe)).EndInit();
			this.pnlEinstellungen.ResumeLayout(false);
			this.scEinstellungenBeschreibung.Panel1.ResumeLayout(false);
			this.scEinstellungenBeschreibung.Panel2.ResumeLayout(false);
			this.scEinstellungenBeschreibung.ResumeLayout(false);
			this.gbxBeschreibung.ResumeLayout(false);
			this.gbxBeschreibung.PerformLayout();
			this.ResumeLayout(false);

		}

		/// <summary>
		/// Holds the designer-created components that Dispose releases.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private GalmeVio.Framework.GUI.Steuerelemente.NcSplitContainer scMenueEinstellungen;
		private GalmeVio.Framework.GUI.Steuerelemente.IconListe.NcIconListe lstWizardZustaendeListe;
		private GalmeVio.Framework.GUI.Steuerelemente.NcPanel pnlEinstellungen;
		private GalmeVio.Framework.GUI.Steuerelemente.NcSplitContainer scEinstellungenBeschreibung;
		/// <summary>
		/// Hosts exactly one page at a time, the one WizardZustandWechseln last added.
		/// </summary>
		private GalmeVio.Framework.GUI.Steuerelemente.NcGroupBox gbxEinstellungen;
		private GalmeVio.Framework.GUI.Steuerelemente.NcGroupBox gbxBeschreibung;
		private GalmeVio.Framework.GUI.Steuerelemente.NcTextBox txtBeschreibung;
		/// <summary>
		/// These four buttons are wired to the click handlers above; the enabled state of Weiter
		/// and Zurück is managed in code.
		/// </summary>
		private System.Windows.Forms.Button btnFertigstellen;
		private System.Windows.Forms.Button btnZurueck;
		private System.Windows.Forms.Button btnAbbrechen;
		private System.Windows.Forms.Button btnWeiter;

		#endregion
	}
}
