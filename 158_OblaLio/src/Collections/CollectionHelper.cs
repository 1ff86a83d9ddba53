using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Properties;

namespace OblaLio.Collections
{
    public static class CollectionHelper
    {
        /// <summary>
        /// Wraps one item in a single-element array. The result is fixed-size, so Add and Remove
        /// through it throw.
        /// </summary>
        public static ICollection<T> Collection<T>(this T item)
        {
            return new T[] { item };
        }

        public static ICollection<T> Create<T>(params T[] items)
        {
            // The params array itself is returned, not a copy.
            Argument.IsNotNull("items", items);
            return items;
        }

        public static ICollection<T> Create<T>(IEnumerable<T> items)
        {
            return ListHelper.Create(items);
        }

        /// <summary>A new, empty dictionary that holds several values a key.</summary>
        public static IMultiValueDictionary<TKey, TValue> CreateMultiValueDictionary<TKey, TValue>()
        {
            return new MultiValueDictionary<TKey, TValue>();
        }

        /// <summary>
        /// A new collection of the items of a collection. Without this overload a collection argument binds
        /// to the params form (as one item), where callers mean its items.
        /// </summary>
        public static ICollection<T> Create<T>(ICollection<T> items)
        {
            return ListHelper.Create((IEnumerable<T>)items);
        }

        public static IList<T> CreateNonNull<T>(params T[] items) where T : class
        {
            return ListHelper.CreateNonNull(items);
        }

        public static IList<T> CreateNonNull<T>(IEnumerable<T> items) where T : class
        {
            return ListHelper.CreateNonNull(items);
        }

        /// <summary>
        /// The non-null items of a collection. Without this overload a collection argument binds to the
        /// params form (as one item), where callers mean its items.
        /// </summary>
        public static IList<T> CreateNonNull<T>(ICollection<T> items) where T : class
        {
            return ListHelper.CreateNonNull((IEnumerable<T>)items);
        }

        public static ICollection<TOutput> Filter<TInput, TOutput>(IEnumerable<TInput> inputs)
            where TOutput : TInput
        {
            return ListHelper.Filter<TInput, TOutput>(inputs);
        }

        public static IList<T> Filter<T>(this IEnumerable<T> inputs, Predicate<T> filter)
        {
            return ListHelper.Filter(inputs, filter);
        }

        public static ICollection<T> GetCommonValues<T>(this ICollection<T> inputs1, ICollection<T> inputs2)
        {
            // Keeps the items of inputs1, in its order, that inputs2 contains. Each item costs one
            // inputs2.Contains call.
            return ((IEnumerable<T>)inputs1).Filter(inputs2.Contains);
        }

        public static ICollection<TDerived> DownCast<TBase, TDerived>(ICollection<TBase> inputs)
            where TDerived : class, TBase
        {
            return DownCastToArray<TBase, TDerived>(inputs);
        }

        internal static TDerived[] DownCastToArray<TBase, TDerived>(ICollection<TBase> inputs)
            where TDerived : class, TBase
        {
            // Null or empty input gives the shared empty array, so callers must not expect a fresh
            // instance.
            if (inputs == null || inputs.Count == 0)
                return EmptyArray<TDerived>.Default;
            TDerived[] items = new TDerived[inputs.Count];
            int index = 0;
            foreach (TBase input in inputs)
            {
                // Any element that is not a TDerived, including null, aborts the whole cast with
                // InvalidCastException, and no partial result is returned.
                if (input as TDerived == null)
                    throw new InvalidCastException();
                items[index++] = (TDerived)input;
            }
            return items;
        }

        #region AddUnique, AddAssertUnique, AddRange, RemoveAssertFound

        public static void AddUnique<T>(this ICollection<T> collection, T item)
        {
            if (!collection.Contains(item))
                collection.Add(item);
        }

        public static void AddUnique<T>(this ICollection<T> collection, IEnumerable<T> items)
        {
            // Each item is checked against the collection as it grows, so duplicates within items
            // are also added only once.
            foreach (T item in items)
                if (!collection.Contains(item))
                    collection.Add(item);
        }

