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
        Exchange,

        /// <summary>
        /// A Stride solution: the top node of a solution file.
        /// </summary>
        Solution,

        /// <summary>
        /// A project of a Stride solution.
        /// </summary>
        Project,

        /// <summary>
        /// A package (subassembly) of a Stride project.
        /// </summary>
        Package,

        /// <summary>
        /// A part of a Stride package or project.
        /// </summary>
        Part
    }
}
