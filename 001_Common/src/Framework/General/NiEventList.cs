/*
 * Declares a list contract that is enumerable, indexable and copyable to an array, and raises
 * events carrying the affected item when an item is added, removed or changed.
 */
namespace Framework.General
{

    public delegate void NdEventListItemDelegate<T>(T pItem);

    public interface NiEventList<T> : System.Collections.Generic.IEnumerable<T>, System.Collections.IEnumerable
    {

        event NdEventListItemDelegate<T> ItemAddedEvent;

        event NdEventListItemDelegate<T> ItemRemovedEvent;

        event NdEventListItemDelegate<T> ItemChangedEvent;

        void Add(T pItem);

        void Remove(T pItem);

        void Clear();

        int Count { get; }

        bool Contains(T pItem);

        T this[int pIndex] { get; set; }
        
        T[] ToArray();

        System.Collections.Generic.IEnumerator<T> GetEnumerator();

    }

}
