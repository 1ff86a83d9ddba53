/*
 * Event data for a journal tree action, made up of an X and Y position and the tree node involved.
 * The shared Empty instance has both coordinates at 0 and a null node.
 */
using System;
using System.Windows.Forms;

namespace OblaLio.Journal
{
	public class JournalEventArgs : EventArgs
	{
		private readonly int x;
		private readonly int y;
		private readonly TreeNode node;

		public static readonly JournalEventArgs Empty = new JournalEventArgs();
		
		public JournalEventArgs()
		{
		}

		public JournalEventArgs(int x, int y, TreeNode node)
		{
			this.x = x;
			this.y = y;
			this.node = node;
		}
		
		public int X
		{
			get
			{
				return x;
			}
		}
		
		public int Y
		{
			get
			{
				return y;
			}
		}
		
		public TreeNode Node
		{
			get
			{
				return node;
			}
		}
	}
}
