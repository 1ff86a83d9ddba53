using System.Collections.Generic;

namespace OblaLio.Scripting
{
    /// <summary>
    /// An expression value made of other parameters (a constructor or composite call): it can be evaluated only when
    /// each of its parameters can.
    /// </summary>
    public interface ICompositeValue : IExpressionValue
    {
        IList<IScriptParameter> Parameters { get; }
    }
}
