using System.Collections.Generic;

namespace OblaLio.Commands.Scripting
{
    /// <summary>
    /// A script selection that can give the program's evaluations it stands for (the API selections,
    /// power selections and smart variable wrappers implement it; replay and parameter code read it).
    /// </summary>
    public interface IScriptEvaluationSelection
    {
        ICollection<IEvaluation> Evaluations { get; }
    }
}
