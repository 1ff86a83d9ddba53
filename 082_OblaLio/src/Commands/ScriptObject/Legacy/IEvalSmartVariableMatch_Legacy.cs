using System.Collections.Generic;
using OblaLio.Scripting.Legacy;

namespace OblaLio.Commands.ScriptObject.Legacy
{
    /// <summary>
    /// An older-format smart variable match whose object is a set of evaluations (the flyouts
    /// list and describe them).
    /// </summary>
    public interface IEvalSmartVariableMatch_Legacy : ISmartVariableMatch_Legacy
    {
        ICollection<IEvaluation> Evaluations { get; }
    }
}
