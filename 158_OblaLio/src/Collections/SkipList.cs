using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;

namespace OblaLio.Collections
{
    /// <summary>
    /// A list kept in the order of a sort comparer, as a skip list: each entry is linked on a random
    /// number of levels, so a search skips ahead on the upper levels and finds its place in
    /// logarithmic time. Entries that sort equal are told apart by the match comparer when removing.
    /// </summary>
    /// <typeparam name="T">The entry type.</typeparam>
    [DebuggerDisplay("Count = {Count}")]
    public class SkipList<T> : IEnumerable<T>
    {
        const int MaxLevels = 32;

        class Node
        {
            public readonly T Value;
            public Node[] Next;

            public Node(T value, int levels)
            {
                Value = value;
                Next = new Node[levels];
            }
        }

        readonly IComparer<T> sortComparer;
        readonly IEqualityComparer<T> matchComparer;
        readonly Random random = new Random();
        readonly Node head;
        int count;

        /// <param name="capacity">The number of entries expected; the levels grow beyond it as entries are added.</param>
        /// <param name="sortComparer">Orders the entries.</param>
        /// <param name="matchComparer">Tells which of the entries that sort equal is the one to remove.</param>
        public SkipList(int capacity, IComparer<T> sortComparer, IEqualityComparer<T> matchComparer)
        {
            this.sortComparer = sortComparer;
            this.matchComparer = matchComparer;
            this.head = new Node(default(T), LevelsFor(capacity));
        }

        /// <summary>
        /// Enough levels that a list of the given size is searched in about log2(size) steps.
        /// </summary>
        static int LevelsFor(int size)
        {
            int levels = 1;
            while (levels < MaxLevels && (1 << levels) < size)
                levels++;
            return levels;
        }

        public int Count { get { return count; } }

        /// <summary>
        /// Adds the entry after any entries that sort equal to it.
        /// </summary>
        public void Add(T item)
        {
            int levels = LevelsFor(count + 1);
            if (levels > head.Next.Length)
                Array.Resize(ref head.Next, levels);

            Node[] update = FindPredecessors(item, true);
            int nodeLevels = 1;
            while (nodeLevels < head.Next.Length && random.Next(2) == 0)
                nodeLevels++;

            var node = new Node(item, nodeLevels);
            for (int i = 0; i < nodeLevels; i++)
            {
                node.Next[i] = update[i].Next[i];
                update[i].Next[i] = node;
            }
            count++;
        }

        /// <summary>
        /// Removes one entry that sorts equal to the item and matches it.
        /// </summary>
        /// <returns>True if an entry was found and removed.</returns>
        public bool Remove(T item)
        {
            Node[] update = FindPredecessors(item, false);
            Node target = update[0].Next[0];
            while (target != null && sortComparer.Compare(target.Value, item) == 0 && !matchComparer.Equals(target.Value, item))
                target = target.Next[0];
            if (target == null || sortComparer.Compare(target.Value, item) != 0)
                return false;

            for (int i = 0; i < target.Next.Length; i++)
            {
                // The predecessor found stands before every entry that sorts equal, so the target
                // is reached on each of its levels by walking over those entries.
                Node previous = update[i];
                while (previous.Next[i] != target)
                    previous = previous.Next[i];
                previous.Next[i] = target.Next[i];
            }
            count--;
            return true;
        }

        public void Clear()
        {
            head.Next = new Node[1];
            count = 0;
        }

        /// <summary>
        /// The entries in order, from the first that does not sort before the probe.
        /// </summary>
        public IEnumerable<T> WalkFrom(T probe)
        {
            for (Node node = FindPredecessors(probe, false)[0].Next[0]; node != null; node = node.Next[0])
                yield return node.Value;
        }

        public IEnumerator<T> GetEnumerator()
        {
            for (Node node = head.Next[0]; node != null; node = node.Next[0])
                yield return node.Value;
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        /// <summary>
        /// On each level, the last node before the place of the item: before the entries that sort
        /// equal to it, or (afterEqual) after them.
        /// </summary>
        Node[] FindPredecessors(T item, bool afterEqual)
        {
            var update = new Node[head.Next.Length];
            Node node = head;
            for (int i = head.Next.Length - 1; i >= 0; i--)
            {
                while (node.Next[i] != null)
                {
                    int comparison = sortComparer.Compare(node.Next[i].Value, item);
                    if (comparison < 0 || (afterEqual && comparison == 0))
                        node = node.Next[i];
                    else
                        break;
                }
                update[i] = node;
            }
            return update;
        }
    }
}
