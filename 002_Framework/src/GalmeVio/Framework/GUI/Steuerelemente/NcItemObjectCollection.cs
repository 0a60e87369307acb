using System;
using System.Collections;
using System.Collections.Generic;

namespace GalmeVio.Framework.GUI.Steuerelemente
{
    /// <summary>
    /// Liste von Menü-Items, die bei jeder Änderung ein Ereignis auslöst.
    /// Das betroffene Item steht während des Ereignisses in LastUsedItem.
    /// </summary>
    public class NcItemObjectCollection : NiItemObjectCollection
    {
        #region Felder
        private readonly List<NiItemObject> mItems = new List<NiItemObject>();
        private NiItemObject mLastUsedItem;
        #endregion

        #region Ereignisse
        /// <summary>
        /// Tritt auf, nachdem ein Item hinzugefügt wurde
        /// </summary>
        public event EventHandler ItemAddedEvent;

        /// <summary>
        /// Tritt auf, nachdem ein Item entfernt wurde
        /// </summary>
        public event EventHandler ItemRemovedEvent;

        /// <summary>
        /// Tritt auf, wenn ein Item ersetzt wurde oder sich seine Daten geändert haben
        /// </summary>
        public event EventHandler ItemChangedEvent;

        /// <summary>
        /// Tritt auf, nachdem die Liste geleert wurde
        /// </summary>
        public event EventHandler CollectionClearedEvent;
        #endregion

        #region Eigenschaften
        /// <summary>
        /// Das zuletzt hinzugefügte, entfernte oder geänderte Item
        /// </summary>
        public NiItemObject LastUsedItem
        {
            get { return mLastUsedItem; }
        }

        /// <summary>
        /// Liefert oder ersetzt das Item an der Position pIndex
        /// </summary>
        public NiItemObject this[int pIndex]
        {
            get { return mItems[pIndex]; }
            set
            {
                mItems[pIndex].DataChanged -= ItemDataChangedEventHandler;
                mItems[pIndex] = value;
                value.DataChanged += ItemDataChangedEventHandler;
                Ausloesen(ItemChangedEvent, value);
            }
        }

        /// <summary>
        /// Liefert das Item mit dem Namen pName
        /// </summary>
        /// <exception cref="KeyNotFoundException">Es gibt kein Item mit diesem Namen</exception>
        public NiItemObject this[string pName]
        {
            get
            {
                NiItemObject lItem = mItems.Find(i => i.Name == pName);
                if (lItem == null)
                {
                    throw new KeyNotFoundException(string.Format("Das Item '{0}' ist nicht vorhanden.", pName));
                }
                return lItem;
            }
        }

        /// <summary>
        /// Anzahl der Items
        /// </summary>
        public int Count
        {
            get { return mItems.Count; }
        }
        #endregion

        #region Methoden
        /// <summary>
        /// Fügt ein Item hinzu
        /// </summary>
        public void Add(NiItemObject pItem)
        {
            mItems.Add(pItem);
            pItem.DataChanged += ItemDataChangedEventHandler;
            Ausloesen(ItemAddedEvent, pItem);
        }

        /// <summary>
        /// Fügt mehrere Items einzeln hinzu
        /// </summary>
        public void AddRange(IEnumerable<NiItemObject> pItems)
        {
            foreach (NiItemObject lItem in pItems)
            {
                Add(lItem);
            }
        }

        /// <summary>
        /// Entfernt ein Item
        /// </summary>
        public void Remove(NiItemObject pItem)
        {
            if (mItems.Remove(pItem))
            {
                pItem.DataChanged -= ItemDataChangedEventHandler;
                Ausloesen(ItemRemovedEvent, pItem);
            }
        }

        /// <summary>
        /// Entfernt das Item an der Position pIndex
        /// </summary>
        public void RemoveAt(int pIndex)
        {
            Remove(mItems[pIndex]);
        }

        /// <summary>
        /// Prüft, ob das Item enthalten ist
        /// </summary>
        public bool Contains(NiItemObject pItem)
        {
            return mItems.Contains(pItem);
        }

        /// <summary>
        /// Entfernt alle Items
        /// </summary>
        public void Clear()
        {
            foreach (NiItemObject lItem in mItems)
            {
                lItem.DataChanged -= ItemDataChangedEventHandler;
            }
            mItems.Clear();
            Ausloesen(CollectionClearedEvent, null);
        }

        /// <summary>
        /// Liefert die Items als Array
        /// </summary>
        public NiItemObject[] ToArray()
        {
            return mItems.ToArray();
        }

        /// <summary>
        /// Liefert die Position des Items (-1 = nicht enthalten)
        /// </summary>
        public int IndexOf(NiItemObject pItem)
        {
            return mItems.IndexOf(pItem);
        }

        /// <summary>
        /// Liefert die Position des Items ab pIndex (-1 = nicht enthalten)
        /// </summary>
        public int IndexOf(NiItemObject pItem, int pIndex)
        {
            return mItems.IndexOf(pItem, pIndex);
        }

        /// <summary>
        /// Liefert die Position des Items im Bereich ab pIndex (-1 = nicht enthalten)
        /// </summary>
        public int IndexOf(NiItemObject pItem, int pIndex, int pAnzahl)
        {
            return mItems.IndexOf(pItem, pIndex, pAnzahl);
        }

        /// <summary>
        /// Liefert den Enumerator über die Items
        /// </summary>
        public IEnumerator<NiItemObject> GetEnumerator()
        {
            return mItems.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        private void ItemDataChangedEventHandler(object sender, EventArgs e)
        {
            Ausloesen(ItemChangedEvent, sender as NiItemObject);
        }

        /// <summary>
        /// Merkt sich das betroffene Item und löst das Ereignis aus
        /// </summary>
        private void Ausloesen(EventHandler pEreignis, NiItemObject pItem)
        {
            mLastUsedItem = pItem;
            if (pEreignis != null)
            {
                pEreignis(this, EventArgs.Empty);
            }
        }
        #endregion
    }
}
