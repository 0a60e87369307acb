using System;
using System.ComponentModel;
using System.Windows.Forms;
using GalmeVio.Common.Framework;
using System.Drawing.Design;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using GalmeVio.Framework.General.Attribute;
using GalmeVio.Framework.GUI.Textkonfigurator2;

namespace GalmeVio.Framework.GUI.Steuerelemente
{
    /// <summary>
    /// GalmeVio.Net: NcZuweisungsGrid
    /// <para/>
    /// Beschreibt ein Steuerelement, womit man eine Grid mit speziellen
    /// Spalten anlegen kann, wo auch Zuweisungen (Textkonfigurator,
    /// Auswahlliste) verwendet werden kann.
    /// </summary>
    /// <remarks>
    /// I = Implementierung
    /// V = Veröffentlicht
    /// U = Überarbeitung
    /// T = Test abgeschlossen
    /// P = Prüfung
    /// F = Freigegeben
    /// -
    /// I+T+P
    ///
    /// am: 29.11.2010
    /// </remarks>
    public class NcZuweisungsGrid : DataGridView
    {
        /// <summary>
        /// Initialisiert eine neue Instanz des NcZuweisungsGrid Steuerelementes
        /// </summary>
        public NcZuweisungsGrid()
        {
            // With cell selection and MultiSelect off, SelectedCells[0] is the single cell the
            // click handlers work on.
            ReadOnly = false;
            AllowUserToAddRows = false;
            AllowUserToDeleteRows = false;
            AllowUserToOrderColumns = false;
            AllowUserToResizeRows = false;
            RowHeadersVisible = false;
            MultiSelect = false;
            SelectionMode = DataGridViewSelectionMode.CellSelect;
            CellClick += new DataGridViewCellEventHandler(CellClickEventHandler);
            CellFormatting += new DataGridViewCellFormattingEventHandler(CellFormattingEventHandler);
            CellDoubleClick += new DataGridViewCellEventHandler(CellDoubleClickEventHandler);
            // The captions are applied when the DataSource is set. SetZuweisungen relies on this
            // to hide columns and show display names.
            DataSourceChanged += new EventHandler(DataGridViewDataSourceChangedEventHandler);
        }

        /// <summary>
        /// wird von dem NcZuweisungsGrid ausgeloest,
        /// wenn sich die Zuweisung geändert haben
        /// </summary>
        public event EventHandler TextChanged;

        /// <summary>
        /// belegt die Spaltennamen mit den
        /// definierten Anzeigenamen
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DataGridViewDataSourceChangedEventHandler(object sender, EventArgs e)
        {
            // Only a DataTable source carries captions; any other source keeps the generated
            // headers.
            if (!(DataSource is DataTable))
            {
                return;
            }

            DataTable tabelle = DataSource as DataTable;

            foreach (var spalte in Columns)
            {
                // Each grid column is matched to its DataTable column by name. The button columns,
                // which reuse those names, are added only after this handler has run.
                if (tabelle.Columns.Contains(((DataGridViewColumn)spalte).Name))
                {
                    // "Invisible" is the marker SetZuweisungen sets for properties without
                    // NaFeldInformation. Such columns are hidden, and the header text below still
                    // receives the marker.
                    if (tabelle.Columns[((DataGridViewColumn)spalte).Name].Caption == "Invisible")
                    {
                        ((DataGridViewColumn)spalte).Visible = false;
                    }

                    ((DataGridViewColumn)spalte).HeaderText = tabelle.Columns[((DataGridViewColumn)spalte).Name].Caption;
                }
            }
        }

