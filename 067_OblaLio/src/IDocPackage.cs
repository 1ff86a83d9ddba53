/*
 * Contract for a disposable package that holds one document: its paths, document Guid and version,
 * version history, relationships to other packages, parts, pluggable extensions and document
 * properties. Relationships and parts come back as IDocPackageRelationship and IDocPackagePart
 * objects, and extensions are looked up by their type.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace OblaLio
{
    public interface IDocPackage : IDisposable
    {
        /// <summary>
        /// Returns an IDisposable handle, so a usage can be scoped with a using block.
        /// </summary>
        IDisposable AddUsage();

        IDocPackage OpenTemporaryCopy(FileMode mode, FileAccess access);

        string Path { get; }
        string TargetPath { get; }
        Guid DocumentId { get; }
        Guid DocumentVersion { get; }
        IList<DocumentVersion> VersionHistory { get; }
        void SetVersionAndReleaseHistory(IList<DocumentVersion> versionHistory, IDictionary<Guid, int> highestSavedFromReleaseVersions);
        /// <summary>
        /// Reads one more dictionary than the setter writes; the third out parameter has no input
        /// counterpart in SetVersionAndReleaseHistory.
        /// </summary>
        void GetVersionAndReleaseHistory(out IList<DocumentVersion> versionHistoryList, out IDictionary<Guid, int> highestSavedFromReleaseVersions, out IDictionary<Guid, int> highestSavedFromReleaseVersionsOriginal);

        ICollection<IDocPackageRelationship> Relationships { get; }
        IDocPackageRelationship CreateRelationship(string targetAbsolutePath, string relationshipType, Guid targetDocId, Guid targetDocVersion);
        IDocPackageRelationship CreateRelationship(string targetAbsolutePath, string relationshipType);
        IDocPackageRelationship GetRelationship(string id);
        IDocPackageRelationship GetRelationship(string targetAbsolutePath, string relationshipType);
        IDocPackageRelationship DemandRelationship(string targetAbsolutePath, string relationshipType, Guid targetDocId, Guid targetDocVersion);

        IDocPackagePart GetPart(DocPackagePartId partId);
        
        bool AddExtension(IDocPackageExtension extension);
        bool RemoveExtension(IDocPackageExtension extension);
        TDocPackageExtension GetExtension<TDocPackageExtension>() where TDocPackageExtension : class, IDocPackageExtension;
        
        void SetDocumentProperties(DocumentProperties docProps);
        /// <summary>
        /// Takes a caller-supplied DocumentProperties instead of returning one.
        /// </summary>
        void GetDocumentProperties(DocumentProperties docProps);

        Boolean IsDisposed { get; }
    }
}
