using System;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using DxWrapper.Direct3D;

internal unsafe partial class Module1
{
	/// <summary>
	/// Fills texture from an image in memory (a file's bytes): a native texture of width by height, or of the
	/// image's own size where those are not positive, in place of any it held. The stand-in device samples no
	/// textures, so no pixels are uploaded and the formats, filters and color key ask for nothing more.
	/// </summary>
	internal static void ain(Texture texture, Device device, byte[] image, int width, int height, int mipLevels, DxWrapper.Usage usage,
		DxWrapper.Format format, Pool memoryPool, Filter filter, Filter mipFilter, int colorKey, [MarshalAs(UnmanagedType.U1)] bool getImageInformation)
	{
		if (width <= 0 || height <= 0)
		{
			using (MemoryStream stream = new MemoryStream(image))
			using (Image bitmap = Image.FromStream(stream))
			{
				if (width <= 0)
				{
					width = bitmap.Width;
				}
				if (height <= 0)
				{
					height = bitmap.Height;
				}
			}
		}
		SetTexture(texture, width, height, getImageInformation);
	}

	/// <summary>
	/// Fills texture from an image file's stream: a native texture of the image's size, in place of any it held.
	/// </summary>
	internal static void aio(Texture texture, Device device, Stream stream)
	{
		using (Image bitmap = Image.FromStream(stream))
		{
			SetTexture(texture, bitmap.Width, bitmap.Height, true);
		}
	}

	static void SetTexture(Texture texture, int width, int height, bool getImageInformation)
	{
		texture.ati();
		CNativeTexture* native = (CNativeTexture*)Marshal.AllocHGlobal(sizeof(CNativeTexture));
		*native = default(CNativeTexture);
		native->m_width = width;
		native->m_height = height;
		texture.m_ptNative = native;
		if (getImageInformation)
		{
			texture.ImageInformation.m_ptNative = native;
		}
	}
}