        public static void AddAssertUnique<T>(this ICollection<T> collection, T item)
        {
            // The uniqueness check is only a Debug.Assert; in release builds a duplicate is added
            // silently.
            System.Diagnostics.Debug.Assert(!collection.Contains(item));
            collection.Add(item);
        }

        public static void AddAssertUnique<T>(this ICollection<T> collection, IEnumerable<T> items)
        {
            foreach (T item in items)
            {
                System.Diagnostics.Debug.Assert(!collection.Contains(item));
                collection.Add(item);
            }
        }

        public static bool RemoveAssertFound<T>(this ICollection<T> collection, T item)
        {
            if (collection.Remove(item))
                return true;
            // A missing item returns false, and asserts only in debug builds.
            System.Diagnostics.Debug.Assert(false);
            return false;
        }

        public static void AddRange<T>(this HashSet<T> set, IEnumerable<T> items)
        {
            // A null items sequence is a no-op, and HashSet.Add skips items already present.
            if (items == null)
                return;
            foreach (T item in items)
                set.Add(item);
        }

        public static void AddRange<T>(this ICollection<T> collection, IEnumerable<T> items)
        {
            if (items == null)
                return;
            foreach (T item in items)
                collection.Add(item);
        }

        public static void AddRange<T>(this ICollection<T> collection, params T[] items)
        {
            if (items == null)
                return;
            foreach (T item in items)
                collection.Add(item);
        }

        public static void RemoveRange<T>(this ICollection<T> collection, IEnumerable<T> items)
        {
            // A null collection or null items is a no-op rather than an error.
            if (collection == null)
                return;
            if (items == null)
                return;
            foreach (T item in items)
                collection.Remove(item);
        }

        public static void RemoveRange<T>(ICollection<T> collection, params T[] items)
        {
            if (collection == null)
                return;
            if (items == null)
                return;
            foreach (T item in items)
                collection.Remove(item);
        }

        #endregion

        #region Add, Remove, RemoveAll

        public static void Add<T>(ref ICollection<T> collection, T item)
        {
            // A null or empty collection is replaced by a new one-element array instead of being
            // added to. An array reports IsReadOnly, so the next Add copies it into a List<T>.
            if (collection == null || collection.Count == 0)
            {
                collection = new T[] { item };
                return;
            }
            // A read-only collection is copied into a new List<T> and the ref is rebound, so the
            // caller's original instance is not changed.
            if (collection.IsReadOnly)
                collection = new List<T>(collection);
            collection.Add(item);
        }

        public static bool Remove<T>(ref ICollection<T> collection, T item)
        {
            return DoRemove(ref collection, item, false);
        }

        public static bool RemoveAll<T>(ref ICollection<T> collection, T item)
        {
            return DoRemove(ref collection, item, true);
        }

        private static bool DoRemove<T>(ref ICollection<T> collection, T item, bool removeAll)
        {
            if (collection == null)
            {
                // Null is replaced with the shared empty collection and reported as not found.
                collection = EmptyCollection<T>.Default;
                return false;
            }
            if (collection.Count == 0)
                return false;
            // This is the same copy-on-write as Add: Remove runs on the copy, not on the read-only
            // original.
            if (collection.IsReadOnly)
                collection = new List<T>(collection);
            if (removeAll)
            {
                bool returnValue = false;
                // Each Remove takes one occurrence. For example, {a, b, a} loses both a's after
                // two passes, and the third pass returns false.
                while (collection.Remove(item))
                    returnValue = true;
                return returnValue;
            }
            return collection.Remove(item);
        }

        #endregion

        public static ICollection<T> GetUniqueMembers<T>(ICollection<T> collection)
        {
            // Null, and collections of fewer than two items, are returned as the same instance.
            if (collection == null || collection.Count < 2)
                return collection;
            return new Set<T>(collection);
        }

        #region IsEmpty

        public static bool IsEmpty<T>(IEnumerable<T> items)
        {
            Argument.IsNotNull("items", items);
            // Only the first MoveNext is attempted, so a long or endless sequence is never walked
            // fully.
            using (IEnumerator<T> enumerator = items.GetEnumerator())
                return !enumerator.MoveNext();
        }

