using System.Collections.Generic;
using TypeDerivationContracts.Expressions;
using TypeDerivationContracts.Namespace;
using TypeDerivationContracts.Types;

namespace PythonDerivationContracts.Expressions
{
    /// <summary>
    /// A call: its target and arguments.
    /// </summary>
    public interface ICallExpression : IHasParametersExpression
    {
        IList<IExpression> ArgExpressions { get; }
        IExpression Target { get; }
        string GetMethodName();
        IList<IParsedType> GetParameterTypes(IDocumentNamespace documentNamespace);
    }
}
