using System.Collections.Generic;
using ScriptFoundation.Source;
using TypeDerivationContracts.Expressions;
using TypeDerivationContracts.Namespace;
using TypeDerivationContracts.Types;

namespace PythonDerivationContracts.Expressions
{
    /// <summary>
    /// A call: its target and arguments.
    /// </summary>
    public interface ICallExpression : IExpression
    {
        IList<IExpression> ArgExpressions { get; }
        IExpression Target { get; }
        /// <summary>
        /// Gives the index of the argument at the location.
        /// </summary>
        int GetParameterIndex(ISourceLocation location);
        ISourceSpan GetParameterSpan();
        string GetMethodName();
        IList<IParsedType> GetParameterTypes(IDocumentNamespace documentNamespace);
        IParsedType GetTargetType(IDocumentNamespace documentNamespace);
    }
}
