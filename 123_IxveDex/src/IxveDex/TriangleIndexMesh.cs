using System;

namespace DxWrapper
{
    public unsafe partial class TriangleIndexMesh : IDisposable
    {
        /// <summary>
        /// Owned by this wrapper and freed as a 104-byte block. It may be null, and disposal then
        /// does nothing.
        /// </summary>
        internal ConnectedMeshInternal* m_ptMesh;

        #region IDisposable

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// The finalizer and Dispose share the same null-checked release, so the native mesh is
        /// freed at most once.
        /// </summary>
        ~TriangleIndexMesh()
        {
            DeleteInternalMesh();
        }

        protected virtual void Dispose(bool disposing)
        {
            DeleteInternalMesh();
        }

        #endregion

        void DeleteInternalMesh()
        {
            if (m_ptMesh != null)
            {
                ConnectedMeshInternal* ptMesh = m_ptMesh;
                Module1.DestroyConnectedMeshMembers(ptMesh);
                Module1.delete(ptMesh, 104UL);
                // Nulling the field makes any later release call a no-op.
                m_ptMesh = null;
            }
        }

        /// <summary>
        /// Each access builds a new view holding the raw mesh pointer. Views are not valid once the
        /// mesh is disposed.
        /// </summary>
        public FaceList Faces { get { return new FaceList(m_ptMesh); } }
        public EdgeList Edges { get { return new EdgeList(m_ptMesh); } }
        public VertexList Vertices { get { return new VertexList(m_ptMesh); } }

        /// <summary>
        /// These read-only views cover Count items starting at m_ptData. They never free that
        /// memory.
        /// </summary>
        public class VerticesPositions
        {
            internal VerticesPositions(int count, Position* ptData)
            {
                Count = count;
                m_ptData = ptData;
            }

            public readonly int Count;
            internal Position* m_ptData;
        }

        public class VerticesNormals
        {
            internal VerticesNormals(int count, TriangleVertex* ptData)
            {
                Count = count;
                m_ptData = ptData;
            }

            public readonly int Count;
            internal TriangleVertex* m_ptData;
        }

        public class VerticesAngles
        {
            internal VerticesAngles(int count, TriangleVertex* ptData)
            {
                Count = count;
                m_ptData = ptData;
            }

            public readonly int Count;
            internal TriangleVertex* m_ptData;
        }

        public partial class EdgeList
        {
            public readonly int Count;
            internal ConnectedMeshInternal* m_ptMesh;

            /// <summary>
            /// A view of the mesh's list. The connected mesh's native layout is opaque here (100), so no count is
            /// read from it: Count stays 0.
            /// </summary>
            internal EdgeList(ConnectedMeshInternal* mesh)
            {
                m_ptMesh = mesh;
            }
        }

        public partial class FaceList
        {
            public readonly int Count;
            internal ConnectedMeshInternal* m_ptMesh;

            /// <summary>
            /// A view of the mesh's list. The connected mesh's native layout is opaque here (100), so no count is
            /// read from it: Count stays 0.
            /// </summary>
            internal FaceList(ConnectedMeshInternal* mesh)
            {
                m_ptMesh = mesh;
            }
        }

        public partial class VertexList
        {
            public readonly int Count;
            internal ConnectedMeshInternal* m_ptMesh;

            /// <summary>
            /// A view of the mesh's list. The connected mesh's native layout is opaque here (100), so no count is
            /// read from it: Count stays 0.
            /// </summary>
            internal VertexList(ConnectedMeshInternal* mesh)
            {
                m_ptMesh = mesh;
            }
        }

        /// <summary>
        /// Exposes the raw pointer without passing ownership. It reads as zero after disposal.
        /// </summary>
        public System.IntPtr MeshInternal
        {
            get
            {
                return new System.IntPtr(m_ptMesh);
            }
        }

        internal TriangleIndexMesh(ConnectedMeshInternal* meshInternal)
        {
            m_ptMesh = meshInternal;
        }

        /// <summary>
        /// Starts with no native mesh, so disposing it does nothing.
        /// </summary>
        internal TriangleIndexMesh()
        {
            m_ptMesh = null;
        }
    }
}
