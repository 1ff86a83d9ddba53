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
