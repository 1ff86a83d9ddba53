using System;
using System.Runtime.InteropServices;
using Direct3D9;

/// <summary>
/// The native index buffer behind DxWrapper.IndexBuffer, 16 bytes. Its first word holds the Direct3D 9 buffer
/// (a handle to the stand-in's buffer, stubs/Direct3D9); the wrappers read a zero first word as a released buffer.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 16)]
internal unsafe struct CNativeIndexBuffer
{
	internal IntPtr m_buffer;

	internal static CNativeIndexBuffer* Create(int size, bool is32Bit)
	{
		CNativeIndexBuffer* native = (CNativeIndexBuffer*)Marshal.AllocHGlobal(sizeof(CNativeIndexBuffer));
		native->m_buffer = GCHandle.ToIntPtr(GCHandle.Alloc(new Direct3DIndexBuffer9(size, is32Bit)));
		return native;
	}

	internal static Direct3DIndexBuffer9 Buffer(CNativeIndexBuffer* native)
	{
		if (native == null || native->m_buffer == IntPtr.Zero)
		{
			return null;
		}
		return (Direct3DIndexBuffer9)GCHandle.FromIntPtr(native->m_buffer).Target;
	}

	internal static void* Lock(CNativeIndexBuffer* native, int offset)
	{
		return Buffer(native).Lock(offset).ToPointer();
	}

	internal static void Unlock(CNativeIndexBuffer* native)
	{
		Buffer(native).Unlock();
	}

	internal static void Release(CNativeIndexBuffer* native)
	{
		if (native->m_buffer != IntPtr.Zero)
		{
			GCHandle handle = GCHandle.FromIntPtr(native->m_buffer);
			((Direct3DIndexBuffer9)handle.Target).Release();
			handle.Free();
			native->m_buffer = IntPtr.Zero;
		}
	}

	internal static void Delete(CNativeIndexBuffer* native)
	{
		Release(native);
		Marshal.FreeHGlobal((IntPtr)native);
	}
}
