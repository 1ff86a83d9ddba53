using System;
using System.Collections.Generic;

namespace OblaLio.Collections
{
    /// <summary>
    /// Orders items so that each comes after the items it depends on.
    /// </summary>
    public static class TopologicalSorter
    {
        /// <summary>
        /// The keys of the graph and their values, each once, every key after the values it maps to (the items it
        /// depends on); otherwise in the order of the keys. A cycle is cut where it closes.
        /// </summary>
        public static T[] TopologicalSort<T>(NullableKeyMultiValueDictionary<T, T> graph)
        {
            List<T> sorted = new List<T>();
            HashSet<T> visited = new HashSet<T>();
            foreach (T key in graph.Keys)
                Visit(graph, key, visited, sorted);
            return sorted.ToArray();
        }

        static void Visit<T>(NullableKeyMultiValueDictionary<T, T> graph, T item, HashSet<T> visited, List<T> sorted)
        {
            if (!visited.Add(item))
                return;
            if (graph.ContainsKey(item))
                foreach (T value in graph.GetValues(item))
                    Visit(graph, value, visited, sorted);
            sorted.Add(item);
        }

        /// <summary>
        /// Sorts the list in place by a comparison that orders only related items (negative: the first goes first):
        /// each time the earliest item that no remaining item must precede is taken, so unrelated items keep their order.
        /// </summary>
        public static void TopologicalSort<T>(List<T> items, Comparison<T> comparison)
        {
            List<T> remaining = new List<T>(items);
            items.Clear();
            while (remaining.Count > 0)
            {
                int next = remaining.FindIndex(item => !remaining.Exists(other => comparison(other, item) < 0));
                if (next < 0)
                    next = 0; // a cycle: the earliest item goes next
                items.Add(remaining[next]);
                remaining.RemoveAt(next);
            }
        }
    }
}
