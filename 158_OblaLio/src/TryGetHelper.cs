using System.Collections.Generic;

namespace OblaLio
{
    /// <summary>
    /// Ends a failed TryGet method in one statement: every out parameter gets its default value and
    /// the result is false, as in <c>return TryGetHelper.Failed(out value);</c>.
    /// </summary>
    public static class TryGetHelper
    {
        public static bool Failed<T1>(out T1 value1)
        {
            value1 = default(T1);
            return false;
        }

        public static bool Failed<T1, T2>(out T1 value1, out T2 value2)
        {
            value1 = default(T1);
            value2 = default(T2);
            return false;
        }

        public static bool Failed<T1, T2, T3>(out T1 value1, out T2 value2, out T3 value3)
        {
            value1 = default(T1);
            value2 = default(T2);
            value3 = default(T3);
            return false;
        }

        public static bool Failed<T1, T2, T3, T4>(out T1 value1, out T2 value2, out T3 value3, out T4 value4)
        {
            value1 = default(T1);
            value2 = default(T2);
            value3 = default(T3);
            value4 = default(T4);
            return false;
        }

        public static bool Failed<T1, T2, T3, T4, T5>(out T1 value1, out T2 value2, out T3 value3, out T4 value4, out T5 value5)
        {
            value1 = default(T1);
            value2 = default(T2);
            value3 = default(T3);
            value4 = default(T4);
            value5 = default(T5);
            return false;
        }

        public static bool Failed<T1, T2, T3, T4, T5, T6>(out T1 value1, out T2 value2, out T3 value3, out T4 value4, out T5 value5, out T6 value6)
        {
            value1 = default(T1);
            value2 = default(T2);
            value3 = default(T3);
            value4 = default(T4);
            value5 = default(T5);
            value6 = default(T6);
            return false;
        }

        public static bool Failed<T1, T2, T3, T4, T5, T6, T7>(out T1 value1, out T2 value2, out T3 value3, out T4 value4, out T5 value5, out T6 value6, out T7 value7)
        {
            value1 = default(T1);
            value2 = default(T2);
            value3 = default(T3);
            value4 = default(T4);
            value5 = default(T5);
            value6 = default(T6);
            value7 = default(T7);
            return false;
        }

        public static bool Failed<T1, T2, T3, T4, T5, T6, T7, T8>(out T1 value1, out T2 value2, out T3 value3, out T4 value4, out T5 value5, out T6 value6, out T7 value7, out T8 value8)
        {
            value1 = default(T1);
            value2 = default(T2);
            value3 = default(T3);
            value4 = default(T4);
            value5 = default(T5);
            value6 = default(T6);
            value7 = default(T7);
            value8 = default(T8);
            return false;
        }

        public static bool Failed<T1, T2, T3, T4, T5, T6, T7, T8, T9>(out T1 value1, out T2 value2, out T3 value3, out T4 value4, out T5 value5, out T6 value6, out T7 value7, out T8 value8, out T9 value9)
        {
            value1 = default(T1);
            value2 = default(T2);
            value3 = default(T3);
            value4 = default(T4);
            value5 = default(T5);
            value6 = default(T6);
            value7 = default(T7);
            value8 = default(T8);
            value9 = default(T9);
            return false;
        }

        public static bool Failed<T1, T2, T3, T4, T5, T6, T7, T8, T9, T10>(out T1 value1, out T2 value2, out T3 value3, out T4 value4, out T5 value5, out T6 value6, out T7 value7, out T8 value8, out T9 value9, out T10 value10)
        {
            value1 = default(T1);
            value2 = default(T2);
            value3 = default(T3);
            value4 = default(T4);
            value5 = default(T5);
            value6 = default(T6);
            value7 = default(T7);
            value8 = default(T8);
            value9 = default(T9);
            value10 = default(T10);
            return false;
        }

        public static bool FailedList<T>(out IList<T> list)
        {
            list = null;
            return false;
        }

        public static bool FailedList<T>(out IList<T> list1, out IList<T> list2)
        {
            list1 = null;
            list2 = null;
            return false;
        }

        public static bool FailedDict<TKey, TValue>(out IDictionary<TKey, TValue> dictionary)
        {
            dictionary = null;
            return false;
        }

        public static bool FailedCollection<T>(out ICollection<T> collection)
        {
            collection = null;
            return false;
        }
    }
}
