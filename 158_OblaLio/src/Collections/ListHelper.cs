using System;
using System.Collections;
using System.Collections.Generic;

namespace OblaLio.Collections
{
    /// <summary>
    /// Helpers that create, convert, filter and compare lists.
    /// </summary>
    public static class ListHelper
    {
        /// <summary>
        /// A new list holding the given items.
        /// </summary>
        public static List<T> List<T>(params T[] items)
        {
            return new List<T>(items);
        }

        /// <summary>
        /// A new list holding the item: <c>item.List()</c>.
        /// </summary>
        public static List<T> List<T>(this T item)
        {
            return new List<T> { item };
        }

        /// <summary>
        /// A list holding the given items; the params array itself is returned, not a copy.
        /// </summary>
        public static IList<T> Create<T>(params T[] items)
        {
            if (items == null)
                throw new ArgumentNullException("items");
            return items;
        }

        /// <summary>
        /// A new list holding the items of the sequence.
        /// </summary>
        public static IList<T> Create<T>(IEnumerable<T> items)
        {
            return new List<T>(items);
        }

        /// <summary>
        /// A new list holding the items that are not null.
        /// </summary>
        public static IList<T> CreateNonNull<T>(params T[] items) where T : class
        {
            return CreateNonNull((IEnumerable<T>)items);
        }

        public static IList<T> CreateNonNull<T>(this IEnumerable<T> items) where T : class
        {
            var result = new List<T>();
            foreach (T item in items)
                if (item != null)
                    result.Add(item);
            return result;
        }

        /// <summary>
        /// A new list holding the copy of the items.
        /// </summary>
        public static IList<T> Copy<T>(IEnumerable<T> items)
        {
            return new List<T>(items);
        }

        public static IList<TOutput> ConvertAll<TInput, TOutput>(IEnumerable<TInput> inputs, Converter<TInput, TOutput> converter)
        {
            var result = new List<TOutput>();
            foreach (TInput input in inputs)
                result.Add(converter(input));
            return result;
        }

        /// <summary>
        /// A list's items converted, in order, into a new list.
        /// </summary>
        public static IList<TOutput> ConvertAll<TInput, TOutput>(this IList<TInput> inputs, Converter<TInput, TOutput> converter)
        {
            return ConvertAll((IEnumerable<TInput>)inputs, converter);
        }

        /// <summary>
        /// A new list holding each item cast to TOutput.
        /// </summary>
        public static IList<TOutput> ConvertAll<TInput, TOutput>(IEnumerable<TInput> inputs)
            where TInput : TOutput
        {
            var result = new List<TOutput>();
            foreach (TInput input in inputs)
                result.Add(input);
            return result;
        }

        /// <summary>
        /// A new list holding each item cast down to TOutput; an item of another type throws
        /// InvalidCastException.
        /// </summary>
        public static IList<TOutput> DownCast<TInput, TOutput>(IEnumerable<TInput> inputs)
            where TOutput : TInput
        {
            var result = new List<TOutput>();
            foreach (TInput input in inputs)
                result.Add((TOutput)input);
            return result;
        }

        /// <summary>
        /// A new list holding the items that are of type TOutput.
        /// </summary>
        public static IList<TOutput> Filter<TInput, TOutput>(this IEnumerable<TInput> inputs)
            where TOutput : TInput
        {
            var result = new List<TOutput>();
            foreach (TInput input in inputs)
                if (input is TOutput)
                    result.Add((TOutput)input);
            return result;
        }

        /// <summary>
        /// A new list holding the items that are of type TOutput.
        /// </summary>
        public static List<TOutput> Filter<TOutput>(this IEnumerable inputs)
        {
            var result = new List<TOutput>();
            foreach (object input in inputs)
                if (input is TOutput)
                    result.Add((TOutput)input);
            return result;
        }

        /// <summary>
        /// A new list holding the items that the filter accepts.
        /// </summary>
        public static IList<T> Filter<T>(IEnumerable<T> inputs, Predicate<T> filter)
        {
            var result = new List<T>();
            foreach (T input in inputs)
                if (filter(input))
                    result.Add(input);
            return result;
        }

        /// <summary>
        /// A new list holding the items of the first list followed by those of the second.
        /// </summary>
        public static IList<T> Concatenate<T>(this IList<T> first, IList<T> second)
        {
            var result = new List<T>(first.Count + second.Count);
            result.AddRange(first);
            result.AddRange(second);
            return result;
        }

