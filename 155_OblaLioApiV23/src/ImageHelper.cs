using System.IO;

namespace OblaLio.Api.V23
{
	/// <summary>
	/// Moves images across the API boundary as PNG streams.
	/// </summary>
	static class ImageHelper
	{
		public static MemoryStream ToStream(this System.Drawing.Image image)
		{
			if (image == null) { return null; }
			MemoryStream stream = new MemoryStream();
			// Save leaves the stream position at its end, so it must be rewound before it is read.
			image.Save(stream, System.Drawing.Imaging.ImageFormat.Png);
			return stream;
		}

		public static System.Drawing.Image FromStream(MemoryStream stream)
		{
			// A null stream gives a null image, matching ToStream on a null image.
			if (stream != null) { return System.Drawing.Image.FromStream(stream); }
			return null;
		}
	}
}
