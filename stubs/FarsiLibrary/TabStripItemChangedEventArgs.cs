// Stand-in für FarsiLibrary.Win (FATabStrip von FarsiLibrary), das keine Registry anbietet.
// Gebaut auf WinForms. Hier: Ereignisdaten und Delegat für den Wechsel des gewählten Tabs.
using System;

namespace FarsiLibrary.Win
{
    /// <summary>
    /// Behandelt einen Wechsel des gewählten Tabs eines <see cref="FATabStrip"/>.
    /// </summary>
    /// <param name="e">Daten zum Wechsel</param>
    public delegate void TabStripItemChangedHandler(TabStripItemChangedEventArgs e);

    /// <summary>
    /// Daten zum Ereignis <see cref="FATabStrip.TabStripItemSelectionChanged"/>.
    /// </summary>
    public class TabStripItemChangedEventArgs : EventArgs
    {
        private readonly FATabStripItem mItem;

        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="pItem">Das nun gewählte Tab (oder null, wenn keines mehr gewählt ist)</param>
        public TabStripItemChangedEventArgs(FATabStripItem pItem)
        {
            mItem = pItem;
        }

        /// <summary>
        /// Das nun gewählte Tab (oder null)
        /// </summary>
        public FATabStripItem Item
        {
            get { return mItem; }
        }
    }
}
