namespace OblaLio.Properties {
    internal partial class Resources {
        
        internal static string ErrorZeroLengthLine {
            get {
                return ResourceManager.GetString("ErrorZeroLengthLine", resourceCulture);
            }
        }
        
        internal static string EULALinkLabelDSM {
            get {
                return ResourceManager.GetString("EULALinkLabelDSM", resourceCulture);
            }
        }
        
        internal static string Exaggeration {
            get {
                return ResourceManager.GetString("Exaggeration", resourceCulture);
            }
        }
        
        internal static string ExampleText {
            get {
                return ResourceManager.GetString("ExampleText", resourceCulture);
            }
        }
        
        internal static string ExitVallalia {
            get {
                return ResourceManager.GetString("ExitVallalia", resourceCulture);
            }
        }
        
        internal static string ExitOblavel {
            get {
                return ResourceManager.GetString("ExitOblavel", resourceCulture);
            }
        }
        
        internal static string ExplodeSpacingTypeClose {
            get {
                return ResourceManager.GetString("ExplodeSpacingTypeClose", resourceCulture);
            }
        }
        
        internal static string ExplodeSpacingTypeCustom {
            get {
                return ResourceManager.GetString("ExplodeSpacingTypeCustom", resourceCulture);
            }
        }
        
        internal static string ExplodeSpacingTypeNormal {
            get {
                return ResourceManager.GetString("ExplodeSpacingTypeNormal", resourceCulture);
            }
        }
        
        internal static string ExplodeSpacingTypeWide {
            get {
                return ResourceManager.GetString("ExplodeSpacingTypeWide", resourceCulture);
            }
        }
        
        internal static string ExploreExpired {
            get {
                return ResourceManager.GetString("ExploreExpired", resourceCulture);
            }
        }
        
        internal static string ExploreLicenseExpirationWarning {
            get {
                return ResourceManager.GetString("ExploreLicenseExpirationWarning", resourceCulture);
            }
        }
        
        internal static string Exponent {
            get {
                return ResourceManager.GetString("Exponent", resourceCulture);
            }
        }
        
        internal static string ExponentError {
            get {
                return ResourceManager.GetString("ExponentError", resourceCulture);
            }
        }
        
        internal static string ExportImageSizePercentUnits {
            get {
                return ResourceManager.GetString("ExportImageSizePercentUnits", resourceCulture);
            }
        }
        
        internal static string ExportImageSizePixelUnits {
            get {
                return ResourceManager.GetString("ExportImageSizePixelUnits", resourceCulture);
            }
        }
        
        internal static string ExportPdfOptionNeedAdobe {
            get {
                return ResourceManager.GetString("ExportPdfOptionNeedAdobe", resourceCulture);
            }
        }
        
        internal static string ExportSheetMetalPropertiesFileDialogTitle {
            get {
                return ResourceManager.GetString("ExportSheetMetalPropertiesFileDialogTitle", resourceCulture);
            }
        }
        
        internal static string ExportSheetMetalPropertiesFileNameSuffix {
            get {
                return ResourceManager.GetString("ExportSheetMetalPropertiesFileNameSuffix", resourceCulture);
            }
        }
        
        internal static string ExternalizeComponentCommandName {
            get {
                return ResourceManager.GetString("ExternalizeComponentCommandName", resourceCulture);
            }
        }
        
        internal static string ExtractCurvesToolOptionsHeader {
            get {
                return ResourceManager.GetString("ExtractCurvesToolOptionsHeader", resourceCulture);
            }
        }
        
        internal static string ExtrudeEdgeButtonText {
            get {
                return ResourceManager.GetString("ExtrudeEdgeButtonText", resourceCulture);
            }
        }
        
        internal static string Face {
            get {
                return ResourceManager.GetString("Face", resourceCulture);
            }
        }
        
        internal static string FaceCurvatureMaxGroup {
            get {
                return ResourceManager.GetString("FaceCurvatureMaxGroup", resourceCulture);
            }
        }
        
        internal static string FaceGroupsFolderName {
            get {
                return ResourceManager.GetString("FaceGroupsFolderName", resourceCulture);
            }
        }
        
        internal static string Faces {
            get {
                return ResourceManager.GetString("Faces", resourceCulture);
            }
        }
        
