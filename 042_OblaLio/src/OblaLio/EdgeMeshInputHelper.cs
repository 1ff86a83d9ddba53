/*
 * Turns one edge's polyline, taken from a face's faceting, into an edge mesh region. The
 * constructor finds the edge's slice of the face's edge index list by matching the edge key
 * against the face info's ranges. CreateEdgeMeshRegionInput registers the edge in the shared
 * evaluations list and uses its index as the region reference. It then writes Count + 1 node
 * coordinates and Count two-node line elements.
 */
using System.Collections.Generic;
using Melmedex.Common.Interop.ProximityDetection;

namespace OblaLio
{
    public class EdgeMeshInputHelper
    {
        #region Constructor and Public Methods
        public EdgeMeshInputHelper(INominalEdge nomEdge, Modeler.IEdge edge, Modeler.IFaceInfo faceInfo)
        {
            this._edge = nomEdge;
            // With a null edge the constructor returns here, and the face info and range stay at
            // their defaults.
            if (_edge == null) return;

            this._faceInfo = faceInfo;
            var edgeIndices = faceInfo.GetEdgesRanges();
            // If no range matches, start and count stay 0, which yields one node and no line
            // elements.
            for (var i = 0; i < edgeIndices.Count; i++)
            {
                var edgeInfo = edgeIndices[i];
                if (edgeInfo.Key == edge.Key.Value)
                {
                    _edgeRangeStart = edgeInfo.Start;
                    _edgeRangeCount = edgeInfo.Count;
                    break;
                }
            }
        }

        public IEdgeMeshRegionInput CreateEdgeMeshRegionInput(MeshRegionInput meshRegionInput, IList<IEvaluation> allEvaluations)
        {
            var edgeMeshRegionInput = meshRegionInput.NewEdgeMeshRegionInput();
            // Count is read before the Add, so the reference equals the index the edge will occupy
            // in the list.
            edgeMeshRegionInput.EdgeReference = (uint)allEvaluations.Count;
            allEvaluations.Add(_edge);

            AddNodeCoordinates(edgeMeshRegionInput);
            AddLineElements(edgeMeshRegionInput);

            return edgeMeshRegionInput;
        }
        #endregion

        #region Private methods
        internal void AddNodeCoordinates(IEdgeMeshRegionInput edgeMeshRegionInput)
        {
            var facetsVertices = _faceInfo.GetFacetsVertices();
            var edgesIndices = _faceInfo.GetEdgesIndices();

            //Number of points in the edge is the number of line element + 1
            var nodeCount = _edgeRangeCount + 1;
            edgeMeshRegionInput.AllocNodeCoordinates((uint)nodeCount);

            // Example: start 10 and count 3 write nodes 0 to 3 from edge indices 10 to 13. Each of
            // those is an index into the facet vertices.
            for (int i = 0, j = _edgeRangeStart; i < nodeCount; i++, j++)
                edgeMeshRegionInput.AddNodeCoordinate((uint)i,
                    facetsVertices[edgesIndices[j]].Position.X,
                    facetsVertices[edgesIndices[j]].Position.Y,
                    facetsVertices[edgesIndices[j]].Position.Z);
        }

        internal void AddLineElements(IEdgeMeshRegionInput edgeMeshRegionInput)
        {
            var indices = _faceInfo.GetEdgesIndices();

            edgeMeshRegionInput.AllocLine2Elements((uint)_edgeRangeCount);

            for (var i = 0; i < _edgeRangeCount; i++)
            {
                // Nodes are numbered locally along the polyline, so segment i joins node i to node
                // i + 1.
                var edgeIndices = new uint[] { (uint)i, (uint)(i + 1) };
                edgeMeshRegionInput.AddLine2Element(edgeIndices);
            }
        }
        #endregion

        #region Variables
        private readonly INominalEdge _edge;
        private readonly Modeler.IFaceInfo _faceInfo;
        private readonly int _edgeRangeCount;
        private readonly int _edgeRangeStart;
        #endregion
    }
}
