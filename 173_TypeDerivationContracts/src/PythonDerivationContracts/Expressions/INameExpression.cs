using TypeDerivationContracts.Expressions;

namespace PythonDerivationContracts.Expressions
{
    /// <summary>
    /// A name.
    /// </summary>
    public interface INameExpression : IExpression
    {
        string Name { get; }
    }
}