        internal static string FaceStyleToolOptionsGroupElementShapeLabel {
            get {
                return ResourceManager.GetString("FaceStyleToolOptionsGroupElementShapeLabel", resourceCulture);
            }
        }
        
        internal static string FaceStyleToolOptionsGroupElementSizeWaterMarkText {
            get {
                return ResourceManager.GetString("FaceStyleToolOptionsGroupElementSizeWaterMarkText", resourceCulture);
            }
        }
        
        internal static string FaceStyleToolOptionsGroupHeaderText {
            get {
                return ResourceManager.GetString("FaceStyleToolOptionsGroupHeaderText", resourceCulture);
            }
        }
        
        internal static string FaceStyleToolOptionsGroupMeshType {
            get {
                return ResourceManager.GetString("FaceStyleToolOptionsGroupMeshType", resourceCulture);
            }
        }
        
        internal static string FaceStyleToolOptionsGroupMeshTypeFree {
            get {
                return ResourceManager.GetString("FaceStyleToolOptionsGroupMeshTypeFree", resourceCulture);
            }
        }
        
        internal static string FaceStyleToolOptionsGroupMeshTypeMapped {
            get {
                return ResourceManager.GetString("FaceStyleToolOptionsGroupMeshTypeMapped", resourceCulture);
            }
        }
        
        internal static string FaceTopoIntersect {
            get {
                return ResourceManager.GetString("FaceTopoIntersect", resourceCulture);
            }
        }
        
        internal static string Facets {
            get {
                return ResourceManager.GetString("Facets", resourceCulture);
            }
        }
        
        internal static string FacetsExtendSelectionAngleTolOptionLabel {
            get {
                return ResourceManager.GetString("FacetsExtendSelectionAngleTolOptionLabel", resourceCulture);
            }
        }
        
        internal static string FacetsExtendSelectionOptionsGroupHeader {
            get {
                return ResourceManager.GetString("FacetsExtendSelectionOptionsGroupHeader", resourceCulture);
            }
        }
        
        internal static string FacetsExtendSelectionOptionsHeader {
            get {
                return ResourceManager.GetString("FacetsExtendSelectionOptionsHeader", resourceCulture);
            }
        }
        
        internal static string FaceTypeGroup {
            get {
                return ResourceManager.GetString("FaceTypeGroup", resourceCulture);
            }
        }
        
        internal static string FailedToCreateBlockingMesh {
            get {
                return ResourceManager.GetString("FailedToCreateBlockingMesh", resourceCulture);
            }
        }
        
        internal static string FailedToCreateRenderer {
            get {
                return ResourceManager.GetString("FailedToCreateRenderer", resourceCulture);
            }
        }
        
        internal static string FailedToImportException {
            get {
                return ResourceManager.GetString("FailedToImportException", resourceCulture);
            }
        }
        
        internal static string FailedToImportPMI {
            get {
                return ResourceManager.GetString("FailedToImportPMI", resourceCulture);
            }
        }
        
        internal static string FailedToSavePowerPoint {
            get {
                return ResourceManager.GetString("FailedToSavePowerPoint", resourceCulture);
            }
        }
        
        internal static string FailedToShareEntities {
            get {
                return ResourceManager.GetString("FailedToShareEntities", resourceCulture);
            }
        }
        
        internal static string FarFieldPlotHandleOptions {
            get {
                return ResourceManager.GetString("FarFieldPlotHandleOptions", resourceCulture);
            }
        }
        
        internal static string FeatureControlFrameCommandName {
            get {
                return ResourceManager.GetString("FeatureControlFrameCommandName", resourceCulture);
            }
        }
        
        internal static string FeatureControlFrameOKHint {
            get {
                return ResourceManager.GetString("FeatureControlFrameOKHint", resourceCulture);
            }
        }
        
        internal static string FeatureControlFrameOKText {
            get {
                return ResourceManager.GetString("FeatureControlFrameOKText", resourceCulture);
            }
        }
        
        internal static string FeatureControlFramePlacePlaceSizeDimensionHint {
            get {
                return ResourceManager.GetString("FeatureControlFramePlacePlaceSizeDimensionHint", resourceCulture);
            }
        }
        
