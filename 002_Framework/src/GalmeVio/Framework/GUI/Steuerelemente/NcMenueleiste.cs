using System;
using System.Collections.Generic;
using System.Windows.Forms;

using GalmeVio.Common.Enumerations;
using GalmeVio.Framework.General;

namespace GalmeVio.Framework.GUI.Steuerelemente
{
    /// <summary>
    /// Menüleiste des Hauptfensters. Zeigt die angemeldeten Items (Text, Icon, Unterpunkte) als
    /// ToolStripMenuItems an und löst beim Klick das Click-Ereignis des Items aus.
    /// Nach dem Ändern von Unterpunkten wird die Leiste mit NiSteuerelement.Invalidate() neu aufgebaut.
    /// </summary>
    public class NcMenueleiste : MenuStrip, NiMenueleiste
    {
        #region Felder

        /// <summary>
        /// Die angemeldeten Items der obersten Ebene in Anzeigereihenfolge
        /// </summary>
        private List<NiItemObject> mItems = new List<NiItemObject>();

        #endregion

        #region Konstruktor

        /// <summary>
        /// Erzeugt eine leere Menüleiste
        /// </summary>
        public NcMenueleiste()
        {
            this.Dock = DockStyle.Top;
            this.Name = "Menueleiste";
        }

        #endregion

        #region NiMenueleiste

        /// <summary>
        /// Hängt ein Item an die Menüleiste an
        /// </summary>
        public void AddItem(NiItemObject item)
        {
            // Null and an item that is already registered are ignored without an error, so adding
            // the same instance twice still gives one entry.
            if (item == null || mItems.Contains(item))
                return;

            mItems.Add(item);
            Aufbauen();
        }

        /// <summary>
        /// Entfernt ein Item aus der Menüleiste
        /// </summary>
        public void RemoveItem(NiItemObject item)
        {
            // Remove returns false for null or an unknown item, and then nothing is unsubscribed
            // or rebuilt.
            if (mItems.Remove(item))
            {
                // After removal, changes to this item no longer rebuild the bar.
                item.DataChanged -= ItemDataChanged;
                Aufbauen();
            }
        }

        /// <summary>
        /// Entfernt das Item an der angegebenen Position
        /// </summary>
        public void RemoveItem(int index)
        {
            // An index outside 0..Count-1 throws ArgumentOutOfRangeException from the list.
            RemoveItem(mItems[index]);
        }

        /// <summary>
        /// Gibt das Item an der angegebenen Position zurück
        /// </summary>
        public NiItemObject GetItem(int index)
        {
            return mItems[index];
        }

        /// <summary>
        /// Gibt das Item der obersten Ebene mit dem Namen zurück oder null
        /// </summary>
        public NiItemObject GetItem(string name)
        {
            // Only top-level items are searched, with ordinal case-insensitive comparison. If
            // several names differ only in case, the first one in display order wins.
            return mItems.Find(pItem => string.Equals(pItem.Name, name, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// Gibt alle Items der obersten Ebene zurück
        /// </summary>
        public NiItemObject[] GetItems()
        {
            // Returns a copy, so changing the array does not change the bar.
            return mItems.ToArray();
        }

        /// <summary>
        /// Baut die Menüleiste aus den Items neu auf (z.B. nach dem Hinzufügen von Unterpunkten) und zeichnet sie neu
        /// </summary>
        void NiSteuerelement.Invalidate()
        {
            // The entries are rebuilt first so that the repaint shows the new state.
            Aufbauen();
            this.Invalidate();
        }

        #endregion

        #region Private Methoden

        /// <summary>
        /// Erzeugt die Menüeinträge aller Items neu
        /// </summary>
        private void Aufbauen()
        {
            // Aufbauen also runs from DataChanged handlers, which may fire on another thread.
            // Invoke waits until the rebuild has run on the UI thread.
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(Aufbauen));
                return;
            }

            // Suspending layout avoids a layout pass for every entry added. It must stay paired
            // with ResumeLayout.
            this.SuspendLayout();
            // Every entry is recreated, so any state set directly on an old ToolStripMenuItem is
            // lost on each rebuild.
            this.Items.Clear();
            foreach (NiItemObject lItem in mItems)
            {
                this.Items.Add(ErzeugeEintrag(lItem));
            }
            this.ResumeLayout();
        }

        /// <summary>
        /// Erzeugt den Menüeintrag zu einem Item samt Unterpunkten
        /// </summary>
        private ToolStripMenuItem ErzeugeEintrag(NiItemObject pItem)
        {
            ToolStripMenuItem lEintrag = new ToolStripMenuItem();
            lEintrag.Name = pItem.Name;
            lEintrag.Tag = pItem;
            // Available is used rather than Visible because ToolStripItem.Visible also reads false
            // while the parent is not shown.
            lEintrag.Available = pItem.Visible;
            lEintrag.Click += new EventHandler(EintragClick);

            // Einmalig anmelden, damit Änderungen am Item die Leiste aktualisieren
            pItem.DataChanged -= ItemDataChanged;
            pItem.DataChanged += ItemDataChanged;

            // Items that are not NiItem get only their Name as text, with no icon, tooltip, rights
            // or sub-items.
            NiItem lItem = pItem as NiItem;
            if (lItem == null)
            {
                lEintrag.Text = pItem.Name;
                return lEintrag;
            }

            lEintrag.Text = lItem.Text;
            lEintrag.Image = lItem.Icon;
            lEintrag.ToolTipText = lItem.Beschreibung;
            // This runs after Available is taken from Visible, so the rights check can only hide
            // an entry, never show it.
            RechteAnwenden(lItem, lEintrag);

            // Sub-items are built recursively and each one is subscribed to DataChanged as well.
            foreach (NiItemObject lUnterItem in lItem.SubItems)
            {
                lEintrag.DropDownItems.Add(ErzeugeEintrag(lUnterItem));
            }

            return lEintrag;
        }

        /// <summary>
        /// Versteckt bzw. sperrt den Eintrag gemäß Rechteverwaltung des Items
        /// </summary>
        private void RechteAnwenden(NiItem pItem, ToolStripMenuItem pEintrag)
        {
            // Without a RechteVerwaltung value, the entry keeps its visibility and stays enabled.
            if (string.IsNullOrEmpty(pItem.RechteVerwaltung))
                return;

            try
            {
                NeRechteStatus lStatus = pItem.RechteStatus;
                // The AND keeps an item hidden whose own Visible is false, whatever the status.
                pEintrag.Available = pEintrag.Available && lStatus != NeRechteStatus.VERSTECKT;
                pEintrag.Enabled = lStatus != NeRechteStatus.VERWEIGERT;
            }
            catch (Exception lEx)
            {
                NcEnvironment.Log.WriteExceptionToLog("NcMenueleiste::RechteAnwenden", lEx);
                // If the status query throws, the entry stays visible but is disabled.
                pEintrag.Enabled = false;
            }
        }

        /// <summary>
        /// Löst das Click-Ereignis des zugehörigen Items aus
        /// </summary>
        private void EintragClick(object sender, EventArgs e)
        {
            // Tag holds the item set in ErzeugeEintrag. Entries whose item is not NiItem do
            // nothing on click.
            NiItem lItem = ((ToolStripItem)sender).Tag as NiItem;
            if (lItem != null)
            {
                lItem.Item_Click(sender, e);
            }
        }

        /// <summary>
        /// Ein Item hat sich geändert: Leiste neu aufbauen
        /// </summary>
        private void ItemDataChanged(object sender, EventArgs e)
        {
            // Any change to any item rebuilds the whole bar.
            Aufbauen();
        }

        #endregion
    }
}
