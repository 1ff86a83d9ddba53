using System;

namespace OblaLio
{
    /// <summary>
    /// Standard base class for <see cref="IDisposable"/> objects including an event
    /// which is fired once the object has been disposed. For inheritance-based classes
    /// only.
    /// </summary>
    public abstract class DisposableWithNotify : Disposable, INotifyDisposed
    {
        /// <summary>
        /// Handlers run before the base sets the flag, so IsDisposed is still false inside them.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            try
            {
                // Only explicit disposal raises Disposed; the finalizer passes false and skips
                // handlers.
                if (disposing)
                {
                    OnDisposed(EventArgs.Empty);
                }
            }
            finally
            {
                // In finally so the flag is set even if a handler throws.
                base.Dispose(disposing);
            }
        }

        #region Events
        /// <summary>
        /// Invokes handlers after this object has been disposed. This happens directly before the base behavior.
        /// </summary>
        public event EventHandler Disposed;

        protected virtual void OnDisposed(EventArgs e)
        {
            if (Disposed != null)
            {
                Disposed(this, e);
            }
        } 
        #endregion
    }
}
