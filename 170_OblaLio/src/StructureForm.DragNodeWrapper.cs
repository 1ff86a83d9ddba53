/*
 * Holds one Windows Forms TreeNode in a settable property, which the constructor fills first.
 */
namespace OblaLio
{
	using System.Windows.Forms;

	public class DragNodeWrapper
	{
		private TreeNode dragNode;

		public TreeNode DragNode
		{
			get { return dragNode; }
			set { dragNode = value; }
		}

		public DragNodeWrapper(TreeNode dragNode)
		{
			this.dragNode = dragNode;
		}
	}
}
