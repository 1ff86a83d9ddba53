/*
 * Edge contact detection: program controlled 0, nodes 1, line segments 2.
 */
namespace Melmedex.Common.Interop.DSObjectTypes
{
    public enum DSEdgeContactType
    {
        edgeContact_ProgramControlled,
        edgeContact_NodesOnEdge,
        edgeContact_LineSegmentsOnEdge
    }
}
