using System;
using System.IO;

namespace Gltf
{
	/// <summary>
	/// A texture image: referred to by its file's URI, or embedded through a buffer view (the URI
	/// is then null). PNG and JPEG are the types glTF takes; other files are unsupported until
	/// they are converted to PNG.
	/// </summary>
	internal class Image : IJsonSerializable
	{
		public enum Mime
		{
			unsupported,
			png,
			jpeg
		}

		public int Index { get; }
		public string FilePath { get; set; }
		public string Name { get; set; }
		public string Uri { get; set; }
		public Mime MimeType { get; set; }
		public BufferView BufferView { get; set; }

		public Image(int index, string filePath, string name)
		{
			Index = index;
			FilePath = filePath;
			Name = name;

			string extension = Path.GetExtension(filePath);
			if (string.Equals(extension, ".png", StringComparison.OrdinalIgnoreCase))
				MimeType = Mime.png;
			else if (string.Equals(extension, ".jpg", StringComparison.OrdinalIgnoreCase) ||
					 string.Equals(extension, ".jpeg", StringComparison.OrdinalIgnoreCase))
				MimeType = Mime.jpeg;
			else
				MimeType = Mime.unsupported;

			UpdateUri();
		}

		/// <summary>
		/// Sets the URI from the file path: a file URI for a full path, else the relative path
		/// with forward slashes, escaped.
		/// </summary>
		public void UpdateUri()
		{
			if (Path.IsPathRooted(FilePath))
				Uri = new System.Uri(Path.GetFullPath(FilePath)).AbsoluteUri;
			else
				Uri = System.Uri.EscapeUriString(FilePath.Replace('\\', '/'));
		}

		public void SaveCopyAsPng(string filePath)
		{
			using (var bitmap = new System.Drawing.Bitmap(FilePath))
				bitmap.Save(filePath, System.Drawing.Imaging.ImageFormat.Png);
		}

		public GltfBinaryWriter Serialize(GltfBinaryWriter writer)
		{
			writer.WriteToChunk("{");
			if (Uri != null)
				Helper.WriteProperty(writer, "uri", Uri);
			if (BufferView != null)
			{
				Helper.WriteProperty(writer, "bufferView", BufferView.Index);
				Helper.WriteProperty(writer, "mimeType", MimeType == Mime.jpeg ? "image/jpeg" : "image/png");
			}
			else if (MimeType != Mime.unsupported)
			{
				Helper.WriteProperty(writer, "mimeType", MimeType == Mime.jpeg ? "image/jpeg" : "image/png");
			}
			if (Name != null)
				Helper.WriteProperty(writer, "name", Name);
			writer.RemoveLastComma();
			return writer.WriteToChunk("}");
		}
	}
}
