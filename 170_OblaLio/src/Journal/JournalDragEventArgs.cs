/*
 * Carries a drop onto the journal tree. The dragged item is either a tree node or a file name, and
 * the data also holds the target node and an optional drop point. The node constructor sets
 * FileName to an empty string, and the file constructor sets DragNode to null, so handlers can
 * tell the two kinds apart. The underlying DragEventArgs can be attached after construction
 * through its setter.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace OblaLio.Journal
{
	public class JournalDragEventArgs : EventArgs
	{
		private readonly TreeNode dragNode;
		private readonly TreeNode targetNode;
		private readonly string fileName;
		private DragEventArgs dragEventArgs;
		private Point? targetPoint;

		/// <summary>
		/// This shared instance leaves every field at its default. Unlike both constructors, it
		/// gives a null FileName and a null DragNode.
		/// </summary>
		public static readonly JournalDragEventArgs Empty = new JournalDragEventArgs();
		
		public JournalDragEventArgs()
		{
		}

		public JournalDragEventArgs(TreeNode dragNode, TreeNode targetNode, Point? targetPoint = null)
		{
			this.dragNode = dragNode;
			this.targetNode = targetNode;
			this.targetPoint = targetPoint;
			// An empty string, not null, marks this as a node drag.
			fileName = string.Empty;
		}

		/// <summary>
		/// The target point is required here, unlike in the node constructor, where it defaults to
		/// null.
		/// </summary>
		public JournalDragEventArgs(string fileName, TreeNode targetNode, Point? targetPoint)
		{
			this.fileName = fileName;
			this.targetNode = targetNode;
			this.targetPoint = targetPoint;
			// A null DragNode marks this as a file drag.
			dragNode = null;
		}

		public TreeNode DragNode
		{
			get
			{
				return dragNode;
			}
		}

		public TreeNode TargetNode
		{
			get
			{
				return targetNode;
			}
		}

		public Point? TargetPoint
		{
			get
			{
				return targetPoint;
			}
		}

		public string FileName
		{
			get
			{
				return fileName;
			}
		}

		public DragEventArgs DragEventArgs
		{
			get
			{
				return dragEventArgs;
			}
			set
			{
				dragEventArgs = value;
			}
		}
	}
}
