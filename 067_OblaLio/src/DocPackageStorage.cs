using System;
using System.Collections.Specialized;
using System.IO;

namespace OblaLio
{
    /// <summary>
    /// The storage for a part or a relationship.
    /// </summary>
    public abstract class DocPackageStorage
    {
        /// <summary>
        /// Created once per storage and never replaced, so callers may hold on to the collection
        /// that ContentTypeAttributes returns.
        /// </summary>
        private readonly NameValueCollection attributes = new NameValueCollection();

        /// <summary>
        /// Gets the name of the resource, e.g. part_0.xml.
        /// </summary>
        public abstract string Name { get; }

        /// <summary>
        /// Gets the full name including path.
        /// 
        /// The full name is based on what was passed to CreatePartStorage() or CreateRelationshipStorage()
        /// rather than the actual full path on disk which might have been created with 8.3 path and then expanded.
        /// The problem manifests itself on multi-user path because one person writes the full path of the user name and another tries to read the same part.
        /// </summary>
        public abstract string FullName { get; }

        /// <summary>
        /// Name value pairs that describe additional attributes on the part
        /// </summary>
        public NameValueCollection ContentTypeAttributes => attributes;

        /// <summary>
        /// Opens the storage.
        /// </summary>
        /// <param name="mode">The mode</param>
        /// <param name="access">The access</param>
        /// <returns>The stream.</returns>
        public abstract Stream Open(FileMode mode, FileAccess access);

        /// <summary>
        /// The fragment (after the '#' character) on the converted object's mime type.
        /// </summary>
        public string RelationshipTypeFragment
        {
            get => fragment;
            set => fragment = value;
        }
        /// <summary>
        /// Starts empty rather than null, so readers can use the value without a null check.
        /// </summary>
        private string fragment = string.Empty;

        /// <summary>
        /// gets or sets the relationship id for this storage
        /// If the id is empty then a new one is generated.
        /// </summary>
        public string RelId
        {
            get => relId;
            set => relId = value;
        }
        /// <summary>
        /// Starts empty; an empty id is the case in which a new id is generated.
        /// </summary>
        private string relId = string.Empty;

        /// <summary>
        /// A temporary proxy to additional data that can be
        /// attached to this storage.  This is used by the
        /// mixed body geometry to store the primary id,
        /// but this should change when that code is refactored.
        /// </summary>
        public virtual IDocPackageStorageData Data => null;
    }

    /// <summary>
    /// Relationship that holds only an id, a target path and a type; it has no document identity.
    /// </summary>
    internal class FakeDocPackageRelationship : IDocPackageRelationship
    {
        private readonly string id;
        private readonly string absolutePath;
        private readonly string type;

        public FakeDocPackageRelationship(string id, string absolutePath, string type)
        {
            this.id = id;
            this.absolutePath = absolutePath;
            this.type = type;
        }

        public string Id => id;

        public string Type => type;

        /// <summary>
        /// This relationship carries no document id, so reading it throws NotSupportedException.
        /// </summary>
        public Guid DocumentId => throw new NotSupportedException();

        /// <summary>
        /// No document version is carried either; reading it throws NotSupportedException.
        /// </summary>
        public Guid DocumentVersion => throw new NotSupportedException();

        public string TargetAbsolutePath => absolutePath;

        /// <summary>
        /// Only an absolute target is known, so the relative path is always empty.
        /// </summary>
        public string TargetRelativePath => string.Empty;
    }
}