        public static bool IsEmpty<T>(this ICollection<T> collection)
        {
            Argument.IsNotNull("collection", collection);
            // ISupportEmpty lets a type answer without computing Count, which for a compound
            // collection sums every part.
            ISupportEmpty supportEmpty = collection as ISupportEmpty;
            if (supportEmpty != null)
                return supportEmpty.IsEmpty;
            return collection.Count == 0;
        }

        #endregion

        #region ToArray

        public static IList<T> ToList<T>(this ICollection<T> collection)
        {
            // The result is an array, so it is fixed-size: Add, Insert and Remove on it throw.
            return ToArray(collection);
        }

        public static T[] ToArray<T>(this ICollection<T> collection)
        {
            // Null input returns null rather than an empty array, and empty input returns the
            // shared empty array.
            if (collection == null)
                return null;
            int count = collection.Count;
            if (count == 0)
                return EmptyArray<T>.Default;
            T[] array = new T[count];
            collection.CopyTo(array, 0);
            return array;
        }

        public static TOutput[] ToArray<TInput, TOutput>(this ICollection<TInput> collection)
            where TInput : TOutput
        {
            if (collection == null)
                return null;
            int count = collection.Count;
            if (count == 0)
                return EmptyArray<TOutput>.Default;
            TOutput[] array = new TOutput[count];
            int index = 0;
            // Items are upcast one at a time because CopyTo needs an array of the collection's own
            // element type.
            foreach (TInput item in collection)
                array[index++] = item;
            return array;
        }

        /// <summary>
        /// Because the provider is a constrained type parameter, a struct provider is called
        /// without boxing.
        /// </summary>
        public static TOutput[] ToArray<TInput, TOutput, TValueProvider>(this ICollection<TInput> inputs, TValueProvider convert)
            where TValueProvider : IValueProvider<TInput, TOutput>
        {
            if (inputs == null)
                return null;
            int count = inputs.Count;
            if (count == 0)
                return EmptyArray<TOutput>.Default;
            TOutput[] outputs = new TOutput[count];
            int index = 0;
            foreach (TInput input in inputs)
                outputs[index++] = convert.GetValue(input);
            return outputs;
        }

        public static TOutput[] ToArray<TInput, TOutput>(this ICollection<TInput> inputs, Converter<TInput, TOutput> convert)
        {
            // convert is checked before inputs, so a null converter throws even when inputs is
            // null.
            Argument.IsNotNull("convert", convert);
            if (inputs == null)
                return null;
            int count = inputs.Count;
            if (count == 0)
                return EmptyArray<TOutput>.Default;
            TOutput[] outputs = new TOutput[count];
            int index = 0;
            foreach (TInput input in inputs)
                outputs[index++] = convert(input);
            return outputs;
        }

        #endregion

        #region Copy

        public static ICollection<T> Copy<T>(this ICollection<T> collection)
        {
            // The copy is an array snapshot. Later changes to the source do not show in it, and it
            // is fixed-size.
            return ToArray(collection);
        }

        #endregion

        #region ConvertAll

        public static ICollection<TOutput> ConvertAll<TInput, TOutput>(ICollection<TInput> inputs)
            where TInput : class, TOutput
        {
            return ToArray(inputs);
        }

        public static ICollection<TOutput> ConvertAll<TInput, TOutput>(this ICollection<TInput> inputs, Converter<TInput, TOutput> converter)
        {
            return ToArray(inputs, converter);
        }

        public static ICollection<TOutput> ConvertAll<TInput, TOutput, TValueProvider>(ICollection<TInput> inputs, TValueProvider converter)
            where TValueProvider : IValueProvider<TInput, TOutput>
        {
            return ToArray<TInput, TOutput, TValueProvider>(inputs, converter);
        }

        #endregion

        #region ContainsAll, ContainsAny

        public static bool ContainsAll<T>(this ICollection<T> itemsA, ICollection<T> itemsB)
        {
            // Either collection being empty gives false. An itemsB with a larger Count than itemsA
            // is rejected without any lookup.
            if (itemsA.Count == 0 || itemsB.Count == 0)
                return false;
            if (itemsB.Count > itemsA.Count)
                return false;
            foreach (T item in itemsB)
            {
                if (!itemsA.Contains(item))
                    return false;
            }
            return true;
        }

