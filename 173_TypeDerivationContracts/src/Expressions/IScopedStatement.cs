using TypeDerivationContracts.Namespace;

namespace TypeDerivationContracts.Expressions
{
    /// <summary>
    /// A node that opens a scope of its own (class, function, lambda, comprehension...).
    /// </summary>
    public interface IScopedStatement : INode
    {
        /// <summary>
        /// Gets the scope the node opens.
        /// </summary>
        IScope Scope { get; }
    }
}
