///////////////////////////////////////////////////////////////////////////////////////////
//
// Implements a Dictionary with events that will be triggered when items are added or 
// removed.                  
//
///////////////////////////////////////////////////////////////////////////////////////////
using System.Collections.Generic;


namespace Framework.General
{
	#region Class NcEventDictionary

	/// <summary>
	/// Wraps a Dictionary and raises events when entries are added, removed or set through the
	/// indexer. Add and Remove change the inner dictionary first and only then notify listeners
	/// through OnItemAdded and OnItemRemoved, so handlers already see the updated contents. Clear
	/// works through Remove, so each entry raises its own removal event. Keys, Values and
	/// enumeration pass straight through to the inner dictionary.
	/// </summary>
	public class NcEventDictionary<K, V> : IEnumerable<KeyValuePair<K, V>>
	{
        public event NdEventDictionaryItemDelegate<K, V> ItemAddedEvent;
        public event NdEventDictionaryItemDelegate<K, V> ItemRemovedEvent;
        public event NdEventDictionaryItemDelegate<K, V> ItemValueChangedEvent;

        public Dictionary<K, V>.KeyCollection Keys { get { return mDictionary.Keys; } }
        public Dictionary<K, V>.ValueCollection Values { get { return mDictionary.Values; } }
        public int Count { get { return mDictionary.Count; } }

        // Constructor
        public NcEventDictionary()
        {
            mDictionary = new Dictionary<K, V>();
        }

        // Insert new item into the dictionary. 
        public void Add(K pKey, V pValue)
        {
            // Adding a key that already exists is silently ignored: the stored value stays and no
            // event fires.
            if( !mDictionary.ContainsKey(pKey) )
            {
                mDictionary.Add(pKey, pValue);
                OnItemAdded(pKey, pValue);
            }
        }

        public void Remove(K pKey)
        {
            if( mDictionary.ContainsKey(pKey) )
            {
                // The value is read before removal so listeners can still receive what was
                // removed.
                V vValue = mDictionary[pKey];
                mDictionary.Remove(pKey);
                OnItemRemoved(pKey, vValue);
            }
        }

        public void Clear()
        {
            // Keys are copied first because Remove changes the dictionary, which would break
            // enumeration over its live key collection.
            List<K> klkeys = new List<K>(mDictionary.Keys);
            foreach (K objKey in klkeys)
            {
                Remove(objKey);
            }
        }

        public bool ContainsKey(K pKey)
        {
            return mDictionary.ContainsKey(pKey);
        }

        public bool ContainsValue(V pValue)
        {
            return mDictionary.ContainsValue(pValue);
        }

        public V this[K pKey]
        {
            set
            {
                // This both inserts new keys and overwrites existing ones, yet only the
                // value-changed event fires, never the added event, even if the value is
                // unchanged.
                mDictionary[pKey] = value;
                
                if( ItemValueChangedEvent != null )
                {
                    ItemValueChangedEvent(pKey, value);
                }

            }
            get
            {
                // A missing key throws KeyNotFoundException from the inner dictionary.
                return (V)mDictionary[pKey];
            }
        }
     
        public IEnumerator<KeyValuePair<K, V>> GetEnumerator()
        {
            return mDictionary.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
     
        private void OnItemAdded( K pKey, V pValue)
        {   
            if( pKey != null && ItemAddedEvent != null )
            {
                ItemAddedEvent(pKey, pValue);
            }
        }

        private void OnItemRemoved(K pKey, V pValue)
        {          
            if( pKey != null && ItemRemovedEvent != null )
            {
                ItemRemovedEvent(pKey, pValue);
            }
        }

        private Dictionary<K, V> mDictionary;  // The contained dictionary. 
	}

	#endregion
}
