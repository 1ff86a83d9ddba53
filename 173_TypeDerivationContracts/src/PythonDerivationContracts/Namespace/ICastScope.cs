using TypeDerivationContracts.Expressions;
using TypeDerivationContracts.Types;

namespace PythonDerivationContracts.Namespace
{
    /// <summary>
    /// A scope whose cached expression types a namespace consults while it resolves inside it.
    /// </summary>
    public interface ICastScope
    {
        /// <summary>
        /// Gives the type cached for the expression, if any.
        /// </summary>
        bool TryGetFromCache(INode expression, out IParsedType type);
    }
}
