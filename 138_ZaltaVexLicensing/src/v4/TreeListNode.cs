using System;

namespace ZaltaVex.Licensing.v4
{
	/// <summary>A node of a tree list, as TreeListNodeCollection holds them.</summary>
	internal sealed class TreeListNode
	{
		public TreeListNode()
		{
		}
	}
}
