/*
 * Base for disposable objects that records whether disposal happened, plus static helpers that
 * dispose a value only when it is non-null or implements IDisposable. Public Dispose calls the
 * virtual Dispose(true) unless the object is already disposed, then stops finalization; the
 * finalizer calls Dispose(false) instead. IsDisposed and CheckDisposed both read the flag that the
 * base Dispose(bool) sets.
 */
using System;
using System.Collections;
using System.ComponentModel;
using OblaLio.Collections;

namespace OblaLio
{
    public abstract class Disposable : IDisposable
    {
        #region Static
        public static void Dispose(IDisposable disposable)
        {
            if (disposable != null)
            {
                disposable.Dispose();
            }
        }
        public static void DisposeIfPossible(object obj)
        {
            IDisposable disposable = obj as IDisposable;
            if (disposable != null)
            {
                disposable.Dispose();
            }
        }
        public static void DisposeIfPossible(IEnumerable inputs)
        {
            if (inputs != null)
            {
                foreach (IDisposable disposable in inputs.Filter<IDisposable>())
                {
                    disposable.Dispose();
                }
            }
        } 
        #endregion

        #region Constructor/Destructor
        ~Disposable()
        {
            Dispose(false);
        } 
        #endregion

        #region Members
        /// <summary>
        /// Checks whether this instance has already been disposed.
        /// </summary>
        [NonSerialized]
        private bool disposed = false;
        #endregion

        #region Properties
        /// <summary>
        /// Gets whether this instance has already been disposed.
        /// </summary>
        [Browsable(false)]
        public bool IsDisposed
        {
            get
            {
                return disposed;
            }
        } 
        #endregion

        #region Methods
        protected void CheckDisposed()
        {
            if (disposed)
            {
                throw new ObjectDisposedException(GetType().Name);
            }
        }
        #endregion

        #region Virtuals
        /// <summary>
        /// Overrides must call this base method, or the flag stays false, CheckDisposed never
        /// throws and a second public Dispose runs cleanup again; disposing is true from Dispose()
        /// and false from the finalizer.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            disposed = true;
        }
        #endregion

        #region IDisposable Members
        public void Dispose()
        {
            if (disposed)
            {
                return;
            }
            // The finally block stops finalization even when an override throws.
            try
            {
                Dispose(true);
            }
            finally
            {
                GC.SuppressFinalize(this);
            }
        }
        #endregion
    }
}
