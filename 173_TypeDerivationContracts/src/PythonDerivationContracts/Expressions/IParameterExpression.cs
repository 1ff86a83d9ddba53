using PythonDerivationContracts.Types;
using TypeDerivationContracts.Expressions;
using TypeDerivationContracts.Namespace;

namespace PythonDerivationContracts.Expressions
{
    /// <summary>
    /// A parameter of a function or lambda.
    /// </summary>
    public interface IParameterExpression : IDeclaration, IExpression
    {
        string Name { get; }
        IPythonParameter GetParameterType(IDocumentNamespace documentNamespace);
    }
}
