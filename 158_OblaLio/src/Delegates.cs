using System;
using System.Collections.Generic;
using OblaLio.Collections;
namespace OblaLio
{
	/// <summary>
	/// Occurs after a step has been taken in progress of parallel query.
	/// </summary>
	/// <param name="sender">Object that raised this event.</param>
	/// <param name="e">ProgressStepEventArgs holding the progress state.</param>
	public delegate void ParallelProgressStepEventHandler(object sender, ParallelProgressStepEventArgs e);

	/// <summary>
	/// A constructor that takes no arguments. Invoking the constructor will cause a new instance to be allocated, and return it.
	/// </summary>
	/// <returns>A new instance of <c>object</c>.</returns>
	public delegate object ParameterlessConstructor();

	/// <summary>
	/// Occurs after one or more properties of a task has changed.
	/// </summary>
	/// <param name="sender">Object that raised this event.</param>
	/// <param name="e">Arguments for the event.</param>
	public delegate void ProgressPropertyChangedEventHandler(object sender, ProgressPropertyChangedEventArgs e);

	/// <summary>
	/// Occurs when progress has begun.
	/// </summary>
	/// <param name="sender">Object that raised this event.</param>
	/// <param name="e">Arguments for the event.</param>
	public delegate void ProgressStartEventHandler(object sender, ProgressStartEventArgs e);

	/// <summary>
	/// Occurs during progress.
	/// </summary>
	/// <param name="sender">Object that raised this event.</param>
	/// <param name="e">Arguments for the event.</param>
	public delegate void ProgressStepEventHandler(object sender, ProgressStepEventArgs e);

	/// <summary>
	/// A method that sets the state of a variable given a new value.
	/// </summary>
	/// <param name="value">The value to assign to the variable.</param>
	public delegate void SetValue<T>(T value);

	/// <summary>
	/// The definition of an event handler.
	/// </summary>
	/// <param name="sender">The sender of the event.</param>
	/// <param name="e">Arguments for the event.</param>
	public delegate void StatusEventHandler(object sender, StatusEventArgs e);

	/// <summary>
	/// Delegate for task execution.
	/// </summary>
	public delegate void Task();

	/// <summary>
	/// A constructor which takes arguments of specified types.
	/// </summary>
	/// <typeparam name="A1">The type of the first argument</typeparam>
	/// <typeparam name="A2">The type of the second argument.</typeparam>
	/// <param name="arg1">The value of the first argument.</param>
	/// <param name="arg2">The value of the second argument.</param>
	/// <returns>A new instance of <c>object</c>.</returns>
	public delegate object TwoArgumentConstructor<A1, A2>(A1 arg1, A2 arg2);

	/// <summary>
	/// Notifies a subscriber that smart variable is bound.
	/// </summary>
	/// <param name="sender">The object that raised this event.</param>
	/// <param name="match">Holds the key to the smart variable.</param>
	public delegate void VariableBoundHandler(object sender, SmartVariableBoundEventArgs match);
}

