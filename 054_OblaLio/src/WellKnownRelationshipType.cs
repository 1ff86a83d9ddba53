namespace OblaLio
{
    /// <summary>
    /// Standard package relationship types that the application reads and writes.
    /// </summary>
    static class WellKnownRelationshipType
    {
        /// <summary>
        /// The preview image for the application.
        /// </summary>
        public const string DocThumbnail = "http://schemas.openxmlformats.org/package/2006/relationships/metadata/thumbnail";

        /// <summary>
        /// Advanced properties for the document (not model properties).
        /// </summary>
        public const string CoreProperties = "http://schemas.openxmlformats.org/package/2006/relationships/metadata/core-properties";

        /// <summary>
        /// Standard properties for the document (not model properties).
        /// </summary>
        public const string AppProperties = "http://schemas.openxmlformats.org/officeDocument/2006/relationships/extended-properties";

        /// <summary>
        /// Matching is exact and case-sensitive; null or any other string returns false.
        /// </summary>
        public static bool Contains(string relType)
        {
            switch (relType)
            {
                case WellKnownRelationshipType.DocThumbnail:
                case WellKnownRelationshipType.CoreProperties:
                case WellKnownRelationshipType.AppProperties:
                    return true;
                default:
                    return false;
            }
        }
    }
}
