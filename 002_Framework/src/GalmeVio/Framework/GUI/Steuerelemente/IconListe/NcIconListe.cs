/*
 * A DataGridView-based list whose columns come from the Elemente templates and whose rows mirror
 * the Eintraege dictionary, keyed by entry name. The constructor subscribes to the add and remove
 * events of both collections. The first added entry builds the columns through ListeErstellen,
 * each added entry becomes a named NcDataGridViewRow, removing an entry deletes rows with that
 * name, and an entry's EintragGeandertEvent rewrites its cells. Elemente must be filled before any
 * entry is added, since its handlers throw once Eintraege is non-empty. Element keys, column names
 * and the cell-event lookups all use the element's Name, which is how clicks and mouse movement
 * find their way back to an entry and element.
 */
namespace GalmeVio.Framework.GUI.Steuerelemente.IconListe
{
    #region Using-Direktiven

    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Forms;

    using global::Framework.General;

    using GalmeVio.Framework.Diagnose;
    using GalmeVio.Framework.General;
    using GalmeVio.Framework.General.Exceptions;

    #endregion

    /// <summary>
    /// Liste mit Einträgen aus Texten, Bildern und Buttons auf Basis eines DataGridView
    /// </summary>
    public class NcIconListe : DataGridView
    {
        #region Felder

        // Einträge
        private NcListenEintrag mSelektierterListenEintrag;

        // Elemente der Liste
        private readonly NcEventList<NcListenEintragElement> mElemente = new NcEventList<NcListenEintragElement>();

        // Einträge der Liste
        private readonly NcEventDictionary<string, NcListenEintrag> mEintraege = new NcEventDictionary<string, NcListenEintrag>();

        #endregion

        #region Eigenschaften

        /// <summary>
        /// Die Elemente (Spalten) der Liste
        /// </summary>
        public NcEventList<NcListenEintragElement> Elemente
        {
            // Returns the live list itself, so callers add column templates directly to it, and
            // additions and removals go through the ItemAdded/ItemRemoved handlers subscribed in
            // the constructor.
            get
            {
                return this.mElemente;
            }
        }

        /// <summary>
        /// Schlüssel = Name des Listeneintrages, Wert = ListenEintrag
        /// </summary>
        public NcEventDictionary<string, NcListenEintrag> Eintraege
        {
            // Returns the live dictionary; adding an entry here is what creates its grid row, and
            // removing one deletes the row with that name.
            get
            {
                return this.mEintraege;
            }
        }

        /// <summary>
        /// hier steht der letzte geklickte Listeneintrag
        /// </summary>
        public NcListenEintrag SelektierterListenEintrag
        {
            // Besides clicks, OnSelectionChanged and ListenEintragSelektieren also set this value,
            // and it becomes null when no row is selected.
            get
            {
                return this.mSelektierterListenEintrag;
            }
        }

        /// <summary>
        /// Zeigt die Spaltenüberschriften an oder nicht
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        public bool SpaltenUeberschriftenAnzeigen
        {
            get
            {
                // Only passes through to ColumnHeadersVisible, which the constructor starts as
                // false, so headers show only when this is set to true afterwards, for example
                // from the designer where Browsable(true) lists it.
                return this.ColumnHeadersVisible; 
            }

            set
            {
                this.ColumnHeadersVisible = value; 
            }
        }

        #endregion

        #region Konstruktoren
        
        /// <summary>
        /// Erzeugt neue Iconliste
        /// </summary>
        public NcIconListe()
        {
            // Die Datagridview-Elemente verbinden
            this.mEintraege.ItemAddedEvent += EintraegeItemAddedEventHandler;
            // The element handlers below only guard against changes; they never alter the grid
            // themselves.
            this.mEintraege.ItemRemovedEvent += EintraegeItemRemovedEventHandler;

            // Die Eintrags-Elemente verbinden
            this.mElemente.ItemAddedEvent += ElementeItemAddedEventHandler;
            this.mElemente.ItemRemovedEvent += ElementeItemRemovedEventHandler;

            // Iconmenüs-Einstellungen
            this.RowHeadersVisible = false;
            // Rows come only from Eintraege, so the user can neither add, delete nor edit rows or
            // cells.
            this.ColumnHeadersVisible = false;
            this.AllowUserToDeleteRows = false;
            this.AllowUserToAddRows = false;
            this.ReadOnly = true;

            // Full-row single selection means SelectedRows holds at most one row, which
            // OnSelectionChanged relies on.
            this.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.MultiSelect = false;

            // Wrapped text combined with AllCells row sizing lets each row grow in height to fit
            // multi-line cell text.
            this.DefaultCellStyle.WrapMode = DataGridViewTriState.True;
            this.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;

            // Control background and no cell borders make the grid blend with its surroundings,
            // while selected rows use the menu highlight colours.
            this.BackgroundColor = System.Drawing.SystemColors.Control;
            this.CellBorderStyle = DataGridViewCellBorderStyle.None;
            this.RowTemplate.DefaultCellStyle.SelectionBackColor = System.Drawing.SystemColors.MenuHighlight;
            this.RowTemplate.DefaultCellStyle.SelectionForeColor = System.Drawing.SystemColors.MenuText;
        }

