using System;
using System.Runtime.InteropServices;
using OblaLio.Modeler;

namespace OblaLio {
  /// <summary>
  /// The native blocks of a face mesh (the piece of FaceInfoInternal that FaceInfo.cs leaves out). A block is one
  /// allocation of process memory: a 32-bit header (count in the low 30 bits, bit 30 the UV-ready flag, bit 31 set
  /// for a long block), 4 bytes of padding, the pointer to the elements at offset 8 and the elements from offset 16.
  /// The Short views take that pointer, the Int views take its address (the pointer to pointers FaceInfo.cs names).
  /// Indices are 16-bit when every index fits (at most 65536 vertices), 32-bit otherwise; vertex and range blocks are
  /// long when their count does not fit 16 bits.
  /// </summary>
  public partial class FaceInfoInternal {
    const uint LongBlock = 0x80000000u;
    const int DataOffset = 16;

    ~FaceInfoInternal() {
      Dispose(false);
    }

    static unsafe byte* AllocateBlock(int count, int elementSize, bool isLong) {
      byte* block = (byte*)Marshal.AllocHGlobal((IntPtr)(DataOffset + (long)count * elementSize));
      *(uint*)block = (uint)count | (isLong ? LongBlock : 0u);
      *(byte**)(block + 8) = block + DataOffset;
      return block;
    }

    static unsafe byte* CopyBlock(byte* block, int elementSize) {
      if (block == null)
        return null;
      int count = (int)(*(uint*)block & 0x3FFFFFFFu);
      byte* copy = AllocateBlock(count, elementSize, false);
      Buffer.MemoryCopy(block, copy, 4, 4);
      Buffer.MemoryCopy(block + DataOffset, copy + DataOffset, (long)count * elementSize, (long)count * elementSize);
      return copy;
    }

    static unsafe void FreeBlock(ref byte* block) {
      if (block != null) {
        Marshal.FreeHGlobal((IntPtr)block);
        block = null;
      }
    }

    static unsafe bool IsLong(byte* block) {
      return (*(uint*)block & LongBlock) != 0;
    }

    public unsafe void CreateFacetsIndices(int count, int vertexCount) {
      ClearFacetsIndices();
      m_ptFacetsIndices = AllocateBlock(count, vertexCount > 0x10000 ? sizeof(int) : sizeof(ushort), vertexCount > 0x10000);
    }

    public unsafe void CreateFacetsVertices(int count) {
      ClearFacetsVertices();
      m_ptFacetsVertices = AllocateBlock(count, sizeof(FaceVertex), count > 0xFFFF);
    }

    public unsafe void CreateEdgesIndices(int count, int vertexCount) {
      ClearEdgesIndices();
      m_ptEdgesIndices = AllocateBlock(count, vertexCount > 0x10000 ? sizeof(int) : sizeof(ushort), vertexCount > 0x10000);
    }

    public unsafe void CreateEdgesRanges(int count) {
      ClearEdgesRanges();
      m_ptEdgesRanges = AllocateBlock(count, sizeof(EdgeRange), count > 0xFFFF);
    }

    public unsafe void ClearFacetsIndices() {
      FreeBlock(ref m_ptFacetsIndices);
    }

    public unsafe void ClearFacetsVertices() {
      FreeBlock(ref m_ptFacetsVertices);
    }

    public unsafe void ClearEdgesIndices() {
      FreeBlock(ref m_ptEdgesIndices);
    }

    public unsafe void ClearEdgesRanges() {
      FreeBlock(ref m_ptEdgesRanges);
    }

    /// <summary>
    /// A view of the block; null while the block is absent.
    /// </summary>
    public virtual unsafe FacetsIndices GetFacetsIndices() {
      if (m_ptFacetsIndices == null)
        return null;
      if (IsLong(m_ptFacetsIndices))
        return new FacetsIndicesInt(FacetsIndicesCount) { m_ptData = (int**)(m_ptFacetsIndices + 8) };
      return new FacetsIndicesShort(FacetsIndicesCount) { m_ptData = *(ushort**)(m_ptFacetsIndices + 8) };
    }

    public virtual unsafe FacetsVertices GetFacetsVertices() {
      if (m_ptFacetsVertices == null)
        return null;
      if (IsLong(m_ptFacetsVertices))
        return new FacetsVerticesInt(FacetsVerticesCount) { m_ptData = (FaceVertex**)(m_ptFacetsVertices + 8) };
      return new FacetsVerticesShort(FacetsVerticesCount) { m_ptData = *(FaceVertex**)(m_ptFacetsVertices + 8) };
    }

    public virtual unsafe EdgesIndices GetEdgesIndices() {
      if (m_ptEdgesIndices == null)
        return null;
      if (IsLong(m_ptEdgesIndices))
        return new EdgesIndicesInt(EdgesIndicesCount) { m_ptData = (int**)(m_ptEdgesIndices + 8) };
      return new EdgesIndicesShort(EdgesIndicesCount) { m_ptData = *(ushort**)(m_ptEdgesIndices + 8) };
    }

    public virtual unsafe EdgesRanges GetEdgesRanges() {
      if (m_ptEdgesRanges == null)
        return null;
      if (IsLong(m_ptEdgesRanges))
        return new EdgesRangesInt(EdgesRangesCount) { m_ptData = (EdgeRange**)(m_ptEdgesRanges + 8) };
      return new EdgesRangesShort(EdgesRangesCount) { m_ptData = *(EdgeRange**)(m_ptEdgesRanges + 8) };
    }

    /// <summary>
    /// Whether the vertex block is shared with another face info (so that it must be copied before it is changed in
    /// place). Every face info owns its blocks (CloneInternal copies them), so none is shared.
    /// </summary>
    public bool IsShared {
      get { return false; }
    }

    /// <summary>
    /// Run on a memberwise clone, which still shares this object's blocks: each block is copied, so that the clone
    /// and the original free their own. No block is shared, so copyModifiableArrays copies the same blocks.
    /// </summary>
    protected unsafe void CloneInternal(bool copyModifiableArrays) {
      bool indicesLong = m_ptFacetsIndices != null && IsLong(m_ptFacetsIndices);
      bool edgesLong = m_ptEdgesIndices != null && IsLong(m_ptEdgesIndices);
      m_ptFacetsIndices = CopyBlock(m_ptFacetsIndices, indicesLong ? sizeof(int) : sizeof(ushort));
      m_ptFacetsVertices = CopyBlock(m_ptFacetsVertices, sizeof(FaceVertex));
      m_ptEdgesIndices = CopyBlock(m_ptEdgesIndices, edgesLong ? sizeof(int) : sizeof(ushort));
      m_ptEdgesRanges = CopyBlock(m_ptEdgesRanges, sizeof(EdgeRange));
    }
  }
}