        /// <summary>
        /// gibt den Wert der einzelnen Zell
        /// als text zurück.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CellFormattingEventHandler(object sender, DataGridViewCellFormattingEventArgs e)
        {

            // e.Value must not be null here, because GetType on null throws
            // NullReferenceException.
            if(e.Value.GetType() == typeof(NcZuweisungsItem))
            {
                NcZuweisungsItem item = (NcZuweisungsItem)e.Value;
                if(!item.EingabeIstOptional)
                {
                    // Only mandatory items are marked with a yellow background and a hint tooltip;
                    // optional ones keep the default style.
                    e.CellStyle.BackColor = System.Drawing.Color.LightYellow;
                    DataGridViewCell cell = Rows[e.RowIndex].Cells[e.ColumnIndex];
                    cell.ToolTipText = "In diesem Feld muss ein Wert ausgewählt werden,\nklicken Sie dazu doppelt auf das Feld oder auf den \nButton rechts daneben";
                }
            }
        }

        /// <summary>
        /// EventHandler für MouseClick in einer Zelle
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CellClickEventHandler(object sender, DataGridViewCellEventArgs e)
        {
            // RowIndex -1 is the header row, so header clicks are ignored.
            if (e.RowIndex < 0)
            {
                return;
            }

            if (SelectedCells.Count > 0)
            {
                // Only a click on a button cell opens the editor. The button column has the same
                // Name as its data column, so OwningColumn.Name finds the item in the DataTable.
                // e.RowIndex is used directly as the table row, so grid rows and table rows must
                // be in the same order.
                if (SelectedCells[0] is DataGridViewButtonCell)
                {
                    NcZuweisungsItem item = (NcZuweisungsItem)(DataSource as DataTable).Rows[e.RowIndex][((DataGridViewButtonCell)SelectedCells[0]).OwningColumn.Name];
                    WertBearbeiten(item);
                }
            }
        }

        /// <summary>
        /// EventHandler für MouseDoubeClick in einer Zelle
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CellDoubleClickEventHandler(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0)
            {
                return;
            }

            if (SelectedCells.Count > 0)
            {
                // A double click on the data cell itself edits the item; any other cell value is
                // ignored.
                if (SelectedCells[0].Value is NcZuweisungsItem)
                {
                    NcZuweisungsItem item = SelectedCells[0].Value as NcZuweisungsItem;
                    WertBearbeiten(item);
                }
            }
        }

        /// <summary>
        /// löscht alle Inhalte aus der Grid
        /// </summary>
        public void Clear()
        {
            // DataSource must be cleared first, because Rows.Clear throws
            // InvalidOperationException on a data-bound grid.
            DataSource = null;
            Rows.Clear();
            Columns.Clear();
        }

        /// <summary>
        /// lädt eine bestimmte zuweisungsklasse (ohne celltemplate-attribut)
        /// in das zuweisungsGrid und löscht fügt die Data-Controls den passenden
        /// celltemplates hinzu
        /// </summary>
        /// <param name="pZuweisungen">List mit
        /// einem bestimmten Zuweisungsobjekt</param>
        /// <remarks>Name wurde geändert,
        /// um eine bessere Lesbarkeit zu ermöglichen</remarks>
        public void SetZuweisungen(List<Object> pZuweisungen)
        {
            // An empty list leaves the grid unchanged, including any previous content. A null list
            // throws.
            if (pZuweisungen.Count < 1)
            {
                return;
            }

            // The columns come from the first element's type, so every element must expose the
            // same properties for GetValue to succeed.
            Type objektTyp = pZuweisungen[0].GetType();

            PropertyInfo[] properties = objektTyp.GetProperties();

            DataTable dt = new DataTable();
            DataColumn dc = null;
            foreach (PropertyInfo pi in properties)
            {
                // DataColumn does not accept Nullable<T> types. A property such as int? makes this
                // throw NotSupportedException.
                dc = new DataColumn(pi.Name, pi.PropertyType);
                // Properties without NaFeldInformation are still stored, as hidden columns, so
                // GetZuweisungen can restore them. Attributed columns are read-only because items
                // are edited in place through WertBearbeiten, not by replacing cell values.
                if (!pi.IsDefined(typeof(NaFeldInformation), true))
                {
                    dc.Caption = "Invisible";
                }
                else
                {
                    dc.ReadOnly = true;
                    NaFeldInformation feldInfo = (NaFeldInformation)System.Attribute.GetCustomAttribute(pi, typeof(NaFeldInformation));
                    dc.Caption = feldInfo.AngezeigterName;
                }
                dt.Columns.Add(dc);
            }
            DataRow dr = null;
            foreach (Object item in pZuweisungen)
            {
                dr = dt.NewRow();
                foreach (PropertyInfo pi in properties)
                {
                    dr[pi.Name] = pi.GetValue(item, null);
                }
                dt.Rows.Add(dr);
            }
            // Setting DataSource raises DataSourceChanged, which applies captions and hides
            // columns before the button columns are added.
            DataSource = dt;

            ButtonSpaltenHinzufuegen();
            
        }

