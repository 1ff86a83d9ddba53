/*
 * Builds the mesh region input for one body. The constructor resolves the body definition (its
 * own, or else its master's), the raw-form template and the per-face faceting info.
 * CreateMeshRegionInput tags the region with the master body id, an identity transform and the
 * body count as pre-allocation size. It then adds a face region for each face and an edge region
 * for each edge. Because each helper appends to the shared evaluations list, a body's faces
 * receive lower reference ids than its edges.
 */
using System.Collections.Generic;
using System.Linq;
using Melmedex.Common.Interop.AnsCoreObjects;
using Melmedex.Common.Interop.ProximityDetection;
using OblaLio;
using Modeler = OblaLio.Modeler;

namespace OblaLios
{
    internal class MeshRegionInputHelper
    {
        #region Constructor and Public Methods
        public MeshRegionInputHelper(INominalBody body, int nBodies)
        {
            // A null body or definition returns early and leaves the fields null.
            // CreateMeshRegionInput needs both to be set.
            if (body == null) return;

            _body = body;
            _bodyDef = body.Definition ?? Occurrence.GetMaster(body).Definition;
            if (_bodyDef == null) return;

            _template = _bodyDef.RawFormTemplate;
            _numBodies = nBodies;

            //faceting info
            _faceRendering = ((NominalBodyDef)_bodyDef).GetBodyFaceting().PerFaceInfo;
        }

        //It is assumed that all Faces ans Edges for the root body definition are requested to be meshed
        public MeshRegionInput CreateMeshRegionInput(IList<IEvaluation> allEvaluations)
        {
            var meshRegionInput = new MeshRegionInput
            {
                RegionReference = GetPersistentId(),
                PreAllocationSize = (uint)_numBodies,
                AnsTransform = GetTransformation()
            };

            foreach (var face in _body.Faces)
                meshRegionInput.AddFaceMeshRegionInput(GetFaceMeshInput(face, meshRegionInput, allEvaluations));

            foreach (var edge in _body.Edges)
                meshRegionInput.AddEdgeMeshRegionInput(GetEdgeMeshInput(edge, meshRegionInput, allEvaluations));

            return meshRegionInput;
        }
        #endregion

        #region Private methods
        internal uint GetPersistentId()
        {
            //Assuming there is no instancing for the body
            return (uint)(_body == null ? 0 : Occurrence.GetMaster(_body).Id.Value);
        }

        //Transformation matrix of the body
        internal IAnsTransform GetTransformation()
        {
            //Assumption : DX always sends the transformation to the root body definition since the instancing is not supported yet
            var transform = new AnsTransform();
            // Fills a 4x4 identity with ones on the diagonal and zeros elsewhere, so the faceting
            // coordinates are passed on unchanged.
            for (var i = 0; i < 4; i++)
            {
                for (var j = 0; j < 4; j++)
                {
                    transform.set_At(i, j, i == j ? 1.0 : 0.0);
                }
            }
            return transform;
        }

        internal IEdgeMeshRegionInput GetEdgeMeshInput(INominalEdge nomEdge,
            MeshRegionInput meshRegionInput, IList<IEvaluation> allEvaluations)
        {
            //edgeRef should correspond to the index of MasterEdge
            var edgeRef = Occurrence.GetMaster(nomEdge);
            // Resolves the master edge to its modeler edge, then takes the faceting of the edge's
            // first adjacent face. The polyline comes from that face alone. First throws if the
            // edge has no faces, and the dictionary indexer throws KeyNotFoundException if that
            // face has no faceting info.
            var edge = _template.GetModelerEdge(edgeRef.Id);
            var face = edge.Faces.First();
            var edgeMeshInputHelper = new EdgeMeshInputHelper(edgeRef, edge, _faceRendering[face]);

            return edgeMeshInputHelper.CreateEdgeMeshRegionInput(meshRegionInput, allEvaluations);
        }

        internal IFaceMeshRegionInput GetFaceMeshInput(INominalFace nomFace,
            MeshRegionInput meshRegionInput, IList<IEvaluation> allEvaluations)
        {
            var faceRef = Occurrence.GetMaster(nomFace);
            var face = _template.GetModelerFace(faceRef.Id);
            // The modeler face is looked up through the master's id, but the face passed in is the
            // one registered in the evaluations list.
            var helper = new FaceMeshInputHelper(nomFace, _faceRendering[face]);

            return helper.CreateFaceMeshRegionInput(meshRegionInput, allEvaluations);
        }

        public void GetPreAllocationSize(out int preAllocationSize)
        {
            // Returns the body count passed to the constructor.
            preAllocationSize = _numBodies;
        }
        #endregion

        #region Variables
        private readonly INominalBody _body;
        private readonly INominalBodyDef _bodyDef;
        private readonly IRawFormTemplate _template;
        private readonly int _numBodies;

        readonly IDictionary<Modeler.IFace, Modeler.IFaceInfo> _faceRendering;
        #endregion
    }
}
