namespace Melmedex.Toolkit.Wpf.Controls.Tree.DataVirtualization.Leaders
{
    /// <summary>
    /// Immutable per-row connector data; the offsets are in match positions (rows), not pixels.
    /// </summary>
    public struct IteratedDataLeaderCollectionItem
    {
        /// <summary>
        /// Offsets to parent and to last child are relative to this row, so the parent's value is 0
        /// or negative and the last child's is 0 or positive.
        /// </summary>
        public IteratedDataLeaderCollectionItem(int offset, int offsetToParent, int offsetToLastChild, int depth, bool isLeaf)
        {
            Offset = offset;
            OffsetToParent = offsetToParent;
            OffsetToLastChild = offsetToLastChild;
            IsLeaf = isLeaf;
            Depth = depth;
        }

        /// <summary>
        /// Represents the depth of the node.
        /// </summary>
        public int Depth { get; }

        /// <summary>
        /// Represents the row where this node exists.
        /// </summary>
        public int Offset { get; }

        /// <summary>
        /// Represents the relative offset to the leaders required to connect to the parent.
        /// </summary>
        public int OffsetToParent { get; }

        /// <summary>
        /// Represents if the node is a leaf.
        /// </summary>
        public bool IsLeaf { get; }

        /// <summary>
        /// Represents the relative offset to the leaders required to connect to the last child of the node.
        /// </summary>
        public int OffsetToLastChild { get; }
    }
}
