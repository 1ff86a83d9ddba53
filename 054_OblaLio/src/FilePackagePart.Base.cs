using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Packaging;
using OblaLio.Collections;

namespace OblaLio
{
    /// <summary>
    /// A part of a FilePackage: the package parts reached through relationships of RelationshipType
    /// whose path is the one GetPath gives for their storage name.
    /// </summary>
    internal abstract class FilePackagePart : IDocPackagePart
    {
        private readonly FilePackage filePackage;

        protected FilePackagePart(FilePackage filePackage)
        {
            this.filePackage = filePackage;
        }

        public FilePackage FilePackage
        {
            get { return filePackage; }
        }

        public IDocPackage Package
        {
            get { return filePackage; }
        }

        /// <summary>
        /// Set by FilePackage when it creates the part.
        /// </summary>
        public DocPackagePartId Id { get; internal set; }

        public abstract string RelationshipType { get; }

        /// <summary>
        /// The part path of the storage with the given name; parts without a folder of their own
        /// keep their storages under /OblaLio/.
        /// </summary>
        public virtual string GetPath(string name)
        {
            return "/OblaLio/" + (string.IsNullOrEmpty(name) ? Id.ToString() : name);
        }

        /// <summary>
        /// The storage name of a package part, the inverse of GetPath.
        /// </summary>
        protected virtual string GetStorageName(PackagePart part)
        {
            return Path.GetFileName(GetPackagePartPath(part));
        }

        protected static string GetPackagePartPath(PackagePart part)
        {
            return part.Uri.OriginalString;
        }

        protected PackagePart PackageRelationshipToPackagePart(PackageRelationship rel)
        {
            return filePackage.Package.GetPart(PackUriHelper.ResolvePartUri(rel.SourceUri, rel.TargetUri));
        }

        /// <summary>
        /// The internal relationships of the given type whose target part exists: those of the
        /// package itself when fromPackage is true, else those of the main document part.
        /// </summary>
        protected IEnumerable<PackageRelationship> WalkInternalRelationshipsToExistingParts(string relationshipType, bool fromPackage)
        {
            return WalkInternalRelationshipsToExistingParts(rel => rel.RelationshipType == relationshipType, fromPackage);
        }

        protected IEnumerable<PackageRelationship> WalkInternalRelationshipsToExistingParts(Predicate<PackageRelationship> include, bool fromPackage)
        {
            var package = filePackage.Package;
            PackageRelationshipCollection relationships;
            if (fromPackage)
                relationships = package.GetRelationships();
            else
            {
                var mainDocument = filePackage.GetMainDocumentPart(false);
                if (mainDocument == null)
                    yield break;
                relationships = mainDocument.GetRelationships();
            }

            foreach (var rel in relationships)
            {
                if (rel.TargetMode != TargetMode.Internal || !include(rel))
                    continue;
                if (package.PartExists(PackUriHelper.ResolvePartUri(rel.SourceUri, rel.TargetUri)))
                    yield return rel;
            }
        }

        /// <summary>
        /// The existing package parts of this part: targets of its relationship type whose path
        /// round-trips through GetStorageName and GetPath, or is the default storage's path.
        /// </summary>
        protected virtual IEnumerable<PackagePart> WalkWellKnownPackageParts()
        {
            var seen = new HashSet<Uri>();
            foreach (var fromPackage in new[] { true, false })
            {
                foreach (var rel in WalkInternalRelationshipsToExistingParts(RelationshipType, fromPackage))
                {
                    var part = PackageRelationshipToPackagePart(rel);
                    if (seen.Add(part.Uri) && (IsPathOf(part, GetPath(GetStorageName(part))) || IsPathOf(part, GetPath(null))))
                        yield return part;
                }
            }
        }

        /// <summary>
        /// The existing package part at the path of the named storage; a null name gives the
        /// default storage, and a part with a fixed path has it for every name.
        /// </summary>
        protected PackagePart GetWellKnownPackagePart(string name)
        {
            var path = GetPath(name);
            foreach (var part in WalkWellKnownPackageParts())
            {
                if (IsPathOf(part, path))
                    return part;
            }
            return null;
        }

        private static bool IsPathOf(PackagePart part, string path)
        {
            return !string.IsNullOrEmpty(path) && part.Uri == PackUriHelper.CreatePartUri(new Uri(path, UriKind.Relative));
        }

        public ICollection<string> StorageNames
        {
            get
            {
                var names = new List<string>();
                foreach (var part in WalkWellKnownPackageParts())
                    names.Add(GetStorageName(part));
                return names;
            }
        }

        /// <summary>
        /// With create, a storage that creates its package part when first opened; else the
        /// existing storage of that name, or null.
        /// </summary>
        public virtual DocPackageStorage GetStorage(string name, bool create)
        {
            if (create)
                return new CreatePartStorage(this, name);
            return PackagePartStorage.Create(GetWellKnownPackagePart(name), RelationshipType);
        }

        public ICollection<KeyValuePair<string, DocPackageStorage>> GetAllExistingStoragePairs(string suffix = null)
        {
            var pairs = new List<KeyValuePair<string, DocPackageStorage>>();
            foreach (var part in WalkWellKnownPackageParts())
            {
                var name = GetStorageName(part);
                if (suffix == null || name.EndsWith(suffix, StringComparison.Ordinal))
                    pairs.Add(new KeyValuePair<string, DocPackageStorage>(name, PackagePartStorage.Create(part, RelationshipType)));
            }
            return pairs;
        }

        public virtual ICollection<DocPackageStorage> Storages
        {
            get
            {
                var storages = new List<DocPackageStorage>();
                foreach (var pair in GetAllExistingStoragePairs())
                    storages.Add(pair.Value);
                return storages;
            }
        }

        /// <summary>
        /// The package parts belong to the FilePackage, which closes them.
        /// </summary>
        public void Dispose()
        {
        }
    }
}
