/*
 * Represents a named, grouped set of images and controls how they are serialised. While
 * SaveImageWithDef is false, images are saved as storage ids from the package's CustomImageWriter,
 * and loading maps those ids back through a CustomImageReader. The static constructor registers
 * the archiver that writes and reads those images.
 */
using System;
using System.Drawing;
using System.Runtime.Serialization;
using OblaLio.Collections;
using OblaLio.Serialization;

namespace OblaLio
{
	[Serializable]
	public class Decoration : ISerializable
	{
		/// <summary>
		/// Defaults to false, which selects id-based image storage in both serialisation
		/// directions.
		/// </summary>
		public static readonly Flag SaveImageWithDef = (Flag)false;

		public string Name { get; private set; }

		public Image[] Images { get; private set; }

		public string GroupName { get; private set; }

		public Decoration(string name, string groupName, Image[] images)
		{
			Name = name;
			Images = images;
			GroupName = groupName;
		}

		public bool IsDirty { get; private set; }

		public void ClearDirty()
		{
			IsDirty = false;
		}

		static Decoration()
		{
			// Every manager that raises the request receives one CustomImageArchiver.
			PackagePartArchiverManager.ArchiversRequested += delegate(PackagePartArchiverManager manager)
			{
				return new[]
				{
					new CustomImageArchiver(manager)
				};
			};
		}

		protected internal Decoration(IDeserializationProxy proxy)
		{
		}

		public void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			info.AddValue("name", Name);
			info.AddValue("groupName", GroupName);
			if (Images.Length != 0)
			{
				if ((bool)SaveImageWithDef)
				{
					info.AddValue("imageData", Images);
				}
				else
				{
					CustomImageWriter extension = DocPackage.CurrentDocPackage.GetExtension<CustomImageWriter>();
					// GetId throws for images the writer has not stored, so
					// CustomImageArchiver.Save must run for this package before the decoration is
					// serialised.
					info.AddValue("imageIds", Array.ConvertAll(Images, extension.GetId));
				}
			}
			DeserializationProxy.SetType(info, typeof(OblaLio.Serialization.Decoration_v1));
		}

		internal void SetObjectData(OblaLio.Serialization.Decoration_v1 data)
		{
			// Each deserialised decoration starts dirty until ClearDirty is called.
			IsDirty = true;
			Name = data.name;
			GroupName = data.groupName;
			if ((bool)SaveImageWithDef)
			{
				Images = data.imageData;
				return;
			}
			// In standalone mode, or when the package has no reader, Images becomes an empty array
			// and the stored ids are dropped.
			CustomImageReader extension = ((!RuntimeHelper.IsStandalone) ? DocPackage.CurrentDocPackage.GetExtension<CustomImageReader>() : null);
			Images = ((extension != null) ? Array.ConvertAll(data.imageIds, extension.GetImage) : EmptyArray<Image>.Default);
		}
	}
}
