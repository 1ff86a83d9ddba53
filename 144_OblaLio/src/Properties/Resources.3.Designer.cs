namespace OblaLio.Properties {
    internal partial class Resources {
        
        internal static string ApplyOnUnitBasisCommand {
            get {
                return ResourceManager.GetString("ApplyOnUnitBasisCommand", resourceCulture);
            }
        }
        
        internal static string AreaCrossHatchingBorderLinesType {
            get {
                return ResourceManager.GetString("AreaCrossHatchingBorderLinesType", resourceCulture);
            }
        }
        
        internal static string AskCloseRootWindowContent {
            get {
                return ResourceManager.GetString("AskCloseRootWindowContent", resourceCulture);
            }
        }
        
        internal static string AskCloseRootWindowMainText {
            get {
                return ResourceManager.GetString("AskCloseRootWindowMainText", resourceCulture);
            }
        }
        
        internal static string AspectRatioHint {
            get {
                return ResourceManager.GetString("AspectRatioHint", resourceCulture);
            }
        }
        
        internal static string AssemblyConditionFailure {
            get {
                return ResourceManager.GetString("AssemblyConditionFailure", resourceCulture);
            }
        }
        
        internal static string AssemblyConfigurationsAdd {
            get {
                return ResourceManager.GetString("AssemblyConfigurationsAdd", resourceCulture);
            }
        }
        
        internal static string AssemblyConfigurationsAddCommandText {
            get {
                return ResourceManager.GetString("AssemblyConfigurationsAddCommandText", resourceCulture);
            }
        }
        
        internal static string AssemblyConfigurationsAddHint {
            get {
                return ResourceManager.GetString("AssemblyConfigurationsAddHint", resourceCulture);
            }
        }
        
        internal static string AssemblyConfigurationsChangeActiveCommandText {
            get {
                return ResourceManager.GetString("AssemblyConfigurationsChangeActiveCommandText", resourceCulture);
            }
        }
        
        internal static string AssemblyConfigurationsCopy {
            get {
                return ResourceManager.GetString("AssemblyConfigurationsCopy", resourceCulture);
            }
        }
        
        internal static string AssemblyConfigurationsCopyCommandText {
            get {
                return ResourceManager.GetString("AssemblyConfigurationsCopyCommandText", resourceCulture);
            }
        }
        
        internal static string AssemblyConfigurationsCopyHint {
            get {
                return ResourceManager.GetString("AssemblyConfigurationsCopyHint", resourceCulture);
            }
        }
        
        internal static string AssemblyConfigurationsCreateRibbonGroup {
            get {
                return ResourceManager.GetString("AssemblyConfigurationsCreateRibbonGroup", resourceCulture);
            }
        }
        
        internal static string AssemblyConfigurationsDefault {
            get {
                return ResourceManager.GetString("AssemblyConfigurationsDefault", resourceCulture);
            }
        }
        
        internal static string AssemblyConfigurationsDefaultPrefix {
            get {
                return ResourceManager.GetString("AssemblyConfigurationsDefaultPrefix", resourceCulture);
            }
        }
        
        internal static string AssemblyConfigurationsInputHint {
            get {
                return ResourceManager.GetString("AssemblyConfigurationsInputHint", resourceCulture);
            }
        }
        
        internal static string AssemblyConfigurationsRemove {
            get {
                return ResourceManager.GetString("AssemblyConfigurationsRemove", resourceCulture);
            }
        }
        
        internal static string AssemblyConfigurationsRemoveCommandText {
            get {
                return ResourceManager.GetString("AssemblyConfigurationsRemoveCommandText", resourceCulture);
            }
        }
        
        internal static string AssemblyConfigurationsRemoveHint {
            get {
                return ResourceManager.GetString("AssemblyConfigurationsRemoveHint", resourceCulture);
            }
        }
        
        internal static string AssemblyConfigurationsRenameCommandText {
            get {
                return ResourceManager.GetString("AssemblyConfigurationsRenameCommandText", resourceCulture);
            }
        }
        
        internal static string AssemblyConfigurationsRibbon {
            get {
                return ResourceManager.GetString("AssemblyConfigurationsRibbon", resourceCulture);
            }
        }
        
        internal static string AssemblyConfigurationsRibbonTab {
            get {
                return ResourceManager.GetString("AssemblyConfigurationsRibbonTab", resourceCulture);
            }
        }
        
        internal static string AssemblyConfigurationsTracelinesCreate {
            get {
                return ResourceManager.GetString("AssemblyConfigurationsTracelinesCreate", resourceCulture);
            }
        }
        
        internal static string AssemblyConfigurationsTracelinesCreateHint {
            get {
                return ResourceManager.GetString("AssemblyConfigurationsTracelinesCreateHint", resourceCulture);
            }
        }
        
        internal static string AssemblyConfigurationsTracelinesRibbonGroup {
            get {
                return ResourceManager.GetString("AssemblyConfigurationsTracelinesRibbonGroup", resourceCulture);
            }
        }
        
        internal static string AssemblyOptions {
            get {
                return ResourceManager.GetString("AssemblyOptions", resourceCulture);
            }
        }
        
        internal static string AssemblySavePrompt {
            get {
                return ResourceManager.GetString("AssemblySavePrompt", resourceCulture);
            }
        }
        
        internal static string AssemblySaveTitle {
            get {
                return ResourceManager.GetString("AssemblySaveTitle", resourceCulture);
            }
        }
        
        internal static string AssemblyToolsOptionsTitle {
            get {
                return ResourceManager.GetString("AssemblyToolsOptionsTitle", resourceCulture);
            }
        }
        
        internal static string AssignBendReliefs {
            get {
                return ResourceManager.GetString("AssignBendReliefs", resourceCulture);
            }
        }
        
        internal static string AssignCornerReliefs {
            get {
                return ResourceManager.GetString("AssignCornerReliefs", resourceCulture);
            }
        }
        
        internal static string AssignHems {
            get {
                return ResourceManager.GetString("AssignHems", resourceCulture);
            }
        }
        
        internal static string AssignJunctions {
            get {
                return ResourceManager.GetString("AssignJunctions", resourceCulture);
            }
        }
        
        internal static string AssignMiters {
            get {
                return ResourceManager.GetString("AssignMiters", resourceCulture);
            }
        }
        
        internal static string AssignNotches {
            get {
                return ResourceManager.GetString("AssignNotches", resourceCulture);
            }
        }
        
        internal static string AttachmentTechniqueDirectedLeaderText {
            get {
                return ResourceManager.GetString("AttachmentTechniqueDirectedLeaderText", resourceCulture);
            }
        }
        
        internal static string AttachmentTechniqueHeaderText {
            get {
                return ResourceManager.GetString("AttachmentTechniqueHeaderText", resourceCulture);
            }
        }
        
        internal static string AttachmentTechniqueSizeCalloutText {
            get {
                return ResourceManager.GetString("AttachmentTechniqueSizeCalloutText", resourceCulture);
            }
        }
        
        internal static string AttachNotesCommandName {
            get {
                return ResourceManager.GetString("AttachNotesCommandName", resourceCulture);
            }
        }
        
        internal static string AttemptToSaveSrSampleModel {
            get {
                return ResourceManager.GetString("AttemptToSaveSrSampleModel", resourceCulture);
            }
        }
        
        internal static string Auto {
            get {
                return ResourceManager.GetString("Auto", resourceCulture);
            }
        }
        
        internal static string AutoPlacementAlongAxis {
            get {
                return ResourceManager.GetString("AutoPlacementAlongAxis", resourceCulture);
            }
        }
        
        internal static string AutoPlacementAlongAxisEnableHint {
            get {
                return ResourceManager.GetString("AutoPlacementAlongAxisEnableHint", resourceCulture);
            }
        }
        
        internal static string AutoPlacementAlongAxisHint {
            get {
                return ResourceManager.GetString("AutoPlacementAlongAxisHint", resourceCulture);
            }
        }
        
        internal static string AutoPlacementAlongAxisToolAnchor {
            get {
                return ResourceManager.GetString("AutoPlacementAlongAxisToolAnchor", resourceCulture);
            }
        }
        
        internal static string AutoPlacementAlongAxisToolAnchorHint {
            get {
                return ResourceManager.GetString("AutoPlacementAlongAxisToolAnchorHint", resourceCulture);
            }
        }
        
        internal static string AutoPlacementAlongAxisToolCommandText {
            get {
                return ResourceManager.GetString("AutoPlacementAlongAxisToolCommandText", resourceCulture);
            }
        }
        
        internal static string AutoPlacementAlongAxisToolComplete {
            get {
                return ResourceManager.GetString("AutoPlacementAlongAxisToolComplete", resourceCulture);
            }
        }
        
        internal static string AutoPlacementAlongAxisToolCompleteHint {
            get {
                return ResourceManager.GetString("AutoPlacementAlongAxisToolCompleteHint", resourceCulture);
            }
        }
        
        internal static string AutoPlacementAlongAxisToolMoveAlongDirection {
            get {
                return ResourceManager.GetString("AutoPlacementAlongAxisToolMoveAlongDirection", resourceCulture);
            }
        }
        
        internal static string AutoPlacementAlongAxisToolMoveAlongDirectionHint {
            get {
                return ResourceManager.GetString("AutoPlacementAlongAxisToolMoveAlongDirectionHint", resourceCulture);
            }
        }
        
        internal static string AutoPlacementAlongAxisToolOptions {
            get {
                return ResourceManager.GetString("AutoPlacementAlongAxisToolOptions", resourceCulture);
            }
        }
        
        internal static string AutoPlacementAlongAxisToolOptionsDepth {
            get {
                return ResourceManager.GetString("AutoPlacementAlongAxisToolOptionsDepth", resourceCulture);
            }
        }
        
        internal static string AutoPlacementAlongAxisToolOptionsDepthHint {
            get {
                return ResourceManager.GetString("AutoPlacementAlongAxisToolOptionsDepthHint", resourceCulture);
            }
        }
        
        internal static string AutoPlacementAlongAxisToolOptionsSpacing {
            get {
                return ResourceManager.GetString("AutoPlacementAlongAxisToolOptionsSpacing", resourceCulture);
            }
        }
        
        internal static string AutoPlacementAlongAxisToolOptionsSpacingComboHint {
            get {
                return ResourceManager.GetString("AutoPlacementAlongAxisToolOptionsSpacingComboHint", resourceCulture);
            }
        }
        
        internal static string AutoPlacementAlongAxisToolOptionsSpacingSliderHint {
            get {
                return ResourceManager.GetString("AutoPlacementAlongAxisToolOptionsSpacingSliderHint", resourceCulture);
            }
        }
        
        internal static string AutoPlacementAlongAxisToolSelectAxis {
            get {
                return ResourceManager.GetString("AutoPlacementAlongAxisToolSelectAxis", resourceCulture);
            }
        }
        
        internal static string AutoPlacementAlongAxisToolSelectAxisHint {
            get {
                return ResourceManager.GetString("AutoPlacementAlongAxisToolSelectAxisHint", resourceCulture);
            }
        }
        
        internal static string AutoPlacementAlongAxisToolSelectComponent {
            get {
                return ResourceManager.GetString("AutoPlacementAlongAxisToolSelectComponent", resourceCulture);
            }
        }
        
        internal static string AutoPlacementAlongAxisToolSelectComponentHint {
            get {
                return ResourceManager.GetString("AutoPlacementAlongAxisToolSelectComponentHint", resourceCulture);
            }
        }
        
        internal static string AutosaveDirectoryInaccessible1 {
            get {
                return ResourceManager.GetString("AutosaveDirectoryInaccessible1", resourceCulture);
            }
        }
        
        internal static string AutosaveDirectoryInaccessible2 {
            get {
                return ResourceManager.GetString("AutosaveDirectoryInaccessible2", resourceCulture);
            }
        }
        
        internal static string AutosaveFilesPresent {
            get {
                return ResourceManager.GetString("AutosaveFilesPresent", resourceCulture);
            }
        }
        
        internal static string AutosaveInProgress {
            get {
                return ResourceManager.GetString("AutosaveInProgress", resourceCulture);
            }
        }
        
        internal static string Aux_AllCapital {
            get {
                return ResourceManager.GetString("Aux_AllCapital", resourceCulture);
            }
        }
        
        internal static string Aux_Capitalized {
            get {
                return ResourceManager.GetString("Aux_Capitalized", resourceCulture);
            }
        }
        
        internal static string AwsBackingWeldSymbol {
            get {
                return ResourceManager.GetString("AwsBackingWeldSymbol", resourceCulture);
            }
        }
        
        internal static string AwsBackOrBackingWeldSymbol {
            get {
                return ResourceManager.GetString("AwsBackOrBackingWeldSymbol", resourceCulture);
            }
        }
        
        internal static string AwsBevelWeldSymbol {
            get {
                return ResourceManager.GetString("AwsBevelWeldSymbol", resourceCulture);
            }
        }
        
        internal static string AwsConcaveContourSymbol {
            get {
                return ResourceManager.GetString("AwsConcaveContourSymbol", resourceCulture);
            }
        }
        
        internal static string AwsConsumableInsertWeldSymbol {
            get {
                return ResourceManager.GetString("AwsConsumableInsertWeldSymbol", resourceCulture);
            }
        }
        
        internal static string AwsConvexContourSymbol {
            get {
                return ResourceManager.GetString("AwsConvexContourSymbol", resourceCulture);
            }
        }
        
        internal static string AwsEdgeWeldSymbol {
            get {
                return ResourceManager.GetString("AwsEdgeWeldSymbol", resourceCulture);
            }
        }
        
        internal static string AwsFilletWeldSymbol {
            get {
                return ResourceManager.GetString("AwsFilletWeldSymbol", resourceCulture);
            }
        }
        
        internal static string AwsFlareBevelWeldSymbol {
            get {
                return ResourceManager.GetString("AwsFlareBevelWeldSymbol", resourceCulture);
            }
        }
        
        internal static string AwsFlareVWeldSymbol {
            get {
                return ResourceManager.GetString("AwsFlareVWeldSymbol", resourceCulture);
            }
        }
        
        internal static string AwsFlushOrFlatContourSymbol {
            get {
                return ResourceManager.GetString("AwsFlushOrFlatContourSymbol", resourceCulture);
            }
        }
        
        internal static string AwsJointGeometryNotSpecifiedWeldSymbol {
            get {
                return ResourceManager.GetString("AwsJointGeometryNotSpecifiedWeldSymbol", resourceCulture);
            }
        }
        
        internal static string AwsJWeldSymbol {
            get {
                return ResourceManager.GetString("AwsJWeldSymbol", resourceCulture);
            }
        }
        
        internal static string AwsMeltThroughWeldSymbol {
            get {
                return ResourceManager.GetString("AwsMeltThroughWeldSymbol", resourceCulture);
            }
        }
        
        internal static string AwsNoContourSymbol {
            get {
                return ResourceManager.GetString("AwsNoContourSymbol", resourceCulture);
            }
        }
        
        internal static string AwsNoWeldSymbol {
            get {
                return ResourceManager.GetString("AwsNoWeldSymbol", resourceCulture);
            }
        }
        
        internal static string AwsPlugWeldSymbol {
            get {
                return ResourceManager.GetString("AwsPlugWeldSymbol", resourceCulture);
            }
        }
        
        internal static string AwsScarfWeldSymbol {
            get {
                return ResourceManager.GetString("AwsScarfWeldSymbol", resourceCulture);
            }
        }
        
        internal static string AwsSeamWeldSymbol {
            get {
                return ResourceManager.GetString("AwsSeamWeldSymbol", resourceCulture);
            }
        }
        
        internal static string AwsSlotWeldSymbol {
            get {
                return ResourceManager.GetString("AwsSlotWeldSymbol", resourceCulture);
            }
        }
        
        internal static string AwsSpotOrProjectionWeldSymbol {
            get {
                return ResourceManager.GetString("AwsSpotOrProjectionWeldSymbol", resourceCulture);
            }
        }
        
        internal static string AwsSquareWeldSymbol {
            get {
                return ResourceManager.GetString("AwsSquareWeldSymbol", resourceCulture);
            }
        }
        
        internal static string AwsStudWeldSymbol {
            get {
                return ResourceManager.GetString("AwsStudWeldSymbol", resourceCulture);
            }
        }
        
        internal static string AwsSurfacingWeldSymbol {
            get {
                return ResourceManager.GetString("AwsSurfacingWeldSymbol", resourceCulture);
            }
        }
        
        internal static string AwsUWeldSymbol {
            get {
                return ResourceManager.GetString("AwsUWeldSymbol", resourceCulture);
            }
        }
        
        internal static string AwsVWeldSymbol {
            get {
                return ResourceManager.GetString("AwsVWeldSymbol", resourceCulture);
            }
        }
        
        internal static string BackGroundColorMore {
            get {
                return ResourceManager.GetString("BackGroundColorMore", resourceCulture);
            }
        }
        
        internal static string BackgroundLoading {
            get {
                return ResourceManager.GetString("BackgroundLoading", resourceCulture);
            }
        }
        
        internal static string BadBendPosition {
            get {
                return ResourceManager.GetString("BadBendPosition", resourceCulture);
            }
        }
        
        internal static string BadCenterLine {
            get {
                return ResourceManager.GetString("BadCenterLine", resourceCulture);
            }
        }
        
        internal static string BadFrameForSectionProperties {
            get {
                return ResourceManager.GetString("BadFrameForSectionProperties", resourceCulture);
            }
        }
        
        internal static string BadGuideCurves {
            get {
                return ResourceManager.GetString("BadGuideCurves", resourceCulture);
            }
        }
        
        internal static string BadInputTolerance {
            get {
                return ResourceManager.GetString("BadInputTolerance", resourceCulture);
            }
        }
        
        internal static string BadMeshOrientation {
            get {
                return ResourceManager.GetString("BadMeshOrientation", resourceCulture);
            }
        }
        
        internal static string BadXSecInput {
            get {
                return ResourceManager.GetString("BadXSecInput", resourceCulture);
            }
        }
        
        internal static string Barcode {
            get {
                return ResourceManager.GetString("Barcode", resourceCulture);
            }
        }
        
        internal static string BarcodeCheckDigitMethod {
            get {
                return ResourceManager.GetString("BarcodeCheckDigitMethod", resourceCulture);
            }
        }
        
        internal static string BarcodeData {
            get {
                return ResourceManager.GetString("BarcodeData", resourceCulture);
            }
        }
        
        internal static string BarcodeHeight {
            get {
                return ResourceManager.GetString("BarcodeHeight", resourceCulture);
            }
        }
        
        internal static string BarcodeModuleWidth {
            get {
                return ResourceManager.GetString("BarcodeModuleWidth", resourceCulture);
            }
        }
        
        internal static string BarcodeShowText {
            get {
                return ResourceManager.GetString("BarcodeShowText", resourceCulture);
            }
        }
        
        internal static string BarcodeToolOptions {
            get {
                return ResourceManager.GetString("BarcodeToolOptions", resourceCulture);
            }
        }
        
        internal static string BarcodeType {
            get {
                return ResourceManager.GetString("BarcodeType", resourceCulture);
            }
        }
        
        internal static string BarcodeWidth {
            get {
                return ResourceManager.GetString("BarcodeWidth", resourceCulture);
            }
        }
        
        internal static string BasicDimensionsOKHint {
            get {
                return ResourceManager.GetString("BasicDimensionsOKHint", resourceCulture);
            }
        }
        
        internal static string BasicDimensionsOKText {
            get {
                return ResourceManager.GetString("BasicDimensionsOKText", resourceCulture);
            }
        }
        
        internal static string BcInterpolationTypePiecewiseConstant {
            get {
                return ResourceManager.GetString("BcInterpolationTypePiecewiseConstant", resourceCulture);
            }
        }
        
        internal static string BcInterpolationTypePiecewiseLinear {
            get {
                return ResourceManager.GetString("BcInterpolationTypePiecewiseLinear", resourceCulture);
            }
        }
        
        internal static string BcIntervalStartTimeGreaterThenEndTime {
            get {
                return ResourceManager.GetString("BcIntervalStartTimeGreaterThenEndTime", resourceCulture);
            }
        }
        
        internal static string BeamLibraryManager {
            get {
                return ResourceManager.GetString("BeamLibraryManager", resourceCulture);
            }
        }
        
        internal static string BeamProfileChannel {
            get {
                return ResourceManager.GetString("BeamProfileChannel", resourceCulture);
            }
        }
        
        internal static string BeamProfileCircular {
            get {
                return ResourceManager.GetString("BeamProfileCircular", resourceCulture);
            }
        }
        
        internal static string BeamProfileCircularTube {
            get {
                return ResourceManager.GetString("BeamProfileCircularTube", resourceCulture);
            }
        }
        
        internal static string BeamProfileHat {
            get {
                return ResourceManager.GetString("BeamProfileHat", resourceCulture);
            }
        }
        
        internal static string BeamProfileI {
            get {
                return ResourceManager.GetString("BeamProfileI", resourceCulture);
            }
        }
        
        internal static string BeamProfileL {
            get {
                return ResourceManager.GetString("BeamProfileL", resourceCulture);
            }
        }
        
        internal static string BeamProfileRect {
            get {
                return ResourceManager.GetString("BeamProfileRect", resourceCulture);
            }
        }
        
        internal static string BeamProfileRectTube {
            get {
                return ResourceManager.GetString("BeamProfileRectTube", resourceCulture);
            }
        }
        
        internal static string BeamProfileT {
            get {
                return ResourceManager.GetString("BeamProfileT", resourceCulture);
            }
        }
        
        internal static string BeamProfileZ {
            get {
                return ResourceManager.GetString("BeamProfileZ", resourceCulture);
            }
        }
        
        internal static string BendAngle {
            get {
                return ResourceManager.GetString("BendAngle", resourceCulture);
            }
        }
        
        internal static string BendRelief {
            get {
                return ResourceManager.GetString("BendRelief", resourceCulture);
            }
        }
        
        internal static string Between {
            get {
                return ResourceManager.GetString("Between", resourceCulture);
            }
        }
        
        internal static string BiasFactorHint {
            get {
                return ResourceManager.GetString("BiasFactorHint", resourceCulture);
            }
        }
        
        internal static string BiasGrowthRateHint {
            get {
                return ResourceManager.GetString("BiasGrowthRateHint", resourceCulture);
            }
        }
        
        internal static string BiasOptionsHint {
            get {
                return ResourceManager.GetString("BiasOptionsHint", resourceCulture);
            }
        }
        
        internal static string BiasOptionsLabel {
            get {
                return ResourceManager.GetString("BiasOptionsLabel", resourceCulture);
            }
        }
        
        internal static string BiasTypeHint {
            get {
                return ResourceManager.GetString("BiasTypeHint", resourceCulture);
            }
        }
        
        internal static string BiasTypeLabel {
            get {
                return ResourceManager.GetString("BiasTypeLabel", resourceCulture);
            }
        }
        
        internal static string BlendButtonText {
            get {
                return ResourceManager.GetString("BlendButtonText", resourceCulture);
            }
        }
        
        internal static string BlendFailure {
            get {
                return ResourceManager.GetString("BlendFailure", resourceCulture);
            }
        }
        
        internal static string BlipToolClearanceInputLabel {
            get {
                return ResourceManager.GetString("BlipToolClearanceInputLabel", resourceCulture);
            }
        }
        
        internal static string BlipToolRadiusInputLabel {
            get {
                return ResourceManager.GetString("BlipToolRadiusInputLabel", resourceCulture);
            }
        }
        
        internal static string BlkAssociateTangentialAngle {
            get {
                return ResourceManager.GetString("BlkAssociateTangentialAngle", resourceCulture);
            }
        }
        
        internal static string BlkTangentialAngle {
            get {
                return ResourceManager.GetString("BlkTangentialAngle", resourceCulture);
            }
        }
        
        internal static string BlockAcceptChangesText {
            get {
                return ResourceManager.GetString("BlockAcceptChangesText", resourceCulture);
            }
        }
        
        internal static string BlockAddBlock {
            get {
                return ResourceManager.GetString("BlockAddBlock", resourceCulture);
            }
        }
        
        internal static string BlockAddExpression {
            get {
                return ResourceManager.GetString("BlockAddExpression", resourceCulture);
            }
        }
        
        internal static string BlockAddHint {
            get {
                return ResourceManager.GetString("BlockAddHint", resourceCulture);
            }
        }
        
        internal static string BlockAddParameter1 {
            get {
                return ResourceManager.GetString("BlockAddParameter1", resourceCulture);
            }
        }
        
        internal static string BlockCancelChangesText {
            get {
                return ResourceManager.GetString("BlockCancelChangesText", resourceCulture);
            }
        }
        
        internal static string BlockChangeDescription {
            get {
                return ResourceManager.GetString("BlockChangeDescription", resourceCulture);
            }
        }
        
        internal static string BlockChangeParameter {
            get {
                return ResourceManager.GetString("BlockChangeParameter", resourceCulture);
            }
        }
        
        internal static string BlockCreateDatum {
            get {
                return ResourceManager.GetString("BlockCreateDatum", resourceCulture);
            }
        }
        
        internal static string BlockCreateGroup {
            get {
                return ResourceManager.GetString("BlockCreateGroup", resourceCulture);
            }
        }
        
        internal static string BlockCreateMethod {
            get {
                return ResourceManager.GetString("BlockCreateMethod", resourceCulture);
            }
        }
        
        internal static string BlockCreateParam {
            get {
                return ResourceManager.GetString("BlockCreateParam", resourceCulture);
            }
        }
        
        internal static string BlockCreateParameter {
            get {
                return ResourceManager.GetString("BlockCreateParameter", resourceCulture);
            }
        }
        
        internal static string BlockCreateUpdate {
            get {
                return ResourceManager.GetString("BlockCreateUpdate", resourceCulture);
            }
        }
        
        internal static string BlockCreateVariable {
            get {
                return ResourceManager.GetString("BlockCreateVariable", resourceCulture);
            }
        }
        
        internal static string BlockCustomBlock {
            get {
                return ResourceManager.GetString("BlockCustomBlock", resourceCulture);
            }
        }
        
        internal static string BlockDebug {
            get {
                return ResourceManager.GetString("BlockDebug", resourceCulture);
            }
        }
        
        internal static string BlockDescription {
            get {
                return ResourceManager.GetString("BlockDescription", resourceCulture);
            }
        }
        
        internal static string BlockDragHint {
            get {
                return ResourceManager.GetString("BlockDragHint", resourceCulture);
            }
        }
        
        internal static string BlockEdgeLinkOptionsFactorOptionLabel {
            get {
                return ResourceManager.GetString("BlockEdgeLinkOptionsFactorOptionLabel", resourceCulture);
            }
        }
        
        internal static string BlockEdgeLinkOptionsGroupHeader {
            get {
                return ResourceManager.GetString("BlockEdgeLinkOptionsGroupHeader", resourceCulture);
            }
        }
        
        internal static string BlockEdgeShapeOptionsPanelGroupHeader {
            get {
                return ResourceManager.GetString("BlockEdgeShapeOptionsPanelGroupHeader", resourceCulture);
            }
        }
        
        internal static string BlockEditBlock {
            get {
                return ResourceManager.GetString("BlockEditBlock", resourceCulture);
            }
        }
        
        internal static string BlockEditScriptText {
            get {
                return ResourceManager.GetString("BlockEditScriptText", resourceCulture);
            }
        }
        
        internal static string BlockEditSketch {
            get {
                return ResourceManager.GetString("BlockEditSketch", resourceCulture);
            }
        }
        
        internal static string BlockEditSketch1 {
            get {
                return ResourceManager.GetString("BlockEditSketch1", resourceCulture);
            }
        }
        
        internal static string BlockEditSketchText {
            get {
                return ResourceManager.GetString("BlockEditSketchText", resourceCulture);
            }
        }
        
        internal static string BlockEditText {
            get {
                return ResourceManager.GetString("BlockEditText", resourceCulture);
            }
        }
        
        internal static string BlockExpName {
            get {
                return ResourceManager.GetString("BlockExpName", resourceCulture);
            }
        }
        
        internal static string BlockImportParameter {
            get {
                return ResourceManager.GetString("BlockImportParameter", resourceCulture);
            }
        }
        
        internal static string BlockInEditText {
            get {
                return ResourceManager.GetString("BlockInEditText", resourceCulture);
            }
        }
        
        internal static string BlockingAssocToolOptionsGroupHeader {
            get {
                return ResourceManager.GetString("BlockingAssocToolOptionsGroupHeader", resourceCulture);
            }
        }
        
        internal static string BlockingCartesianGridSpacing {
            get {
                return ResourceManager.GetString("BlockingCartesianGridSpacing", resourceCulture);
            }
        }
        
        internal static string BlockingCartesianGridSpacingKeypointSplits {
            get {
                return ResourceManager.GetString("BlockingCartesianGridSpacingKeypointSplits", resourceCulture);
            }
        }
        
        internal static string BlockingCartesianGridSpacingLabel {
            get {
                return ResourceManager.GetString("BlockingCartesianGridSpacingLabel", resourceCulture);
            }
        }
        
        internal static string BlockingCartesianGridSpacingUniform {
            get {
                return ResourceManager.GetString("BlockingCartesianGridSpacingUniform", resourceCulture);
            }
        }
        
        internal static string BlockingDecompositionOption {
            get {
                return ResourceManager.GetString("BlockingDecompositionOption", resourceCulture);
            }
        }
        
        internal static string BlockingDecompositionOptionLabel {
            get {
                return ResourceManager.GetString("BlockingDecompositionOptionLabel", resourceCulture);
            }
        }
        
        internal static string BlockingDefeatureSizeWatermarkDisplayTextAuto {
            get {
                return ResourceManager.GetString("BlockingDefeatureSizeWatermarkDisplayTextAuto", resourceCulture);
            }
        }
        
        internal static string BlockingDefeatureSizeWatermarkDisplayTextDefault {
            get {
                return ResourceManager.GetString("BlockingDefeatureSizeWatermarkDisplayTextDefault", resourceCulture);
            }
        }
        
        internal static string BlockingMaxFaceSizeOptionLabel {
            get {
                return ResourceManager.GetString("BlockingMaxFaceSizeOptionLabel", resourceCulture);
            }
        }
        
        internal static string BlockingOGridMethodCreate {
            get {
                return ResourceManager.GetString("BlockingOGridMethodCreate", resourceCulture);
            }
        }
        
        internal static string BlockingOGridMethodModify {
            get {
                return ResourceManager.GetString("BlockingOGridMethodModify", resourceCulture);
            }
        }
        
        internal static string BlockingOGridMethodOptionLabel {
            get {
                return ResourceManager.GetString("BlockingOGridMethodOptionLabel", resourceCulture);
            }
        }
        
        internal static string BlockingOGridOffsetOptionLabel {
            get {
                return ResourceManager.GetString("BlockingOGridOffsetOptionLabel", resourceCulture);
            }
        }
        
        internal static string BlockingOGridOptionsGroupHeader {
            get {
                return ResourceManager.GetString("BlockingOGridOptionsGroupHeader", resourceCulture);
            }
        }
        
        internal static string BlockingSettingsOptionsGroupHeader {
            get {
                return ResourceManager.GetString("BlockingSettingsOptionsGroupHeader", resourceCulture);
            }
        }
        
        internal static string BlockingTypeHint {
            get {
                return ResourceManager.GetString("BlockingTypeHint", resourceCulture);
            }
        }
        
        internal static string BlockMeshOptionsPanelGroupHeaderText {
            get {
                return ResourceManager.GetString("BlockMeshOptionsPanelGroupHeaderText", resourceCulture);
            }
        }
        
        internal static string BlockMethods {
            get {
                return ResourceManager.GetString("BlockMethods", resourceCulture);
            }
        }
        
        internal static string BlockMoveP {
            get {
                return ResourceManager.GetString("BlockMoveP", resourceCulture);
            }
        }
        
        internal static string BlockMoveS {
            get {
                return ResourceManager.GetString("BlockMoveS", resourceCulture);
            }
        }
        
        internal static string BlockMoveToBlock {
            get {
                return ResourceManager.GetString("BlockMoveToBlock", resourceCulture);
            }
        }
        
        internal static string BlockName {
            get {
                return ResourceManager.GetString("BlockName", resourceCulture);
            }
        }
        
        internal static string BlockOutput {
            get {
                return ResourceManager.GetString("BlockOutput", resourceCulture);
            }
        }
        
        internal static string BlockParamButton {
            get {
                return ResourceManager.GetString("BlockParamButton", resourceCulture);
            }
        }
        
        internal static string BlockParameters {
            get {
                return ResourceManager.GetString("BlockParameters", resourceCulture);
            }
        }
        
        internal static string BlockProperties {
            get {
                return ResourceManager.GetString("BlockProperties", resourceCulture);
            }
        }
        
        internal static string BlockReadonly {
            get {
                return ResourceManager.GetString("BlockReadonly", resourceCulture);
            }
        }
    }
}