        /// <summary>
        /// A new list holding the items in reverse order.
        /// </summary>
        public static IList<T> ReverseList<T>(IList<T> list)
        {
            var result = new List<T>(list);
            result.Reverse();
            return result;
        }

        public static IList<T> AsReadOnly<T>(this IList<T> list)
        {
            return new System.Collections.ObjectModel.ReadOnlyCollection<T>(list);
        }

        /// <summary>
        /// The first item; an empty list throws ArgumentOutOfRangeException.
        /// </summary>
        public static T GetHead<T>(this IList<T> list)
        {
            return list[0];
        }

        /// <summary>
        /// The last item; an empty list throws ArgumentOutOfRangeException.
        /// </summary>
        public static T GetTail<T>(this IList<T> list)
        {
            return list[list.Count - 1];
        }

        public static bool TryGetHead<T>(IList<T> list, out T head)
        {
            if (list == null || list.Count == 0)
                return TryGetHelper.Failed(out head);
            head = list[0];
            return true;
        }

        public static bool TryGetTail<T>(this IList<T> list, out T tail)
        {
            if (list == null || list.Count == 0)
                return TryGetHelper.Failed(out tail);
            tail = list[list.Count - 1];
            return true;
        }

        /// <summary>
        /// Removes the last item and returns it.
        /// </summary>
        public static T RemoveTail<T>(IList<T> list)
        {
            int last = list.Count - 1;
            T tail = list[last];
            list.RemoveAt(last);
            return tail;
        }

        /// <summary>
        /// Removes the first item and returns it.
        /// </summary>
        public static T RemoveHead<T>(this IList<T> list)
        {
            T head = list[0];
            list.RemoveAt(0);
            return head;
        }

        public static void SwapElements<T>(IList<T> list, int indexA, int indexB)
        {
            T item = list[indexA];
            list[indexA] = list[indexB];
            list[indexB] = item;
        }

        /// <summary>
        /// Inserts count copies of the value at the index.
        /// </summary>
        public static void InsertMultiple<T>(this IList<T> list, T value, int index, int count)
        {
            for (int i = 0; i < count; i++)
                list.Insert(index, value);
        }

        /// <summary>
        /// True if the lists hold equal items in the same order.
        /// </summary>
        public static bool Equals<T>(IList<T> listA, IList<T> listB)
        {
            return Equals<T, T>(listA, listB, null);
        }

        /// <summary>
        /// True if the lists have the same length and each pair of items at one index is equal by
        /// the given test, or by <see cref="object.Equals(object, object)"/> when it is null.
        /// </summary>
        public static bool Equals<TA, TB>(IList<TA> listA, IList<TB> listB, Func<TA, TB, bool> equal)
        {
            if (ReferenceEquals(listA, listB))
                return true;
            if (listA == null || listB == null || listA.Count != listB.Count)
                return false;
            for (int i = 0; i < listA.Count; i++)
            {
                bool same = equal == null ? object.Equals(listA[i], listB[i]) : equal(listA[i], listB[i]);
                if (!same)
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Compares the lists item by item in the items' own order.
        /// </summary>
        public static int Compare<T>(IList<T> listA, IList<T> listB)
        {
            return Compare(listA, listB, Comparer<T>.Default.Compare);
        }

        /// <summary>
        /// Compares the lists item by item; when one is a prefix of the other, the shorter comes
        /// first.
        /// </summary>
        public static int Compare<T>(IList<T> listA, IList<T> listB, Comparison<T> comparison)
        {
            int count = Math.Min(listA.Count, listB.Count);
            for (int i = 0; i < count; i++)
            {
                int result = comparison(listA[i], listB[i]);
                if (result != 0)
                    return result;
            }
            return listA.Count.CompareTo(listB.Count);
        }

        /// <summary>
        /// True if the lists hold the same items in the same order, or in reverse order; reversed
        /// says which (false when they match both ways).
        /// </summary>
        public static bool EqualOrReversed<T>(IList<T> listA, IList<T> listB, Comparison<T> comparison, out bool reversed)
        {
            reversed = false;
            if (listA.Count != listB.Count)
                return false;
            int count = listA.Count;
            bool forward = true;
            for (int i = 0; i < count && forward; i++)
                forward = comparison(listA[i], listB[i]) == 0;
            if (forward)
                return true;
            for (int i = 0; i < count; i++)
                if (comparison(listA[i], listB[count - 1 - i]) != 0)
                    return false;
            reversed = true;
            return true;
        }
    }
}
