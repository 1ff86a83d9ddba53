using System;
using System.Collections.Generic;
using System.Linq;

using OblaLio.Collections;

namespace OblaLio.Geometry
{
    /// <summary>
    /// The items of a list reordered: those outside the given runs (first and last index) first,
    /// then those of the runs, each in list order.
    /// </summary>
    internal class ReorderList<T> : System.Collections.ObjectModel.ReadOnlyCollection<T>
    {
        private readonly int[] originalIndices;

        public ReorderList(IList<T> list, Pair<int, int>[] runs) : this(list, Order(list.Count, runs))
        {
        }

        private ReorderList(IList<T> list, int[] originalIndices) : base(Array.ConvertAll(originalIndices, i => list[i]))
        {
            this.originalIndices = originalIndices;
        }

        /// <summary>
        /// The index in the list of the item at the given index here.
        /// </summary>
        public int GetOriginalIndex(int index)
        {
            return originalIndices[index];
        }

        private static int[] Order(int count, Pair<int, int>[] runs)
        {
            List<int> inRuns = runs.SelectMany(run => Enumerable.Range(run.First, run.Second - run.First + 1)).ToList();
            HashSet<int> inRunSet = new HashSet<int>(inRuns);
            return Enumerable.Range(0, count).Where(i => !inRunSet.Contains(i)).Concat(inRuns).ToArray();
        }
    }
}
