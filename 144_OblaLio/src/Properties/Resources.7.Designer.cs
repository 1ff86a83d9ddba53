namespace OblaLio.Properties {
    internal partial class Resources {

        internal static string DisplayNameFailedMeshFaceColor {
            get {
                return ResourceManager.GetString("DisplayNameFailedMeshFaceColor", resourceCulture);
            }
        }
        
        internal static string DisplayNameFirstLayerColor {
            get {
                return ResourceManager.GetString("DisplayNameFirstLayerColor", resourceCulture);
            }
        }
        
        internal static string DisplayNameGoodMeshEdgeColor {
            get {
                return ResourceManager.GetString("DisplayNameGoodMeshEdgeColor", resourceCulture);
            }
        }
        
        internal static string DisplayNameGoodMeshFaceColor {
            get {
                return ResourceManager.GetString("DisplayNameGoodMeshFaceColor", resourceCulture);
            }
        }
        
        internal static string DisplayNameGradient {
            get {
                return ResourceManager.GetString("DisplayNameGradient", resourceCulture);
            }
        }
        
        internal static string DisplayNameGradientColor1 {
            get {
                return ResourceManager.GetString("DisplayNameGradientColor1", resourceCulture);
            }
        }
        
        internal static string DisplayNameGradientColor2 {
            get {
                return ResourceManager.GetString("DisplayNameGradientColor2", resourceCulture);
            }
        }
        
        internal static string DisplayNameGridColor {
            get {
                return ResourceManager.GetString("DisplayNameGridColor", resourceCulture);
            }
        }
        
        internal static string DisplayNameHighlight {
            get {
                return ResourceManager.GetString("DisplayNameHighlight", resourceCulture);
            }
        }
        
        internal static string DisplayNameLighting {
            get {
                return ResourceManager.GetString("DisplayNameLighting", resourceCulture);
            }
        }
        
        internal static string DisplayNameMeshBackFace {
            get {
                return ResourceManager.GetString("DisplayNameMeshBackFace", resourceCulture);
            }
        }
        
        internal static string DisplayNameMeshBackFaceColor {
            get {
                return ResourceManager.GetString("DisplayNameMeshBackFaceColor", resourceCulture);
            }
        }
        
        internal static string DisplayNameMeshHighlight {
            get {
                return ResourceManager.GetString("DisplayNameMeshHighlight", resourceCulture);
            }
        }
        
        internal static string DisplayNameMeshPrimaryHighlightColor {
            get {
                return ResourceManager.GetString("DisplayNameMeshPrimaryHighlightColor", resourceCulture);
            }
        }
        
        internal static string DisplayNameMeshPrimaryHighlightSelectColor {
            get {
                return ResourceManager.GetString("DisplayNameMeshPrimaryHighlightSelectColor", resourceCulture);
            }
        }
        
        internal static string DisplayNameMeshPrimarySelectColor {
            get {
                return ResourceManager.GetString("DisplayNameMeshPrimarySelectColor", resourceCulture);
            }
        }
        
        internal static string DisplayNameMeshSecondaryHighlightColor {
            get {
                return ResourceManager.GetString("DisplayNameMeshSecondaryHighlightColor", resourceCulture);
            }
        }
        
        internal static string DisplayNameMeshSecondaryHighlightSelectColor {
            get {
                return ResourceManager.GetString("DisplayNameMeshSecondaryHighlightSelectColor", resourceCulture);
            }
        }
        
        internal static string DisplayNameMeshSecondarySelectColor {
            get {
                return ResourceManager.GetString("DisplayNameMeshSecondarySelectColor", resourceCulture);
            }
        }
        
        internal static string DisplayNameModifiedMeshEdgeColor {
            get {
                return ResourceManager.GetString("DisplayNameModifiedMeshEdgeColor", resourceCulture);
            }
        }
        
        internal static string DisplayNameModifiedMeshFaceColor {
            get {
                return ResourceManager.GetString("DisplayNameModifiedMeshFaceColor", resourceCulture);
            }
        }
        
        internal static string DisplayNameNavigationSchema {
            get {
                return ResourceManager.GetString("DisplayNameNavigationSchema", resourceCulture);
            }
        }
        
        internal static string DisplayNameObjectColors {
            get {
                return ResourceManager.GetString("DisplayNameObjectColors", resourceCulture);
            }
        }
        
        internal static string DisplayNamePanStyle {
            get {
                return ResourceManager.GetString("DisplayNamePanStyle", resourceCulture);
            }
        }
        
        internal static string DisplayNameRulerDimensionsColor {
            get {
                return ResourceManager.GetString("DisplayNameRulerDimensionsColor", resourceCulture);
            }
        }
        
        internal static string DisplayNameSectionedMeshFaceColor {
            get {
                return ResourceManager.GetString("DisplayNameSectionedMeshFaceColor", resourceCulture);
            }
        }
        
        internal static string DisplayNameSpinStyle {
            get {
                return ResourceManager.GetString("DisplayNameSpinStyle", resourceCulture);
            }
        }
        
        internal static string DisplayNameStandardHoleColor {
            get {
                return ResourceManager.GetString("DisplayNameStandardHoleColor", resourceCulture);
            }
        }
        
        internal static string DisplayNameZoomInDirection {
            get {
                return ResourceManager.GetString("DisplayNameZoomInDirection", resourceCulture);
            }
        }
        
        internal static string DisplayNameZoomInWheelDirection {
            get {
                return ResourceManager.GetString("DisplayNameZoomInWheelDirection", resourceCulture);
            }
        }
        
        internal static string DisplayNameZoomStyle {
            get {
                return ResourceManager.GetString("DisplayNameZoomStyle", resourceCulture);
            }
        }
        
        internal static string DisplayNotSharedMultipleEdgeColor {
            get {
                return ResourceManager.GetString("DisplayNotSharedMultipleEdgeColor", resourceCulture);
            }
        }
        
        internal static string DisplayRibbon {
            get {
                return ResourceManager.GetString("DisplayRibbon", resourceCulture);
            }
        }
        
        internal static string DisplaySharedFaceColor {
            get {
                return ResourceManager.GetString("DisplaySharedFaceColor", resourceCulture);
            }
        }
        
        internal static string DisplayShareTopoFreeBeamCurves {
            get {
                return ResourceManager.GetString("DisplayShareTopoFreeBeamCurves", resourceCulture);
            }
        }
        
        internal static string DisplayShareTopoOnePointBeamCurve {
            get {
                return ResourceManager.GetString("DisplayShareTopoOnePointBeamCurve", resourceCulture);
            }
        }
        
        internal static string DisplayShareTopoTwoPointBeamCurve {
            get {
                return ResourceManager.GetString("DisplayShareTopoTwoPointBeamCurve", resourceCulture);
            }
        }
        
        internal static string DisplayTripleSharedEdgeColor {
            get {
                return ResourceManager.GetString("DisplayTripleSharedEdgeColor", resourceCulture);
            }
        }
        
        internal static string Distance {
            get {
                return ResourceManager.GetString("Distance", resourceCulture);
            }
        }
        
        internal static string DistanceColumnLabel {
            get {
                return ResourceManager.GetString("DistanceColumnLabel", resourceCulture);
            }
        }
        
        internal static string DockingBarAppearanceTitle {
            get {
                return ResourceManager.GetString("DockingBarAppearanceTitle", resourceCulture);
            }
        }
        
        internal static string DockingBarBoundaryConditionsTitle {
            get {
                return ResourceManager.GetString("DockingBarBoundaryConditionsTitle", resourceCulture);
            }
        }
        
        internal static string DockingBarCameraOptionsTitle {
            get {
                return ResourceManager.GetString("DockingBarCameraOptionsTitle", resourceCulture);
            }
        }
        
        internal static string DockingBarConnectChatTitle {
            get {
                return ResourceManager.GetString("DockingBarConnectChatTitle", resourceCulture);
            }
        }
        
        internal static string DockingBarConnectTitle {
            get {
                return ResourceManager.GetString("DockingBarConnectTitle", resourceCulture);
            }
        }
        
        internal static string DockingBarLayerTitle {
            get {
                return ResourceManager.GetString("DockingBarLayerTitle", resourceCulture);
            }
        }
        
        internal static string DockingBarNamedGroupTitle {
            get {
                return ResourceManager.GetString("DockingBarNamedGroupTitle", resourceCulture);
            }
        }
        
        internal static string DockingBarNamedViewsTitle {
            get {
                return ResourceManager.GetString("DockingBarNamedViewsTitle", resourceCulture);
            }
        }
        
        internal static string DockingBarOptionsTitle {
            get {
                return ResourceManager.GetString("DockingBarOptionsTitle", resourceCulture);
            }
        }
        
        internal static string DockingBarPropertiesTitle {
            get {
                return ResourceManager.GetString("DockingBarPropertiesTitle", resourceCulture);
            }
        }
        
        internal static string DockingBarSelectionTitle {
            get {
                return ResourceManager.GetString("DockingBarSelectionTitle", resourceCulture);
            }
        }
        
        internal static string DockingBarStructureViewTitle {
            get {
                return ResourceManager.GetString("DockingBarStructureViewTitle", resourceCulture);
            }
        }
        
        internal static string DockingBarToolOptionsTitle {
            get {
                return ResourceManager.GetString("DockingBarToolOptionsTitle", resourceCulture);
            }
        }
        
        internal static string DocumentCategory {
            get {
                return ResourceManager.GetString("DocumentCategory", resourceCulture);
            }
        }
        
        internal static string DocumentFileFilterName {
            get {
                return ResourceManager.GetString("DocumentFileFilterName", resourceCulture);
            }
        }
        
        internal static string DoNotApplyOnUnitBasis {
            get {
                return ResourceManager.GetString("DoNotApplyOnUnitBasis", resourceCulture);
            }
        }
        
        internal static string DotNetBar_Barsys_autohide_tooltip {
            get {
                return ResourceManager.GetString("DotNetBar_Barsys_autohide_tooltip", resourceCulture);
            }
        }
        
        internal static string DotNetBar_Barsys_close_tooltip {
            get {
                return ResourceManager.GetString("DotNetBar_Barsys_close_tooltip", resourceCulture);
            }
        }
        
        internal static string DotNetBar_Barsys_customize_tooltip {
            get {
                return ResourceManager.GetString("DotNetBar_Barsys_customize_tooltip", resourceCulture);
            }
        }
        
        internal static string DotNetBar_Colorpicker_colorModelLabel {
            get {
                return ResourceManager.GetString("DotNetBar_Colorpicker_colorModelLabel", resourceCulture);
            }
        }
        
        internal static string DotNetBar_Colorpicker_morecolors {
            get {
                return ResourceManager.GetString("DotNetBar_Colorpicker_morecolors", resourceCulture);
            }
        }
        
        internal static string DotNetBar_Colorpicker_rgbLabel {
            get {
                return ResourceManager.GetString("DotNetBar_Colorpicker_rgbLabel", resourceCulture);
            }
        }
        
        internal static string DotNetBar_Colorpicker_standardcolorslabel {
            get {
                return ResourceManager.GetString("DotNetBar_Colorpicker_standardcolorslabel", resourceCulture);
            }
        }
        
        internal static string DotNetBar_Colorpicker_themecolorslabel {
            get {
                return ResourceManager.GetString("DotNetBar_Colorpicker_themecolorslabel", resourceCulture);
            }
        }
        
        internal static string DotNetBar_Colorpickerdialog_bluelabel {
            get {
                return ResourceManager.GetString("DotNetBar_Colorpickerdialog_bluelabel", resourceCulture);
            }
        }
        
        internal static string DotNetBar_Colorpickerdialog_cancelbutton {
            get {
                return ResourceManager.GetString("DotNetBar_Colorpickerdialog_cancelbutton", resourceCulture);
            }
        }
        
        internal static string DotNetBar_Colorpickerdialog_caption {
            get {
                return ResourceManager.GetString("DotNetBar_Colorpickerdialog_caption", resourceCulture);
            }
        }
        
        internal static string DotNetBar_Colorpickerdialog_currentcolorlabel {
            get {
                return ResourceManager.GetString("DotNetBar_Colorpickerdialog_currentcolorlabel", resourceCulture);
            }
        }
        
        internal static string DotNetBar_Colorpickerdialog_customcolorslabel {
            get {
                return ResourceManager.GetString("DotNetBar_Colorpickerdialog_customcolorslabel", resourceCulture);
            }
        }
        
        internal static string DotNetBar_Colorpickerdialog_greenlabel {
            get {
                return ResourceManager.GetString("DotNetBar_Colorpickerdialog_greenlabel", resourceCulture);
            }
        }
        
        internal static string DotNetBar_Colorpickerdialog_newcolorlabel {
            get {
                return ResourceManager.GetString("DotNetBar_Colorpickerdialog_newcolorlabel", resourceCulture);
            }
        }
        
        internal static string DotNetBar_Colorpickerdialog_okbutton {
            get {
                return ResourceManager.GetString("DotNetBar_Colorpickerdialog_okbutton", resourceCulture);
            }
        }
        
        internal static string DotNetBar_colorpickerdialog_redlabel {
            get {
                return ResourceManager.GetString("DotNetBar_colorpickerdialog_redlabel", resourceCulture);
            }
        }
        
        internal static string DotNetBar_Colorpickerdialog_standardcolorslabel {
            get {
                return ResourceManager.GetString("DotNetBar_Colorpickerdialog_standardcolorslabel", resourceCulture);
            }
        }
        
        internal static string DotNetBar_Colorpickerdialog_tabcustom {
            get {
                return ResourceManager.GetString("DotNetBar_Colorpickerdialog_tabcustom", resourceCulture);
            }
        }
        
        internal static string DotNetBar_Colorpickerdialog_tabstandard {
            get {
                return ResourceManager.GetString("DotNetBar_Colorpickerdialog_tabstandard", resourceCulture);
            }
        }
        
        internal static string DoubleOffsetGapSizeHint {
            get {
                return ResourceManager.GetString("DoubleOffsetGapSizeHint", resourceCulture);
            }
        }
        
        internal static string DoubleOffsetGapSizeText {
            get {
                return ResourceManager.GetString("DoubleOffsetGapSizeText", resourceCulture);
            }
        }
        
        internal static string DoubleOffsetToolHint {
            get {
                return ResourceManager.GetString("DoubleOffsetToolHint", resourceCulture);
            }
        }
        
        internal static string DoubleOffsetToolText {
            get {
                return ResourceManager.GetString("DoubleOffsetToolText", resourceCulture);
            }
        }
        
        internal static string DoYouWantToSaveYourSnapshots {
            get {
                return ResourceManager.GetString("DoYouWantToSaveYourSnapshots", resourceCulture);
            }
        }
        
        internal static string DraftAngle {
            get {
                return ResourceManager.GetString("DraftAngle", resourceCulture);
            }
        }
        
        internal static string DragCenterLineExtension {
            get {
                return ResourceManager.GetString("DragCenterLineExtension", resourceCulture);
            }
        }
        
        internal static string DragCrossSectionFeature {
            get {
                return ResourceManager.GetString("DragCrossSectionFeature", resourceCulture);
            }
        }
        
        internal static string DragDatumTargetLineEndPoint {
            get {
                return ResourceManager.GetString("DragDatumTargetLineEndPoint", resourceCulture);
            }
        }
        
        internal static string DragDetailViewBoundaryCurve {
            get {
                return ResourceManager.GetString("DragDetailViewBoundaryCurve", resourceCulture);
            }
        }
        
        internal static string DragDetailViewBoundaryText {
            get {
                return ResourceManager.GetString("DragDetailViewBoundaryText", resourceCulture);
            }
        }
        
        internal static string DragDimensionCurve {
            get {
                return ResourceManager.GetString("DragDimensionCurve", resourceCulture);
            }
        }
        
        internal static string DragDimensionExtensionJogPoint {
            get {
                return ResourceManager.GetString("DragDimensionExtensionJogPoint", resourceCulture);
            }
        }
        
        internal static string DragDimensionExtensionSegment {
            get {
                return ResourceManager.GetString("DragDimensionExtensionSegment", resourceCulture);
            }
        }
        
        internal static string DragDimensionShoulder {
            get {
                return ResourceManager.GetString("DragDimensionShoulder", resourceCulture);
            }
        }
        
        internal static string DragDimensionText {
            get {
                return ResourceManager.GetString("DragDimensionText", resourceCulture);
            }
        }
        
        internal static string DragLeaderAttachment {
            get {
                return ResourceManager.GetString("DragLeaderAttachment", resourceCulture);
            }
        }
        
        internal static string DragVirtualSharpExtensionPoint {
            get {
                return ResourceManager.GetString("DragVirtualSharpExtensionPoint", resourceCulture);
            }
        }
        
        internal static string DrawArc {
            get {
                return ResourceManager.GetString("DrawArc", resourceCulture);
            }
        }
        
        internal static string DrawFromCenter {
            get {
                return ResourceManager.GetString("DrawFromCenter", resourceCulture);
            }
        }
        
        internal static string DrawingHiddenEdges {
            get {
                return ResourceManager.GetString("DrawingHiddenEdges", resourceCulture);
            }
        }
        
        internal static string DrawingModelSelectionToolOptionsGroup {
            get {
                return ResourceManager.GetString("DrawingModelSelectionToolOptionsGroup", resourceCulture);
            }
        }
        
        internal static string DrawingPartCategory {
            get {
                return ResourceManager.GetString("DrawingPartCategory", resourceCulture);
            }
        }
        
        internal static string DrawingView {
            get {
                return ResourceManager.GetString("DrawingView", resourceCulture);
            }
        }
        
        internal static string DrawingViewIndependent {
            get {
                return ResourceManager.GetString("DrawingViewIndependent", resourceCulture);
            }
        }
        
        internal static string DrawingViewLinkedToSheet {
            get {
                return ResourceManager.GetString("DrawingViewLinkedToSheet", resourceCulture);
            }
        }
        
        internal static string DrawingVisibleEdges {
            get {
                return ResourceManager.GetString("DrawingVisibleEdges", resourceCulture);
            }
        }
        
        internal static string DSMDetailRibbon {
            get {
                return ResourceManager.GetString("DSMDetailRibbon", resourceCulture);
            }
        }
        
        internal static string DsmLicenseTypeDrawing {
            get {
                return ResourceManager.GetString("DsmLicenseTypeDrawing", resourceCulture);
            }
        }
        
        internal static string DsmLicenseTypeExchange {
            get {
                return ResourceManager.GetString("DsmLicenseTypeExchange", resourceCulture);
            }
        }
        
        internal static string DsmLicenseTypePremium {
            get {
                return ResourceManager.GetString("DsmLicenseTypePremium", resourceCulture);
            }
        }
        
        internal static string DsmRegistrationError {
            get {
                return ResourceManager.GetString("DsmRegistrationError", resourceCulture);
            }
        }
        
        internal static string DSMUpgradeDisallowed {
            get {
                return ResourceManager.GetString("DSMUpgradeDisallowed", resourceCulture);
            }
        }
        
        internal static string DuplicateDrawingSheetCommandName {
            get {
                return ResourceManager.GetString("DuplicateDrawingSheetCommandName", resourceCulture);
            }
        }

        internal static string DynamicLicensesExhausted {
            get {
                return ResourceManager.GetString("DynamicLicensesExhausted", resourceCulture);
            }
        }

        internal static string Edge {
            get {
                return ResourceManager.GetString("Edge", resourceCulture);
            }
        }

        internal static string EdgeDihedralMinGroup {
            get {
                return ResourceManager.GetString("EdgeDihedralMinGroup", resourceCulture);
            }
        }

        internal static string Edges {
            get {
                return ResourceManager.GetString("Edges", resourceCulture);
            }
        }

        internal static string Edit {
            get {
                return ResourceManager.GetString("Edit", resourceCulture);
            }
        }

        internal static string EditBeamProfileCommandName {
            get {
                return ResourceManager.GetString("EditBeamProfileCommandName", resourceCulture);
            }
        }

        internal static string EditBoundaryCondition {
            get {
                return ResourceManager.GetString("EditBoundaryCondition", resourceCulture);
            }
        }

        internal static string EditFlaggedGroupCommandName {
            get {
                return ResourceManager.GetString("EditFlaggedGroupCommandName", resourceCulture);
            }
        }

        internal static string EditHyperlink {
            get {
                return ResourceManager.GetString("EditHyperlink", resourceCulture);
            }
        }

        internal static string EditHyperlinkCommandName {
            get {
                return ResourceManager.GetString("EditHyperlinkCommandName", resourceCulture);
            }
        }

        internal static string EditLoadCaseBcValueInvalid {
            get {
                return ResourceManager.GetString("EditLoadCaseBcValueInvalid", resourceCulture);
            }
        }

        internal static string EditLoadCasesCommandName {
            get {
                return ResourceManager.GetString("EditLoadCasesCommandName", resourceCulture);
            }
        }

        internal static string EditLoadCasesItemLabel {
            get {
                return ResourceManager.GetString("EditLoadCasesItemLabel", resourceCulture);
            }
        }

        internal static string EditLockedFlagGroupCheckValueMsg {
            get {
                return ResourceManager.GetString("EditLockedFlagGroupCheckValueMsg", resourceCulture);
            }
        }
        
        internal static string EditMidSurfaceDrivingDimCommandName {
            get {
                return ResourceManager.GetString("EditMidSurfaceDrivingDimCommandName", resourceCulture);
            }
        }
        
        internal static string EditParameter {
            get {
                return ResourceManager.GetString("EditParameter", resourceCulture);
            }
        }
        
        internal static string EditRemoteFoceOriginProperty {
            get {
                return ResourceManager.GetString("EditRemoteFoceOriginProperty", resourceCulture);
            }
        }
        
        internal static string EditSelection {
            get {
                return ResourceManager.GetString("EditSelection", resourceCulture);
            }
        }
        
        internal static string EditSketch {
            get {
                return ResourceManager.GetString("EditSketch", resourceCulture);
            }
        }
        
        internal static string EditXEquationFormTitle {
            get {
                return ResourceManager.GetString("EditXEquationFormTitle", resourceCulture);
            }
        }
        
        internal static string EditYEquationFormTitle {
            get {
                return ResourceManager.GetString("EditYEquationFormTitle", resourceCulture);
            }
        }
        
        internal static string EditZEquationFormTitle {
            get {
                return ResourceManager.GetString("EditZEquationFormTitle", resourceCulture);
            }
        }
        
        internal static string ElectricalConditionsGroup {
            get {
                return ResourceManager.GetString("ElectricalConditionsGroup", resourceCulture);
            }
        }
        
        internal static string ElectricCurrentValueInfoName {
            get {
                return ResourceManager.GetString("ElectricCurrentValueInfoName", resourceCulture);
            }
        }
        
        internal static string ElectricPotentialValueInfoName {
            get {
                return ResourceManager.GetString("ElectricPotentialValueInfoName", resourceCulture);
            }
        }
        
        internal static string ElementGrowthHeightHint {
            get {
                return ResourceManager.GetString("ElementGrowthHeightHint", resourceCulture);
            }
        }
        
        internal static string ElementGrowthRateHint {
            get {
                return ResourceManager.GetString("ElementGrowthRateHint", resourceCulture);
            }
        }
        
        internal static string ElementOrderHint {
            get {
                return ResourceManager.GetString("ElementOrderHint", resourceCulture);
            }
        }
        
        internal static string ElementOrderLabel {
            get {
                return ResourceManager.GetString("ElementOrderLabel", resourceCulture);
            }
        }
        
        internal static string ElementShapeHint {
            get {
                return ResourceManager.GetString("ElementShapeHint", resourceCulture);
            }
        }
        
        internal static string ElementShapeLabel {
            get {
                return ResourceManager.GetString("ElementShapeLabel", resourceCulture);
            }
        }
        
        internal static string ElementSizeConflictHint {
            get {
                return ResourceManager.GetString("ElementSizeConflictHint", resourceCulture);
            }
        }
        
        internal static string ElementSizeHint {
            get {
                return ResourceManager.GetString("ElementSizeHint", resourceCulture);
            }
        }
        
        internal static string ElementSizeOverriddenHint {
            get {
                return ResourceManager.GetString("ElementSizeOverriddenHint", resourceCulture);
            }
        }
        
        internal static string EmbeddedFileButtonLabel {
            get {
                return ResourceManager.GetString("EmbeddedFileButtonLabel", resourceCulture);
            }
        }
        
        internal static string EmbeddedReturnToAimBeaconHint {
            get {
                return ResourceManager.GetString("EmbeddedReturnToAimBeaconHint", resourceCulture);
            }
        }
        
        internal static string EmbeddedReturnToAimBeaconText {
            get {
                return ResourceManager.GetString("EmbeddedReturnToAimBeaconText", resourceCulture);
            }
        }
        
        internal static string EmbeddedReturnToAimModelMenuHint {
            get {
                return ResourceManager.GetString("EmbeddedReturnToAimModelMenuHint", resourceCulture);
            }
        }
        
        internal static string EmbeddedReturnToAimModelMenuText {
            get {
                return ResourceManager.GetString("EmbeddedReturnToAimModelMenuText", resourceCulture);
            }
        }
        
        internal static string EmbeddedReturnToAimOnscreenButtonHint {
            get {
                return ResourceManager.GetString("EmbeddedReturnToAimOnscreenButtonHint", resourceCulture);
            }
        }
        
        internal static string EmbeddedReturnToAimOnscreenButtonText {
            get {
                return ResourceManager.GetString("EmbeddedReturnToAimOnscreenButtonText", resourceCulture);
            }
        }
        
        internal static string EmbeddedReturnToAimPopupHint {
            get {
                return ResourceManager.GetString("EmbeddedReturnToAimPopupHint", resourceCulture);
            }
        }
        
        internal static string EmbeddedReturnToAimPopupText {
            get {
                return ResourceManager.GetString("EmbeddedReturnToAimPopupText", resourceCulture);
            }
        }
        
        internal static string Empty {
            get {
                return ResourceManager.GetString("Empty", resourceCulture);
            }
        }
        
        internal static string EnclosureParameterWarning {
            get {
                return ResourceManager.GetString("EnclosureParameterWarning", resourceCulture);
            }
        }
        
        internal static string EnclosureToolCreateOptionsGroup1 {
            get {
                return ResourceManager.GetString("EnclosureToolCreateOptionsGroup1", resourceCulture);
            }
        }
        
        internal static string EnclosureToolOptionsTitle {
            get {
                return ResourceManager.GetString("EnclosureToolOptionsTitle", resourceCulture);
            }
        }
        
        internal static string EndOfRedoSequenceCaption {
            get {
                return ResourceManager.GetString("EndOfRedoSequenceCaption", resourceCulture);
            }
        }
        
        internal static string EndOfRedoSequenceMessage {
            get {
                return ResourceManager.GetString("EndOfRedoSequenceMessage", resourceCulture);
            }
        }
        
        internal static string EndOfUndoSequenceCaption {
            get {
                return ResourceManager.GetString("EndOfUndoSequenceCaption", resourceCulture);
            }
        }
        
        internal static string EndOfUndoSequenceMessage {
            get {
                return ResourceManager.GetString("EndOfUndoSequenceMessage", resourceCulture);
            }
        }
        
        internal static string EnforceTailCommand {
            get {
                return ResourceManager.GetString("EnforceTailCommand", resourceCulture);
            }
        }
        
        internal static string Enhanced {
            get {
                return ResourceManager.GetString("Enhanced", resourceCulture);
            }
        }
        
        internal static string EnhancedShaded {
            get {
                return ResourceManager.GetString("EnhancedShaded", resourceCulture);
            }
        }
        
        internal static string EnvironmentAutomatic {
            get {
                return ResourceManager.GetString("EnvironmentAutomatic", resourceCulture);
            }
        }
        
        internal static string EnvironmentDeafult {
            get {
                return ResourceManager.GetString("EnvironmentDeafult", resourceCulture);
            }
        }
        
        internal static string EquationSavedSuccessMessage {
            get {
                return ResourceManager.GetString("EquationSavedSuccessMessage", resourceCulture);
            }
        }
        
        internal static string EquationToolDisplayOptionsGroupHeader {
            get {
                return ResourceManager.GetString("EquationToolDisplayOptionsGroupHeader", resourceCulture);
            }
        }
        
        internal static string EquationToolOptionsCurveTypeLabel {
            get {
                return ResourceManager.GetString("EquationToolOptionsCurveTypeLabel", resourceCulture);
            }
        }
        
        internal static string EquationToolOptionsHeader {
            get {
                return ResourceManager.GetString("EquationToolOptionsHeader", resourceCulture);
            }
        }
        
        internal static string EquationToolOptionsIntervalEndLabel {
            get {
                return ResourceManager.GetString("EquationToolOptionsIntervalEndLabel", resourceCulture);
            }
        }
        
        internal static string EquationToolOptionsIntervalLabel {
            get {
                return ResourceManager.GetString("EquationToolOptionsIntervalLabel", resourceCulture);
            }
        }
        
        internal static string EquationToolOptionsIntervalStartLabel {
            get {
                return ResourceManager.GetString("EquationToolOptionsIntervalStartLabel", resourceCulture);
            }
        }
        
        internal static string EquationToolOptionsParametersLabel {
            get {
                return ResourceManager.GetString("EquationToolOptionsParametersLabel", resourceCulture);
            }
        }
        
        internal static string EquationToolOptionsScaleLabel {
            get {
                return ResourceManager.GetString("EquationToolOptionsScaleLabel", resourceCulture);
            }
        }
        
        internal static string EquationToolOptionsSurfaceTypeLabel {
            get {
                return ResourceManager.GetString("EquationToolOptionsSurfaceTypeLabel", resourceCulture);
            }
        }
        
        internal static string EquationToolOptionsTypeGroupHeader {
            get {
                return ResourceManager.GetString("EquationToolOptionsTypeGroupHeader", resourceCulture);
            }
        }
        
        internal static string EquationToolURangeEndLabel {
            get {
                return ResourceManager.GetString("EquationToolURangeEndLabel", resourceCulture);
            }
        }
        
        internal static string EquationToolURangeLabel {
            get {
                return ResourceManager.GetString("EquationToolURangeLabel", resourceCulture);
            }
        }
        
        internal static string EquationToolURangeStartLabel {
            get {
                return ResourceManager.GetString("EquationToolURangeStartLabel", resourceCulture);
            }
        }
        
        internal static string EquationToolVRangeEndLabel {
            get {
                return ResourceManager.GetString("EquationToolVRangeEndLabel", resourceCulture);
            }
        }
        
        internal static string EquationToolVRangeLabel {
            get {
                return ResourceManager.GetString("EquationToolVRangeLabel", resourceCulture);
            }
        }
        
        internal static string EquationToolVRangeStartLabel {
            get {
                return ResourceManager.GetString("EquationToolVRangeStartLabel", resourceCulture);
            }
        }
        
        internal static string Error {
            get {
                return ResourceManager.GetString("Error", resourceCulture);
            }
        }
        
        internal static string ErrorGeometryRibbon {
            get {
                return ResourceManager.GetString("ErrorGeometryRibbon", resourceCulture);
            }
        }
        
        internal static string ErrorGridFormSettingMinorsInMajor {
            get {
                return ResourceManager.GetString("ErrorGridFormSettingMinorsInMajor", resourceCulture);
            }
        }
        
        internal static string ErrorImportingConfig {
            get {
                return ResourceManager.GetString("ErrorImportingConfig", resourceCulture);
            }
        }
        
        internal static string ErrorLoadingUserConfig {
            get {
                return ResourceManager.GetString("ErrorLoadingUserConfig", resourceCulture);
            }
        }
        
        internal static string ErrorMeshIsNonManifold {
            get {
                return ResourceManager.GetString("ErrorMeshIsNonManifold", resourceCulture);
            }
        }
        
        internal static string ErrorMetaDataDisco {
            get {
                return ResourceManager.GetString("ErrorMetaDataDisco", resourceCulture);
            }
        }
        
        internal static string ErrorMetaDataSC {
            get {
                return ResourceManager.GetString("ErrorMetaDataSC", resourceCulture);
            }
        }
        
        internal static string ErrorPlaneWasNotGenerated {
            get {
                return ResourceManager.GetString("ErrorPlaneWasNotGenerated", resourceCulture);
            }
        }
        
        internal static string ErrorReadingBeamProfile {
            get {
                return ResourceManager.GetString("ErrorReadingBeamProfile", resourceCulture);
            }
        }
        
        internal static string ErrorSettingGridSize {
            get {
                return ResourceManager.GetString("ErrorSettingGridSize", resourceCulture);
            }
        }
        
        internal static string ErrorSettingOffsetValue {
            get {
                return ResourceManager.GetString("ErrorSettingOffsetValue", resourceCulture);
            }
        }
        
        internal static string ErrorSettingPropertyValue {
            get {
                return ResourceManager.GetString("ErrorSettingPropertyValue", resourceCulture);
            }
        }
        
        internal static string ErrorWritingBitmapCaptureOfView {
            get {
                return ResourceManager.GetString("ErrorWritingBitmapCaptureOfView", resourceCulture);
            }
        }
    }
}