        internal static string FeatureControlFramePlaceSymbolHint {
            get {
                return ResourceManager.GetString("FeatureControlFramePlaceSymbolHint", resourceCulture);
            }
        }
        
        internal static string FeatureControlFrameSelectFaceHint {
            get {
                return ResourceManager.GetString("FeatureControlFrameSelectFaceHint", resourceCulture);
            }
        }
        
        internal static string FeatureControlFrameSelectFaceText {
            get {
                return ResourceManager.GetString("FeatureControlFrameSelectFaceText", resourceCulture);
            }
        }
        
        internal static string FeatureControlFrameSelectLeaderPositionHint {
            get {
                return ResourceManager.GetString("FeatureControlFrameSelectLeaderPositionHint", resourceCulture);
            }
        }
        
        internal static string FeatureControlFrameSelectOpposedParallelPlanarFaceHint {
            get {
                return ResourceManager.GetString("FeatureControlFrameSelectOpposedParallelPlanarFaceHint", resourceCulture);
            }
        }
        
        internal static string FeatureControlFrameSelectOrPlaceAnnotationPlaneHint {
            get {
                return ResourceManager.GetString("FeatureControlFrameSelectOrPlaceAnnotationPlaneHint", resourceCulture);
            }
        }
        
        internal static string FeatureControlFrameSelectPatternMemberHint {
            get {
                return ResourceManager.GetString("FeatureControlFrameSelectPatternMemberHint", resourceCulture);
            }
        }
        
        internal static string FeatureTracksNoLinkedWindow {
            get {
                return ResourceManager.GetString("FeatureTracksNoLinkedWindow", resourceCulture);
            }
        }
        
        internal static string FeatureTracksNotSupportedError {
            get {
                return ResourceManager.GetString("FeatureTracksNotSupportedError", resourceCulture);
            }
        }
        
        internal static string FieldWeldCommand {
            get {
                return ResourceManager.GetString("FieldWeldCommand", resourceCulture);
            }
        }
        
        internal static string FieldWeldSymbolAutoPlacement {
            get {
                return ResourceManager.GetString("FieldWeldSymbolAutoPlacement", resourceCulture);
            }
        }
        
        internal static string FieldWeldSymbolOnTop {
            get {
                return ResourceManager.GetString("FieldWeldSymbolOnTop", resourceCulture);
            }
        }
        
        internal static string FieldWeldSymbolPointsRight {
            get {
                return ResourceManager.GetString("FieldWeldSymbolPointsRight", resourceCulture);
            }
        }
        
        internal static string FileFilterAllFiles {
            get {
                return ResourceManager.GetString("FileFilterAllFiles", resourceCulture);
            }
        }
        
        internal static string FileFilterAllSupportedFiles {
            get {
                return ResourceManager.GetString("FileFilterAllSupportedFiles", resourceCulture);
            }
        }
        
        internal static string FileFilterBitmap {
            get {
                return ResourceManager.GetString("FileFilterBitmap", resourceCulture);
            }
        }
        
        internal static string FileFilterBomTable {
            get {
                return ResourceManager.GetString("FileFilterBomTable", resourceCulture);
            }
        }
        
        internal static string FileFilterBomTableOpen {
            get {
                return ResourceManager.GetString("FileFilterBomTableOpen", resourceCulture);
            }
        }
        
        internal static string FileFilterJtkConfigFile {
            get {
                return ResourceManager.GetString("FileFilterJtkConfigFile", resourceCulture);
            }
        }
        
        internal static string FileFilterPowerPoint {
            get {
                return ResourceManager.GetString("FileFilterPowerPoint", resourceCulture);
            }
        }
        
        internal static string FileFilterTable {
            get {
                return ResourceManager.GetString("FileFilterTable", resourceCulture);
            }
        }
        
        internal static string FileReportFormPleaseSpecifyFile {
            get {
                return ResourceManager.GetString("FileReportFormPleaseSpecifyFile", resourceCulture);
            }
        }
        
        internal static string FileSaveError {
            get {
                return ResourceManager.GetString("FileSaveError", resourceCulture);
            }
        }
        
        internal static string Fillet2DCommandName {
            get {
                return ResourceManager.GetString("Fillet2DCommandName", resourceCulture);
            }
        }
        
        internal static string Fillet2DOptionsGroup {
            get {
                return ResourceManager.GetString("Fillet2DOptionsGroup", resourceCulture);
            }
        }
        
