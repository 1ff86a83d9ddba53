using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Packaging;
using System.Linq;
using System.Security.Cryptography;
using System.Xml.Serialization;

namespace OblaLio
{
    /// <summary>
    /// A document package: a package file on disk holding the document's parts. A package opened
    /// for writing is a temporary file beside the target, which CommitStorage puts in its place.
    /// </summary>
    internal class FilePackage : Disposable, IDocPackage
    {
        private readonly Package package;
        private readonly string path;
        private readonly string targetPath;
        private readonly Dictionary<DocPackagePartId, FilePackagePart> parts = new Dictionary<DocPackagePartId, FilePackagePart>();
        private readonly List<IDocPackageExtension> extensions = new List<IDocPackageExtension>();
        private IList<DocumentVersion> versionHistory;
        private IDictionary<Guid, int> highestSavedFromReleaseVersions;
        private bool versionHistoryRead;
        private int usages;
        private bool closePending;
        private bool committed;
        private bool deleteOnClose;

        public FilePackage(Package package, string path, string targetPath)
        {
            this.package = package;
            this.path = path;
            this.targetPath = targetPath;
        }

        public Package Package
        {
            get { return package; }
        }

        /// <summary>
        /// The file this package is read from or written to.
        /// </summary>
        public string Path
        {
            get { return path; }
        }

        /// <summary>
        /// The file the package stands for: for a write, the file CommitStorage replaces.
        /// </summary>
        public string TargetPath
        {
            get { return targetPath; }
        }

        public bool IsWritable
        {
            get { return !committed && FilePackageDatabase.IsWriteAccess(package.FileOpenAccess); }
        }

        #region Usage and lifetime

        public IDisposable AddUsage()
        {
            usages++;
            return new Usage(this);
        }

        private class Usage : IDisposable
        {
            private FilePackage package;

            public Usage(FilePackage package)
            {
                this.package = package;
            }

            public void Dispose()
            {
                if (package == null)
                    return;
                package.usages--;
                if (package.usages == 0 && package.closePending)
                    package.Close();
                package = null;
            }
        }