        public static bool ContainsAny<T>(this ICollection<T> itemsA, ICollection<T> itemsB)
        {
            // Either collection being empty gives false. Otherwise the check stops at the first
            // item of itemsB that itemsA contains.
            if (itemsA.Count == 0 || itemsB.Count == 0)
                return false;
            return itemsB.Any(itemsA.Contains);
        }

        #endregion

        public static ICollection CopyTypelessCollection(ICollection collection)
        {
            Argument.IsNotNull("collection", collection);
            // A new object[] snapshot is made on every call, even when the collection is empty.
            object[] items = new object[collection.Count];
            collection.CopyTo(items, 0);
            return items;
        }

        #region GetSingleMember, TryGetSingleMember

        public static bool TryGetFirstMember<T>(this IEnumerable<T> enumerable, out T firstMember)
        {
            Argument.IsNotNull("enumerable", enumerable);
            // Only the first item is read. An empty sequence reports failure through
            // TryGetHelper.Failed.
            foreach (T item in enumerable)
            {
                firstMember = item;
                return true;
            }
            return TryGetHelper.Failed(out firstMember);
        }

        public static T GetFirstMember<T>(this IEnumerable<T> enumerable)
        {
            Argument.IsNotNull("enumerable", enumerable);
            foreach (T item in enumerable)
                return item;
            throw new InvalidOperationException(Resources.CollectionIsEmptyException);
        }

        /// <summary>
        /// Utility method for obtaining the only member of an enumeration.
        /// </summary>
        /// <typeparam name="T">The type of the items contained in the collection.</typeparam>
        /// <param name="enumerable">The collection from which to obtain the member.</param>
        /// <returns>If the collection contains a single member, returns the contained item; otherwise return the default value.</returns>
        public static T SingleMemberOrDefault<T>(this IEnumerable<T> enumerable)
        {
            Argument.IsNotNull("enumerable", enumerable);
            T member;
            // Empty and multi-item sequences both give default(T), so a single item equal to
            // default(T) cannot be told apart from failure here.
            if (TryGetSingleMember(enumerable, out member))
                return member;
            return default(T);
        }

        /// <summary>
        /// Utility method for obtaining the last item of an enumeration.
        /// </summary>
        /// <typeparam name="T">The type of the items contained in the collection.</typeparam>
        /// <param name="enumerable">The collection from which to obtain the member.</param>
        /// <returns>The last item in the enumeration.  If the enumeration does not contain any members, throw an InvalidOperationException</returns>
        public static T GetLastMember<T>(this IEnumerable<T> enumerable)
        {
            Argument.IsNotNull("enumerable", enumerable);
            T member = default(T);
            // The empty flag, not member, detects an empty sequence, because the last item may
            // itself equal default(T).
            bool empty = true;
            // The whole sequence is walked; lists get no shortcut here.
            foreach(T item in enumerable)
            {
                empty = false;
                member = item;
            }
            if (empty)
            {
                throw new InvalidOperationException(Resources.CollectionIsEmptyException);
            }
            return member;
        }

        /// <summary>
        /// Utility method for obtaining the only member of an enumeration (if there is not a single member, throw an exception).
        /// </summary>
        /// <typeparam name="T">The type of the items contained in the collection.</typeparam>
        /// <param name="enumerable">The collection from which to obtain the member.</param>
        /// <returns>The single item contained in the collection.</returns>
        public static T GetSingleMember<T>(this IEnumerable<T> enumerable)
        {
            Argument.IsNotNull("enumerable", enumerable);
            T member;
            if (!TryGetSingleMember(enumerable, out member))
                throw new InvalidOperationException(Resources.MoreThanOneMemberException);
            return member;
        }

