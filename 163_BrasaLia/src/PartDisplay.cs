/*
 * PartDisplay owns the DirectX vertex and index buffers built for one part, kept as a face set and
 * an edge set, along with a mesh status. DisposePartMesh frees every buffer in both sets, drops
 * the arrays and marks the mesh Empty. Dispose only forwards to it, so the part's buffers can be
 * released early and still be disposed later.
 */
using System;
using DxWrapper;
using Preview;
using IPart = OblaLio.IPart;

namespace BrasaLia
{
    /// <summary>
    /// Class defining the display buffer information
    /// of OblaLio objects
    /// </summary>
    public class PartDisplay : IDisposable
    {
        internal readonly IPart part;
        internal int count;
        internal MeshStatus meshStatus;
        internal MeshRenderingSet dxFaces;
        internal MeshRenderingSet dxEdges;

        /// <summary>
        /// Frees the part DX buffers.
        /// </summary>
        public void DisposePartMesh()
        {
            // The status is the only guard, so buffers still attached while meshStatus is zero or
            // lower are left alone.
            if (meshStatus > 0)
            {
                if (this.dxFaces.Vertices != null)
                {
                    foreach (VertexBuffer vertex in this.dxFaces.Vertices)
                        vertex.Dispose();
                    // Nulling the array after disposal means a later call skips this loop instead
                    // of disposing the same buffers twice. The same holds for the three blocks
                    // below.
                    this.dxFaces.Vertices = null;
                }

                if (this.dxFaces.Indices != null)
                {
                    foreach (IndexBuffer index in this.dxFaces.Indices)
                        index.Dispose();
                    this.dxFaces.Indices = null;
                }

                if (this.dxEdges.Vertices != null)
                {
                    foreach (VertexBuffer vertex in this.dxEdges.Vertices)
                        vertex.Dispose();
                    this.dxEdges.Vertices = null;
                }

                if (this.dxEdges.Indices != null)
                {
                    foreach (IndexBuffer index in this.dxEdges.Indices)
                        index.Dispose();
                    this.dxEdges.Indices = null;
                }

                // Resetting the status keeps a repeated call from passing the guard again.
                this.meshStatus = MeshStatus.Empty;
            }
        }

        /// <summary>
        /// Only the part is set; the status and both buffer sets start at their default values.
        /// </summary>
        internal PartDisplay(IPart part)
        {
            this.part = part;
        }

        /// <summary>
        /// Releases all resources used by this <see cref="PartDisplay"/>.
        /// </summary>
        public void Dispose()
        {
            DisposePartMesh();
        }
    }
}
