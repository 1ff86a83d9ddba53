/*
 * Base class that gives subclasses a dispose pattern which records disposal, so that members can
 * throw ObjectDisposedException once disposed.
 */
using System;
namespace OblaLio.Api.V23 {
	[Serializable]
	public abstract class Disposable : IDisposable {
		[NonSerialized]
		private bool disposed;
		~Disposable() {
			this.Dispose(false);
		}
		public bool IsDisposed {
			get {
				return this.disposed;
			}
		}
		protected void CheckDisposed() {
			if (this.disposed) {
				throw new ObjectDisposedException(base.GetType().FullName);
			}
		}
		protected virtual void Dispose(bool disposing) {
			this.disposed = true;
		}
		public void Dispose() {
			// Repeat calls return early, so Dispose(true) runs at most once from here.
			if (this.disposed) {
				return;
			}
			try {
				this.Dispose(true);
			} finally {
				// The finalizer is suppressed even if an override throws.
				GC.SuppressFinalize(this);
			}
		}
	}
}
