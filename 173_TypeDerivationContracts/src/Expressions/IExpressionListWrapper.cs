using System.Collections.Generic;

namespace TypeDerivationContracts.Expressions
{
    /// <summary>
    /// A statement made of a list of expressions.
    /// </summary>
    public interface IExpressionListWrapper : IStatement
    {
        IList<IExpression> InnerExpressions { get; }
    }
}
