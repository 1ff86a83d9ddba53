namespace Melmedex.Common.Interop.VelmeLia
{
	/// <summary>
	/// Numbering starts at 0 and is implicit; inserting a member shifts every later code seen by
	/// the meshing component.
	/// </summary>
	public enum _eAnsNodeType
	{
		kAnsUndefinedNode = 0,        //!< Node's type is undefined
		kAnsCornerNode,               //!< Node is a corner node
		kAnsMidNode,                  //!< Node is a mid-node
		/// <summary>
		/// A node of this kind can count as corner or mid depending on the element type using it.
		/// </summary>
		kAnsMultiPurposeNode,         //!< Multi-purpose node - this node may be defined as both corner and mid nodes by some element types
		kAnsZombieNode,               //!< For Beam nodes count > 2, this node is not used
		kAnsSpecialPurposeNode        //!< Multi Purpose node except it doesn't migrate to other site
	}
}
