using System;
using System.Collections;
using System.Collections.Generic;

namespace OblaLio.Collections
{
    /// <summary>
    /// Lazy walks over sequences: each method yields its items as the caller enumerates, without
    /// building a collection first.
    /// </summary>
    public static class Walk
    {
        /// <summary>
        /// Walks the given items in order.
        /// </summary>
        public static IEnumerable<T> Over<T>(params T[] items)
        {
            foreach (T item in items)
                yield return item;
        }

        /// <summary>
        /// Walks the one item.
        /// </summary>
        public static IEnumerable<T> Over<T>(this T item)
        {
            yield return item;
        }

        /// <summary>
        /// Walks the items of the collection in order.
        /// </summary>
        public static IEnumerable<T> Over<T>(ICollection<T> items)
        {
            foreach (T item in items)
                yield return item;
        }

        /// <summary>
        /// Walks the items of the first sequence, then those of the second.
        /// </summary>
        public static IEnumerable<T> Over<T>(this IEnumerable<T> first, IEnumerable<T> second)
        {
            foreach (T item in first)
                yield return item;
            foreach (T item in second)
                yield return item;
        }

        /// <summary>
        /// Walks the items of the first collection, then those of the second. Without this overload two
        /// collections bind to the params form (as two items), where callers mean their items.
        /// </summary>
        public static IEnumerable<T> Over<T>(ICollection<T> first, ICollection<T> second)
        {
            return Over((IEnumerable<T>)first, (IEnumerable<T>)second);
        }

        /// <summary>
        /// Walks the items of the first sequence, then those of the second, then those of the third.
        /// </summary>
        public static IEnumerable<T> Over<T>(IEnumerable<T> first, IEnumerable<T> second, IEnumerable<T> third)
        {
            foreach (T item in first)
                yield return item;
            foreach (T item in second)
                yield return item;
            foreach (T item in third)
                yield return item;
        }

        /// <summary>
        /// Walks the items of the sequence, then the one item.
        /// </summary>
        public static IEnumerable<T> Over<T>(IEnumerable<T> items, T last)
        {
            foreach (T item in items)
                yield return item;
            yield return last;
        }

        /// <summary>
        /// Walks the items of the sequence, then the two items.
        /// </summary>
        public static IEnumerable<T> Over<T>(IEnumerable<T> items, T last1, T last2)
        {
            foreach (T item in items)
                yield return item;
            yield return last1;
            yield return last2;
        }

        /// <summary>
        /// Walks the items of the sequence that are of type T, skipping the others.
        /// </summary>
        public static IEnumerable<T> Filter<T>(IEnumerable items)
        {
            foreach (object item in items)
                if (item is T)
                    yield return (T)item;
        }

        /// <summary>
        /// Walks the items of the sequence that the filter accepts.
        /// </summary>
        public static IEnumerable<T> Filter<T>(IEnumerable<T> items, Predicate<T> filter)
        {
            foreach (T item in items)
                if (filter(item))
                    yield return item;
        }

        /// <summary>
        /// Walks each item converted by the converter.
        /// </summary>
        public static IEnumerable<TOutput> Convert<TInput, TOutput>(this IEnumerable<TInput> items, Converter<TInput, TOutput> converter)
        {
            foreach (TInput item in items)
                yield return converter(item);
        }

        /// <summary>
        /// Walks each item cast to TOutput.
        /// </summary>
        public static IEnumerable<TOutput> Convert<TInput, TOutput>(IEnumerable<TInput> items)
            where TInput : TOutput
        {
            foreach (TInput item in items)
                yield return item;
        }

        /// <summary>
        /// Walks the list from its last item to its first.
        /// </summary>
        public static IEnumerable<T> InReverse<T>(this IList<T> items)
        {
            for (int i = items.Count - 1; i >= 0; i--)
                yield return items[i];
        }

        /// <summary>
        /// Walks the collection from its last item to its first, in the order it enumerates them.
        /// </summary>
        public static IEnumerable<T> InReverse<T>(this ICollection<T> items)
        {
            var list = new List<T>(items);
            for (int i = list.Count - 1; i >= 0; i--)
                yield return list[i];
        }

        /// <summary>
        /// Walks the two sequences side by side, pairing their items in order, and stops at the end
        /// of the shorter one.
        /// </summary>
        public static IEnumerable<Pair<TFirst, TSecond>> InParallel<TFirst, TSecond>(IEnumerable<TFirst> first, IEnumerable<TSecond> second)
        {
            using (IEnumerator<TFirst> a = first.GetEnumerator())
            using (IEnumerator<TSecond> b = second.GetEnumerator())
            {
                while (a.MoveNext() && b.MoveNext())
                    yield return new Pair<TFirst, TSecond>(a.Current, b.Current);
            }
        }

