/*
 * Wraps an IDictionary<TKey, TValue> so that every change first calls Backup on the owning
 * Definition, and lookups, counts and enumeration go straight to the wrapped dictionary. Changes
 * that would leave the contents as they are record no backup: clearing an empty dictionary,
 * removing a missing key or pair, or assigning a value equal to the stored one. Keys and Values
 * are handed out through CollectionHelper.AsReadOnly rather than as the wrapped dictionary's own
 * collections.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using OblaLio.Collections;
using OblaLio.Serialization;
using OblaLio.Xml.Serialization;

namespace OblaLio
{
	public class DefinitionDictionary<TKey, TValue> : IDictionary<TKey, TValue>
    {
		private Definition def;
		private IDictionary<TKey, TValue> dict;

		public DefinitionDictionary(Definition def, IDictionary<TKey, TValue> dict)
		{
			this.def = def;
			this.dict = dict;
		}

		protected Definition Definition
		{
			get { return def; }
		}

		/// <summary>
		/// Backup happens before the wrapped Add, so a duplicate key that makes Add throw still
		/// leaves a backup recorded.
		/// </summary>
		public void Add(TKey key, TValue value)
		{
			def.Backup();
			dict.Add(key, value);
		}

		public bool ContainsKey(TKey key)
		{
			return dict.ContainsKey(key);
		}

		public ICollection<TKey> Keys
		{
			get { return CollectionHelper.AsReadOnly(dict.Keys); }
		}

		/// <summary>
		/// Checking ContainsKey first means that removing a missing key returns false without a
		/// backup.
		/// </summary>
		public bool Remove(TKey key)
		{
			if (!dict.ContainsKey(key))
				return false;
			def.Backup();
			dict.Remove(key);
			return true;
		}

		public ICollection<TValue> Values
		{
			get { return CollectionHelper.AsReadOnly(dict.Values); }
		}

		public TValue this[TKey key]
		{
			get
			{
				return dict[key];
			}
			// Example: if key "a" holds 5, assigning 5 returns at once with no backup; assigning 6
			// records a backup and then stores 6; a key not yet present always records a backup
			// and is added.
			set
			{
				while (true)
				{
					// Assigning a value that compares equal (EqualityComparer<TValue>.Default) records no
					// backup. Any TValue works, as the default equality comparer needs no ordering.
					if (dict.ContainsKey(key) && System.Collections.Generic.EqualityComparer<TValue>.Default.Equals(dict[key], value))
						return;

					def.Backup();
					dict[key] = value;
					return;
				}
			}
		}

		public bool TryGetValue(TKey key, out TValue value)
		{
			return dict.TryGetValue(key, out value);
		}

		/// <summary>
		/// As with the two-argument Add, the backup is taken before the wrapped Add runs, whether
		/// or not that Add succeeds.
		/// </summary>
		public void Add(KeyValuePair<TKey, TValue> item)
		{
			def.Backup();
			dict.Add(item);
		}

		public void Clear()
		{
			if (dict.Count == 0)
				return;
			def.Backup();
			dict.Clear();
		}

		public bool Contains(KeyValuePair<TKey, TValue> item)
		{
			return dict.Contains(item);
		}

		public void CopyTo(KeyValuePair<TKey, TValue>[] array, int arrayIndex)
		{
			dict.CopyTo(array, arrayIndex);
		}

		public int Count
		{
			get { return dict.Count; }
		}

		public bool IsReadOnly
		{
			get { return dict.IsReadOnly; }
		}

		/// <summary>
		/// The pair is looked up with the wrapped dictionary's Contains, so a backup is recorded
		/// only when that call finds the pair.
		/// </summary>
		public bool Remove(KeyValuePair<TKey, TValue> item)
		{
			if (!dict.Contains(item))
				return false;
			def.Backup();
			dict.Remove(item);
			return true;
		}

		public IEnumerator<KeyValuePair<TKey, TValue>> GetEnumerator()
		{
			return dict.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}
	}
}