        /// <summary>
        /// The package file stays open while a usage is held; it is closed when the last one ends.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing)
                {
                    if (usages > 0)
                        closePending = true;
                    else
                        Close();
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        private void Close()
        {
            closePending = false;
            if (committed)
                return;
            var write = IsWritable;
            package.Close();
            committed = true;
            // a write that was never committed leaves the target as it was
            if ((write && path != targetPath) || deleteOnClose)
                File.Delete(path);
        }

        /// <summary>
        /// Writes the package and puts the written file in place of the target.
        /// </summary>
        public void CommitStorage()
        {
            if (versionHistory != null && IsWritable)
                WriteVersionHistory();
            package.Close();
            committed = true;
            if (path == targetPath)
                return;
            if (File.Exists(targetPath))
                File.Replace(path, targetPath, null);
            else
                File.Move(path, targetPath);
        }

        public IDocPackage OpenTemporaryCopy(FileMode mode, FileAccess access)
        {
            var copyPath = System.IO.Path.GetTempFileName();
            File.Copy(path, copyPath, true);
            var copy = FilePackageDatabase.OpenPackage(copyPath, copyPath, mode, access);
            copy.deleteOnClose = true;
            return copy;
        }

        #endregion

        #region Checksums

        /// <summary>
        /// The checksum part holds one line per checked part: its path, a tab, and the SHA-1
        /// checksum of its contents as ChecksumStream formats it. A package without the part has
        /// nothing to check; every part must still read to its end.
        /// </summary>
        public bool ValidateChecksums()
        {
            try
            {
                var expected = new Dictionary<string, string>();
                var checksumUri = new Uri(PackagePartPath.Checksum, UriKind.Relative);
                if (package.PartExists(checksumUri))
                {
                    using (var reader = new StreamReader(package.GetPart(checksumUri).GetStream(FileMode.Open, FileAccess.Read)))
                    {
                        string line;
                        while ((line = reader.ReadLine()) != null)
                        {
                            var fields = line.Split('\t');
                            if (fields.Length != 2 || !ChecksumStream.ValidateChecksumFormat(fields[1]))
                                return false;
                            expected[fields[0]] = fields[1];
                        }
                    }
                }

                foreach (var part in package.GetParts())
                {
                    var partPath = part.Uri.OriginalString;
                    if (partPath == PackagePartPath.Checksum)
                        continue;
                    string checksum;
                    using (var hash = SHA1.Create())
                    {
                        var checksumStream = new ChecksumStream(Stream.Null, hash, CryptoStreamMode.Write);
                        using (var stream = part.GetStream(FileMode.Open, FileAccess.Read))
                            stream.CopyTo(checksumStream);
                        ((IDisposable)checksumStream).Dispose();
                        checksum = checksumStream.Checksum;
                    }
                    string expectedChecksum;
                    if (expected.TryGetValue(partPath, out expectedChecksum) && expectedChecksum != checksum)
                        return false;
                }
                return true;
            }
            catch (IOException)
            {
                return false;
            }
            catch (InvalidOperationException)
            {
                return false;
            }
            catch (FormatException)
            {
                return false;
            }
        }

        #endregion

        #region Parts

        public IDocPackagePart GetPart(DocPackagePartId partId)
        {
            FilePackagePart part;
            if (!parts.TryGetValue(partId, out part))
            {
                part = CreatePart(partId);
                part.Id = partId;
                parts.Add(partId, part);
            }
            return part;
        }

        private FilePackagePart CreatePart(DocPackagePartId partId)
        {
            switch (partId)
            {
                case DocPackagePartId.Schema: return new SchemaPart(this);
                case DocPackagePartId.LockBox: return new LockBoxPart(this);
                case DocPackagePartId.Foreign: return new ForeignPart(this);
                case DocPackagePartId.VersionHistory: return new VersionHistoryPart(this);
                case DocPackagePartId.MainDocument: return new MainDocumentPart(this);
                case DocPackagePartId.LightweightDocument: return new LightweightDocumentPart(this);
                case DocPackagePartId.BodyGeometry: return new BodyGeometryPart(this);
                case DocPackagePartId.LightweightBodyGeometry: return new LightweightBodyGeometryPart(this);
                case DocPackagePartId.SubDBodyGeometry: return new SubDBodyGeometryPart(this);
                case DocPackagePartId.ThreadBodyGeometry: return new ThreadBodyGeometryPart(this);
                case DocPackagePartId.ThreadShellGeometry: return new ThreadShellGeometryPart(this);
                case DocPackagePartId.PartBodyGeometry: return new PartBodyGeometryPart(this);
                case DocPackagePartId.PartThreadBodyGeometry: return new PartThreadBodyGeometryPart(this);
                case DocPackagePartId.DocumentCompletionPlaceholder: return new DocumentCompletionPlaceholderPart(this);
                case DocPackagePartId.AppProperties: return new AppPropertiesPart(this);
                case DocPackagePartId.CoreProperties: return new CorePropertiesPart(this);
                case DocPackagePartId.CustomProperties: return new CustomPropertiesPart(this);
                case DocPackagePartId.BodyFacets: return new BodyFacetsPart(this);
                case DocPackagePartId.HiddenLines: return new HiddenLinePart(this);
                case DocPackagePartId.RenderLists: return new RenderListPart(this);
                case DocPackagePartId.RefImage: return new RefImagePart(this);
                case DocPackagePartId.Blockings: return new BlockingsPart(this);
                case DocPackagePartId.SpecialResults: return new SpecialResultsPart(this);
                case DocPackagePartId.MelmedexMeshingIntegration: return new MelmedexMeshingIntegrationPart(this);
                case DocPackagePartId.MelmedexModelingIntegration: return new MelmedexModelingIntegrationPart(this);
                case DocPackagePartId.DocThumbnail: return new DocThumbnailPart(this);
                case DocPackagePartId.SheetThumbnail: return new SheetImagePart(this);
                case DocPackagePartId.CustomImage: return new CustomImagePart(this);
                case DocPackagePartId.Windows: return new WindowsPart(this);
                case DocPackagePartId.Replay: return new ReplayPart(this);
                case DocPackagePartId.Addin: return new AddinPart(this);
                case DocPackagePartId.PersistenceMap: return new PersistenceMapPart(this);
                case DocPackagePartId.DiscoMetaData: return new DiscoMetaDataPart(this);
                default: throw new ArgumentOutOfRangeException("partId", partId, null);
            }
        }

        public PackagePart GetMainDocumentPart(bool create)
        {
            return GetInternalPart(PackagePartPath.MainDocument, DocPackagePartId.MainDocument, "application/xml", create);
        }

        public PackagePart GetVersionHistoryPart(bool create)
        {
            return GetInternalPart(PackagePartPath.VersionHistory, DocPackagePartId.VersionHistory, "application/xml", create);
        }

        /// <summary>
        /// The part at a fixed path, with a package relationship of its part's type; with create,
        /// an existing part is replaced by an empty one.
        /// </summary>
        private PackagePart GetInternalPart(string partPath, DocPackagePartId partId, string contentType, bool create)
        {
            var uri = new Uri(partPath, UriKind.Relative);
            var exists = package.PartExists(uri);
            if (!create)
                return exists ? package.GetPart(uri) : null;

            var relationshipType = ((FilePackagePart)GetPart(partId)).RelationshipType;
            if (exists)
            {
                foreach (var rel in package.GetRelationshipsByType(relationshipType).ToList())
                {
                    if (rel.TargetMode == TargetMode.Internal && PackUriHelper.ResolvePartUri(rel.SourceUri, rel.TargetUri) == uri)
                        package.DeleteRelationship(rel.Id);
                }
                package.DeletePart(uri);
            }
            var part = package.CreatePart(uri, contentType, CompressionOption.Normal);
            package.CreateRelationship(uri, TargetMode.Internal, relationshipType);
            return part;
        }

        #endregion

        #region Versions

        public Guid DocumentId
        {
            get
            {
                var history = VersionHistory;
                return history == null || history.Count == 0 ? Guid.Empty : history[0].Version;
            }
        }

        public Guid DocumentVersion
        {
            get
            {
                var history = VersionHistory;
                return history == null || history.Count == 0 ? Guid.Empty : history[history.Count - 1].Version;
            }
        }

        public IList<DocumentVersion> VersionHistory
        {
            get
            {
                ReadVersionHistory();
                return versionHistory;
            }
        }

        /// <summary>
        /// Written to the version history part when the package is committed.
        /// </summary>
        public void SetVersionAndReleaseHistory(IList<DocumentVersion> versionHistory, IDictionary<Guid, int> highestSavedFromReleaseVersions)
        {
            versionHistoryRead = true;
            this.versionHistory = versionHistory;
            this.highestSavedFromReleaseVersions = highestSavedFromReleaseVersions;
        }

        /// <summary>
        /// The original table is a copy, so changes to the current one leave it as read.
        /// </summary>
        public void GetVersionAndReleaseHistory(out IList<DocumentVersion> versionHistoryList, out IDictionary<Guid, int> highestSavedFromReleaseVersions, out IDictionary<Guid, int> highestSavedFromReleaseVersionsOriginal)
        {
            ReadVersionHistory();
            versionHistoryList = versionHistory;
            highestSavedFromReleaseVersions = this.highestSavedFromReleaseVersions;
            highestSavedFromReleaseVersionsOriginal = this.highestSavedFromReleaseVersions == null
                ? null : new Dictionary<Guid, int>(this.highestSavedFromReleaseVersions);
        }

        /// <summary>
        /// The part holds a VersionHistory: the versions, the index of each one's previous version,
        /// and per version the highest release it was saved from (-1 for none).
        /// </summary>
        private void ReadVersionHistory()
        {
            if (versionHistoryRead)
                return;
            versionHistoryRead = true;
            var part = GetVersionHistoryPart(false);
            if (part == null)
                return;

            VersionHistory history;
            using (var stream = part.GetStream(FileMode.Open, FileAccess.Read))
                history = (VersionHistory)new XmlSerializer(typeof(VersionHistory)).Deserialize(stream);
            var versions = history.Versions ?? new Guid[0];
            versionHistory = DocumentVersionHelper.ConvertToExternalForm(versions, history.History ?? new int[0]);
            highestSavedFromReleaseVersions = new Dictionary<Guid, int>();
            if (history.HighestSavedFromMajorReleases != null)
            {
                for (var i = 0; i < versions.Length && i < history.HighestSavedFromMajorReleases.Length; i++)
                {
                    if (history.HighestSavedFromMajorReleases[i] >= 0)
                        highestSavedFromReleaseVersions[versions[i]] = history.HighestSavedFromMajorReleases[i];
                }
            }
        }

        private void WriteVersionHistory()
        {
            var history = new VersionHistory();
            DocumentVersionHelper.ConvertToInternalForm(versionHistory, out history.Versions, out history.History);
            history.HighestSavedFromMajorReleases = new int[history.Versions.Length];
            for (var i = 0; i < history.Versions.Length; i++)
            {
                int release;
                history.HighestSavedFromMajorReleases[i] = highestSavedFromReleaseVersions != null
                    && highestSavedFromReleaseVersions.TryGetValue(history.Versions[i], out release) ? release : -1;
            }
            using (var stream = GetVersionHistoryPart(true).GetStream(FileMode.Create, FileAccess.Write))
                new XmlSerializer(typeof(VersionHistory)).Serialize(stream, history);
        }

        #endregion

        #region Relationships

        /// <summary>
        /// The relationships to other documents: the package's external relationships.
        /// </summary>
        public ICollection<IDocPackageRelationship> Relationships
        {
            get
            {
                var relationships = new List<IDocPackageRelationship>();
                foreach (var rel in package.GetRelationships())
                {
                    if (rel.TargetMode == TargetMode.External)
                        relationships.Add(new FilePackageRelationship(rel));
                }
                return relationships;
            }
        }

        public IDocPackageRelationship CreateRelationship(string targetAbsolutePath, string relationshipType, Guid targetDocId, Guid targetDocVersion)
        {
            int pathStepsUp, pathStepsDown;
            GetPathSteps(targetAbsolutePath, out pathStepsUp, out pathStepsDown);
            var uri = FilePackageRelationship.EncodeTargetUri(targetAbsolutePath, targetDocId, targetDocVersion, pathStepsUp, pathStepsDown);
            return new FilePackageRelationship(package.CreateRelationship(uri, TargetMode.External, relationshipType));
        }

        public IDocPackageRelationship CreateRelationship(string targetAbsolutePath, string relationshipType)
        {
            return CreateRelationship(targetAbsolutePath, relationshipType, Guid.Empty, Guid.Empty);
        }

        /// <summary>
        /// The steps from the folder of the target file up to the folder it shares with the
        /// target, and from there down to the target's folder; -1 when they share none.
        /// </summary>
        private void GetPathSteps(string targetAbsolutePath, out int pathStepsUp, out int pathStepsDown)
        {
            pathStepsUp = pathStepsDown = -1;
            var fromFolder = System.IO.Path.GetDirectoryName(System.IO.Path.GetFullPath(targetPath));
            var toFolder = System.IO.Path.GetDirectoryName(targetAbsolutePath);
            if (string.IsNullOrEmpty(fromFolder) || string.IsNullOrEmpty(toFolder))
                return;
            var separators = new[] { System.IO.Path.DirectorySeparatorChar, System.IO.Path.AltDirectorySeparatorChar };
            var from = fromFolder.Split(separators, StringSplitOptions.RemoveEmptyEntries);
            var to = toFolder.Split(separators, StringSplitOptions.RemoveEmptyEntries);
            var common = 0;
            while (common < from.Length && common < to.Length && string.Equals(from[common], to[common], StringComparison.OrdinalIgnoreCase))
                common++;
            if (common == 0)
                return;
            pathStepsUp = from.Length - common;
            pathStepsDown = to.Length - common;
        }

        public IDocPackageRelationship GetRelationship(string id)
        {
            return package.RelationshipExists(id) ? new FilePackageRelationship(package.GetRelationship(id)) : null;
        }

        public IDocPackageRelationship GetRelationship(string targetAbsolutePath, string relationshipType)
        {
            foreach (var rel in package.GetRelationshipsByType(relationshipType))
            {
                if (rel.TargetMode != TargetMode.External)
                    continue;
                var relationship = new FilePackageRelationship(rel);
                if (relationship.TargetAbsolutePath == targetAbsolutePath)
                    return relationship;
            }
            return null;
        }

        public IDocPackageRelationship DemandRelationship(string targetAbsolutePath, string relationshipType, Guid targetDocId, Guid targetDocVersion)
        {
            return GetRelationship(targetAbsolutePath, relationshipType)
                ?? CreateRelationship(targetAbsolutePath, relationshipType, targetDocId, targetDocVersion);
        }

        #endregion

        #region Extensions

        /// <summary>
        /// False when the extension is already added.
        /// </summary>
        public bool AddExtension(IDocPackageExtension extension)
        {
            if (extensions.Contains(extension))
                return false;
            extensions.Add(extension);
            return true;
        }

        public bool RemoveExtension(IDocPackageExtension extension)
        {
            return extensions.Remove(extension);
        }

        public TDocPackageExtension GetExtension<TDocPackageExtension>() where TDocPackageExtension : class, IDocPackageExtension
        {
            return extensions.OfType<TDocPackageExtension>().FirstOrDefault();
        }

        #endregion

        #region Document properties

        /// <summary>
        /// The document properties are the package's core properties.
        /// </summary>
        public void SetDocumentProperties(DocumentProperties docProps)
        {
            var properties = package.PackageProperties;
            properties.Category = docProps.Category;
            properties.ContentStatus = docProps.ContentStatus;
            properties.ContentType = docProps.ContentType;
            properties.Created = docProps.Created;
            properties.Creator = docProps.Creator;
            properties.Description = docProps.Description;
            properties.Identifier = docProps.Identifier;
            properties.Keywords = docProps.Keywords;
            properties.Language = docProps.Language;
            properties.LastModifiedBy = docProps.LastModifiedBy;
            properties.LastPrinted = docProps.LastPrinted;
            properties.Modified = docProps.Modified;
            properties.Revision = docProps.Revision;
            properties.Subject = docProps.Subject;
            properties.Title = docProps.Title;
            properties.Version = docProps.Version;
        }

        /// <summary>
        /// Sets the values the package holds; the others are left as they are.
        /// </summary>
        public void GetDocumentProperties(DocumentProperties docProps)
        {
            var properties = package.PackageProperties;
            if (properties.Category != null)
                docProps.Category = properties.Category;
            if (properties.ContentStatus != null)
                docProps.ContentStatus = properties.ContentStatus;
            if (properties.ContentType != null)
                docProps.ContentType = properties.ContentType;
            if (properties.Created != null)
                docProps.Created = properties.Created;
            if (properties.Creator != null)
                docProps.Creator = properties.Creator;
            if (properties.Description != null)
                docProps.Description = properties.Description;
            if (properties.Identifier != null)
                docProps.Identifier = properties.Identifier;
            if (properties.Keywords != null)
                docProps.Keywords = properties.Keywords;
            if (properties.Language != null)
                docProps.Language = properties.Language;
            if (properties.LastModifiedBy != null)
                docProps.LastModifiedBy = properties.LastModifiedBy;
            if (properties.LastPrinted != null)
                docProps.LastPrinted = properties.LastPrinted;
            if (properties.Modified != null)
                docProps.Modified = properties.Modified;
            if (properties.Revision != null)
                docProps.Revision = properties.Revision;
            if (properties.Subject != null)
                docProps.Subject = properties.Subject;
            if (properties.Title != null)
                docProps.Title = properties.Title;
            if (properties.Version != null)
                docProps.Version = properties.Version;
        }

        #endregion
    }
}
