/*
 * Owns one native DirectShowNative object. The constructor gets it from New and initializes it
 * with Create. Destroy, reached from Dispose or the finalizer, tears it down once and clears the
 * pointer.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace DirectShow
{
	public partial class DirectShow : IDisposable
	{
		public unsafe DirectShow()
		{
			DirectShowNative* ptr = DirectShowNative.New(80);
			DirectShowNative* ptr2;
			try
			{
				// A null from New skips Create and leaves the field null, so Destroy does nothing.
				if (ptr != null)
				{
					ptr2 = DirectShowNative.Create(ptr);
				}
				else
				{
					ptr2 = null;
				}
			}
			catch
			{
				// Frees the block from New when Create throws, so a failed construction does not
				// leak it.
				DirectShowNative.Delete(ptr);
				throw;
			}
			m_ptNative = ptr2;
		}

		~DirectShow()
		{
			Destroy();
		}

		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				Destroy();
			}
			else
			{
				Destroy();
			}
		}

		public unsafe void Destroy()
		{
			DirectShowNative* ptr = m_ptNative;
			if (ptr != null)
			{
				// As PlayBack.Destroy: native teardown, then the memory is freed and the field cleared,
				// so the finalizer after Dispose does nothing.
				DirectShowNative.Destroy(ptr);
				DirectShowNative.Delete(ptr);
				m_ptNative = null;
			}
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		private unsafe DirectShowNative* m_ptNative;
	}
}
