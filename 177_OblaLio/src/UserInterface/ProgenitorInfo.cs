/*
 * Holds, per evaluation, the set of its progenitor evaluations plus a list of evaluations whose
 * modification is treated as creation, and folds another instance's data into this one through
 * Merge.
 */
using System.Collections.Generic;

namespace OblaLio.UserInterface
{
    public class ProgenitorInfo : IProgenitorInfo
    {
        public ProgenitorInfo(Dictionary<IEvaluation, ISet<IEvaluation>> progenitors)
        {
            Progenitors = progenitors;
            TreatModifyAsCreate = new List<IEvaluation>();
        }

        public Dictionary<IEvaluation, ISet<IEvaluation>> Progenitors
        {
            get;
        }

        public ICollection<IEvaluation> TreatModifyAsCreate
        {
            get;
        }

        public void Merge(IProgenitorInfo info)
        {
            foreach (KeyValuePair<IEvaluation, ISet<IEvaluation>> pair in info.Progenitors)
            {
                // An existing key is overwritten with the incoming set, not unioned with it.
                Progenitors[pair.Key] = pair.Value;
            }
            foreach (IEvaluation evaluation in info.TreatModifyAsCreate)
            {
                TreatModifyAsCreate.Add(evaluation);
            }
        }
    }
}
