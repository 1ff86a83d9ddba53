using ScriptFoundation.Source;
using TypeDerivationContracts.Expressions;
using TypeDerivationContracts.Namespace;
using TypeDerivationContracts.Types;

namespace PythonDerivationContracts.Expressions
{
    /// <summary>
    /// An expression with arguments in brackets (a call, an index).
    /// </summary>
    public interface IHasParametersExpression : IExpression
    {
        /// <summary>
        /// Gives the index of the argument at the location.
        /// </summary>
        int GetParameterIndex(ISourceLocation location);
        /// <summary>
        /// Gives the span of the brackets and what is between them.
        /// </summary>
        ISourceSpan GetParameterSpan();
        IParsedType GetTargetType(IDocumentNamespace documentNamespace);
    }
}
