using System.IO;
using System.IO.Packaging;

namespace OblaLio
{
    /// <summary>
    /// A storage that is to be written: its package part and relationship are created when it is
    /// first opened, unless the part was handed in already made.
    /// </summary>
    internal class CreatePartStorage : DocPackageStorage
    {
        private readonly FilePackagePart part;
        private readonly string name;
        private PackagePart packagePart;

        public CreatePartStorage(FilePackagePart part, string name)
            : this(part, name, null)
        {
        }

        public CreatePartStorage(FilePackagePart part, string name, PackagePart packagePart)
        {
            this.part = part;
            this.name = name;
            this.packagePart = packagePart;
        }

        public override string Name
        {
            get { return name; }
        }

        public override string FullName
        {
            get { return part.GetPath(name); }
        }

        protected virtual CompressionOption GetCompressionOption(string path)
        {
            // images are compressed already
            return GetContentType(path).StartsWith("image/") ? CompressionOption.NotCompressed : CompressionOption.Normal;
        }

        protected virtual string GetContentType(string path)
        {
            switch (Path.GetExtension(path).ToLowerInvariant())
            {
                case ".xml":
                    return "application/xml";
                case ".xsd":
                    return "text/xml";
                case ".png":
                    return "image/png";
                case ".jpg":
                case ".jpeg":
                    return "image/jpeg";
                case ".bmp":
                    return "image/bmp";
                default:
                    return "application/octet-stream";
            }
        }

        protected virtual string GetRelationshipType()
        {
            return part.RelationshipType;
        }

        /// <summary>
        /// Whether the relationship to the new part is held by the package itself rather than by
        /// the main document part: the body facets and render lists are the main document's, where
        /// the previews (BrasaLia's and the program's Preview.Scene) read them.
        /// </summary>
        protected virtual bool IsPackageRelationship
        {
            get { return part.Id != DocPackagePartId.BodyFacets && part.Id != DocPackagePartId.RenderLists; }
        }

        public override Stream Open(FileMode mode, FileAccess access)
        {
            if (packagePart == null)
                packagePart = CreatePackagePart();
            return packagePart.GetStream(mode, access);
        }

        private PackagePart CreatePackagePart()
        {
            var package = part.FilePackage.Package;
            var path = FullName;
            var uri = PackUriHelper.CreatePartUri(new System.Uri(path, System.UriKind.Relative));
            // a storage written again replaces the part written before
            if (package.PartExists(uri))
                package.DeletePart(uri);
            var created = package.CreatePart(uri, GetContentType(path), GetCompressionOption(path));

            var relationshipType = GetRelationshipType();
            if (!string.IsNullOrEmpty(relationshipType))
            {
                var id = string.IsNullOrEmpty(RelId) ? null : RelId;
                PackageRelationship rel;
                if (IsPackageRelationship)
                    rel = package.CreateRelationship(uri, TargetMode.Internal, relationshipType, id);
                else
                    rel = part.FilePackage.GetMainDocumentPart(false).CreateRelationship(uri, TargetMode.Internal, relationshipType, id);
                RelId = rel.Id;
            }
            return created;
        }
    }
}
