using System;
using System.Collections.Generic;

namespace OblaLio.Collections
{
    /// <summary>
    /// A list of at most a given number of items, addressed by running index: the first item kept is at
    /// <see cref="Start"/>, the last at Start + Count - 1. Adding to a full list drops the oldest item and
    /// moves Start on, so the items kept keep their indices; so does removing items from the start.
    /// </summary>
    public class CircularList<T> where T : class
    {
        private readonly List<T> items;
        private readonly int capacity;
        private int start;

        public CircularList(int capacity)
        {
            if (capacity <= 0)
                throw new ArgumentOutOfRangeException(nameof(capacity));
            this.capacity = capacity;
            items = new List<T>(capacity);
        }

        /// <summary>
        /// The running index of the first item kept.
        /// </summary>
        public int Start
        {
            get { return start; }
        }

        public int Count
        {
            get { return items.Count; }
        }

        public T this[int index]
        {
            get { return items[index - start]; }
        }

        /// <summary>
        /// Adds the item after the last one; returns the oldest item when it was dropped to make room, else null.
        /// </summary>
        public T Add(T item)
        {
            T dropped = null;
            if (items.Count == capacity)
            {
                dropped = items[0];
                items.RemoveAt(0);
                start++;
            }
            items.Add(item);
            return dropped;
        }

        /// <summary>
        /// Removes count items from the running index on. Removed from the start, the items after keep their
        /// indices; removed further on, the items after move down by count.
        /// </summary>
        public void RemoveRange(int index, int count)
        {
            if (index < start || count < 0 || index - start + count > items.Count)
                throw new ArgumentOutOfRangeException(nameof(index));
            items.RemoveRange(index - start, count);
            if (index == start)
                start += count;
        }
    }
}
