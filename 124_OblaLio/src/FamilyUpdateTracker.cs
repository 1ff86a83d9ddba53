using System.Collections.Generic;

using OblaLio.Collections;

namespace OblaLio
{
    /// <summary>
    /// Tracks, per evaluation of type TEvaluation, its family head and update state, so callers can
    /// tell which evaluations were added, removed or whose family changed between calls.
    /// </summary>
    public class FamilyUpdateTracker<TEvaluation> where TEvaluation : class, IEvaluation
    {
        readonly IDocument doc;
        TrackedFamilies trackedFamilies = new TrackedFamilies();

        public FamilyUpdateTracker(IDocument doc)
        {
            this.doc = doc;
        }

        /// <summary>
        /// Registers all evals of the given type associated with the owner design.
        /// Call Initialize when opening a document/design.
        /// </summary>
        public void Initialize()
        {
            trackedFamilies = ComputeUpdateStates();
        }

        /// <summary>
        /// Computes the current tracked states of evals of the given type associated with the owner design.
        /// </summary>
        TrackedFamilies ComputeUpdateStates()
        {
            TrackedFamilies f = new TrackedFamilies();
            // Redline parts are skipped, so their evaluations are never tracked or reported.
            foreach (Part part in Design.GetDesign(DocManager.Instance.GetContext(doc)).Parts.Filter(part => !(part is IRedlinePart)))
                foreach (TEvaluation eval in part.WalkChildren<TEvaluation>())
                    f.Add(eval, new FamilyInfo(eval));
            return f;
        }

        /// <summary>
        /// Returns true if a change has occurred to the family associated with any of the specified evals
        /// </summary>
        public bool NeedsUpdate(IList<TEvaluation> evals)
        {
            foreach (TEvaluation eval in evals)
            {
                // An evaluation not seen at the last snapshot counts as needing an update; an
                // empty list returns false.
                if (!trackedFamilies.TryGetValue(eval, out FamilyInfo family))
                    return true;
                // A new FamilyInfo is built from the evaluation's current state and compared by
                // value with the stored one.
                if (family != new FamilyInfo(eval))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Gets the added, deleted, and changed evals of type TEval since the last time this method was called.
        /// This function updates all internal states, so GetChanges should generally only be called once per change event.
        /// The design is automatically walked and used to find the set of active evals.
        /// </summary>
        public void GetChanges(List<TEvaluation> added, List<TEvaluation> deleted, List<TEvaluation> changed)
        {
            added.Clear();
            deleted.Clear();
            changed.Clear();
            TrackedFamilies activeEvals = ComputeUpdateStates();
            foreach (var kvp in activeEvals)
            {
                // The stored entry is replaced only on change, so the next call compares against
                // the latest state.
                if (trackedFamilies.TryGetValue(kvp.Key, out FamilyInfo family))
                {
                    if (family != kvp.Value)
                    {
                        changed.Add(kvp.Key);
                        trackedFamilies[kvp.Key] = kvp.Value;
                    }
                }
                else
                {
                    trackedFamilies.Add(kvp.Key, kvp.Value);
                    added.Add(kvp.Key);
                }
            }

            // Deletions are gathered first and removed afterwards, because removing from the
            // dictionary while enumerating it would throw.
            foreach (var kvp in trackedFamilies)
            {
                if (!activeEvals.TryGetValue(kvp.Key, out FamilyInfo info))
                    deleted.Add(kvp.Key);
            }

            foreach (TEvaluation eval in deleted)
                trackedFamilies.Remove(eval);

            activeEvals.Clear();
        }

        /// <summary>
        /// Snapshot of an evaluation's family: equal when both the family head and the family
        /// update state are equal.
        /// </summary>
        internal class FamilyInfo
        {
            readonly IEvaluation familyHead;
            readonly ObjectId updateState;
            
            public FamilyInfo(TEvaluation eval)
            {
                // Implicit evaluations have no master definition to read a family from, so they
                // act as their own head with an empty update state and only compare equal to a
                // snapshot of the same evaluation.
                if (eval.IsImplicit)
                {
                    familyHead = eval;
                    updateState = ObjectId.Empty;
                    return;
                }

                IDefinition def = Occurrence.GetMaster(eval).Definition;
                Family family = def.Family;
                // The head is resolved in the evaluation's own context, so occurrences in
                // different contexts yield different heads.
                familyHead = family.Head.GetEvaluation(eval.Context);
                updateState = family.UpdateState;
            }

            public override int GetHashCode() => familyHead.GetHashCode() ^ updateState.GetHashCode();

            public override bool Equals(object obj) => obj is FamilyInfo && (FamilyInfo)this == (FamilyInfo)obj;
            /// <summary>
            /// Both operands are dereferenced without a null check, so neither may be null.
            /// </summary>
            public static bool operator ==(FamilyInfo first, FamilyInfo second) => first.familyHead == second.familyHead &&
                                                                                   first.updateState == second.updateState;
            public static bool operator !=(FamilyInfo first, FamilyInfo second) => !(first == second);
        }

        class TrackedFamilies : Dictionary<TEvaluation, FamilyInfo>
        {
        }
    }
}
