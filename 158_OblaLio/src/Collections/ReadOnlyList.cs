using System;
using System.Collections.Generic;

namespace OblaLio.Collections
{
    /// <summary>
    /// Base for read-only lists. Mutators always throw. The indexer and IndexOf fall back to
    /// enumeration unless overridden.
    /// </summary>
    public abstract class ReadOnlyList<T> : ReadOnlyCollection<T>, IList<T>, IReadOnlyList<T>
    {
        protected ReadOnlyList()
        {
        }

        public virtual T this[int index]
        {
            get
            {
                if (index >= 0)
                {
                    int i = 0;
                    foreach (T element in this)
                        if (i++ == index)
                            return element;
                }
                throw new ArgumentOutOfRangeException("index");
            }
            set { throw Error.ReadOnly; }
        }

        public virtual int IndexOf(T item)
        {
            var comparer = EqualityComparer<T>.Default;
            int i = 0;
            foreach (T element in this)
            {
                if (comparer.Equals(element, item))
                    return i;
                i++;
            }
            return -1;
        }

        public void Insert(int index, T item)
        {
            throw Error.ReadOnly;
        }

        public void RemoveAt(int index)
        {
            throw Error.ReadOnly;
        }
    }
}
