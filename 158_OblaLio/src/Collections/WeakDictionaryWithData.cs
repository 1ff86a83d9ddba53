using System.Collections;
using System.Collections.Generic;

namespace OblaLio.Collections
{
    /// <summary>
    /// A dictionary whose values are a weakly held object paired with strongly held data: the
    /// object stays only while something else holds it, the data stays with the key. When the
    /// object has been collected, an entry made to keep its data reads with a null object
    /// (so the caller can make the object again); otherwise the entry is dropped.
    /// </summary>
    public class WeakDictionaryWithData<TKey, TValue, TData> : IEnumerable<KeyValuePair<TKey, Pair<TValue, TData>>>
        where TValue : class
    {
        private readonly bool keepDataOfCollectedValues;
        private readonly Dictionary<TKey, Pair<System.WeakReference<TValue>, TData>> dictionary = new Dictionary<TKey, Pair<System.WeakReference<TValue>, TData>>();

        /// <param name="keepDataOfCollectedValues">True to keep an entry whose object was collected,
        /// read with a null object and its data; false to drop it.</param>
        public WeakDictionaryWithData(bool keepDataOfCollectedValues)
        {
            this.keepDataOfCollectedValues = keepDataOfCollectedValues;
        }

        public bool ContainsKey(TKey key)
        {
            Pair<TValue, TData> value;
            return TryGetValue(key, out value);
        }

        public bool TryGetValue(TKey key, out Pair<TValue, TData> value)
        {
            Pair<System.WeakReference<TValue>, TData> entry;
            if (dictionary.TryGetValue(key, out entry) && TryRead(entry, out value))
                return true;
            if (entry.First != null)
                dictionary.Remove(key);
            value = default(Pair<TValue, TData>);
            return false;
        }

        public Pair<TValue, TData> this[TKey key]
        {
            get
            {
                Pair<TValue, TData> value;
                if (!TryGetValue(key, out value))
                    throw new KeyNotFoundException();
                return value;
            }
            set { dictionary[key] = new Pair<System.WeakReference<TValue>, TData>(new System.WeakReference<TValue>(value.First), value.Second); }
        }

        public bool Remove(TKey key)
        {
            return dictionary.Remove(key);
        }

        private bool TryRead(Pair<System.WeakReference<TValue>, TData> entry, out Pair<TValue, TData> value)
        {
            TValue target;
            if (entry.First.TryGetTarget(out target) || keepDataOfCollectedValues)
            {
                value = new Pair<TValue, TData>(target, entry.Second);
                return true;
            }
            value = default(Pair<TValue, TData>);
            return false;
        }

        /// <summary>
        /// Runs over a snapshot, so the caller may change the dictionary while enumerating.
        /// </summary>
        public IEnumerator<KeyValuePair<TKey, Pair<TValue, TData>>> GetEnumerator()
        {
            foreach (var pair in new List<KeyValuePair<TKey, Pair<System.WeakReference<TValue>, TData>>>(dictionary))
            {
                Pair<TValue, TData> value;
                if (TryRead(pair.Value, out value))
                    yield return new KeyValuePair<TKey, Pair<TValue, TData>>(pair.Key, value);
                else
                    dictionary.Remove(pair.Key);
            }
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
