using System;
using System.Collections.Generic;
using OblaLio.ElroNia.ComponentReferences;
using OblaLio.ElroNia.SupplementalDataReferences;
using Melmedex.Common.Interop.DSPartMgrTypes;


namespace OblaLio.ElroNia
{
    /// <summary>
    /// Interface for OblaLio.Interop.UDMBridge.UdmTopologyQuery.
    /// </summary>
    public interface IMelmedexTopologyQuery
    {
        UInt32 GetReferenceId(IMelmedexTopologyReference topologyReference);

        UInt32 GetPartId(IMelmedexTopologyReference topologyReference);

        eTopologyType GetTopologyType(IMelmedexTopologyReference topologyReference);

        /// <summary>
        /// Gives the geometric kind, such as plane or circle. GetTopologyType gives only the
        /// topology level.
        /// </summary>
        eGeomertyType GetGeometryType(IMelmedexTopologyReference topologyReference);

        /// <summary>
        /// Returns more than one body when the entity is shared between bodies.
        /// </summary>
        ICollection<IMelmedexTopologyReference> GetOwnerBodies(
            IMelmedexTopologyReference entity);

        /// <summary>
        /// For a given topology reference, determine if geometry exists.
        /// </summary>
        bool IsTopologyReferenceAlive(IMelmedexTopologyReference topologyReference);

        ICollection<IMelmedexAttributeReference> GetAttributes(IMelmedexTopologyReference topologyReference);

        /// <summary>
        /// Filters the entity's attributes by an Melmedex part manager attribute type.
        /// </summary>
        ICollection<IMelmedexAttributeReference> GetAttributesByType(
            IMelmedexTopologyReference topologyReference, ePMAttributeType type);

        /// <summary>
        /// Gets the names of the applicable named selections for geometribased topology reference.
        /// </summary>
        IEnumerable<string> GetNamedSelectionNames(IMelmedexTopologyReference topologyReference);
        /// <summary>
        /// Gets the edge references connected to a given vertex.
        /// </summary>
        /// <param name="vertexTopoRef">The topology reference to query. Must be of type vertex.</param>
        /// <returns>A collection of edges.</returns>
        ICollection<IMelmedexTopologyReference> GetVertexEdges(IMelmedexTopologyReference vertexTopoRef);

        /// <summary>
        /// Gets the vertices for a given edge.
        /// </summary>
        /// <param name="edgeTopoRef">The edge to query. Must be of type edge.</param>
        /// <returns>A collection of vertices for the edge.</returns>
        ICollection<IMelmedexTopologyReference> GetEdgeVertices(IMelmedexTopologyReference edgeTopoRef);

        /// <summary>
        /// Gets a value indicating whether or not the underlying geometry for the topology reference
        /// is sharing its incident topologies with any other body.
        /// </summary>
        bool IsSharingTopoWithAnyOtherBody(IMelmedexTopologyReference bodyTopoRef);
    }
}
