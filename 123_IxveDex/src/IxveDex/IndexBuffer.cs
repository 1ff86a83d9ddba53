using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace DxWrapper
{
	/// <summary>
	/// An index buffer of the device (16-bit indices), over its native buffer (CNativeIndexBuffer). Size is in bytes.
	/// D11 and Ogl derive their buffers from it.
	/// </summary>
	public class IndexBuffer : IDisposable
	{
		internal Device m_device;
		internal unsafe void* m_ptNative;
		internal int m_size;

		internal unsafe IndexBuffer(Device device, void* ptNative, int size)
		{
			m_device = device;
			m_ptNative = ptNative;
			m_size = size;
		}

		~IndexBuffer()
		{
			Dispose(false);
		}

		public int Size => m_size;

		public virtual unsafe bool IsDisposed
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return m_ptNative == null || ((CNativeIndexBuffer*)m_ptNative)->m_buffer == IntPtr.Zero;
			}
		}

		/// <summary>
		/// Locks the first count indices of type T and gives them as a buffer to write into.
		/// </summary>
		public unsafe Generic.GraphicsBuffer<T> Lock<T>(int count, LockFlags flags = LockFlags.None) where T : unmanaged
		{
			return new Generic.GraphicsBuffer<T>(CNativeIndexBuffer.Lock((CNativeIndexBuffer*)m_ptNative, 0), count);
		}

		/// <summary>
		/// Locks size bytes from the start (0: the whole buffer) and gives them as a buffer to write into.
		/// </summary>
		public unsafe GraphicsBuffer Lock(int size, LockFlags flags)
		{
			void* data = CNativeIndexBuffer.Lock((CNativeIndexBuffer*)m_ptNative, 0);
			return new GraphicsBuffer(data, size == 0 ? m_size : size, 0);
		}

		public unsafe void Unlock()
		{
			CNativeIndexBuffer.Unlock((CNativeIndexBuffer*)m_ptNative);
		}

		[HandleProcessCorruptedStateExceptions]
		protected virtual unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (m_ptNative != null)
			{
				CNativeIndexBuffer.Delete((CNativeIndexBuffer*)m_ptNative);
				m_ptNative = null;
				m_device = null;
			}
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
