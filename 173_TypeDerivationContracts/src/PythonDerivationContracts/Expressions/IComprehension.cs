using TypeDerivationContracts.Expressions;

namespace PythonDerivationContracts.Expressions
{
    /// <summary>
    /// A list, set or dictionary display or comprehension.
    /// </summary>
    public interface IComprehension : IExpression
    {
    }
}
