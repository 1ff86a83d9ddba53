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

        /// <summary>
        /// The name of the constructor or call that makes the value, as its dropdown button in the block's options shows it.
        /// </summary>
        string MethodDisplayText { get; }
    }
}