        internal static string FillToolDeviationAutoScale {
            get {
                return ResourceManager.GetString("FillToolDeviationAutoScale", resourceCulture);
            }
        }
        
        internal static string FillToolDeviationCustomScaleFormat {
            get {
                return ResourceManager.GetString("FillToolDeviationCustomScaleFormat", resourceCulture);
            }
        }
        
        internal static string FillToolDeviationScaleLabel {
            get {
                return ResourceManager.GetString("FillToolDeviationScaleLabel", resourceCulture);
            }
        }
        
        internal static string FillToolGeneralOptionsGroup {
            get {
                return ResourceManager.GetString("FillToolGeneralOptionsGroup", resourceCulture);
            }
        }
        
        internal static string FillToolOptionsColorSelectionLabel {
            get {
                return ResourceManager.GetString("FillToolOptionsColorSelectionLabel", resourceCulture);
            }
        }
        
        internal static string FillToolOptionsTitle {
            get {
                return ResourceManager.GetString("FillToolOptionsTitle", resourceCulture);
            }
        }
        
        internal static string FillToolReplayError {
            get {
                return ResourceManager.GetString("FillToolReplayError", resourceCulture);
            }
        }
        
        internal static string FilterColumnLabel {
            get {
                return ResourceManager.GetString("FilterColumnLabel", resourceCulture);
            }
        }
        
        internal static string FindCavityOptionsTitle {
            get {
                return ResourceManager.GetString("FindCavityOptionsTitle", resourceCulture);
            }
        }
        
        internal static string FindFixLinearSnapTolerance {
            get {
                return ResourceManager.GetString("FindFixLinearSnapTolerance", resourceCulture);
            }
        }
        
        internal static string FindFixMaximumAngleLabel {
            get {
                return ResourceManager.GetString("FindFixMaximumAngleLabel", resourceCulture);
            }
        }
        
        internal static string FindFixMaximumAreaLabel {
            get {
                return ResourceManager.GetString("FindFixMaximumAreaLabel", resourceCulture);
            }
        }
        
        internal static string FindFixMaximumDistanceLabel {
            get {
                return ResourceManager.GetString("FindFixMaximumDistanceLabel", resourceCulture);
            }
        }
        
        internal static string FindFixMaximumLengthLabel {
            get {
                return ResourceManager.GetString("FindFixMaximumLengthLabel", resourceCulture);
            }
        }
        
        internal static string FindFixMaximumLengthLabel1 {
            get {
                return ResourceManager.GetString("FindFixMaximumLengthLabel1", resourceCulture);
            }
        }
        
        internal static string FindFixMaximumThicknessDiscoLabel {
            get {
                return ResourceManager.GetString("FindFixMaximumThicknessDiscoLabel", resourceCulture);
            }
        }
        
        internal static string FindFixMaximumThicknessLabel {
            get {
                return ResourceManager.GetString("FindFixMaximumThicknessLabel", resourceCulture);
            }
        }
        
        internal static string FindFixMaximumWidthLabel {
            get {
                return ResourceManager.GetString("FindFixMaximumWidthLabel", resourceCulture);
            }
        }
        
        internal static string FindFixMinimumCurvatureLabel {
            get {
                return ResourceManager.GetString("FindFixMinimumCurvatureLabel", resourceCulture);
            }
        }
        
        internal static string FindFixMinimumDistanceLabel {
            get {
                return ResourceManager.GetString("FindFixMinimumDistanceLabel", resourceCulture);
            }
        }
        
        internal static string FindFixMinimumThicknessDiscoLabel {
            get {
                return ResourceManager.GetString("FindFixMinimumThicknessDiscoLabel", resourceCulture);
            }
        }
        
        internal static string FindFixMinimumThicknessLabel {
            get {
                return ResourceManager.GetString("FindFixMinimumThicknessLabel", resourceCulture);
            }
        }
        
        internal static string FindFixToleranceLabel {
            get {
                return ResourceManager.GetString("FindFixToleranceLabel", resourceCulture);
            }
        }
        
        internal static string FindFixToolFindOptionsGroup {
            get {
                return ResourceManager.GetString("FindFixToolFindOptionsGroup", resourceCulture);
            }
        }
        
