using TypeDerivationContracts.Expressions;

namespace PythonDerivationContracts.Expressions
{
    /// <summary>
    /// A literal value.
    /// </summary>
    public interface IConstantExpression : IExpression
    {
        object Value { get; }
    }
}
