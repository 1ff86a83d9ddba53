/*
 * Builds, copies, joins, compares and slices arrays through static helpers, several of them
 * extension methods. Length-zero and null-input cases in Create and ConcatenateSkippingNull
 * resolve to EmptyArray<T>.Default, and Equals treats a null array as that empty array. Append
 * checks both inputs and hands them to Concatenate, while AppendOrCreate hands them to
 * ConcatenateSkippingNull. Each concatenation sizes the result in one pass and copies into it in a
 * second.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace OblaLio.Collections
{
    public static class ArrayHelper
    {
        public static T[] Array<T>(this T item)
        {
            return new T[] { item };
        }

        public static T[] Create<T>(int length)
        {
            // A zero length returns EmptyArray<T>.Default instead of allocating a new array.
            if (length == 0)
                return EmptyArray<T>.Default;
            return new T[length];
        }

        public static T[] Create<T>(params T[] items)
        {
            Argument.IsNotNull("items", items);
            // Returns the caller's array itself, not a copy, so a later write to either array
            // shows in both.
            return items;
        }

        public static T[] Create<T>(this IEnumerable<T> items)
        {
            Argument.IsNotNull("items", items);
            return new LazyList<T>(items).ToArray();
        }

        public static T[] Copy<T>(this T[] array)
        {
            if (array == null)
                return null;
            // Array.Clone makes a shallow copy, so the copy and the original share any
            // reference-type elements.
            return (T[])array.Clone();
        }

        public static T[] Append<T>(T[] array, params T[] items)
        {
            Argument.IsNotNull("array", array);
            Argument.IsNotNull("items", items);
            return Concatenate(array, items);
        }

        public static T[] AppendOrCreate<T>(T[] array, params T[] items)
        {
            return ConcatenateSkippingNull(array, items);
        }

        public static T[] Concatenate<T>(params T[][] arrays)
        {
            Argument.IsNotNull("arrays", arrays);
            int totalSize = 0;
            // Every entry of arrays must be non-null, because both loops read its Length.
            for (int i = 0; i < arrays.Length; i++)
                totalSize += arrays[i].Length;
            T[] result = new T[totalSize];
            int index = 0;
            for (int i = 0; i < arrays.Length; i ++)
            {
                arrays[i].CopyTo(result, index);
                // index is the running offset: for inputs of lengths 2 and 3, the second array is
                // copied from position 2 of a five-slot result.
                index += arrays[i].Length;
            }
            return result;
        }

        public static T[] ConcatenateSkippingNull<T>(params T[][] arrays)
        {
            if (arrays == null) return EmptyArray<T>.Default;
            int totalSize = 0;
            for (int i = 0; i < arrays.Length; i++)
                if (arrays[i] != null)
                    totalSize += arrays[i].Length;
            // A null outer array, all-null entries or only empty arrays each yield
            // EmptyArray<T>.Default.
            if (totalSize < 1) return EmptyArray<T>.Default;
            T[] result = new T[totalSize];
            int index = 0;
            for (int i = 0; i < arrays.Length; i++)
            {
                if (arrays[i] != null)
                {
                    arrays[i].CopyTo(result, index);
                    index += arrays[i].Length;
                }
            }
            return result;
        }

        public static bool Equals<T>(T[] a, T[] b)
        {
            if (a == b) return true;
            // A null array counts as empty, so Equals(null, new int[0]) is true; two nulls have
            // already returned true above.
            if (a == null) a = EmptyArray<T>.Default;
            if (b == null) b = EmptyArray<T>.Default;
            if (a.Length != b.Length) return false;
            EqualityComparer<T> comparer = EqualityComparer<T>.Default;
            for (int i = 0; i < a.Length; i++)
                if (!comparer.Equals(a[i], b[i])) return false;
            return true;
        }

        public static T[] Slice<T>(this T[] source, int start, int end)
        {
            // A negative end counts back from the array's end, and end stays exclusive: for a
            // length-5 source, Slice(1, -1) sets end to 4 and returns the items at 1, 2 and 3.
            if (end < 0)
                end = source.Length + end;
            int len = end - start;
            T[] res = new T[len];
            for (int i = 0; i < len; i++)
                res[i] = source[i + start];
            return res;
        }

        /// <summary>
        /// Uses object.Equals, so a null element in source is skipped or matched. Returns -1 when
        /// nothing matches.
        /// </summary>
        public static int IndexOf<T>(this T[] source, T item)
        {
            for (int i = 0; i < source.Length; i++)
                if (object.Equals(source[i], item))
                    return i;

            return -1;
        }
    }
}
