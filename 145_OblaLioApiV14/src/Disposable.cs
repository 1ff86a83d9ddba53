/*
 * Base class that records disposal: the public Dispose and the finalizer both route into the
 * overridable Dispose(bool), which sets the flag that IsDisposed reports and CheckDisposed
 * enforces.
 */
namespace OblaLio.Api.V14 {

  using System;

  [Serializable]
  public abstract class Disposable : IDisposable {
    /// <summary>
    /// Not serialized, so a deserialized copy starts as not disposed.
    /// </summary>
    [NonSerialized]
    private bool disposed;

    #region constructor/destructor

    ~Disposable() {
      // False marks this call as coming from the finalizer rather than from Dispose().
      Dispose(false);
    }

    #endregion // constructor/destructor

    #region properties

    public bool IsDisposed { get { return disposed; } }

    #endregion // properties

    #region methods

    protected void CheckDisposed() {
      if (disposed)
        throw new ObjectDisposedException(GetType().FullName);
    }

    protected virtual void Dispose(bool disposing) {
      // Overrides must call this base version, or the flag stays false and Dispose() will run them
      // again.
      disposed = true;
    }

    //this exists primarily for compatibility with the FxCop tool, otherwise implement Dispose(bool), not this one
    public void Dispose() {
      if (disposed)
        return;
      try {
        Dispose(true);
      } finally {
        // Runs even if Dispose(true) throws, so the finalizer is still suppressed.
        GC.SuppressFinalize(this);
      }
    }

    #endregion // methods

  }

}
