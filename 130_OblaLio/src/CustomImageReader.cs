/*
 * Loads images from package storages and keeps them keyed by each storage's relationship id, so
 * saved ids can be turned back into images.
 */
using System.Collections.Generic;
using System.Drawing;
using System.IO;

namespace OblaLio
{
	public class CustomImageReader : IDocPackageExtension
	{
		private readonly Dictionary<string, Image> idToImage = new Dictionary<string, Image>();

		public void ReadImage(IDocPackagePart part, string name)
		{
			DocPackageStorage storage = part.GetStorage(name, create: false);
			using (Stream stream = storage.Open(FileMode.Open, FileAccess.Read))
			{
				// A storage with the same RelId replaces the earlier image.
				idToImage[storage.RelId] = Image.FromStream(stream);
			}
		}

		public Image GetImage(string id)
		{
			// The Dictionary indexer throws KeyNotFoundException for an id that was never read.
			return idToImage[id];
		}

		public void Clear()
		{
			idToImage.Clear();
		}
	}
}
