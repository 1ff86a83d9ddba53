using System.Collections.Generic;

namespace OblaLio
{
    /// <summary>
    /// A fluid-structure interaction condition as the scene draws it: besides its two sides it
    /// names the evaluations where the fluid and the structure meet, which the scene draws with
    /// side 1.
    /// </summary>
    public interface FSIConditionDisplay : IPhysicsConditionDisplay
    {
        IEnumerable<IEvaluation> FSILocationEvaluations { get; }
    }
}
