using System.IO;
using System.IO.Packaging;

namespace OblaLio
{
    /// <summary>
    /// The storage of an existing package part.
    /// </summary>
    internal class PackagePartStorage : DocPackageStorage
    {
        private readonly PackagePart part;

        private PackagePartStorage(PackagePart part, string relationshipType)
        {
            this.part = part;
            // the relationship that leads to the part, so a copy is written under the same id
            foreach (var rel in part.Package.GetRelationshipsByType(relationshipType))
            {
                if (rel.TargetMode == TargetMode.Internal && PackUriHelper.ResolvePartUri(rel.SourceUri, rel.TargetUri) == part.Uri)
                {
                    RelId = rel.Id;
                    break;
                }
            }
        }

        /// <summary>
        /// Null when there is no part.
        /// </summary>
        public static DocPackageStorage Create(PackagePart part, string relationshipType)
        {
            return part == null ? null : new PackagePartStorage(part, relationshipType);
        }

        public override string Name
        {
            get { return Path.GetFileName(FullName); }
        }

        public override string FullName
        {
            get { return part.Uri.OriginalString; }
        }

        public override Stream Open(FileMode mode, FileAccess access)
        {
            return part.GetStream(mode, access);
        }
    }
}
