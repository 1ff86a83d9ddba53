/*
 * Writes images as PNG storages and remembers which storage id each Image object went to, so
 * serialisation can store ids instead of image data.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

namespace OblaLio
{
	public class CustomImageWriter : IDocPackageExtension
	{
		private readonly Dictionary<Image, string> imageToid = new Dictionary<Image, string>();

		public void WriteImage(IDocPackagePart part, string name, Image image)
		{
			// Path.ChangeExtension turns "image0" into "image0.png".
			DocPackageStorage storage = part.GetStorage(Path.ChangeExtension(name, "png"), create: true);
			using (Stream stream = storage.Open(FileMode.Create, FileAccess.Write))
			{
				image.Save(stream, ImageFormat.Png);
			}
			// Writing the same Image object again overwrites its id with the newer storage's id.
			imageToid[image] = storage.RelId;
		}

		public string GetId(Image image)
		{
			// Throws KeyNotFoundException if the image was not written since the last Clear.
			return imageToid[image];
		}

		public void Clear()
		{
			imageToid.Clear();
		}
	}
}
