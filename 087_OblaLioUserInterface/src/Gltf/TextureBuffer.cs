using System;
using System.IO;

namespace Gltf
{
	/// <summary>
	/// The bytes of a texture image to embed: a PNG or JPEG file as it is, any other image
	/// converted to PNG (the embedded image is then labelled PNG).
	/// </summary>
	internal class TextureBuffer : Buffer
	{
		public TextureBuffer(int index, string filePath)
			: base(index)
		{
			string extension = Path.GetExtension(filePath);
			if (string.Equals(extension, ".png", StringComparison.OrdinalIgnoreCase) ||
				string.Equals(extension, ".jpg", StringComparison.OrdinalIgnoreCase) ||
				string.Equals(extension, ".jpeg", StringComparison.OrdinalIgnoreCase))
			{
				data = File.ReadAllBytes(filePath);
			}
			else
			{
				using (var bitmap = new System.Drawing.Bitmap(filePath))
				using (var stream = new MemoryStream())
				{
					bitmap.Save(stream, System.Drawing.Imaging.ImageFormat.Png);
					data = stream.ToArray();
				}
			}
		}
	}
}
