/*
 * Keeps a face's faceting as four native blocks (facet indices, facet vertices, edge indices, edge
 * ranges) reached through raw byte pointers, plus a float bounding box. Each block starts with an
 * int header: its low 30 bits give the element count, and bit 30 of the vertex block's header
 * marks the UVs as ready. D3DHelper reads the element pointer at offset 8 and tests bit 31 for
 * 32-bit indices. The nested classes give indexed access to such arrays, the Short ones through a
 * direct element pointer and the Int ones through a pointer to it. Dispose, Destroy, Destruct and
 * ClearInternal all release the blocks through the same four Clear calls.
 */
using System;
using System.Diagnostics;
using OblaLio;
using System.Runtime.InteropServices;
using OblaLio.Geometry;
using OblaLio.Modeler;

namespace OblaLio {
  public partial class FaceInfoInternal : IFaceInfo {
    public DxWrapper.MeshRenderingRun[] FaceRendering;

    unsafe internal byte* m_ptFacetsIndices = null;
    unsafe internal byte* m_ptFacetsVertices = null;
    unsafe internal byte* m_ptEdgesIndices = null;
    unsafe internal byte* m_ptEdgesRanges = null;
    /// <summary>
    /// Kept as floats, so SetMeshBox narrows the box's doubles and MeshBox widens them back.
    /// </summary>
    internal float minX, minY, minZ, maxX, maxY, maxZ; // mesh box

    internal class FacetsIndicesShort : FacetsIndices {
      unsafe internal ushort* m_ptData = null;
      internal FacetsIndicesShort(int count) : base(count) { }
      /// <summary>
      /// The setter casts to ushort, so a value above 65535 wraps.
      /// </summary>
      public override unsafe int this[int i] { get { return m_ptData[i]; } set { m_ptData[i] = (ushort)value; } }
    }
    internal class FacetsIndicesInt : FacetsIndices {
      /// <summary>
      /// Read through two levels: the stored pointer yields the array pointer, which is then
      /// indexed, so each access sees whatever array the inner pointer currently holds.
      /// </summary>
      unsafe internal int** m_ptData = null;
      internal FacetsIndicesInt(int count) : base(count) { }
      public override unsafe int this[int i] { get { return (*m_ptData)[i]; } set { (*m_ptData)[i] = value; } }
    }
    internal class FacetsVerticesShort : FacetsVertices {
      unsafe internal FaceVertex* m_ptData = null;
      internal FacetsVerticesShort(int count) : base(count) { }
      public override unsafe FaceVertex this[int i] { get { return m_ptData[i]; } set { m_ptData[i] = value; } }
    }
    internal class FacetsVerticesInt : FacetsVertices {
      unsafe internal FaceVertex** m_ptData = null;
      internal FacetsVerticesInt(int count) : base(count) { }
      public override unsafe FaceVertex this[int i] { get { return (*m_ptData)[i]; } set { (*m_ptData)[i] = value; } }
    }
    internal class EdgesIndicesShort : EdgesIndices {
      unsafe internal ushort* m_ptData = null;
      internal EdgesIndicesShort(int count) : base(count) { }
      public override unsafe int this[int i] { get { return m_ptData[i]; } set { m_ptData[i] = (ushort)value; } }
    }
    internal class EdgesIndicesInt : EdgesIndices {
      unsafe internal int** m_ptData = null;
      internal EdgesIndicesInt(int count) : base(count) { }
      public override unsafe int this[int i] { get { return (*m_ptData)[i]; } set { (*m_ptData)[i] = value; } }
    }
    internal class EdgesRangesShort : EdgesRanges {
      unsafe internal EdgeRange* m_ptData = null;
      internal EdgesRangesShort(int count) : base(count) { }
      public override unsafe EdgeRange this[int i] { get { return m_ptData[i]; } set { m_ptData[i] = value; } }
    }
    internal class EdgesRangesInt : EdgesRanges {
      unsafe internal EdgeRange** m_ptData = null;
      internal EdgesRangesInt(int count) : base(count) { }
      public override unsafe EdgeRange this[int i] { get { return (*m_ptData)[i]; } set { (*m_ptData)[i] = value; } }
    }