namespace OblaLio.Collections
{
	/// <summary>
	/// The interval at which the code will employ a heuristic to determine whether to compact.
	/// </summary>
	public enum CompactionPolicy
	{
		/// <summary>
		/// Compaction occurs every 1000 operations.
		/// </summary>
		Absolute,
		/// <summary>
		/// Compaction occurs when the number of tombstones exceeds a percentage of the approximate number of keys.
		/// </summary>
		Relative,
		/// <summary>
		/// Automatic compaction is disabled and a call to Compact() is required to make space.
		/// </summary>
		None,
		/// <summary>
		/// Compaction occurs after a random number of additions, up to the threshold.
		/// </summary>
		IncrementalRandom,
		/// <summary>
		/// Compaction occurs when the number of keys reaches the square of those kept by the last compaction.
		/// </summary>
		Square,
		/// <summary>
		/// Named by the ACIS face, edge and vertex tables; no rule of its own: compaction only on Compact() or Purge.
		/// </summary>
		All,
		/// <summary>
		/// Named by the ACIS body table; no rule of its own: compaction only on Compact() or Purge.
		/// </summary>
		Always,
		// Named by the Stride wrapper's vertex/shell, face and edge tables; no rule of their own: compaction only on Compact() or Purge.
		Low,
		Gc,
		FLAG,
		/// <summary>
		/// Compaction occurs after the threshold's number of additions since the last one, checked on additions only (as Absolute).
		/// </summary>
		CompactOnlyOnAdd = Absolute,
		/// <summary>
		/// As Absolute, but checked on lookups as well as on additions.
		/// </summary>
		FromGets = FLAG + 1,
		Manual = None,
		/// <summary>
		/// Sweeps the collected entries out after the threshold's number of additions since the last sweep (as Absolute).
		/// </summary>
		Sweep = Absolute,
		/// <summary>
		/// Compacts as soon as the threshold is passed, checked on lookups as well as on additions (as FromGets).
		/// </summary>
		Eager = FromGets,
		/// <summary>
		/// V23's custom wrapper table keeps the compaction of V19's copy of the same table (its default, Absolute).
		/// </summary>
		Conditional = Absolute,
		/// <summary>
		/// Compaction occurs every threshold operations (as Absolute).
		/// </summary>
		Periodic = Absolute,
		/// <summary>
		/// Compaction by the threshold rule of Absolute, as opposed to Manual.
		/// </summary>
		Automatic = Absolute,
		/// <summary>
		/// Named by the Rhino translator's vertex table: compaction only on an explicit Compact() (as None).
		/// </summary>
		Explicit = None,
		/// <summary>
		/// Named by the cross-section intersection table; no rule of its own: compaction only on Compact() or Purge.
		/// </summary>
		Instance = FromGets + 1,
		/// <summary>
		/// V9's custom wrapper table's spelling: as Absolute, like V13's Lazy, the default V19's copy takes.
		/// </summary>
		Sensitive = Absolute,
		/// <summary>
		/// The API wrapper tables' spellings: V13's and V17's subject-to-wrapper tables (Live, Aggressive) are kept
		/// compact as FromGets, as V19's copy of the same table is; V13's custom wrapper table (Lazy) as Absolute, the
		/// default V19's copy takes.
		/// </summary>
		Live = FromGets,
		Aggressive = FromGets,
		Lazy = Absolute
	};

	/// <summary>
	/// A predicate which returns true if the argument provided the means for equality, or false if the argument can determine neither.
	/// </summary>
	/// <typeparam name="T">The type of objects to be compared.</typeparam>
	/// <param name="a">The first item.</param>
	/// <param name="b">The second item.</param>
	/// <returns>A <c>bool</c>.</returns>
	public delegate bool EqualityComparison<T>(T a, T b);

	/// <summary>
	/// Provides a method to lookup a value given its index.
	/// </summary>
	/// <typeparam name="TValue">The type of values being referenced.</typeparam>
	/// <param name="i">The index of the value to return.</param>
	/// <returns>A <c>TValue</c>.</returns>
	public delegate TValue GetValueAtIndex<TValue>(int i);

	/// <summary>
	/// Provides a mapping from unique keys to values. This interface is the union of a collection of pairs of unique keys and values.
	/// </summary>
	/// <typeparam name="TKey"></typeparam>
	/// <typeparam name="TValue"></typeparam>
	public interface IAssociation<TKey, TValue> : ICollection<KeyValuePair<TKey, TValue>>
	{
		/// <summary>
		/// Adds an key-value pair to the mapping.
		/// </summary>
		/// <param name="key">The key of the element to add.</param>
		/// <param name="value">The value of the element to add.</param>
		/// <exception cref="Collections.BidirectionalException">If the key or value are present a BidirectionalException is thrown.</exception>
		void Add(TKey key, TValue value);

