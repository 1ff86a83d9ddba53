using ScriptFoundation.Source;
using TypeDerivationContracts.Expressions;
using TypeDerivationContracts.Namespace;
using TypeDerivationContracts.Types;

namespace PythonDerivationContracts.Expressions
{
    /// <summary>
    /// An index target[...]; on a type, its brackets hold type arguments.
    /// </summary>
    public interface IIndexExpression : IExpression
    {
        /// <summary>
        /// Gives the index of the argument at the location.
        /// </summary>
        int GetParameterIndex(ISourceLocation location);
        ISourceSpan GetParameterSpan();
        IParsedType GetTargetType(IDocumentNamespace documentNamespace);
    }
}
