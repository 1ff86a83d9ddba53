// Stand-in for Direct3D 9 (d3d9.dll): an index buffer (IDirect3DIndexBuffer9) of 16- or 32-bit indices, held in
// process memory.
using System;

namespace Direct3D9
{
	public sealed class Direct3DIndexBuffer9
	{
		public readonly bool Is32Bit;
		readonly Direct3DVertexBuffer9 memory;

		public Direct3DIndexBuffer9(int length, bool is32Bit)
		{
			Is32Bit = is32Bit;
			memory = new Direct3DVertexBuffer9(length);
		}

		public int Length => memory.Length;

		public IntPtr Data => memory.Data;

		public IntPtr Lock(int offset) => memory.Lock(offset);

		public void Unlock() => memory.Unlock();

		public void Release() => memory.Release();

		public unsafe int this[int index] => Is32Bit ? ((int*)memory.Data)[index] : ((ushort*)memory.Data)[index];
	}
}