        #endregion

        #region Fremde Ereignisse

        /// <summary>
        /// Subscribes to the new entry's change event first, so later changes to it reach
        /// EintragAendern, and then adds its row.
        /// </summary>
        private void EintraegeItemAddedEventHandler(string pName, NcListenEintrag pItem)
        {
            // Eintrags-Änderungsevent verbinden
            pItem.EintragGeandertEvent += EintragGeandertEventHandler;

            // Wenn dies der erste Eintrag ist, die Liste erstellen
            if (this.Eintraege.Count == 1)
            {
                // At Count == 1 the entry just added is the only one, so the columns are built
                // from Elemente once, before the first row; later entries reuse them.
                this.ListeErstellen();
            }

            // Eintrag in das Grid einfügen
            this.EintragHinzufuegen(pItem);
        }

        /// <summary>
        /// Detaching the change handler stops a removed entry from updating the grid; the rows are
        /// then found and removed by its name.
        /// </summary>
        private void EintraegeItemRemovedEventHandler(string pName, NcListenEintrag pItem)
        {
            // Eintrags-Änderungsevent-Entfernen
            pItem.EintragGeandertEvent -= EintragGeandertEventHandler;

            // Eintrag aus dem Grid entfernen
            this.EintragEntfernen(pItem);
        }

        /// <summary>
        /// Rewrites all cells of the changed entry from its current element values.
        /// </summary>
        private void EintragGeandertEventHandler(NcListenEintrag pEintrag)
        {
            this.EintragAendern(pEintrag);
        }

        private void ElementeItemAddedEventHandler(NcListenEintragElement pItem)
        {
            // Columns are built only when the first entry arrives, so a later change to Elemente
            // could not reach the grid; the exception forbids it while entries exist.
            if (this.mEintraege.Count > 0)
            {
                throw new NexException("Elemente der IconListe {0} können nicht verändert werden sobald die Anzahl der Einträge größer 0 ist", this.Name);
            }
        }

        private void ElementeItemRemovedEventHandler(NcListenEintragElement pItem)
        {
            // Same guard for removing a template.
            if (this.mEintraege.Count > 0)
            {
                throw new NexException("Elemente der IconListe {0} können nicht verändert werden sobald die Anzahl der Einträge größer 0 ist", this.Name);
            }
        }

        #endregion

        #region Öffentliche Methoden

        /// <summary>
        /// Erzeugt einen neuen Eintrag für die NcIconListe
        /// </summary>
        /// <param name="pName">Der Name des Eintrags</param>
        public NcListenEintrag NeuerListenEintrag(string pName)
        {
            // Existiert der Eintrag bereits?
            if (this.Eintraege.Where(e => e.Key == pName).FirstOrDefault().Value != null)
            {
                // On a dictionary, FirstOrDefault yields a default pair with Value null when no
                // key matches, so only an existing name with a non-null entry counts as a
                // duplicate.
                throw new NexException("Der Eintrag {0} in der IconListe {1} ist bereits vorhanden!", pName, this.Name);
            }

            // Eintrag erstellen
            NcListenEintrag tmpNeuerEintrag = new NcListenEintrag(pName, this);

            // Elemente der Liste zuordnen
            foreach (NcListenEintragElement tmpElement in this.Elemente)
            {
                // Each template's Kopieren result is stored under the template's Name, the same
                // string ListeErstellen uses as the column name. The entry is not put into
                // Eintraege here, so no row exists until the caller adds it there.
                tmpNeuerEintrag.Elemente.Add(tmpElement.Name, tmpElement.Kopieren());
            }

            // Eintrag zurückgeben
            return tmpNeuerEintrag;            
        }

        #endregion

        #region Private Methoden

