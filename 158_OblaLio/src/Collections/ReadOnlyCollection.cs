/*
 * Provides a base for read-only collections whose subclasses supply only enumeration, plus a
 * wrapper that exposes an existing collection through it. Add, Clear and Remove throw
 * Error.ReadOnly. Contains, CopyTo and Count fall back to enumeration and are virtual, so a
 * subclass with a faster source can override them, as the wrapper does.
 */
using System;
using System.Collections.Generic;

namespace OblaLio.Collections
{
    public abstract class ReadOnlyCollection<T> : ICollection<T>
    {
        protected ReadOnlyCollection()
        {
        }

        public void Add(T item)
        {
            throw Error.ReadOnly;
        }

        public void Clear()
        {
            throw Error.ReadOnly;
        }

        public virtual bool Contains(T item)
        {
            // Casting to object lets an unconstrained T be null-checked. A null element matches
            // only a null item, and a boxed value type is never null.
            foreach (T element in this)
            {
                if ((object)element == null) { if ((object)item == null) return true; }
                else if (element.Equals(item)) return true;
            }
            return false;
        }

        public virtual void CopyTo(T[] array, int arrayIndex)
        {
            foreach (T element in this)
                array[arrayIndex++] = element;
        }

        public virtual int Count
        {
            get
            {
                // Walks the whole enumeration, costing one step per element.
                int count = 0;
                using (IEnumerator<T> enumerator = this.GetEnumerator())
                    while (enumerator.MoveNext())
                        count++;
                return count;
            }
        }

        public bool IsReadOnly
        {
            get { return true; }
        }

        public bool Remove(T item)
        {
            throw Error.ReadOnly;
        }

        public abstract IEnumerator<T> GetEnumerator();

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    /// <summary>
    /// Forwards every read to the wrapped collection, while writes still throw through the base
    /// class.
    /// </summary>
    internal class ReadOnlyCollectionWrapper<T> : ReadOnlyCollection<T>
    {
        ICollection<T> collection;

        public ReadOnlyCollectionWrapper(ICollection<T> collection)
        {
            this.collection = collection;
        }

        public override int Count
        {
            get { return collection.Count; }
        }

        public override bool Contains(T item)
        {
            return collection.Contains(item);
        }

        public override void CopyTo(T[] array, int arrayIndex)
        {
            collection.CopyTo(array, arrayIndex);
        }

        public override IEnumerator<T> GetEnumerator()
        {
            return collection.GetEnumerator();
        }
    }
}
