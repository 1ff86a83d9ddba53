using System;
using System.IO.Packaging;

namespace OblaLio
{
    /// <summary>
    /// Uri helpers for package relationships.
    /// </summary>
    internal static class UriHelper
    {
        /// <summary>
        /// The part uri an internal relationship points at, its target resolved against its source.
        /// </summary>
        public static Uri GetTargetUri(PackageRelationship rel)
        {
            return PackUriHelper.ResolvePartUri(rel.SourceUri, rel.TargetUri);
        }
    }
}
