/*
 * Event data for a mouse action on the journal tree, adding the button's name to the base position
 * and node.
 */
using System.Windows.Forms;

namespace OblaLio.Journal
{
	public class JournalMouseEventArgs : JournalEventArgs
	{
		private readonly string buttonName;

		public static readonly JournalMouseEventArgs Empty = new JournalMouseEventArgs();
		
		public JournalMouseEventArgs()
		{
		}

		/// <summary>
		/// The button is passed as a name string and stored exactly as given, with no check.
		/// </summary>
		public JournalMouseEventArgs(int x, int y, string buttonName, TreeNode node) : base(x, y, node)
		{
			this.buttonName = buttonName;
		}
		
		public string ButtonName
		{
			get
			{
				return buttonName;
			}
		}
	}
}
