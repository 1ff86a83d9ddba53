using System;
using System.Runtime.CompilerServices;

namespace DxWrapper {
  public unsafe class ObjReader : IDisposable {
    internal ObjNative* m_ptObj;

    public ObjReader(double lengthFactor) {
      // A 224-byte native block is built in place. If the constructor throws, the finally block
      // frees it.
      ObjNative* ptAlloc = (ObjNative*)Module1.@new(224UL);
      ObjNative* ptObj = null;
      bool constructed = false;
      try {
        if (ptAlloc != null)
          ptObj = Module1.InitializeObject(ptAlloc, lengthFactor);
        constructed = true;
      } finally {
        if (!constructed)
          Module1.delete(ptAlloc, 224UL);
      }
      // This is null if allocation failed, and disposal then does nothing.
      m_ptObj = ptObj;
    }

    ~ObjReader() {
      if (m_ptObj != null) {
        // Dispose(false) still frees native memory, because Dispose ignores the disposing flag.
        Dispose(false);
      }
    }

    void DeleteNative() {
      if (m_ptObj != null) {
        ObjNative* ptObj = m_ptObj;
        Module1.DestroyObject(ptObj);
        Module1.delete(ptObj, 224UL);
        m_ptObj = null;
      }
    }

    protected virtual void Dispose(bool disposing) {
      if (m_ptObj != null)
        DeleteNative();
    }

    #region IDisposable

    public void Dispose() {
      Dispose(true);
      GC.SuppressFinalize(this);
    }

    #endregion

    /// <summary>
    /// Reads the OBJ file at path into the native model, through the native model's text query (Module1's
    /// QueryObjectText, which takes the path's characters and their count). False when nothing could be read.
    /// </summary>
    public bool ReadObj(string path) {
      if (m_ptObj == null || path == null)
        return false;
      fixed (char* ptPath = path)
        return Module1.QueryObjectText(m_ptObj, ptPath, path.Length);
    }

    /// <summary>
    /// The vertices of the model as the facets use them: three a facet, one a corner, in facet order.
    /// </summary>
    public int VertexCount {
      get {
        return m_ptObj == null ? 0 : Module1.ObjVertexCount(m_ptObj);
      }
    }

    public int FacetCount {
      get {
        return m_ptObj == null ? 0 : Module1.ObjFacetCount(m_ptObj);
      }
    }

    /// <summary>
    /// The i-th facet corner (0 to VertexCount - 1): position, normal and texture coordinates.
    /// </summary>
    public Vertex GetVertex(int i) {
      Vertex vertex = new Vertex();
      if (m_ptObj != null)
        Module1.ObjGetVertex(m_ptObj, i, &vertex);
      return vertex;
    }

    [IndexerName("Indices")]
    public int this[int i] {
      get {
        return i;
      }
    }
  }
}
