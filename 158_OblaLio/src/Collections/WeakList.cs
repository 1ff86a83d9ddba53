using System;
using System.Collections;
using System.Collections.Generic;

namespace OblaLio.Collections
{
    /// <summary>
    /// Implements a list of items held by weak reference. This list abstracts away
    /// the weak reference mechanism and runs as if the items in the list were held
    /// by strong reference. Items will be returned in the order they were added to
    /// the list, as if this is a list not a set.
    /// 
    /// To implement the list as such, WeakList must be purgeable.
    /// </summary>
    public class WeakList<T> : Purgeable, ICollection<T>
        where T : class
    {
        private List<WeakReference<T>> list = new List<WeakReference<T>>();

        /// <summary>
        /// Initializes a WeakList with no entries.
        /// </summary>
        public WeakList()
        { }

        /// <summary>
        /// Initializes the WeakList to the specified items, in the specified order.
        /// </summary>
        /// <param name="items">The items to initialize the list to.</param>
        public WeakList(IEnumerable<T> items)
        {
            foreach (T item in items)
                this.Add(item);
        }

        /// <summary>
        /// Reports whether any of the items in the list are alive.
        /// </summary>
        public bool AnyAlive
        {
            get
            {
                if (list.Count == 0)
                    return false;

                foreach (WeakReference<T> wr in list)
                {
                    if (wr.Target != null)
                        return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Retrieves the set of live (non-collected) items in the list in the same order
        /// as they were added to the list.
        /// </summary>
        public ICollection<T> LiveItems
        {
            get
            {
                if (list.Count == 0)
                    return EmptyCollection<T>.Default;

                List<T> items = new List<T>(list.Count);
                foreach (WeakReference<T> wr in list)
                {
                    T item = wr.Target;
                    if (item != null)
                        items.Add(item);
                }
                return items;
            }
        }

        /// <summary>
        /// Walks live items so that live items can be used in an incremental fashion.
        /// </summary>
        public IEnumerable<T> WalkLiveItems
        {
            get
            {
                if (list.Count == 0)
                    yield break;

                foreach (WeakReference<T> wr in list)
                {
                    T item = wr.Target;
                    if (item != null)
                        yield return item;
                }
            }
        }

        /// <summary>
        /// Compacts the space used by dead items in the list.
        /// </summary>
        /// <returns>True if any dead items were dropped, false otherwise.</returns>
        public bool Compact()
        {
            int liveIndex = 0;
            // Survivors are moved down in place so relative order is kept and RemoveRange trims
            // only the tail.
            for (int ii = 0, cc = list.Count; ii < cc; ii++)
            {
                if (list[ii].IsAlive)
                    list[liveIndex++] = list[ii];
            }

            // The list count is unchanged during the loop, so everything past liveIndex is a
            // leftover or dead slot.
            int deadCount = (list.Count - liveIndex);
            if (deadCount > 0)
            {
                list.RemoveRange(liveIndex, deadCount);
                return true;
            }
            return false;
        }


        public void AddRange(IEnumerable<T> items)
        {
            Argument.IsNotNull("items", items);
            // Existing dead entries are removed once before appending; items in the new range are
            // not checked for null.
            Compact();
            foreach (T item in items)
                list.Add(new WeakReference<T>(item));
        }

        #region ICollection<T> Members

        public void Add(T item)
        {
            Argument.IsNotNull("item", item);

            // Same in-place compaction as Compact, run on every Add so the list does not grow with
            // dead entries.
            int liveIndex = 0;
            for (int ii = 0, cc = list.Count; ii < cc; ii++)
            {
                if (list[ii].IsAlive)
                    list[liveIndex++] = list[ii];
            }
            int deadCount = list.Count - liveIndex;
            if (deadCount > 0)
                list.RemoveRange(liveIndex, deadCount);

            list.Add(new WeakReference<T>(item));
        }

        /// <summary>
        /// Appends an item to the end of the list without compacting the internal list.
        /// This can cause the internal storage to grow larger than necessary, leaving 
        /// stale entries in the internal list.
        /// </summary>
        public void AddWithoutCompacting(T item)
        {
            Argument.IsNotNull("item", item);

            // we truncate only those entries at the end of the internal list
            // to make it correct, but to delay compaction of the remainder
            int indexLast = (list.Count - 1);
            // Only the dead run at the tail is trimmed; dead entries earlier in the list are left
            // for a later Compact.
            for (; indexLast >= 0; indexLast--)
            {
                if (list[indexLast].IsAlive)
                    break;
            }
            if (indexLast < (list.Count - 1))
                list.RemoveRange(indexLast + 1, list.Count - indexLast - 1);

            list.Add(new WeakReference<T>(item));
        }

        public void Clear()
        {
            list.Clear();
        }

        public bool Contains(T item)
        {
            Argument.IsNotNull("item", item);
            foreach (WeakReference<T> wr in list)
            {
                // Identity comparison; a dead entry only ever matches null, which the argument
                // check excludes.
                if (wr.Target == item)
                    return true;
            }
            return false;
        }

        public void CopyTo(T[] array, int arrayIndex)
        {
            Argument.IsNotNull("array", array);
            foreach (WeakReference<T> wr in list)
                array[arrayIndex++] = wr.Target;
        }

        /// <summary>
        /// Includes dead entries not yet compacted, so it can exceed the number of live items.
        /// </summary>
        public int Count => list.Count;

        public bool IsReadOnly => false;

        public bool Remove(T item)
        {
            Argument.IsNotNull("item", item);

            int i = 0;
            bool found = false;
            foreach (WeakReference<T> wr in list)
            {
                // Removes only the first matching entry by reference, without compacting the rest.
                if (wr.Target == item)
                {
                    found = true;
                    break;
                }
                i++;
            }
            if (found)
            {
                list.RemoveAt(i);
                return true;
            }
            return false;
        }

        #endregion
        #region IEnumerable<T> Members

        public IEnumerator<T> GetEnumerator()
        {
            foreach (WeakReference<T> wr in list)
                yield return wr.Target;
        }

        #endregion
        #region IEnumerable Members

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        #endregion
        #region Purgeable Members

        public override bool Purge()
        {
            return Compact();
        }

        #endregion
    }
}
