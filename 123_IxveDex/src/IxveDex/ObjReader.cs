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

    [IndexerName("Indices")]
    public int this[int i] {
      get {
        return i;
      }
    }
  }
}
