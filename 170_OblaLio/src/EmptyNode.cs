/*
 * Tree node whose Update override is empty, so updating changes nothing.
 */
namespace OblaLio
{
	public class EmptyNode : CustomTreeNode
	{
		#region TreeNode Members

		protected override void Update(UpdateChildren updateChildren)
		{
		}

		public EmptyNode()
		{
		}

		#endregion
	}

}