        internal static string FindFixToolFixOptionsGroup {
            get {
                return ResourceManager.GetString("FindFixToolFixOptionsGroup", resourceCulture);
            }
        }
        
        internal static string FindFixToolOptionsTitle {
            get {
                return ResourceManager.GetString("FindFixToolOptionsTitle", resourceCulture);
            }
        }
        
        internal static string FindFixToolShareOptionsGroup {
            get {
                return ResourceManager.GetString("FindFixToolShareOptionsGroup", resourceCulture);
            }
        }
        
        internal static string FindFixToolTrimOptionsGroup {
            get {
                return ResourceManager.GetString("FindFixToolTrimOptionsGroup", resourceCulture);
            }
        }
        
        internal static string FindFixToolUnshareOptionsGroup {
            get {
                return ResourceManager.GetString("FindFixToolUnshareOptionsGroup", resourceCulture);
            }
        }
        
        internal static string FindFixWidthProportionLabel {
            get {
                return ResourceManager.GetString("FindFixWidthProportionLabel", resourceCulture);
            }
        }
        
        internal static string FindForceShareStatusInterrupted {
            get {
                return ResourceManager.GetString("FindForceShareStatusInterrupted", resourceCulture);
            }
        }
        
        internal static string FindShareStatus {
            get {
                return ResourceManager.GetString("FindShareStatus", resourceCulture);
            }
        }
        
        internal static string FindShareStatusInterrupted {
            get {
                return ResourceManager.GetString("FindShareStatusInterrupted", resourceCulture);
            }
        }
        
        internal static string FindShareStatusNone {
            get {
                return ResourceManager.GetString("FindShareStatusNone", resourceCulture);
            }
        }
        
        internal static string FindSharpMaxEdgeAngleHint {
            get {
                return ResourceManager.GetString("FindSharpMaxEdgeAngleHint", resourceCulture);
            }
        }
        
        internal static string FindSharpMaxEdgeAngleLabel {
            get {
                return ResourceManager.GetString("FindSharpMaxEdgeAngleLabel", resourceCulture);
            }
        }
        
        internal static string FindSharpsOptionsTitle {
            get {
                return ResourceManager.GetString("FindSharpsOptionsTitle", resourceCulture);
            }
        }
        
        internal static string FindStatusFixedMultiple {
            get {
                return ResourceManager.GetString("FindStatusFixedMultiple", resourceCulture);
            }
        }
        
        internal static string FindStatusFixedNone {
            get {
                return ResourceManager.GetString("FindStatusFixedNone", resourceCulture);
            }
        }
        
        internal static string FindStatusFixedOne {
            get {
                return ResourceManager.GetString("FindStatusFixedOne", resourceCulture);
            }
        }
        
        internal static string FindStatusInterrupted {
            get {
                return ResourceManager.GetString("FindStatusInterrupted", resourceCulture);
            }
        }
        
        internal static string FindStatusNone {
            get {
                return ResourceManager.GetString("FindStatusNone", resourceCulture);
            }
        }
        
        internal static string FindStatusPlural {
            get {
                return ResourceManager.GetString("FindStatusPlural", resourceCulture);
            }
        }
        
        internal static string FindStatusPluralTruncated {
            get {
                return ResourceManager.GetString("FindStatusPluralTruncated", resourceCulture);
            }
        }
        
        internal static string FindStatusSharedFace {
            get {
                return ResourceManager.GetString("FindStatusSharedFace", resourceCulture);
            }
        }
        
        internal static string FindStatusSingular {
            get {
                return ResourceManager.GetString("FindStatusSingular", resourceCulture);
            }
        }
        
        internal static string FindStatusUnsharedFaceMultiple {
            get {
                return ResourceManager.GetString("FindStatusUnsharedFaceMultiple", resourceCulture);
            }
        }
        
        internal static string FindUnshareStatusInterrupted {
            get {
                return ResourceManager.GetString("FindUnshareStatusInterrupted", resourceCulture);
            }
        }
        
        internal static string FinishingChipping {
            get {
                return ResourceManager.GetString("FinishingChipping", resourceCulture);
            }
        }
        
        internal static string FinishingGrinding {
            get {
                return ResourceManager.GetString("FinishingGrinding", resourceCulture);
            }
        }
        
