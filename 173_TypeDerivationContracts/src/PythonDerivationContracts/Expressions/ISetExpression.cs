using System.Collections.Generic;
using TypeDerivationContracts.Expressions;

namespace PythonDerivationContracts.Expressions
{
    /// <summary>
    /// A set display.
    /// </summary>
    public interface ISetExpression : IExpression
    {
        IList<IExpression> Items { get; }
    }
}
