using System.Collections.Generic;

namespace OblaLio
{
    /// <summary>
    /// The objects of one document that were added, changed and deleted since the change tracker
    /// last looked (MelmedexChangeTrackerManager.GetChanges).
    /// </summary>
    internal class MelmedexDetectedChanges
    {
        public MelmedexDetectedChanges(ICollection<IEvaluation> added, ICollection<IEvaluation> changed, ICollection<IEvaluation> deleted)
        {
            Added = added;
            Changed = changed;
            Deleted = deleted;
        }

        public ICollection<IEvaluation> Added { get; private set; }

        public ICollection<IEvaluation> Changed { get; private set; }

        public ICollection<IEvaluation> Deleted { get; private set; }
    }
}
