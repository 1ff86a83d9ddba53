using TypeDerivationContracts.Namespace;
using TypeDerivationContracts.Types;

namespace TypeDerivationContracts.Expressions
{
    /// <summary>
    /// A node that gives a value, whose type can be derived.
    /// </summary>
    public interface IExpression : INode
    {
        /// <summary>
        /// Gives the type of the expression's value in the document namespace.
        /// </summary>
        IParsedType GetType(IDocumentNamespace documentNamespace);
    }
}
