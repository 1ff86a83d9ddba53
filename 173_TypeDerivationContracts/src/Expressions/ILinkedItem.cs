namespace TypeDerivationContracts.Expressions
{
    /// <summary>
    /// An item of a chain of siblings (statements, scopes) in document order.
    /// </summary>
    public interface ILinkedItem
    {
        /// <summary>
        /// Gets the item after this one, or null at the end of the chain.
        /// </summary>
        ILinkedItem NextItem { get; }
    }

    /// <summary>
    /// An item of a chain of siblings of one kind.
    /// </summary>
    public interface ILinkedItem<out T> : ILinkedItem
    {
        /// <summary>
        /// Gets the sibling after this one, or null at the end of the chain.
        /// </summary>
        T Next { get; }
        /// <summary>
        /// Gets the sibling before this one, or null at the start of the chain.
        /// </summary>
        T Previous { get; }
    }
}
