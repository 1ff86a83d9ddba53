/// <summary>
/// The native functions that the Direct3D 11 wrappers (D11) call by their native names: destructors and the texture
/// loader. No Direct3D 11 device runs here: what a native D11 object would let go of is not there, except the index
/// buffer's Direct3D 9 buffer (CNativeIndexBuffer, 123), which is released; the loader reads no textures.
/// </summary>
internal unsafe partial class Module1
{
	/// <summary>
	/// The destructor of the native D11 vertex buffer; it holds no buffer of the stand-in device.
	/// </summary>
	internal static void hry(D11.CNativeVertexBuffer* buffer)
	{
	}

	/// <summary>
	/// The destructor of the native index buffer: its Direct3D 9 buffer is let go.
	/// </summary>
	internal static void hsb(CNativeIndexBuffer* buffer) => CNativeIndexBuffer.Release(buffer);

	/// <summary>
	/// The destructor of the native occlusion query; the stand-in device runs no queries, so it holds nothing.
	/// </summary>
	internal static void Destruct(CNativeOcclusionQuery* query)
	{
	}

	/// <summary>
	/// The destructor of the native font; no native font object is made here, so it holds nothing.
	/// </summary>
	internal static void Destruct(CNativeFont* font)
	{
	}

	/// <summary>
	/// The destructor of the native mesh: the same as the Direct3D 9 mesh's (bsp, 123).
	/// </summary>
	internal static void Destruct(CNativeMesh* mesh) => bsp(mesh);

	/// <summary>
	/// The destructor of a native shader, the base of every CNative*Shader: the same as 123's (btb).
	/// </summary>
	internal static void Destruct(CNativeShader* shader) => btb(shader);

	/// <summary>
	/// The destructor of the native device: the same as 123's (brb), which lets its device go.
	/// </summary>
	internal static void Destruct(CNativeDevice* device) => brb(device);

	/// <summary>
	/// Unbinds what a native shader set on the device after drawing; the stand-in device binds no shaders, so there
	/// is nothing to unbind.
	/// </summary>
	internal static void ReleaseShaderState(CNativeShader* shader, CNativeDevice* ptDevice)
	{
	}

	/// <summary>
	/// Whether the native loader reads the bytes as a texture: it reads none here (as 123's device, which reads no
	/// cube textures).
	/// </summary>
	internal static bool CanCreateTexture(byte[] data)
	{
		return false;
	}

	/// <summary>
	/// The texture the native loader makes of the bytes: none here (no Direct3D 11 device), with the size 0 × 0.
	/// </summary>
	internal static CNativeTexture* CreateTextureFromBytes(byte[] data, CNativeDevice* ptDev, int* width, int* height, bool mipmap)
	{
		*width = 0;
		*height = 0;
		return null;
	}

	/// <summary>
	/// The cube texture the native loader makes of the bytes: none here, with the size 0 × 0.
	/// </summary>
	internal static CNativeCubeTexture* CreateCubeTextureFromBytes(CNativeDevice* ptDev, byte[] data, int* width, int* height, bool mipmap)
	{
		*width = 0;
		*height = 0;
		return null;
	}
}
