// Stand-in for Direct3D 9 (d3d9.dll): one draw call as the stand-in device received it (nothing is drawn): its
// primitive type and count, the stride of stream 0, the vertices it reads from stream 0 (copied at the call) and,
// for an indexed call, the indices it reads.
namespace Direct3D9
{
	public sealed class DrawCall
	{
		public D3DPRIMITIVETYPE PrimitiveType;
		public int PrimitiveCount;
		public int Stride;
		public byte[] Vertices;
		public int[] Indices;

		public int VertexCount => Stride == 0 ? 0 : Vertices.Length / Stride;

		public unsafe T GetVertex<T>(int index) where T : unmanaged
		{
			fixed (byte* p = Vertices)
			{
				return *(T*)(p + index * Stride);
			}
		}
	}
}
