// Stand-in for Direct3D 9 (d3d9.dll): a vertex buffer (IDirect3DVertexBuffer9) held in process memory. Lock gives
// the memory itself; nothing is uploaded anywhere.
using System;
using System.Runtime.InteropServices;

namespace Direct3D9
{
	public sealed class Direct3DVertexBuffer9
	{
		public readonly int Length;
		public IntPtr Data { get; private set; }
		public bool Locked { get; private set; }

		public Direct3DVertexBuffer9(int length)
		{
			Length = length;
			Data = Marshal.AllocHGlobal(Math.Max(length, 1));
			unsafe
			{
				byte* p = (byte*)Data;
				for (int i = 0; i < length; i++)
				{
					p[i] = 0;
				}
			}
		}

		public IntPtr Lock(int offset)
		{
			Locked = true;
			return Data + offset;
		}

		public void Unlock()
		{
			Locked = false;
		}

		public void Release()
		{
			if (Data != IntPtr.Zero)
			{
				Marshal.FreeHGlobal(Data);
				Data = IntPtr.Zero;
			}
		}
	}
}
