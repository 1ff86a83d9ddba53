using System;
using System.Runtime.InteropServices;
using Direct3D9;

/// <summary>
/// The program's native device, the C++ half of DxWrapper.Device, which drives Direct3D 9. Its first word holds the
/// Direct3D 9 device (a handle to the stand-in's device, stubs/Direct3D9); the rest is the line state its shaders read.
/// Each member does on that device what its name says. 3160 bytes, the size the glue frees it with.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 3160)]
internal unsafe struct CNativeDevice
{
	internal IntPtr m_device;
	internal void* m_program;
	internal float m_lineWidth;
	internal float m_lineMinWidth;
	internal float m_lineAlphaScale;
	internal float m_lineColorIndex;
	internal int m_thickLineRoundCap;
	internal int m_depthState;
	internal int m_blendState;
	internal int m_renderState;

	/// <summary>
	/// Depth bias, slope scale and cull mode of the render-state codes 0 to 24, in the order of the codes'
	/// names on DxWrapper.Device (RenderStateBias{bias}Slope{slope}Cull{mode}, N for a negative value); cull 1 is
	/// none, 2 clockwise, 3 counter-clockwise, as Direct3D 9 numbers them.
	/// </summary>
	static readonly int[,] RenderStates =
	{
		{ 0, 0, 1 }, { 0, 0, 3 }, { 0, 0, 2 }, { 0, 10, 3 }, { 0, 10, 2 }, { 0, 5, 1 }, { 0, -10, 1 }, { 0, -15, 1 },
		{ 0, -20, 1 }, { 0, -5, 3 }, { 0, -5, 2 }, { 0, -5, 1 }, { 32, 5, 3 }, { 32, 5, 2 }, { 32, 5, 1 }, { 64, 0, 3 },
		{ 64, 0, 2 }, { 64, 0, 1 }, { 64, 5, 3 }, { 64, 5, 2 }, { 64, 5, 1 }, { -4096, -10, 1 }, { -1, 0, 1 },
		{ -4096, 0, 1 }, { -64, 0, 1 }
	};

	internal static CNativeDevice* Create(int width, int height)
	{
		CNativeDevice* native = (CNativeDevice*)Marshal.AllocHGlobal(sizeof(CNativeDevice));
		*native = default(CNativeDevice);
		native->m_device = GCHandle.ToIntPtr(GCHandle.Alloc(new Direct3DDevice9(width, height)));
		native->m_lineAlphaScale = 1f;
		return native;
	}

	internal static Direct3DDevice9 Direct3D(CNativeDevice* native)
	{
		return (Direct3DDevice9)GCHandle.FromIntPtr(native->m_device).Target;
	}

	internal static void Delete(CNativeDevice* native)
	{
		if (native->m_device != IntPtr.Zero)
		{
			GCHandle.FromIntPtr(native->m_device).Free();
			native->m_device = IntPtr.Zero;
		}
		Marshal.FreeHGlobal((IntPtr)native);
	}

	internal static void SetLineWidth(CNativeDevice* native, float width) => native->m_lineWidth = width;

	internal static void SetLineMinWidth(CNativeDevice* native, float width) => native->m_lineMinWidth = width;

	internal static void SetLineAlphaScale(CNativeDevice* native, float scale) => native->m_lineAlphaScale = scale;

	internal static void SetLineColorIndex(CNativeDevice* native, float index) => native->m_lineColorIndex = index;

	internal static void SetThickLineRoundCap(CNativeDevice* native, int roundCap) => native->m_thickLineRoundCap = roundCap;

	internal static void SetProgram(CNativeDevice* native, void* program) => native->m_program = program;

	/// <summary>
	/// Codes 0 to 3 (DxWrapper.Gx.DepthState): bit 1 tests depth, bit 0 writes it. Higher codes keep the depth
	/// test and write of code 3.
	/// </summary>
	internal static void SetDepthState(CNativeDevice* native, int index)
	{
		native->m_depthState = index;
		int code = index < 4 ? index : 3;
		Direct3DDevice9 device = Direct3D(native);
		device.SetRenderState(Direct3DDevice9.D3DRS_ZENABLE, (code >> 1) & 1);
		device.SetRenderState(Direct3DDevice9.D3DRS_ZWRITEENABLE, code & 1);
	}

	/// <summary>
	/// Bit 1 of the code blends, bit 0 writes colour (DxWrapper.Device.BlendState*); the overlap codes 4 to 6 blend
	/// and write.
	/// </summary>
	internal static void SetBlendState(CNativeDevice* native, int index)
	{
		native->m_blendState = index;
		int code = index < 4 ? index : 3;
		Direct3DDevice9 device = Direct3D(native);
		device.SetRenderState(Direct3DDevice9.D3DRS_ALPHABLENDENABLE, (code >> 1) & 1);
		device.SetRenderState(Direct3DDevice9.D3DRS_COLORWRITEENABLE, (code & 1) != 0 ? 0xF : 0);
	}

	internal static void SetRenderState(CNativeDevice* native, int index)
	{
		native->m_renderState = index;
		Direct3DDevice9 device = Direct3D(native);
		device.SetRenderState(Direct3DDevice9.D3DRS_DEPTHBIAS, RenderStates[index, 0]);
		device.SetRenderState(Direct3DDevice9.D3DRS_SLOPESCALEDEPTHBIAS, RenderStates[index, 1]);
		device.SetRenderState(Direct3DDevice9.D3DRS_CULLMODE, RenderStates[index, 2]);
	}

	internal static void SetTexture(CNativeDevice* native, int unit, void* texture)
	{
		Direct3D(native).SetTexture(unit, texture == null ? null : (object)new IntPtr(texture));
	}

	internal static void SetRenderTarget(CNativeDevice* native, int index, void* surface)
	{
		Direct3D(native).SetRenderTarget(index, surface == null ? null : (object)new IntPtr(surface));
	}

	internal static void SetStreamSource(CNativeDevice* native, int stream, CNativeVertexBuffer* buffer, int offset, int stride)
	{
		Direct3D(native).SetStreamSource(stream, CNativeVertexBuffer.Buffer(buffer), offset, stride);
	}

	internal static void SetIndices(CNativeDevice* native, CNativeIndexBuffer* buffer)
	{
		Direct3D(native).SetIndices(CNativeIndexBuffer.Buffer(buffer));
	}

	internal static void DrawPrimitive(CNativeDevice* native, int primitiveType, int startVertex, int primitiveCount)
	{
		Direct3D(native).DrawPrimitive((D3DPRIMITIVETYPE)primitiveType, startVertex, primitiveCount);
	}

	internal static void DrawIndexedPrimitive(CNativeDevice* native, int primitiveType, int numVertices, int startIndex, int primitiveCount)
	{
		Direct3D(native).DrawIndexedPrimitive((D3DPRIMITIVETYPE)primitiveType, 0, 0, numVertices, startIndex, primitiveCount);
	}
}
