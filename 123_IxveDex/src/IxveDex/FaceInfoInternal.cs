/*
 * Holds a face's mesh data as four native blocks: facet indices, facet vertices, edge indices and
 * edge ranges. Each block starts with a 32-bit header whose low 30 bits give its element count.
 * Bit 30 of the facet-vertices header marks the UV data as ready, and the min/max fields give the
 * mesh's bounding box once vertices exist. Both dispose paths and ClearInternal make the same four
 * Clear calls in the same order.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace DxWrapper
{
    public partial class FaceInfoInternal : IDisposable
    {
        public MeshRenderingRun[] FaceRendering;
        internal float minX, minY, minZ;
        internal float maxX, maxY, maxZ;

        /// <summary>
        /// Each pointer is null until its block exists; every count and flag property tests for
        /// null first and answers 0, true or Box.Empty instead of reading memory.
        /// </summary>
        internal unsafe byte* m_ptFacetsIndices;
        internal unsafe byte* m_ptFacetsVertices;
        internal unsafe byte* m_ptEdgesIndices;
        internal unsafe byte* m_ptEdgesRanges;

        public unsafe FaceInfoInternal()
        {
            m_ptFacetsIndices = null;
            m_ptFacetsVertices = null;
            m_ptEdgesIndices = null;
            m_ptEdgesRanges = null;
        }

        private void DisposeManaged()
        {
            ClearFacetsIndices();
            ClearFacetsVertices();
            ClearEdgesIndices();
            ClearEdgesRanges();
        }

        private void DisposeUnmanaged()
        {
            ClearFacetsIndices();
            ClearFacetsVertices();
            ClearEdgesIndices();
            ClearEdgesRanges();
        }

        public unsafe int FacetsIndicesCount
        {
            get
            {
                // Masking with 0x3FFFFFFF keeps the low 30 bits, so a header of 0x40000005 reads
                // as 5 elements, with the top two bits left for flags.
                return m_ptFacetsIndices != null ? (int)(*(uint*)m_ptFacetsIndices & 0x3FFFFFFFu) : 0;
            }
        }

        public unsafe int FacetsVerticesCount
        {
            get
            {
                return m_ptFacetsVertices != null ? (int)(*(uint*)m_ptFacetsVertices & 0x3FFFFFFFu) : 0;
            }
        }

        public unsafe int EdgesIndicesCount
        {
            get
            {
                return m_ptEdgesIndices != null ? (int)(*(uint*)m_ptEdgesIndices & 0x3FFFFFFFu) : 0;
            }
        }

        public unsafe int EdgesRangesCount
        {
            get
            {
                return m_ptEdgesRanges != null ? (int)(*(uint*)m_ptEdgesRanges & 0x3FFFFFFFu) : 0;
            }
        }

        public unsafe bool IsUVReady
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                // With no vertices block the answer is true; otherwise bit 30 is tested, e.g.
                // header 0x40000005 shifted right by 30 gives 1, so true.
                return m_ptFacetsVertices == null || (*(uint*)m_ptFacetsVertices >> 30 & 1u) != 0u;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                // Setting ORs in bit 30 and leaves the 30-bit count untouched; without a vertices
                // block the call does nothing.
                if (m_ptFacetsVertices != null)
                    *(uint*)m_ptFacetsVertices |= 0x40000000u;
            }
        }

        public void ClearInternal()
        {
            ClearFacetsIndices();
            ClearFacetsVertices();
            ClearEdgesIndices();
            ClearEdgesRanges();
        }

        public unsafe Box MeshBox
        {
            get
            {
                // The bounds are reported only when a vertices block exists, since the min and max
                // fields alone carry no sign of having been set.
                if (m_ptFacetsVertices == null)
                    return Box.Empty;
                return new Box(minX, minY, minZ, maxX, maxY, maxZ);
            }
        }

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool A_0)
        {
            // The disposing and non-disposing paths differ only in which helper runs, and both
            // helpers make the same four clear calls.
            if (A_0)
            {
                DisposeManaged();
                return;
            }
            DisposeUnmanaged();
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        internal class EdgesIndicesInt : EdgesIndices
        {
            internal unsafe int** m_ptData;
        }

        internal class EdgesIndicesShort : EdgesIndices
        {
            internal unsafe ushort* m_ptData;
        }

        internal class EdgesRangesInt : EdgesRanges
        {
            internal unsafe EdgeRange** m_ptData;
        }

        internal class EdgesRangesShort : EdgesRanges
        {
            internal unsafe EdgeRange* m_ptData;
        }

        internal class FacetsIndicesInt : FacetsIndices
        {
            internal unsafe int** m_ptData;
        }

        internal class FacetsIndicesShort : FacetsIndices
        {
            internal unsafe ushort* m_ptData;
        }

        internal class FacetsVerticesInt : FacetsVertices
        {
            internal unsafe Vertex** m_ptData;
        }

        internal class FacetsVerticesShort : FacetsVertices
        {
            internal unsafe Vertex* m_ptData;
        }
    }
}
