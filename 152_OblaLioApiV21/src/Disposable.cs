/*
 * Base for the dispose pattern: Dispose() runs the virtual Dispose(true) once and cancels
 * finalization, the finalizer runs Dispose(false), and CheckDisposed rejects later use.
 */
using System;
using System.Diagnostics.CodeAnalysis;
namespace OblaLio.Api.V21
{
	[Serializable]
	public abstract class Disposable : IDisposable
	{
		[NonSerialized]
		private bool disposed;
		~Disposable()
		{
			this.Dispose(false);
		}
		public bool IsDisposed
		{
			get
			{
				return this.disposed;
			}
		}
		protected void CheckDisposed()
		{
			if (this.disposed)
			{
				throw new ObjectDisposedException(base.GetType().FullName);
			}
		}
		/// <summary>
		/// Overrides must call this base, or disposed stays false and Dispose() runs again.
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
			this.disposed = true;
		}
		public void Dispose()
		{
			if (this.disposed)
			{
				return;
			}
			try
			{
				this.Dispose(true);
			}
			finally
			{
				// Runs even if Dispose(true) throws.
				GC.SuppressFinalize(this);
			}
		}
	}
}
