/*
 * Sets up a CreatePartStorage whose compression, content type, relationship type, relationship id,
 * package-level flag and names all come from a CachedPartStorage instead of being worked out from
 * its own path.
 */
namespace OblaLio
{
    // Just like a CreatePartStorage, but the compression type and
    // relationship type come from a different part
    internal class ReplicatePartStorage : CreatePartStorage
    {
        private readonly CachedPartStorage source;

        public ReplicatePartStorage(FilePackagePart part, CachedPartStorage source)
            : base(part, source.Name)
        {
            this.source = source;
            // Copying RelId gives the new relationship the same id as the source's.
            this.RelId = source.RelId;
        }

        /// <summary>
        /// The path argument is ignored here and in GetContentType; both values come from source.
        /// </summary>
        protected override System.IO.Packaging.CompressionOption GetCompressionOption(string path)
        {
            return this.source.CompressionOption;
        }

        protected override string GetContentType(string path)
        {
            return this.source.ContentType;
        }

        protected override string GetRelationshipType()
        {
            return this.source.RelationshipType;
        }

        protected override bool IsPackageRelationship
        {
            get { return this.source.IsPackageRelationship; }
        }

        public override string Name
        {
            get
            {
                return this.source.Name;
            }
        }

        /// <summary>
        /// FullName returns the source's Name, so it always equals Name.
        /// </summary>
        public override string FullName
        {
            get
            {
                return this.source.Name;
            }
        }
    }
}
