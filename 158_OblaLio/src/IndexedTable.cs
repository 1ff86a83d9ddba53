/*
 * Stores items under integer indices in a dictionary, handing each new item the lowest unused
 * index from zero so gaps left by removals are reused. Add and Remove(T) both find an item by a
 * linear Equals scan in GetIndex, so adding an equal item again returns its existing index.
 */
using System.Collections.Generic;

namespace OblaLio
{
    public class IndexedTable<T> : IEnumerable<T>
    {
        Dictionary<int, T> baseTable = new Dictionary<int, T>();

        public int Add(T item)
        {
            if (item == null)
                return -1;
            int id = GetIndex(item);
            if (id == -1)
            {
                // GetIndex returned -1, so the search starts at 0; with indices 0, 1 and 3 taken,
                // the loop stops at 2.
                id += 1;
                while (baseTable.ContainsKey(id)) //no guarantee that the number of things remaining in the table is the max index, as you can delete the last one via index and it all gets wacky
                    id++;
                baseTable[id] = item;
            }
            return id;
        }

        public int GetIndex(T item)
        {
            if (item == null)
                return -1;

            foreach (var pair in baseTable)
            {
                // Returns the first equal item's key in dictionary order; the cost grows with the
                // table size.
                if (pair.Value.Equals(item))
                    return pair.Key;
            }
            return -1;
        }

        public void Remove(int index)
        {
            baseTable.Remove(index);
        }

        public void Remove(T item)
        {
            int index = GetIndex(item);
            if (index != -1)
                Remove(index);
        }

        public void Clear()
        {
            baseTable.Clear();
        }

        /// <summary>
        /// Getting an absent index throws; setting skips Add's null and duplicate checks.
        /// </summary>
        public T this[int index]
        {
            get { return baseTable[index]; }
            set { baseTable[index] = value; }
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        public IEnumerator<T> GetEnumerator()
        {
            return baseTable.Values.GetEnumerator();
        }

        /// <summary>
        /// <seealso cref="Dictionary{TKey, TValue}.ContainsKey(TKey)"/>
        /// </summary>
        public bool ContainsKey(int index)
        {
            return baseTable.ContainsKey(index);
        }

        public IndexedTable<T> Clone()
        {
            IndexedTable<T> cloneTable = new IndexedTable<T>();
            
            // Only the index-to-item pairs are copied; reference-type items are shared with the
            // original.
            foreach (var pair in baseTable)
            {
                cloneTable.baseTable[pair.Key] = pair.Value;
            }
            return cloneTable;
        }

        public ICollection<int> Indices
        {
            get
            {
                return baseTable.Keys;
            }
        }
    }
}