        /// <summary>
        /// Tests an enumeration for having exactly one item.
        /// </summary>
        /// <typeparam name="T">The type of the items contained in the collection.</typeparam>
        /// <param name="enumerable">The collection from which to obtain the member.</param>
        /// <param name="member">The item to return if the enumeration has exactly one item.</param>
        /// <returns><value>true</value> if the collection contains a single member; <value>false</value> otherwise.</returns>
        public static bool TryGetSingleMember<T>(this IEnumerable<T> enumerable, out T member)
        {
            Argument.IsNotNull("enumerable", enumerable);
            // At most two MoveNext calls are made, so a long sequence is rejected as soon as a
            // second item appears.
            using (IEnumerator<T> enumerator = enumerable.GetEnumerator())
            {
                if (!enumerator.MoveNext())
                    return TryGetHelper.Failed(out member);
                member = enumerator.Current;
                if (enumerator.MoveNext())
                    return TryGetHelper.Failed(out member);
                return true;
            }
        }

        /// <summary>
        /// Returns the member at the given index, or null if the enumeration is null or the index is negative or out of range.
        /// </summary>
        public static T GetMemberByIndexOrNull<T>(IEnumerable<T> enumerable, int index)
            where T : class
        {
            if (enumerable == null)
                return null;
            if (index < 0)
                return null;
            // Lists are indexed directly. Other sequences are walked while index counts down to
            // zero, so index 2 returns the third item yielded.
            IList<T> enumList = enumerable as IList<T>;
            if (enumList != null)
            {
                int count = enumList.Count;
                if (index >= count)
                    return null;
                return enumList[index];
            }
            foreach (T item in enumerable)
            {
                if (index == 0)
                    return item;
                index--;
            }
            return null;
        }

        /// <summary>
        /// Returns the member at the given index.
        /// 
        /// This method differs from GetMemberByIndexOrNull in that it throws KeyNotFoundException
        /// when the index is negative or out of range, and InvalidOperationException when the enumeration is null.
        /// 
        /// Enumerations that are not lists are iterated up to the index.
        /// </summary>
        public static T GetMemberByIndex<T>(this IEnumerable<T> enumerable, int index)
        {
            if (enumerable == null)
            {
                throw new InvalidOperationException(Resources.CollectionIsEmptyException);
            }

            if (index < 0)
            {
                throw new KeyNotFoundException();
            }
            // For lists the range check uses Count, and an index at or past it throws
            // KeyNotFoundException.
            IList<T> enumList = enumerable as IList<T>;
            if (enumList != null)
            {
                int count = enumList.Count;
                if (index >= count)
                {
                    throw new KeyNotFoundException();
                }
                return enumList[index];
            }
            // Non-lists are walked up to the index; running out of items throws
            // KeyNotFoundException.
            foreach (T item in enumerable)
            {
                if (index == 0)
                    return item;
                index--;
            }
            throw new KeyNotFoundException();
        }

        /// <summary>
        /// Utility method for obtaining the two members in an IEnumerable<>. If the collection does not contain enough members
        /// or contains too many members, return false.
        /// </summary>
        public static bool TryGetMembers<T>(this IEnumerable<T> enumerable, out T member1, out T member2)
        {
            Argument.IsNotNull("enumerable", enumerable);
            // Only exactly two items succeed. One or three items both fail, and at most three
            // MoveNext calls are made.
            using (var enumerator = enumerable.GetEnumerator())
            {
                if (!enumerator.MoveNext())
                    return TryGetHelper.Failed(out member1, out member2);
                member1 = enumerator.Current;
                if (!enumerator.MoveNext())
                    return TryGetHelper.Failed(out member1, out member2);
                member2 = enumerator.Current;
                if (enumerator.MoveNext())
                    return TryGetHelper.Failed(out member1, out member2);
                return true;
            }
        }

        /// <summary>
        /// Utility method for obtaining the three members in an IEnumerable<>. If the collection does not contain enough members
        /// or contains too many members, return false.
        /// </summary>
        public static bool TryGetMembers<T>(this IEnumerable<T> enumerable, out T member1, out T member2, out T member3)
        {
            Argument.IsNotNull("enumerable", enumerable);
            // Only exactly three items succeed, and at most four MoveNext calls are made.
            using (var enumerator = enumerable.GetEnumerator())
            {
                if (!enumerator.MoveNext())
                    return TryGetHelper.Failed(out member1, out member2, out member3);
                member1 = enumerator.Current;
                if (!enumerator.MoveNext())
                    return TryGetHelper.Failed(out member1, out member2, out member3);
                member2 = enumerator.Current;
                if (!enumerator.MoveNext())
                    return TryGetHelper.Failed(out member1, out member2, out member3);
                member3 = enumerator.Current;
                if (enumerator.MoveNext())
                    return TryGetHelper.Failed(out member1, out member2, out member3);
                return true;
            }
        }