        internal static string FinishingHammering {
            get {
                return ResourceManager.GetString("FinishingHammering", resourceCulture);
            }
        }
        
        internal static string FinishingMachining {
            get {
                return ResourceManager.GetString("FinishingMachining", resourceCulture);
            }
        }
        
        internal static string FinishingPlanishing {
            get {
                return ResourceManager.GetString("FinishingPlanishing", resourceCulture);
            }
        }
        
        internal static string FinishingRolling {
            get {
                return ResourceManager.GetString("FinishingRolling", resourceCulture);
            }
        }
        
        internal static string FinishingSymbol {
            get {
                return ResourceManager.GetString("FinishingSymbol", resourceCulture);
            }
        }
        
        internal static string FinishingUnspecified {
            get {
                return ResourceManager.GetString("FinishingUnspecified", resourceCulture);
            }
        }
        
        internal static string FirstAspectRatioHint {
            get {
                return ResourceManager.GetString("FirstAspectRatioHint", resourceCulture);
            }
        }
        
        internal static string FirstCase {
            get {
                return ResourceManager.GetString("FirstCase", resourceCulture);
            }
        }
        
        internal static string FirstLayerHeightHint {
            get {
                return ResourceManager.GetString("FirstLayerHeightHint", resourceCulture);
            }
        }
        
        internal static string FitCurvesCommandName {
            get {
                return ResourceManager.GetString("FitCurvesCommandName", resourceCulture);
            }
        }
        
        internal static string FixAlignFacesCommandName {
            get {
                return ResourceManager.GetString("FixAlignFacesCommandName", resourceCulture);
            }
        }
        
        internal static string FixAlignFacesProgressMessage {
            get {
                return ResourceManager.GetString("FixAlignFacesProgressMessage", resourceCulture);
            }
        }
        
        internal static string FixConnectBeamCommandName {
            get {
                return ResourceManager.GetString("FixConnectBeamCommandName", resourceCulture);
            }
        }
        
        internal static string FixConnectBeamsCommandName {
            get {
                return ResourceManager.GetString("FixConnectBeamsCommandName", resourceCulture);
            }
        }
        
        internal static string FixConnectBeamsProgressMessage {
            get {
                return ResourceManager.GetString("FixConnectBeamsProgressMessage", resourceCulture);
            }
        }
        
        internal static string FixDatabaseLayerCommandName {
            get {
                return ResourceManager.GetString("FixDatabaseLayerCommandName", resourceCulture);
            }
        }
        
        internal static string FixDuplicateCommandName {
            get {
                return ResourceManager.GetString("FixDuplicateCommandName", resourceCulture);
            }
        }
        
        internal static string FixDuplicatesCommandName {
            get {
                return ResourceManager.GetString("FixDuplicatesCommandName", resourceCulture);
            }
        }
        
        internal static string FixDuplicatesProgressMessage {
            get {
                return ResourceManager.GetString("FixDuplicatesProgressMessage", resourceCulture);
            }
        }
        
        internal static string Fixed {
            get {
                return ResourceManager.GetString("Fixed", resourceCulture);
            }
        }
        
        internal static string FixGapCommandName {
            get {
                return ResourceManager.GetString("FixGapCommandName", resourceCulture);
            }
        }
        
        internal static string FixGapsCommandName {
            get {
                return ResourceManager.GetString("FixGapsCommandName", resourceCulture);
            }
        }
        
        internal static string FixGapsProgressMessage {
            get {
                return ResourceManager.GetString("FixGapsProgressMessage", resourceCulture);
            }
        }
        
        internal static string FixShortEdgeCommandName {
            get {
                return ResourceManager.GetString("FixShortEdgeCommandName", resourceCulture);
            }
        }
        
        internal static string FixShortEdgesCommandName {
            get {
                return ResourceManager.GetString("FixShortEdgesCommandName", resourceCulture);
            }
        }
        
        internal static string FixShortEdgesProgressMessage {
            get {
                return ResourceManager.GetString("FixShortEdgesProgressMessage", resourceCulture);
            }
        }
        
        internal static string FixSplitBeamCommandName {
            get {
                return ResourceManager.GetString("FixSplitBeamCommandName", resourceCulture);
            }
        }
        
