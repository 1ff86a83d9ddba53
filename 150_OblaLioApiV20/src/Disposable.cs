using System;

namespace OblaLio.Api.V20
{
	/// <summary>
	/// Represents an object that can be disposed.
	/// </summary>
	[Serializable]
	public abstract class Disposable : IDisposable
	{
		/// <summary>
		/// Not serialized, so a deserialized copy always starts as not disposed.
		/// </summary>
		[NonSerialized]
		bool disposed = false;

		/// <summary>
		/// Disposes of unmanaged resources.
		/// </summary>
		~Disposable()
		{
			// False tells overrides not to touch other managed objects, which may already be
			// collected.
			Dispose(false);
		}

		/// <summary>
		/// Gets a value indicating whether the object has been disposed.
		/// </summary>
		public bool IsDisposed
		{
			get { return disposed; }
		}

		/// <summary>
		/// Checks whether the object has been disposed, throwing an
		/// <see cref="ObjectDisposedException"/> if so.
		/// </summary>
		protected void CheckDisposed()
		{
			if (disposed)
				throw new ObjectDisposedException(GetType().FullName);
		}

		/// <summary>
		/// Override to implement disposal logic. Only override, do not call
		/// the base method.
		/// </summary>
		/// <param name="disposing">
		/// True for deterministic disposal, false for finalization.
		/// </param>
		/// <remarks>
		/// During deterministic disposal, any objects this object holds references to
		/// can also be disposed. During finalization, such objects must not be disposed
		/// cause the runtime makes no guarantee about the order in which objects are
		/// garbage-collected.
		/// </remarks>
		protected virtual void Dispose(bool disposing)
		{
			disposed = true;
		}

		/// <summary>
		/// Performs application-defined tasks associated with freeing,
		/// releasing, or resetting unmanaged resources.
		/// </summary>
		public void Dispose()
		{
			// Repeat calls do nothing once the flag is set.
			if (disposed)
				return;

			try
			{
				Dispose(true);
			}
			finally
			{
				// Runs even if Dispose(true) throws, so the finalizer never later calls
				// Dispose(false) on an object already released by hand.
				disposed = true;
				GC.SuppressFinalize(this);
			}
		}
	}
}
