/*
 * Stores several distinct values per key with a running total, and provides adapters that present
 * a collection or dictionary through element conversions. MultiValueDictionary keeps one list per
 * key plus a valueCount that its mutators adjust, so ValueCount needs no scan. OutputCollection
 * and OutputDictionary wrap a source, convert elements on each read and reject writes.
 * ConvertingDictionary converts in both directions, passes writes to its source and hands the
 * source key to its value conversions. The nested key and value views are built fresh on each Keys
 * or Values call and read the live source, so later source changes show through.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace OblaLio.Collections
{
    /// <summary>
    /// Each list holds a value at most once. A key is present only while its list is non-empty,
    /// which Remove keeps true by dropping emptied keys.
    /// </summary>
    public class MultiValueDictionary<TKey, TValue> : IMultiValueDictionary<TKey, TValue>
    {
        /// <summary>
        /// Every list here holds at least one value, and valueCount is the sum of their lengths.
        /// </summary>
        readonly Dictionary<TKey, List<TValue>> keyToValueList = new Dictionary<TKey, List<TValue>>();

        public MultiValueDictionary()
        {
        }

        /// <summary>
        /// Copies each per-key list, so later Adds or Removes on either dictionary do not show in
        /// the other. The element values are copied as references, the way List copies them.
        /// </summary>
        public MultiValueDictionary(MultiValueDictionary<TKey, TValue> other)
        {
            keyToValueList = new Dictionary<TKey, List<TValue>>();
            foreach (KeyValuePair<TKey, List<TValue>> pair in other.keyToValueList)
                keyToValueList[pair.Key] = new List<TValue>(pair.Value);
            // The total can be taken over as is because every list was copied whole.
            valueCount = other.valueCount;
        }

        public int KeyCount
        {
            get { return keyToValueList.Count; }
        }

        public int ValueCount
        {
            get { return valueCount; }
        }

        public void Clear()
        {
            keyToValueList.Clear();
            valueCount = 0;
        }

        /// <summary>
        /// Running total of values across all keys; Add, Remove, RemoveKey and Clear each adjust
        /// it.
        /// </summary>
        int valueCount;

        /// <summary>
        /// Creates the key's list on first use, then skips any value the list already holds by
        /// default equality. Adding (k, 1) twice leaves ValueCount at 1.
        /// </summary>
        public void Add(TKey key, TValue value)
        {
            List<TValue> values;
            if (!keyToValueList.TryGetValue(key, out values))
                keyToValueList[key] = values = new List<TValue>();
            if (!values.Contains(value))
            {
                values.Add(value);
                valueCount++;
            }
        }

        /// <summary>
        /// The TDerivedValue constraint lets a sequence of a subtype be added without converting it
        /// first. Each element goes through Add, so duplicates are skipped one by one.
        /// </summary>
        public void AddRange<TDerivedValue>(TKey key, IEnumerable<TDerivedValue> values) where TDerivedValue : TValue
        {
            foreach (TDerivedValue value in values)
                Add(key, value);
        }

        /// <summary>
        /// Each pair's collection is passed on as a sequence of TValue, adding every value under
        /// that pair's key.
        /// </summary>
        public void AddRange(IEnumerable<KeyValuePair<TKey, ICollection<TValue>>> values)
        {
            foreach (KeyValuePair<TKey, ICollection<TValue>> pair in values)
                AddRange<TValue>(pair.Key, pair.Value);
        }

        /// <summary>
        /// Returns false when the key is absent or the value is not in its list, and then leaves
        /// the count untouched.
        /// </summary>
        public bool Remove(TKey key, TValue value)
        {
            List<TValue> values;
            if (!keyToValueList.TryGetValue(key, out values))
                return false;
            if (!values.Remove(value))
                return false;
            valueCount--;
            // Dropping the emptied list keeps KeyCount and ContainsKey from reporting keys that
            // have no values.
            if (values.Count == 0)
                keyToValueList.Remove(key);
            return true;
        }

        public bool RemoveKey(TKey key)
        {
            List<TValue> values;
            if (!keyToValueList.TryGetValue(key, out values))
                return false;
            // Subtracts while the list is still at hand: removing a key that holds 3 values lowers
            // ValueCount by 3.
            valueCount -= values.Count;
            keyToValueList.Remove(key);
            return true;
        }

        /// <summary>
        /// Returns a read-only view over the stored list, so values added to this key later appear
        /// in it while the key stays present. An absent key yields
        /// EmptyCollection&lt;TValue&gt;.Default instead of null.
        /// </summary>
        public ICollection<TValue> GetValues(TKey key)
        {
            List<TValue> values;
            if (keyToValueList.TryGetValue(key, out values))
                return values.AsReadOnly();
            return EmptyCollection<TValue>.Default;
        }

        /// <summary>
        /// Always assigns outValues, with the same read-only view or EmptyCollection default that
        /// GetValues would give, and returns whether the key was present.
        /// </summary>
        public bool TryGetValues(TKey key, out ICollection<TValue> outValues)
        {
            List<TValue> values;
            bool hasValue = keyToValueList.TryGetValue(key, out values);
            outValues = hasValue ? (ICollection<TValue>)values.AsReadOnly() : EmptyCollection<TValue>.Default;
            return hasValue;
        }

        /// <summary>
        /// Builds a new flat list on each call, grouped by key in dictionary enumeration order, so
        /// changing the list does not affect the dictionary. A value stored under two keys appears
        /// twice.
        /// </summary>
        public ICollection<TValue> Values
        {
            get
            {
                List<TValue> list = new List<TValue>();
                foreach (List<TValue> values in keyToValueList.Values)
                    list.AddRange(values);
                return list;
            }
        }

        /// <summary>
        /// Live key collection of the underlying dictionary.
        /// </summary>
        public ICollection<TKey> Keys
        {
            get { return keyToValueList.Keys; }
        }

        public bool ContainsKey(TKey key)
        {
            return keyToValueList.ContainsKey(key);
        }

        public bool Contains(TKey key, TValue value)
        {
            List<TValue> values;
            if (!keyToValueList.TryGetValue(key, out values))
                return false;
            return values.Contains(value);
        }

        /// <summary>
        /// Pairs each key with its stored list, typed as ICollection&lt;TValue&gt;.
        /// </summary>
        public IEnumerator<KeyValuePair<TKey, ICollection<TValue>>> GetEnumerator()
        {
            foreach (KeyValuePair<TKey, List<TValue>> pair in keyToValueList)
                yield return new KeyValuePair<TKey, ICollection<TValue>>(pair.Key, pair.Value);
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    /// <summary>
    /// Read-only projection of a source collection. Items are converted with GetOutputItem as they
    /// are enumerated, while Contains converts the probe back with GetInputItem and uses the
    /// source's own lookup. For Contains to agree with enumeration, the two conversions must be
    /// inverses.
    /// </summary>
    public abstract class OutputCollection<TInput, TOutput> : ReadOnlyCollection<TOutput>
    {
        ICollection<TInput> collection;

        protected abstract TOutput GetOutputItem(TInput inputItem);
        protected abstract TInput GetInputItem(TOutput outputItem);

        public OutputCollection(ICollection<TInput> collection)
        {
            this.collection = collection;
        }

        /// <summary>
        /// Asks the source instead of scanning the converted items.
        /// </summary>
        public override bool Contains(TOutput item)
        {
            return collection.Contains(GetInputItem(item));
        }

        /// <summary>
        /// There is one output item per source item, so no conversion is needed to count.
        /// </summary>
        public override int Count
        {
            get { return collection.Count; }
        }

        /// <summary>
        /// Converts lazily on each enumeration, so results reflect the source at that moment.
        /// </summary>
        public override IEnumerator<TOutput> GetEnumerator()
        {
            foreach (TInput input in collection)
                yield return GetOutputItem(input);
        }        
    }

    /// <summary>
    /// Read-only dictionary view over a source dictionary with converted keys and values. Lookups
    /// map the requested key to the source key with GetInputKey and convert the found value with
    /// GetOutputValue. The mutators throw Error.ReadOnly, and IsReadOnly reports true.
    /// </summary>
    public abstract class OutputDictionary<TInputKey, TInputValue, TOutputKey, TOutputValue> : IDictionary<TOutputKey, TOutputValue>
    {
        readonly IDictionary<TInputKey, TInputValue> dictionary;

        protected abstract TOutputKey GetOutputKey(TInputKey inputKey);
        protected abstract TInputKey GetInputKey(TOutputKey outputKey);

        protected abstract TOutputValue GetOutputValue(TInputValue inputValue);
        protected abstract TInputValue GetInputValue(TOutputValue outputValue);

        public OutputDictionary(IDictionary<TInputKey, TInputValue> dictionary)
        {
            this.dictionary = dictionary;
        }

        /// <summary>
        /// Gives subclasses direct access to the wrapped source.
        /// </summary>
        protected IDictionary<TInputKey, TInputValue> Dictionary
        {
            get { return dictionary; }
        }

        public void Add(TOutputKey key, TOutputValue value)
        {
            throw Error.ReadOnly;
        }

        public bool ContainsKey(TOutputKey key)
        {
            return dictionary.ContainsKey(GetInputKey(key));
        }

        /// <summary>
        /// Keys view over the source's Keys. Its conversions call back into the enclosing
        /// dictionary's abstract key mappings, which is why it holds the outer instance.
        /// </summary>
        class OutputKeys : OutputCollection<TInputKey, TOutputKey>
        {
            OutputDictionary<TInputKey, TInputValue, TOutputKey, TOutputValue> dictionary;

            public OutputKeys(OutputDictionary<TInputKey, TInputValue, TOutputKey, TOutputValue> dictionary)
                : base(dictionary.dictionary.Keys)
            {
                this.dictionary = dictionary;
            }

            protected override TOutputKey GetOutputItem(TInputKey inputItem)
            {
                return dictionary.GetOutputKey(inputItem);
            }

            protected override TInputKey GetInputItem(TOutputKey outputItem)
            {
                return dictionary.GetInputKey(outputItem);
            }
        }

        /// <summary>
        /// Builds a new view on each call, and that view reads the live source keys.
        /// </summary>
        public ICollection<TOutputKey> Keys
        {
            get { return new OutputKeys(this); }
        }

        public bool Remove(TOutputKey key)
        {
            throw Error.ReadOnly;
        }

        /// <summary>
        /// Values view mirroring OutputKeys. Its Contains converts the probe with GetInputValue and
        /// asks the source's Values collection.
        /// </summary>
        class OutputValues : OutputCollection<TInputValue, TOutputValue>
        {
            OutputDictionary<TInputKey, TInputValue, TOutputKey, TOutputValue> dictionary;

            public OutputValues(OutputDictionary<TInputKey, TInputValue, TOutputKey, TOutputValue> dictionary)
                : base(dictionary.dictionary.Values)
            {
                this.dictionary = dictionary;
            }

            protected override TOutputValue GetOutputItem(TInputValue inputItem)
            {
                return dictionary.GetOutputValue(inputItem);
            }

            protected override TInputValue GetInputItem(TOutputValue outputItem)
            {
                return dictionary.GetInputValue(outputItem);
            }
        }

        public ICollection<TOutputValue> Values
        {
            get { return new OutputValues(this); }
        }

        /// <summary>
        /// The getter leaves a missing key to the source indexer; the setter always throws.
        /// </summary>
        public TOutputValue this[TOutputKey key]
        {
            get { return GetOutputValue(dictionary[GetInputKey(key)]); }
            set { throw Error.ReadOnly; }
        }

        /// <summary>
        /// A hit converts the stored value. A miss goes through TryGetHelper.Failed, which assigns
        /// value and produces the result.
        /// </summary>
        public bool TryGetValue(TOutputKey key, out TOutputValue value)
        {
            TInputValue inputValue;
            if (dictionary.TryGetValue(GetInputKey(key), out inputValue))
            {
                value = GetOutputValue(inputValue);
                return true;
            }
            else
                return TryGetHelper.Failed(out value);
        }

        public void Add(KeyValuePair<TOutputKey, TOutputValue> item)
        {
            throw Error.ReadOnly;
        }

        public void Clear()
        {
            throw Error.ReadOnly;
        }

        /// <summary>
        /// Maps both key and value back to source form and relies on the source's pair lookup, so
        /// the value must round-trip through GetInputValue.
        /// </summary>
        public bool Contains(KeyValuePair<TOutputKey, TOutputValue> item)
        {
            return dictionary.Contains(new KeyValuePair<TInputKey, TInputValue>(GetInputKey(item.Key), GetInputValue(item.Value)));
        }

        /// <summary>
        /// Writes converted pairs in enumeration order starting at arrayIndex, so the array needs
        /// room for Count entries from there.
        /// </summary>
        public void CopyTo(KeyValuePair<TOutputKey, TOutputValue>[] array, int arrayIndex)
        {
            foreach (KeyValuePair<TOutputKey, TOutputValue> pair in this)
                array[arrayIndex++] = pair;
        }

        public int Count
        {
            get { return dictionary.Count; }
        }

        public bool IsReadOnly
        {
            get { return true; }
        }

        public bool Remove(KeyValuePair<TOutputKey, TOutputValue> item)
        {
            throw Error.ReadOnly;
        }

        /// <summary>
        /// Each pair is converted as it is yielded.
        /// </summary>
        public IEnumerator<KeyValuePair<TOutputKey, TOutputValue>> GetEnumerator()
        {
            foreach (KeyValuePair<TInputKey, TInputValue> pair in dictionary)
                yield return new KeyValuePair<TOutputKey, TOutputValue>(GetOutputKey(pair.Key), GetOutputValue(pair.Value));
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    /// <summary>
    /// Read-write dictionary over a source with converted keys and values. Unlike OutputDictionary,
    /// both value conversions receive the source key, so a value's form may depend on its key.
    /// Writes convert the key first, convert the value under that converted key, and go straight to
    /// the source; IsReadOnly follows the source.
    /// </summary>
    public abstract class ConvertingDictionary<TInputKey, TInputValue, TOutputKey, TOutputValue> : IDictionary<TOutputKey, TOutputValue>
    {
        /// <summary>
        /// Declared internal rather than private, so other types in the assembly can reach the
        /// wrapped source.
        /// </summary>
        internal IDictionary<TInputKey, TInputValue> dictionary;

        protected abstract TOutputKey GetOutputKey(TInputKey inputKey);
        protected abstract TInputKey GetInputKey(TOutputKey outputKey);

        protected abstract TOutputValue GetOutputValue(TInputKey key, TInputValue inputValue);
        protected abstract TInputValue GetInputValue(TInputKey key, TOutputValue outputValue);

        public ConvertingDictionary(IDictionary<TInputKey, TInputValue> dictionary)
        {
            this.dictionary = dictionary;
        }

        /// <summary>
        /// Duplicate-key handling is whatever the source's Add does.
        /// </summary>
        public void Add(TOutputKey key, TOutputValue value)
        {
            TInputKey inputKey = GetInputKey(key);
            TInputValue inputValue = GetInputValue(inputKey, value);
            dictionary.Add(inputKey, inputValue);
        }

        public bool ContainsKey(TOutputKey key)
        {
            return dictionary.ContainsKey(GetInputKey(key));
        }

        /// <summary>
        /// Same key projection as in OutputDictionary, bound to this class's key conversions.
        /// </summary>
        class OutputKeys : OutputCollection<TInputKey, TOutputKey>
        {
            ConvertingDictionary<TInputKey, TInputValue, TOutputKey, TOutputValue> dictionary;

            public OutputKeys(ConvertingDictionary<TInputKey, TInputValue, TOutputKey, TOutputValue> dictionary)
                : base(dictionary.dictionary.Keys)
            {
                this.dictionary = dictionary;
            }

            protected override TOutputKey GetOutputItem(TInputKey inputItem)
            {
                return dictionary.GetOutputKey(inputItem);
            }

            protected override TInputKey GetInputItem(TOutputKey outputItem)
            {
                return dictionary.GetInputKey(outputItem);
            }
        }

        public ICollection<TOutputKey> Keys
        {
            get { return new OutputKeys(this); }
        }

        public bool Remove(TOutputKey key)
        {
            return dictionary.Remove(GetInputKey(key));
        }

        /// <summary>
        /// Values view that cannot map values back, because GetInputValue needs a key. It reads
        /// through the enclosing dictionary's converted enumeration, and its writes throw.
        /// </summary>
        class OutputValues : ICollection<TOutputValue>
        {
            ConvertingDictionary<TInputKey, TInputValue, TOutputKey, TOutputValue> dictionary;

            public OutputValues(ConvertingDictionary<TInputKey, TInputValue, TOutputKey, TOutputValue> dictionary)
            {
                this.dictionary = dictionary;
            }

            public void Add(TOutputValue item)
            {
                throw Error.ReadOnly;
            }

            public void Clear()
            {
                throw Error.ReadOnly;
            }

            /// <summary>
            /// Linear scan over converted values: with 4 entries, a call can make up to 4
            /// conversions.
            /// </summary>
            public bool Contains(TOutputValue item)
            {
                // For value types, item is boxed once up front and compared with
                // pair.Value.Equals, where pair.Value is never null. Reference types use the
                // static Object.Equals, so null values and a null probe compare without throwing.
                if (typeof(TOutputValue).IsValueType)
                {
                    object boxedItem = item;
                    foreach (KeyValuePair<TOutputKey, TOutputValue> pair in dictionary)
                        if (pair.Value.Equals(boxedItem))
                            return true;
                }
                else
                {
                    foreach (KeyValuePair<TOutputKey, TOutputValue> pair in dictionary)
                        if (Object.Equals(pair.Value, item))
                            return true;
                }
                return false;
            }

            /// <summary>
            /// Copies converted values in enumeration order starting at arrayIndex.
            /// </summary>
            public void CopyTo(TOutputValue[] array, int arrayIndex)
            {
                foreach (KeyValuePair<TOutputKey, TOutputValue> pair in dictionary)
                    array[arrayIndex++] = pair.Value;
            }

            public int Count
            {
                // Delegates to the enclosing dictionary, and so to the source.
                get { return dictionary.Count; }
            }

            public bool IsReadOnly
            {
                get { return true; }
            }

            public bool Remove(TOutputValue item)
            {
                throw Error.ReadOnly;
            }

            public IEnumerator<TOutputValue> GetEnumerator()
            {
                foreach (KeyValuePair<TOutputKey, TOutputValue> pair in dictionary)
                    yield return pair.Value;
            }

            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
            {
                return GetEnumerator();
            }
        }

        public ICollection<TOutputValue> Values
        {
            get { return new OutputValues(this); }
        }

        /// <summary>
        /// The getter converts the key once and reuses it for both the source lookup and the value
        /// conversion. The setter adds or replaces the entry in the source.
        /// </summary>
        public TOutputValue this[TOutputKey key]
        {
            get
            {
                TInputKey inputKey = GetInputKey(key);
                return GetOutputValue(inputKey, dictionary[inputKey]);
            }
            set
            {
                TInputKey inputKey = GetInputKey(key);
                TInputValue inputValue = GetInputValue(inputKey, value);
                dictionary[inputKey] = inputValue;
            }
        }

        /// <summary>
        /// A miss goes through TryGetHelper.Failed, which assigns value and produces the result.
        /// </summary>
        public bool TryGetValue(TOutputKey key, out TOutputValue value)
        {
            TInputValue inputValue;
            TInputKey inputKey = GetInputKey(key);
            if (dictionary.TryGetValue(inputKey, out inputValue))
            {
                value = GetOutputValue(inputKey, inputValue);
                return true;
            }
            else
                return TryGetHelper.Failed(out value);
        }

        /// <summary>
        /// Converts a pair to source form, converting the value under the converted key. Add,
        /// Contains and Remove of pairs all go through it.
        /// </summary>
        KeyValuePair<TInputKey, TInputValue> MapToInputPair(KeyValuePair<TOutputKey, TOutputValue> outputPair)
        {
            TInputKey inputKey = GetInputKey(outputPair.Key);
            return new KeyValuePair<TInputKey, TInputValue>(inputKey, GetInputValue(inputKey, outputPair.Value));
        }

        public void Add(KeyValuePair<TOutputKey, TOutputValue> item)
        {
            dictionary.Add(MapToInputPair(item));
        }

        public void Clear()
        {
            dictionary.Clear();
        }

        /// <summary>
        /// Relies on the source's pair equality, so a match needs the converted value to equal the
        /// stored one.
        /// </summary>
        public bool Contains(KeyValuePair<TOutputKey, TOutputValue> item)
        {
            return dictionary.Contains(MapToInputPair(item));
        }

        public void CopyTo(KeyValuePair<TOutputKey, TOutputValue>[] array, int arrayIndex)
        {
            foreach (KeyValuePair<TOutputKey, TOutputValue> pair in this)
                array[arrayIndex++] = pair;
        }

        public int Count
        {
            get { return dictionary.Count; }
        }

        public bool IsReadOnly
        {
            get { return dictionary.IsReadOnly; }
        }

        public bool Remove(KeyValuePair<TOutputKey, TOutputValue> item)
        {
            return dictionary.Remove(MapToInputPair(item));
        }

        /// <summary>
        /// Each source value is converted together with its own source key.
        /// </summary>
        public IEnumerator<KeyValuePair<TOutputKey, TOutputValue>> GetEnumerator()
        {
            foreach (KeyValuePair<TInputKey, TInputValue> pair in dictionary)
                yield return new KeyValuePair<TOutputKey, TOutputValue>(GetOutputKey(pair.Key), GetOutputValue(pair.Key, pair.Value));
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
