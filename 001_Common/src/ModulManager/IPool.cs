/*
 * Enumerable pool with read-only indexing, add, remove, clear, contains and array copy; its add
 * and remove events pass both the pool and the item.
 */
namespace ModulManager
{
    using System.Collections.Generic;

    public delegate void ItemEventHandler<T>(IPool<T> pool, T item);

    public interface IPool<T> : IEnumerable<T>, System.Collections.IEnumerable
    {
        event ItemEventHandler<T> ItemAddedEvent;

        event ItemEventHandler<T> ItemRemovedEvent;

        void Add(T item);

        void Remove(T item);

        void Clear();

        bool Contains(T item);

        T[] ToArray();

        T this[int index] { get; }
    }
}
