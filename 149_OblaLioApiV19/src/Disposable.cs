using System;

namespace OblaLio.Api.V19
{
	/// <summary>
	/// Base class for classes that need to be explicitly disposed.
	/// </summary>
	[Serializable]
	public abstract class Disposable : IDisposable
	{
		/// <summary>
		/// Not serialized, so a deserialized instance always starts as not disposed.
		/// </summary>
		[NonSerialized]
		bool disposed = false;

		/// <summary>
		/// Disposes the instance.
		/// </summary>
		~Disposable()
		{
			Dispose(false);
		}

		/// <summary>
		/// Returns <see langword="true" /> if <see cref="M:Dispose"/> has been called, and <see langword="false" /> otherwise.
		/// </summary>
		public bool IsDisposed
		{
			get
			{
				return disposed;
			}
		}

		/// <summary>
		/// Throws an <see cref="ObjectDisposedException"/> if this object's <see cref="M:Dispose"/> method has been invoked.
		/// </summary>
		protected void CheckDisposed()
		{
			if (disposed)
				throw new ObjectDisposedException(GetType().FullName);
		}

		/// <summary>
		/// Disposes of any remaining resources owned by this object.
		/// </summary>
		/// <param name="disposing"><see langword="true"/> if <see cref="Dispose()"/> is being called, and <see langword="false" /> otherwise.</param>
		protected virtual void Dispose(bool disposing)
		{
			// Overrides must call this base method, or IsDisposed and CheckDisposed never see the
			// disposal.
			disposed = true;
		}

		/// <summary>
		/// Disposes of any remaining resources owned by this object.
		/// </summary>
		public void Dispose()
		{
			// A second call does nothing. SuppressFinalize sits in finally so the finalizer is
			// skipped even if Dispose(true) throws.
			if (disposed) return;
			try
			{
				Dispose(true);
			}
			finally
			{
				GC.SuppressFinalize(this);
			}
		}
	}
}
