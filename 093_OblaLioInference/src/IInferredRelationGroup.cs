/*
 * Extends a scripted power selection with its seed items, its current selection and a
 * search-all-bodies flag.
 */
using System.Collections.Generic;

namespace OblaLio.Inference
{
    public interface IInferredRelationGroup : IScriptedPowerSelection
    {
        bool SearchAllBodies { get; }
        ICollection<IEvaluation> SeedInfo { get; }
        ICollection<IEvaluation> Selection { get; }
    }
}
