/*
 * Holds a modeler edge number together with the face info, face edge table index and edge type
 * that describe it, built either from four separate values or by copying the last three from an
 * existing EdgeInfo.
 */
namespace OblaLio.UserInterface
{
    internal struct EdgeInfoTmp
    {
        internal int modelerEdge;
        internal OblaLio.FaceInfo faceInfo;
        internal int faceEdgeTableIndex;
        internal OblaLio.EdgeByType type;

        internal EdgeInfoTmp(int modelerEdge, OblaLio.FaceInfo faceInfo, int faceEdgeTableIndex, OblaLio.EdgeByType type)
        {
            this.modelerEdge = modelerEdge;
            this.faceInfo = faceInfo;
            this.faceEdgeTableIndex = faceEdgeTableIndex;
            this.type = type;
        }

        /// <summary>
        /// The EdgeInfo passed by ref is only read here, and modelerEdge comes from the separate
        /// argument, not from edgeInfo.
        /// </summary>
        internal EdgeInfoTmp(int modelerEdge, ref OblaLio.UserInterface.EdgeInfo edgeInfo)
        {
            this.modelerEdge = modelerEdge;
            this.faceInfo = edgeInfo.faceInfo;
            this.faceEdgeTableIndex = edgeInfo.faceEdgeTableIndex;
            this.type = edgeInfo.type;
        }
    }
}
