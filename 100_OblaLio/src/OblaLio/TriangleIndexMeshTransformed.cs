using System;
using System.Diagnostics.CodeAnalysis;
using OblaLio.Geometry;

namespace OblaLio
{
    public class TriangleIndexMeshTransformed : ConnectedMesh
    {
        /// <summary>
        /// The transformation from "master space" coordinates, in which the vertex positions are stored, to world coordinates
        /// </summary>
        public readonly Matrix TransformFromMasterSpace;

        /// <summary>
        /// A view of the master's native mesh (not copied, and not freed by this view's Dispose) placed
        /// in world space by transform; its box is the master-space box through the transform.
        /// </summary>
        internal unsafe TriangleIndexMeshTransformed(ConnectedMeshInternal* meshInternal, Matrix transform)
        {
            m_ptMesh = meshInternal;
            TransformFromMasterSpace = transform;
        }

        public override Box FacetBodyBoundingBox()
        {
            return TransformFromMasterSpace * BoundingBox;
        }

        /// <summary>
        /// Writing is not supported for this mesh type, so serializing it throws
        /// NotSupportedException.
        /// </summary>
        public override void Write(BinaryStreamWriter binWriter) {
            throw new NotSupportedException();
        }

        protected override unsafe void Dispose(bool disposing)
        {
            try
            {
                // The native mesh pointer is zeroed before the base class disposes, and the
                // finally block ensures base cleanup runs even if the reset throws.
                m_ptMesh = null;
            }
            finally
            {
                base.Dispose(disposing);
            }
        }


        /// <summary> Class to facilitate access to normals in ConnectedMesh without extra copying </summary>
        public class VerticesNormalsTransformed : ConnectedMesh.VerticesNormals
        {
            /// <summary>
            /// Hides the base Count, so code that reads through the base type sees the base field
            /// and not this one.
            /// </summary>
            public readonly new int Count;

            /// <summary>
            /// Hides the base transform; which field is read depends on the static type used to
            /// reach it.
            /// </summary>
            internal new Matrix m_transform;

            internal unsafe VerticesNormalsTransformed(int count, TriangleVertex* ptData, Matrix transform)
                : base(count, ptData)
            {
                Count = count;
                m_transform = transform;
            }
        }

        /// <summary> Class to facilitate access to vertex positions in ConnectedMesh without extra copying </summary>
        public class VerticesPositionsTransformed : ConnectedMesh.VerticesPositions
        {
            /// <summary>
            /// Hides the base transform the same way as in the normals view.
            /// </summary>
            internal new Matrix m_transform;

            internal unsafe VerticesPositionsTransformed(int count, MeshPosition* ptData, Matrix transform)
                : base(count, ptData)
            {
                m_transform = transform;
            }
        }
    }
}