        /// <summary>
        /// Ändert einen Eintrag
        /// </summary>
        /// <param name="pEintrag">Der Eintrag</param>
        private void EintragAendern(NcListenEintrag pEintrag)
        {
            // Eigene Veränderung nicht erkennen
            pEintrag.EintragGeandertEvent -= EintragGeandertEventHandler;

            // Any exception while updating cells is logged to both Log and ErrorLog and is not
            // passed on to whoever raised the change event.
            try
            {
                // Die entsprechende Reihe suchen
                NcDataGridViewRow tmpReihe = this.Rows.OfType<NcDataGridViewRow>().Where(r => r.Name == pEintrag.Name).FirstOrDefault();
                
                // An entry that has no row, for example one not yet in Eintraege, leaves the grid
                // unchanged.
                if (tmpReihe == null)
                {
                    return;
                }

                // Änderung durchführen, ggf per Invoke
                if (this.InvokeRequired)
                {
                    // When the change comes from a thread other than the grid's, Control.Invoke
                    // runs the cell updates on the owning thread and waits for them to finish.
                    MethodInvoker del = () => 
                    { 
                        foreach (NcListenEintragElement e in pEintrag.Elemente.Values)
                        {
                            tmpReihe.Cells[e.Name].Value = e.Value;
                            tmpReihe.Cells[e.Name].ToolTipText = e.ToolTipText;
                        }
                    };

                    this.Invoke(del);
                }
                else
                {
                    foreach (NcListenEintragElement e in pEintrag.Elemente.Values)
                    {
                        // Only elements whose Name matches a column are written, so entry elements
                        // without a column are skipped.
                        if (this.Columns.Contains(e.Name))
                        {
                            if (e != null)
                            {
                                tmpReihe.Cells[e.Name].Value = e.Value;
                                tmpReihe.Cells[e.Name].ToolTipText = e.ToolTipText;
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // The message goes both to the general log and to the error log, with this list as
                // the source.
                NcEnvironment.Log.Error(e, false, "Fehler beim Ändern eines Iconmenü-Elements: {0}", e.Message);
                NcEnvironment.ErrorLog.AddMessage(string.Format("Fehler beim Ändern eines Iconmenü-Elements: {0}", e.Message), this);
            }

            // Eintrags-Änderungsevent wieder verbinden
            pEintrag.EintragGeandertEvent += EintragGeandertEventHandler;
        }

        /// <summary>
        /// Fügt einen Eintrag der Liste hinzu
        /// </summary>
        /// <param name="pEintrag">Der Eintrag</param>
        private void EintragHinzufuegen(NcListenEintrag pEintrag)
        {
            // The row Name carries the entry name, and every later lookup (change, removal,
            // selection, cell events) finds the row this way.
            NcDataGridViewRow tmpNeueZeile = new NcDataGridViewRow();

            // Name der Zeile
            tmpNeueZeile.Name = pEintrag.Name;

            // Die Unterelemente (Zellen) erstellen
            tmpNeueZeile.CreateCells(this);

            // Werte setzen
            foreach (KeyValuePair<string, NcListenEintragElement> tmpElement in pEintrag.Elemente)
            {
                // CreateCells made one cell per current column, so the cell index is the index of
                // the column with the element's name. For example, with columns Icon (0) and Titel
                // (1), element Titel writes into cell 1.
                int tmpCellIndex = this.Columns.OfType<DataGridViewColumn>().Where(c => c.Name == tmpElement.Value.Name).FirstOrDefault().Index;
               
                // Die Werte eintragen
                // Bei einer Spalte vom Typ Button wird kein Wert ausgelsen, die Zelle ist automatisch ein Button wenn man kein Wert reinschreibt
                // Da aber wiederum der Wert nicht NULL sein darf muss eine neue Zelle erstellt werden
                if (tmpElement.Value.Typ == NeElementTypen.Button && tmpElement.Value.Value == null)
                {
                    // The replacement text cell keeps the Control background of the other cells
                    // and receives no value, tooltip or alignment, so the row shows an empty grey
                    // cell where the button would be.
                    DataGridViewTextBoxCell tmpTextZelle = new DataGridViewTextBoxCell();
                    tmpTextZelle.Style.BackColor = System.Drawing.SystemColors.Control;
                    tmpNeueZeile.Cells[tmpCellIndex] = tmpTextZelle;
                }
                else
                {
                    // Alignment is set per cell here, because ListeErstellen sets a template
                    // alignment only for image columns.
                    tmpNeueZeile.Cells[tmpCellIndex].Style.Alignment = tmpElement.Value.Ausrichtung;
                    tmpNeueZeile.Cells[tmpCellIndex].Value = tmpElement.Value.Value;
                    tmpNeueZeile.Cells[tmpCellIndex].ToolTipText = tmpElement.Value.ToolTipText;
                }
            }

            // Die Reihe hinzufügen
            this.Rows.Add(tmpNeueZeile);
        }

        /// <summary>
        /// Entfernt einen Eintrag aus der Liste
        /// </summary>
        /// <param name="pEintrag">Der Eintrag</param>
        private void EintragEntfernen(NcListenEintrag pEintrag)
        {
            // ToList takes a snapshot of the matches first, because removing from Rows while
            // enumerating it would change the collection being enumerated. Every row with that
            // name is removed, including duplicates.
            List<NcDataGridViewRow> tmpRow = this.Rows.OfType<NcDataGridViewRow>().Where(r => r.Name == pEintrag.Name).ToList();

            if (tmpRow != null && tmpRow.Count > 0)
            {
                foreach (NcDataGridViewRow r in tmpRow)
                { 
                    this.Rows.Remove(r);
                }
            }
        }

        /// <summary>
        /// Erstellt die IconListe
        /// </summary>
        private void ListeErstellen()
        {
            try
            {
                // Clearing first makes the column set match Elemente exactly, in list order, with
                // no earlier columns left over.
                this.Columns.Clear();

                foreach (NcListenEintragElement tmpElement in this.Elemente)
                { 
                    // Each element type maps to one column kind, and a type other than Text, Bild
                    // or Button adds no column at all.
                    switch (tmpElement.Typ)
                    { 
                        case NeElementTypen.Text:
                            DataGridViewTextBoxColumn tmpTextZelle = new DataGridViewTextBoxColumn();
                            tmpTextZelle.Name = tmpElement.Name;
                            tmpTextZelle.HeaderText = tmpElement.Bezeichnung;
                            tmpTextZelle.CellTemplate.Style.BackColor = System.Drawing.SystemColors.Control;
                            // AutoSize true sizes the column to its content (AllCells), while
                            // false lets it share the remaining width (Fill); the same rule
                            // applies to image and button columns.
                            if (tmpElement.AutoSize)
                            { 
                                tmpTextZelle.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
                            }
                            else
                            {
                                tmpTextZelle.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                            }

                            this.Columns.Add(tmpTextZelle);
                            break;
                        case NeElementTypen.Bild:
                            DataGridViewImageColumn tmpBildZelle = new DataGridViewImageColumn();
                            // With NullValue set to null, a cell without an image stays empty
                            // instead of showing the image column's default placeholder.
                            tmpBildZelle.DefaultCellStyle.NullValue = null;
                            tmpBildZelle.CellTemplate.Style.BackColor = System.Drawing.SystemColors.Control;
                            tmpBildZelle.HeaderText = tmpElement.Bezeichnung;
                            tmpBildZelle.Name = tmpElement.Name;
                            tmpBildZelle.CellTemplate.Style.Alignment = tmpElement.Ausrichtung;
                            if (tmpElement.AutoSize)
                            {
                                tmpBildZelle.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
                            }
                            else
                            {
                                tmpBildZelle.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                            }

                            this.Columns.Add(tmpBildZelle);
                            break;
                        case NeElementTypen.Button:
                            // Button columns get no template alignment here; the per-cell
                            // alignment from EintragHinzufuegen applies when a button value is
                            // set.
                            DataGridViewButtonColumn tmpButtonZelle = new DataGridViewButtonColumn();
                            tmpButtonZelle.HeaderText = tmpElement.Bezeichnung;
                            tmpButtonZelle.Name = tmpElement.Name;
                            tmpButtonZelle.CellTemplate.Style.BackColor = System.Drawing.SystemColors.Control;
                            if (tmpElement.AutoSize)
                            {
                                tmpButtonZelle.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
                            }
                            else
                            {
                                tmpButtonZelle.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                            }

                            this.Columns.Add(tmpButtonZelle);
                            break;
                    }
                }

                // Den ersten Eintrag selektieren?
                if (this.Eintraege.Count > 0)
                {
                    this.OnCellClick(new DataGridViewCellEventArgs(0, 0));
                }
            }
            catch
            { 
            }
        }

        #endregion

        #region Öffentliche Methoden

        /// <summary>
        /// Selektiert einen ListenEintrag
        /// </summary>
        /// <param name="pEintrag">Der zu selektierende ListenEintrag</param>
        /// <param name="pClickEventsAusloesen">Clickevents auslösen oder nicht?</param>
        public void ListenEintragSelektieren(NcListenEintrag pEintrag, bool pClickEventsAusloesen)
        {
            // Rows are matched by entry name, and for an entry without a row the call does
            // nothing.
            NcDataGridViewRow tmpRow = this.Rows.OfType<NcDataGridViewRow>().Where(r => r.Name == pEintrag.Name).FirstOrDefault();
            
            if (tmpRow != null)
            {
                if (pClickEventsAusloesen)
                {
                    // The simulated click on column 0 runs OnCellClick before the selection is
                    // stored, so ClickListenEintrag receives the previous selection and the
                    // element in the first column gets ElementGeklickt.
                    this.OnCellClick(new DataGridViewCellEventArgs(0, this.Rows.IndexOf(tmpRow)));
                }
                
                // ClearSelection and setting Selected both raise OnSelectionChanged, which also
                // writes the field; the assignment below then sets the given entry either way.
                this.ClearSelection();
                tmpRow.Selected = true;
                this.mSelektierterListenEintrag = pEintrag;
            }
        }

        #endregion

        #region Überschriebene Methoden

        protected override void OnCellClick(DataGridViewCellEventArgs pE)
        {
            base.OnCellClick(pE);

            // Clicks on headers carry the index -1 and are ignored.
            if (pE.ColumnIndex >= 0 && pE.RowIndex >= 0)
            {
                NcDataGridViewRow tmpRow = this.Rows[pE.RowIndex] as NcDataGridViewRow;
                // The row name is the key in Eintraege, so the indexer finds the entry that
                // created this row.
                NcListenEintrag tmpEintrag = this.Eintraege[tmpRow.Name];
                // ClickListenEintrag receives the previous selection before the field moves on.
                // For example, with A selected, clicking row B passes A and then stores B.
                tmpEintrag.ClickListenEintrag(this.mSelektierterListenEintrag);
                this.mSelektierterListenEintrag = tmpEintrag;

                // The clicked column's Name equals the element key from NeuerListenEintrag; a
                // column without a matching element yields a default pair with Value null, and no
                // element event fires.
                KeyValuePair<string, NcListenEintragElement> tmpElement = tmpEintrag.Elemente.Where(e => e.Key == tmpRow.Cells[pE.ColumnIndex].OwningColumn.Name).FirstOrDefault();
                if (tmpElement.Value != null)
                { 
                    tmpElement.Value.ElementGeklickt();
                }
            }
        }

        protected override void OnCellMouseEnter(DataGridViewCellEventArgs pE)
        {
            base.OnCellMouseEnter(pE);

            // Uses the same row-name and column-name lookup as OnCellClick, so entering a cell
            // calls MouseEnterElement on the element shown in it.
            if (pE.ColumnIndex >= 0 && pE.RowIndex >= 0)
            {
                NcDataGridViewRow tmpRow = this.Rows[pE.RowIndex] as NcDataGridViewRow;
                NcListenEintrag tmpEintrag = this.Eintraege[tmpRow.Name];

                KeyValuePair<string, NcListenEintragElement> tmpElement = tmpEintrag.Elemente.Where(e => e.Key == tmpRow.Cells[pE.ColumnIndex].OwningColumn.Name).FirstOrDefault();
                if (tmpElement.Value != null)
                {
                    tmpElement.Value.MouseEnterElement();
                }
            }
        }

        protected override void OnCellMouseLeave(DataGridViewCellEventArgs pE)
        {
            base.OnCellMouseLeave(pE);
            // Mirrors OnCellMouseEnter: leaving a data cell calls MouseLeaveElement on its
            // element, if that element exists.
            if (pE.ColumnIndex >= 0 && pE.RowIndex >= 0)
            {
                NcDataGridViewRow tmpRow = this.Rows[pE.RowIndex] as NcDataGridViewRow;
                NcListenEintrag tmpEintrag = this.Eintraege[tmpRow.Name];
                KeyValuePair<string, NcListenEintragElement> tmpElement = tmpEintrag.Elemente.Where(e => e.Key == tmpRow.Cells[pE.ColumnIndex].OwningColumn.Name).FirstOrDefault();
                if (tmpElement.Value != null)
                {
                    tmpElement.Value.MouseLeaveElement();
                }
            }
        }

        protected override void OnSelectionChanged(EventArgs pE)
        {
            base.OnSelectionChanged(pE);

            // With MultiSelect off, SelectedRows[0] is the only selected row, and the field
            // follows it and becomes null when the selection is cleared.
            if (this.SelectedRows.Count > 0)
            {
                NcDataGridViewRow tmpRow = this.SelectedRows[0] as NcDataGridViewRow;
                NcListenEintrag tmpEintrag = this.Eintraege[tmpRow.Name];
                this.mSelektierterListenEintrag = tmpEintrag;
            }
            else
            { 
                this.mSelektierterListenEintrag = null;
            }
        }

        #endregion
    }
}
