/*
 * Maps each evaluation to a set of progenitor evaluations and accepts another info through Merge.
 */
using System.Collections.Generic;

namespace OblaLio.UserInterface
{
    public interface IProgenitorInfo
    {
        Dictionary<IEvaluation, ISet<IEvaluation>> Progenitors { get; }

        ICollection<IEvaluation> TreatModifyAsCreate { get; }

        void Merge(IProgenitorInfo info);
    }
}
