using TypeDerivationContracts.Expressions;

namespace PythonDerivationContracts.Expressions
{
    /// <summary>
    /// An index target[...]; on a type, its brackets hold type arguments.
    /// </summary>
    public interface IIndexExpression : IHasParametersExpression
    {
    }
}
