using TypeDerivationContracts.Expressions;

namespace PythonDerivationContracts.Expressions
{
    /// <summary>
    /// A slice a:b:c, or a key: value pair of a dictionary.
    /// </summary>
    public interface ISliceExpression : IExpression
    {
        IExpression Start { get; }
        IExpression Stop { get; }
        IExpression Step { get; }
    }
}
