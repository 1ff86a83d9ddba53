using OblaLio.ElroNia.ComponentReferences;
using System.Collections.Generic;

using OblaLio.CyroTra.ComponentReferences;
using OblaLio.CyroTra.ComponentReferences.TopologyLabels;
using OblaLio.Collections;

namespace OblaLio.CyroTra.ComponentProcessing
{
    /// <summary>
    /// Sharing data for one body, numbered by a session-wide counter so each record stays
    /// distinguishable even when its sets hold equal contents.
    /// </summary>
    internal class SharingTopologyInfo
    {
        public SharingTopologyInfo()
        {
            // Labels are deduplicated through the topology label comparer rather than reference
            // equality, so merging label sets from an old record keeps one copy of each equal
            // label.
            OwnerBodyTopologyLabels = new HashSet<MelmedexTopologyLabel>(new MelmedexTopologyLabelEqualityComparer());
            IsProcessed = false;
            SharedFaceGroups = new HashSet<ISharedTopologyFaceGroup>();
            SharedEdgeGroups = new HashSet<ISharedTopologyEdgeGroup>();
            SharedBeamVertexConnections = new HashSet<ISharedBeamVertexConnection>();
            // The counter is static and shared by every record, so each new record gets the next
            // number. It is unsynchronized and a uint, so it wraps to zero after its maximum.
            id = ++UniqueIdCounter;
            PartReference = null;
        }

        public HashSet<MelmedexTopologyLabel> OwnerBodyTopologyLabels { get; set; }

        public bool IsProcessed { get; set; }

        public HashSet<ISharedTopologyFaceGroup> SharedFaceGroups { get; set; }
        public HashSet<ISharedTopologyEdgeGroup> SharedEdgeGroups { get; set; }
        public HashSet<ISharedBeamVertexConnection> SharedBeamVertexConnections { get; set; }

        public IMelmedexPartReference PartReference { get; set; }

        // A unique identifier across the session for the sharing topology info. 
        private static uint UniqueIdCounter = 0;
        private uint id;

        /// <summary>
        ///     Use this function to add information from the old sharing
        ///     topology info (most likely on the BodyReference) to the new
        ///     one. IE when the body gets disposed, we need to add Face/
        ///     Edge/Vertex connection information to the existing sharing 
        ///     topology info.
        /// </summary>
        /// <param name="oldSharingTopologyInfo"></param>
        public void Append(SharingTopologyInfo oldSharingTopologyInfo)
        {
            // Copy the old information to the new sharing info
            OwnerBodyTopologyLabels.AddRange(oldSharingTopologyInfo.OwnerBodyTopologyLabels);
            // Group and connection sets use default equality, so an object already present is not
            // added twice when records are merged.
            SharedFaceGroups.AddRange(oldSharingTopologyInfo.SharedFaceGroups);
            SharedEdgeGroups.AddRange(oldSharingTopologyInfo.SharedEdgeGroups);
            SharedBeamVertexConnections.AddRange(oldSharingTopologyInfo.SharedBeamVertexConnections);

            // We also need the part reference since the body will be disposed
            PartReference = oldSharingTopologyInfo.PartReference;
        }
    }
}
