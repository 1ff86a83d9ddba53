using System.IO;
using System.IO.Packaging;

namespace OblaLio
{
    /// <summary>
    /// A read-only copy of a package part and of the relationship that leads to it, kept in
    /// memory so that it can be written into another package after this one is closed.
    /// </summary>
    internal class CachedPartStorage : DocPackageStorage
    {
        private readonly string path;
        private readonly byte[] contents;
        private readonly string contentType;
        private readonly CompressionOption compressionOption;
        private readonly string relationshipType;
        private readonly bool isPackageRelationship;

        private CachedPartStorage(PackagePart part, PackageRelationship rel)
        {
            path = part.Uri.OriginalString;
            contentType = part.ContentType;
            compressionOption = part.CompressionOption;
            relationshipType = rel.RelationshipType;
            isPackageRelationship = rel.SourceUri.OriginalString == "/";
            RelId = rel.Id;
            using (var stream = part.GetStream(FileMode.Open, FileAccess.Read))
            using (var memory = new MemoryStream())
            {
                stream.CopyTo(memory);
                contents = memory.ToArray();
            }
        }

        public static CachedPartStorage Create(PackagePart part, PackageRelationship rel)
        {
            return new CachedPartStorage(part, rel);
        }

        /// <summary>
        /// The full part path, as the lock box names its storages.
        /// </summary>
        public override string Name
        {
            get { return path; }
        }

        public override string FullName
        {
            get { return path; }
        }

        public string ContentType
        {
            get { return contentType; }
        }

        public CompressionOption CompressionOption
        {
            get { return compressionOption; }
        }

        public string RelationshipType
        {
            get { return relationshipType; }
        }

        public bool IsPackageRelationship
        {
            get { return isPackageRelationship; }
        }

        public override Stream Open(FileMode mode, FileAccess access)
        {
            if ((access & FileAccess.Write) == FileAccess.Write)
                throw new IOException(path + " is read-only");
            return new MemoryStream(contents, false);
        }
    }
}
