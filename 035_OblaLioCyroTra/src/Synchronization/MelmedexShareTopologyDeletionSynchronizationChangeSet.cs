/*
 * Holds the face groups, edge groups and beam vertex connections removed by an un-share operation,
 * kept in three separate collections that the deletion synchronizer passes on together. Any and
 * Count look across all three, and Clear empties each one in place.
 */
using OblaLio.ElroNia.Synchronization;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace OblaLio.CyroTra.Synchronization
{
    /// <summary>
    /// Object to filter the synchronization types
    /// </summary>
    public class MelmedexShareTopologyDeletionSynchronizationChangeSet : IMelmedexModelSynchronizationChangeSet
    {
        public MelmedexShareTopologyDeletionSynchronizationChangeSet()
        {
            // All three start empty, so Any and Count meet a null collection only if a setter
            // later assigns null.
            DeletedFaceSharedTopologyGroup = new Collection<ISharedTopologyFaceGroup>();
            DeletedEdgeSharedTopologyGroup = new Collection<ISharedTopologyEdgeGroup>();
            DeletedSharedBeamVertexConnections = new Collection<ISharedBeamVertexConnection>();

        }

        public ICollection<ISharedTopologyFaceGroup> DeletedFaceSharedTopologyGroup { get; set; }
        public ICollection<ISharedTopologyEdgeGroup> DeletedEdgeSharedTopologyGroup { get; set; }
        public ICollection<ISharedBeamVertexConnection> DeletedSharedBeamVertexConnections { get; set; }

        public bool Any()
        {
            return DeletedFaceSharedTopologyGroup.Any() || DeletedEdgeSharedTopologyGroup.Any() || DeletedSharedBeamVertexConnections.Any();
        }

        /// <summary>
        /// Sum over the three collections; for example, 0 face groups, 3 edge groups and 2
        /// connections give 5.
        /// </summary>
        public int Count => DeletedFaceSharedTopologyGroup.Count + DeletedEdgeSharedTopologyGroup.Count + DeletedSharedBeamVertexConnections.Count;

        /// <summary>
        /// Clears the existing instances instead of replacing them, so any other reference to these
        /// collections also sees them empty.
        /// </summary>
        public void Clear()
        {
            DeletedFaceSharedTopologyGroup.Clear();
            DeletedEdgeSharedTopologyGroup.Clear();
            DeletedSharedBeamVertexConnections.Clear();
        }
    }
}
