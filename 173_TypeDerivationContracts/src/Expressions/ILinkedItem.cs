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

        /// <summary>
        /// Links the object after this one when it is an item of the same kind; returns whether it was linked.
        /// </summary>
        bool TrySetNext(object obj);
    }

    /// <summary>
    /// An item of a chain of siblings of one kind.
    /// </summary>
    public interface ILinkedItem<T> : ILinkedItem
    {
        /// <summary>
        /// Gets or sets the sibling after this one, or null at the end of the chain.
        /// </summary>
        T Next { get; set; }
        /// <summary>
        /// Gets or sets the sibling before this one, or null at the start of the chain.
        /// </summary>
        T Previous { get; set; }
    }
}
