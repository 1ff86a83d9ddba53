using OblaLio.ElroNia.Synchronization;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace OblaLio.CyroTra.Synchronization
{
    /// <summary>
    /// Generic container that holds added, changed and deleted entities of one type; synchronizers
    /// use the type parameter to pick the change sets they handle.
    /// </summary>
    public class MelmedexModelSynchronizationChangeSet<T> : IMelmedexModelSynchronizationChangeSet
    {
        /// <summary>
        /// Class Constructor
        /// </summary>
        public MelmedexModelSynchronizationChangeSet()
        {
            // The lists start out empty, never null, so a new change set reports Any() as false
            // and Count as 0.
            AddedEntities = new Collection<T>();
            ChangedEntities = new Collection<T>();
            DeletedEntities = new Collection<T>();
        }

        /// <summary>
        /// List of added geometries since the last update
        /// </summary>
        public ICollection<T> AddedEntities { get; set; }

        /// <summary>
        /// List of changed geometries since the last update
        /// </summary>
        public ICollection<T> ChangedEntities { get; set; }

        /// <summary>
        /// List of deleted geometries since the last update
        /// </summary>
        public ICollection<T> DeletedEntities { get; set; }

        /// <summary>
        /// Returns if the set is empty
        /// </summary>
        /// <returns></returns>
        public bool Any()
        {
            // True when at least one list holds an entry, despite the summary above saying it
            // reports an empty set.
            return AddedEntities.Any() || ChangedEntities.Any() || DeletedEntities.Any();
        }

        /// <summary>
        /// The number of added, changed and deleted geometries in the set
        /// </summary>
        public int Count
        {
            // Entries are not de-duplicated, so an entity listed as both added and changed counts
            // twice.
            get { return AddedEntities.Count + ChangedEntities.Count + DeletedEntities.Count; }
        }

        /// <summary>
        /// Clears all the contents of the change set
        /// </summary>
        public void Clear()
        {
            AddedEntities.Clear();
            ChangedEntities.Clear();
            DeletedEntities.Clear();
        }
    }
}
