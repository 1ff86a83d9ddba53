namespace OblaLio.Properties {
    internal partial class Resources {
        
        internal static string SyrevexLicenseError {
            get {
                return ResourceManager.GetString("SyrevexLicenseError", resourceCulture);
            }
        }
        
        internal static string SyrevexLicenseTitle {
            get {
                return ResourceManager.GetString("SyrevexLicenseTitle", resourceCulture);
            }
        }
        
        internal static string SyrevexNavigationTitle {
            get {
                return ResourceManager.GetString("SyrevexNavigationTitle", resourceCulture);
            }
        }
        
        internal static string SyrevexOptions {
            get {
                return ResourceManager.GetString("SyrevexOptions", resourceCulture);
            }
        }
        
        internal static string SyrevexOptionsHint {
            get {
                return ResourceManager.GetString("SyrevexOptionsHint", resourceCulture);
            }
        }
        
        internal static string SyrevexPopularOptionsTitle {
            get {
                return ResourceManager.GetString("SyrevexPopularOptionsTitle", resourceCulture);
            }
        }
        
        internal static string SyrevexResourcesTitle {
            get {
                return ResourceManager.GetString("SyrevexResourcesTitle", resourceCulture);
            }
        }
        
        internal static string GeometricDimensioningAndTolerancing {
            get {
                return ResourceManager.GetString("GeometricDimensioningAndTolerancing", resourceCulture);
            }
        }
        
        internal static string GeometricToleranceOptionsPanelName {
            get {
                return ResourceManager.GetString("GeometricToleranceOptionsPanelName", resourceCulture);
            }
        }
        
        internal static string GeometryIsNotCont {
            get {
                return ResourceManager.GetString("GeometryIsNotCont", resourceCulture);
            }
        }
        
        internal static string GestureHintEscClearSelection {
            get {
                return ResourceManager.GetString("GestureHintEscClearSelection", resourceCulture);
            }
        }
        
        internal static string GestureHintEscClearSelectionDescription {
            get {
                return ResourceManager.GetString("GestureHintEscClearSelectionDescription", resourceCulture);
            }
        }
        
        internal static string GestureHintEscLeaveTool {
            get {
                return ResourceManager.GetString("GestureHintEscLeaveTool", resourceCulture);
            }
        }
        
        internal static string GestureHintEscLeaveToolDescription {
            get {
                return ResourceManager.GetString("GestureHintEscLeaveToolDescription", resourceCulture);
            }
        }
        
        internal static string GetAlgoryxAddinRibbon {
            get {
                return ResourceManager.GetString("GetAlgoryxAddinRibbon", resourceCulture);
            }
        }
        
        internal static string GetKeyShotRibbon {
            get {
                return ResourceManager.GetString("GetKeyShotRibbon", resourceCulture);
            }
        }
        
        internal static string GetModelsUrl {
            get {
                return ResourceManager.GetString("GetModelsUrl", resourceCulture);
            }
        }
        
        internal static string GlobalAspectRatios {
            get {
                return ResourceManager.GetString("GlobalAspectRatios", resourceCulture);
            }
        }
        
        internal static string GradientLinear {
            get {
                return ResourceManager.GetString("GradientLinear", resourceCulture);
            }
        }
        
        internal static string GradientRadial {
            get {
                return ResourceManager.GetString("GradientRadial", resourceCulture);
            }
        }
        
        internal static string GraphicsDeviceError_BadCudaVersion {
            get {
                return ResourceManager.GetString("GraphicsDeviceError_BadCudaVersion", resourceCulture);
            }
        }
        
        internal static string GraphicsDeviceError_CudaInit {
            get {
                return ResourceManager.GetString("GraphicsDeviceError_CudaInit", resourceCulture);
            }
        }
        
        internal static string GraphicsDeviceError_GraphicsScene {
            get {
                return ResourceManager.GetString("GraphicsDeviceError_GraphicsScene", resourceCulture);
            }
        }
        
        internal static string GraphicsDeviceError_Grid {
            get {
                return ResourceManager.GetString("GraphicsDeviceError_Grid", resourceCulture);
            }
        }
        
        internal static string GraphicsDeviceError_IncompatibleDevice {
            get {
                return ResourceManager.GetString("GraphicsDeviceError_IncompatibleDevice", resourceCulture);
            }
        }
        
        internal static string GraphicsDeviceError_OpenGL {
            get {
                return ResourceManager.GetString("GraphicsDeviceError_OpenGL", resourceCulture);
            }
        }
        
        internal static string GraphicsDeviceError_Post {
            get {
                return ResourceManager.GetString("GraphicsDeviceError_Post", resourceCulture);
            }
        }
        
        internal static string GraphicsDeviceError_RayCaster {
            get {
                return ResourceManager.GetString("GraphicsDeviceError_RayCaster", resourceCulture);
            }
        }
        
        internal static string GraphicsDeviceError_Unknown {
            get {
                return ResourceManager.GetString("GraphicsDeviceError_Unknown", resourceCulture);
            }
        }
        
        internal static string GridGuidePositionBottom {
            get {
                return ResourceManager.GetString("GridGuidePositionBottom", resourceCulture);
            }
        }
        
        internal static string GridGuidePositionCorner {
            get {
                return ResourceManager.GetString("GridGuidePositionCorner", resourceCulture);
            }
        }
        
        internal static string GridGuideSizeLarge {
            get {
                return ResourceManager.GetString("GridGuideSizeLarge", resourceCulture);
            }
        }
        
        internal static string GridGuideSizeSmall {
            get {
                return ResourceManager.GetString("GridGuideSizeSmall", resourceCulture);
            }
        }
        
        internal static string GrooveWithSecondaryFillet {
            get {
                return ResourceManager.GetString("GrooveWithSecondaryFillet", resourceCulture);
            }
        }
        
        internal static string GroupsNameWhenEmbedded {
            get {
                return ResourceManager.GetString("GroupsNameWhenEmbedded", resourceCulture);
            }
        }
        
        internal static string GrowthRateConflictHint {
            get {
                return ResourceManager.GetString("GrowthRateConflictHint", resourceCulture);
            }
        }
        
        internal static string GALVONIXAboutString {
            get {
                return ResourceManager.GetString("GALVONIXAboutString", resourceCulture);
            }
        }
        
        internal static string GALVONIXCopyright {
            get {
                return ResourceManager.GetString("GALVONIXCopyright", resourceCulture);
            }
        }
        
        internal static string HeatFlowValueInfoName {
            get {
                return ResourceManager.GetString("HeatFlowValueInfoName", resourceCulture);
            }
        }
        
        internal static string HeatFluxValueInfoName {
            get {
                return ResourceManager.GetString("HeatFluxValueInfoName", resourceCulture);
            }
        }
        
        internal static string Height {
            get {
                return ResourceManager.GetString("Height", resourceCulture);
            }
        }
        
        internal static string HelpUpdaterFinishedStatusMessage {
            get {
                return ResourceManager.GetString("HelpUpdaterFinishedStatusMessage", resourceCulture);
            }
        }
        
        internal static string HideCarGrid {
            get {
                return ResourceManager.GetString("HideCarGrid", resourceCulture);
            }
        }
        
        internal static string HighlightColorSchemeClassic {
            get {
                return ResourceManager.GetString("HighlightColorSchemeClassic", resourceCulture);
            }
        }
        
        internal static string HighlightColorSchemeCustom {
            get {
                return ResourceManager.GetString("HighlightColorSchemeCustom", resourceCulture);
            }
        }
        
        internal static string HighlightColorSchemeDefault {
            get {
                return ResourceManager.GetString("HighlightColorSchemeDefault", resourceCulture);
            }
        }
        
        internal static string HistoryTrackingNotSupportedError {
            get {
                return ResourceManager.GetString("HistoryTrackingNotSupportedError", resourceCulture);
            }
        }
        
        internal static string HoleRemovalRadiusHint {
            get {
                return ResourceManager.GetString("HoleRemovalRadiusHint", resourceCulture);
            }
        }
        
        internal static string IcepakCreateFanCommandName {
            get {
                return ResourceManager.GetString("IcepakCreateFanCommandName", resourceCulture);
            }
        }
        
        internal static string IcepakCreateOpeningCommandName {
            get {
                return ResourceManager.GetString("IcepakCreateOpeningCommandName", resourceCulture);
            }
        }
        
        internal static string IcepakFanToolError {
            get {
                return ResourceManager.GetString("IcepakFanToolError", resourceCulture);
            }
        }
        
        internal static string IcepakFanToolErrorAxisAligned {
            get {
                return ResourceManager.GetString("IcepakFanToolErrorAxisAligned", resourceCulture);
            }
        }
        
        internal static string IcepakFanToolErrorCoaxial {
            get {
                return ResourceManager.GetString("IcepakFanToolErrorCoaxial", resourceCulture);
            }
        }
        
        internal static string IcepakFanToolErrorConvexity {
            get {
                return ResourceManager.GetString("IcepakFanToolErrorConvexity", resourceCulture);
            }
        }
        
        internal static string IcepakFanToolErrorNonCylindrical {
            get {
                return ResourceManager.GetString("IcepakFanToolErrorNonCylindrical", resourceCulture);
            }
        }
        
        internal static string IcepakFanToolSelection {
            get {
                return ResourceManager.GetString("IcepakFanToolSelection", resourceCulture);
            }
        }
        
        internal static string IcepakGrilleBodyName {
            get {
                return ResourceManager.GetString("IcepakGrilleBodyName", resourceCulture);
            }
        }
        
        internal static string IcepakGrilleCommandName {
            get {
                return ResourceManager.GetString("IcepakGrilleCommandName", resourceCulture);
            }
        }
        
        internal static string IcepakGrilleFailureError {
            get {
                return ResourceManager.GetString("IcepakGrilleFailureError", resourceCulture);
            }
        }
        
        internal static string IcepakGrilleNotCoplanarWarning {
            get {
                return ResourceManager.GetString("IcepakGrilleNotCoplanarWarning", resourceCulture);
            }
        }
        
        internal static string IcepakGrilleOptionsHeader {
            get {
                return ResourceManager.GetString("IcepakGrilleOptionsHeader", resourceCulture);
            }
        }
        
        internal static string IcepakGrilleSelectFaceHint {
            get {
                return ResourceManager.GetString("IcepakGrilleSelectFaceHint", resourceCulture);
            }
        }
        
        internal static string IcepakGrilleSelectOpeningsHint {
            get {
                return ResourceManager.GetString("IcepakGrilleSelectOpeningsHint", resourceCulture);
            }
        }
        
        internal static string IcepakGrilleSelectPolygonalSheetHint {
            get {
                return ResourceManager.GetString("IcepakGrilleSelectPolygonalSheetHint", resourceCulture);
            }
        }
        
        internal static string IcePakGroup {
            get {
                return ResourceManager.GetString("IcePakGroup", resourceCulture);
            }
        }
        
        internal static string IcepakOpeningNoBodiesCreated {
            get {
                return ResourceManager.GetString("IcepakOpeningNoBodiesCreated", resourceCulture);
            }
        }
        
        internal static string IcepakOpeningToolSelection {
            get {
                return ResourceManager.GetString("IcepakOpeningToolSelection", resourceCulture);
            }
        }
        
        internal static string IcepakSimplifyAutomaticAlignment {
            get {
                return ResourceManager.GetString("IcepakSimplifyAutomaticAlignment", resourceCulture);
            }
        }
        
        internal static string IcepakSimplifyChangeFacetQualityOption {
            get {
                return ResourceManager.GetString("IcepakSimplifyChangeFacetQualityOption", resourceCulture);
            }
        }
        
        internal static string IcepakSimplifyEnforceAxis {
            get {
                return ResourceManager.GetString("IcepakSimplifyEnforceAxis", resourceCulture);
            }
        }
        
        internal static string IcepakSimplifyFacetQualityOption {
            get {
                return ResourceManager.GetString("IcepakSimplifyFacetQualityOption", resourceCulture);
            }
        }
        
        internal static string IcepakSimplifyLengthThreshold {
            get {
                return ResourceManager.GetString("IcepakSimplifyLengthThreshold", resourceCulture);
            }
        }
        
        internal static string IcepakSimplifyLevelOneCommand {
            get {
                return ResourceManager.GetString("IcepakSimplifyLevelOneCommand", resourceCulture);
            }
        }
        
        internal static string IcepakSimplifyLevelOneOption {
            get {
                return ResourceManager.GetString("IcepakSimplifyLevelOneOption", resourceCulture);
            }
        }
        
        internal static string IcepakSimplifyLevelOneOptionsGroupTitle {
            get {
                return ResourceManager.GetString("IcepakSimplifyLevelOneOptionsGroupTitle", resourceCulture);
            }
        }
        
        internal static string IcepakSimplifyLevelThreeCommand {
            get {
                return ResourceManager.GetString("IcepakSimplifyLevelThreeCommand", resourceCulture);
            }
        }
        
        internal static string IcepakSimplifyLevelThreeOption {
            get {
                return ResourceManager.GetString("IcepakSimplifyLevelThreeOption", resourceCulture);
            }
        }
        
        internal static string IcepakSimplifyLevelThreeOptionsGroupTitle {
            get {
                return ResourceManager.GetString("IcepakSimplifyLevelThreeOptionsGroupTitle", resourceCulture);
            }
        }
        
        internal static string IcepakSimplifyLevelTwoCommand {
            get {
                return ResourceManager.GetString("IcepakSimplifyLevelTwoCommand", resourceCulture);
            }
        }
        
        internal static string IcepakSimplifyLevelTwoOption {
            get {
                return ResourceManager.GetString("IcepakSimplifyLevelTwoOption", resourceCulture);
            }
        }
        
        internal static string IcepakSimplifyLevelTwoOptionsGroupTitle {
            get {
                return ResourceManager.GetString("IcepakSimplifyLevelTwoOptionsGroupTitle", resourceCulture);
            }
        }
        
        internal static string IcepakSimplifyLevelZeroCommand {
            get {
                return ResourceManager.GetString("IcepakSimplifyLevelZeroCommand", resourceCulture);
            }
        }
        
        internal static string IcepakSimplifyLevelZeroOption {
            get {
                return ResourceManager.GetString("IcepakSimplifyLevelZeroOption", resourceCulture);
            }
        }
        
        internal static string IcepakSimplifyLevelZeroOptionsGroupTitle {
            get {
                return ResourceManager.GetString("IcepakSimplifyLevelZeroOptionsGroupTitle", resourceCulture);
            }
        }
        
        internal static string IcepakSimplifyNonConvertError {
            get {
                return ResourceManager.GetString("IcepakSimplifyNonConvertError", resourceCulture);
            }
        }
        
        internal static string IcepakSimplifyOptionsGroupTitle {
            get {
                return ResourceManager.GetString("IcepakSimplifyOptionsGroupTitle", resourceCulture);
            }
        }
        
        internal static string IcepakSimplifyPointsOnArc {
            get {
                return ResourceManager.GetString("IcepakSimplifyPointsOnArc", resourceCulture);
            }
        }
        
        internal static string IcepakSimplifyTypeComboMenuTitle {
            get {
                return ResourceManager.GetString("IcepakSimplifyTypeComboMenuTitle", resourceCulture);
            }
        }
        
        internal static string IcepakSimplifyVolumeDifferenceWarning {
            get {
                return ResourceManager.GetString("IcepakSimplifyVolumeDifferenceWarning", resourceCulture);
            }
        }
        
        internal static string IcepakSimplifyXAlignment {
            get {
                return ResourceManager.GetString("IcepakSimplifyXAlignment", resourceCulture);
            }
        }
        
        internal static string IcepakSimplifyYAlignment {
            get {
                return ResourceManager.GetString("IcepakSimplifyYAlignment", resourceCulture);
            }
        }
        
        internal static string IcepakSimplifyZAlignment {
            get {
                return ResourceManager.GetString("IcepakSimplifyZAlignment", resourceCulture);
            }
        }
        
        internal static string IdentifyIcepakObjectBlock {
            get {
                return ResourceManager.GetString("IdentifyIcepakObjectBlock", resourceCulture);
            }
        }
        
        internal static string IdentifyIcepakObjectGrille {
            get {
                return ResourceManager.GetString("IdentifyIcepakObjectGrille", resourceCulture);
            }
        }
        
        internal static string IdentifyIcepakObjectNone {
            get {
                return ResourceManager.GetString("IdentifyIcepakObjectNone", resourceCulture);
            }
        }
        
        internal static string IdentifyIcepakObjectOpening {
            get {
                return ResourceManager.GetString("IdentifyIcepakObjectOpening", resourceCulture);
            }
        }
        
        internal static string IdentifyIcepakObjectPCB {
            get {
                return ResourceManager.GetString("IdentifyIcepakObjectPCB", resourceCulture);
            }
        }
        
        internal static string IdentifyIcepakObjectPlate {
            get {
                return ResourceManager.GetString("IdentifyIcepakObjectPlate", resourceCulture);
            }
        }
        
        internal static string IdentifyIcepakObjectResistance {
            get {
                return ResourceManager.GetString("IdentifyIcepakObjectResistance", resourceCulture);
            }
        }
        
        internal static string IdentifyIcepakObjects {
            get {
                return ResourceManager.GetString("IdentifyIcepakObjects", resourceCulture);
            }
        }
        
        internal static string IdentifyIcepakObjectSource {
            get {
                return ResourceManager.GetString("IdentifyIcepakObjectSource", resourceCulture);
            }
        }
        
        internal static string IdentifyIcepakObjectWall {
            get {
                return ResourceManager.GetString("IdentifyIcepakObjectWall", resourceCulture);
            }
        }
        
        internal static string IdentifyObjects {
            get {
                return ResourceManager.GetString("IdentifyObjects", resourceCulture);
            }
        }
        
        internal static string IllegalFaceIntersection {
            get {
                return ResourceManager.GetString("IllegalFaceIntersection", resourceCulture);
            }
        }
        
        internal static string IllegalSurface {
            get {
                return ResourceManager.GetString("IllegalSurface", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap ImagesMovedTo_ImageResources_resx {
            get {
                object obj = ResourceManager.GetObject("ImagesMovedTo_ImageResources_resx", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string ImportACADDrawingException {
            get {
                return ResourceManager.GetString("ImportACADDrawingException", resourceCulture);
            }
        }
        
        internal static string ImportBlocksCommandName {
            get {
                return ResourceManager.GetString("ImportBlocksCommandName", resourceCulture);
            }
        }
        
        internal static string ImportDesignCommandName {
            get {
                return ResourceManager.GetString("ImportDesignCommandName", resourceCulture);
            }
        }
        
        internal static string ImportDrawingCommandName {
            get {
                return ResourceManager.GetString("ImportDrawingCommandName", resourceCulture);
            }
        }
        
        internal static string ImportedAnnotationPlanes {
            get {
                return ResourceManager.GetString("ImportedAnnotationPlanes", resourceCulture);
            }
        }
        
        internal static string ImportedHiddenAnnotations {
            get {
                return ResourceManager.GetString("ImportedHiddenAnnotations", resourceCulture);
            }
        }
        
        internal static string ImportedPart {
            get {
                return ResourceManager.GetString("ImportedPart", resourceCulture);
            }
        }
        
        internal static string ImportedParts {
            get {
                return ResourceManager.GetString("ImportedParts", resourceCulture);
            }
        }
        
        internal static string ImportedPolylineAnnotations {
            get {
                return ResourceManager.GetString("ImportedPolylineAnnotations", resourceCulture);
            }
        }
        
        internal static string ImportingAsLightWeightInsteadOfHeavyWeight {
            get {
                return ResourceManager.GetString("ImportingAsLightWeightInsteadOfHeavyWeight", resourceCulture);
            }
        }
        
        internal static string ImportingModifiedPart {
            get {
                return ResourceManager.GetString("ImportingModifiedPart", resourceCulture);
            }
        }
        
        internal static string ImportingModifiedParts {
            get {
                return ResourceManager.GetString("ImportingModifiedParts", resourceCulture);
            }
        }
        
        internal static string ImportingPart {
            get {
                return ResourceManager.GetString("ImportingPart", resourceCulture);
            }
        }
        
        internal static string ImprintCurvePlural {
            get {
                return ResourceManager.GetString("ImprintCurvePlural", resourceCulture);
            }
        }
        
        internal static string ImprintCurveSingular {
            get {
                return ResourceManager.GetString("ImprintCurveSingular", resourceCulture);
            }
        }
        
        internal static string ImprintFindStatusNone {
            get {
                return ResourceManager.GetString("ImprintFindStatusNone", resourceCulture);
            }
        }
        
        internal static string ImprintFindText {
            get {
                return ResourceManager.GetString("ImprintFindText", resourceCulture);
            }
        }
        
        internal static string ImprintFindTruncatedText {
            get {
                return ResourceManager.GetString("ImprintFindTruncatedText", resourceCulture);
            }
        }
        
        internal static string ImprintFixedNone {
            get {
                return ResourceManager.GetString("ImprintFixedNone", resourceCulture);
            }
        }
        
        internal static string ImprintFixText {
            get {
                return ResourceManager.GetString("ImprintFixText", resourceCulture);
            }
        }
        
        internal static string ImprintPointPlural {
            get {
                return ResourceManager.GetString("ImprintPointPlural", resourceCulture);
            }
        }
        
        internal static string ImprintPointSingular {
            get {
                return ResourceManager.GetString("ImprintPointSingular", resourceCulture);
            }
        }
        
        internal static string ImproperClosedEdge {
            get {
                return ResourceManager.GetString("ImproperClosedEdge", resourceCulture);
            }
        }
        
        internal static string Inactive {
            get {
                return ResourceManager.GetString("Inactive", resourceCulture);
            }
        }
        
        internal static string IncludeForceShareNSText {
            get {
                return ResourceManager.GetString("IncludeForceShareNSText", resourceCulture);
            }
        }
        
        internal static string InexactEdge {
            get {
                return ResourceManager.GetString("InexactEdge", resourceCulture);
            }
        }
        
        internal static string InexactEdgePlural {
            get {
                return ResourceManager.GetString("InexactEdgePlural", resourceCulture);
            }
        }
        
        internal static string InexactEdgeSingular {
            get {
                return ResourceManager.GetString("InexactEdgeSingular", resourceCulture);
            }
        }
        
        internal static string InexactVertexSingular {
            get {
                return ResourceManager.GetString("InexactVertexSingular", resourceCulture);
            }
        }
        
        internal static string InexactVerticesPlural {
            get {
                return ResourceManager.GetString("InexactVerticesPlural", resourceCulture);
            }
        }
        
        internal static string InferredLabel {
            get {
                return ResourceManager.GetString("InferredLabel", resourceCulture);
            }
        }
        
        internal static string InflationGrowthRateHint {
            get {
                return ResourceManager.GetString("InflationGrowthRateHint", resourceCulture);
            }
        }
        
        internal static string InflationOptionsItemsHint {
            get {
                return ResourceManager.GetString("InflationOptionsItemsHint", resourceCulture);
            }
        }
        
        internal static string InitBlockingGeneralOptionsGroupHeader {
            get {
                return ResourceManager.GetString("InitBlockingGeneralOptionsGroupHeader", resourceCulture);
            }
        }
        
        internal static string InitBlockingMappingOptionsGroupHeader {
            get {
                return ResourceManager.GetString("InitBlockingMappingOptionsGroupHeader", resourceCulture);
            }
        }
        
        internal static string InnerBendRadius {
            get {
                return ResourceManager.GetString("InnerBendRadius", resourceCulture);
            }
        }
        
        internal static string Insert {
            get {
                return ResourceManager.GetString("Insert", resourceCulture);
            }
        }
        
        internal static string InsertBeamProfileCommandName {
            get {
                return ResourceManager.GetString("InsertBeamProfileCommandName", resourceCulture);
            }
        }
        
        internal static string InsertBeamProfileTooltip {
            get {
                return ResourceManager.GetString("InsertBeamProfileTooltip", resourceCulture);
            }
        }
        
        internal static string InsertBlock {
            get {
                return ResourceManager.GetString("InsertBlock", resourceCulture);
            }
        }
        
        internal static string InsertBlockString {
            get {
                return ResourceManager.GetString("InsertBlockString", resourceCulture);
            }
        }
        
        internal static string InsertBlockToolOptionsGroup {
            get {
                return ResourceManager.GetString("InsertBlockToolOptionsGroup", resourceCulture);
            }
        }
        
        internal static string InsertCenterLineCommandName {
            get {
                return ResourceManager.GetString("InsertCenterLineCommandName", resourceCulture);
            }
        }
        
        internal static string InsertDatumTarget {
            get {
                return ResourceManager.GetString("InsertDatumTarget", resourceCulture);
            }
        }
        
        internal static string InsertDrawingFromFile {
            get {
                return ResourceManager.GetString("InsertDrawingFromFile", resourceCulture);
            }
        }
        
        internal static string InsertFromFileCommandName {
            get {
                return ResourceManager.GetString("InsertFromFileCommandName", resourceCulture);
            }
        }
        
        internal static string InsertFromFileDialogTitle {
            get {
                return ResourceManager.GetString("InsertFromFileDialogTitle", resourceCulture);
            }
        }
        
        internal static string InsertHyperlink {
            get {
                return ResourceManager.GetString("InsertHyperlink", resourceCulture);
            }
        }
        
        internal static string InsertHyperlinkCommandName {
            get {
                return ResourceManager.GetString("InsertHyperlinkCommandName", resourceCulture);
            }
        }
        
        internal static string InsertMultipleFiles {
            get {
                return ResourceManager.GetString("InsertMultipleFiles", resourceCulture);
            }
        }
        
        internal static string InsertRefImageFromFile {
            get {
                return ResourceManager.GetString("InsertRefImageFromFile", resourceCulture);
            }
        }
        
        internal static string InsertRibbon {
            get {
                return ResourceManager.GetString("InsertRibbon", resourceCulture);
            }
        }
        
        internal static string InsertRibbonVallalia {
            get {
                return ResourceManager.GetString("InsertRibbonVallalia", resourceCulture);
            }
        }
        
        internal static string InsertSymbol {
            get {
                return ResourceManager.GetString("InsertSymbol", resourceCulture);
            }
        }
        
        internal static string InsertSymbolToolPlacementOptions {
            get {
                return ResourceManager.GetString("InsertSymbolToolPlacementOptions", resourceCulture);
            }
        }
        
        internal static string InterferenceOptionsGroup {
            get {
                return ResourceManager.GetString("InterferenceOptionsGroup", resourceCulture);
            }
        }
        
        internal static string InterferenceToolOptionsTitle {
            get {
                return ResourceManager.GetString("InterferenceToolOptionsTitle", resourceCulture);
            }
        }
        
        internal static string InvalidAngle {
            get {
                return ResourceManager.GetString("InvalidAngle", resourceCulture);
            }
        }
        
        internal static string InvalidAxisOfSymmetry {
            get {
                return ResourceManager.GetString("InvalidAxisOfSymmetry", resourceCulture);
            }
        }
        
        internal static string InvalidBorrowDuration {
            get {
                return ResourceManager.GetString("InvalidBorrowDuration", resourceCulture);
            }
        }
        
        internal static string InvalidBrokenViewSpline {
            get {
                return ResourceManager.GetString("InvalidBrokenViewSpline", resourceCulture);
            }
        }
        
        internal static string InvalidCurveForSymmetry {
            get {
                return ResourceManager.GetString("InvalidCurveForSymmetry", resourceCulture);
            }
        }
        
        internal static string InvalidGraphicsDeviceError {
            get {
                return ResourceManager.GetString("InvalidGraphicsDeviceError", resourceCulture);
            }
        }
        
        internal static string InvalidLength {
            get {
                return ResourceManager.GetString("InvalidLength", resourceCulture);
            }
        }
        
        internal static string InvalidLoopErrorMessage {
            get {
                return ResourceManager.GetString("InvalidLoopErrorMessage", resourceCulture);
            }
        }
        
        internal static string InvalidPaperSizeEntered {
            get {
                return ResourceManager.GetString("InvalidPaperSizeEntered", resourceCulture);
            }
        }
        
        internal static string InvalidPointCurveFileFormat {
            get {
                return ResourceManager.GetString("InvalidPointCurveFileFormat", resourceCulture);
            }
        }
        
        internal static string InvalidSavePath {
            get {
                return ResourceManager.GetString("InvalidSavePath", resourceCulture);
            }
        }
        
        internal static string InvalidSeedIndex {
            get {
                return ResourceManager.GetString("InvalidSeedIndex", resourceCulture);
            }
        }
        
        internal static string InvalidSnapAngle {
            get {
                return ResourceManager.GetString("InvalidSnapAngle", resourceCulture);
            }
        }
        
        internal static string InvalidTolerance {
            get {
                return ResourceManager.GetString("InvalidTolerance", resourceCulture);
            }
        }
        
        internal static string InvalidValueFormatString {
            get {
                return ResourceManager.GetString("InvalidValueFormatString", resourceCulture);
            }
        }
        
        internal static string InvalidValueLargerThanMaximum {
            get {
                return ResourceManager.GetString("InvalidValueLargerThanMaximum", resourceCulture);
            }
        }
        
        internal static string InvalidValueLargerThanOrEqualToMaximum {
            get {
                return ResourceManager.GetString("InvalidValueLargerThanOrEqualToMaximum", resourceCulture);
            }
        }
        
        internal static string InvalidValueMustBeNonNegative {
            get {
                return ResourceManager.GetString("InvalidValueMustBeNonNegative", resourceCulture);
            }
        }
        
        internal static string InvalidValueNegative {
            get {
                return ResourceManager.GetString("InvalidValueNegative", resourceCulture);
            }
        }
        
        internal static string InvalidValueOutOfRange {
            get {
                return ResourceManager.GetString("InvalidValueOutOfRange", resourceCulture);
            }
        }
        
        internal static string InvalidValueSmallerThanMinimum {
            get {
                return ResourceManager.GetString("InvalidValueSmallerThanMinimum", resourceCulture);
            }
        }
        
        internal static string InvalidValueSmallerThanOrEqualToMinimum {
            get {
                return ResourceManager.GetString("InvalidValueSmallerThanOrEqualToMinimum", resourceCulture);
            }
        }
        
        internal static string InvertVisibilityCommandName {
            get {
                return ResourceManager.GetString("InvertVisibilityCommandName", resourceCulture);
            }
        }
        
        internal static string IsoBackingRun {
            get {
                return ResourceManager.GetString("IsoBackingRun", resourceCulture);
            }
        }
        
        internal static string IsoBackingStripUsedWeldSymbol {
            get {
                return ResourceManager.GetString("IsoBackingStripUsedWeldSymbol", resourceCulture);
            }
        }
        
        internal static string IsoBevelButtWeldSymbol {
            get {
                return ResourceManager.GetString("IsoBevelButtWeldSymbol", resourceCulture);
            }
        }
        
        internal static string IsoBevelButtWeldWithBroadRootFace {
            get {
                return ResourceManager.GetString("IsoBevelButtWeldWithBroadRootFace", resourceCulture);
            }
        }
        
        internal static string IsoButtWeldSymbol {
            get {
                return ResourceManager.GetString("IsoButtWeldSymbol", resourceCulture);
            }
        }
        
        internal static string IsoEdgeWeldSymbol {
            get {
                return ResourceManager.GetString("IsoEdgeWeldSymbol", resourceCulture);
            }
        }
        
        internal static string IsoFilletWeld {
            get {
                return ResourceManager.GetString("IsoFilletWeld", resourceCulture);
            }
        }
        
        internal static string IsoFoldJointSymbol {
            get {
                return ResourceManager.GetString("IsoFoldJointSymbol", resourceCulture);
            }
        }
        
        internal static string IsoInclinedJointSymbol {
            get {
                return ResourceManager.GetString("IsoInclinedJointSymbol", resourceCulture);
            }
        }
        
        internal static string IsoJButtWeld {
            get {
                return ResourceManager.GetString("IsoJButtWeld", resourceCulture);
            }
        }
        
        internal static string IsoPlugWeld {
            get {
                return ResourceManager.GetString("IsoPlugWeld", resourceCulture);
            }
        }
        
        internal static string IsoSeamWeld {
            get {
                return ResourceManager.GetString("IsoSeamWeld", resourceCulture);
            }
        }
        
        internal static string IsoSmoothBlendedContourSymbol {
            get {
                return ResourceManager.GetString("IsoSmoothBlendedContourSymbol", resourceCulture);
            }
        }
        
        internal static string IsoSpotWeld {
            get {
                return ResourceManager.GetString("IsoSpotWeld", resourceCulture);
            }
        }
        
        internal static string IsoSquareButtWeldSymbol {
            get {
                return ResourceManager.GetString("IsoSquareButtWeldSymbol", resourceCulture);
            }
        }
        
        internal static string IsoSteepFlankedSingleBevelButtWeldSymbol {
            get {
                return ResourceManager.GetString("IsoSteepFlankedSingleBevelButtWeldSymbol", resourceCulture);
            }
        }
    }
}
