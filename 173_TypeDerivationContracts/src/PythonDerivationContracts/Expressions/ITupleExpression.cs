using System.Collections.Generic;
using TypeDerivationContracts.Expressions;

namespace PythonDerivationContracts.Expressions
{
    /// <summary>
    /// A tuple display.
    /// </summary>
    public interface ITupleExpression : IExpression
    {
        IList<IExpression> Expressions { get; }
    }
}
