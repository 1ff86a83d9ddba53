namespace TypeDerivationContracts.Expressions
{
    /// <summary>
    /// A node seen moved down by StartLine lines, for script that stands inside a larger document.
    /// </summary>
    public interface INodeOffsetWrapper : INode
    {
        /// <summary>
        /// Gets the number of lines the wrapped node is moved by.
        /// </summary>
        int StartLine { get; }
        /// <summary>
        /// Gets the node as parsed, in its own lines.
        /// </summary>
        INode WrappedNode { get; }
    }
}