        /// <summary>
        /// Utility method for obtaining the four members in an IEnumerable<>. If the collection does not contain enough members
        /// or contains too many members, return false.
        /// </summary>
        public static bool TryGetMembers<T>(this IEnumerable<T> enumerable, out T member1, out T member2, out T member3, out T member4)
        {
            Argument.IsNotNull("enumerable", enumerable);
            // Only exactly four items succeed, and at most five MoveNext calls are made.
            using (var enumerator = enumerable.GetEnumerator())
            {
                if (!enumerator.MoveNext())
                    return TryGetHelper.Failed(out member1, out member2, out member3, out member4);
                member1 = enumerator.Current;
                if (!enumerator.MoveNext())
                    return TryGetHelper.Failed(out member1, out member2, out member3, out member4);
                member2 = enumerator.Current;
                if (!enumerator.MoveNext())
                    return TryGetHelper.Failed(out member1, out member2, out member3, out member4);
                member3 = enumerator.Current;
                if (!enumerator.MoveNext())
                    return TryGetHelper.Failed(out member1, out member2, out member3, out member4);
                member4 = enumerator.Current;
                if (enumerator.MoveNext())
                    return TryGetHelper.Failed(out member1, out member2, out member3, out member4);
                return true;
            }
        }

        #endregion GetSingleMember, TryGetSingleMember

        public static ICollection<T> AsReadOnly<T>(this ICollection<T> collection)
        {
            Argument.IsNotNull("collection", collection);
            // A collection that is already read-only is returned as is, not wrapped.
            if (collection.IsReadOnly)
                return collection;
            return new ReadOnlyCollectionWrapper<T>(collection);
        }

        /// <summary>
        /// Determines if two collections contain the same items.
        /// </summary>
        public static bool Equals<T>(ICollection<T> a, ICollection<T> b)
        {
            // Reference equality also covers both being null.
            if (a == b)
                return true;
            if (a == null || b == null)
                return false;
            if (a.Count != b.Count)
                return false;
            // Only counts and membership are compared, so duplicates are not matched one for one:
            // {1, 1, 2} and {1, 2, 2} compare equal.
            return a.All(b.Contains);
        }

        /// <summary>
        /// Iterates through the items in a collection, determins a 'score' value for each one, and returns the one with the maximum score.
        /// </summary>
        /// <typeparam name="TItem">The type of the items to hit-test.</typeparam>
        /// <typeparam name="TScore">The type of the score value.</typeparam>
        /// <param name="collection">The collection of items.</param>
        /// <param name="getScore">A delegate to determine what score an item should have.</param>
        /// <returns>The item with the highest score</returns>
        public static TItem GetBestItem<TItem, TScore>(this ICollection<TItem> collection, Converter<TItem, TScore> getScore, out TScore bestScore)
            where TScore : IComparable<TScore>
        {
            Argument.IsNotNull("collection", collection);
            Argument.IsNotNull("getScore", getScore);
            // Empty input is rejected up front, so the loop always picks a best item.
            if (collection.Count == 0)
                throw new InvalidOperationException(Resources.CollectionIsEmptyException);
            bool hasValue = false;
            bestScore = default(TScore);
            TItem bestItem = default(TItem);
            foreach (TItem item in collection)
            {
                TScore score = getScore(item);
                // hasValue makes the first item win regardless of how its score compares with
                // default(TScore). The strict > keeps the earliest item on ties: scores 3, 5, 5
                // pick the second item.
                if (!hasValue || score.CompareTo(bestScore) > 0)
                {
                    hasValue = true;
                    bestScore = score;
                    bestItem = item;
                }
            }
            return bestItem;
        }

