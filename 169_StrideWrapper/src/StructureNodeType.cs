namespace OblaLio
{
    /// <summary>
    /// The type of an IStructureNode.
    /// </summary>
    public enum StructureNodeType
    {
        /// <summary>
        /// The top node of the tree, standing for the exchange file itself.
        /// </summary>
        Exchange
    }
}
