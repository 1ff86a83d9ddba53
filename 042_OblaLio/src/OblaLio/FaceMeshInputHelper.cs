/*
 * Turns one face's triangulated faceting into a face mesh region. The face is registered in the
 * shared evaluations list, and its index becomes the face reference. Every facet vertex is copied
 * as a node with the same index, and the facet index list is read in groups of three as triangles.
 * With null face info the region is created with no nodes or elements.
 */
using System.Collections.Generic;
using Melmedex.Common.Interop.ProximityDetection;

namespace OblaLio
{
    public class FaceMeshInputHelper
    {
        #region Constructor and Public Methods
        public FaceMeshInputHelper(INominalFace face, Modeler.IFaceInfo faceInfo)
        {
            this._face = face;
            this._faceInfo = faceInfo;
        }

        public IFaceMeshRegionInput CreateFaceMeshRegionInput(MeshRegionInput meshRegionInput, IList<IEvaluation> allEvaluations)
        {
            var faceMeshRegionInput = meshRegionInput.NewFaceMeshRegionInput();
            faceMeshRegionInput.FaceReference = (uint)allEvaluations.Count;
            allEvaluations.Add(_face);

            AddNodeCoordinates(faceMeshRegionInput);
            AddTri3ElementNodeIndex(faceMeshRegionInput);

            return faceMeshRegionInput;
        }
        #endregion

        #region Private methods
        internal void AddNodeCoordinates(IFaceMeshRegionInput faceMeshRegionInput)
        {
            if (_faceInfo == null) return;

            var facetsVertices = _faceInfo.GetFacetsVertices();
            var nodeCount = facetsVertices.Count;
            faceMeshRegionInput.AllocNodeCoordinates((uint)nodeCount);

            // Node numbers match the positions in the facet vertex list, so the facet indices can
            // be used as triangle node numbers without remapping.
            for (var i = 0; i < nodeCount; i++)
                faceMeshRegionInput.AddNodeCoordinate((uint)i,
                    facetsVertices[i].P.X, facetsVertices[i].P.Y, facetsVertices[i].P.Z);
        }

        internal void AddTri3ElementNodeIndex(IFaceMeshRegionInput faceMeshRegionInput)
        {
            if (_faceInfo == null) return;

            var facetsIndices = _faceInfo.GetFacetsIndices();
            // Integer division drops any trailing one or two indices; for example, 9 indices give
            // 3 triangles and 10 also give 3.
            var numberOfElements = facetsIndices.Count / 3;

            //Faceting elements are always triangle
            faceMeshRegionInput.AllocTri3Elements((uint)numberOfElements);

            for (var i = 0; i < numberOfElements; i++)
            {
                var indices = new uint[] { (uint)facetsIndices[3 * i], (uint)facetsIndices[3 * i + 1], (uint)facetsIndices[3 * i + 2] };
                faceMeshRegionInput.AddTri3Element(indices);
            }
        }
        #endregion

        #region Variables
        private readonly INominalFace _face;
        private readonly Modeler.IFaceInfo _faceInfo;
        #endregion
    }
}
