/*
 * A list that keeps items unique when they come in through Add and raises events when items are
 * added, removed or replaced by index. Add and Remove change the inner list only when membership
 * actually changes, and only then fire their event. Clear goes through Remove for each item, so
 * listeners hear about every removal.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Framework.General
{
    public class NcEventList<T> : NiEventList<T>
    {
        private List<T> mList;

        public event NdEventListItemDelegate<T> ItemAddedEvent;
        public event NdEventListItemDelegate<T> ItemRemovedEvent;
        public event NdEventListItemDelegate<T> ItemChangedEvent;

        public NcEventList()
        {
            mList = new List<T>();
        }

        public void Add(T pItem)
        {
            if (!mList.Contains(pItem))
            {
                mList.Add(pItem);

                OnItemAdded(pItem);
            }

        }

        public void Remove(T pItem)
        {
            if (mList.Contains(pItem))
            {
                mList.Remove(pItem);

                OnItemRemoved(pItem);
            }
        }

        public void Clear()
        {
            // Takes a copy first because Remove changes mList, and enumerating mList while
            // removing from it would throw.
            List<T> wItems = mList.ToList();

            foreach (T wItem in wItems)
                Remove(wItem);
        }

        public int Count
        {
            get
            {
                return mList.Count;
            }
        }

        public bool Contains(T pItem)
        {
            return mList.Contains(pItem);
        }

        public T this[int pIndex]
        {
            get
            {
                return mList[pIndex];
            }
            set
            {
                // Replacing by index fires only ItemChangedEvent with the new value. The old item
                // gets no removal event, and a null value is still announced.
                mList[pIndex] = value;

                if (ItemChangedEvent != null)
                    ItemChangedEvent(value);
            }
        }

        public T[] ToArray()
        {
            return mList.ToArray();
        }

        public IEnumerator<T> GetEnumerator()
        {
            return mList.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return mList.GetEnumerator();
        }


        /* MANAGE EVENTS */
        /*---------------*/
        private void OnItemAdded(T pItem)
        {
            // Null items are stored and counted, but no add or remove event is ever raised for
            // them.
            if (pItem != null && ItemAddedEvent != null)
                ItemAddedEvent(pItem);
        }

        private void OnItemRemoved(T pItem)
        {
            if (pItem != null && ItemRemovedEvent != null)
                ItemRemovedEvent(pItem);
        }


    }
}