        /// <summary>
        /// Iterates through the items in a collection, determins a 'score' value for each one, and returns the one with the maximum score.
        /// </summary>
        /// <typeparam name="TItem">The type of the items to hit-test.</typeparam>
        /// <typeparam name="TScore">The type of the score value.</typeparam>
        /// <param name="collection">The collection of items.</param>
        /// <param name="getScore">A delegate to determine what score an item should have.</param>
        /// <returns>The item with the highest score</returns>
        public static TItem GetBestItem<TItem, TScore>(this ICollection<TItem> collection, Converter<TItem, TScore> getScore)
            where TScore : IComparable<TScore>
        {
            TScore bestScore;
            return GetBestItem(collection, getScore, out bestScore);
        }

        /// <summary>
        /// Determines if all the non-null values in an enumeration share the same
        /// value after conversion.
        /// </summary>
        /// <returns>False if the values didn't match or there were no non-null values. True if the values match.</returns>
        public static bool TryGetCommonNonNullValue<TInput, TOutput>(this IEnumerable<TInput> inputs, Converter<TInput, TOutput> converter, out TOutput commonValue)
        where TOutput : class
        {
            // Null converted values are skipped rather than compared. For example, null, "a",
            // null, "a" gives true with "a", while all nulls or no inputs give false.
            commonValue = null;
            bool hasCommonValue = false;
            foreach (TInput input in inputs)
            {
                TOutput value = converter(input);
                if (value != null)
                {
                    if (!hasCommonValue)
                    {
                        commonValue = value;
                        hasCommonValue = true;
                    }
                    else if (!commonValue.Equals(value))
                    {
                        // On the first mismatch the out value is reset to null, and the remaining
                        // inputs are not converted.
                        commonValue = null;
                        return false;
                    }
                }
            }
            return hasCommonValue;
        }

        /// <summary>
        /// Determines if all the values in an enumeration share the same
        /// value after conversion.
        /// </summary>
        /// <returns>False means the values didn't match. True if the values match.</returns>
        public static bool TryGetCommonValue<TInput, TOutput>(this IEnumerable<TInput> inputs, Converter<TInput, TOutput> converter, out TOutput commonValue)
        {
            commonValue = default(TOutput);
            bool hasCommonValue = false;
            foreach (TInput input in inputs)
            {
                TOutput value = converter(input);
                if (!hasCommonValue)
                {
                    commonValue = value;
                    hasCommonValue = true;
                    continue;
                }
                // object.Equals accepts null on either side, so nulls can form the common value:
                // null, null gives true with null.
                if (!object.Equals(commonValue, value))
                {
                    commonValue = default(TOutput);
                    return false;
                }
            }
            // An empty sequence gives false with default(TOutput).
            return hasCommonValue;
        }

        /// <summary>
        /// Determines if all the values in an enumeration share the same
        /// value after conversion.
        /// </summary>
        /// <returns>False means the values didn't match. True if the values match.</returns>
        public static bool TryGetCommonValue<TInput, TOutput>(this IEnumerable<TInput> inputs, Converter<TInput, TOutput> converter, EqualityComparison<TOutput> equals, out TOutput commonValue)
        {
            commonValue = default(TOutput);
            bool hasCommonValue = false;
            foreach (TInput input in inputs)
            {
                TOutput value = converter(input);
                if (!hasCommonValue)
                {
                    commonValue = value;
                    hasCommonValue = true;
                    continue;
                }
                // The supplied comparison replaces object.Equals, and the first value is always
                // its first argument.
                if (!equals(commonValue, value))
                {
                    commonValue = default(TOutput);
                    return false;
                }
            }
            return hasCommonValue;
        }

        /// <summary>
        /// Determines if all the values in an enumeration share the same
        /// value. This is an alternate form of the converting version above.
        /// </summary>
        public static bool TryGetCommonValue<TItem>(this IEnumerable<TItem> items, out TItem commonValue)
        {
            return TryGetCommonValue(items, delegate(TItem item) { return item; }, out commonValue);
        }

