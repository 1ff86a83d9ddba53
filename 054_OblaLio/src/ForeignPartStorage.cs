/*
 * Gathers package parts reached from the package root through relationships that are neither
 * external, root-type nor well-known, so they can be recreated later in a package. GetStorages
 * walks the package relationships, and CreateStorage adds each target part, plus every existing
 * internal part it links to, as one ForeignPartStorage per part. Each storage copies its part's
 * URI, content type, compression and relationships into a ForeignPartStorageData, which also
 * records the package relationships pointing at the part. A storage built from data alone creates
 * the part and both kinds of relationships when first opened.
 */
using System.IO;
using System.IO.Packaging;
using System.Collections.Generic;
using System;
using OblaLio.Collections;

namespace OblaLio
{
	internal struct PackageRelationshipData
	{
		private readonly string type;
		private readonly string id;

		public PackageRelationshipData(string type, string id)
		{
			this.type = type;
			this.id = id;
		}

		public string Type
		{
			get { return this.type; }
		}

		public string Id
		{
			get { return this.id; }
		}
	}

	internal struct PartRelationshipData
	{
		private readonly string type;
		private readonly string id;
		/// <summary>
		/// Holds the target URI's original string, which CreatePackagePart turns back into a
		/// relative Uri.
		/// </summary>
		private readonly string targetPath;
		private readonly TargetMode targetMode;

		public PartRelationshipData(string type, string id, TargetMode targetMode, string targetPath)
		{
			this.type = type;
			this.id = id;
			this.targetPath = targetPath;
			this.targetMode = targetMode;
		}
		
		public string Type
		{
			get { return this.type; }
		}

		public string Id
		{
			get { return this.id; }
		}

		public TargetMode TargetMode
		{
			get { return this.targetMode; }
		}

		public string TargetPath
		{
			get { return this.targetPath; }
		}
	}

	internal class ForeignPartStorageData : IDocPackageStorageData
	{
		private readonly string path;
		private readonly string contentType;
		private readonly CompressionOption compression;
		private LazyList<PartRelationshipData> partRelationships;
		private LazyList<PackageRelationshipData> packageRelationships;

		/// <summary>
		/// Copies every part relationship, external ones included; package relationships are not
		/// known here and are added afterwards by GetStorages through AddPackageRelationship.
		/// </summary>
		public ForeignPartStorageData(PackagePart part)
		{
			this.path = part.Uri.OriginalString;
			this.contentType = part.ContentType;
			this.compression = part.CompressionOption;
			foreach (PackageRelationship rel in part.GetRelationships())
			{
				this.partRelationships.Add(
					new PartRelationshipData(rel.RelationshipType, rel.Id, rel.TargetMode, rel.TargetUri.OriginalString));
			}
		}

		public void AddPackageRelationship(PackageRelationship rel)
		{
			this.packageRelationships.Add(new PackageRelationshipData(rel.RelationshipType, rel.Id));
		}

		public string Path
		{
			get { return this.path; }
		}

		/// <summary>
		/// Relationship ids are passed through unchanged, so content referring to them by id still
		/// matches. Each recorded package relationship is recreated as Internal and aimed at this
		/// part's URI.
		/// </summary>
		public PackagePart CreatePackagePart(Package package)
		{
			Uri uri = new Uri(this.path, UriKind.Relative);
			PackagePart part = package.CreatePart(uri, this.contentType, this.compression);
			foreach (PartRelationshipData rel in partRelationships)
			{
				Uri targetUri = new Uri(rel.TargetPath, UriKind.Relative);
				part.CreateRelationship(targetUri, rel.TargetMode, rel.Type, rel.Id);
			}
			foreach (PackageRelationshipData rel in packageRelationships)
				package.CreateRelationship(uri, TargetMode.Internal, rel.Type, rel.Id);
			return part;
		}

		public DocPackageStorage CreateDocPackageStorage(IDocPackagePart part)
		{
			// The cast needs part to be a ForeignPart; any other IDocPackagePart throws
			// InvalidCastException.
			return new ForeignPartStorage(((ForeignPart)part).FilePackage.Package, this);
		}
	}

	internal class ForeignPartStorage : DocPackageStorage
	{
		private readonly ForeignPartStorageData data;
		private readonly Package package;
		private PackagePart part;

		/// <summary>
		/// Wraps a part that already exists, so Open returns that part's stream directly.
		/// </summary>
		public ForeignPartStorage(Package package, PackagePart part)
		{
			this.package = package;
			this.part = part;
			this.data = new ForeignPartStorageData(part);
		}
		/// <summary>
		/// Leaves part null, so the first Open creates the part in package from data and later
		/// calls reuse it.
		/// </summary>
		public ForeignPartStorage(Package package, ForeignPartStorageData data)
		{
			this.data = data;
			this.package = package;
		}

		private void AddPackageRelationship(PackageRelationship rel)
		{
			this.data.AddPackageRelationship(rel);
		}

		public override string Name
		{
			get
			{
				return this.data.Path;
			}
		}

		public override string FullName
		{
			get
			{
				return this.data.Path;
			}
		}

		public override Stream Open(FileMode mode, FileAccess access)
		{
			if (this.part == null)
			{
				this.part = this.data.CreatePackagePart(this.package);
			}

			return this.part.GetStream(mode, access);
		}

		public override IDocPackageStorageData Data
		{
			get
			{
				return this.data;
			}
		}

        /// <summary>
        /// Example: if package relationships A and B both target /x.xml, the dictionary holds one
        /// storage for /x.xml with both A and B recorded.
        /// </summary>
        public static ICollection<DocPackageStorage> GetStorages(Package package)
        {
			Dictionary<PackagePart, ForeignPartStorage> partToStorage =
				new Dictionary<PackagePart, ForeignPartStorage>();
			foreach (PackageRelationship rel in package.GetRelationships())
			{
				if (rel.TargetMode == TargetMode.External) continue;

				string relationshipType = rel.RelationshipType;
				if (relationshipType.StartsWith(InternalRelationshipType.Root)) continue;
				if (WellKnownRelationshipType.Contains(relationshipType)) continue;

				Uri partUri = UriHelper.GetTargetUri(rel);
				// A relationship whose target part is absent is dropped.
				if (!package.PartExists(partUri)) continue;

				PackagePart part = package.GetPart(partUri);
				// Only the directly targeted part records the package relationship; parts reached
				// through CreateStorage's recursion record none.
				CreateStorage(package, part, partToStorage).AddPackageRelationship(rel);
			}

			return CollectionHelper.ConvertAll<ForeignPartStorage, DocPackageStorage>(partToStorage.Values);
		}

		private static ForeignPartStorage CreateStorage(Package package, PackagePart part, Dictionary<PackagePart, ForeignPartStorage> partToStorage)
		{
			ForeignPartStorage storage;
			if (!partToStorage.TryGetValue(part, out storage))
			{
				storage = new ForeignPartStorage(package, part);
				// Registering the part before following its relationships keeps cyclic links from
				// recursing forever, and a part reached again keeps its first storage.
				partToStorage.Add(part, storage);

				foreach (PackageRelationship partRel in part.GetRelationships())
				{
					if (partRel.TargetMode == TargetMode.External) continue;
					Uri partUri = UriHelper.GetTargetUri(partRel);
					if (!package.PartExists(partUri)) continue;

					PackagePart partPart = package.GetPart(partUri);
					CreateStorage(package, partPart, partToStorage);
				}
			}
		    return storage;
		}
    }
}
