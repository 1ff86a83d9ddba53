/*
 * Wraps a Set<T> in a struct that allocates it only when items are first added and drops it again
 * when Remove empties it, so an unused set costs a single null reference. Reads on a null set
 * answer as empty, using shared empty collection and array instances. Being a struct, a copy
 * shares the same Set<T> once one exists, but an Add on a copy whose set is still null allocates
 * only in that copy; Clone and the copy constructor make an independent Set<T>.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using OblaLio;
using OblaLio.Serialization;
using OblaLio.Collections;

namespace OblaLio.Collections
{
    [DebuggerDisplay("Count = {Count}")]
    public struct LazySet<T> : IEnumerable<T>, ISupportEmpty, ICloneable<LazySet<T>>
    {
        Set<T> set;

        public LazySet(IEnumerable<T> collection)
        {
            this.set = null;
            // AddRange allocates the set even when collection is empty.
            AddRange(collection);
        }

        public LazySet(LazySet<T> other)
        {
            if (other.set != null)
                this.set = new Set<T>(other.set);
            else
                this.set = null;
        }

        /// <summary>
        /// Constructs a set with the given capacity. The actual size can be less.
        /// </summary>
        /// <param name="capacity">The capacity.</param>
        /// <exception cref="ArgumentOutOfRangeException"><paramref name="capacity"/> is less than zero.</exception>
        public LazySet(int capacity)
        {
            if (capacity < 0)
                throw new ArgumentOutOfRangeException("capacity", "Capacity is less than zero");

            // A capacity of zero leaves the set unallocated, the same state as the default struct
            // value.
            if (capacity > 0)
                set = new Set<T>(capacity);
            else
                set = null;
        }

        public ICollection<T> Collection
        {
            get { return set ?? (ICollection<T>)EmptyCollection<T>.Default; }
        }

        public void Add(T element)
        {
            if (set == null)
                set = new Set<T>();

            set.Add(element);
        }

        public void AddRange(IEnumerable<T> collection)
        {
            if (set == null)
                set = new Set<T>();

            set.AddRange(collection);
        }

        public bool Remove(T item)
        {
            if (set == null || set.Remove(item) == false)
                return false;

            // Dropping the emptied set returns the struct to its unallocated state.
            if (set.Count == 0)
                set = null;

            return true;
        }

        public bool Contains(T item)
        {
            if (set == null)
                return false;
            return set.Contains(item);
        }

        public void Clear()
        {
            // Clear keeps the allocated set and only empties it, unlike Remove, which is why
            // IsEmpty checks the count as well as null.
            if (set != null)
                set.Clear();
        }

        public int Count
        {
            get
            {
                if (set == null)
                    return 0;
                return set.Count;
            }
        }

        public T[] ToArray()
        {
            if (set == null)
                return EmptyArray<T>.Default;
            return set.ToArray();
        }

        public ICollection<T> AsReadOnly()
        {
            if (set == null)
                return EmptyCollection<T>.Default;
            return CollectionHelper.AsReadOnly(set);
        }

        public void CopyTo(T[] array, int arrayIndex)
        {
            foreach (T item in this)
                array[arrayIndex++] = item;
        }

        public IEnumerator<T> GetEnumerator()
        {
            return Collection.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
        public bool IsEmpty
        {
            get { return set == null || set.Count == 0; }
        }

        public LazySet<T> Clone()
        {
            return new LazySet<T>(this);
        }

        object ICloneable.Clone()
        {
            return Clone();
        }
    }
}
