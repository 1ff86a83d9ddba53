namespace OblaLio.Properties {
    internal partial class Resources {

        internal static string NonSemanticToolTipTitle {
            get {
                return ResourceManager.GetString("NonSemanticToolTipTitle", resourceCulture);
            }
        }

        internal static string NormalAngleHint {
            get {
                return ResourceManager.GetString("NormalAngleHint", resourceCulture);
            }
        }

        internal static string NormalCharacterSpacingCommandName {
            get {
                return ResourceManager.GetString("NormalCharacterSpacingCommandName", resourceCulture);
            }
        }

        internal static string NoSheetsInFile {
            get {
                return ResourceManager.GetString("NoSheetsInFile", resourceCulture);
            }
        }

        internal static string NoSideSignificance {
            get {
                return ResourceManager.GetString("NoSideSignificance", resourceCulture);
            }
        }

        internal static string NoSuchSheetInFile {
            get {
                return ResourceManager.GetString("NoSuchSheetInFile", resourceCulture);
            }
        }

        internal static string NotForResaleString {
            get {
                return ResourceManager.GetString("NotForResaleString", resourceCulture);
            }
        }

        internal static string NothingToExplodeInAssembly {
            get {
                return ResourceManager.GetString("NothingToExplodeInAssembly", resourceCulture);
            }
        }

        internal static string NothingToExplodeInSubassembly {
            get {
                return ResourceManager.GetString("NothingToExplodeInSubassembly", resourceCulture);
            }
        }

        internal static string NotLicensedForSave {
            get {
                return ResourceManager.GetString("NotLicensedForSave", resourceCulture);
            }
        }

        internal static string NotLicensedImport {
            get {
                return ResourceManager.GetString("NotLicensedImport", resourceCulture);
            }
        }

        internal static string NoViewOnlyAVI {
            get {
                return ResourceManager.GetString("NoViewOnlyAVI", resourceCulture);
            }
        }

        internal static string NoViewOnlyJournalReplay {
            get {
                return ResourceManager.GetString("NoViewOnlyJournalReplay", resourceCulture);
            }
        }

        internal static string NQAWarning {
            get {
                return ResourceManager.GetString("NQAWarning", resourceCulture);
            }
        }

        internal static string Number {
            get {
                return ResourceManager.GetString("Number", resourceCulture);
            }
        }

        internal static string NumberArgumentsException {
            get {
                return ResourceManager.GetString("NumberArgumentsException", resourceCulture);
            }
        }

        internal static string NumCellsAcrossGapConflictHint {
            get {
                return ResourceManager.GetString("NumCellsAcrossGapConflictHint", resourceCulture);
            }
        }

        internal static string NumDivisionsHint {
            get {
                return ResourceManager.GetString("NumDivisionsHint", resourceCulture);
            }
        }

        internal static string NumLayersHint {
            get {
                return ResourceManager.GetString("NumLayersHint", resourceCulture);
            }
        }

        internal static string ObjectColorSchemeCustom {
            get {
                return ResourceManager.GetString("ObjectColorSchemeCustom", resourceCulture);
            }
        }

        internal static string ObjectColorSchemeDefault {
            get {
                return ResourceManager.GetString("ObjectColorSchemeDefault", resourceCulture);
            }
        }

        internal static string ObjectColumnLabel {
            get {
                return ResourceManager.GetString("ObjectColumnLabel", resourceCulture);
            }
        }

        internal static string Off {
            get {
                return ResourceManager.GetString("Off", resourceCulture);
            }
        }

        internal static string Office2016RibbonStyle {
            get {
                return ResourceManager.GetString("Office2016RibbonStyle", resourceCulture);
            }
        }

        internal static string OGridLayerThickness {
            get {
                return ResourceManager.GetString("OGridLayerThickness", resourceCulture);
            }
        }

        internal static string OGridLayerThicknessHint {
            get {
                return ResourceManager.GetString("OGridLayerThicknessHint", resourceCulture);
            }
        }

        internal static string OGridMethodAbsolute {
            get {
                return ResourceManager.GetString("OGridMethodAbsolute", resourceCulture);
            }
        }

        internal static string OGridMethodHint {
            get {
                return ResourceManager.GetString("OGridMethodHint", resourceCulture);
            }
        }

        internal static string OGridMethodRelative {
            get {
                return ResourceManager.GetString("OGridMethodRelative", resourceCulture);
            }
        }

        internal static string OGridOffsetMethod {
            get {
                return ResourceManager.GetString("OGridOffsetMethod", resourceCulture);
            }
        }

        internal static string On {
            get {
                return ResourceManager.GetString("On", resourceCulture);
            }
        }

        internal static string OneHundredTwentyEighth {
            get {
                return ResourceManager.GetString("OneHundredTwentyEighth", resourceCulture);
            }
        }

        internal static string OnlineHelpNoNetworkConnection {
            get {
                return ResourceManager.GetString("OnlineHelpNoNetworkConnection", resourceCulture);
            }
        }

        internal static string OnlyPositiveValues {
            get {
                return ResourceManager.GetString("OnlyPositiveValues", resourceCulture);
            }
        }

        internal static string OpenComponentCommandName {
            get {
                return ResourceManager.GetString("OpenComponentCommandName", resourceCulture);
            }
        }

        internal static string OpenDesignContainsDiscoveryData {
            get {
                return ResourceManager.GetString("OpenDesignContainsDiscoveryData", resourceCulture);
            }
        }

        internal static string OpenDesignContainsRhData {
            get {
                return ResourceManager.GetString("OpenDesignContainsRhData", resourceCulture);
            }
        }

        internal static string OpenDesignEnvironmentDialogFilter {
            get {
                return ResourceManager.GetString("OpenDesignEnvironmentDialogFilter", resourceCulture);
            }
        }

        internal static string OpenDesignEnvironmentDialogTitle {
            get {
                return ResourceManager.GetString("OpenDesignEnvironmentDialogTitle", resourceCulture);
            }
        }

        internal static string OpenDesignLossOfData {
            get {
                return ResourceManager.GetString("OpenDesignLossOfData", resourceCulture);
            }
        }

        internal static string OpenDialogDefaultTitle {
            get {
                return ResourceManager.GetString("OpenDialogDefaultTitle", resourceCulture);
            }
        }

        internal static string OpenDocumentCommandName {
            get {
                return ResourceManager.GetString("OpenDocumentCommandName", resourceCulture);
            }
        }

        internal static string OpenDocumentCommandName2 {
            get {
                return ResourceManager.GetString("OpenDocumentCommandName2", resourceCulture);
            }
        }

        internal static string OpenDrawingWindow {
            get {
                return ResourceManager.GetString("OpenDrawingWindow", resourceCulture);
            }
        }

        internal static string OpenFile {
            get {
                return ResourceManager.GetString("OpenFile", resourceCulture);
            }
        }

        internal static string OpenFormName {
            get {
                return ResourceManager.GetString("OpenFormName", resourceCulture);
            }
        }

        internal static string OpenHyperlink {
            get {
                return ResourceManager.GetString("OpenHyperlink", resourceCulture);
            }
        }

        internal static string OpenOutlookError {
            get {
                return ResourceManager.GetString("OpenOutlookError", resourceCulture);
            }
        }

        internal static string OpenSampleModelAborted {
            get {
                return ResourceManager.GetString("OpenSampleModelAborted", resourceCulture);
            }
        }

        internal static string OpenSourceVideoError {
            get {
                return ResourceManager.GetString("OpenSourceVideoError", resourceCulture);
            }
        }

        internal static string OperationHasNoEffect {
            get {
                return ResourceManager.GetString("OperationHasNoEffect", resourceCulture);
            }
        }

        internal static string OrientationTolerancesLabel {
            get {
                return ResourceManager.GetString("OrientationTolerancesLabel", resourceCulture);
            }
        }

        internal static string OrientBodyToWorldOrigin {
            get {
                return ResourceManager.GetString("OrientBodyToWorldOrigin", resourceCulture);
            }
        }

        internal static string OrientingRelativeAspectRatio {
            get {
                return ResourceManager.GetString("OrientingRelativeAspectRatio", resourceCulture);
            }
        }

        internal static string OtherSideAboveCommand {
            get {
                return ResourceManager.GetString("OtherSideAboveCommand", resourceCulture);
            }
        }

        internal static string OverallLength {
            get {
                return ResourceManager.GetString("OverallLength", resourceCulture);
            }
        }

        internal static string OverwriteAll {
            get {
                return ResourceManager.GetString("OverwriteAll", resourceCulture);
            }
        }

        internal static string PaintSelectionRadius {
            get {
                return ResourceManager.GetString("PaintSelectionRadius", resourceCulture);
            }
        }

        internal static string PaintSelectionRadiusHint {
            get {
                return ResourceManager.GetString("PaintSelectionRadiusHint", resourceCulture);
            }
        }

        internal static string PaperSize {
            get {
                return ResourceManager.GetString("PaperSize", resourceCulture);
            }
        }

        internal static string ParameterizeButtonHint {
            get {
                return ResourceManager.GetString("ParameterizeButtonHint", resourceCulture);
            }
        }

        internal static string ParameterSweepAddParameter {
            get {
                return ResourceManager.GetString("ParameterSweepAddParameter", resourceCulture);
            }
        }

        internal static string ParameterSweepCloseCommandHint {
            get {
                return ResourceManager.GetString("ParameterSweepCloseCommandHint", resourceCulture);
            }
        }

        internal static string ParameterSweepCloseCommandText {
            get {
                return ResourceManager.GetString("ParameterSweepCloseCommandText", resourceCulture);
            }
        }

        internal static string ParameterSweepParameterLabel {
            get {
                return ResourceManager.GetString("ParameterSweepParameterLabel", resourceCulture);
            }
        }

        internal static string ParameterSweepResetCommandHint {
            get {
                return ResourceManager.GetString("ParameterSweepResetCommandHint", resourceCulture);
            }
        }

        internal static string ParameterSweepResetCommandText {
            get {
                return ResourceManager.GetString("ParameterSweepResetCommandText", resourceCulture);
            }
        }

        internal static string ParameterSweepSetDp {
            get {
                return ResourceManager.GetString("ParameterSweepSetDp", resourceCulture);
            }
        }

        internal static string ParameterSweepSetFirstDp {
            get {
                return ResourceManager.GetString("ParameterSweepSetFirstDp", resourceCulture);
            }
        }

        internal static string ParameterSweepStartCommandHint {
            get {
                return ResourceManager.GetString("ParameterSweepStartCommandHint", resourceCulture);
            }
        }

        internal static string ParameterSweepStartCommandText {
            get {
                return ResourceManager.GetString("ParameterSweepStartCommandText", resourceCulture);
            }
        }

        internal static string ParameterSweepUpdateParameter {
            get {
                return ResourceManager.GetString("ParameterSweepUpdateParameter", resourceCulture);
            }
        }

        internal static string ParamSweepItemTypeBcDrivingDim {
            get {
                return ResourceManager.GetString("ParamSweepItemTypeBcDrivingDim", resourceCulture);
            }
        }

        internal static string ParamSweepItemTypeScriptParam {
            get {
                return ResourceManager.GetString("ParamSweepItemTypeScriptParam", resourceCulture);
            }
        }

        internal static string ParamSweepItemTypeSolutionItems {
            get {
                return ResourceManager.GetString("ParamSweepItemTypeSolutionItems", resourceCulture);
            }
        }

        internal static string ParamSweepItemTypeTopoOpt {
            get {
                return ResourceManager.GetString("ParamSweepItemTypeTopoOpt", resourceCulture);
            }
        }

        internal static string PartialDetailToolPickAttachmentPointSketch {
            get {
                return ResourceManager.GetString("PartialDetailToolPickAttachmentPointSketch", resourceCulture);
            }
        }

        internal static string PartialDetailToolPickAttachmentPointSketchAndPlace {
            get {
                return ResourceManager.GetString("PartialDetailToolPickAttachmentPointSketchAndPlace", resourceCulture);
            }
        }

        internal static string ParticleEmitterHandleOptions {
            get {
                return ResourceManager.GetString("ParticleEmitterHandleOptions", resourceCulture);
            }
        }

        internal static string ParticleEmitterHandleRate {
            get {
                return ResourceManager.GetString("ParticleEmitterHandleRate", resourceCulture);
            }
        }

        internal static string ParticleEmitterHandleSize {
            get {
                return ResourceManager.GetString("ParticleEmitterHandleSize", resourceCulture);
            }
        }

        internal static string PartNumberTextBoxValidationMessage {
            get {
                return ResourceManager.GetString("PartNumberTextBoxValidationMessage", resourceCulture);
            }
        }

        internal static string PastedObjectsCaption {
            get {
                return ResourceManager.GetString("PastedObjectsCaption", resourceCulture);
            }
        }

        internal static string PatternAngleLabel {
            get {
                return ResourceManager.GetString("PatternAngleLabel", resourceCulture);
            }
        }

        internal static string PatternCircleRadiusLabel {
            get {
                return ResourceManager.GetString("PatternCircleRadiusLabel", resourceCulture);
            }
        }

        internal static string PatternColumnXOffsetLabel {
            get {
                return ResourceManager.GetString("PatternColumnXOffsetLabel", resourceCulture);
            }
        }

        internal static string PatternColumnYOffsetLabel {
            get {
                return ResourceManager.GetString("PatternColumnYOffsetLabel", resourceCulture);
            }
        }

        internal static string PatternComponent {
            get {
                return ResourceManager.GetString("PatternComponent", resourceCulture);
            }
        }

        internal static string PatternCountCircumferenceLabel {
            get {
                return ResourceManager.GetString("PatternCountCircumferenceLabel", resourceCulture);
            }
        }

        internal static string PatternCountCircumferenceLabelNumeric {
            get {
                return ResourceManager.GetString("PatternCountCircumferenceLabelNumeric", resourceCulture);
            }
        }

        internal static string PatternCountLabel {
            get {
                return ResourceManager.GetString("PatternCountLabel", resourceCulture);
            }
        }

        internal static string PatternCountLinearLabel {
            get {
                return ResourceManager.GetString("PatternCountLinearLabel", resourceCulture);
            }
        }

        internal static string PatternCountLinearLabelNumeric {
            get {
                return ResourceManager.GetString("PatternCountLinearLabelNumeric", resourceCulture);
            }
        }

        internal static string PatternCountXLabel {
            get {
                return ResourceManager.GetString("PatternCountXLabel", resourceCulture);
            }
        }

        internal static string PatternCountXLabelNumber {
            get {
                return ResourceManager.GetString("PatternCountXLabelNumber", resourceCulture);
            }
        }

        internal static string PatternCountYLabel {
            get {
                return ResourceManager.GetString("PatternCountYLabel", resourceCulture);
            }
        }

        internal static string PatternCountYLabelNumber {
            get {
                return ResourceManager.GetString("PatternCountYLabelNumber", resourceCulture);
            }
        }

        internal static string PatternDimensionCountLabel {
            get {
                return ResourceManager.GetString("PatternDimensionCountLabel", resourceCulture);
            }
        }

        internal static string PatternMarginLabel {
            get {
                return ResourceManager.GetString("PatternMarginLabel", resourceCulture);
            }
        }

        internal static string PatternPitchLabel {
            get {
                return ResourceManager.GetString("PatternPitchLabel", resourceCulture);
            }
        }

        internal static string PatternPitchLinearLabel {
            get {
                return ResourceManager.GetString("PatternPitchLinearLabel", resourceCulture);
            }
        }

        internal static string PatternPitchXLabel {
            get {
                return ResourceManager.GetString("PatternPitchXLabel", resourceCulture);
            }
        }

        internal static string PatternPitchYLabel {
            get {
                return ResourceManager.GetString("PatternPitchYLabel", resourceCulture);
            }
        }

        internal static string PatternRowXOffsetLabel {
            get {
                return ResourceManager.GetString("PatternRowXOffsetLabel", resourceCulture);
            }
        }

        internal static string PatternRowYOffsetLabel {
            get {
                return ResourceManager.GetString("PatternRowYOffsetLabel", resourceCulture);
            }
        }

        internal static string PatternToolPatternOptionsGroup {
            get {
                return ResourceManager.GetString("PatternToolPatternOptionsGroup", resourceCulture);
            }
        }

        internal static string PatternToolSeedOptionsGroup {
            get {
                return ResourceManager.GetString("PatternToolSeedOptionsGroup", resourceCulture);
            }
        }

        internal static string PatternTypeLabel {
            get {
                return ResourceManager.GetString("PatternTypeLabel", resourceCulture);
            }
        }

        internal static string PatternXSpacingLabel {
            get {
                return ResourceManager.GetString("PatternXSpacingLabel", resourceCulture);
            }
        }

        internal static string PatternYSpacingLabel {
            get {
                return ResourceManager.GetString("PatternYSpacingLabel", resourceCulture);
            }
        }

        internal static string Pause {
            get {
                return ResourceManager.GetString("Pause", resourceCulture);
            }
        }

        internal static string Pdf2DShadedQualityCustom {
            get {
                return ResourceManager.GetString("Pdf2DShadedQualityCustom", resourceCulture);
            }
        }

        internal static string Percent {
            get {
                return ResourceManager.GetString("Percent", resourceCulture);
            }
        }

        internal static string Perimeter {
            get {
                return ResourceManager.GetString("Perimeter", resourceCulture);
            }
        }

        internal static string Period {
            get {
                return ResourceManager.GetString("Period", resourceCulture);
            }
        }

        internal static string PickboxSelectionMethodLabel {
            get {
                return ResourceManager.GetString("PickboxSelectionMethodLabel", resourceCulture);
            }
        }

        internal static string PickCalloutLocationHint {
            get {
                return ResourceManager.GetString("PickCalloutLocationHint", resourceCulture);
            }
        }

        internal static string PickFirstBreakLocation {
            get {
                return ResourceManager.GetString("PickFirstBreakLocation", resourceCulture);
            }
        }

        internal static string PickFirstBreakLocationAndSketchSpline {
            get {
                return ResourceManager.GetString("PickFirstBreakLocationAndSketchSpline", resourceCulture);
            }
        }

        internal static string PickSecondBreakLocation {
            get {
                return ResourceManager.GetString("PickSecondBreakLocation", resourceCulture);
            }
        }

        internal static string Pitch {
            get {
                return ResourceManager.GetString("Pitch", resourceCulture);
            }
        }

        internal static string PlaceAnnotationPlaneHint {
            get {
                return ResourceManager.GetString("PlaceAnnotationPlaneHint", resourceCulture);
            }
        }

        internal static string PlaceAnnotationPlaneText {
            get {
                return ResourceManager.GetString("PlaceAnnotationPlaneText", resourceCulture);
            }
        }

        internal static string PlaceCircularPatternStepAngleHint {
            get {
                return ResourceManager.GetString("PlaceCircularPatternStepAngleHint", resourceCulture);
            }
        }

        internal static string PlaceCircularPatternStepAngleText {
            get {
                return ResourceManager.GetString("PlaceCircularPatternStepAngleText", resourceCulture);
            }
        }

        internal static string PlaceCompositeFeatureRadiusHint {
            get {
                return ResourceManager.GetString("PlaceCompositeFeatureRadiusHint", resourceCulture);
            }
        }

        internal static string PlaceCompositeFeatureRadiusText {
            get {
                return ResourceManager.GetString("PlaceCompositeFeatureRadiusText", resourceCulture);
            }
        }

        internal static string PlaceCompositeFeatureWidthHint {
            get {
                return ResourceManager.GetString("PlaceCompositeFeatureWidthHint", resourceCulture);
            }
        }

        internal static string PlaceCompositeFeatureWidthText {
            get {
                return ResourceManager.GetString("PlaceCompositeFeatureWidthText", resourceCulture);
            }
        }

        internal static string PlaceDatumFeatureSymbolOnLeader {
            get {
                return ResourceManager.GetString("PlaceDatumFeatureSymbolOnLeader", resourceCulture);
            }
        }

        internal static string PlaceDatumTargetsSetStepAngleHint {
            get {
                return ResourceManager.GetString("PlaceDatumTargetsSetStepAngleHint", resourceCulture);
            }
        }

        internal static string PlaceDatumTargetsSetStepAngleText {
            get {
                return ResourceManager.GetString("PlaceDatumTargetsSetStepAngleText", resourceCulture);
            }
        }

        internal static string PlaceDistanceToXHint {
            get {
                return ResourceManager.GetString("PlaceDistanceToXHint", resourceCulture);
            }
        }

        internal static string PlaceDistanceToXText {
            get {
                return ResourceManager.GetString("PlaceDistanceToXText", resourceCulture);
            }
        }

        internal static string PlaceDistanceToYHint {
            get {
                return ResourceManager.GetString("PlaceDistanceToYHint", resourceCulture);
            }
        }

        internal static string PlaceDistanceToYText {
            get {
                return ResourceManager.GetString("PlaceDistanceToYText", resourceCulture);
            }
        }

        internal static string PlaceDistanceToZHint {
            get {
                return ResourceManager.GetString("PlaceDistanceToZHint", resourceCulture);
            }
        }

        internal static string PlaceDistanceToZText {
            get {
                return ResourceManager.GetString("PlaceDistanceToZText", resourceCulture);
            }
        }

        internal static string PlaceLinearPatternStepXHint {
            get {
                return ResourceManager.GetString("PlaceLinearPatternStepXHint", resourceCulture);
            }
        }

        internal static string PlaceLinearPatternStepXText {
            get {
                return ResourceManager.GetString("PlaceLinearPatternStepXText", resourceCulture);
            }
        }

        internal static string PlaceLinearPatternStepYHint {
            get {
                return ResourceManager.GetString("PlaceLinearPatternStepYHint", resourceCulture);
            }
        }

        internal static string PlaceLinearPatternStepYText {
            get {
                return ResourceManager.GetString("PlaceLinearPatternStepYText", resourceCulture);
            }
        }

        internal static string PlaceUHint {
            get {
                return ResourceManager.GetString("PlaceUHint", resourceCulture);
            }
        }

        internal static string PlaceUText {
            get {
                return ResourceManager.GetString("PlaceUText", resourceCulture);
            }
        }

        internal static string PlaceVHint {
            get {
                return ResourceManager.GetString("PlaceVHint", resourceCulture);
            }
        }

        internal static string PlaceVText {
            get {
                return ResourceManager.GetString("PlaceVText", resourceCulture);
            }
        }

        internal static string PlaceWHint {
            get {
                return ResourceManager.GetString("PlaceWHint", resourceCulture);
            }
        }

        internal static string PlaceWText {
            get {
                return ResourceManager.GetString("PlaceWText", resourceCulture);
            }
        }

        internal static string PlaceXHint {
            get {
                return ResourceManager.GetString("PlaceXHint", resourceCulture);
            }
        }

        internal static string PlaceXText {
            get {
                return ResourceManager.GetString("PlaceXText", resourceCulture);
            }
        }

        internal static string PlaceYHint {
            get {
                return ResourceManager.GetString("PlaceYHint", resourceCulture);
            }
        }

        internal static string PlaceYText {
            get {
                return ResourceManager.GetString("PlaceYText", resourceCulture);
            }
        }

        internal static string PlaceZHint {
            get {
                return ResourceManager.GetString("PlaceZHint", resourceCulture);
            }
        }

        internal static string PlaceZText {
            get {
                return ResourceManager.GetString("PlaceZText", resourceCulture);
            }
        }

        internal static string PointColumnLabel {
            get {
                return ResourceManager.GetString("PointColumnLabel", resourceCulture);
            }
        }

        internal static string PointSplineProfileName {
            get {
                return ResourceManager.GetString("PointSplineProfileName", resourceCulture);
            }
        }

        internal static string PolygonNumberOfSides {
            get {
                return ResourceManager.GetString("PolygonNumberOfSides", resourceCulture);
            }
        }

        internal static string PolygonOptionsGroup {
            get {
                return ResourceManager.GetString("PolygonOptionsGroup", resourceCulture);
            }
        }

        internal static string PolylineSketchCurveGroup {
            get {
                return ResourceManager.GetString("PolylineSketchCurveGroup", resourceCulture);
            }
        }

        internal static string PopToolCommandName {
            get {
                return ResourceManager.GetString("PopToolCommandName", resourceCulture);
            }
        }

        internal static string PostProcessing {
            get {
                return ResourceManager.GetString("PostProcessing", resourceCulture);
            }
        }

        internal static string PowerSelectionDisabled {
            get {
                return ResourceManager.GetString("PowerSelectionDisabled", resourceCulture);
            }
        }

        internal static string PowerValueInfoName {
            get {
                return ResourceManager.GetString("PowerValueInfoName", resourceCulture);
            }
        }

        internal static string Precision {
            get {
                return ResourceManager.GetString("Precision", resourceCulture);
            }
        }

        internal static string PrepareRibbon {
            get {
                return ResourceManager.GetString("PrepareRibbon", resourceCulture);
            }
        }

        internal static string PressF1ForMoreHelp {
            get {
                return ResourceManager.GetString("PressF1ForMoreHelp", resourceCulture);
            }
        }

        internal static string PressF1orF3ForMoreHelpOrVideo {
            get {
                return ResourceManager.GetString("PressF1orF3ForMoreHelpOrVideo", resourceCulture);
            }
        }

        internal static string PressF3ForVideo {
            get {
                return ResourceManager.GetString("PressF3ForVideo", resourceCulture);
            }
        }

        internal static string PressureValueInfoName {
            get {
                return ResourceManager.GetString("PressureValueInfoName", resourceCulture);
            }
        }

        internal static string PreviewBarTitle {
            get {
                return ResourceManager.GetString("PreviewBarTitle", resourceCulture);
            }
        }

        internal static string PreviewPickboxBusyStatus {
            get {
                return ResourceManager.GetString("PreviewPickboxBusyStatus", resourceCulture);
            }
        }

        internal static string PrimaryDatumFeature {
            get {
                return ResourceManager.GetString("PrimaryDatumFeature", resourceCulture);
            }
        }

        internal static string ProcessingBody {
            get {
                return ResourceManager.GetString("ProcessingBody", resourceCulture);
            }
        }

        internal static string ProcessingEnclosurePreview {
            get {
                return ResourceManager.GetString("ProcessingEnclosurePreview", resourceCulture);
            }
        }

        internal static string ProcessingWorkpiecePreview {
            get {
                return ResourceManager.GetString("ProcessingWorkpiecePreview", resourceCulture);
            }
        }

        internal static string ProfilesButtonLabel {
            get {
                return ResourceManager.GetString("ProfilesButtonLabel", resourceCulture);
            }
        }

        internal static string ProfileTolerancesLabel {
            get {
                return ResourceManager.GetString("ProfileTolerancesLabel", resourceCulture);
            }
        }

        internal static string ProgressAddingSnapCandidates {
            get {
                return ResourceManager.GetString("ProgressAddingSnapCandidates", resourceCulture);
            }
        }

        internal static string ProgressFormHideDetails {
            get {
                return ResourceManager.GetString("ProgressFormHideDetails", resourceCulture);
            }
        }

        internal static string ProgressFormShowDetails {
            get {
                return ResourceManager.GetString("ProgressFormShowDetails", resourceCulture);
            }
        }

        internal static string ProgressSavingDesign {
            get {
                return ResourceManager.GetString("ProgressSavingDesign", resourceCulture);
            }
        }

        internal static string ProgressTitleFallback {
            get {
                return ResourceManager.GetString("ProgressTitleFallback", resourceCulture);
            }
        }

        internal static string ProgressTitleFindingProblemAreas {
            get {
                return ResourceManager.GetString("ProgressTitleFindingProblemAreas", resourceCulture);
            }
        }

        internal static string ProgressTitleImprintSearch {
            get {
                return ResourceManager.GetString("ProgressTitleImprintSearch", resourceCulture);
            }
        }

        internal static string Projected_AllCapital {
            get {
                return ResourceManager.GetString("Projected_AllCapital", resourceCulture);
            }
        }

        internal static string Projected_Capitalized {
            get {
                return ResourceManager.GetString("Projected_Capitalized", resourceCulture);
            }
        }

        internal static string ProjectedObjectToObjectDistance {
            get {
                return ResourceManager.GetString("ProjectedObjectToObjectDistance", resourceCulture);
            }
        }

        internal static string ProjectedToleranceZoneCommand {
            get {
                return ResourceManager.GetString("ProjectedToleranceZoneCommand", resourceCulture);
            }
        }

        internal static string ProjectionArrowTipsType {
            get {
                return ResourceManager.GetString("ProjectionArrowTipsType", resourceCulture);
            }
        }

        internal static string ProjectionArrowType {
            get {
                return ResourceManager.GetString("ProjectionArrowType", resourceCulture);
            }
        }

        internal static string ProjectToSketchCommandName {
            get {
                return ResourceManager.GetString("ProjectToSketchCommandName", resourceCulture);
            }
        }

        internal static string ProjectToSketchOptionsGroup {
            get {
                return ResourceManager.GetString("ProjectToSketchOptionsGroup", resourceCulture);
            }
        }

        internal static string ProjectToSketchOptionsTitle {
            get {
                return ResourceManager.GetString("ProjectToSketchOptionsTitle", resourceCulture);
            }
        }

        internal static string ProjectToSolidCommandName {
            get {
                return ResourceManager.GetString("ProjectToSolidCommandName", resourceCulture);
            }
        }

        internal static string ProjectToSolidOptionsGroup {
            get {
                return ResourceManager.GetString("ProjectToSolidOptionsGroup", resourceCulture);
            }
        }

        internal static string ProjectToSolidOptionsTitle {
            get {
                return ResourceManager.GetString("ProjectToSolidOptionsTitle", resourceCulture);
            }
        }

        internal static string PropertiesGroup {
            get {
                return ResourceManager.GetString("PropertiesGroup", resourceCulture);
            }
        }

        internal static string Property {
            get {
                return ResourceManager.GetString("Property", resourceCulture);
            }
        }

        internal static string ProtectedFileDuplicationsError {
            get {
                return ResourceManager.GetString("ProtectedFileDuplicationsError", resourceCulture);
            }
        }

        internal static string ProtectedFileUnzippingError {
            get {
                return ResourceManager.GetString("ProtectedFileUnzippingError", resourceCulture);
            }
        }

        internal static string ProximityMinimumSizeConflictHint {
            get {
                return ResourceManager.GetString("ProximityMinimumSizeConflictHint", resourceCulture);
            }
        }

        internal static string ProximityMinSizeHint {
            get {
                return ResourceManager.GetString("ProximityMinSizeHint", resourceCulture);
            }
        }

        internal static string Pull2DGeneralOptionsGroup {
            get {
                return ResourceManager.GetString("Pull2DGeneralOptionsGroup", resourceCulture);
            }
        }

        internal static string Pull2DOptionsTitle {
            get {
                return ResourceManager.GetString("Pull2DOptionsTitle", resourceCulture);
            }
        }

        internal static string PullActionApplyPressure {
            get {
                return ResourceManager.GetString("PullActionApplyPressure", resourceCulture);
            }
        }

        internal static string PullActionBlend {
            get {
                return ResourceManager.GetString("PullActionBlend", resourceCulture);
            }
        }

        internal static string PullActionCone {
            get {
                return ResourceManager.GetString("PullActionCone", resourceCulture);
            }
        }

        internal static string PullActionCones {
            get {
                return ResourceManager.GetString("PullActionCones", resourceCulture);
            }
        }

        internal static string PullActionCopyCone {
            get {
                return ResourceManager.GetString("PullActionCopyCone", resourceCulture);
            }
        }

        internal static string PullActionCopyCones {
            get {
                return ResourceManager.GetString("PullActionCopyCones", resourceCulture);
            }
        }

        internal static string PullActionCopyCylinder {
            get {
                return ResourceManager.GetString("PullActionCopyCylinder", resourceCulture);
            }
        }

        internal static string PullActionCopyCylinders {
            get {
                return ResourceManager.GetString("PullActionCopyCylinders", resourceCulture);
            }
        }
    }
}
