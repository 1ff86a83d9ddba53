using System.Collections.Generic;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Implementing this for an IPersistedScriptObject indicates that it has child objects that can contain
    /// definining evaluations. (VariableA -> VariableB -> AutoParameter)
    /// </summary>
    public interface IHasDefiningEvaluations
    {
        /// <summary>
        /// Walks the chain of defining evaluations, such as variable to variable to parameter.
        /// </summary>
        IEnumerable<IEvaluation> WalkDefiningEvaluations { get; }
    }
}
