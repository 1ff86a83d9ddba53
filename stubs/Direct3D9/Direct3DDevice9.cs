// Stand-in for Direct3D 9 (d3d9.dll): the device (IDirect3DDevice9) that the program's native graphics layer drives.
// No adapter stands behind it and nothing is drawn: states, textures, stream sources and indices are kept as set,
// and every draw call is recorded (DrawCalls) with the vertices and indices it reads, so that what the program sent
// can be seen.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Direct3D9
{
	public sealed class Direct3DDevice9
	{
		public const int D3DRS_ZENABLE = 7;
		public const int D3DRS_ZWRITEENABLE = 14;
		public const int D3DRS_CULLMODE = 22;
		public const int D3DRS_ALPHABLENDENABLE = 27;
		public const int D3DRS_COLORWRITEENABLE = 168;
		public const int D3DRS_SLOPESCALEDEPTHBIAS = 175;
		public const int D3DRS_DEPTHBIAS = 195;

		readonly Direct3DVertexBuffer9[] streams = new Direct3DVertexBuffer9[16];
		readonly int[] streamOffsets = new int[16];
		readonly int[] streamStrides = new int[16];

		public readonly List<DrawCall> DrawCalls = new List<DrawCall>();
		public readonly Dictionary<int, int> RenderStates = new Dictionary<int, int>();
		public readonly Dictionary<int, object> Textures = new Dictionary<int, object>();
		public readonly Dictionary<int, object> RenderTargets = new Dictionary<int, object>();
		public Direct3DIndexBuffer9 Indices { get; private set; }
		public int Width { get; }
		public int Height { get; }

		public Direct3DDevice9(int width, int height)
		{
			Width = width;
			Height = height;
		}

		public static int VertexCount(D3DPRIMITIVETYPE type, int primitiveCount)
		{
			switch (type)
			{
				case D3DPRIMITIVETYPE.D3DPT_POINTLIST:
					return primitiveCount;
				case D3DPRIMITIVETYPE.D3DPT_LINELIST:
					return primitiveCount * 2;
				case D3DPRIMITIVETYPE.D3DPT_LINESTRIP:
					return primitiveCount + 1;
				case D3DPRIMITIVETYPE.D3DPT_TRIANGLELIST:
					return primitiveCount * 3;
				default:
					return primitiveCount + 2;
			}
		}

		public void SetRenderState(int state, int value) => RenderStates[state] = value;

		public void SetTexture(int stage, object texture) => Textures[stage] = texture;

		public void SetRenderTarget(int index, object surface) => RenderTargets[index] = surface;

		public void SetStreamSource(int stream, Direct3DVertexBuffer9 buffer, int offset, int stride)
		{
			streams[stream] = buffer;
			streamOffsets[stream] = offset;
			streamStrides[stream] = stride;
		}

		public void SetIndices(Direct3DIndexBuffer9 buffer) => Indices = buffer;

		public void DrawPrimitive(D3DPRIMITIVETYPE type, int startVertex, int primitiveCount)
		{
			DrawCalls.Add(new DrawCall
			{
				PrimitiveType = type,
				PrimitiveCount = primitiveCount,
				Stride = streamStrides[0],
				Vertices = ReadVertices(startVertex, VertexCount(type, primitiveCount)),
				Indices = null
			});
		}

		public void DrawIndexedPrimitive(D3DPRIMITIVETYPE type, int baseVertexIndex, int minVertexIndex, int numVertices, int startIndex, int primitiveCount)
		{
			int count = VertexCount(type, primitiveCount);
			int[] indices = new int[Indices == null ? 0 : count];
			for (int i = 0; i < indices.Length; i++)
			{
				indices[i] = Indices[startIndex + i];
			}
			DrawCalls.Add(new DrawCall
			{
				PrimitiveType = type,
				PrimitiveCount = primitiveCount,
				Stride = streamStrides[0],
				Vertices = ReadVertices(baseVertexIndex, minVertexIndex + numVertices),
				Indices = indices
			});
		}

		byte[] ReadVertices(int first, int count)
		{
			Direct3DVertexBuffer9 buffer = streams[0];
			int stride = streamStrides[0];
			if (buffer == null || buffer.Data == IntPtr.Zero || stride <= 0)
			{
				return new byte[0];
			}
			int start = streamOffsets[0] + first * stride;
			int length = Math.Max(0, Math.Min(count * stride, buffer.Length - start));
			byte[] bytes = new byte[length];
			Marshal.Copy(buffer.Data + start, bytes, 0, length);
			return bytes;
		}
	}
}
