/*
 * A collection arranged as a tree in which an item can have several parents. It answers queries
 * for the roots, children, parents and depth of an item.
 */
using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.Properties;

namespace OblaLio
{
	public interface IMultiTree<T> : ICollection<T>, IEnumerable<T>, System.Collections.IEnumerable
	{
		bool IsValid { get; }

		ICollection<T> RootNodes(T item);

		ICollection<T> GetChildren(T item);

		ICollection<T> GetParents(T item);

		int GetDepth(T item);
	}
}