        internal static string FixSplitBeamsCommandName {
            get {
                return ResourceManager.GetString("FixSplitBeamsCommandName", resourceCulture);
            }
        }
        
        internal static string FixSplitBeamsProgressMessage {
            get {
                return ResourceManager.GetString("FixSplitBeamsProgressMessage", resourceCulture);
            }
        }
        
        internal static string FlagGroupMeasurementLabel {
            get {
                return ResourceManager.GetString("FlagGroupMeasurementLabel", resourceCulture);
            }
        }
        
        internal static string FlagGroupOutOfContextWarning {
            get {
                return ResourceManager.GetString("FlagGroupOutOfContextWarning", resourceCulture);
            }
        }
        
        internal static string FlagGroupsFolderLabel {
            get {
                return ResourceManager.GetString("FlagGroupsFolderLabel", resourceCulture);
            }
        }
        
        internal static string FlagGroupsInvalidCurrentValue {
            get {
                return ResourceManager.GetString("FlagGroupsInvalidCurrentValue", resourceCulture);
            }
        }
        
        internal static string FlagGroupsStatusQueueMsg {
            get {
                return ResourceManager.GetString("FlagGroupsStatusQueueMsg", resourceCulture);
            }
        }
        
        internal static string FlagGroupValidationDisabled {
            get {
                return ResourceManager.GetString("FlagGroupValidationDisabled", resourceCulture);
            }
        }
        
        internal static string FlagGroupValueLabel {
            get {
                return ResourceManager.GetString("FlagGroupValueLabel", resourceCulture);
            }
        }
        
        internal static string FlexClient {
            get {
                return ResourceManager.GetString("FlexClient", resourceCulture);
            }
        }
        
        internal static string FlexServerUnreachable {
            get {
                return ResourceManager.GetString("FlexServerUnreachable", resourceCulture);
            }
        }
        
        internal static string FlexUser {
            get {
                return ResourceManager.GetString("FlexUser", resourceCulture);
            }
        }
        
        internal static string FlexUserListCaption {
            get {
                return ResourceManager.GetString("FlexUserListCaption", resourceCulture);
            }
        }
        
        internal static string FlipArrows {
            get {
                return ResourceManager.GetString("FlipArrows", resourceCulture);
            }
        }
        
        internal static string FlipFaceNormalsCommandName {
            get {
                return ResourceManager.GetString("FlipFaceNormalsCommandName", resourceCulture);
            }
        }
        
        internal static string FlipPullDirConstraintCommandText {
            get {
                return ResourceManager.GetString("FlipPullDirConstraintCommandText", resourceCulture);
            }
        }
        
        internal static string FlowCopyright {
            get {
                return ResourceManager.GetString("FlowCopyright", resourceCulture);
            }
        }
        
        internal static string FluentRibbonStyle {
            get {
                return ResourceManager.GetString("FluentRibbonStyle", resourceCulture);
            }
        }
        
        internal static string FontItalicCommandName {
            get {
                return ResourceManager.GetString("FontItalicCommandName", resourceCulture);
            }
        }
        
        internal static string FontSizeCommandName {
            get {
                return ResourceManager.GetString("FontSizeCommandName", resourceCulture);
            }
        }
        
        internal static string FontStrikethroughCommandName {
            get {
                return ResourceManager.GetString("FontStrikethroughCommandName", resourceCulture);
            }
        }
        
        internal static string FontUnderlineCommandName {
            get {
                return ResourceManager.GetString("FontUnderlineCommandName", resourceCulture);
            }
        }
        
        internal static string FontWidthFactorCommandName {
            get {
                return ResourceManager.GetString("FontWidthFactorCommandName", resourceCulture);
            }
        }
        
        internal static string ForceShareFailureText {
            get {
                return ResourceManager.GetString("ForceShareFailureText", resourceCulture);
            }
        }
        
        internal static string ForceShareOptionsGroup {
            get {
                return ResourceManager.GetString("ForceShareOptionsGroup", resourceCulture);
            }
        }
        
        internal static string ForceSharePlural {
            get {
                return ResourceManager.GetString("ForceSharePlural", resourceCulture);
            }
        }
        
        internal static string ForceShareSingular {
            get {
                return ResourceManager.GetString("ForceShareSingular", resourceCulture);
            }
        }
        