        /// <summary>
        /// Walks count integers from start upwards.
        /// </summary>
        public static IEnumerable<int> Range(int start, int count)
        {
            for (int i = 0; i < count; i++)
                yield return start + i;
        }

        /// <summary>
        /// Walks every index of a list of the given length once, from start to the end and then from
        /// 0 up to start.
        /// </summary>
        public static IEnumerable<int> CircularList(int start, int count)
        {
            for (int i = 0; i < count; i++)
                yield return (start + i) % count;
        }

        /// <summary>
        /// Counts the items of the sequence that are of type T.
        /// </summary>
        public static int Count<T>(IEnumerable items)
        {
            int count = 0;
            foreach (object item in items)
                if (item is T)
                    count++;
            return count;
        }

        /// <summary>
        /// Counts the items of the sequence.
        /// </summary>
        public static int Count<T>(IEnumerable<T> items)
        {
            int count = 0;
            using (IEnumerator<T> enumerator = items.GetEnumerator())
                while (enumerator.MoveNext())
                    count++;
            return count;
        }

        /// <summary>
        /// Walks every choice of one item from each option list, in order, the last list varying
        /// fastest; no combination if any list is empty.
        /// </summary>
        public static IEnumerable<IList<T>> Combinations<T>(IEnumerable<IEnumerable<T>> options)
        {
            var lists = new List<IList<T>>();
            foreach (IEnumerable<T> option in options)
            {
                var list = new List<T>(option);
                if (list.Count == 0)
                    yield break;
                lists.Add(list);
            }

            var indices = new int[lists.Count];
            while (true)
            {
                var combination = new T[lists.Count];
                for (int i = 0; i < lists.Count; i++)
                    combination[i] = lists[i][indices[i]];
                yield return combination;

                int position = lists.Count - 1;
                while (position >= 0 && ++indices[position] == lists[position].Count)
                    indices[position--] = 0;
                if (position < 0)
                    yield break;
            }
        }

        /// <summary>
        /// Walks every subset of the list with the given number of items, each in list order; the
        /// subsets come in the order of their first differing index.
        /// </summary>
        public static IEnumerable<IList<T>> Subsets<T>(this IList<T> items, int size)
        {
            if (size < 0 || size > items.Count)
                yield break;
            var indices = new int[size];
            for (int i = 0; i < size; i++)
                indices[i] = i;
            while (true)
            {
                var subset = new T[size];
                for (int i = 0; i < size; i++)
                    subset[i] = items[indices[i]];
                yield return subset;

                int position = size - 1;
                while (position >= 0 && indices[position] == items.Count - size + position)
                    position--;
                if (position < 0)
                    yield break;
                indices[position]++;
                for (int i = position + 1; i < size; i++)
                    indices[i] = indices[i - 1] + 1;
            }
        }

        /// <summary>
        /// Walks the root and then, depth first, every item below it that getChildren gives.
        /// </summary>
        public static IEnumerable<T> WalkRecursively<T>(T root, Func<T, IEnumerable<T>> getChildren)
        {
            yield return root;
            IEnumerable<T> children = getChildren(root);
            if (children == null)
                yield break;
            foreach (T child in children)
                foreach (T item in WalkRecursively(child, getChildren))
                    yield return item;
        }

        /// <summary>
        /// Groups the items with everything reachable from them through getAdjacent: each group is
        /// one connected component, and an item reached from an earlier group starts no new one.
        /// </summary>
        public static IEnumerable<HashSet<T>> GroupItemsIntoConnectedComponents<T>(this IEnumerable<T> items, Func<T, IEnumerable<T>> getAdjacent)
        {
            var visited = new HashSet<T>();
            foreach (T seed in items)
            {
                if (!visited.Add(seed))
                    continue;
                var group = new HashSet<T> { seed };
                var pending = new Stack<T>();
                pending.Push(seed);
                while (pending.Count > 0)
                {
                    IEnumerable<T> adjacent = getAdjacent(pending.Pop());
                    if (adjacent == null)
                        continue;
                    foreach (T next in adjacent)
                    {
                        if (visited.Add(next))
                        {
                            group.Add(next);
                            pending.Push(next);
                        }
                    }
                }
                yield return group;
            }
        }
    }
}
