/*
 * EdgeRenderingInfo pairs the polylines and loose segments for drawing an edge set. EdgeInfoTmp
 * holds an EdgeInfo's face info, face edge table index and type, plus a modeler edge number, but
 * not its rendering run. EdgeInfo's constructor rebuilds a full entry from it once a run is
 * supplied.
 */
using DxWrapper;
using EdgeByType = OblaLio.EdgeByType;

namespace BrasaLia
{
    /// <summary>
    /// Renderable segments and polylines.
    /// </summary>
    public struct EdgeRenderingInfo
    {
        internal Vector3[] segments;
        internal Vector3[][] polylines;

        internal EdgeRenderingInfo(Vector3[][] polylines, Vector3[] segments)
        {
            this.polylines = polylines;
            this.segments = segments;
        }
    };

    internal struct EdgeInfoTmp
    {
        internal int modelerEdge;
        internal FaceInfo faceInfo;
        internal int faceEdgeTableIndex;
        internal EdgeByType type;

        /// <summary>
        /// The rendering run of the source is dropped here; only the three shared fields and the
        /// modeler edge number are kept.
        /// </summary>
        internal EdgeInfoTmp(int modelerEdge, ref EdgeInfo edgeInfo)
        {
            this.modelerEdge = modelerEdge;
            this.faceInfo = edgeInfo.faceInfo;
            this.faceEdgeTableIndex = edgeInfo.faceEdgeTableIndex;
            this.type = edgeInfo.type;
        }
    }
}
