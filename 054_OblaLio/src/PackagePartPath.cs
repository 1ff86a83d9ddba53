/*
 * Defines the fixed part names and folder prefixes used to place content inside a package. Every
 * value starts with a slash, as System.IO.Packaging requires of part URIs, and lies under either
 * /OblaLio/ or /docProps/. Values ending in a slash name folders used as prefixes for several
 * parts, while each of the others names one part.
 */
namespace OblaLio
{
    static class PackagePartPath
    {
        public const string MainDocument = "/OblaLio/document.xml";
        public const string VersionHistory = "/OblaLio/versions.xml";
        /// <summary>
        /// The thumbnail and the app and custom property parts sit under /docProps/ rather than the
        /// application's own folder.
        /// </summary>
        public const string DocThumbnail = "/docProps/thumbnail.png";
        public const string BodyFacets = "/OblaLio/Graphics/facets.bin";
        public const string HiddenLines = "/OblaLio/Graphics/hlr.xml";
        public const string Windows = "/OblaLio/UI/windows.xml";
        public const string RenderLists = "/OblaLio/Graphics/renderlist.xml";
        public const string AppProperties = "/docProps/app.xml";
        public const string Schema = "/OblaLio/Schemas/package.xsd";
        public const string Checksum = "/OblaLio/checksums.bin";
        public const string CustomProperties = "/docProps/custom.xml";
        /// <summary>
        /// Folder values keep their trailing slash, so a part name can be appended without
        /// inserting a separator.
        /// </summary>
        public const string BodyGeometryFolder = "/OblaLio/Geometry/";
        public const string SheetImageFolder = "/OblaLio/Images/";
        public const string RefImageFolder = "/OblaLio/Graphics/Images/";
        public const string CustomImageFolder = "/OblaLio/Custom/Images/";
        public const string ThreadShellGeometryFolder = "/OblaLio/ThreadShellGeometry/";
        public const string BlockingsFolder = "/OblaLio/Blockings/";
        public const string SpecialResultsFolder = "/OblaLio/SpecialResults/";
        public const string DiscoMetaDataFolder = "/OblaLio/Discovery/";
        public const string MelmedexMeshingIntegrationFolder = "/OblaLio/MelmedexMeshingIntegration/";
        public const string MelmedexModelingIntegrationFolder = "/OblaLio/MelmedexModelingIntegration/";
        public const string ReplayFolder = "/OblaLio/Replay/";
        public const string AddinFolder = "/OblaLio/Addin/";
        public const string PersistenceMap = "/OblaLio/persistenceMap.bin"; // Relationship persistence map
        public const string ThreadBodyGeometryFolder = "/OblaLio/Geometry/";
    }
}
