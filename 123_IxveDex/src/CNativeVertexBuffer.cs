using System;
using System.Runtime.InteropServices;
using Direct3D9;

/// <summary>
/// The native vertex buffer behind DxWrapper.VertexBuffer, 16 bytes. Its first word holds the Direct3D 9 buffer
/// (a handle to the stand-in's buffer, stubs/Direct3D9); the wrappers read a zero first word as a released buffer.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 16)]
internal unsafe struct CNativeVertexBuffer
{
	internal IntPtr m_buffer;

	internal static CNativeVertexBuffer* Create(int size)
	{
		CNativeVertexBuffer* native = (CNativeVertexBuffer*)Marshal.AllocHGlobal(sizeof(CNativeVertexBuffer));
		native->m_buffer = GCHandle.ToIntPtr(GCHandle.Alloc(new Direct3DVertexBuffer9(size)));
		return native;
	}

	internal static Direct3DVertexBuffer9 Buffer(CNativeVertexBuffer* native)
	{
		if (native == null || native->m_buffer == IntPtr.Zero)
		{
			return null;
		}
		return (Direct3DVertexBuffer9)GCHandle.FromIntPtr(native->m_buffer).Target;
	}

	internal static void* Lock(CNativeVertexBuffer* native, int offset)
	{
		return Buffer(native).Lock(offset).ToPointer();
	}

	internal static void Unlock(CNativeVertexBuffer* native)
	{
		Buffer(native).Unlock();
	}

	/// <summary>
	/// Frees the buffer and zeroes the first word; the block itself is freed by Delete.
	/// </summary>
	internal static void Release(CNativeVertexBuffer* native)
	{
		if (native->m_buffer != IntPtr.Zero)
		{
			GCHandle handle = GCHandle.FromIntPtr(native->m_buffer);
			((Direct3DVertexBuffer9)handle.Target).Release();
			handle.Free();
			native->m_buffer = IntPtr.Zero;
		}
	}

	internal static void Delete(CNativeVertexBuffer* native)
	{
		Release(native);
		Marshal.FreeHGlobal((IntPtr)native);
	}
}
