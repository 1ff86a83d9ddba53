using System.Collections.Generic;
using OblaLio.Api.V23;
using OblaLio.Api.V23.Geometry;
using OblaLio.Api.V23.Modeler;

namespace SyreNor.Utilities
{
    /// <summary>
    /// A mesh body, or one group of its faces, as handed to the BRep creator: the mesh, the body and
    /// face labels, the faces by their index, the transform applied to the body and the design mesh.
    /// </summary>
    internal class MeshBodyInfo
    {
        public MeshBodyInfo(Mesh mesh, SimpleLabel meshLabel, SimpleLabel faceLabel,
            IEnumerable<MeshFaceCollection> faceCollections, Matrix transform, IDesignMesh desMesh)
            : this(mesh, meshLabel, faceLabel, transform, desMesh)
        {
            foreach (MeshFaceCollection faceCollection in faceCollections)
            {
                AddFaces(faceCollection.Faces);
            }
        }

        public MeshBodyInfo(Mesh mesh, SimpleLabel meshLabel, SimpleLabel faceLabel,
            ICollection<MeshFace> faces, Matrix transform, IDesignMesh desMesh)
            : this(mesh, meshLabel, faceLabel, transform, desMesh)
        {
            AddFaces(faces);
        }

        private MeshBodyInfo(Mesh mesh, SimpleLabel meshLabel, SimpleLabel faceLabel, Matrix transform, IDesignMesh desMesh)
        {
            Mesh = mesh;
            MeshLabel = meshLabel;
            FaceLabel = faceLabel;
            Transform = transform;
            DesMesh = desMesh;
            AllMeshFaceIdsToMeshFace = new Dictionary<int, MeshFace>();
        }

        private void AddFaces(IEnumerable<MeshFace> faces)
        {
            foreach (MeshFace face in faces)
            {
                AllMeshFaceIdsToMeshFace[face.Index] = face;
            }
        }

        public Mesh Mesh { get; private set; }

        public SimpleLabel MeshLabel { get; private set; }

        public SimpleLabel FaceLabel { get; private set; }

        /// <summary>
        /// The faces of this body by their index in the mesh.
        /// </summary>
        public Dictionary<int, MeshFace> AllMeshFaceIdsToMeshFace { get; private set; }

        public Matrix Transform { get; private set; }

        public IDesignMesh DesMesh { get; private set; }

        /// <summary>
        /// Whether the mesh is closed (a solid); an open mesh gives a sheet body.
        /// </summary>
        public bool IsClosed
        {
            get { return Mesh.IsClosed; }
        }
    }
}
