using System.Collections.Generic;
using TypeDerivationContracts.Expressions;

namespace PythonDerivationContracts.Expressions
{
    /// <summary>
    /// A dictionary display: its key: value pairs.
    /// </summary>
    public interface IDictionaryExpression : IExpression
    {
        IList<ISliceExpression> Items { get; }
    }
}
