/*
 * Saves and loads the images of every decoration in the document's presentation as separate
 * storages of a package part. It passes each image through a CustomImageWriter or
 * CustomImageReader extension attached to the package. Other code then resolves images and storage
 * ids through those extensions.
 */
using System.Collections.Generic;
using System.Drawing;

namespace OblaLio
{
	internal class CustomImageArchiver : PackagePartArchiver
	{
		/// <summary>
		/// Looked up again on every access through the manager's document and its presentation
		/// context.
		/// </summary>
		private IDictionary<string, Decoration> DecorationTable
		{
			get
			{
				IDocument document = base.Manager.Document;
				return Presentation.GetPresentation(DocManager.Instance.GetContext(document)).DecorationTable;
			}
		}

		public override bool HasContentsToSave => DecorationTable.Count > 0;

		public CustomImageArchiver(PackagePartArchiverManager manager)
			: base(manager, DocPackagePartId.CustomImage)
		{
		}

		public override void Save(IDocPackagePart part)
		{
			IDocPackage package = part.Package;
			// An existing writer is cleared rather than replaced, so the package keeps one writer
			// holding only the current save's mappings.
			CustomImageWriter customImageWriter = package.GetExtension<CustomImageWriter>();
			if (customImageWriter != null)
			{
				customImageWriter.Clear();
			}
			else
			{
				customImageWriter = new CustomImageWriter();
				package.AddExtension(customImageWriter);
			}
			// The counter is not reset per decoration, so names stay unique across the part. For
			// example, decorations with 2 and 1 images produce image0, image1 and image2.
			int imageIndex = 0;
			foreach (Decoration value in DecorationTable.Values)
			{
				Image[] images = value.Images;
				for (int i = 0; i < images.Length; i++)
				{
					string name = $"image{imageIndex++}";
					customImageWriter.WriteImage(part, name, images[i]);
				}
			}
		}

		public override void Load(IDocPackagePart part)
		{
			ICollection<string> storageNames = part.StorageNames;
			// With no storages, the method returns before any reader extension is created or
			// cleared.
			if (storageNames.Count == 0)
			{
				return;
			}
			IDocPackage package = part.Package;
			CustomImageReader customImageReader = package.GetExtension<CustomImageReader>();
			if (customImageReader != null)
			{
				customImageReader.Clear();
			}
			else
			{
				customImageReader = new CustomImageReader();
				package.AddExtension(customImageReader);
			}
			foreach (string item in storageNames)
			{
				customImageReader.ReadImage(part, item);
			}
		}
	}
}
