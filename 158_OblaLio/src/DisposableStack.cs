using System;
using System.Collections.Generic;

namespace OblaLio
{
    /// <summary>
    /// Disposables pushed one after another and disposed together, the last pushed first, so
    /// that nested changes are undone in reverse order. Null entries are skipped.
    /// </summary>
    public class DisposableStack : Disposable
    {
        private readonly Stack<IDisposable> stack = new Stack<IDisposable>();

        public void Push(params IDisposable[] disposables)
        {
            CheckDisposed();
            foreach (IDisposable disposable in disposables)
                stack.Push(disposable);
        }

        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing)
                {
                    while (stack.Count > 0)
                        Dispose(stack.Pop());
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }
    }
}
