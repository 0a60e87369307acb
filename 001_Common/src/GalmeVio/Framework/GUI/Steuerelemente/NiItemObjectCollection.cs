/*
 * Enumerable collection of menu item objects with list-style add, remove, range and index-search
 * calls, lookups by position or name, the last used item, and events for add, remove, change and
 * clear.
 */
using System;
using System.Collections.Generic;

namespace GalmeVio.Framework.GUI.Steuerelemente
{
   public interface NiItemObjectCollection : IEnumerable<NiItemObject>
    {
       #region Properties
       event EventHandler ItemAddedEvent;
       event EventHandler ItemRemovedEvent;
       event EventHandler ItemChangedEvent;
       event EventHandler CollectionClearedEvent;

       NiItemObject LastUsedItem { get; }
       NiItemObject this[int index] { get; set; }
       /// <summary>
       /// The name indexer is get-only, unlike the position indexer, so replacing an entry goes
       /// through an index.
       /// </summary>
       NiItemObject this[string name] { get; }
       int Count { get; }
       #endregion

       #region Methods
       void Add(NiItemObject item);
       void Remove(NiItemObject item);
       void RemoveAt(int index);
       bool Contains(NiItemObject item);
       void Clear();
       NiItemObject[] ToArray();
       void AddRange(IEnumerable<NiItemObject> collection);
       int IndexOf(NiItemObject item);
       int IndexOf(NiItemObject item, int index);
       int IndexOf(NiItemObject item, int index, int count);
       #endregion
    }
}
