/*
 * Extends the backup-on-change collection wrapper with IList<T> indexing. Insert, RemoveAt and the
 * indexer setter call Backup on the owning Definition before changing the list, and an indexer
 * assignment of an equal value changes nothing and records no backup.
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
	public class DefinitionList<T> : DefinitionCollection<T>, IList<T>
	{
		/// <summary>
		/// Holds the same list object passed to the base constructor, typed as IList&lt;T&gt; so
		/// that the index-based members can use it.
		/// </summary>
		private IList<T> list;

		public DefinitionList(Definition def, IList<T> list)
			: base(def, list)
		{
			this.list = list;
		}

		int IList<T>.IndexOf(T item)
		{
			return list.IndexOf(item);
		}

		/// <summary>
		/// Backup runs before Insert, so an index out of range throws only after the backup has
		/// been recorded.
		/// </summary>
		void IList<T>.Insert(int index, T item)
        {
			this.Definition.Backup();
			list.Insert(index, item);
		}

		/// <summary>
		/// As with Insert, the backup comes first, so a bad index still leaves a backup behind.
		/// </summary>
		void IList<T>.RemoveAt(int index)
        {
			this.Definition.Backup();
			list.RemoveAt(index);
		}

		/// <summary>
		/// The indexer is an explicit IList&lt;T&gt; member, so indexing needs an IList&lt;T&gt;
		/// reference.
		/// </summary>
		T IList<T>.this[int index]
		{
			get
			{
				return list[index];
			}
            set
            {
                while (true)
                {
                    // Equal values skip the backup. An out-of-range index throws before any
                    // backup.
                    if (System.Collections.Generic.EqualityComparer<T>.Default.Equals(list[index], value))
                        return;

                    this.Definition.Backup();
                    list[index] = value;
                    return;
                }
            }
		}
	}
}
