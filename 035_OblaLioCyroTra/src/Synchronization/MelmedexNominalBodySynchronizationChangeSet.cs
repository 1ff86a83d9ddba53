using OblaLio.ElroNia.Synchronization;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace OblaLio.CyroTra.Synchronization
{
    /// <summary>
    /// Keeps added, changed and deleted nominal bodies as three separate lists, so a synchronizer
    /// can treat each kind of change differently.
    /// </summary>
    public class MelmedexNominalBodySynchronizationChangeSet : IMelmedexModelSynchronizationChangeSet
    {
        /// <summary>
        /// Class Constructor
        /// </summary>
        public MelmedexNominalBodySynchronizationChangeSet()
        {
            // All three lists start out empty rather than null, so Any, Count and Clear can be
            // called without null checks unless a setter replaces a list with null.
            AddedNominalBodies = new Collection<INominalBody>();
            ChangedNominalBodies = new Collection<INominalBody>();
            DeletedNominalBodies = new Collection<INominalBody>();
        }

        /// <summary>
        /// List of added NominalBodies since the last update
        /// </summary>
        public ICollection<INominalBody> AddedNominalBodies { get; set; }

        /// <summary>
        /// List of changed NominalBodies since the last update
        /// </summary>
        public ICollection<INominalBody> ChangedNominalBodies { get; set; }

        /// <summary>
        /// List of deleted NominalBodies since the last update
        /// </summary>
        public ICollection<INominalBody> DeletedNominalBodies { get; set; }

        /// <summary>
        /// Returns if the set is empty
        /// </summary>
        /// <returns></returns>
        public bool Any()
        {
            // Returns true when any of the three lists holds an entry, despite the summary above
            // saying it reports an empty set.
            return AddedNominalBodies.Any() || ChangedNominalBodies.Any() || DeletedNominalBodies.Any();
        }

        /// <summary>
        /// The number of added, changed and deleted bodies in the set
        /// </summary>
        public int Count
        {
            // A body listed in more than one collection is counted once for each list it appears
            // in.
            get { return AddedNominalBodies.Count + ChangedNominalBodies.Count + DeletedNominalBodies.Count; }
        }

        /// <summary>
        /// Clears all the contents of the change set
        /// </summary>
        public void Clear()
        {
            AddedNominalBodies.Clear();
            ChangedNominalBodies.Clear();
            DeletedNominalBodies.Clear();
        }
    }
}
