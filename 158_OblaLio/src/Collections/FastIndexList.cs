/*
 * Speeds up IndexOf on a List<T> by keeping a dictionary from each non-null item to its lowest
 * index once the list holds seven or more items. Methods that can move or change items are
 * redeclared with new to call the base and then drop the dictionary through InvalidateTable, and
 * IndexOf rebuilds it lazily on the next lookup. Because these members hide rather than override
 * List<T>'s, the dictionary stays in step only while the list is changed through a
 * FastIndexList<T> reference.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using OblaLio;
using OblaLio.Serialization;
using OblaLio.Collections;

namespace OblaLio.Collections
{
    public class FastIndexList<T> : List<T>
    {
        /// <summary>
        /// useTable says whether IndexOf should consult table at all; invalid says table has been
        /// cleared and must be rebuilt before it is used.
        /// </summary>
        private bool useTable;
        private bool invalid;
        private readonly Dictionary<T, int> table;
        const int CountAtWhichToUseDictionary = 7;

        public FastIndexList()
        {
            table = new Dictionary<T, int>();
            useTable = false;
            invalid = false;
        }

        public FastIndexList(int capacity)
            : base(capacity)
        {
            table = new Dictionary<T, int>(capacity);
            useTable = false;
            invalid = false;
        }

        public FastIndexList(IEnumerable<T> collection)
            : base(collection)
        {
            int count = Count;
            table = new Dictionary<T, int>(count);
            RebuildTable();
        }

        /// <summary>
        /// Empties table without refilling it: small lists go back to linear search, larger ones
        /// are marked invalid so the rebuild cost is paid only if IndexOf is called.
        /// </summary>
        private void InvalidateTable()
        {
            table.Clear();

            if (Count < CountAtWhichToUseDictionary)
            {
                useTable = false;
                invalid = false;
            }
            else
            {
                useTable = true;
                invalid = true;
            }
        }

        private void RebuildTable()
        {
            table.Clear();

            if (Count < CountAtWhichToUseDictionary)
            {
                useTable = false;
                invalid = false;
            }
            else
            {
                useTable = true;
                // Walking from the end lets the write for an earlier index win, so with duplicates
                // the table keeps the first position as List<T>.IndexOf does; for items a, b, a
                // the entry for a ends as 0. Nulls cannot be Dictionary keys and are left out.
                for (int i = Count - 1; i >= 0; --i)
                    if (this[i] != null)
                        table[this[i]] = i;
                invalid = false;
            }
        }

        [System.Diagnostics.Conditional("DEBUG")]
        private void AssertValid()
        {
        }

        public new int IndexOf(T item)
        {
            // Null items and small lists use the linear search in List<T>.
            if (!useTable || item == null)
                return base.IndexOf(item);
            if (invalid)
            {
                // The rebuild may find the list has shrunk below the threshold, in which case it
                // turns the table off and the linear search answers.
                RebuildTable();
                if (!useTable)
                    return base.IndexOf(item);
            }
            int result;
            if (table.TryGetValue(item, out result))
                return result;
            return -1;
        }

        public new void Insert(int index, T item)
        {
            base.Insert(index, item);
            if (!useTable)
                InvalidateTable();
            else if (!invalid)
            {
                int count = Count;
                if (index == count)
                {
                    if (this.table.Count == count)
                        this.table[item] = index;
                    else if (!this.table.ContainsKey(item))
                        this.table[item] = index;
                }
                else
                    InvalidateTable();
            }
        }

        public new T this[int index]
        {
            get
            {
                return base[index];
            }
            set
            {
                base[index] = value;
                InvalidateTable();
            }
        }

        public new void Add(T item)
        {
            base.Add(item);
            int count = Count;
            // A key already present keeps its existing, earlier index, so duplicates still map to
            // their first position.
            if (item != null && !this.table.ContainsKey(item))
                this.table[item] = count - 1;
            // When the seventh item arrives (count 7 with useTable still false), the table is
            // switched on and marked invalid, so the next IndexOf rebuilds it from all items.
            if (!useTable && count >= CountAtWhichToUseDictionary)
                InvalidateTable();
        }

        public new void AddRange(IEnumerable<T> collection)
        {
            base.AddRange(collection);
            InvalidateTable();
        }

        public new void Clear()
        {
            base.Clear();
            InvalidateTable();
        }

        public new void InsertRange(int index, IEnumerable<T> collection)
        {
            base.InsertRange(index, collection);
            InvalidateTable();
        }

        public new bool Remove(T item)
        {
            bool result = base.Remove(item);
            InvalidateTable();
            return result;
        }

        public new int RemoveAll(Predicate<T> match)
        {
            int result = base.RemoveAll(match);
            InvalidateTable();
            return result;
        }

        public new void RemoveAt(int index)
        {
            base.RemoveAt(index);
            InvalidateTable();
        }

        public new void RemoveRange(int index, int count)
        {
            // Nothing is removed, so the table stays valid and no rebuild is forced.
            if (count == 0)
                return;
            base.RemoveRange(index, count);
            InvalidateTable();
        }

        public new void Reverse()
        {
            // With fewer than two items reversing or sorting cannot move anything, so the table is
            // left as it is.
            if (Count < 2)
                return;
            base.Reverse();
            InvalidateTable();
        }

        public new void Reverse(int index, int count)
        {
            if (count < 2)
                return;
            base.Reverse(index, count);
            InvalidateTable();
        }

        public new void Sort()
        {
            if (Count < 2)
                return;
            base.Sort();
            InvalidateTable();
        }

        public new void Sort(Comparison<T> comparison)
        {
            if (Count < 2)
                return;
            base.Sort(comparison);
            InvalidateTable();
        }

        public new void Sort(IComparer<T> comparer)
        {
            if (Count < 2)
                return;
            base.Sort(comparer);
            InvalidateTable();
        }

        public new void Sort(int index, int count, IComparer<T> comparer)
        {
            if (count < 2)
                return;
            base.Sort(index, count, comparer);
            InvalidateTable();
        }
    }
}
