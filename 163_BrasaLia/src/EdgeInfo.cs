/*
 * EdgeInfo ties an edge to its face info, its slot in that face's edge table, its type and the
 * rendering run used to draw it. Each constructor fills one stage. The first starts with an empty
 * run. The second restores a held EdgeInfoTmp together with the run it lacked. The third copies an
 * existing entry onto a different face info.
 */
using DxWrapper;
using EdgeByType = OblaLio.EdgeByType;

namespace BrasaLia
{
    internal struct EdgeInfo
    {
        internal FaceInfo faceInfo;
        internal int faceEdgeTableIndex;
        internal EdgeByType type;
        internal RenderingRun renderingRun;

        internal EdgeInfo(FaceInfo faceInfo, EdgeByType edgeType, int faceEdgeTableIndex)
        {
            this.faceInfo = faceInfo;
            this.faceEdgeTableIndex = faceEdgeTableIndex;
            this.type = edgeType;
            // A struct constructor must assign every field; the default run marks that no run has
            // been chosen yet.
            this.renderingRun = default(RenderingRun);
        }

        internal EdgeInfo(ref EdgeInfoTmp otherEdgeInfo, RenderingRun renderingRun)
        {
            this.faceInfo = otherEdgeInfo.faceInfo;
            this.faceEdgeTableIndex = otherEdgeInfo.faceEdgeTableIndex;
            this.type = otherEdgeInfo.type;
            this.renderingRun = renderingRun;
        }

        /// <summary>
        /// Only faceInfo changes; the table index, type and run are copied as they are from the
        /// other entry.
        /// </summary>
        internal EdgeInfo(FaceInfo faceInfo, ref EdgeInfo otherEdgeInfo)
        {
            this.faceInfo = faceInfo;
            this.faceEdgeTableIndex = otherEdgeInfo.faceEdgeTableIndex;
            this.type = otherEdgeInfo.type;
            this.renderingRun = otherEdgeInfo.renderingRun;
        }
    }
}
