/*
 * Wraps an ICollection<T> so that each change to its contents first calls Backup on the owning
 * Definition, while reads, counts and enumeration go straight to the wrapped collection. A Clear
 * on an empty collection and a Remove of an absent item record no backup. DefinitionList builds on
 * this class and reaches the Definition through the protected property.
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
	public class DefinitionCollection<T> : ICollection<T>
	{
		private Definition def;
		private ICollection<T> collection;

		public DefinitionCollection(Definition def, ICollection<T> collection)
		{
			this.def = def;
			this.collection = collection;
		}

		protected Definition Definition
		{
			get { return def; }
		}

		/// <summary>
		/// Backup runs before the wrapped Add, so it is recorded even when that Add then throws.
		/// The mutating members are explicit interface implementations, so callers need an
		/// ICollection&lt;T&gt; reference to reach them.
		/// </summary>
		void ICollection<T>.Add(T item)
		{
			def.Backup();
			collection.Add(item);
		}

		void ICollection<T>.Clear()
		{
			// Returning early on an empty collection keeps a Clear that changes nothing from
			// recording a backup.
			if (collection.Count == 0)
				return;
			def.Backup();
			collection.Clear();
		}

		bool ICollection<T>.Contains(T item)
		{
			return collection.Contains(item);
		}

		void ICollection<T>.CopyTo(T[] array, int arrayIndex)
		{
			collection.CopyTo(array, arrayIndex);
		}

		int ICollection<T>.Count
		{
			get { return collection.Count; }
		}

		bool ICollection<T>.IsReadOnly
		{
			get { return collection.IsReadOnly; }
		}

		bool ICollection<T>.Remove(T item)
		{
			// The Contains check comes first so that removing an absent item returns false with no
			// backup. Equality is whatever the wrapped collection's Contains uses.
			if (!collection.Contains(item))
				return false;
			def.Backup();
			collection.Remove(item);
			return true;
		}

		public IEnumerator<T> GetEnumerator()
		{
			return collection.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
        {
			return this.GetEnumerator();
		}
	}
}
