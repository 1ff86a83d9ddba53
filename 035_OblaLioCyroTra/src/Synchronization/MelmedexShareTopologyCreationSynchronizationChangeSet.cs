/*
 * Holds the face groups, edge groups and beam vertex connections added by a share topology
 * operation, kept in three separate collections that the creation synchronizer passes on together.
 * Any and Count look across all three, and Clear empties each one in place.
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
    public class MelmedexShareTopologyCreationSynchronizationChangeSet : IMelmedexModelSynchronizationChangeSet
    {
        public MelmedexShareTopologyCreationSynchronizationChangeSet()
        {
            // All three start empty, so Any and Count meet a null collection only if a setter
            // later assigns null.
            AddedFaceSharedTopologyGroup = new Collection<ISharedTopologyFaceGroup>();
            AddedEdgeSharedTopologyGroup = new Collection<ISharedTopologyEdgeGroup>();
            AddedSharedBeamVertexConnections = new Collection<ISharedBeamVertexConnection>();

        }

        public ICollection<ISharedTopologyFaceGroup> AddedFaceSharedTopologyGroup { get; set; }
        public ICollection<ISharedTopologyEdgeGroup> AddedEdgeSharedTopologyGroup { get; set; }
        public ICollection<ISharedBeamVertexConnection> AddedSharedBeamVertexConnections { get; set; }

        public bool Any()
        {
            return AddedFaceSharedTopologyGroup.Any() || AddedEdgeSharedTopologyGroup.Any() || AddedSharedBeamVertexConnections.Any();
        }

        /// <summary>
        /// Sum over the three collections; for example, 2 face groups, 1 edge group and 0
        /// connections give 3.
        /// </summary>
        public int Count => AddedFaceSharedTopologyGroup.Count + AddedEdgeSharedTopologyGroup.Count + AddedSharedBeamVertexConnections.Count;

        /// <summary>
        /// Clears the existing instances instead of replacing them, so any other reference to these
        /// collections also sees them empty.
        /// </summary>
        public void Clear()
        {
            AddedFaceSharedTopologyGroup.Clear();
            AddedEdgeSharedTopologyGroup.Clear();
            AddedSharedBeamVertexConnections.Clear();
        }
    }
}