		/// <summary>
		/// Retrieves the partner of the value passed in.
		/// </summary>
		/// <param name="value">The value to lookup.</param>
		/// <returns>A key.</returns>
		/// <exception cref="KeyNotFoundException">If the value cannot be found, a <c>KeyNotFoundException</c> is thrown.</exception>
		TKey GetKey(TValue value);

		/// <summary>
		/// Retrieves the partner of the key passed in.
		/// </summary>
		/// <param name="key">The key to lookup.</param>
		/// <returns>A value.</returns>
		/// <exception cref="KeyNotFoundException">If the key cannot be found, a <c>KeyNotFoundException</c> is thrown.</exception>
		TValue GetValue(TKey key);

		/// <summary>
		/// Attempts to retrieve the key that is mapped to the value passed in.
		/// </summary>
		/// <param name="value">The value to be used in the lookup.</param>
		/// <param name="key">The resulting match, if the value was found.</param>
		/// <returns>True if a mapping was successfully found for the supplied key.</returns>
		bool TryGetKey(TValue value, out TKey key);

		/// <summary>
		/// Attempts to retrieve the value that is mapped to the key passed in.
		/// </summary>
		/// <param name="key">The key to be used in the lookup.</param>
		/// <param name="value">The resulting match, if the key was found.</param>
		/// <returns>True if a mapping was successfully found for the supplied key.</returns>
		bool TryGetValue(TKey key, out TValue value);

		/// <summary>
		/// Removes the element with the specified key from the mapping.
		/// </summary>
		/// <param name="key">The key of the element to remove.</param>
		/// <returns>True if the element is successfully removed.</returns>
		bool RemoveKey(TKey key);

		/// <summary>
		/// Removes the element with the specified value from the mapping.
		/// </summary>
		/// <param name="value">The value of the element to remove.</param>
		/// <returns>True if the element is successfully removed.</returns>
		bool RemoveValue(TValue value);

		/// <summary>
		/// Determines whether the mapping contains an element with the specified key.
		/// </summary>
		/// <param name="key">The key to locate in the mapping.</param>
		/// <returns>True if the mapping contains an element with the key; otherwise, false.</returns>
		bool ContainsKey(TKey key);

		/// <summary>
		/// Determines whether the mapping contains an element with the specified value.
		/// </summary>
		/// <param name="value">The value to locate in the mapping.</param>
		/// <returns>True if the mapping contains an element with the value; otherwise, false.</returns>
		bool ContainsValue(TValue value);

		/// <summary>
		/// Gets an <c>ICollection</c> containing the keys in the mapping.
		/// </summary>
		ICollection<TKey> Keys { get; }

		/// <summary>
		/// Gets an <c>ICollection</c> containing the values in the mapping.
		/// </summary>
		ICollection<TValue> Values { get; }
	}

	/// <summary>
	/// A function that creates an object based on input arguments.
	/// </summary>
	/// <typeparam name="TKey">The type of the primary key used to create the value.</typeparam>
	/// <typeparam name="TValue">The type of the object to create.</typeparam>
	/// <typeparam name="TSecond">The type of the secondary argument used to create the value.</typeparam>
	/// <typeparam name="TThird">The type of object holding other needed creation information.</typeparam>
	public interface ICreateValueWorker<TKey, TValue, TSecond, TThird>
		where TValue : class
	{
		/// <summary>
		/// Creates a value for the key supplied.
		/// </summary>
		/// <param name="key">The primary key for the value.</param>
		/// <param name="second">The secondary key for the value.</param>
		/// <param name="third">The other information needed to create the value.</param>
		/// <returns>The new instance of the value.</returns>
		TValue CreateValue(TKey key, ref TSecond second, TThird third);
	}

