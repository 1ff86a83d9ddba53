using System;
using System.Collections.Generic;

namespace OblaLio
{
    /// <summary>
    /// Disposables gathered for one using block and disposed together when it ends, the last
    /// added first. One taken out again with <see cref="Remove"/> is kept (it is handed on) and is
    /// not disposed here. Null entries are skipped.
    /// </summary>
    public class UsingMany : Disposable
    {
        private readonly List<IDisposable> items = new List<IDisposable>();

        public void Add(IDisposable disposable)
        {
            CheckDisposed();
            items.Add(disposable);
        }

        /// <summary>
        /// Takes the disposable out, so it is not disposed with the others; false when it was not
        /// held.
        /// </summary>
        public bool Remove(IDisposable disposable)
        {
            CheckDisposed();
            return items.Remove(disposable);
        }

        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing)
                {
                    for (int i = items.Count - 1; i >= 0; i--)
                        Dispose(items[i]);
                    items.Clear();
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }
    }
}
