/*
 * Marshals a jagged array as one native block per row plus a managed IntPtr[] of the row pointers,
 * which the implicit conversion hands to native code. A null input gives a null pointer array and
 * no rows, and a null row gives a zero pointer entry. Dispose releases every row, while the
 * finalizer leaves each row to its own finalizer.
 */
namespace DraveVia
{
	using System;
	using System.Linq;

	internal class DisposableUnmanagedJaggedArray<T> : IDisposable
	{
		private bool disposed;

		public DisposableUnmanagedJaggedArray(T[][] managedJaggedArray, ITranslator translator = null)
		{
			if (managedJaggedArray != null)
			{
				this.UnmanagedArrays = managedJaggedArray.Select(x => new DisposableUnmanagedArray<T>(x, translator)).ToArray();
				this.JaggedArray = this.UnmanagedArrays.Select(x => (IntPtr)x).ToArray();
			}
			else
			{
				this.JaggedArray = null;
				this.UnmanagedArrays = new DisposableUnmanagedArray<T>[0];
			}
		}

		public static implicit operator IntPtr[](DisposableUnmanagedJaggedArray<T> jaggedArray)
		{
			return jaggedArray.JaggedArray;
		}

		private IntPtr[] JaggedArray
		{
			get;
			set;
		}

		private DisposableUnmanagedArray<T>[] UnmanagedArrays
		{
			get;
			set;
		}

		protected virtual void Dispose(bool disposing)
		{
			if (this.disposed)
			{
				return;
			}

			if (disposing)
			{
				foreach (var unmanagedArray in this.UnmanagedArrays)
				{
					unmanagedArray.Dispose();
				}
			}

			this.disposed = true;
		}

		#region IDisposable

		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}

		#endregion IDisposable

		~DisposableUnmanagedJaggedArray()
		{
			this.Dispose(false);
		}
	}
}
