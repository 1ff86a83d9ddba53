/*
 * Read-only link data: a string id and type, the target document's Guid and version, and absolute
 * and relative target paths.
 */
using System;

namespace OblaLio
{
    public interface IDocPackageRelationship
    {
        string Id { get; }

        string Type { get; }

        Guid DocumentId { get; }

        Guid DocumentVersion { get; }

        string TargetAbsolutePath { get; }

        string TargetRelativePath { get; }
    }
}
