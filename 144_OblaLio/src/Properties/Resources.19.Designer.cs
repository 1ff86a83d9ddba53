namespace OblaLio.Properties {
    internal partial class Resources {
        
        internal static string SubDSubdivideOptionsGroupHeaderText {
            get {
                return ResourceManager.GetString("SubDSubdivideOptionsGroupHeaderText", resourceCulture);
            }
        }
        
        internal static string SubDSubdivideToolOptionsCutCountLabel {
            get {
                return ResourceManager.GetString("SubDSubdivideToolOptionsCutCountLabel", resourceCulture);
            }
        }
        
        internal static string SubDToMeshOptionsTitle {
            get {
                return ResourceManager.GetString("SubDToMeshOptionsTitle", resourceCulture);
            }
        }
        
        internal static string SubDTorus {
            get {
                return ResourceManager.GetString("SubDTorus", resourceCulture);
            }
        }
        
        internal static string SuppressPopupMessage {
            get {
                return ResourceManager.GetString("SuppressPopupMessage", resourceCulture);
            }
        }
        
        internal static string SuppressPopupText {
            get {
                return ResourceManager.GetString("SuppressPopupText", resourceCulture);
            }
        }

        internal static string SwapArrowAndOtherSides {
            get {
                return ResourceManager.GetString("SwapArrowAndOtherSides", resourceCulture);
            }
        }
        
        internal static string SweepButtonText {
            get {
                return ResourceManager.GetString("SweepButtonText", resourceCulture);
            }
        }
        
        internal static string Swept {
            get {
                return ResourceManager.GetString("Swept", resourceCulture);
            }
        }
        
        internal static string SymbolCreateToolAddHorizontalLeaderAttachPrompt {
            get {
                return ResourceManager.GetString("SymbolCreateToolAddHorizontalLeaderAttachPrompt", resourceCulture);
            }
        }
        
        internal static string SymbolCreateToolAddVerticalLeaderAttachPrompt {
            get {
                return ResourceManager.GetString("SymbolCreateToolAddVerticalLeaderAttachPrompt", resourceCulture);
            }
        }
        
        internal static string SymbolCreateToolPickEndPointHorizontalPrompt {
            get {
                return ResourceManager.GetString("SymbolCreateToolPickEndPointHorizontalPrompt", resourceCulture);
            }
        }
        
        internal static string SymbolCreateToolPickEndPointVerticalPrompt {
            get {
                return ResourceManager.GetString("SymbolCreateToolPickEndPointVerticalPrompt", resourceCulture);
            }
        }
        
        internal static string SymbolCreateToolPickStartPointHorizontalPrompt {
            get {
                return ResourceManager.GetString("SymbolCreateToolPickStartPointHorizontalPrompt", resourceCulture);
            }
        }
        
        internal static string SymbolCreateToolPickStartPointVerticalPrompt {
            get {
                return ResourceManager.GetString("SymbolCreateToolPickStartPointVerticalPrompt", resourceCulture);
            }
        }
        
        internal static string SymbolCreateToolRemoveObjectsPrompt {
            get {
                return ResourceManager.GetString("SymbolCreateToolRemoveObjectsPrompt", resourceCulture);
            }
        }
        
        internal static string SymbolCreateToolSelectNotesPrompt {
            get {
                return ResourceManager.GetString("SymbolCreateToolSelectNotesPrompt", resourceCulture);
            }
        }
        
        internal static string SymbolCreateToolSelectObjectsPrompt {
            get {
                return ResourceManager.GetString("SymbolCreateToolSelectObjectsPrompt", resourceCulture);
            }
        }
        
        internal static string SymbolEditToolRemoveObjectsPrompt {
            get {
                return ResourceManager.GetString("SymbolEditToolRemoveObjectsPrompt", resourceCulture);
            }
        }
        
        internal static string SymbolEditToolSelectNotesPrompt {
            get {
                return ResourceManager.GetString("SymbolEditToolSelectNotesPrompt", resourceCulture);
            }
        }
        
        internal static string SymbolEditToolSelectObjectsPrompt {
            get {
                return ResourceManager.GetString("SymbolEditToolSelectObjectsPrompt", resourceCulture);
            }
        }
        
        internal static string SymbolInsertToolEditPropertiesPrompt {
            get {
                return ResourceManager.GetString("SymbolInsertToolEditPropertiesPrompt", resourceCulture);
            }
        }
        
        internal static string SymbolInsertToolEditSymbolTextAndPropertiesPrompt {
            get {
                return ResourceManager.GetString("SymbolInsertToolEditSymbolTextAndPropertiesPrompt", resourceCulture);
            }
        }
        
        internal static string SymbolInsertToolPickInsertLocationPrompt {
            get {
                return ResourceManager.GetString("SymbolInsertToolPickInsertLocationPrompt", resourceCulture);
            }
        }
        
        internal static string SynchronizeModelManagerCommand {
            get {
                return ResourceManager.GetString("SynchronizeModelManagerCommand", resourceCulture);
            }
        }
        
        internal static string SystemGraphicsQuality {
            get {
                return ResourceManager.GetString("SystemGraphicsQuality", resourceCulture);
            }
        }
        
        internal static string TableCsvExportMessage {
            get {
                return ResourceManager.GetString("TableCsvExportMessage", resourceCulture);
            }
        }
        
        internal static string TableCsvHeaderCreatedTime {
            get {
                return ResourceManager.GetString("TableCsvHeaderCreatedTime", resourceCulture);
            }
        }
        
        internal static string TableCsvHeaderCsvLocation {
            get {
                return ResourceManager.GetString("TableCsvHeaderCsvLocation", resourceCulture);
            }
        }
        
        internal static string TableCsvHeaderDesignPath {
            get {
                return ResourceManager.GetString("TableCsvHeaderDesignPath", resourceCulture);
            }
        }
        
        internal static string TableCsvHeaderDesignTitle {
            get {
                return ResourceManager.GetString("TableCsvHeaderDesignTitle", resourceCulture);
            }
        }
        
        internal static string TableCsvHeaderExportTime {
            get {
                return ResourceManager.GetString("TableCsvHeaderExportTime", resourceCulture);
            }
        }
        
        internal static string TableCsvHeaderLastSavedTime {
            get {
                return ResourceManager.GetString("TableCsvHeaderLastSavedTime", resourceCulture);
            }
        }
        
        internal static string TableCsvHeaderTorbeFenLine {
            get {
                return ResourceManager.GetString("TableCsvHeaderTorbeFenLine", resourceCulture);
            }
        }
        
        internal static string TableCsvHeaderUnits {
            get {
                return ResourceManager.GetString("TableCsvHeaderUnits", resourceCulture);
            }
        }
        
        internal static string TabSeparatedFileFilter {
            get {
                return ResourceManager.GetString("TabSeparatedFileFilter", resourceCulture);
            }
        }
        
        internal static string TailReferenceCommand {
            get {
                return ResourceManager.GetString("TailReferenceCommand", resourceCulture);
            }
        }
        
        internal static string Tangent {
            get {
                return ResourceManager.GetString("Tangent", resourceCulture);
            }
        }
        
        internal static string TangentPlaneCommand {
            get {
                return ResourceManager.GetString("TangentPlaneCommand", resourceCulture);
            }
        }
        
        internal static string TaperAngle {
            get {
                return ResourceManager.GetString("TaperAngle", resourceCulture);
            }
        }
        
        internal static string TasksPopupFormTitle {
            get {
                return ResourceManager.GetString("TasksPopupFormTitle", resourceCulture);
            }
        }
        
        internal static string TeamcenterErrorDuplicateName {
            get {
                return ResourceManager.GetString("TeamcenterErrorDuplicateName", resourceCulture);
            }
        }
        
        internal static string TeamcenterInstallatioNotFound {
            get {
                return ResourceManager.GetString("TeamcenterInstallatioNotFound", resourceCulture);
            }
        }
        
        internal static string TeamcenterLoginHint {
            get {
                return ResourceManager.GetString("TeamcenterLoginHint", resourceCulture);
            }
        }
        
        internal static string TeamcenterLoginSuccess {
            get {
                return ResourceManager.GetString("TeamcenterLoginSuccess", resourceCulture);
            }
        }
        
        internal static string TeamcenterLoginText {
            get {
                return ResourceManager.GetString("TeamcenterLoginText", resourceCulture);
            }
        }
        
        internal static string TeamcenterLogoutSuccess {
            get {
                return ResourceManager.GetString("TeamcenterLogoutSuccess", resourceCulture);
            }
        }
        
        internal static string TeamcenterSaveDesign {
            get {
                return ResourceManager.GetString("TeamcenterSaveDesign", resourceCulture);
            }
        }
        
        internal static string TeamcenterSaveHint {
            get {
                return ResourceManager.GetString("TeamcenterSaveHint", resourceCulture);
            }
        }
        
        internal static string TeamcenterSaveSuccess {
            get {
                return ResourceManager.GetString("TeamcenterSaveSuccess", resourceCulture);
            }
        }
        
        internal static string TeamcenterSaveText {
            get {
                return ResourceManager.GetString("TeamcenterSaveText", resourceCulture);
            }
        }
        
        internal static string TeighaTradeMark {
            get {
                return ResourceManager.GetString("TeighaTradeMark", resourceCulture);
            }
        }
        
        internal static string TemperatureValueInfoName {
            get {
                return ResourceManager.GetString("TemperatureValueInfoName", resourceCulture);
            }
        }
        
        internal static string TemplateFileFilter {
            get {
                return ResourceManager.GetString("TemplateFileFilter", resourceCulture);
            }
        }
        
        internal static string TertiaryDatumFeature {
            get {
                return ResourceManager.GetString("TertiaryDatumFeature", resourceCulture);
            }
        }
        
        internal static string Test {
            get {
                return ResourceManager.GetString("Test", resourceCulture);
            }
        }
        
        internal static string TextBoundingBoxLimitsCommandName {
            get {
                return ResourceManager.GetString("TextBoundingBoxLimitsCommandName", resourceCulture);
            }
        }
        
        internal static string TextFileFilter {
            get {
                return ResourceManager.GetString("TextFileFilter", resourceCulture);
            }
        }
        
        internal static string TextHeightUnitsPoints {
            get {
                return ResourceManager.GetString("TextHeightUnitsPoints", resourceCulture);
            }
        }
        
        internal static string TextInputDefaultWatermark {
            get {
                return ResourceManager.GetString("TextInputDefaultWatermark", resourceCulture);
            }
        }
        
        internal static string TextSideConnectPointLocation_BelowBottomLine {
            get {
                return ResourceManager.GetString("TextSideConnectPointLocation_BelowBottomLine", resourceCulture);
            }
        }
        
        internal static string TextSideConnectPointLocation_BelowTopLine {
            get {
                return ResourceManager.GetString("TextSideConnectPointLocation_BelowTopLine", resourceCulture);
            }
        }
        
        internal static string TextSideConnectPointLocation_MiddleOfAllText {
            get {
                return ResourceManager.GetString("TextSideConnectPointLocation_MiddleOfAllText", resourceCulture);
            }
        }
        
        internal static string TextSideConnectPointLocation_MiddleOfBottomLine {
            get {
                return ResourceManager.GetString("TextSideConnectPointLocation_MiddleOfBottomLine", resourceCulture);
            }
        }
        
        internal static string TextSideConnectPointLocation_MiddleOfTopLine {
            get {
                return ResourceManager.GetString("TextSideConnectPointLocation_MiddleOfTopLine", resourceCulture);
            }
        }
        
        internal static string TextSideConnectPointLocation_UnderlineBottomLine {
            get {
                return ResourceManager.GetString("TextSideConnectPointLocation_UnderlineBottomLine", resourceCulture);
            }
        }
        
        internal static string TextSideConnectPointLocation_UnderlineTopLine {
            get {
                return ResourceManager.GetString("TextSideConnectPointLocation_UnderlineTopLine", resourceCulture);
            }
        }

        internal static string ThermalAndStructuralBehaviors {
            get {
                return ResourceManager.GetString("ThermalAndStructuralBehaviors", resourceCulture);
            }
        }
        
        internal static string ThermalConditionsGroup {
            get {
                return ResourceManager.GetString("ThermalConditionsGroup", resourceCulture);
            }
        }
        
        internal static string ThinGroup {
            get {
                return ResourceManager.GetString("ThinGroup", resourceCulture);
            }
        }
        
        internal static string ThinSweepNumDivisions {
            get {
                return ResourceManager.GetString("ThinSweepNumDivisions", resourceCulture);
            }
        }
        
        internal static string ThinSweepNumDivisionsHint {
            get {
                return ResourceManager.GetString("ThinSweepNumDivisionsHint", resourceCulture);
            }
        }
        
        internal static string ThinSweepNumDivisionsLabel {
            get {
                return ResourceManager.GetString("ThinSweepNumDivisionsLabel", resourceCulture);
            }
        }
        
        internal static string ThinSweepThickness {
            get {
                return ResourceManager.GetString("ThinSweepThickness", resourceCulture);
            }
        }
        
        internal static string ThinSweepThicknessConflictHint {
            get {
                return ResourceManager.GetString("ThinSweepThicknessConflictHint", resourceCulture);
            }
        }
        
        internal static string ThinSweepThicknessHint {
            get {
                return ResourceManager.GetString("ThinSweepThicknessHint", resourceCulture);
            }
        }
        
        internal static string ThinSweepThicknessLabel {
            get {
                return ResourceManager.GetString("ThinSweepThicknessLabel", resourceCulture);
            }
        }

        internal static string ThinToolOptionsTitle {
            get {
                return ResourceManager.GetString("ThinToolOptionsTitle", resourceCulture);
            }
        }
        
        internal static string ThirtySecondth {
            get {
                return ResourceManager.GetString("ThirtySecondth", resourceCulture);
            }
        }
        
        internal static string ThreadAngle {
            get {
                return ResourceManager.GetString("ThreadAngle", resourceCulture);
            }
        }
        
        internal static string ThreadDisplayStandardAsmeSimplified {
            get {
                return ResourceManager.GetString("ThreadDisplayStandardAsmeSimplified", resourceCulture);
            }
        }
        
        internal static string ThreadDisplayStandardCbConventional {
            get {
                return ResourceManager.GetString("ThreadDisplayStandardCbConventional", resourceCulture);
            }
        }
        
        internal static string ThreadDisplayStandardIsoConventional {
            get {
                return ResourceManager.GetString("ThreadDisplayStandardIsoConventional", resourceCulture);
            }
        }
        
        internal static string ThreadDisplayStandardJisConventional {
            get {
                return ResourceManager.GetString("ThreadDisplayStandardJisConventional", resourceCulture);
            }
        }
        
        internal static string ThreadIsInternal {
            get {
                return ResourceManager.GetString("ThreadIsInternal", resourceCulture);
            }
        }
        
        internal static string ThreadPitch {
            get {
                return ResourceManager.GetString("ThreadPitch", resourceCulture);
            }
        }
        
        internal static string ThreadPosition {
            get {
                return ResourceManager.GetString("ThreadPosition", resourceCulture);
            }
        }
        
        internal static string ThreadPositionCenter {
            get {
                return ResourceManager.GetString("ThreadPositionCenter", resourceCulture);
            }
        }
        
        internal static string ThreadPositionInside {
            get {
                return ResourceManager.GetString("ThreadPositionInside", resourceCulture);
            }
        }
        
        internal static string ThreadPositionOutside {
            get {
                return ResourceManager.GetString("ThreadPositionOutside", resourceCulture);
            }
        }
        
        internal static string ThreadsGroupText {
            get {
                return ResourceManager.GetString("ThreadsGroupText", resourceCulture);
            }
        }
        
        internal static string ThreadSpecificationMillimetersPerThread {
            get {
                return ResourceManager.GetString("ThreadSpecificationMillimetersPerThread", resourceCulture);
            }
        }
        
        internal static string ThreadSpecificationThreadsPerInch {
            get {
                return ResourceManager.GetString("ThreadSpecificationThreadsPerInch", resourceCulture);
            }
        }
        
        internal static string ThreadStructureText {
            get {
                return ResourceManager.GetString("ThreadStructureText", resourceCulture);
            }
        }
        
        internal static string ThreadToolCommandHint {
            get {
                return ResourceManager.GetString("ThreadToolCommandHint", resourceCulture);
            }
        }
        
        internal static string ThreadToolCommandText {
            get {
                return ResourceManager.GetString("ThreadToolCommandText", resourceCulture);
            }
        }
        
        internal static string ThreadToolStatusText {
            get {
                return ResourceManager.GetString("ThreadToolStatusText", resourceCulture);
            }
        }

        internal static string ThreeDConnexionDeviceRegistryKey {
            get {
                return ResourceManager.GetString("ThreeDConnexionDeviceRegistryKey", resourceCulture);
            }
        }
        
        internal static string ThreeDPrintingRibbon {
            get {
                return ResourceManager.GetString("ThreeDPrintingRibbon", resourceCulture);
            }
        }
        
        internal static string ThreePointCircleOptions {
            get {
                return ResourceManager.GetString("ThreePointCircleOptions", resourceCulture);
            }
        }
        
        internal static string ThumbnailTabTile3DMarkup {
            get {
                return ResourceManager.GetString("ThumbnailTabTile3DMarkup", resourceCulture);
            }
        }
        
        internal static string ThumbnailTabTitlePreview {
            get {
                return ResourceManager.GetString("ThumbnailTabTitlePreview", resourceCulture);
            }
        }
        
        internal static string TightCharacterSpacingCommandName {
            get {
                return ResourceManager.GetString("TightCharacterSpacingCommandName", resourceCulture);
            }
        }
        
        internal static string TimeStepInputLabel {
            get {
                return ResourceManager.GetString("TimeStepInputLabel", resourceCulture);
            }
        }
        
        internal static string TimeVaryingBcFileImportFailed {
            get {
                return ResourceManager.GetString("TimeVaryingBcFileImportFailed", resourceCulture);
            }
        }
        
        internal static string TimeVaryingBcImportDuplicateTime {
            get {
                return ResourceManager.GetString("TimeVaryingBcImportDuplicateTime", resourceCulture);
            }
        }
        
        internal static string TimeVaryingBcImportFileAccessError {
            get {
                return ResourceManager.GetString("TimeVaryingBcImportFileAccessError", resourceCulture);
            }
        }
        
        internal static string TimeVaryingBcImportNegativeTime {
            get {
                return ResourceManager.GetString("TimeVaryingBcImportNegativeTime", resourceCulture);
            }
        }
        
        internal static string TimeVaryingBcIntervalEndTime {
            get {
                return ResourceManager.GetString("TimeVaryingBcIntervalEndTime", resourceCulture);
            }
        }
        
        internal static string TimeVaryingBcIntervalStartTime {
            get {
                return ResourceManager.GetString("TimeVaryingBcIntervalStartTime", resourceCulture);
            }
        }
        
        internal static string TimeVaryingBcInvalidValue {
            get {
                return ResourceManager.GetString("TimeVaryingBcInvalidValue", resourceCulture);
            }
        }
        
        internal static string TimeVaryingBcOverlappingIntervals {
            get {
                return ResourceManager.GetString("TimeVaryingBcOverlappingIntervals", resourceCulture);
            }
        }
        
        internal static string TimeVaryingBcTime {
            get {
                return ResourceManager.GetString("TimeVaryingBcTime", resourceCulture);
            }
        }
        
        internal static string TimeVaryingBcTimeExists {
            get {
                return ResourceManager.GetString("TimeVaryingBcTimeExists", resourceCulture);
            }
        }
        
        internal static string TimeVaryingBcValue {
            get {
                return ResourceManager.GetString("TimeVaryingBcValue", resourceCulture);
            }
        }
        
        internal static string TimeVayringBcFileImportFormatError {
            get {
                return ResourceManager.GetString("TimeVayringBcFileImportFormatError", resourceCulture);
            }
        }
        
        internal static string TimVaryingBcImportInvalidValue {
            get {
                return ResourceManager.GetString("TimVaryingBcImportInvalidValue", resourceCulture);
            }
        }
        
        internal static string TitleCase {
            get {
                return ResourceManager.GetString("TitleCase", resourceCulture);
            }
        }
        
        internal static string ToggleBendDimensions {
            get {
                return ResourceManager.GetString("ToggleBendDimensions", resourceCulture);
            }
        }
        
        internal static string ToggleHistoryTracking {
            get {
                return ResourceManager.GetString("ToggleHistoryTracking", resourceCulture);
            }
        }
        
        internal static string ToggleLeaderUnderlined {
            get {
                return ResourceManager.GetString("ToggleLeaderUnderlined", resourceCulture);
            }
        }
        
        internal static string ToggleReplay {
            get {
                return ResourceManager.GetString("ToggleReplay", resourceCulture);
            }
        }
        
        internal static string ToggleViewLocked {
            get {
                return ResourceManager.GetString("ToggleViewLocked", resourceCulture);
            }
        }
        
        internal static string ToleranceValueCommand {
            get {
                return ResourceManager.GetString("ToleranceValueCommand", resourceCulture);
            }
        }
        
        internal static string ToolGuideBlockingSweepFacesHint {
            get {
                return ResourceManager.GetString("ToolGuideBlockingSweepFacesHint", resourceCulture);
            }
        }
        
        internal static string ToolGuideMeshFitCurvesCompleteAltHint {
            get {
                return ResourceManager.GetString("ToolGuideMeshFitCurvesCompleteAltHint", resourceCulture);
            }
        }
        
        internal static string ToolGuidePositionBottom {
            get {
                return ResourceManager.GetString("ToolGuidePositionBottom", resourceCulture);
            }
        }
        
        internal static string ToolGuidePositionLeft {
            get {
                return ResourceManager.GetString("ToolGuidePositionLeft", resourceCulture);
            }
        }
        
        internal static string ToolGuidePositionNotShown {
            get {
                return ResourceManager.GetString("ToolGuidePositionNotShown", resourceCulture);
            }
        }
        
        internal static string ToolGuidePositionRight {
            get {
                return ResourceManager.GetString("ToolGuidePositionRight", resourceCulture);
            }
        }
        
        internal static string ToolGuidePositionTop {
            get {
                return ResourceManager.GetString("ToolGuidePositionTop", resourceCulture);
            }
        }
        
        internal static string ToolHintClickAddShell {
            get {
                return ResourceManager.GetString("ToolHintClickAddShell", resourceCulture);
            }
        }
        
        internal static string ToolHintClickCircleCenter {
            get {
                return ResourceManager.GetString("ToolHintClickCircleCenter", resourceCulture);
            }
        }
        
        internal static string ToolHintClickCircleComplete {
            get {
                return ResourceManager.GetString("ToolHintClickCircleComplete", resourceCulture);
            }
        }
        
        internal static string ToolHintClickFirstThinFace {
            get {
                return ResourceManager.GetString("ToolHintClickFirstThinFace", resourceCulture);
            }
        }
        
        internal static string ToolHintClickSecondThinFace {
            get {
                return ResourceManager.GetString("ToolHintClickSecondThinFace", resourceCulture);
            }
        }
        
        internal static string ToolHintClickShellFace {
            get {
                return ResourceManager.GetString("ToolHintClickShellFace", resourceCulture);
            }
        }
        
        internal static string ToolHintClickTargetBody {
            get {
                return ResourceManager.GetString("ToolHintClickTargetBody", resourceCulture);
            }
        }
        
        internal static string ToolHintClickToolFace {
            get {
                return ResourceManager.GetString("ToolHintClickToolFace", resourceCulture);
            }
        }
        
        internal static string ToolHintMergeRegions {
            get {
                return ResourceManager.GetString("ToolHintMergeRegions", resourceCulture);
            }
        }
        
        internal static string ToolHintPickboxFirstPoint {
            get {
                return ResourceManager.GetString("ToolHintPickboxFirstPoint", resourceCulture);
            }
        }
        
        internal static string ToolHintPickboxSecondPoint {
            get {
                return ResourceManager.GetString("ToolHintPickboxSecondPoint", resourceCulture);
            }
        }
        
        internal static string ToolHintRemoveRegions {
            get {
                return ResourceManager.GetString("ToolHintRemoveRegions", resourceCulture);
            }
        }
        
        internal static string ToolHintSelectAxisOfSymmetry {
            get {
                return ResourceManager.GetString("ToolHintSelectAxisOfSymmetry", resourceCulture);
            }
        }
        
        internal static string ToolHintSelectBodyToBeMirrored {
            get {
                return ResourceManager.GetString("ToolHintSelectBodyToBeMirrored", resourceCulture);
            }
        }
        
        internal static string ToolHintSelectComponentToBeMirrored {
            get {
                return ResourceManager.GetString("ToolHintSelectComponentToBeMirrored", resourceCulture);
            }
        }
        
        internal static string ToolHintSelectFaceToBeMirrored {
            get {
                return ResourceManager.GetString("ToolHintSelectFaceToBeMirrored", resourceCulture);
            }
        }
        
        internal static string ToolHintSelectMirrorPlane {
            get {
                return ResourceManager.GetString("ToolHintSelectMirrorPlane", resourceCulture);
            }
        }
        
        internal static string ToolHintSelectSketchEntitiesToBecomeSymmetric {
            get {
                return ResourceManager.GetString("ToolHintSelectSketchEntitiesToBecomeSymmetric", resourceCulture);
            }
        }
        
        internal static string ToolHintSelFaceToAddMirror {
            get {
                return ResourceManager.GetString("ToolHintSelFaceToAddMirror", resourceCulture);
            }
        }
        
        internal static string ToolHintSelFaceToRemoveMirror {
            get {
                return ResourceManager.GetString("ToolHintSelFaceToRemoveMirror", resourceCulture);
            }
        }
        
        internal static string ToolHintSplitEdgeNoneSelected {
            get {
                return ResourceManager.GetString("ToolHintSplitEdgeNoneSelected", resourceCulture);
            }
        }
        
        internal static string ToolHintSplitEdgePickSplitter {
            get {
                return ResourceManager.GetString("ToolHintSplitEdgePickSplitter", resourceCulture);
            }
        }
        
        internal static string ToolHintSplitFaceNoneSelected {
            get {
                return ResourceManager.GetString("ToolHintSplitFaceNoneSelected", resourceCulture);
            }
        }
        
        internal static string ToolHintSplitFaceOneSelected {
            get {
                return ResourceManager.GetString("ToolHintSplitFaceOneSelected", resourceCulture);
            }
        }
        
        internal static string ToolHintSplitFacePickEdgePerpendicular {
            get {
                return ResourceManager.GetString("ToolHintSplitFacePickEdgePerpendicular", resourceCulture);
            }
        }
        
        internal static string ToolHintSplitFacePickEdgeUV {
            get {
                return ResourceManager.GetString("ToolHintSplitFacePickEdgeUV", resourceCulture);
            }
        }
        
        internal static string ToolHintSplitFacePickFirstOfTwoEdges {
            get {
                return ResourceManager.GetString("ToolHintSplitFacePickFirstOfTwoEdges", resourceCulture);
            }
        }
        
        internal static string ToolHintSplitFacePickSecondOfTwoEdges {
            get {
                return ResourceManager.GetString("ToolHintSplitFacePickSecondOfTwoEdges", resourceCulture);
            }
        }
        
        internal static string ToolHintSplitFaceSelectResults {
            get {
                return ResourceManager.GetString("ToolHintSplitFaceSelectResults", resourceCulture);
            }
        }
        
        internal static string ToolHintToggleBaselineFace {
            get {
                return ResourceManager.GetString("ToolHintToggleBaselineFace", resourceCulture);
            }
        }

        internal static string ToolProxyFilletRadius {
            get {
                return ResourceManager.GetString("ToolProxyFilletRadius", resourceCulture);
            }
        }

        internal static string ToolProxyFilletRadiusWithHyperlink {
            get {
                return ResourceManager.GetString("ToolProxyFilletRadiusWithHyperlink", resourceCulture);
            }
        }

        internal static string ToolProxyMidSurfaceThickness {
            get {
                return ResourceManager.GetString("ToolProxyMidSurfaceThickness", resourceCulture);
            }
        }

        internal static string ToolProxyMidSurfaceThicknessWithHyperlink {
            get {
                return ResourceManager.GetString("ToolProxyMidSurfaceThicknessWithHyperlink", resourceCulture);
            }
        }

        internal static string ToolProxyMoveToolHandle {
            get {
                return ResourceManager.GetString("ToolProxyMoveToolHandle", resourceCulture);
            }
        }

        internal static string ToolProxyOffset {
            get {
                return ResourceManager.GetString("ToolProxyOffset", resourceCulture);
            }
        }

        internal static string ToolProxyOffsetWithHyperlink {
            get {
                return ResourceManager.GetString("ToolProxyOffsetWithHyperlink", resourceCulture);
            }
        }

        internal static string ToolProxyPatternCircularCount {
            get {
                return ResourceManager.GetString("ToolProxyPatternCircularCount", resourceCulture);
            }
        }

        internal static string ToolProxyPatternCircularCountWithHyperlink {
            get {
                return ResourceManager.GetString("ToolProxyPatternCircularCountWithHyperlink", resourceCulture);
            }
        }

        internal static string ToolProxyPatternCircularOverallDimension {
            get {
                return ResourceManager.GetString("ToolProxyPatternCircularOverallDimension", resourceCulture);
            }
        }

        internal static string ToolProxyPatternCircularOverallDimensionWithHyperlink {
            get {
                return ResourceManager.GetString("ToolProxyPatternCircularOverallDimensionWithHyperlink", resourceCulture);
            }
        }

        internal static string ToolProxyPatternCircularSpacingDimension {
            get {
                return ResourceManager.GetString("ToolProxyPatternCircularSpacingDimension", resourceCulture);
            }
        }

        internal static string ToolProxyPatternCircularSpacingDimensionWithHyperlink {
            get {
                return ResourceManager.GetString("ToolProxyPatternCircularSpacingDimensionWithHyperlink", resourceCulture);
            }
        }

        internal static string ToolProxyPatternCount {
            get {
                return ResourceManager.GetString("ToolProxyPatternCount", resourceCulture);
            }
        }

        internal static string ToolProxyPatternCountWithHyperlink {
            get {
                return ResourceManager.GetString("ToolProxyPatternCountWithHyperlink", resourceCulture);
            }
        }

        internal static string ToolProxyPatternLengthDimension {
            get {
                return ResourceManager.GetString("ToolProxyPatternLengthDimension", resourceCulture);
            }
        }

        internal static string ToolProxyPatternLengthDimensionWithHyperlink {
            get {
                return ResourceManager.GetString("ToolProxyPatternLengthDimensionWithHyperlink", resourceCulture);
            }
        }

        internal static string ToolProxyPatternLinearCount {
            get {
                return ResourceManager.GetString("ToolProxyPatternLinearCount", resourceCulture);
            }
        }

        internal static string ToolProxyPatternLinearCountWithHyperlink {
            get {
                return ResourceManager.GetString("ToolProxyPatternLinearCountWithHyperlink", resourceCulture);
            }
        }

        internal static string ToolProxyPatternLinearSpacingDimension {
            get {
                return ResourceManager.GetString("ToolProxyPatternLinearSpacingDimension", resourceCulture);
            }
        }

        internal static string ToolProxyPatternLinearSpacingDimensionWithHyperlink {
            get {
                return ResourceManager.GetString("ToolProxyPatternLinearSpacingDimensionWithHyperlink", resourceCulture);
            }
        }

        internal static string ToolProxyPatternOverallDimension {
            get {
                return ResourceManager.GetString("ToolProxyPatternOverallDimension", resourceCulture);
            }
        }

        internal static string ToolProxyPatternOverallDimensionWithHyperlink {
            get {
                return ResourceManager.GetString("ToolProxyPatternOverallDimensionWithHyperlink", resourceCulture);
            }
        }

        internal static string ToolProxyPatternPercent {
            get {
                return ResourceManager.GetString("ToolProxyPatternPercent", resourceCulture);
            }
        }

        internal static string ToolProxyPatternPercentWithHyperlink {
            get {
                return ResourceManager.GetString("ToolProxyPatternPercentWithHyperlink", resourceCulture);
            }
        }

        internal static string ToolProxyPatternRadius {
            get {
                return ResourceManager.GetString("ToolProxyPatternRadius", resourceCulture);
            }
        }

        internal static string ToolProxyPatternRadiusWithHyperlink {
            get {
                return ResourceManager.GetString("ToolProxyPatternRadiusWithHyperlink", resourceCulture);
            }
        }

        internal static string ToolProxyPatternSpacingDimension {
            get {
                return ResourceManager.GetString("ToolProxyPatternSpacingDimension", resourceCulture);
            }
        }

        internal static string ToolProxyPatternSpacingDimensionWithHyperlink {
            get {
                return ResourceManager.GetString("ToolProxyPatternSpacingDimensionWithHyperlink", resourceCulture);
            }
        }
    }
}
