/*
 * Event data for editing a journal node's label, carrying the node and the label text.
 */
using System.Windows.Forms;

namespace OblaLio.Journal
{
	public class JournalLabelEditEventArgs : JournalEventArgs
	{
		private readonly string label;
		
		public static readonly JournalLabelEditEventArgs Empty = new JournalLabelEditEventArgs();
		
		public JournalLabelEditEventArgs()
		{
		}

		/// <summary>
		/// A label edit has no position, so both coordinates are set to -1, unlike Empty, where
		/// they are 0.
		/// </summary>
		public JournalLabelEditEventArgs(TreeNode node, string label) : base(-1, -1, node)
		{
			this.label = label;
		}
		
		public string Label
		{
			get
			{
				return label;
			}
		}
	}
}