        /// <summary>
        /// Takes inputs and creates a list of duplicate values and their counts.
        /// </summary>
        /// <typeparam name="TItem">The item type.</typeparam>
        /// <param name="inputs">List of inputs.</param>
        /// <param name="repeatedItems">Output dictionary of repeated items.</param>
        /// <returns>false if no duplicates were found, true if duplicates were found.</returns>
        public static bool TryGetDuplicates<TItem>(IEnumerable<TItem> inputs, out IDictionary<TItem, int> repeatedItems)
        {
            bool found = false;
            // A new dictionary is returned even when no duplicates are found. Keys follow
            // Dictionary rules, so a null item throws ArgumentNullException.
            repeatedItems = new Dictionary<TItem, int>();

            foreach (TItem input in inputs)
            {
                int count;
                if (!repeatedItems.ContainsKey(input))
                {
                    count = 1;
                }
                else
                {
                    // A repeat replaces the entry with a count one higher. For example, a, b, a
                    // gives a→2 and b→1 before pruning.
                    count = repeatedItems[input] + 1;
                    repeatedItems.Remove(input);

                    found = true;
                }
                repeatedItems.Add(input, count);
            }
            // The keys are copied first because removing entries while enumerating the live Keys
            // would throw.
            foreach (TItem key in CollectionHelper.Copy(repeatedItems.Keys))
            {
                // Items seen once are dropped so only duplicates remain; a, b, a ends as a→2.
                if (repeatedItems.TryGetValue(key, out int count) && count <= 1)
                {
                    repeatedItems.Remove(key);
                }
            }

            return found;
        }

        /// <summary>
        /// Given a collection and a boolean test, determine if the test gives the same result for all items in the collection.
        /// </summary>
        /// <returns>null if there are no items in the collection or the results differ, true if all items pass, or false if all fail.</returns>
        public static bool? TestAll<T>(this IEnumerable<T> inputs, Converter<T, bool> test)
        {
            return TestAll<T, bool>(inputs, test);
        }

        /// <summary>
        /// Given a collection, determine if all members have the same value.
        /// </summary>
        /// <returns>null if there are no items in the collection or the values differ, true if all items are true, or false if all are false.</returns>
        public static bool? TestAll(IEnumerable<bool> inputs)
        {
            return TestAll(inputs, delegate(bool input) { return input; });
        }
        /// <summary>
        /// Given a collection, determine if all members have the same value.
        /// </summary>
        /// <returns>null if there are no items in the collection or the values differ, true if all items are true, or false if all are false.</returns>
        public static bool? TestAll(params bool[] inputs)
        {
            return TestAll((IEnumerable<bool>)inputs);
        }

        /// <summary>
        /// The items cast to T, in a new collection.
        /// </summary>
        public static ICollection<T> Convert<T>(this IEnumerable items)
        {
            var result = new List<T>();
            foreach (T item in items)
                result.Add(item);
            return result;
        }
               
        /// <summary>
        /// Given a collection and a test that converts collection values to a property, determine if all items in the collection evaluate to the same value.
        /// </summary>
        /// <returns>null if there are no items in the collection (or the collection is not a valid state), a single valid value when all items agree, or null if they differ.</returns>
        public static Nullable<TOut> TestAll<TIn, TOut>(IEnumerable<TIn> inputs, Converter<TIn, TOut> converter)
            where TOut : struct
        {
            // The value stays null for null inputs, a null converter or no items. Otherwise the
            // first item sets it.
            Nullable<TOut> value = null;
            if (inputs != null && converter != null)
            {
                foreach (TIn item in inputs)
                {
                    if (!value.HasValue)
                    {
                        value = converter(item);
                    }
                    else if (!value.Value.Equals(converter(item)))
                    {
                        // The first disagreement returns null without converting the rest.
                        return null;
                    }
                }
            }
            return value;
        }

        #region GetModifier

        public static CollectionModifier<T> GetModifier<T>(this ICollection<T> collection)
        {
            // A null collection gives a null modifier, not an empty one.
            if (collection == null)
                return null;
            return new CollectionModifier<T>(collection);
        }

        #endregion GetModifier

        public static void RemoveItems<T>(this ICollection<T> collection, Predicate<T> removePredicate )
        {
            // Removals are queued and applied on Dispose, after the foreach ends, so the
            // collection is not changed while it is being enumerated.
            using (var collectionModifier = collection.GetModifier())
            {
                foreach (var item in collection)
                {
                    if (removePredicate(item))
                    {
                        collectionModifier.Remove(item);
                    }
                }
            }
        }
    }


}