    /// <summary>
    /// The mask (1 &lt;&lt; 30) - 1 keeps the low 30 bits, so a header of 0x40000005 gives a count
    /// of 5. A null block counts as 0.
    /// </summary>
    public virtual unsafe int FacetsIndicesCount { get { return m_ptFacetsIndices == null ? 0 : ((int*)m_ptFacetsIndices)[0] & (1 << 30) - 1; } }
    public virtual unsafe int FacetsVerticesCount { get { return m_ptFacetsVertices == null ? 0 : ((int*)m_ptFacetsVertices)[0] & (1 << 30) - 1; } }
    public virtual unsafe int EdgesIndicesCount { get { return m_ptEdgesIndices == null ? 0 : ((int*)m_ptEdgesIndices)[0] & (1 << 30) - 1; } }
    public virtual unsafe int EdgesRangesCount { get { return m_ptEdgesRanges == null ? 0 : ((int*)m_ptEdgesRanges)[0] & (1 << 30) - 1; } }

    public unsafe bool IsUVReady {
      // With no vertex block the UVs count as ready; otherwise bit 30 of the header decides.
      [return: MarshalAs(UnmanagedType.U1)]
      get { return m_ptFacetsVertices == null ? true : (((int*)m_ptFacetsVertices)[0] >> 30 & 1) != 0; }
      // The setter can only set the flag. It asserts that value is true, never clears bit 30, and
      // does nothing without a vertex block.
      [param: MarshalAs(UnmanagedType.U1)]
      set { if (m_ptFacetsVertices != null) { Debug.Assert(value, "value != true"); ((int*)m_ptFacetsVertices)[0] |= 1 << 30; } }
    }

    public unsafe FaceInfoInternal() {
      // The pointer fields are initialised to null, so this holds for every new instance.
      Debug.Assert(m_ptFacetsIndices == null && m_ptFacetsVertices == null && m_ptEdgesIndices == null && m_ptEdgesRanges == null, "neverok");
    }

    private void Destroy() {
      ClearFacetsIndices();
      ClearFacetsVertices();
      ClearEdgesIndices();
      ClearEdgesRanges();
    }

    private void Destruct() {
      ClearFacetsIndices();
      ClearFacetsVertices();
      ClearEdgesIndices();
      ClearEdgesRanges();
    }

    public void ClearInternal() {
      ClearFacetsIndices();
      ClearFacetsVertices();
      ClearEdgesIndices();
      ClearEdgesRanges();
    }

    public virtual unsafe Box MeshBox {
      get {
        // No vertex block means no box, whatever the float fields hold.
        return m_ptFacetsVertices == null ? Box.Empty : new Box(
          (double)minX, (double)minY, (double)minZ, (double)maxX, (double)maxY, (double)maxZ);
      }
    }

    public void SetMeshBox(ref Box box) {
      minX = (float)box.Min.X;
      minY = (float)box.Min.Y;
      minZ = (float)box.Min.Z;
      maxX = (float)box.Max.X;
      maxY = (float)box.Max.Y;
      maxZ = (float)box.Max.Z;
    }
    [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
    protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool A_0) {
      // Both branches do the same work, so the disposing flag changes nothing.
      if (A_0) {
        ClearFacetsIndices();
        ClearFacetsVertices();
        ClearEdgesIndices();
        ClearEdgesRanges();
      } else {
        ClearFacetsIndices();
        ClearFacetsVertices();
        ClearEdgesIndices();
        ClearEdgesRanges();
      }
    }

    public void Dispose() {
      Dispose(true);
      System.GC.SuppressFinalize(this);
    }
  }

  public class FaceInfo : FaceInfoInternal {
    public ObjectId Id;
    public ObjectId updateState;

    public new void Clear() {
      ClearFacetsIndices();
      ClearFacetsVertices();
      ClearEdgesIndices();
      ClearEdgesRanges();
    }

    public new FaceInfo Clone() {
      // MemberwiseClone copies the pointer fields as they are, so the clone starts out referring
      // to the same native blocks. CloneInternal is then given false here and true in
      // CloneAndCopyModifiableArrays.
      FaceInfo clone = (FaceInfo)this.MemberwiseClone();
      clone.CloneInternal(false);
      return clone;
    }

    public new FaceInfo CloneAndCopyModifiableArrays() {
      FaceInfo clone = (FaceInfo)this.MemberwiseClone();
      clone.CloneInternal(true);
      return clone;
    }
  }
}
