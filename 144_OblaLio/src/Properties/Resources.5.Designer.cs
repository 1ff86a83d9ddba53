namespace OblaLio.Properties {
    using System;
    
    
    internal partial class Resources {
        
        internal static string ColorSchemeCustom {
            get {
                return ResourceManager.GetString("ColorSchemeCustom", resourceCulture);
            }
        }
        
        internal static string ColorSchemeWhite {
            get {
                return ResourceManager.GetString("ColorSchemeWhite", resourceCulture);
            }
        }
        
        internal static string CombineGeneralOptionsGroup {
            get {
                return ResourceManager.GetString("CombineGeneralOptionsGroup", resourceCulture);
            }
        }
        
        internal static string CombineOptionsTitle {
            get {
                return ResourceManager.GetString("CombineOptionsTitle", resourceCulture);
            }
        }
        
        internal static string Comma {
            get {
                return ResourceManager.GetString("Comma", resourceCulture);
            }
        }
        
        internal static string CompositeFeatureType {
            get {
                return ResourceManager.GetString("CompositeFeatureType", resourceCulture);
            }
        }
        
        internal static string CompositeFeatureTypeAllAround {
            get {
                return ResourceManager.GetString("CompositeFeatureTypeAllAround", resourceCulture);
            }
        }
        
        internal static string CompositeFeatureTypeAllOver {
            get {
                return ResourceManager.GetString("CompositeFeatureTypeAllOver", resourceCulture);
            }
        }
        
        internal static string CompositeFeatureTypeBetween {
            get {
                return ResourceManager.GetString("CompositeFeatureTypeBetween", resourceCulture);
            }
        }
        
        internal static string CompositeFeatureTypeNone {
            get {
                return ResourceManager.GetString("CompositeFeatureTypeNone", resourceCulture);
            }
        }
        
        internal static string CompositeFrameCommandName {
            get {
                return ResourceManager.GetString("CompositeFrameCommandName", resourceCulture);
            }
        }
        
        internal static string ComputeDeviationFailed {
            get {
                return ResourceManager.GetString("ComputeDeviationFailed", resourceCulture);
            }
        }
        
        internal static string ConditionsWereNotCreated {
            get {
                return ResourceManager.GetString("ConditionsWereNotCreated", resourceCulture);
            }
        }
        
        internal static string Configuration {
            get {
                return ResourceManager.GetString("Configuration", resourceCulture);
            }
        }
        
        internal static string ConfirmReturn {
            get {
                return ResourceManager.GetString("ConfirmReturn", resourceCulture);
            }
        }
        
        internal static string ConfirmReturnCaption {
            get {
                return ResourceManager.GetString("ConfirmReturnCaption", resourceCulture);
            }
        }
        
        internal static string ConfirmRSReset {
            get {
                return ResourceManager.GetString("ConfirmRSReset", resourceCulture);
            }
        }
        
        internal static string ConnectAction {
            get {
                return ResourceManager.GetString("ConnectAction", resourceCulture);
            }
        }
        
        internal static string ConnectChatRemoveFromSession {
            get {
                return ResourceManager.GetString("ConnectChatRemoveFromSession", resourceCulture);
            }
        }
        
        internal static string ConnectChatStartMessage {
            get {
                return ResourceManager.GetString("ConnectChatStartMessage", resourceCulture);
            }
        }
        
        internal static string ConnectExceptionOccurredWhilePlacingDataClipboard {
            get {
                return ResourceManager.GetString("ConnectExceptionOccurredWhilePlacingDataClipboard", resourceCulture);
            }
        }
        
        internal static string ConnectGraphics {
            get {
                return ResourceManager.GetString("ConnectGraphics", resourceCulture);
            }
        }
        
        internal static string ConnectHostNameString {
            get {
                return ResourceManager.GetString("ConnectHostNameString", resourceCulture);
            }
        }
        
        internal static string ConnectLineArrowsBoth {
            get {
                return ResourceManager.GetString("ConnectLineArrowsBoth", resourceCulture);
            }
        }
        
        internal static string ConnectLineArrowsEnd {
            get {
                return ResourceManager.GetString("ConnectLineArrowsEnd", resourceCulture);
            }
        }
        
        internal static string ConnectLineArrowsNone {
            get {
                return ResourceManager.GetString("ConnectLineArrowsNone", resourceCulture);
            }
        }
        
        internal static string ConnectLineArrowsStart {
            get {
                return ResourceManager.GetString("ConnectLineArrowsStart", resourceCulture);
            }
        }
        
        internal static string ConnectMailButtonPleaseJoinMySession {
            get {
                return ResourceManager.GetString("ConnectMailButtonPleaseJoinMySession", resourceCulture);
            }
        }
        
        internal static string ConnectMailButtonToProvideFeedbackPleaseVisit {
            get {
                return ResourceManager.GetString("ConnectMailButtonToProvideFeedbackPleaseVisit", resourceCulture);
            }
        }
        
        internal static string ConnectParticipant {
            get {
                return ResourceManager.GetString("ConnectParticipant", resourceCulture);
            }
        }
        
        internal static string ConnectPngFilesFilter {
            get {
                return ResourceManager.GetString("ConnectPngFilesFilter", resourceCulture);
            }
        }
        
        internal static string ConnectRecordedASnapshot {
            get {
                return ResourceManager.GetString("ConnectRecordedASnapshot", resourceCulture);
            }
        }
        
        internal static string ConnectRemoveFromSession {
            get {
                return ResourceManager.GetString("ConnectRemoveFromSession", resourceCulture);
            }
        }
        
        internal static string ConnectRibbon {
            get {
                return ResourceManager.GetString("ConnectRibbon", resourceCulture);
            }
        }
        
        internal static string ConnectSnapshotGalleryButtonDelete {
            get {
                return ResourceManager.GetString("ConnectSnapshotGalleryButtonDelete", resourceCulture);
            }
        }
        
        internal static string ConnectStatusMarking {
            get {
                return ResourceManager.GetString("ConnectStatusMarking", resourceCulture);
            }
        }
        
        internal static string ConnectStatusNavigating {
            get {
                return ResourceManager.GetString("ConnectStatusNavigating", resourceCulture);
            }
        }
        
        internal static string ConnectStatusPaused {
            get {
                return ResourceManager.GetString("ConnectStatusPaused", resourceCulture);
            }
        }
        
        internal static string ConnectStatusTyping {
            get {
                return ResourceManager.GetString("ConnectStatusTyping", resourceCulture);
            }
        }
        
        internal static string ConnectTolerance {
            get {
                return ResourceManager.GetString("ConnectTolerance", resourceCulture);
            }
        }
        
        internal static string ConnectToleranceConflictHint {
            get {
                return ResourceManager.GetString("ConnectToleranceConflictHint", resourceCulture);
            }
        }
        
        internal static string ConnectToleranceHint {
            get {
                return ResourceManager.GetString("ConnectToleranceHint", resourceCulture);
            }
        }
        
        internal static string ConnectToleranceLabel {
            get {
                return ResourceManager.GetString("ConnectToleranceLabel", resourceCulture);
            }
        }
        
        internal static string ConnectToleranceWaterMarkText {
            get {
                return ResourceManager.GetString("ConnectToleranceWaterMarkText", resourceCulture);
            }
        }
        
        internal static string ConnectUploading {
            get {
                return ResourceManager.GetString("ConnectUploading", resourceCulture);
            }
        }
        
        internal static string ConstraintsDropDownLabel {
            get {
                return ResourceManager.GetString("ConstraintsDropDownLabel", resourceCulture);
            }
        }
        
        internal static string ConstraintsEndpointsDropDownLabel {
            get {
                return ResourceManager.GetString("ConstraintsEndpointsDropDownLabel", resourceCulture);
            }
        }
        
        internal static string ConstructionMenuItem {
            get {
                return ResourceManager.GetString("ConstructionMenuItem", resourceCulture);
            }
        }
        
        internal static string ContactDetectionError {
            get {
                return ResourceManager.GetString("ContactDetectionError", resourceCulture);
            }
        }
        
        internal static string ContactUsUrl {
            get {
                return ResourceManager.GetString("ContactUsUrl", resourceCulture);
            }
        }
        
        internal static string ContactUsUrlVallalia {
            get {
                return ResourceManager.GetString("ContactUsUrlVallalia", resourceCulture);
            }
        }
        
        internal static string ContactUsUrlVallaliaEnglish {
            get {
                return ResourceManager.GetString("ContactUsUrlVallaliaEnglish", resourceCulture);
            }
        }
        
        internal static string ContactUsUrlMelmedex {
            get {
                return ResourceManager.GetString("ContactUsUrlMelmedex", resourceCulture);
            }
        }
        
        internal static string ContactUsUrlOblaVel {
            get {
                return ResourceManager.GetString("ContactUsUrlOblaVel", resourceCulture);
            }
        }
        
        internal static string ContactUsUrlDiscovery {
            get {
                return ResourceManager.GetString("ContactUsUrlDiscovery", resourceCulture);
            }
        }
        
        internal static string ContactUsUrlFlow {
            get {
                return ResourceManager.GetString("ContactUsUrlFlow", resourceCulture);
            }
        }
        
        internal static string ContactUsUrlSyrevex {
            get {
                return ResourceManager.GetString("ContactUsUrlSyrevex", resourceCulture);
            }
        }
        
        internal static string ContactUsUrlGALVONIX {
            get {
                return ResourceManager.GetString("ContactUsUrlGALVONIX", resourceCulture);
            }
        }
        
        internal static string ContactUsUrlJDI {
            get {
                return ResourceManager.GetString("ContactUsUrlJDI", resourceCulture);
            }
        }
        
        internal static string ContactUsUrlELLEVIA {
            get {
                return ResourceManager.GetString("ContactUsUrlELLEVIA", resourceCulture);
            }
        }
        
        internal static string ContactUsUrlVALDANO {
            get {
                return ResourceManager.GetString("ContactUsUrlVALDANO", resourceCulture);
            }
        }
        
        internal static string ContourSymbol {
            get {
                return ResourceManager.GetString("ContourSymbol", resourceCulture);
            }
        }
        
        internal static string ControlKey {
            get {
                return ResourceManager.GetString("ControlKey", resourceCulture);
            }
        }
        
        internal static string ConvectionValueInfoName {
            get {
                return ResourceManager.GetString("ConvectionValueInfoName", resourceCulture);
            }
        }
        
        internal static string ConvertBlockMergeTolerance {
            get {
                return ResourceManager.GetString("ConvertBlockMergeTolerance", resourceCulture);
            }
        }
        
        internal static string ConvertBlockTypeOptionsGroupHeader {
            get {
                return ResourceManager.GetString("ConvertBlockTypeOptionsGroupHeader", resourceCulture);
            }
        }
        
        internal static string ConvertToSolidDialogCaption {
            get {
                return ResourceManager.GetString("ConvertToSolidDialogCaption", resourceCulture);
            }
        }
        
        internal static string ConvertToSolidDialogMessage {
            get {
                return ResourceManager.GetString("ConvertToSolidDialogMessage", resourceCulture);
            }
        }
        
        internal static string CopyLICPlaneCommandName {
            get {
                return ResourceManager.GetString("CopyLICPlaneCommandName", resourceCulture);
            }
        }
        
        internal static string CopyParticleEmitterCommandName {
            get {
                return ResourceManager.GetString("CopyParticleEmitterCommandName", resourceCulture);
            }
        }
        
        internal static string Copyright {
            get {
                return ResourceManager.GetString("Copyright", resourceCulture);
            }
        }
        
        internal static string CopySceneCompleted {
            get {
                return ResourceManager.GetString("CopySceneCompleted", resourceCulture);
            }
        }
        
        internal static string CopyStreamlinesCommandName {
            get {
                return ResourceManager.GetString("CopyStreamlinesCommandName", resourceCulture);
            }
        }
        
        internal static string CouldNotDetermineArotation {
            get {
                return ResourceManager.GetString("CouldNotDetermineArotation", resourceCulture);
            }
        }
        
        internal static string CouldNotLoadDocumentError {
            get {
                return ResourceManager.GetString("CouldNotLoadDocumentError", resourceCulture);
            }
        }
        
        internal static string CouldNotLoadExternalDocumentError {
            get {
                return ResourceManager.GetString("CouldNotLoadExternalDocumentError", resourceCulture);
            }
        }
        
        internal static string CouldNotLoadScriptFile {
            get {
                return ResourceManager.GetString("CouldNotLoadScriptFile", resourceCulture);
            }
        }
        
        internal static string CouldNotUpdateComponentsOnPattern {
            get {
                return ResourceManager.GetString("CouldNotUpdateComponentsOnPattern", resourceCulture);
            }
        }
        
        internal static string Create {
            get {
                return ResourceManager.GetString("Create", resourceCulture);
            }
        }
        
        internal static string CreateBalloon {
            get {
                return ResourceManager.GetString("CreateBalloon", resourceCulture);
            }
        }
        
        internal static string CreateBarcodeLabel {
            get {
                return ResourceManager.GetString("CreateBarcodeLabel", resourceCulture);
            }
        }
        
        internal static string CreateBasicDimensionCommandName {
            get {
                return ResourceManager.GetString("CreateBasicDimensionCommandName", resourceCulture);
            }
        }
        
        internal static string CreateBeamStatusMessageSelect {
            get {
                return ResourceManager.GetString("CreateBeamStatusMessageSelect", resourceCulture);
            }
        }
        
        internal static string CreateBeamStatusMessageSelectSecond {
            get {
                return ResourceManager.GetString("CreateBeamStatusMessageSelectSecond", resourceCulture);
            }
        }
        
        internal static string CreateBlock {
            get {
                return ResourceManager.GetString("CreateBlock", resourceCulture);
            }
        }
        
        internal static string CreateBlockError {
            get {
                return ResourceManager.GetString("CreateBlockError", resourceCulture);
            }
        }
        
        internal static string CreateBoltCircleCommandName {
            get {
                return ResourceManager.GetString("CreateBoltCircleCommandName", resourceCulture);
            }
        }
        
        internal static string CreateCoordinateSystemCommandName {
            get {
                return ResourceManager.GetString("CreateCoordinateSystemCommandName", resourceCulture);
            }
        }
        
        internal static string CreateDatumFeatureSymbolCommandName {
            get {
                return ResourceManager.GetString("CreateDatumFeatureSymbolCommandName", resourceCulture);
            }
        }
        
        internal static string CreateDatumReferenceFrameCommandName {
            get {
                return ResourceManager.GetString("CreateDatumReferenceFrameCommandName", resourceCulture);
            }
        }
        
        internal static string CreateDefaultDrawingViews {
            get {
                return ResourceManager.GetString("CreateDefaultDrawingViews", resourceCulture);
            }
        }
        
        internal static string CreatedMultipleNamedSelection {
            get {
                return ResourceManager.GetString("CreatedMultipleNamedSelection", resourceCulture);
            }
        }
        
        internal static string CreateDrawingSheetCommandName {
            get {
                return ResourceManager.GetString("CreateDrawingSheetCommandName", resourceCulture);
            }
        }
        
        internal static string CreatedSingleNamedSelection {
            get {
                return ResourceManager.GetString("CreatedSingleNamedSelection", resourceCulture);
            }
        }
        
        internal static string CreateFeatureCommandName {
            get {
                return ResourceManager.GetString("CreateFeatureCommandName", resourceCulture);
            }
        }
        
        internal static string CreateFeatureControlFrameSymbolCommandName {
            get {
                return ResourceManager.GetString("CreateFeatureControlFrameSymbolCommandName", resourceCulture);
            }
        }
        
        internal static string CreateFilletButtonText {
            get {
                return ResourceManager.GetString("CreateFilletButtonText", resourceCulture);
            }
        }
        
        internal static string CreateHoleTableCommandName {
            get {
                return ResourceManager.GetString("CreateHoleTableCommandName", resourceCulture);
            }
        }
        
        internal static string CreateMidsurfaceAddMissingFaces {
            get {
                return ResourceManager.GetString("CreateMidsurfaceAddMissingFaces", resourceCulture);
            }
        }
        
        internal static string CreateNoteLeader {
            get {
                return ResourceManager.GetString("CreateNoteLeader", resourceCulture);
            }
        }
        
        internal static string CreateOrdinateDimensionsCommandName {
            get {
                return ResourceManager.GetString("CreateOrdinateDimensionsCommandName", resourceCulture);
            }
        }
        
        internal static string CreateSheetMetalUnfoldedPart {
            get {
                return ResourceManager.GetString("CreateSheetMetalUnfoldedPart", resourceCulture);
            }
        }
        
        internal static string CreateSpotWeld {
            get {
                return ResourceManager.GetString("CreateSpotWeld", resourceCulture);
            }
        }
        
        internal static string CreateSurfaceFinish {
            get {
                return ResourceManager.GetString("CreateSurfaceFinish", resourceCulture);
            }
        }
        
        internal static string CreateTopoValidationSolutionCommandName {
            get {
                return ResourceManager.GetString("CreateTopoValidationSolutionCommandName", resourceCulture);
            }
        }
        
        internal static string CreateWeldingSymbol {
            get {
                return ResourceManager.GetString("CreateWeldingSymbol", resourceCulture);
            }
        }
        
        internal static string CreationOptions {
            get {
                return ResourceManager.GetString("CreationOptions", resourceCulture);
            }
        }
        
        internal static string CreatorField {
            get {
                return ResourceManager.GetString("CreatorField", resourceCulture);
            }
        }
        
        internal static string CrossHatchGroup {
            get {
                return ResourceManager.GetString("CrossHatchGroup", resourceCulture);
            }
        }
        
        internal static string CrossHatchingBorderLinesType {
            get {
                return ResourceManager.GetString("CrossHatchingBorderLinesType", resourceCulture);
            }
        }
        
        internal static string CrossHatchingType {
            get {
                return ResourceManager.GetString("CrossHatchingType", resourceCulture);
            }
        }
        
        internal static string CrossSectionalViewCreationOptionsGroupName {
            get {
                return ResourceManager.GetString("CrossSectionalViewCreationOptionsGroupName", resourceCulture);
            }
        }
        
        internal static string CrossSectionalViewOptions {
            get {
                return ResourceManager.GetString("CrossSectionalViewOptions", resourceCulture);
            }
        }
        
        internal static string CrossSectionalViewOptionsGroupName {
            get {
                return ResourceManager.GetString("CrossSectionalViewOptionsGroupName", resourceCulture);
            }
        }
        
        internal static string CrossSectionalViewPlacementOptionsGroupName {
            get {
                return ResourceManager.GetString("CrossSectionalViewPlacementOptionsGroupName", resourceCulture);
            }
        }
        
        internal static string CrossSectionArrowDisplayStyle_From {
            get {
                return ResourceManager.GetString("CrossSectionArrowDisplayStyle_From", resourceCulture);
            }
        }
        
        internal static string CrossSectionArrowDisplayStyle_To {
            get {
                return ResourceManager.GetString("CrossSectionArrowDisplayStyle_To", resourceCulture);
            }
        }
        
        internal static string CrossSectionArrowsRendering_ContinuousThick {
            get {
                return ResourceManager.GetString("CrossSectionArrowsRendering_ContinuousThick", resourceCulture);
            }
        }
        
        internal static string CrossSectionArrowsRendering_PhantomThick {
            get {
                return ResourceManager.GetString("CrossSectionArrowsRendering_PhantomThick", resourceCulture);
            }
        }
        
        internal static string CrossSectionArrowType {
            get {
                return ResourceManager.GetString("CrossSectionArrowType", resourceCulture);
            }
        }
        
        internal static string CrossSectionCutLineTipsType {
            get {
                return ResourceManager.GetString("CrossSectionCutLineTipsType", resourceCulture);
            }
        }
        
        internal static string CullingModeGradient {
            get {
                return ResourceManager.GetString("CullingModeGradient", resourceCulture);
            }
        }
        
        internal static string CullingModeMagnitude {
            get {
                return ResourceManager.GetString("CullingModeMagnitude", resourceCulture);
            }
        }
        
        internal static string Currency {
            get {
                return ResourceManager.GetString("Currency", resourceCulture);
            }
        }
        
        internal static string CurrentConfigurationExplodable {
            get {
                return ResourceManager.GetString("CurrentConfigurationExplodable", resourceCulture);
            }
        }
        
        internal static string CurrentConfigurationExplodableCommandText {
            get {
                return ResourceManager.GetString("CurrentConfigurationExplodableCommandText", resourceCulture);
            }
        }
        
        internal static string CurrentConfigurationExplodableHint {
            get {
                return ResourceManager.GetString("CurrentConfigurationExplodableHint", resourceCulture);
            }
        }
        
        internal static string CurrentConfigurationNotExplodableCommandText {
            get {
                return ResourceManager.GetString("CurrentConfigurationNotExplodableCommandText", resourceCulture);
            }
        }
        
        internal static string CurrentConfigurationNotExplodableHint {
            get {
                return ResourceManager.GetString("CurrentConfigurationNotExplodableHint", resourceCulture);
            }
        }
        
        internal static string CurrentDensityValueInfoName {
            get {
                return ResourceManager.GetString("CurrentDensityValueInfoName", resourceCulture);
            }
        }
        
        internal static string CurrentDocument {
            get {
                return ResourceManager.GetString("CurrentDocument", resourceCulture);
            }
        }
        
        internal static string CurrentView {
            get {
                return ResourceManager.GetString("CurrentView", resourceCulture);
            }
        }
        
        internal static string CurvatureMinimumSizeConflictHint {
            get {
                return ResourceManager.GetString("CurvatureMinimumSizeConflictHint", resourceCulture);
            }
        }
        
        internal static string CurvatureNormalAngleConflictHint {
            get {
                return ResourceManager.GetString("CurvatureNormalAngleConflictHint", resourceCulture);
            }
        }
        
        internal static string CurveOffsetBothWays {
            get {
                return ResourceManager.GetString("CurveOffsetBothWays", resourceCulture);
            }
        }
        
        internal static string CurveOffsetCommandName {
            get {
                return ResourceManager.GetString("CurveOffsetCommandName", resourceCulture);
            }
        }
        
        internal static string CurveOffsetOptionsTitle {
            get {
                return ResourceManager.GetString("CurveOffsetOptionsTitle", resourceCulture);
            }
        }
        
        internal static string CurveTableName {
            get {
                return ResourceManager.GetString("CurveTableName", resourceCulture);
            }
        }
        
        internal static string Custom {
            get {
                return ResourceManager.GetString("Custom", resourceCulture);
            }
        }
        
        internal static string CustomCategory {
            get {
                return ResourceManager.GetString("CustomCategory", resourceCulture);
            }
        }
        
        internal static string CustomCharacterSpacingCommandName {
            get {
                return ResourceManager.GetString("CustomCharacterSpacingCommandName", resourceCulture);
            }
        }
        
        internal static string CustomizeRibbonMinTabCountError {
            get {
                return ResourceManager.GetString("CustomizeRibbonMinTabCountError", resourceCulture);
            }
        }
        
        internal static string CustomLineSpacingCommandName {
            get {
                return ResourceManager.GetString("CustomLineSpacingCommandName", resourceCulture);
            }
        }
        
        internal static string CustomPaperSizeString {
            get {
                return ResourceManager.GetString("CustomPaperSizeString", resourceCulture);
            }
        }
        
        internal static string CustomShortcutsCommandColumnHeader {
            get {
                return ResourceManager.GetString("CustomShortcutsCommandColumnHeader", resourceCulture);
            }
        }
        
        internal static string CustomShortcutsDeleteShortcutPrompt {
            get {
                return ResourceManager.GetString("CustomShortcutsDeleteShortcutPrompt", resourceCulture);
            }
        }
        
        internal static string CustomShortcutsOverwriteShortcutWarning {
            get {
                return ResourceManager.GetString("CustomShortcutsOverwriteShortcutWarning", resourceCulture);
            }
        }
        
        internal static string CustomShortcutsReplaceShortcutWarning {
            get {
                return ResourceManager.GetString("CustomShortcutsReplaceShortcutWarning", resourceCulture);
            }
        }
        
        internal static string CustomShortcutsShortcutColumnHeader {
            get {
                return ResourceManager.GetString("CustomShortcutsShortcutColumnHeader", resourceCulture);
            }
        }
        
        internal static string CylinderGeneralOptionsGroup {
            get {
                return ResourceManager.GetString("CylinderGeneralOptionsGroup", resourceCulture);
            }
        }
        
        internal static string CylindricalToleranceZoneCommand {
            get {
                return ResourceManager.GetString("CylindricalToleranceZoneCommand", resourceCulture);
            }
        }
        
        internal static string DataLossWarningTitle {
            get {
                return ResourceManager.GetString("DataLossWarningTitle", resourceCulture);
            }
        }
        
        internal static string Datum {
            get {
                return ResourceManager.GetString("Datum", resourceCulture);
            }
        }
        
        internal static string DatumFeatureAbbr {
            get {
                return ResourceManager.GetString("DatumFeatureAbbr", resourceCulture);
            }
        }
        
        internal static string DatumFeatureOfPattern {
            get {
                return ResourceManager.GetString("DatumFeatureOfPattern", resourceCulture);
            }
        }
        
        internal static string DatumFeatureOptionsPanelName {
            get {
                return ResourceManager.GetString("DatumFeatureOptionsPanelName", resourceCulture);
            }
        }
        
        internal static string DatumFeaturesSelectionOptionsHeaderText {
            get {
                return ResourceManager.GetString("DatumFeaturesSelectionOptionsHeaderText", resourceCulture);
            }
        }
        
        internal static string DatumFeatureSymbol {
            get {
                return ResourceManager.GetString("DatumFeatureSymbol", resourceCulture);
            }
        }
        
        internal static string DatumFeatureType {
            get {
                return ResourceManager.GetString("DatumFeatureType", resourceCulture);
            }
        }
        
        internal static string DatumPlaneView {
            get {
                return ResourceManager.GetString("DatumPlaneView", resourceCulture);
            }
        }
        
        internal static string DatumSymbolAttachment_OffsetLine {
            get {
                return ResourceManager.GetString("DatumSymbolAttachment_OffsetLine", resourceCulture);
            }
        }
        
        internal static string DatumSymbolAttachment_Triangle {
            get {
                return ResourceManager.GetString("DatumSymbolAttachment_Triangle", resourceCulture);
            }
        }
        
        internal static string DatumSymbolFrame_Circular {
            get {
                return ResourceManager.GetString("DatumSymbolFrame_Circular", resourceCulture);
            }
        }
        
        internal static string DatumSymbolFrame_Rectangular {
            get {
                return ResourceManager.GetString("DatumSymbolFrame_Rectangular", resourceCulture);
            }
        }
        
        internal static string DatumTargetAreaBorderType {
            get {
                return ResourceManager.GetString("DatumTargetAreaBorderType", resourceCulture);
            }
        }
        
        internal static string DatumTargetLineType {
            get {
                return ResourceManager.GetString("DatumTargetLineType", resourceCulture);
            }
        }
        
        internal static string DatumTargetSetOKHint {
            get {
                return ResourceManager.GetString("DatumTargetSetOKHint", resourceCulture);
            }
        }
        
        internal static string DatumTargetSetOKText {
            get {
                return ResourceManager.GetString("DatumTargetSetOKText", resourceCulture);
            }
        }
        
        internal static string DebugGroup {
            get {
                return ResourceManager.GetString("DebugGroup", resourceCulture);
            }
        }
        
        internal static string Decimal {
            get {
                return ResourceManager.GetString("Decimal", resourceCulture);
            }
        }
        
        internal static string Default {
            get {
                return ResourceManager.GetString("Default", resourceCulture);
            }
        }
        
        internal static string DefaultCulture {
            get {
                return ResourceManager.GetString("DefaultCulture", resourceCulture);
            }
        }
        
        internal static string DefaultFrontViewPosition_BottomLeft {
            get {
                return ResourceManager.GetString("DefaultFrontViewPosition_BottomLeft", resourceCulture);
            }
        }
        
        internal static string DefaultFrontViewPosition_BottomRight {
            get {
                return ResourceManager.GetString("DefaultFrontViewPosition_BottomRight", resourceCulture);
            }
        }
        
        internal static string DefaultFrontViewPosition_TopLeft {
            get {
                return ResourceManager.GetString("DefaultFrontViewPosition_TopLeft", resourceCulture);
            }
        }
        
        internal static string DefaultFrontViewPosition_TopRight {
            get {
                return ResourceManager.GetString("DefaultFrontViewPosition_TopRight", resourceCulture);
            }
        }
        
        internal static string DefaultSectionViewPrefixNote_AllCapital {
            get {
                return ResourceManager.GetString("DefaultSectionViewPrefixNote_AllCapital", resourceCulture);
            }
        }
        
        internal static string DefaultSectionViewPrefixNote_Capitalized {
            get {
                return ResourceManager.GetString("DefaultSectionViewPrefixNote_Capitalized", resourceCulture);
            }
        }
        
        internal static string DefaultShaded {
            get {
                return ResourceManager.GetString("DefaultShaded", resourceCulture);
            }
        }
        
        internal static string DefeatureSizeConflictHint {
            get {
                return ResourceManager.GetString("DefeatureSizeConflictHint", resourceCulture);
            }
        }
        
        internal static string DefeaturingToleranceHint {
            get {
                return ResourceManager.GetString("DefeaturingToleranceHint", resourceCulture);
            }
        }
        
        internal static string DeleteAllEmittersCommandName {
            get {
                return ResourceManager.GetString("DeleteAllEmittersCommandName", resourceCulture);
            }
        }
        
        internal static string DeleteAllHandlesCommandName {
            get {
                return ResourceManager.GetString("DeleteAllHandlesCommandName", resourceCulture);
            }
        }
        
        internal static string DeleteAllLICsCommandName {
            get {
                return ResourceManager.GetString("DeleteAllLICsCommandName", resourceCulture);
            }
        }
        
        internal static string DeleteAllStreamlinesCommandName {
            get {
                return ResourceManager.GetString("DeleteAllStreamlinesCommandName", resourceCulture);
            }
        }
        
        internal static string DeleteFromBlock {
            get {
                return ResourceManager.GetString("DeleteFromBlock", resourceCulture);
            }
        }
        
        internal static string DeleteHandleCommandName {
            get {
                return ResourceManager.GetString("DeleteHandleCommandName", resourceCulture);
            }
        }
        
        internal static string DeleteMeshToolKeepMeshSettings {
            get {
                return ResourceManager.GetString("DeleteMeshToolKeepMeshSettings", resourceCulture);
            }
        }
        
        internal static string DeleteSrVisualization {
            get {
                return ResourceManager.GetString("DeleteSrVisualization", resourceCulture);
            }
        }
        
        internal static string DeltaXDistance {
            get {
                return ResourceManager.GetString("DeltaXDistance", resourceCulture);
            }
        }
        
        internal static string DeltaYDistance {
            get {
                return ResourceManager.GetString("DeltaYDistance", resourceCulture);
            }
        }
        
        internal static string DescriptionBackGroundColor {
            get {
                return ResourceManager.GetString("DescriptionBackGroundColor", resourceCulture);
            }
        }
        
        internal static string DescriptionClipFaceColor {
            get {
                return ResourceManager.GetString("DescriptionClipFaceColor", resourceCulture);
            }
        }
        
        internal static string DescriptionColumnLabel {
            get {
                return ResourceManager.GetString("DescriptionColumnLabel", resourceCulture);
            }
        }
        
        internal static string DescriptionDesign {
            get {
                return ResourceManager.GetString("DescriptionDesign", resourceCulture);
            }
        }
        
        internal static string DescriptionDesignAnalysisMesh {
            get {
                return ResourceManager.GetString("DescriptionDesignAnalysisMesh", resourceCulture);
            }
        }
        
        internal static string DescriptionDesignBackGroundColor {
            get {
                return ResourceManager.GetString("DescriptionDesignBackGroundColor", resourceCulture);
            }
        }
        
        internal static string DescriptionDesignBackGroundColorAdjustColors {
            get {
                return ResourceManager.GetString("DescriptionDesignBackGroundColorAdjustColors", resourceCulture);
            }
        }
    }
}