	/// <summary>
	/// A function that creates an object based on input arguments and creates another object as a side effect.
	/// </summary>
	/// <typeparam name="TKey">The type of the primary key used to create the value.</typeparam>
	/// <typeparam name="TValue">The type of the object to create.</typeparam>
	/// <typeparam name="TData">The type of the object created as a side effect.</typeparam>
	/// <typeparam name="TSecond">The type of the secondary argument used to create the value.</typeparam>
	/// <typeparam name="TThird">The type of object holding other needed creation information.</typeparam>
	public interface ICreateValueWorker<TKey, TValue, TData, TSecond, TThird>
		where TValue : class
	{
		/// <summary>
		/// Creates a value for the key supplied and creates another object as a side effect.
		/// </summary>
		/// <param name="key">The primary key for the value.</param>
		/// <param name="second">The secondary key for the value.</param>
		/// <param name="third">The other information needed to create the value.</param>
		/// <returns>The new instance of the value and the side effect.</returns>
		Pair<TValue, TData> CreateValue(TKey key, ref TSecond second, TThird third);
	}

	/// <summary>
	/// A mapping from pairs of unique keys to values. This interface is the union of a collection of pairs of keys and a value.
	/// </summary>
	/// <typeparam name="TKey"></typeparam>
	/// <typeparam name="TValue"></typeparam>
	public interface IDoubleKeyDictionary<TKey, TValue> : ICollection<DoubleKeyValuePair<TKey, TValue>>
	{
		/// <summary>
		/// Determines whether the dictionary keys are ordered, which affects whether a keyA key is the same as keyB key going in the other direction.
		/// </summary>
		bool KeysAreOrdered { get; }

		/// <summary>
		/// Gets or sets the value with the specified key.
		/// </summary>
		/// <param name="keyA">The key to lookup.</param>
		/// <param name="keyB">The key to lookup.</param>
		/// <returns>
		/// The value with the specified key or null if a value hasn't been added with this key.
		/// </returns>
		TValue this[TKey keyA, TKey keyB] { get; set; }

		/// <summary>
		/// Attempts to retrieve the value associated with the provided keys.
		/// </summary>
		/// <param name="keyA">The primary key to be used in the lookup.</param>
		/// <param name="keyB">The secondary key to be used in the lookup.</param>
		/// <param name="value">The resulting match, if the key was found.</param>
		/// <returns>True if a mapping was successfully found for the supplied key.</returns>
		bool TryGetValue(TKey keyA, TKey keyB, out TValue value);

		/// <summary>
		/// Determines whether the mapping contains an element with the two specified keys.
		/// </summary>
		/// <param name="keyA">The key to locate in the mapping.</param>
		/// <param name="keyB">The key to locate in the mapping.</param>
		/// <returns>True if the mapping contains an element with the keys; otherwise, false.</returns>
		bool ContainsKeys(TKey keyA, TKey keyB);

		/// <summary>
		/// Removes the value with the specified keys from the dictionary.
		/// </summary>
		/// <param name="keyA">The key to lookup.</param>
		/// <param name="keyB">The key to lookup.</param>
		/// <returns><c>true</c> if the value was successfully removed.</returns>
		bool Remove(TKey keyA, TKey keyB);
	}

	/// <summary>
	/// A node of a linked list, holding its data and links to its neighbours.
	/// </summary>
	/// <typeparam name="T">The type of data held by the node.</typeparam>
	public interface ILinkedListNode<T>
	{
		/// <summary>
		/// The Next that has been linked
		/// </summary>
		ILinkedListNode<T> Next { get; set; }

		/// <summary>
		/// The Previous that has been linked
		/// </summary>
		ILinkedListNode<T> Previous { get; set; }

		/// <summary>
		/// The Data of type T
		/// </summary>
		T Data { get; }
	}

