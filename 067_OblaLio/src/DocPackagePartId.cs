namespace OblaLio
{
    /// <summary>
    /// Identifies the known parts of a document, each of which have a predefined content type.
    /// </summary>
    public enum DocPackagePartId
    {
        /// <summary>
        ///  The Schema part that such that WorkBench knows how to write streams to the correct parts.
        ///  Recreated by DocPackage when it opens the document, so not expected to be in the package itself.
        /// </summary>
        Schema,




        /// <summary>
        /// Contains any document-specific data that is used for validating the document version (see <see cref="Blockings"/>.
        /// </summary>
        LockBox,

        /// <summary>
        /// Contains a collection (DocPackageForeignPartProxyV1) of IDocPackageForeignParts.
        /// </summary>
        Foreign,

        /// <summary>
        /// Contains the document version history.
        /// </summary>
        VersionHistory,

        /// <summary>
        /// Contains the main document data, in the major release format (DocPackageProxyV1).
        /// </summary>
        MainDocument,

        /// <summary>
        /// Contains the main document data, in the major release format (DocPackageProxyV1).
        /// </summary>
        LightweightDocument,

        /// <summary>
        /// Contains most of the body geometry (BodyGeometryDefClusterProxyV1).
        /// </summary>
        BodyGeometry,

        /// <summary>
        /// Contains a lightweight body geometry (LightweightBodyGeometryClusterProxyV1).
        /// </summary>
        LightweightBodyGeometry,

        /// <summary>
        /// Contains a cluster of SubdBodyDef's (BodyGeometryDefClusterProxyV1).
        /// </summary>
        SubDBodyGeometry,

        /// <summary>
        /// Contains a cluster of ThreadBodyDef's (BodyGeometryDefClusterProxyV1).
        /// </summary>
        ThreadBodyGeometry,

        /// <summary>
        /// Contains a cluster of ThreadShellDef's (BodyGeometryDefClusterProxyV1).
        /// </summary>
        ThreadShellGeometry,

        /// <summary>
        /// Contains a cluster of PieceAndLinePartsBodyGeometryDef's (PartBodyGeometryClusterProxyV1).
        /// </summary>
        PartBodyGeometry,

        /// <summary>
        /// Contains a cluster of PieceAndLinePartsThreadBodyGeometryDef's (PartBodyGeometryClusterProxyV1).
        /// </summary>
        PartThreadBodyGeometry,

        /// <summary>
        /// Represents documents whose states require incompleteness information to be recorded for UI functionality.  IE: no 3D content in the document.
        /// </summary>
        DocumentCompletionPlaceholder,

        /// <summary>
        /// Contains document-specific app property data as data (see <see cref="AppPropertyMarker"/>).
        /// </summary>
        AppProperties,

        /// <summary>
        /// Contains document-specific data (see <see cref="CorePropertyMarker"/>).
        /// </summary>
        CoreProperties,

        /// <summary>
        /// Contains document-specific custom property data as data (see <see cref="CustomPropertyMarker"/>).
        /// </summary>
        CustomProperties,

        /// <summary>
        /// Contains various faceted graphics derived from the DAG (BodyFacetsProxyV1).
        /// </summary>
        BodyFacets,

        /// <summary>
        /// Contains any hidden lines (ReducedHiddenLines[]).
        /// </summary>
        HiddenLines,

        /// <summary>
        /// Contains useful graphics information, such as GroupPlanes (RenderListCollectionProxyV1).
        /// </summary>
        RenderLists,

        /// <summary>
        /// Contains a saved reference image (see <see cref="IDrawingSheet.RefImage"/>).
        /// </summary>
        RefImage,

        /// <summary>Contains a collection of "blockings" that allow validation of locks (very old code).-->
        /// </summary>
        Blockings,

        /// <summary>Contains any special results (ISpecialResultsDef).  This is used for Exchange purposes only.
        /// </summary>
        SpecialResults,



        /// <summary>
        /// Defines the MELMEDEX Meshing integration.
        /// </summary>
        MelmedexMeshingIntegration,

        /// <summary>
        /// Defines the MELMEDEX Modeling integration.
        /// </summary>
        MelmedexModelingIntegration,

        /// <summary>
        /// Defines the MELMEDEX thumbnail, which is the whole document as seen in the Viewport.
        /// </summary>
        DocThumbnail,

        /// <summary>
        /// Defines the MELMEDEX thumbnail, which is only the drawing sheet (only applies to drawings).
        /// </summary>
        SheetThumbnail,

        /// <summary>
        /// Contains a custom image defined by a user (ExplorerImageCustomDef_v1).
        /// </summary>
        CustomImage,

        /// <summary>
        /// Contains various "window" data for the document (DocWindows_v1).
        /// </summary>
        Windows,

        /// <summary>
        /// Contains a "playback" that can reproduce a theoretical state of a document (PlaybackDef).
        /// </summary>
        Replay,

        /// <summary>
        /// Contains proxy data for the add-in portion of a document customization (AddinDataProxyV1).
        /// </summary>
        Addin,

        /// <summary>
        /// Contains proxy data that can contain information about how to reposition the definitions (persistence map).  This is loaded in certain cases after the document is loaded.
        /// </summary>
        PersistenceMap,

        /// <summary>
        /// Contains meta data that is used to send specific data (ie. assembly pgh) to ADPC server to update the discovery database.
        /// </summary>
        DiscoMetaData,

        /// <summary>
        /// Contains the section properties of a beam profile document (read by the cross-section
        /// library); a part of its own, after the others.
        /// </summary>
        ProfileProperties,

        /// <summary>
        /// The archivers' spellings of the parts above (after them, so a part's name stays its first name): the
        /// blockings, the meshing and modeling integration parts, the replay, the add-in and persistence map parts,
        /// and the windows part that holds the workspace's window states.
        /// </summary>
        MelmedexBlockingData = Blockings,
        MelmedexMeshingState = MelmedexMeshingIntegration,
        MelmedexModelingIntegrationPart = MelmedexModelingIntegration,
        ModelerReplay = Replay,
        AddIn = Addin,
        CommandPersistenceMap = PersistenceMap,
        Workspace = Windows,
    }
}