        /// <summary>
        /// gibt die Inhalte als Liste von Instanz C zurück.
        /// </summary>
        /// <typeparam name="C"></typeparam>
        /// <returns></returns>
        /// <remarks>Name wurde geändert,
        /// um eine bessere Lesbarkeit zu ermöglichen</remarks>
        public List<C> GetZuweisungen<C>()
        {
            // Returns null, not an empty list, when the grid is not bound to a DataTable.
            if (!(DataSource is DataTable))
            {
                return null;
            }

            DataTable dt = DataSource as DataTable;

            List<C> unschuldigeListe = new List<C>();
            C newObject;

            //hole mir den Typ von C, damit ich mit CreateInstance eine leere Instanz kreieren kann
            Type objektTyp = typeof(C);
            PropertyInfo[] properties = typeof(C).GetProperties();

            foreach (DataRow dr in dt.Rows)
            {
                // C needs a public parameterless constructor, or CreateInstance throws.
                newObject = (C) Activator.CreateInstance(objektTyp);
                foreach (PropertyInfo pi in properties)
                {
                    
                    // Properties of C without a matching column keep their default values.
                    if (dt.Columns.Contains(pi.Name))
                    {
                        try
                        {
                            // Failing assignments, such as DBNull into a reference property or a
                            // changed column type, are swallowed, and the property keeps its
                            // default. Reference values such as NcZuweisungsItem come back as the
                            // same objects that were edited.
                            pi.SetValue(newObject, dr[pi.Name], null);
                        }
                        catch
                        {
                            
                            //Fehler kommen auf, wenn sich zwischenzeitlich was geändert hat.
                        }
                    }
                }
                unschuldigeListe.Add(newObject);
            }

            return unschuldigeListe;
        }

        /// <summary>
        /// fügt allen Spalten von der Valuetype NcZuweisungsItem
        /// (Textkonfigurator, Auswahlliste) eine ButtonSpalte
        /// hinzu, die dem eigentlichen items, die entsprechende
        /// Funktion zum Editieren gibt.
        /// </summary>
        private void ButtonSpaltenHinzufuegen()
        {
            // Buttons are collected first, because adding to Columns inside the foreach over
            // Columns would break the enumeration.
            Dictionary<DataGridViewColumn, DataGridViewButtonColumn> buttons = new Dictionary<DataGridViewColumn, DataGridViewButtonColumn>();

            DataGridViewButtonColumn button;
            foreach (DataGridViewColumn spalte in Columns)
            {
                if (spalte.ValueType == typeof(NcZuweisungsItem))
                {
                    button = new DataGridViewButtonColumn();
                    // Aims to place the button directly after its data column. For example, data
                    // column 2 gives button 3.
                    button.DisplayIndex = spalte.Index + 1;
                    button.UseColumnTextForButtonValue = true;
                    button.Text = "...";
                    button.HeaderText = string.Empty;
                    button.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
                    // The button shares its data column's Name. CellClickEventHandler uses this
                    // name to find the item.
                    button.Name = spalte.Name;
                    button.ReadOnly = false;
                    buttons.Add(spalte, button);
                }
            }

            foreach (var kvpair in buttons)
            {
                Columns.Add(kvpair.Value);
                
                // When Add did not place the button right after its data column, it is moved into
                // the data column's display slot, and the columns from there on shift by one.
                if (kvpair.Value.DisplayIndex != (kvpair.Key.DisplayIndex + 1))
                {
                    kvpair.Value.DisplayIndex = kvpair.Key.DisplayIndex;
                }
            }

        }