        internal static string ForceShareToleranceLabel {
            get {
                return ResourceManager.GetString("ForceShareToleranceLabel", resourceCulture);
            }
        }
        
        internal static string ForceShareToolOptionsTitle {
            get {
                return ResourceManager.GetString("ForceShareToolOptionsTitle", resourceCulture);
            }
        }
        
        internal static string ForceValueInfoName {
            get {
                return ResourceManager.GetString("ForceValueInfoName", resourceCulture);
            }
        }
        
        internal static string ForeshortenDimension {
            get {
                return ResourceManager.GetString("ForeshortenDimension", resourceCulture);
            }
        }
        
        internal static string FormTolerancesLabel {
            get {
                return ResourceManager.GetString("FormTolerancesLabel", resourceCulture);
            }
        }
        
        internal static string FormulaCannotEvaluate {
            get {
                return ResourceManager.GetString("FormulaCannotEvaluate", resourceCulture);
            }
        }
        
        internal static string FormulaCategory {
            get {
                return ResourceManager.GetString("FormulaCategory", resourceCulture);
            }
        }
        
        internal static string FractionDecimal {
            get {
                return ResourceManager.GetString("FractionDecimal", resourceCulture);
            }
        }
        
        internal static string FractionEighth {
            get {
                return ResourceManager.GetString("FractionEighth", resourceCulture);
            }
        }
        
        internal static string FractionFourth {
            get {
                return ResourceManager.GetString("FractionFourth", resourceCulture);
            }
        }
        
        internal static string FractionHalf {
            get {
                return ResourceManager.GetString("FractionHalf", resourceCulture);
            }
        }
        
        internal static string FractionSixteeenth {
            get {
                return ResourceManager.GetString("FractionSixteeenth", resourceCulture);
            }
        }
        
        internal static string FractionSixtyFourth {
            get {
                return ResourceManager.GetString("FractionSixtyFourth", resourceCulture);
            }
        }
        
        internal static string Free {
            get {
                return ResourceManager.GetString("Free", resourceCulture);
            }
        }
        
        internal static string FreeStateCommand {
            get {
                return ResourceManager.GetString("FreeStateCommand", resourceCulture);
            }
        }
        
        internal static string FreezeSketchPlane {
            get {
                return ResourceManager.GetString("FreezeSketchPlane", resourceCulture);
            }
        }
        
        internal static string FrequencyValueInfoName {
            get {
                return ResourceManager.GetString("FrequencyValueInfoName", resourceCulture);
            }
        }
        
        internal static string FromTo {
            get {
                return ResourceManager.GetString("FromTo", resourceCulture);
            }
        }
        
        internal static string GDTAllPointsOn {
            get {
                return ResourceManager.GetString("GDTAllPointsOn", resourceCulture);
            }
        }
        
        internal static string GDTAllThe {
            get {
                return ResourceManager.GetString("GDTAllThe", resourceCulture);
            }
        }
        
        internal static string GDTAxes {
            get {
                return ResourceManager.GetString("GDTAxes", resourceCulture);
            }
        }
        
        internal static string GDTAxis {
            get {
                return ResourceManager.GetString("GDTAxis", resourceCulture);
            }
        }
        
        internal static string GDTCircularRunoutSymbolText {
            get {
                return ResourceManager.GetString("GDTCircularRunoutSymbolText", resourceCulture);
            }
        }
        
        internal static string GDTCircularRunoutToleranceZoneText {
            get {
                return ResourceManager.GetString("GDTCircularRunoutToleranceZoneText", resourceCulture);
            }
        }
        
        internal static string GDTCylindricalDiameter {
            get {
                return ResourceManager.GetString("GDTCylindricalDiameter", resourceCulture);
            }
        }
        
        internal static string GDTCylindricitySymbolText {
            get {
                return ResourceManager.GetString("GDTCylindricitySymbolText", resourceCulture);
            }
        }
        
        internal static string GDTCylindricityToleranceZoneText {
            get {
                return ResourceManager.GetString("GDTCylindricityToleranceZoneText", resourceCulture);
            }
        }
        
        internal static string GDTDecodingCircularRunoutHeader {
            get {
                return ResourceManager.GetString("GDTDecodingCircularRunoutHeader", resourceCulture);
            }
        }
    }
}
