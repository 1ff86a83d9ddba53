/*
 * Typed wrapper that exposes TreeListNode items over the inherited List, with each member
 * forwarding to the matching list call; the indexer returns null for an item that is not a
 * TreeListNode.
 */
using System;

namespace ZaltaVex.Licensing.v4
{
	internal sealed class TreeListNodeCollection : WithEventsCollection
	{
		public TreeListNodeCollection()
		{
		}

		public TreeListNode this[int index]
		{
			get
			{
				return List[index] as TreeListNode;
			}
			set
			{
				List[index] = value;
			}
		}

		public int Add(TreeListNode node)
		{
			return List.Add(node);
		}

		public void AddRange(TreeListNode[] nodes)
		{
			// A null array is ignored instead of raising an error.
			if(nodes == null)
				return ;

			// Nodes are added one at a time through Add, keeping the source order.
			foreach(TreeListNode node in nodes)
				Add(node);
		}

		public void AddRange(TreeListNodeCollection nodes)
		{
			if(nodes == null)
				return ;

			foreach(TreeListNode node in nodes)
				Add(node);
		}

		public void Insert(int index, TreeListNode node)
		{
			List.Insert(index, node);
		}

		public void Remove(TreeListNode node)
		{
			List.Remove(node);
		}

		public void CopyTo(TreeListNode[] array, int index)
		{
			List.CopyTo(array, index);
		}

		public int IndexOf(TreeListNode node)
		{
			return List.IndexOf(node);
		}

		public bool Contains(TreeListNode node)
		{
			return List.Contains(node);
		}


	}
}
