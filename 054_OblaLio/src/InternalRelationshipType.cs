/*
 * Defines a fixed set of URI strings meant to serve as relationship types. Every member other than
 * Root consists of Root's value followed by one last path segment, so Root is their common prefix.
 * As const fields, the values are copied into each referring site when that code is compiled, so a
 * changed value only takes effect where that code is rebuilt.
 */
namespace OblaLio
{
    static class InternalRelationshipType
    {
        /// <summary>
        /// The trailing slash lets a single segment be appended directly to form a full type URI,
        /// which is how every member below is written.
        /// </summary>
        public const string Root = "http://www.oblalio.com/relationships/internal/";
        public const string MainDocument = "http://www.oblalio.com/relationships/internal/mainDocument";
        public const string VersionHistory = "http://www.oblalio.com/relationships/internal/versionHistory";
        public const string BodyGeometry = "http://www.oblalio.com/relationships/internal/bodyGeometry";
        public const string LightweightBodyGeometry = "http://www.oblalio.com/relationships/internal/lightweightBodyGeometry";
        public const string SubDBodyGeometry = "http://www.oblalio.com/relationships/internal/subDBodyGeometry";
        /// <summary>
        /// Here the last segment is sheetThumbnail rather than the member name, and HiddenLines
        /// likewise ends in hlr, so matching must use the value, not the name.
        /// </summary>
        public const string SheetImage = "http://www.oblalio.com/relationships/internal/sheetThumbnail";
        public const string BodyFacets = "http://www.oblalio.com/relationships/internal/bodyFacets";
        public const string HiddenLines = "http://www.oblalio.com/relationships/internal/hlr";
        public const string Windows = "http://www.oblalio.com/relationships/internal/windows";
        public const string RenderLists = "http://www.oblalio.com/relationships/internal/renderlists";
        public const string AppProperties = "http://www.oblalio.com/relationships/internal/appProperties";
        public const string Checksum = "http://www.oblalio.com/relationships/internal/checksum";
        public const string RefImage = "http://www.oblalio.com/relationships/internal/refImage";
        public const string CustomImage = "http://www.oblalio.com/relationships/internal/customImage";
        public const string CustomProperties = "http://www.oblalio.com/relationships/internal/customProperties";
        public const string ThreadShellGeometry = "http://www.oblalio.com/relationships/internal/threadShellGeometry";
        public const string ThreadBodyGeometry = "http://www.oblalio.com/relationships/internal/threadBodyGeometry";
        public const string PartBodyGeometry = "http://www.oblalio.com/relationships/internal/partBodyGeometry";
        public const string PartThreadBodyGeometry = "http://www.oblalio.com/relationships/internal/partThreadBodyGeometry";
    }
}
