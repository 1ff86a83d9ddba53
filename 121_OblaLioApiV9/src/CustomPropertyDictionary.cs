using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Collections;

namespace OblaLio.Api.V9
{
	/// <summary>
	/// Represents a dictionary of <see cref="CustomProperty"/> on a
	/// <see cref="Document"/>.
	/// </summary>
	public class CustomPropertyDictionary : RemoteObject, IDictionary<string, CustomProperty>
	{
		/// <summary>
		/// A read-only view; nothing is cached, so each call reflects the document's current
		/// properties.
		/// </summary>
		readonly IDocument doc;

		internal CustomPropertyDictionary(IDocument doc)
		{
			this.doc = doc;
		}

		/// <summary>
		/// A new exception is built on every access, so each throw carries its own stack trace.
		/// </summary>
		static Exception ReadOnlyException
		{
			get { return new InvalidOperationException("Collection is read-only."); }
		}

		/// <summary>
		/// Mutation is only possible through CustomProperty.Create and Delete, never through this
		/// dictionary.
		/// </summary>
		void IDictionary<string, CustomProperty>.Add(string key, CustomProperty value)
		{
			throw ReadOnlyException;
		}

		/// <summary>
		/// Determines whether the dictionary contains an element with the specified key.
		/// </summary>
		/// <param name="key">The key to locate in the dictionary.</param>
		/// <returns>
		///     <c>true</c> if the dictionary contains an element with the specified key; otherwise, <c>false</c>.
		/// </returns>
		public bool ContainsKey(string key)
		{
			CustomProperty value;
			return TryGetValue(key, out value);
		}

		/// <summary>
		/// Gets a collection containing the keys of the dictionary.
		/// </summary>
		public ICollection<string> Keys
		{
			// Each call takes a fresh snapshot; the returned list does not track later changes.
			get
			{
				LazyList<string> list = new LazyList<string>();
				foreach (KeyValuePair<string, CustomProperty> item in this)
				{
					list.Add(item.Key);
				}
				return list.List;
			}
		}

		bool IDictionary<string, CustomProperty>.Remove(string key)
		{
			throw ReadOnlyException;
		}

		/// <summary>
		/// Gets the value associated with the specified key.
		/// </summary>
		/// <param name="key">The key whose value to get.</param>
		/// <param name="value">
		/// When this method returns, the value associated with the specified key,
		/// if the key is found; otherwise, the default value for the type of the
		/// value parameter. This parameter is passed uninitialized.
		/// </param>
		/// <returns><c>true</c> if the <see cref="IDictionary{TKey, TValue}"/> contains an element with the specified key; otherwise, <c>false</c>.</returns>
		public bool TryGetValue(string key, out CustomProperty value)
		{
			// A linear scan over a snapshot; lookup cost grows with the number of properties. A
			// null key matches nothing.
			foreach (KeyValuePair<string, CustomProperty> item in this)
			{
				if (key == item.Key)
				{
					value = item.Value;
					return true;
				}
			}
			// Sets value to null and returns false.
			return TryGetHelper.Failed(out value);
		}

		/// <summary>
		/// Gets a collection containing the values in the dictionary.
		/// </summary>
		public ICollection<CustomProperty> Values
		{
			get
			{
				LazyList<CustomProperty> list = new LazyList<CustomProperty>();
				foreach (KeyValuePair<string, CustomProperty> item in this)
				{
					list.Add(item.Value);
				}
				return list.List;
			}
		}

		/// <summary>
		/// Gets the <see cref="CustomProperty"/> with the specified key.
		/// </summary>
		public CustomProperty this[string key]
		{
			get
			{
				CustomProperty value;
				if (TryGetValue(key, out value))
				{
					return value;
				}
				throw new KeyNotFoundException();
			}
		}

		CustomProperty IDictionary<string, CustomProperty>.this[string key]
		{
			get { return this[key]; }
			set { throw ReadOnlyException; }
		}

		void ICollection<KeyValuePair<string, CustomProperty>>.Add(KeyValuePair<string, CustomProperty> item)
		{
			throw ReadOnlyException;
		}

		void ICollection<KeyValuePair<string, CustomProperty>>.Clear()
		{
			throw ReadOnlyException;
		}

		/// <summary>
		/// Determines whether the dictionary contains a specific value.
		/// </summary>
		/// <param name="item">The object to locate in the dictionary.</param>
		/// <returns><c>true</c> if <paramref name="item"/> is found in the dictionary; otherwise, <c>false</c>.</returns>
		public bool Contains(KeyValuePair<string, CustomProperty> item)
		{
			CustomProperty value;
			// Equality is by reference unless CustomProperty overrides Equals; every enumeration
			// builds new wrappers, so an item from an earlier enumeration may not match.
			return TryGetValue(item.Key, out value) && Equals(value, item.Value);
		}

		/// <summary>
		/// Copies the elements of the dictionary to an array, starting at a particular array index.
		/// </summary>
		/// <param name="array">The one-dimensional array that is the destination of the elements copied from the dictionary. The array must have zero-based indexing.</param>
		/// <param name="arrayIndex">The zero-based index in <paramref name="array"/> at which copying begins.</param>
		/// <exception cref="ArgumentOutOfRangeException"><paramref name="arrayIndex"/> is less than 0.</exception>
		/// <exception cref="ArgumentException"><paramref name="array"/> is multidimensional.</exception>
		/// <exception cref="ArgumentNullException"><paramref name="array"/> is <c>null</c>.</exception>
		/// <exception cref="ArgumentException">The number of elements in the dictionary is greater than the available space from <paramref name="arrayIndex"/> to the end of the destination <paramref name="array"/>.</exception>
		public void CopyTo(KeyValuePair<string, CustomProperty>[] array, int arrayIndex)
		{
			// No bounds or null checks are made here; an out-of-range index surfaces as the
			// array's own exception partway through copying.
			foreach (KeyValuePair<string, CustomProperty> item in this)
			{
				array[arrayIndex++] = item;
			}
		}

		/// <summary>
		/// Gets the number of elements contained in the dictionary.
		/// </summary>
		public int Count
		{
			get
            {
                // Counts native properties directly, so Count can differ from an earlier
                // enumeration if the document changed in between.
                return RemoteObject.Result(
                    RemoteObject.Access.Read,
                    RemoteObject.UseThread.Any,
					() => doc.CustomProperties.Properties.Count);
			}
		}

		/// <summary>
		/// Gets a value indicating whether the dictionary is read-only.
		/// </summary>
		public bool IsReadOnly
		{
			get { return true; }
		}

		bool ICollection<KeyValuePair<string, CustomProperty>>.Remove(KeyValuePair<string, CustomProperty> item)
		{
			throw ReadOnlyException;
		}

		/// <summary>
		/// Returns an enumerator that iterates through the dictionary.
		/// </summary>
		/// <returns>A <see cref="IEnumerator{T}"/> for the dictionary.</returns>
		public new IEnumerator<KeyValuePair<string, CustomProperty>> GetEnumerator()
		{
			// The native list is copied under a read, then wrapped outside it, so later changes
			// never disturb an enumeration in progress.
			return
				RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => doc.CustomProperties.Properties.Copy()).ToArray(property => new KeyValuePair<string, CustomProperty>(property.Name, new CustomProperty(doc, property.Id))).AsEnumerable().GetEnumerator();
		}

		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}
	}
}
