/*
 * A DataGridView that shows an array of transfer objects as a DataTable built by reflection, and
 * hands the original objects back typed. SetTOsAsDataSource keeps each object in mTOs under its
 * ID. It builds columns from the first object's properties, keeps those the Tk returned by
 * MaximalesTKBestimmen marks as Angezeigt, and recurses into inner objects with prefixed column
 * names. It then fills one row per object, optionally adds numbering and checkbox columns, and
 * assigns the table. The DataSourceChanged handler turns the column captions into headers, hides
 * columns captioned "Invisible" and sets read-only per column. The Get methods map a row's ID cell
 * back through mTOs, so the grid must be loaded through SetTOsAsDataSource for them to find
 * anything.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using System.Data;
using GalmeVio.Framework.General;
using GalmeVio.Framework.General.Helper;
using GalmeVio.Framework.General.Attribute;
using GalmeVio.Common.TOs;
using GalmeVio.Common.TKs;
using GalmeVio.Common.Enumerations;
using System.Reflection;
using GalmeVio.Framework.GUI.Steuerelemente;
using GalmeVio.Framework.General.Exceptions;
using GalmeVio.Common.Framework;

namespace GalmeVio.Framework.GUI.Steuerelemente
{
	/// <summary>
	/// Grid state is split between the DataTable in DataSource and mTOs; the two only match after
	/// SetTOsAsDataSource.
	/// </summary>
	public class NcDataGridView : System.Windows.Forms.DataGridView, NiControl
	{
		/// <summary>
		/// Read when building the table, when filtering in GetTOsFromDataSource and by the header
		/// menu; it must be set before SetTOsAsDataSource for the column to exist.
		/// </summary>
		private bool mDatensatzAuswahl = false;
		/// <summary>
		/// Built once in the constructor and shown only on a right-click on the DatensatzAuswahl
		/// header.
		/// </summary>
		private System.Windows.Forms.ContextMenu mContextMenueDatensatzAuswahlHeader = new System.Windows.Forms.ContextMenu();
		/// <summary>
		/// When true, SetTOsAsDataSource adds an auto-increment column at ordinal 0 that counts 1,
		/// 2, 3 in row order.
		/// </summary>
		private bool mNummerierung = false;
		
		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.Description("Legt fest ob eine zusätzliche Spalte mit CheckBoxen eingefügt werden soll, mit der ausgewält werden kann ,welche Datensätze übertragen werden sollen.")]
		[System.ComponentModel.Category("GalmeVio")]
		public bool DatensatzAuswahl {
			set { mDatensatzAuswahl = value;}
			get { return mDatensatzAuswahl;}
		}
		
		[System.ComponentModel.Category("GalmeVio")]
		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.Description("Legt fest ob eine zusätzliche Spalte mit eingefügt werden soll, in der eine Fortlaufende Nummerieung angezeigt wird.")]
		public bool Nummerierung {
			set { mNummerierung = value;}
			get { return mNummerierung;}
		}
		
		//hält sich eine Liste der typisierten Objecte. Als Index dient die ID (long) in der Gridview bzw dem DataSource
		//Sinn: man spart sich mit jedem Objekt in den Gridview zu casten, sondern kann einfach das Quell-Object abfragen
		private Dictionary<long, object> mTOs = new Dictionary<long,object>();
		
		public NcDataGridView() 
		{
			// The grid itself stays editable (ReadOnly false); the DataSourceChanged handler then
			// locks every column except checkbox columns.
			this.AllowUserToAddRows = false;
			this.AllowUserToDeleteRows = false;
			this.AllowUserToResizeRows = false;
			this.AllowUserToResizeColumns = true;
			this.AllowUserToOrderColumns = true;
			this.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.EnableHeadersVisualStyles = false;
			this.MultiSelect = false;
			this.ReadOnly = false;
			this.RowHeadersVisible = false;
			this.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.DataSourceChanged += new System.EventHandler(this.DataGridViewDataSourceChangedEventHandler);
			this.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.DataGridViewColumnHeaderMouseClickEventHandler);
			
			// Item order matters: the click handler treats Index 0 as select-all and any other
			// item as deselect-all.
			System.Windows.Forms.MenuItem MenueDatensatzAlleSelektieren = new MenuItem("Alle aktivieren");
			System.Windows.Forms.MenuItem MenueDatensatzAlleDeSelektieren = new MenuItem("Alle deaktivieren");
			
			MenueDatensatzAlleSelektieren.Click += new EventHandler(this.ContextMenueItemClickEventHandler);
			MenueDatensatzAlleDeSelektieren.Click += new EventHandler(this.ContextMenueItemClickEventHandler);
			
			mContextMenueDatensatzAuswahlHeader.MenuItems.Add(MenueDatensatzAlleSelektieren);
			mContextMenueDatensatzAuswahlHeader.MenuItems.Add(MenueDatensatzAlleDeSelektieren);
			
		}

		/// <summary>
		/// Runs on every DataSource assignment, including the null set at the start of
		/// SetTOsAsDataSource, which returns here at once.
		/// </summary>
		private void DataGridViewDataSourceChangedEventHandler (object sender, System.EventArgs e)
		{
			if (!(this.DataSource is System.Data.DataTable)) {
				return;
			}
			
			System.Data.DataTable DT =(System.Data.DataTable) this.DataSource;
			
			foreach (System.Windows.Forms.DataGridViewColumn DGC in this.Columns) {
				if (DT.Columns.Contains(DGC.Name)) {
					// "Invisible" is the caption marker TabellenSpaltenErzeugen sets for ID and
					// hidden fields; the header text is still copied but the column is hidden.
					if (DT.Columns[DGC.Name].Caption == "Invisible") {
						DGC.Visible = false;
					}
					DGC.HeaderText = DT.Columns[DGC.Name].Caption;
				}

				// Bool columns, including DatensatzAuswahl and any bool property of a TO, stay
				// editable; every other column becomes read-only.
				if (DGC is System.Windows.Forms.DataGridViewCheckBoxColumn) {
					DGC.Width = 45;
					DGC.ReadOnly =false;
					DGC.SortMode = DataGridViewColumnSortMode.Automatic;
					DGC.AutoSizeMode = DataGridViewAutoSizeColumnMode.ColumnHeader;
					DGC.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
					((System.Windows.Forms.DataGridViewCheckBoxColumn)DGC).TrueValue = true;
					((System.Windows.Forms.DataGridViewCheckBoxColumn)DGC).FalseValue = false;
				}
				else {
					DGC.ReadOnly = true;
				}
				
				// Applied last so the numbering column stays read-only and sized to its content.
				if (DGC.Name == "Nummerierung") {
					DGC.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
					DGC.ReadOnly = true;
				}
			}
		}

		private void DataGridViewColumnHeaderMouseClickEventHandler(object sender, System.Windows.Forms.DataGridViewCellMouseEventArgs e)
		{
			// Contains is checked before the indexer so a grid without the selection column does
			// not throw.
			if (e.Button == MouseButtons.Right && this.Columns.Contains("DatensatzAuswahl") && e.ColumnIndex == this.Columns["DatensatzAuswahl"].Index && DatensatzAuswahl) {
				mContextMenueDatensatzAuswahlHeader.Show(this, e.Location);
			}
		}
		
		private void ContextMenueItemClickEventHandler(object sender, System.EventArgs e)
		{
			if (!this.Columns.Contains("DatensatzAuswahl")) {
				return;
			}
			
			if (sender is MenuItem) {
				MenuItem MenueItem = (MenuItem)sender;
				
				if (MenueItem.Index == 0) {
					AlleReihenSelektieren();
					return;
				}
				
				AlleReihenDeSelektieren();
			}
		}
		
		//ersetzt die bisherige DataSource-Eigenschaft (angelehnte an die Implementierung von x-Control
		public void SetTOsAsDataSource(object[] pTOs)
		{
			// Clearing both first means an empty array leaves an empty grid with no stale objects;
			// a null array throws at Length.
			this.DataSource = null;
			this.mTOs.Clear();
			
			if (pTOs.Length <= 0) {
				return;
			}

			System.Data.DataTable DT = new System.Data.DataTable();
			DataRow DR = null;
			List<DataColumn> tabellenSpalten = TabellenSpaltenErzeugen(pTOs, "");
			DT.Columns.AddRange(tabellenSpalten.ToArray());

			// The column is added before any row so AutoIncrement numbers each row as it is added,
			// starting at 1; the empty caption gives a blank header.
			if (Nummerierung) {
				DataColumn DC = new DataColumn("Nummerierung", Type.GetType("System.Int64"));
				DC.AutoIncrement = true;
				DC.AutoIncrementSeed = 1;
				DC.AutoIncrementStep = 1;
				DC.Caption = "";
				DT.Columns.Add(DC);
				DC.SetOrdinal(0);
			}
			
			// Each element is cast to NiTo, so an element of another type throws
			// InvalidCastException.
			foreach (NiTo TOTemp in pTOs) {
				DR = DT.NewRow();
				DatenreiheBefuellen(ref DR, ref DT, TOTemp, "");
				DT.Rows.Add(DR);
				this.mTOs.Add(TOTemp.ID, TOTemp);
			}
			
			// Placed at ordinal 1 when numbering holds ordinal 0, otherwise first; new rows in
			// this column start as true.
			if (DatensatzAuswahl) {
				DataColumn DC = new DataColumn("DatensatzAuswahl", typeof(bool));
				DC.DefaultValue = true;
				DC.Caption = "[x]";
				DT.Columns.Add(DC);
				if (Nummerierung) {
					DC.SetOrdinal(1);
				}
				else {
					DC.SetOrdinal(0);
				}
			}
			
			// Assigning the table triggers DataGridViewDataSourceChangedEventHandler, which styles
			// the generated columns.
			this.DataSource = DT;
		}
		
		
		//hilfsmethode für SetTOsAsDataSource:
		//erzeugt die Spaltenköpfe in der gegeben DataTable anhand der gegebenen TO klasse
		private List<DataColumn> TabellenSpaltenErzeugen(object[] pToKlassen, string pSpaltenNamenPrefix)
		{
			// The schema comes from the first element only, so the array must be non-empty;
			// callers guarantee this at both levels of recursion.
			PropertyInfo[] PIs = pToKlassen[0].GetType().GetProperties();
			NiTk Tk = (NiTk) (pToKlassen[0].GetType().GetProperty("Tk").GetValue((pToKlassen[0]), null));
			// Visibility is read from the property of the same name on TkMax, not on each object's
			// own Tk.
			NiTk TkMax = Tk.MaximalesTKBestimmen(pToKlassen);
			Type TypTkMax = TkMax.GetType();
			List<DataColumn> tabellenSpalten = new List<DataColumn>();
			DataColumn tabellenSpalte = null;
			
			foreach(PropertyInfo PI in PIs) {
				
				if(PI.Name == "Tk"){ //in allen TOs vorhanden, bestimmt die XML Repräsentation (jedoch nicht in der DataTable gebraucht)
					continue;
				}
				
				// ID is always kept as the lookup key; any other property is dropped when TkMax
				// lacks a same-named property or its status lacks the Angezeigt flag.
				if(PI.Name != "ID") { //ID ist in allen TOs vorhanden: ist die Zuordung in der DataTable zu TO bzw. KeyValue in DataGridView
					//Status != NeToMemberStatus.Angezeigt
					NeToMemberStatus? ToFeldStatus = null;
					if(TypTkMax.GetProperty(PI.Name) != null) {
						ToFeldStatus = (NeToMemberStatus) (TypTkMax.GetProperty(PI.Name).GetValue(TkMax, null));
					}
					if(ToFeldStatus == null || !NcEnumHelper.IsSet(ToFeldStatus, NeToMemberStatus.Angezeigt)) {
						continue;
					}
				}
				
				//inner TO kein builtin Datentyp:
				//hole alle innerTOs und rufe rekursiv TabellenSpaltenErzeugen(innerTOs) auf, lass das Tabellen und Spaltenkopf-Präfix weitergeben, damit am Schluss in den Namen des Spaltenkopfs alle "Vorfahren" erkennbar sind
				if(PI.IsDefined(typeof(NaInnerToInformation), true)) {
					//der innere TO Param, dient ausschließlich der Namensgebung
					System.Object [] attribute = PI.GetCustomAttributes(typeof(NaInnerToInformation), true);
					string innerTOTitle = ((NaInnerToInformation) attribute[0]).AngezeigterName;
					
					// Non-null inner objects are collected across all parents, so the inner schema
					// comes from the first parent that has one; if all are null, none of its
					// columns exist.
					List<object> innerTOSenkrecht = new List<object> ();
					foreach (object VaterToTemp in pToKlassen) {
						object innerToKlasseTemp = VaterToTemp.GetType().GetProperty((PI.Name)).GetValue(VaterToTemp, null);
						if (innerToKlasseTemp != null) {
							innerTOSenkrecht.Add(innerToKlasseTemp);
						}
					}
					if (innerTOSenkrecht.Count > 0) {
						// The prefix passed down is the attribute's title alone: with title
						// "Adresse" and inner property "Ort", the column is "AdresseOrt" and its
						// caption starts with "Adresse" on its own line.
						List <DataColumn> innerDataColumns = TabellenSpaltenErzeugen(innerTOSenkrecht.ToArray(), innerTOTitle);
						if (innerDataColumns != null && innerDataColumns.Count > 0) {
							tabellenSpalten.AddRange(innerDataColumns);
						}
					}
				} else {
					string spaltenname = string.Format("{0}{1}", pSpaltenNamenPrefix, PI.Name);
					tabellenSpalte = new DataColumn(spaltenname, PI.PropertyType);
					string zusatzPraefix = string.Empty;
					if (!string.IsNullOrEmpty(pSpaltenNamenPrefix)) {
						// The newline puts the prefix on its own header line; headers auto-size
						// their height from the constructor setting.
						zusatzPraefix = string.Format("{0}\n", pSpaltenNamenPrefix);
					}
					// The attribute takes precedence: an ID with NaFeldInformation is captioned by
					// FeldAnzeigen, not forced to Invisible.
					if(PI.IsDefined(typeof(NaFeldInformation), true)) {
						NaFeldInformation FI = (NaFeldInformation) System.Attribute.GetCustomAttribute(PI, typeof(NaFeldInformation));
						
						if (!FI.FeldAnzeigen) {
							tabellenSpalte.Caption = "Invisible";
						}
						else {
							tabellenSpalte.Caption = string.Format("{0}{1}", zusatzPraefix, FI.AngezeigterName);
						}
					} else if (PI.Name == "ID") {
						tabellenSpalte.Caption = "Invisible";
					} else {
						tabellenSpalte.Caption = string.Format("{0}{1}", zusatzPraefix, PI.Name);
					}

					tabellenSpalten.Add(tabellenSpalte);
				}	
			}	
			return tabellenSpalten;
		}
		
		//hilfsmethode für SetTOsAsDataSource:		
		private void DatenreiheBefuellen(ref System.Data.DataRow pDatenReihe, ref System.Data.DataTable pDataTable, object pTo, string pSpaltenPrefix)
		{
			// Walks every property, including Tk and filtered ones; only those whose prefixed name
			// matches an existing column are written.
			PropertyInfo[] PIs = pTo.GetType().GetProperties();
			string spaltenname = string.Empty;
			
			//alle Felder durchlaufen
			foreach(PropertyInfo PI in PIs){
				//wenn ein inner TO vorhanden ist, dann:
				//1.: Spaltenname speicher (fortlaufender Index)
				//2.: rufe rekursiv diese Methode auf
				if (PI.IsDefined(typeof(NaInnerToInformation), true)) {
					//hole rekursiv die Werte und fülle damit wie gehabt die Datenreihe
					System.Object [] attribute = PI.GetCustomAttributes(typeof(NaInnerToInformation), true);
					string InnerTOTitle = ((NaInnerToInformation) attribute[0]).AngezeigterName;
					object InnerTO = PI.GetValue(pTo, null);
					if (InnerTO != null) {
						// A null inner object leaves its columns empty in this row.
						DatenreiheBefuellen(ref pDatenReihe, ref pDataTable, PI.GetValue(pTo, null), InnerTOTitle);
					}
				}

				// Uses the same prefix rule as TabellenSpaltenErzeugen, so names match the columns
				// it created.
				spaltenname = string.Format("{0}{1}", pSpaltenPrefix, PI.Name);

				if (pDataTable.Columns.Contains(spaltenname)) {
					pDatenReihe[spaltenname] = PI.GetValue(pTo, null);
				} 
			}
		}

		//Methode gibt irgendein Typ zurück, den der Dataset in der jeweiligen Datenreihe hat.
		//beispielsweise werden als Rückgabe-Klasse TO.FirmenEinstellungen angegeben. 
		public List<C> GetTOsFromDataSource<C>()
		{
			// Returns null when no DataTable is bound, and an empty list when no row qualifies.
			if (!(this.DataSource is System.Data.DataTable)) { 
				return null;
			}
			System.Data.DataTable DT = (System.Data.DataTable) this.DataSource;
			List<C> tOList = new List<C>();
			
			foreach (DataRow DR in DT.Rows) {
				// A row counts when selection is off, the column is absent, or its checkbox is
				// true; with three rows and the second unchecked, two objects come back.
				if (!DatensatzAuswahl || !DT.Columns.Contains("DatensatzAuswahl") || System.Convert.ToBoolean(DR["DatensatzAuswahl"])) {
					// The ID cell is read as a string and parsed, then looked up in mTOs and cast
					// to C.
					long TOKeyValue = System.Convert.ToInt64(DR["ID"].ToString());
					C RetTO = (C) mTOs[TOKeyValue];
					tOList.Add(RetTO);
				}
			}
			return tOList; //0 = keine TOs ausgewählt, >0 TOs ausgewählt
		}
		
		//wird Eine Aktuelle Zeile Selektiert, wird das entsprechende Ursprungsobject zurückgegeben (+ gecastet in daserwünschte Object)
		public To GetSelektiertesTO<To>()
		{
			//nichts selektiert: Standardwert zurückgeben
			if (!(this.DataSource is System.Data.DataTable) ||this.SelectedRows.Count != 1) { 
				return default(To);
			}
			// -1 is passed as the fallback and treated below as no selection.
			long TOKeyValue = NcCastHelper.ConvertTo<long>(this.SelectedRows[0].Cells["ID"].Value, -1);
			
			if (TOKeyValue == -1) { //mein  marker 
				return default(To);
			}

			return (To) mTOs[TOKeyValue];
		}
		//nur eine zeile aktivieren. diese wird jedoch nicht gescrollt, d.h. muss von hand vorgenommen werden
		public void SetSelektiertesTO(NiTo pTo)
		{
			// Without an ID column no row can be matched, so nothing changes.
			if (!(this.DataSource is System.Data.DataTable) ||!(this.DataSource as System.Data.DataTable).Columns.Contains("ID")) { 
				return;
			}
					
			// Existing selection is cleared, then rows whose ID text equals the object's ID are
			// selected.
			this.ClearSelection();
			foreach (System.Windows.Forms.DataGridViewRow row in this.Rows) {
				if (row.Cells["ID"].Value.ToString() == pTo.ID.ToString()){
					row.Selected = true;
				}
			}
		}
		
		public void AlleReihenSelektieren ()
		{
			// Writes cell values directly, so the change reaches the bound DataTable that
			// GetTOsFromDataSource filters on.
			if (DatensatzAuswahl) {
				foreach (DataGridViewRow DGVR in this.Rows) {
					DGVR.Cells["DatensatzAuswahl"].Value = true;
				}
			}
		}

		public void AlleReihenDeSelektieren ()
		{
			// Same as AlleReihenSelektieren but sets every checkbox to false, so
			// GetTOsFromDataSource returns an empty list.
			if (DatensatzAuswahl) {
				foreach (DataGridViewRow DGVR in this.Rows) {
					DGVR.Cells["DatensatzAuswahl"].Value = false;
				}
			}
		}
	}
}
