using System;
using System.Drawing;
using System.Runtime.InteropServices;

/// <summary>
/// The native device's entry points that DxWrapper.Device calls by their native names: the line state its
/// shaders read, the depth state, the release of an occlusion query and the texture made from a bitmap.
/// </summary>
internal unsafe partial class Module1
{
	internal static void bqu(CNativeDevice* device, float width) => CNativeDevice.SetLineWidth(device, width);

	internal static void bqv(CNativeDevice* device, float width) => CNativeDevice.SetLineMinWidth(device, width);

	internal static void bqw(CNativeDevice* device, float scale) => CNativeDevice.SetLineAlphaScale(device, scale);

	internal static void bqx(CNativeDevice* device, float index) => CNativeDevice.SetLineColorIndex(device, index);

	internal static void bpm(CNativeDevice* device, int index) => CNativeDevice.SetDepthState(device, index);

	/// <summary>
	/// Releases what the query holds on the device; the stand-in device runs no queries, so it holds nothing.
	/// </summary>
	internal static void brx(CNativeOcclusionQuery* query)
	{
	}

	/// <summary>
	/// Builds the native line of DxWrapper.Line4 in its 8-byte block: the one word is the device it draws on.
	/// 043's Module11s.cs declares InitLine and Destruct(CNativeLine*) alike; these two take one optional parameter
	/// more, so no call is ambiguous: while Module11s.cs is not built Line4's calls bind here, once it is they bind
	/// there and these two can go.
	/// </summary>
	internal static CNativeLine* InitLine(CNativeLine* line, CNativeDevice* ptDevice, int notImported = 0)
	{
		*(CNativeDevice**)line = ptDevice;
		return line;
	}

	/// <summary>
	/// The native line's destructor: it holds nothing but the device pointer, which it does not own.
	/// </summary>
	internal static void Destruct(CNativeLine* line, int notImported = 0)
	{
	}

	/// <summary>
	/// Tears the native device down before its block is freed: the Direct3D 9 device it holds is let go.
	/// </summary>
	internal static void brb(CNativeDevice* device)
	{
		if (device->m_device != IntPtr.Zero)
		{
			GCHandle.FromIntPtr(device->m_device).Free();
			device->m_device = IntPtr.Zero;
		}
	}

	/// <summary>
	/// The destructors of the native vertex and index buffer: each lets its Direct3D 9 buffer go.
	/// </summary>
	internal static void bsj(CNativeVertexBuffer* buffer) => CNativeVertexBuffer.Release(buffer);

	internal static void bsm(CNativeIndexBuffer* buffer) => CNativeIndexBuffer.Release(buffer);

	/// <summary>
	/// The destructor of the native mesh; the stand-in mesh holds no buffers of its own.
	/// </summary>
	internal static void bsp(CNativeMesh* mesh)
	{
	}

	/// <summary>
	/// The destructor of a native shader; the stand-in device compiles no shaders, so a shader holds nothing.
	/// </summary>
	internal static void btb(CNativeShader* shader)
	{
	}

	/// <summary>
	/// The constructor of the material constants that InitMaterialBuffer sets up; the block is opaque and
	/// nothing in it is read here.
	/// </summary>
	internal static void bmn(D11.MaterialData* material)
	{
	}

	/// <summary>
	/// A texture of the bitmap's size; the stand-in device samples no textures, so no pixels are uploaded.
	/// </summary>
	internal static CNativeTexture* bzu(Bitmap image, CNativeDevice* device, [MarshalAs(UnmanagedType.U1)] bool mipmap)
	{
		CNativeTexture* texture = (CNativeTexture*)Marshal.AllocHGlobal(sizeof(CNativeTexture));
		texture->m_width = image.Width;
		texture->m_height = image.Height;
		return texture;
	}
}
