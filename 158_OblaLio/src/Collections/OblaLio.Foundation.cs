using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace OblaLio.Collections
{
    /// <summary>
    /// Implements <see cref="System.Collections.Generic.ICollection{T}"/> using a
    /// <see cref="System.WeakReference"/> to hold the members.
    /// </summary>
    /// <typeparam name="T">The member type.</typeparam>
    public class WeakSet<T> : ICollection<T> where T : class
    {
        readonly WeakKeyDictionaryBase<T, byte> table;

        /// <summary>
        /// Initializes a new instance of the <see cref="WeakSet{T}"/> class.
        /// </summary>
        public WeakSet() { this.table = new WeakKeyDictionary<T, byte>(); }

        /// <summary>
        /// Initializes a new instance of the <see cref="WeakSet{T}"/> class
        /// that has a specified initial capacity.
        /// </summary>
        public WeakSet(int capacity) { this.table = new WeakKeyDictionary<T, byte>(); }

        /// <summary>
        /// Initializes a new instance of the <see cref="WeakSet{T}"/> class
        /// containing members copied from the specified collection and that
        /// has sufficient capacity to accommodate the number of members copied.
        /// </summary>
        /// <param name="members"></param>
        public WeakSet(ICollection<T> members) : this(members == null ? 0 : members.Count)
        {
            if (members != null)
                AddRange(members);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="WeakSet{T}"/> class
        /// containing members copied from the specified collection.
        /// </summary>
        /// <param name="members"></param>
        public WeakSet(IEnumerable<T> members) : this()
        {
            if (members != null)
                AddRange(members);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="WeakSet{T}"/> class
        /// containing members copied from the specified collections.
        /// </summary>
        public WeakSet(IEnumerable<T> a, IEnumerable<T> b) : this()
        {
            // The collections are merged in order, and duplicates collapse because Add keeps one
            // entry per member.
            if (a != null) AddRange(a);
            if (b != null) AddRange(b);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="WeakSet{T}"/> class
        /// containing members copied from the specified collections.
        /// </summary>
        public WeakSet(params T[] members) : this()
        {
            if (members == null) return;
            foreach (T member in members)
                this.Add(member);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="WeakSet{T}"/> class
        /// containing members copied from the specified collections.
        /// </summary>
        public WeakSet(params IEnumerable<T>[] members) : this()
        {
            if (members == null) return;
            // A null element among the collections is skipped by AddRange.
            for (int c = 0; c < members.Length; c++)
                AddRange(members[c]);
        }

        /// <summary>
        /// Adds the specified sequence of values to the collection.
        /// </summary>
        public void AddRange<TMember>(IEnumerable<TMember> members)
            where TMember : T
        {
            if (members == null) return;
            foreach (TMember member in members)
                Add(member);
        }

        /// <summary>
        /// Removes the specified sequence of values to the collection.
        /// </summary>
        public void RemoveRange<TMember>(IEnumerable<TMember> members)
            where TMember : T
        {
            if (members == null) return;
            foreach (TMember member in members)
                Remove(member);
        }

        /// <summary>
        /// Forms the set union of two objects based on the object identity.
        /// </summary>
        public static WeakSet<T> operator +(WeakSet<T> a, ICollection<T> b)
        {
            // Delegates to the two-sequence constructor, which skips a null side, so a null
            // operand contributes nothing.
            return new WeakSet<T>(a, b);
        }

        /// <summary>
        /// Forms the set union of two objects based on the object identity.
        /// </summary>
        public static WeakSet<T> operator +(ICollection<T> a, WeakSet<T> b)
        {
            return new WeakSet<T>(a, b);
        }

        /// <summary>
        /// Forms the set difference of the left term, less the right term.
        /// </summary>
        public static WeakSet<T> operator -(WeakSet<T> a, WeakSet<T> b)
        {
            WeakSet<T> result = new WeakSet<T>();
            if (a != null)
            {
                if (b == null)
                    result.AddRange(a);
                else
                {
                    // Walks the left set and keeps what the right set lacks. A null right set
                    // copies the left set whole.
                    foreach (var item in a)
                    {
                        if (!b.Contains(item))
                            result.Add(item);
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Forms the set intersection of two objects based on the object identity.
        /// </summary>
        public static WeakSet<T> operator ^(WeakSet<T> a, ICollection<T> b)
        {
            WeakSet<T> result = new WeakSet<T>();
            if (a != null && b != null)
            {
                // The result follows the enumeration of the plain collection, and membership is
                // tested against the weak set.
                foreach (var item in b)
                {
                    if (a.Contains(item))
                        result.Add(item);
                }
            }
            return result;
        }

        /// <summary>
        /// Forms the set intersection of two objects based on the object identity.
        /// </summary>
        public static WeakSet<T> operator ^(ICollection<T> a, WeakSet<T> b)
        {
            WeakSet<T> result = new WeakSet<T>();
            if (a != null && b != null)
            {
                // Same as the other intersection with the roles swapped, so the operands may be
                // given in either order.
                foreach (var item in a)
                {
                    if (b.Contains(item))
                        result.Add(item);
                }
            }
            return result;
        }

        /// <summary>
        /// Returns a <see cref="System.String"/> that represents this set.
        /// </summary>
        public override string ToString()
        {
            return string.Format("Count = {0}", Count);
        }

        /// <summary>
        /// Adds the specified value to the collection.
        /// </summary>
        public void Add(T member)
        {
            // Null members are ignored, and adding an existing member leaves the set unchanged.
            // Only the key matters, and the byte value is a placeholder.
            if (member != null)
                table[member] = 0x0;
        }

        /// <summary>
        /// Removes all members from the collection.
        /// </summary>
        public void Clear()
        {
            table.Clear();
        }

        /// <summary>
        /// Determines whether the collection contains the specified value.
        /// </summary>
        /// <returns>
        /// <c>true</c> if the collection contains the specified value, otherwise false.
        /// </returns>
        public bool Contains(T member)
        {
            // Null is never a member, so it returns false without touching the table. Remove
            // treats null the same way.
            if (member == null)
                return false;
            return table.ContainsKey(member);
        }

        /// <summary>
        /// Copies the members of the collection to an array, starting at
        /// the specified array index.
        /// </summary>
        public void CopyTo(T[] array, int arrayIndex)
        {
            // Copies the current keys, so the caller's array needs Count slots from arrayIndex on.
            table.Keys.CopyTo(array, arrayIndex);
        }

        /// <summary>
        /// Gets the number of members contained in the collection.
        /// </summary>
        public int Count
        {
            get { return table.Count; }
        }

        /// <summary>
        /// Gets a value indicating whether the collection is read-only.
        /// </summary>
        public bool IsReadOnly
        {
            get { return false; }
        }

        /// <summary>
        /// Removes the specified value from the collection.
        /// </summary>
        public bool Remove(T member)
        {
            if (member == null)
                return false;
            return table.Remove(member);
        }

        /// <summary>
        /// Returns an enumerator that iterates through the collection.
        /// </summary>
        public IEnumerator<T> GetEnumerator()
        {
            return table.Keys.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    /// <summary>
    /// Provides a read-only view of a <see cref="System.Collections.Generic.IDictionary{TKey, TValue}"/>
    /// instance, converting the dictionary's keys and values.
    /// </summary>
    /// <typeparam name="TInputKey">The input key type.</typeparam>
    /// <typeparam name="TInputValue">The input value type.</typeparam>
    /// <typeparam name="TOutputKey">The output key type.</typeparam>
    /// <typeparam name="TOutputValue">The output value type.</typeparam>
    public class DictionaryConverter<TInputKey, TInputValue, TOutputKey, TOutputValue>
        : IDictionary<TOutputKey, TOutputValue>
        where TInputKey : TOutputKey
        where TInputValue : TOutputValue
    {
        IDictionary<TInputKey, TInputValue> dictionary;

        /// <summary>
        /// Initializes a new instance of the
        /// <see cref="DictionaryConverter{TInputKey, TInputValue, TOutputKey, TOutputValue}"/> class over the
        /// specified dictionary.
        /// </summary>
        public DictionaryConverter(IDictionary<TInputKey, TInputValue> dictionary)
        {
            this.dictionary = dictionary;
        }

        /// <summary>
        /// Every mutator throws, so the view can only be changed through the wrapped dictionary.
        /// </summary>
        public void Add(TOutputKey key, TOutputValue value) { throw Error.ReadOnly; }

        /// <summary>
        /// The cast goes through object because C# offers no direct conversion between the two
        /// generic parameters. "is" is false for null, so a null key is never found.
        /// </summary>
        public bool ContainsKey(TOutputKey key) { return key is TInputKey && dictionary.ContainsKey((TInputKey)(object)key); }
        public ICollection<TOutputKey> Keys { get { return new CollectionConverter<TInputKey, TOutputKey>(this.dictionary.Keys); } }
        public bool Remove(TOutputKey key) { throw Error.ReadOnly; }
        public ICollection<TOutputValue> Values { get { return new CollectionConverter<TInputValue, TOutputValue>(this.dictionary.Values); } }

        public TOutputValue this[TOutputKey key]
        {
            // A key of another runtime type, or a null key, is reported as missing rather than as
            // a cast failure.
            get { if (key is TInputKey) return this.dictionary[(TInputKey)(object)key];
                else throw new KeyNotFoundException(); }
            set { throw Error.ReadOnly; }
        }

        public bool TryGetValue(TOutputKey key, out TOutputValue value)
        {
            TInputValue tValue;
            // The type test comes first, so the cast runs only for keys the wrapped dictionary can
            // hold.
            if (key is TInputKey && this.dictionary.TryGetValue((TInputKey)(object)key, out tValue))
            {
                value = tValue;
                return true;
            }
            return TryGetHelper.Failed(out value);
        }

        public void Add(KeyValuePair<TOutputKey, TOutputValue> item) { throw Error.ReadOnly; }
        public void Clear() { throw Error.ReadOnly; }

        public bool Contains(KeyValuePair<TOutputKey, TOutputValue> item)
        {
            // Both key and value must be of the input types. A stored null value fails the "is"
            // test, so that pair is reported as not contained.
            return item.Key is TInputKey && item.Value is TInputValue && this.dictionary.Contains(new KeyValuePair<TInputKey, TInputValue>((TInputKey)(object)item.Key, (TInputValue)(object)item.Value));
        }

        public void CopyTo(KeyValuePair<TOutputKey, TOutputValue>[] array, int arrayIndex)
        {
            // No bounds check is made. The array needs Count free slots from arrayIndex on.
            foreach (KeyValuePair<TInputKey, TInputValue> input in this.dictionary)
                array[arrayIndex++] = new KeyValuePair<TOutputKey, TOutputValue>(input.Key, input.Value);
        }

        public int Count { get { return this.dictionary.Count; } }
        public bool IsReadOnly { get { return true; } }
        public bool Remove(KeyValuePair<TOutputKey, TOutputValue> item) { throw Error.ReadOnly; }

        /// <summary>
        /// Lazy enumeration, so the view tracks the wrapped dictionary and any change to it during
        /// enumeration surfaces from its own enumerator.
        /// </summary>
        public IEnumerator<KeyValuePair<TOutputKey, TOutputValue>> GetEnumerator()
        {
            foreach (KeyValuePair<TInputKey, TInputValue> input in this.dictionary)
                yield return new KeyValuePair<TOutputKey, TOutputValue>(input.Key, input.Value);
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return ((IEnumerable<KeyValuePair<TOutputKey, TOutputValue>>)this).GetEnumerator();
        }
    }

    public static class DictionaryHelper
    {
        /// <summary>
        /// The values, under the given keys, that match the predicate: each key's collection in
        /// the keys' order (a key the dictionary lacks gives nothing), lazily.
        /// </summary>
        public static IEnumerable<TValue> Filter<TKey, TCollection, TValue>(this IDictionary<TKey, TCollection> dict, Func<TValue, bool> predicate, IEnumerable<TKey> keys)
            where TCollection : IEnumerable<TValue>
        {
            foreach (TKey key in keys)
            {
                TCollection values;
                if (!dict.TryGetValue(key, out values) || values == null)
                    continue;
                foreach (TValue value in values)
                {
                    if (predicate(value))
                        yield return value;
                }
            }
        }

        /// <summary>
        /// Convert an <see cref="IDictionary{TKey, TValue}"/> to a read-only
        /// view (via <see cref="DictionaryConverter{TInputKey, TInputValue, TOutputKey, TOutputValue}"/>)
        /// If the dictionary is already read-only itself, the dictionary itself is
        /// returned unchanged.
        /// </summary>
        /// <param name="dict">The read-only dictionary</param>
        public static IDictionary<TKey, TValue> AsReadOnly<TKey, TValue>(this IDictionary<TKey, TValue> dict)
        {
            // A dictionary that is already read-only is returned as is, without wrapping.
            if (dict.IsReadOnly)
                return dict;
            // Same key and value types on both sides, so this view converts nothing and only
            // blocks writes.
            return new DictionaryConverter<TKey, TValue, TKey, TValue>(dict);
        }


        public static void AddRange<TKey, TValue>(IDictionary<TKey, TValue> dict, IEnumerable<KeyValuePair<TKey, TValue>> keyValueCollection)
        {
            if (keyValueCollection == null) return;
            // The indexer is used, so duplicate keys in the input keep the last value and existing
            // keys are overwritten.
            foreach (KeyValuePair<TKey, TValue> kvp in keyValueCollection)
                dict[kvp.Key] = kvp.Value;
        }

        /// <summary>
        /// Copies a dictionary onto an existing dictionary (using the semantics
        /// of <see cref="M:System.Collections.Generic.Dictionary{TKey,TValue}(IDictionary{TKey,TValue})"/>,
        /// but onto an existing dictionary.
        /// </summary>
        public static void CopyDictionaryOnto<TKey, TValue>(this ICollection<KeyValuePair<TKey, TValue>> from, ref Dictionary<TKey, TValue> to)
        {
            // Reference comparison only. Passing the same dictionary as both arguments must not
            // clear it before copying.
            if (from == to) return; // same object? nothing to do
            if (from == null) // if from is null, clear the existing dictionary (evocative of constructor semantics)
            {
                if (to != null) to.Clear();
                return;
            }
            // Through ref, a null target is allocated with the source's count as capacity, and an
            // existing target is cleared and reused.
            if (to == null)
                to = new Dictionary<TKey, TValue>(from.Count);
            else
                to.Clear();
            // Add throws on a key that repeats in the source, leaving the target partly filled.
            foreach (KeyValuePair<TKey, TValue> kvp in from)
                to.Add(kvp.Key, kvp.Value);
        }

        /// <summary>
        /// Copies a dictionary onto an existing dictionary (using the semantics
        /// of <see cref="M:System.Collections.Generic.Dictionary{TKey,TValue}(IDictionary{TKey,TValue})"/>,
        /// but onto an existing dictionary.
        /// </summary>
        public static void CopyDictionaryOnto<TKey, TValue>(this IEnumerable<KeyValuePair<TKey, TValue>> from, ref Dictionary<TKey, TValue> to)
        {
            if (from == to) return; // same object? nothing to do
            if (from == null) // if from is null, clear the existing dictionary (evocative of constructor semantics)
            {
                if (to != null) to.Clear();
                return;
            }
            // The sequence has no cheap count, so the new dictionary starts with default capacity.
            if (to == null)
                to = new Dictionary<TKey, TValue>();
            else
                to.Clear();
            foreach (KeyValuePair<TKey, TValue> kvp in from)
                to.Add(kvp.Key, kvp.Value);
        }

        public static KeyValuePair<TKey, TValue> GetFirstEntry<TKey, TValue> (IDictionary<TKey, TValue> dict)
        {
            return CollectionHelper.GetFirstMember(dict);
        }

        /// <summary>
        /// Sets a value in a dictionary; the key is expected not to be present yet.
        /// </summary>
        public static void AddAssertNotFound<TKey, TValue>(this IDictionary<TKey, TValue> dict, TKey key, TValue value)
        {
            // The indexer is used, so a key that is already present is overwritten rather than
            // causing an error.
            dict[key] = value;
        }

        /// <summary>
        /// Removes a value from a dictionary; the key is expected to be present.
        /// </summary>
        public static void RemoveAssertFound<TKey, TValue>(IDictionary<TKey, TValue> dict, TKey key)
        {
            // The bool result of Remove is ignored, so an absent key passes silently.
            dict.Remove(key);
        }

        /// <summary>
        /// Returns a new instance of a <see cref="DictionaryModifier{TKey,TValue}"/>
        /// that allows you to enumerate the dictionary and modify it simultaneously.
        /// Dictionary adds and removes get deferred until the DictionaryModifier is
        /// disposed.  This allows you to make changes without affecting the enumeration,
        /// which in .NET would lead to your program throwing an
        /// <see cref="System.InvalidOperationException"/>.
        /// </summary>
        /// <typeparam name="TKey">The key type of the dictionary.</typeparam>
        /// <typeparam name="TValue">The value type of the dictionary.</typeparam>
        /// <param name="dict">The dictionary to be enumerated.</param>
        /// <returns>The new instance of a DictionaryModifier.</returns>
        public static DictionaryModifier<TKey, TValue> GetModifier<TKey, TValue>(this IDictionary<TKey, TValue> dict)
        {
            // Returns null for a null or empty dictionary. A using statement accepts null, so
            // callers may still write using (var m = dict.GetModifier()).
            if ((dict == null) || (dict.Count == 0))
                return null;
            return new DictionaryModifier<TKey, TValue>(dict);
        }

        public static MultiValueDictionaryModifier<TKey, TValue> GetModifier<TKey, TValue>(this IMultiValueDictionary<TKey, TValue> dict)
        {
            // Same null result when the dictionary has no keys.
            if ((dict == null) || (dict.KeyCount == 0))
                return null;
            return new MultiValueDictionaryModifier<TKey, TValue>(dict);
        }
    }

    /// <summary>
    /// A helper class that recieves notifications regarding modifications
    /// that are made to an underlying dictionary object until
    /// <see cref="M:DictionaryModifier.Dispose()"/> is called.  Note that
    /// the changes are cumulative, so if you add a value and then remove
    /// it, the net effect is nothing; however, if you remove a value and
    /// then re-add it, the value will first be removed and then re-added;
    /// thus the ordering of the underlying dictionary will be changed.
    ///
    /// This class is generally used via the 'using' statement, to ensure
    /// that the underlying dictionary gets updated at the end of the using
    /// block in deterministic fashion
    /// </summary>
    /// <typeparam name="TKey"></typeparam>
    /// <typeparam name="TValue"></typeparam>
    public class DictionaryModifier<TKey, TValue> : Disposable
    {
        readonly IDictionary<TKey, TValue> dict;
        LazyList<Modification> modifications;
        int count;

        internal DictionaryModifier(IDictionary<TKey, TValue> dict)
        {
            this.dict = dict;
        }

        public void Add(TKey key, TValue value)
        {
            this.modifications.Add(Modification.CreateAddition(key, value));
            ++count;
        }

        public void Remove(TKey key)
        {
            modifications.Add(Modification.CreateRemoval(key));
            --count;
        }

        readonly struct Modification
        {
            public readonly TKey Key;
            public readonly TValue Value;
            public readonly bool IsAddition;

            Modification(TKey key, TValue value, bool addition)
            {
                this.Key = key;
                this.Value = value;
                this.IsAddition = addition;
            }

            public static Modification CreateAddition(TKey key, TValue value)
            {
                return new Modification(key, value, true);
            }

            public static Modification CreateRemoval(TKey key)
            {
                return new Modification(key, default(TValue), false);
            }
        }

        protected override void Dispose(bool disposing)
        {
            try
            {
                // count is the net of queued adds minus key removals, so a sum of zero means the
                // queued key removals are expected to empty the dictionary. Example: 3 entries and
                // 3 queued removals that cover all 3 keys, with no additions, give 3 + (-3) = 0, so
                // the dictionary is cleared and nothing queued is replayed.
                if (dict.Count + this.count == 0 && RemovesEveryKey())
                {
                    dict.Clear();
                    return;
                }
                // Changes are replayed in the order they were queued. Removing then re-adding a
                // key therefore moves it, while adding then removing it leaves nothing.
                foreach (Modification mod in modifications)
                {
                    // Additions go through the indexer, so a key that is already present gets its
                    // value overwritten instead of throwing.
                    if (mod.IsAddition)
                        dict[mod.Key] = mod.Value;
                    else
                        DictionaryHelper.RemoveAssertFound(dict, mod.Key);
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        bool RemovesEveryKey()
        {
            foreach (Modification mod in modifications)
                if (mod.IsAddition)
                    return false;
            foreach (TKey key in dict.Keys)
            {
                bool found = false;
                foreach (Modification mod in modifications)
                {
                    if (EqualityComparer<TKey>.Default.Equals(mod.Key, key))
                    {
                        found = true;
                        break;
                    }
                }
                if (!found)
                    return false;
            }
            return true;
        }
    }

    public class MultiValueDictionaryModifier<TKey, TValue> : Disposable
    {
        readonly IMultiValueDictionary<TKey, TValue> dict;
        LazyList<Modification> modifications;
        int count;

        internal MultiValueDictionaryModifier(IMultiValueDictionary<TKey, TValue> dict)
        {
            this.dict = dict;
        }

        public void Add(TKey key, TValue value)
        {
            this.modifications.Add(Modification.CreateAddition(key, value));
            ++count;
        }

        public void Remove(TKey key)
        {
            modifications.Add(Modification.CreateRemoval(key));
            --count;
        }

        public void Remove(TKey key, TValue value)
        {
            // Removing a single value does not touch count, because the key may keep other values.
            modifications.Add(Modification.CreateRemoval(key, value));
        }

        readonly struct Modification
        {
            public readonly TKey Key;
            public readonly TValue Value;
            public readonly Operation Operation;

            Modification(TKey key, TValue value, Operation operation)
            {
                this.Key = key;
                this.Value = value;
                this.Operation = operation;
            }

            public static Modification CreateAddition(TKey key, TValue value)
            {
                return new Modification(key, value, Operation.Addition);
            }

            public static Modification CreateRemoval(TKey key)
            {
                return new Modification(key, default(TValue), Operation.KeyRemoval);
            }

            public static Modification CreateRemoval(TKey key, TValue value)
            {
                return new Modification(key, value, Operation.ValueRemoval);
            }
        }

        protected override void Dispose(bool disposing)
        {
            try
            {
                // Changes are replayed in the order they were queued; a net count of zero does not
                // show that every key is removed, so there is no clearing shortcut.
                foreach (Modification mod in modifications)
                {
                    switch (mod.Operation)
                    {
                        case Operation.Addition:
                            dict.Add(mod.Key, mod.Value);
                            break;
                        case Operation.KeyRemoval:
                            dict.RemoveKey(mod.Key);
                            break;
                        case Operation.ValueRemoval:
                            dict.Remove(mod.Key, mod.Value);
                            break;
                        default:
                            // Only reachable if an Operation value is added without a matching
                            // case here.
                            throw new ArgumentOutOfRangeException();
                    }
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        enum Operation
        {
            Addition,
            KeyRemoval,
            ValueRemoval
        }
    }

    [Serializable]
    public class DoubleKeyDictionary<TKey, TValue>
        : IDoubleKeyDictionary<TKey, TValue>, ICloneable, ISerializable
    {
        Dictionary<DoubleKey, TValue> dictionary;
        bool keysAreOrdered;

        /// <summary>
        /// An empty dictionary with unordered keys: (a, b) and (b, a) name the same entry.
        /// </summary>
        public DoubleKeyDictionary()
            : this(false)
        {
        }

        public DoubleKeyDictionary(bool keysAreOrdered, params DoubleKeyValuePair<TKey, TValue>[] entries)
        {
            // The comparer is fixed at construction, so the ordering mode cannot change
            // afterwards. keysAreOrdered only mirrors it for callers and serialization.
            this.dictionary = new Dictionary<DoubleKey, TValue>(DoubleKeyComparer.GetComparer(keysAreOrdered));
            this.keysAreOrdered = keysAreOrdered;
            // Entries go through the indexer, so a later entry with an equal pair (in either order
            // when unordered) replaces an earlier one.
            foreach (DoubleKeyValuePair<TKey, TValue> entry in entries)
                this[entry.KeyA, entry.KeyB] = entry.Value;
        }

        public DoubleKeyDictionary(DoubleKeyDictionary<TKey, TValue> other)
        {
            // The copy keeps the source's ordering mode, so pairs that were equal in the source
            // stay equal in the copy.
            dictionary = new Dictionary<DoubleKey, TValue>(other.dictionary, DoubleKeyComparer.GetComparer(other.keysAreOrdered));
            keysAreOrdered = other.keysAreOrdered;
        }

        public bool KeysAreOrdered
        {
            get { return keysAreOrdered; }
        }

        public TValue this[TKey keyA, TKey keyB]
        {
            get { return dictionary[new DoubleKey(keyA, keyB)]; }
            set { dictionary[new DoubleKey(keyA, keyB)] = value; }
        }

        public bool TryGetValue(TKey keyA, TKey keyB, out TValue value)
        {
            return dictionary.TryGetValue(new DoubleKey(keyA, keyB), out value);
        }

        public bool ContainsKeys(TKey keyA, TKey keyB)
        {
            return dictionary.ContainsKey(new DoubleKey(keyA, keyB));
        }

        public bool Remove(TKey keyA, TKey keyB)
        {
            return dictionary.Remove(new DoubleKey(keyA, keyB));
        }

        public int Count
        {
            get { return dictionary.Count; }
        }

        public void Clear()
        {
            dictionary.Clear();
        }

        public void Add (DoubleKeyValuePair<TKey, TValue> item)
        {
            // Add throws on a pair that is already present, unlike the indexer setter, which
            // overwrites.
            dictionary.Add(new DoubleKey(item.KeyA, item.KeyB), item.Value);
        }

        public bool Contains(DoubleKeyValuePair<TKey, TValue> item)
        {
            TValue value;
            // The value is compared with the default equality comparer for TValue, so two
            // different instances with equal values count as a match.
            return TryGetValue(item.KeyA, item.KeyB, out value) && EqualityComparer<TValue>.Default.Equals(value, item.Value);
        }

        public void CopyTo(DoubleKeyValuePair<TKey, TValue>[] array, int arrayIndex)
        {
            // The caller must supply room for Count entries from arrayIndex on. Otherwise the
            // array indexer throws partway through.
            foreach (DoubleKeyValuePair<TKey, TValue> entry in this)
                array[arrayIndex++] = entry;
        }

        public bool IsReadOnly
        {
            get { return false; }
        }

        public bool Remove(DoubleKeyValuePair<TKey, TValue> item)
        {
            // Removes only when both the pair and the value match under the default value
            // comparer.
            return Contains(item) && Remove(item.KeyA, item.KeyB);
        }

        public IEnumerator<DoubleKeyValuePair<TKey, TValue>> GetEnumerator()
        {
            foreach (KeyValuePair<DoubleKey, TValue> kvp in dictionary)
                yield return new DoubleKeyValuePair<TKey, TValue>(kvp.Key.KeyA, kvp.Key.KeyB, kvp.Value);
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return ((IEnumerable<DoubleKeyValuePair<TKey, TValue>>)this).GetEnumerator();
        }

        public object Clone()
        {
            return new DoubleKeyDictionary<TKey, TValue>(this);
        }

        /// <summary>
        /// Leaves the instance without a dictionary until SetObjectData has run.
        /// </summary>
        protected internal DoubleKeyDictionary(OblaLio.Serialization.IDeserializationProxy proxy)
        {
        }

        /// <summary>
        /// Entries are written as three parallel arrays, where index i of keysA, keysB and values
        /// forms one entry. Their length equals Count.
        /// </summary>
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("keysAreOrdered", keysAreOrdered);
            TKey[] keysA = new TKey[dictionary.Count];
            TKey[] keysB = new TKey[dictionary.Count];
            TValue[] values = new TValue[dictionary.Count];
            int index = 0;
            foreach (KeyValuePair<DoubleKey, TValue> kvp in dictionary)
            {
                keysA[index] = kvp.Key.KeyA;
                keysB[index] = kvp.Key.KeyB;
                values[index] = kvp.Value;
                index++;
            }
            info.AddValue("keysA", keysA);
            info.AddValue("keysB", keysB);
            info.AddValue("values", values);
            // Deserialization is routed through the named proxy type, which hands the data back to
            // SetObjectData.
            OblaLio.Serialization.DeserializationProxy.SetType(info, typeof(OblaLio.Serialization.DoubleKeyDictionary_v1<TKey, TValue>));
        }

        internal void SetObjectData(OblaLio.Serialization.DoubleKeyDictionary_v1<TKey, TValue> data)
        {
            // The comparer is rebuilt from the saved mode before any entries are added, so
            // unordered pairs collapse the same way they did before saving.
            dictionary = new Dictionary<DoubleKey, TValue>(data.values.Length, DoubleKeyComparer.GetComparer(data.keysAreOrdered));
            keysAreOrdered = data.keysAreOrdered;
            // Entries are re-added through the indexer, so equal pairs under the comparer keep the
            // last value.
            for (int i = 0; i < data.values.Length; i++)
                this[data.keysA[i], data.keysB[i]] = data.values[i];
        }

        struct DoubleKey
        {
            readonly TKey keyA, keyB;

            public DoubleKey(TKey keyA, TKey keyB)
            {
                this.keyA = keyA;
                this.keyB = keyB;
            }

            public TKey KeyA
            {
                get { return keyA; }
            }

            public TKey KeyB
            {
                get { return keyB; }
            }
        }

        class DoubleKeyComparer : IEqualityComparer<DoubleKey>
        {
            bool keysAreOrdered;
            /// <summary>
            /// Two shared instances, one per mode. Every dictionary with the same ordering shares
            /// its comparer.
            /// </summary>
            static readonly DoubleKeyComparer orderedComparer = new DoubleKeyComparer(true);
            static readonly DoubleKeyComparer unorderedComparer = new DoubleKeyComparer(false);
            public static DoubleKeyComparer GetComparer(bool keysAreOrdered)
            {
                return keysAreOrdered ? orderedComparer : unorderedComparer;
            }

            public DoubleKeyComparer(bool keysAreOrdered)
            {
                this.keysAreOrdered = keysAreOrdered;
            }

            /// <summary>
            /// Both orders match first. In unordered mode the swapped pair is also equal, so (x, y)
            /// and (y, x) address one entry.
            /// </summary>
            bool IEqualityComparer<DoubleKey>.Equals(DoubleKey x, DoubleKey y)
            {
                if (object.Equals(x.KeyA, y.KeyA) && object.Equals(x.KeyB, y.KeyB))
                    return true;
                if (keysAreOrdered)
                    return false;
                return object.Equals(x.KeyA, y.KeyB) && object.Equals(x.KeyB, y.KeyA);
            }

            /// <summary>
            /// XOR gives (a, b) and (b, a) the same hash. The unordered comparer needs this,
            /// because it treats both orders as one key. Ordered keys use the same hash and rely on
            /// Equals to tell the two orders apart.
            /// </summary>
            int IEqualityComparer<DoubleKey>.GetHashCode(DoubleKey obj)
            {
                return EqualityComparer<TKey>.Default.GetHashCode(obj.KeyA) ^ EqualityComparer<TKey>.Default.GetHashCode(obj.KeyB);
            }
        }
    }

    public struct DoubleKeyValuePair<TKey, TValue>
    {
        readonly TKey keyA;
        readonly TKey keyB;
        readonly TValue val;

        public DoubleKeyValuePair(TKey keyA, TKey keyB, TValue val)
        {
            this.keyA = keyA;
            this.keyB = keyB;
            this.val = val;
        }

        public TKey KeyA
        {
            get
            {
                return keyA;
            }
        }

        public TKey KeyB
        {
            get
            {
                return keyB;
            }
        }

        public TValue Value
        {
            get
            {
                return val;
            }
        }
    }

    public class DoubleKeyDictionaryConverter<TInputKey, TInputValue, TOutputKey, TOutputValue>
        : IDoubleKeyDictionary<TOutputKey, TOutputValue>
        where TInputKey : TOutputKey
        where TInputValue : TOutputValue
    {
        IDoubleKeyDictionary<TInputKey, TInputValue> dictionary;

        public DoubleKeyDictionaryConverter(IDoubleKeyDictionary<TInputKey, TInputValue> dictionary)
        {
            this.dictionary = dictionary;
        }

        public bool KeysAreOrdered
        {
            get { return dictionary.KeysAreOrdered; }
        }

        public TOutputValue this[TOutputKey keyA, TOutputKey keyB]
        {
            get {
                // Both keys must have the input key type. Otherwise the pair is reported missing,
                // as in DictionaryConverter.
                if ((keyA is TInputKey) && (keyB is TInputKey))
                    return (TOutputValue)(object)dictionary[(TInputKey)(object)keyA, (TInputKey)(object)keyB];
                throw new KeyNotFoundException();
            }
            set { throw Error.ReadOnly; }
        }

        public bool TryGetValue(TOutputKey keyA, TOutputKey keyB, out TOutputValue value)
        {
            TInputValue tValue;
            // The type tests come before the casts, so the casts never fail.
            if ((keyA is TInputKey) && (keyB is TInputKey) && dictionary.TryGetValue((TInputKey)(object)keyA, (TInputKey)(object)keyB, out tValue))
            {
                value = tValue;
                return true;
            }
            return TryGetHelper.Failed(out value);
        }

        public bool ContainsKeys(TOutputKey keyA, TOutputKey keyB)
        {
            return (keyA is TInputKey) && (keyB is TInputKey) && dictionary.ContainsKeys((TInputKey)(object)keyA, (TInputKey)(object)keyB);
        }

        public bool Remove(TOutputKey keyA, TOutputKey keyB)
        {
            throw Error.ReadOnly;
        }

        public void Add(DoubleKeyValuePair<TOutputKey, TOutputValue> item)
        {
            throw Error.ReadOnly;
        }

        public void Clear()
        {
            throw Error.ReadOnly;
        }

        public bool Contains(DoubleKeyValuePair<TOutputKey, TOutputValue> item)
        {
            // All three parts must have the input types. A null key or value fails "is", so that
            // entry is reported as not contained.
            return (item.KeyA is TInputKey) && (item.KeyB is TInputKey) && (item.Value is TInputValue) && dictionary.Contains(new DoubleKeyValuePair<TInputKey, TInputValue>((TInputKey)(object)item.KeyA, (TInputKey)(object)item.KeyB, (TInputValue)(object)item.Value));
        }

        /// <summary>
        /// The caller must supply Count slots from arrayIndex on.
        /// </summary>
        public void CopyTo(DoubleKeyValuePair<TOutputKey, TOutputValue>[] array, int arrayIndex)
        {
            foreach (DoubleKeyValuePair<TInputKey, TInputValue> input in dictionary)
                array[arrayIndex++] = new DoubleKeyValuePair<TOutputKey, TOutputValue>(input.KeyA, input.KeyB, input.Value);
        }

        public int Count
        {
            get { return dictionary.Count; }
        }

        public bool IsReadOnly
        {
            get { return true; }
        }

        public bool Remove(DoubleKeyValuePair<TOutputKey, TOutputValue> item)
        {
            throw Error.ReadOnly;
        }

        public IEnumerator<DoubleKeyValuePair<TOutputKey, TOutputValue>> GetEnumerator()
        {
            foreach (DoubleKeyValuePair<TInputKey, TInputValue> input in dictionary)
                yield return new DoubleKeyValuePair<TOutputKey, TOutputValue>(input.KeyA, input.KeyB, input.Value);
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return ((IEnumerable<DoubleKeyValuePair<TOutputKey, TOutputValue>>)this).GetEnumerator();
        }
    }

    public static class EmptyArray<T>
    {
        /// <summary>
        /// One shared zero-length instance per T. Its length cannot change, so sharing it is
        /// harmless.
        /// </summary>
        public static readonly T[] Default = new T[0];
    }

    public static class EmptyCollection<T>
    {
        /// <summary>
        /// A zero-length array seen as ICollection reports IsReadOnly, and its Add and Remove throw
        /// NotSupportedException.
        /// </summary>
        public static readonly ICollection<T> Default = new T[0];
    }

    public static class EmptyDictionary<TKey, TValue>
    {
        /// <summary>
        /// One shared instance per type pair, so callers must not expect a fresh dictionary.
        /// </summary>
        public static readonly IDictionary<TKey, TValue> Default = new ReadOnlyEmptyDictionary<TKey, TValue>();
    }
}
