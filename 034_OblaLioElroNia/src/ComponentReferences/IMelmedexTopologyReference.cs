namespace OblaLio.ElroNia.ComponentReferences
{
    using System;

    /// <summary>
    /// Values 1 to 4 follow dimension order from vertex to body. They differ from eTopoType, so do
    /// not cast one enum to the other.
    /// </summary>
    public enum eTopologyType
    {
        TopoNone   = 0,
        TopoVertex = 1,
        TopoEdge   = 2,
        TopoFace   = 3,
        TopoBody   = 4,
        // The mesh quality panel's spellings.
        Face = TopoFace,
        Body = TopoBody,
        // The suppress-topology tool's spelling.
        Edge = TopoEdge
    }

    /// <summary>
    /// Names a vertex, edge, face or body through its reference ID and the ID of the part that owns
    /// it.
    /// </summary>
    public  interface IMelmedexTopologyReference : IMelmedexModelerReference
    {
        /// <summary>
        /// Gets the reference ID associated with the entity.
        /// </summary>
        UInt32 ReferenceId { get; }

        /// <summary>
        /// Gets the Part ID associated with the entity.
        /// </summary>
        UInt32 PartId { get; }

        /// <summary>
        /// Gets the type of topology.
        /// </summary>
        eTopologyType TopologyType { get; }
    }
}
