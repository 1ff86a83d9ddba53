/*
 * Managed side of a native playback object: subclasses override the virtual hooks, and the private
 * OnFrameReadyInternal and OnCompleteInternal forward to them. Stop and Destroy hand m_ptNative to
 * PlayBackNative. Destroy tears down, frees and nulls the pointer, so Dispose and the finalizer
 * share one release.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace DirectShow
{
	public class PlayBack : IDisposable
	{
		~PlayBack()
		{
			Destroy();
		}

		public unsafe void Destroy()
		{
			PlayBackNative* ptr = m_ptNative;
			if (ptr != null)
			{
				PlayBackNative* ptr2 = ptr;
				PlayBackNative.Destroy(ptr2);
				PlayBackNative.Delete(ptr);
				m_ptNative = null;
			}
		}

		/// <summary>
		/// Default returns true; subclasses override to decide the result themselves.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public virtual bool OnStart()
		{
			return true;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public virtual bool OnFrameReady(IntPtr frameBuffer, int size)
		{
			return true;
		}

		public virtual void OnComplete()
		{
		}

		/// <summary>
		/// Uses the current pointer, so it belongs before Destroy, which sets it to null.
		/// </summary>
		public unsafe void Stop()
		{
			PlayBackNative.Stop(m_ptNative);
		}

		[return: MarshalAs(UnmanagedType.U1)]
		private bool OnFrameReadyInternal(IntPtr data, int size)
		{
			return OnFrameReady(data, size);
		}

		private void OnCompleteInternal()
		{
			OnComplete();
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

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		private unsafe PlayBackNative* m_ptNative;
	}
}