	/// <summary>
	/// A mapping from pairs of unique keys to values. This interface is the union of a collection of pairs of keys and a value.
	/// </summary>
	/// <typeparam name="TKeyA"></typeparam>
	/// <typeparam name="TKeyB"></typeparam>
	/// <typeparam name="TValue"></typeparam>
	public interface IMixedDoubleKeyDictionary<TKeyA, TKeyB, TValue> : ICollection<MixedKeyValueTriple<TKeyA, TKeyB, TValue>>
	{
		/// <summary>
		/// Gets or sets the value with the specified key.
		/// </summary>
		/// <param name="keyA">The key to lookup.</param>
		/// <param name="keyB">The key to lookup.</param>
		/// <returns>
		/// The value with the specified key or null if a value hasn't been added with this key.
		/// </returns>
		TValue this[TKeyA keyA, TKeyB keyB] { get; set; }

		/// <summary>
		/// Attempts to retrieve the value associated with the provided keys.
		/// </summary>
		/// <param name="keyA">The primary key to be used in the lookup.</param>
		/// <param name="keyB">The secondary key to be used in the lookup.</param>
		/// <param name="value">The resulting match, if the key was found.</param>
		/// <returns>True if a mapping was successfully found for the supplied key.</returns>
		bool TryGetValue(TKeyA keyA, TKeyB keyB, out TValue value);

		/// <summary>
		/// Determines whether the mapping contains an element with the two specified keys.
		/// </summary>
		/// <param name="keyA">The key to locate in the mapping.</param>
		/// <param name="keyB">The key to locate in the mapping.</param>
		/// <returns>True if the mapping contains an element with the keys; otherwise, false.</returns>
		bool ContainsKeys(TKeyA keyA, TKeyB keyB);

		/// <summary>
		/// Removes the value with the specified keys from the dictionary.
		/// </summary>
		/// <param name="keyA">The key to lookup.</param>
		/// <param name="keyB">The key to lookup.</param>
		/// <returns><c>true</c> if the value was successfully removed.</returns>
		bool Remove(TKeyA keyA, TKeyB keyB);
	}

	/// <summary>
	/// A mapping from pairs of unique keys to values. This interface is the union of a collection of pairs of keys and a collection of values.
	/// </summary>
	/// <typeparam name="TMainKey"></typeparam>
	/// <typeparam name="TEquivalenceKey"></typeparam>
	/// <typeparam name="TValue"></typeparam>
	public interface IMixedKeyEquivalenceDictionary<TMainKey, TEquivalenceKey, TValue> : IMixedDoubleKeyDictionary<TMainKey, TEquivalenceKey, TValue>
	{
		/// <summary>
		/// Gets the enumeration of main keys within the dictionary
		/// </summary>
		ICollection<TMainKey> MainKeys { get; }
	}

	/// <summary>
	/// A multimap from keys to collections of values. This interface is the union of a collection of pairs of keys and collections of values.
	/// </summary>
	/// <typeparam name="TKey"></typeparam>
	/// <typeparam name="TValue"></typeparam>
	public interface IMultiValueDictionary<TKey, TValue> : IEnumerable<KeyValuePair<TKey, ICollection<TValue>>>
	{
		/// <summary>
		/// Gets the number of keys in the mapping.
		/// </summary>
		int KeyCount { get; }

		/// <summary>
		/// Gets the number of values in the mapping.
		/// </summary>
		int ValueCount { get; }

		/// <summary>
		/// Removes all values and keys from the mapping.
		/// </summary>
		void Clear();

		/// <summary>
		/// Adds the specified key and value to the dictionary.
		/// </summary>
		/// <param name="key">The key.</param>
		/// <param name="value">The value.</param>
		void Add(TKey key, TValue value);

		/// <summary>
		/// Adds a number of values to an existing key.
		/// </summary>
		/// <typeparam name="TDerivedValue">The type of <paramref name="values"/>, which can be cast to type TValue</typeparam>
		/// <param name="key">The key to which to add values.</param>
		/// <param name="values">The values to add.</param>
		void AddRange<TDerivedValue>(TKey key, IEnumerable<TDerivedValue> values)
			where TDerivedValue : TValue;

