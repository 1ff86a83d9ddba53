namespace TypeDerivationContracts.Expressions
{
    /// <summary>
    /// A node standing for script text that did not parse; a scope keeps it among its errors.
    /// </summary>
    public interface IErrorExpression : INode
    {
        /// <summary>
        /// Gets what is wrong with the text.
        /// </summary>
        string Message { get; }
    }
}
