/*
 * Two plain value types hold an edge's face, table index and type; one adds a modeler edge, the
 * other a rendering run.
 */
using DxWrapper;

namespace OblaLio
{
    public struct EdgeInfoTmp
    {
        public int modelerEdge;
        public FaceInfo faceInfo;
        public int faceEdgeTableIndex;
        public EdgeByType type;
    }

    public struct EdgeInfo
    {
        public FaceInfo faceInfo;
        public int faceEdgeTableIndex;
        public EdgeByType type;
        public RenderingRun renderingRun;
    }
}