		/// <summary>
		/// Adds range of key-value pairs to the dictionary.
		/// </summary>
		/// <param name="values">The range of values to add.</param>
		void AddRange(IEnumerable<KeyValuePair<TKey, ICollection<TValue>>> values);

		/// <summary>
		/// Removes the specified value from the dictionary and associated key.
		/// </summary>
		/// <param name="key">The key.</param>
		/// <param name="value">The value.</param>
		/// <returns><c>true</c> if the item was successfully removed.</returns>
		bool Remove(TKey key, TValue value);

		/// <summary>
		/// Removes the all keys and values associated with the key.
		/// </summary>
		/// <param name="key">The key.</param>
		/// <returns><c>true</c> if the item was successfully removed.</returns>
		bool RemoveKey(TKey key);

		/// <summary>
		/// Gets the keys.
		/// </summary>
		ICollection<TKey> Keys { get; }

		/// <summary>
		/// Gets the values.
		/// </summary>
		ICollection<TValue> Values { get; }

		/// <summary>
		/// Gets the values of the specified key.
		/// </summary>
		/// <param name="key">The key.</param>
		/// <returns>An enumeration of values.</returns>
		ICollection<TValue> GetValues(TKey key);

		/// <summary>
		/// Determines whether the specified key has been added to the dictionary.
		/// </summary>
		/// <param name="key">The key.</param>
		/// <returns></returns>
		bool ContainsKey(TKey key);
	}

	/// <summary>
	/// A class that can be cleaned up.
	/// </summary>
	public interface IPurgeable
	{
		/// <summary>
		/// Removes unused elements
		/// </summary>
		/// <returns>True if any data was removed.</returns>
		bool Purge();
	}

	/// <summary>
	/// A collection that can report whether it has any elements.
	/// </summary>
	public interface ISupportEmpty
	{
		/// <summary>
		/// True if the collection has no elements.
		/// </summary>
		bool IsEmpty { get; }
	}

	/// <summary>
	/// A function for assigning a value at a specified index.
	/// </summary>
	/// <typeparam name="TValue">The value referenced if the index is valid.</typeparam>
	/// <param name="i">The index of the value</param>
	/// <param name="val">The value to assign at the index.</param>
	public delegate void SetValueAtIndex<TValue>(int i, TValue val);

	/// <summary>
	/// Determines the behavior of the two way dictionary for handling duplicate values.
	/// </summary>
	public enum TwoWayDictionaryType
	{
		/// <summary>
		/// Duplicate values are treated as rare.
		/// </summary>
		DuplicateValuesAreRare,
		/// <summary>
		/// Duplicate values are treated as common.
		/// </summary>
		DuplicateValuesAreCommon,
		/// <summary>
		/// A key has one value; a value may have several keys.
		/// </summary>
		Default,
		/// <summary>
		/// One value to many keys.
		/// </summary>
		OneToMany,
		/// <summary>
		/// Several keys may map to one value.
		/// </summary>
		TolerateMultipleKeys,
		/// <summary>
		/// Many-to-many: a key may be added under several values and a value under several keys.
		/// </summary>
		KeysHaveMultipleValuesAndValuesHaveMultipleKeys,
		/// <summary>
		/// Kept as a dictionary each way.
		/// </summary>
		ToAndFroDictionaries,
		/// <summary>
		/// Each value keeps its keys in a list.
		/// </summary>
		List
	};
}

namespace OblaLio.Fonts
{
	/// <summary>
	/// The standard being followed.
	/// </summary>
	public enum GdtStandard
	{
		/// <summary>
		/// International standard
		/// </summary>
		ISO,

		/// <summary>
		/// American standard
		/// </summary>
		ASME,

		/// <summary>
		/// No standard given.
		/// </summary>
		Unknown,

		Asme = ASME,

		/// <summary>
		/// The American standard in its 2009 revision (Y14.5-2009).
		/// </summary>
		GdtStandard2009 = ASME
	}
}
