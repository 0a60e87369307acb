// Stand-in für FarsiLibrary.Win (FATabStrip von FarsiLibrary), das keine Registry anbietet.
// Gebaut auf WinForms. Hier: die Tab-Liste, die jede Änderung an ihren FATabStrip meldet.
using System;
using System.Collections.ObjectModel;

namespace FarsiLibrary.Win
{
    /// <summary>
    /// Die Tabs eines <see cref="FATabStrip"/> in Anzeigereihenfolge.
    /// Hinzufügen, Entfernen und Leeren werden sofort im FATabStrip sichtbar.
    /// </summary>
    public class FATabStripItemCollection : Collection<FATabStripItem>
    {
        private readonly FATabStrip mBesitzer;

        internal FATabStripItemCollection(FATabStrip pBesitzer)
        {
            mBesitzer = pBesitzer;
        }

        /// <summary>
        /// Fügt ein Tab ein; ein bereits enthaltenes Tab wird nicht ein zweites Mal aufgenommen.
        /// </summary>
        protected override void InsertItem(Int32 pIndex, FATabStripItem pItem)
        {
            if (pItem == null)
                throw new ArgumentNullException("pItem");
            if (Contains(pItem))
                return;

            base.InsertItem(pIndex, pItem);
            mBesitzer.ItemHinzugefuegt(pItem);
        }

        /// <summary>
        /// Entfernt das Tab an der Stelle <paramref name="pIndex"/>.
        /// </summary>
        protected override void RemoveItem(Int32 pIndex)
        {
            FATabStripItem lItem = this[pIndex];
            base.RemoveItem(pIndex);
            mBesitzer.ItemEntfernt(lItem);
        }

        /// <summary>
        /// Entfernt alle Tabs.
        /// </summary>
        protected override void ClearItems()
        {
            FATabStripItem[] lItems = new FATabStripItem[Count];
            CopyTo(lItems, 0);
            base.ClearItems();

            foreach (FATabStripItem lItem in lItems)
                mBesitzer.ItemEntfernt(lItem);
        }

        /// <summary>
        /// Ersetzt das Tab an der Stelle <paramref name="pIndex"/> (Entfernen, dann Einfügen).
        /// </summary>
        protected override void SetItem(Int32 pIndex, FATabStripItem pItem)
        {
            RemoveItem(pIndex);
            InsertItem(pIndex, pItem);
        }
    }
}
