using TypeDerivationContracts.Namespace;
using TypeDerivationContracts.Types;

namespace TypeDerivationContracts.Expressions
{
    /// <summary>
    /// A node that declares a name (assignment, class, function, parameter...).
    /// </summary>
    public interface IDeclaration : INode
    {
        /// <summary>
        /// Gives the type the declared name takes in the document namespace.
        /// </summary>
        IParsedType ResolveType(IDocumentNamespace documentNamespace);
    }
}
