using TypeDerivationContracts.Expressions;
using TypeDerivationContracts.Namespace;
using TypeDerivationContracts.Types;

namespace PythonDerivationContracts.Expressions
{
    /// <summary>
    /// A member access target.name.
    /// </summary>
    public interface IMemberExpression : IExpression
    {
        string Name { get; }
        IExpression Target { get; }
        IParsedType GetTargetType(IDocumentNamespace documentNamespace);
    }
}