        /// <summary>
        /// der spezielle Wert wird hier an das eigentliche Steuerelement übergeben.
        /// </summary>
        /// <param name="pZuweisungsItem">der zu bearbeitende Wert,
        /// der an ein spezifisches Steuerelement übergeben werden muss</param>
        private void WertBearbeiten(NcZuweisungsItem pZuweisungsItem)
        {
            if (pZuweisungsItem == null)
            {
                return;
            }

            // For the list and text editors, the item changes and TextChanged is raised only when
            // the dialog ends with OK.
            DialogResult res = DialogResult.Cancel;
            switch (pZuweisungsItem.EditArt)
            {
                case (NeEditArt.AuswahlListe):
                    NcZuweisungsItemAuswahlListeView auswahlListeView = new NcZuweisungsItemAuswahlListeView(pZuweisungsItem.AuswahlItems, pZuweisungsItem.Value);
                    res = auswahlListeView.ShowDialog();
                    if (res == DialogResult.OK)
                    {
                        pZuweisungsItem.Value = auswahlListeView.GetAuswahl();
                        // TextChanged is raised with null EventArgs, so handlers must not use e.
                        // This event hides Control.TextChanged.
                        if (TextChanged != null) TextChanged.Invoke(this, null);
                    }
                    break;
                case (NeEditArt.Text):
                    NcZuweisungsItemTextView textView = new NcZuweisungsItemTextView((string)pZuweisungsItem.Value);
                    res = textView.ShowDialog();
                    if (res == DialogResult.OK)
                    {
                        pZuweisungsItem.Value = textView.GetText();
                        if (TextChanged != null) TextChanged.Invoke(this, null);
                    }
                    break;
                case (NeEditArt.Bool):
                    // Cycles the value: null becomes true, true becomes false, false becomes true.
                    // Values that are not NcBoolWrapper are left untouched and raise no event.
                    if (pZuweisungsItem.Value != null && pZuweisungsItem.Value.GetType() == typeof(Steuerelemente.ZuweisungsGrid.NcBoolWrapper))
                    {
                        if ((pZuweisungsItem.Value as Steuerelemente.ZuweisungsGrid.NcBoolWrapper).GetValue() == null)
                        {
                            (pZuweisungsItem.Value as Steuerelemente.ZuweisungsGrid.NcBoolWrapper).SetValue(true);
                        }
                        else if (Convert.ToBoolean((pZuweisungsItem.Value as Steuerelemente.ZuweisungsGrid.NcBoolWrapper).GetValue()))
                        {
                            (pZuweisungsItem.Value as Steuerelemente.ZuweisungsGrid.NcBoolWrapper).SetValue(false);
                        }
                        else
                        {
                            (pZuweisungsItem.Value as Steuerelemente.ZuweisungsGrid.NcBoolWrapper).SetValue(true);
                        }
                        if (TextChanged != null) TextChanged.Invoke(this, null);
                    }
                    break;
                case (NeEditArt.TextKonfigurator):
                    #region neue Textkonfigurator

                    // Returning here also skips the Refresh below.
                    if (!(pZuweisungsItem.Value is NcTextKonfiguratorController))
                    {
                        return;
                    }
                    NcTextKonfiguratorController tkController2 = pZuweisungsItem.Value as NcTextKonfiguratorController;
                    tkController2.ShowDialog();
                    // TextChanged is raised whatever the dialog result was.
                    if (TextChanged != null) TextChanged.Invoke(this, null);

                    #endregion
                    break;
                case (NeEditArt.Custom):
                    pZuweisungsItem.CustomEditAusloesen();
                    // TextChanged is raised unconditionally, whether or not the custom edit
                    // changed anything.
                    if (TextChanged != null) TextChanged.Invoke(this, null);
                    break;
            }

            // The item was changed in place, so the table still holds the same object. Refresh
            // repaints so the new value and its formatting are shown.
            Refresh();
        }

    }
}
