using System.Collections.Generic;
using TypeDerivationContracts.Expressions;

namespace PythonDerivationContracts.Expressions
{
    /// <summary>
    /// A list display.
    /// </summary>
    public interface IListExpression : IComprehension
    {
        IList<IExpression> Items { get; }
    }
}
