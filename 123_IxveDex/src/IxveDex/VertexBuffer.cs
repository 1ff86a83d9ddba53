using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace DxWrapper
{
	/// <summary>
	/// A vertex buffer of the device, over its native buffer (CNativeVertexBuffer). Size is in bytes. Lock hands out
	/// the buffer's memory from its start, typed as the caller's vertex format (count is the number of vertices the
	/// caller means to write); Unlock ends the write. D11 and Ogl derive their buffers from it.
	/// </summary>
	public class VertexBuffer : IDisposable
	{
		internal Device m_device;
		internal unsafe void* m_ptNative;
		internal int m_size;

		internal unsafe VertexBuffer(Device device, void* ptNative, int size)
		{
			m_device = device;
			m_ptNative = ptNative;
			m_size = size;
		}

		~VertexBuffer()
		{
			Dispose(false);
		}

		public int Size => m_size;

		public virtual unsafe bool IsDisposed
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return m_ptNative == null || ((CNativeVertexBuffer*)m_ptNative)->m_buffer == IntPtr.Zero;
			}
		}

		internal unsafe void* LockNative()
		{
			return CNativeVertexBuffer.Lock((CNativeVertexBuffer*)m_ptNative, 0);
		}

		public unsafe void Lock(int count, GraphicsBufferPosition buffer)
		{
			buffer.m_ptData = (CustomVertex.PositionOnly*)LockNative();
		}

		public unsafe void Lock(int count, GraphicsBufferPositionNormal buffer)
		{
			buffer.m_ptData = (CustomVertex.PositionNormal*)LockNative();
		}

		public unsafe void Lock(int count, GraphicsBufferPositionNormalTextured buffer)
		{
			buffer.m_ptData = (CustomVertex.PositionNormalTextured*)LockNative();
		}

		public unsafe void Lock(int count, GraphicsBufferPositionNormalColored buffer)
		{
			buffer.m_ptData = (CustomVertex.PositionNormalColored*)LockNative();
		}

		public unsafe void Lock(int count, GraphicsBufferPositionTextured buffer)
		{
			buffer.m_ptData = (CustomVertex.PositionTextured*)LockNative();
		}

		public unsafe void Lock(int count, GraphicsBufferPositionTextured4 buffer)
		{
			buffer.m_ptData = (CustomVertex.PositionTextured4*)LockNative();
		}

		/// <summary>
		/// Points buffer at the locked vertices and gives it back.
		/// </summary>
		public unsafe GraphicsBufferPositionColored Lock(int count, GraphicsBufferPositionColored buffer)
		{
			buffer.m_ptData = (CustomVertex.PositionColored*)LockNative();
			return buffer;
		}

		public unsafe void Lock(int count, GraphicsBufferPositionIndexed buffer)
		{
			buffer.m_ptData = (CustomVertex.PositionIndexed*)LockNative();
		}

		public unsafe void Lock(int count, GraphicsBufferTransformedColored buffer)
		{
			buffer.m_ptData = (CustomVertex.TransformedColored*)LockNative();
		}

		public unsafe void Lock(int count, GraphicsBufferTransformedColoredTextured buffer)
		{
			buffer.m_ptData = (CustomVertex.TransformedColoredTextured*)LockNative();
		}

		public unsafe void Lock(int count, GraphicsBufferPositionColoredIndexed buffer)
		{
			buffer.m_ptData = (CustomVertex.PositionColoredIndexed*)LockNative();
		}

		public unsafe void Lock(int count, GraphicsBufferTransformedTextured buffer)
		{
			buffer.m_ptData = (CustomVertex.TransformedTextured*)LockNative();
		}

		public unsafe void Lock(int count, GraphicsBufferPosDixDiyClrFlipSize buffer)
		{
			buffer.m_ptData = (CustomVertex.PosDixDiyClrFlipSize*)LockNative();
		}

		/// <summary>
		/// Locks size bytes from the start (0: the whole buffer) and gives them as a buffer to write into.
		/// </summary>
		public unsafe GraphicsBuffer Lock(int size, LockFlags flags)
		{
			return new GraphicsBuffer(LockNative(), size == 0 ? m_size : size, 0);
		}

		/// <summary>
		/// Locks size bytes from the start (0: the whole buffer), with no lock flags.
		/// </summary>
		public GraphicsBuffer Lock(int size)
		{
			return Lock(size, LockFlags.None);
		}

		/// <summary>
		/// Locks the first count vertices of type T and gives them as a buffer to write into.
		/// </summary>
		public unsafe Generic.GraphicsBuffer<T> Lock<T>(int count, LockFlags flags = LockFlags.None) where T : unmanaged
		{
			return new Generic.GraphicsBuffer<T>(LockNative(), count);
		}

		public unsafe void Unlock()
		{
			CNativeVertexBuffer.Unlock((CNativeVertexBuffer*)m_ptNative);
		}

		/// <summary>
		/// Frees the native buffer unless a derived buffer (D11, Ogl) has already released it.
		/// </summary>
		[HandleProcessCorruptedStateExceptions]
		protected virtual unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (m_ptNative != null)
			{
				CNativeVertexBuffer.Delete((CNativeVertexBuffer*)m_ptNative);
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
