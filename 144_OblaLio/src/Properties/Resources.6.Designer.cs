namespace OblaLio.Properties {
    internal partial class Resources {
        
        internal static string DescriptionDesignBackGroundColorColor {
            get {
                return ResourceManager.GetString("DescriptionDesignBackGroundColorColor", resourceCulture);
            }
        }
        
        internal static string DescriptionDesignBackGroundEnvironment {
            get {
                return ResourceManager.GetString("DescriptionDesignBackGroundEnvironment", resourceCulture);
            }
        }
        
        internal static string DescriptionDesignDefeaturedMeshEdgeColor {
            get {
                return ResourceManager.GetString("DescriptionDesignDefeaturedMeshEdgeColor", resourceCulture);
            }
        }
        
        internal static string DescriptionDesignDefeaturedMeshFaceColor {
            get {
                return ResourceManager.GetString("DescriptionDesignDefeaturedMeshFaceColor", resourceCulture);
            }
        }
        
        internal static string DescriptionDesignFacetedMesh {
            get {
                return ResourceManager.GetString("DescriptionDesignFacetedMesh", resourceCulture);
            }
        }
        
        internal static string DescriptionDesignFailedMeshEdgeColor {
            get {
                return ResourceManager.GetString("DescriptionDesignFailedMeshEdgeColor", resourceCulture);
            }
        }
        
        internal static string DescriptionDesignFailedMeshFaceColor {
            get {
                return ResourceManager.GetString("DescriptionDesignFailedMeshFaceColor", resourceCulture);
            }
        }
        
        internal static string DescriptionDesignGoodMeshEdgeColor {
            get {
                return ResourceManager.GetString("DescriptionDesignGoodMeshEdgeColor", resourceCulture);
            }
        }
        
        internal static string DescriptionDesignGoodMeshFaceColor {
            get {
                return ResourceManager.GetString("DescriptionDesignGoodMeshFaceColor", resourceCulture);
            }
        }
        
        internal static string DescriptionDesignGradientColor1 {
            get {
                return ResourceManager.GetString("DescriptionDesignGradientColor1", resourceCulture);
            }
        }
        
        internal static string DescriptionDesignGradientColor2 {
            get {
                return ResourceManager.GetString("DescriptionDesignGradientColor2", resourceCulture);
            }
        }
        
        internal static string DescriptionDesignGridColor {
            get {
                return ResourceManager.GetString("DescriptionDesignGridColor", resourceCulture);
            }
        }
        
        internal static string DescriptionDesignGridColorColor {
            get {
                return ResourceManager.GetString("DescriptionDesignGridColorColor", resourceCulture);
            }
        }
        
        internal static string DescriptionDesignGridColorRoundelAxisColor {
            get {
                return ResourceManager.GetString("DescriptionDesignGridColorRoundelAxisColor", resourceCulture);
            }
        }
        
        internal static string DescriptionDesignGridColorXAxisColor {
            get {
                return ResourceManager.GetString("DescriptionDesignGridColorXAxisColor", resourceCulture);
            }
        }
        
        internal static string DescriptionDesignGridColorYAxisColor {
            get {
                return ResourceManager.GetString("DescriptionDesignGridColorYAxisColor", resourceCulture);
            }
        }
        
        internal static string DescriptionDesignModifiedMeshEdgeColor {
            get {
                return ResourceManager.GetString("DescriptionDesignModifiedMeshEdgeColor", resourceCulture);
            }
        }
        
        internal static string DescriptionDesignModifiedMeshFaceColor {
            get {
                return ResourceManager.GetString("DescriptionDesignModifiedMeshFaceColor", resourceCulture);
            }
        }
        
        internal static string DescriptionDesignSectionedMeshFaceColor {
            get {
                return ResourceManager.GetString("DescriptionDesignSectionedMeshFaceColor", resourceCulture);
            }
        }
        
        internal static string DescriptionDrawing {
            get {
                return ResourceManager.GetString("DescriptionDrawing", resourceCulture);
            }
        }
        
        internal static string DescriptionDrawingBackGroundColor {
            get {
                return ResourceManager.GetString("DescriptionDrawingBackGroundColor", resourceCulture);
            }
        }
        
        internal static string DescriptionDrawingBackGroundColorAdjustColors {
            get {
                return ResourceManager.GetString("DescriptionDrawingBackGroundColorAdjustColors", resourceCulture);
            }
        }
        
        internal static string DescriptionDrawingBackGroundColorColor {
            get {
                return ResourceManager.GetString("DescriptionDrawingBackGroundColorColor", resourceCulture);
            }
        }
        
        internal static string DescriptionDrawingGridColor {
            get {
                return ResourceManager.GetString("DescriptionDrawingGridColor", resourceCulture);
            }
        }
        
        internal static string DescriptionDrawingGridColorColor {
            get {
                return ResourceManager.GetString("DescriptionDrawingGridColorColor", resourceCulture);
            }
        }
        
        internal static string DescriptionDrawingGridColorRoundelAxisColor {
            get {
                return ResourceManager.GetString("DescriptionDrawingGridColorRoundelAxisColor", resourceCulture);
            }
        }
        
        internal static string DescriptionDrawingGridColorXAxisColor {
            get {
                return ResourceManager.GetString("DescriptionDrawingGridColorXAxisColor", resourceCulture);
            }
        }
        
        internal static string DescriptionDrawingGridColorYAxisColor {
            get {
                return ResourceManager.GetString("DescriptionDrawingGridColorYAxisColor", resourceCulture);
            }
        }
        
        internal static string DescriptionFacePrimaryHighlightColor {
            get {
                return ResourceManager.GetString("DescriptionFacePrimaryHighlightColor", resourceCulture);
            }
        }
        
        internal static string DescriptionFacePrimaryHighlightSelectColor {
            get {
                return ResourceManager.GetString("DescriptionFacePrimaryHighlightSelectColor", resourceCulture);
            }
        }
        
        internal static string DescriptionFacePrimarySelectColor {
            get {
                return ResourceManager.GetString("DescriptionFacePrimarySelectColor", resourceCulture);
            }
        }
        
        internal static string DescriptionFaceSecondaryHighlightColor {
            get {
                return ResourceManager.GetString("DescriptionFaceSecondaryHighlightColor", resourceCulture);
            }
        }
        
        internal static string DescriptionFaceSecondaryHighlightSelectColor {
            get {
                return ResourceManager.GetString("DescriptionFaceSecondaryHighlightSelectColor", resourceCulture);
            }
        }
        
        internal static string DescriptionFaceSecondarySelectColor {
            get {
                return ResourceManager.GetString("DescriptionFaceSecondarySelectColor", resourceCulture);
            }
        }
        
        internal static string DescriptionFirstLayerColor {
            get {
                return ResourceManager.GetString("DescriptionFirstLayerColor", resourceCulture);
            }
        }
        
        internal static string DescriptionGradient {
            get {
                return ResourceManager.GetString("DescriptionGradient", resourceCulture);
            }
        }
        
        internal static string DescriptionGridColor {
            get {
                return ResourceManager.GetString("DescriptionGridColor", resourceCulture);
            }
        }
        
        internal static string DescriptionHighlight {
            get {
                return ResourceManager.GetString("DescriptionHighlight", resourceCulture);
            }
        }
        
        internal static string DescriptionLighting {
            get {
                return ResourceManager.GetString("DescriptionLighting", resourceCulture);
            }
        }
        
        internal static string DescriptionMeshBackFace {
            get {
                return ResourceManager.GetString("DescriptionMeshBackFace", resourceCulture);
            }
        }
        
        internal static string DescriptionMeshBackFaceColor {
            get {
                return ResourceManager.GetString("DescriptionMeshBackFaceColor", resourceCulture);
            }
        }
        
        internal static string DescriptionMeshHighlight {
            get {
                return ResourceManager.GetString("DescriptionMeshHighlight", resourceCulture);
            }
        }
        
        internal static string DescriptionMeshPrimaryHighlightColor {
            get {
                return ResourceManager.GetString("DescriptionMeshPrimaryHighlightColor", resourceCulture);
            }
        }
        
        internal static string DescriptionMeshPrimaryHighlightSelectColor {
            get {
                return ResourceManager.GetString("DescriptionMeshPrimaryHighlightSelectColor", resourceCulture);
            }
        }
        
        internal static string DescriptionMeshPrimarySelectColor {
            get {
                return ResourceManager.GetString("DescriptionMeshPrimarySelectColor", resourceCulture);
            }
        }
        
        internal static string DescriptionMeshSecondaryHighlightColor {
            get {
                return ResourceManager.GetString("DescriptionMeshSecondaryHighlightColor", resourceCulture);
            }
        }
        
        internal static string DescriptionMeshSecondaryHighlightSelectColor {
            get {
                return ResourceManager.GetString("DescriptionMeshSecondaryHighlightSelectColor", resourceCulture);
            }
        }
        
        internal static string DescriptionMeshSecondarySelectColor {
            get {
                return ResourceManager.GetString("DescriptionMeshSecondarySelectColor", resourceCulture);
            }
        }
        
        internal static string DescriptionNavigationSchema {
            get {
                return ResourceManager.GetString("DescriptionNavigationSchema", resourceCulture);
            }
        }
        
        internal static string DescriptionNotSharedMultipleEdgeColor {
            get {
                return ResourceManager.GetString("DescriptionNotSharedMultipleEdgeColor", resourceCulture);
            }
        }
        
        internal static string DescriptionObjectColors {
            get {
                return ResourceManager.GetString("DescriptionObjectColors", resourceCulture);
            }
        }
        
        internal static string DescriptionPanStyle {
            get {
                return ResourceManager.GetString("DescriptionPanStyle", resourceCulture);
            }
        }
        
        internal static string DescriptionRulerDimensionsColor {
            get {
                return ResourceManager.GetString("DescriptionRulerDimensionsColor", resourceCulture);
            }
        }
        
        internal static string DescriptionShareTopoColors {
            get {
                return ResourceManager.GetString("DescriptionShareTopoColors", resourceCulture);
            }
        }
        
        internal static string DescriptionShareTopoOnePointBeamCurve {
            get {
                return ResourceManager.GetString("DescriptionShareTopoOnePointBeamCurve", resourceCulture);
            }
        }
        
        internal static string DescriptionShareTopoTwoPointBeamCurve {
            get {
                return ResourceManager.GetString("DescriptionShareTopoTwoPointBeamCurve", resourceCulture);
            }
        }
        
        internal static string DescriptionSpinStyle {
            get {
                return ResourceManager.GetString("DescriptionSpinStyle", resourceCulture);
            }
        }
        
        internal static string DescriptionStandardHoleColor {
            get {
                return ResourceManager.GetString("DescriptionStandardHoleColor", resourceCulture);
            }
        }
        
        internal static string DescriptionZoomInDirection {
            get {
                return ResourceManager.GetString("DescriptionZoomInDirection", resourceCulture);
            }
        }
        
        internal static string DescriptionZoomInWheelDirection {
            get {
                return ResourceManager.GetString("DescriptionZoomInWheelDirection", resourceCulture);
            }
        }
        
        internal static string DescriptionZoomStyle {
            get {
                return ResourceManager.GetString("DescriptionZoomStyle", resourceCulture);
            }
        }
        
        internal static string DesignBackgroundColor {
            get {
                return ResourceManager.GetString("DesignBackgroundColor", resourceCulture);
            }
        }
        
        internal static string DesignBackgroundEnvironment {
            get {
                return ResourceManager.GetString("DesignBackgroundEnvironment", resourceCulture);
            }
        }
        
        internal static string DesignBackgroundGradient {
            get {
                return ResourceManager.GetString("DesignBackgroundGradient", resourceCulture);
            }
        }
        
        internal static string DesignPointFormAddParamCommandHint {
            get {
                return ResourceManager.GetString("DesignPointFormAddParamCommandHint", resourceCulture);
            }
        }
        
        internal static string DesignPointFormAddParamCommandText {
            get {
                return ResourceManager.GetString("DesignPointFormAddParamCommandText", resourceCulture);
            }
        }
        
        internal static string DesignPointFormClearCommandHint {
            get {
                return ResourceManager.GetString("DesignPointFormClearCommandHint", resourceCulture);
            }
        }
        
        internal static string DesignPointFormClearCommandText {
            get {
                return ResourceManager.GetString("DesignPointFormClearCommandText", resourceCulture);
            }
        }
        
        internal static string DesignPointFormClearDps {
            get {
                return ResourceManager.GetString("DesignPointFormClearDps", resourceCulture);
            }
        }
        
        internal static string DesignPointFormDeleteParameter {
            get {
                return ResourceManager.GetString("DesignPointFormDeleteParameter", resourceCulture);
            }
        }
        
        internal static string DesignPointFormDpColHeader {
            get {
                return ResourceManager.GetString("DesignPointFormDpColHeader", resourceCulture);
            }
        }
        
        internal static string DesignPointFormDpLabel {
            get {
                return ResourceManager.GetString("DesignPointFormDpLabel", resourceCulture);
            }
        }
        
        internal static string DesignPointFormEditParamCommandHint {
            get {
                return ResourceManager.GetString("DesignPointFormEditParamCommandHint", resourceCulture);
            }
        }
        
        internal static string DesignPointFormEditParamCommandText {
            get {
                return ResourceManager.GetString("DesignPointFormEditParamCommandText", resourceCulture);
            }
        }
        
        internal static string DesignPointFormPauseButtonText {
            get {
                return ResourceManager.GetString("DesignPointFormPauseButtonText", resourceCulture);
            }
        }
        
        internal static string DesignPointFormRemoveParamCommandHint {
            get {
                return ResourceManager.GetString("DesignPointFormRemoveParamCommandHint", resourceCulture);
            }
        }
        
        internal static string DesignPointFormRemoveParamCommandText {
            get {
                return ResourceManager.GetString("DesignPointFormRemoveParamCommandText", resourceCulture);
            }
        }
        
        internal static string DesignPointFormResumeButtonText {
            get {
                return ResourceManager.GetString("DesignPointFormResumeButtonText", resourceCulture);
            }
        }
        
        internal static string DesignPointFormSaveResultsCommandHint {
            get {
                return ResourceManager.GetString("DesignPointFormSaveResultsCommandHint", resourceCulture);
            }
        }
        
        internal static string DesignPointFormSaveResultsCommandText {
            get {
                return ResourceManager.GetString("DesignPointFormSaveResultsCommandText", resourceCulture);
            }
        }
        
        internal static string DesignPointFormSetCombinatoric {
            get {
                return ResourceManager.GetString("DesignPointFormSetCombinatoric", resourceCulture);
            }
        }
        
        internal static string DesignPointFormSetParameterValue {
            get {
                return ResourceManager.GetString("DesignPointFormSetParameterValue", resourceCulture);
            }
        }
        
        internal static string DesignPointFormSetSolverEndTime {
            get {
                return ResourceManager.GetString("DesignPointFormSetSolverEndTime", resourceCulture);
            }
        }
        
        internal static string DesignPointFormShowChartCommandHint {
            get {
                return ResourceManager.GetString("DesignPointFormShowChartCommandHint", resourceCulture);
            }
        }
        
        internal static string DesignPointFormShowChartCommandText {
            get {
                return ResourceManager.GetString("DesignPointFormShowChartCommandText", resourceCulture);
            }
        }
        
        internal static string DesignPointFormSweepComplete {
            get {
                return ResourceManager.GetString("DesignPointFormSweepComplete", resourceCulture);
            }
        }
        
        internal static string DesignPointFormUpdateDps {
            get {
                return ResourceManager.GetString("DesignPointFormUpdateDps", resourceCulture);
            }
        }
        
        internal static string DesignPointsFormClearConfirmation {
            get {
                return ResourceManager.GetString("DesignPointsFormClearConfirmation", resourceCulture);
            }
        }
        
        internal static string DesignRibbon {
            get {
                return ResourceManager.GetString("DesignRibbon", resourceCulture);
            }
        }
        
        internal static string DetachNotesCommandName {
            get {
                return ResourceManager.GetString("DetachNotesCommandName", resourceCulture);
            }
        }
        
        internal static string DetailRibbon {
            get {
                return ResourceManager.GetString("DetailRibbon", resourceCulture);
            }
        }
        
        internal static string DetailSettingsEmptyString {
            get {
                return ResourceManager.GetString("DetailSettingsEmptyString", resourceCulture);
            }
        }
        
        internal static string DetailViewBoundaryRendering_ContinuousThin {
            get {
                return ResourceManager.GetString("DetailViewBoundaryRendering_ContinuousThin", resourceCulture);
            }
        }
        
        internal static string DetailViewBoundaryRendering_PhantomThin {
            get {
                return ResourceManager.GetString("DetailViewBoundaryRendering_PhantomThin", resourceCulture);
            }
        }
        
        internal static string DetailViewBoundaryType {
            get {
                return ResourceManager.GetString("DetailViewBoundaryType", resourceCulture);
            }
        }
        
        internal static string DetailViewClippingEdges {
            get {
                return ResourceManager.GetString("DetailViewClippingEdges", resourceCulture);
            }
        }
        
        internal static string DetailViewCreateDetailViewCommandName {
            get {
                return ResourceManager.GetString("DetailViewCreateDetailViewCommandName", resourceCulture);
            }
        }
        
        internal static string DetailViewCreatePartialViewCommandName {
            get {
                return ResourceManager.GetString("DetailViewCreatePartialViewCommandName", resourceCulture);
            }
        }
        
        internal static string DetailViewNoteBoundaryPlacement_Centered {
            get {
                return ResourceManager.GetString("DetailViewNoteBoundaryPlacement_Centered", resourceCulture);
            }
        }
        
        internal static string DetailViewNoteBoundaryPlacement_Outside {
            get {
                return ResourceManager.GetString("DetailViewNoteBoundaryPlacement_Outside", resourceCulture);
            }
        }
        
        internal static string DetailViewNoteLayout_OneLine {
            get {
                return ResourceManager.GetString("DetailViewNoteLayout_OneLine", resourceCulture);
            }
        }
        
        internal static string DetailViewNoteLayout_TwoLines {
            get {
                return ResourceManager.GetString("DetailViewNoteLayout_TwoLines", resourceCulture);
            }
        }
        
        internal static string DetailViewTextDetail_AllCapital {
            get {
                return ResourceManager.GetString("DetailViewTextDetail_AllCapital", resourceCulture);
            }
        }
        
        internal static string DetailViewTextDetail_Capitalized {
            get {
                return ResourceManager.GetString("DetailViewTextDetail_Capitalized", resourceCulture);
            }
        }
        
        internal static string DetailViewTextScale_AllCapital {
            get {
                return ResourceManager.GetString("DetailViewTextScale_AllCapital", resourceCulture);
            }
        }
        
        internal static string DetailViewTextScale_Capitalized {
            get {
                return ResourceManager.GetString("DetailViewTextScale_Capitalized", resourceCulture);
            }
        }
        
        internal static string DetailViewToolCreationOptionsGroupName {
            get {
                return ResourceManager.GetString("DetailViewToolCreationOptionsGroupName", resourceCulture);
            }
        }
        
        internal static string DetailViewToolFirstCornerPrompt {
            get {
                return ResourceManager.GetString("DetailViewToolFirstCornerPrompt", resourceCulture);
            }
        }
        
        internal static string DetailViewToolOptions {
            get {
                return ResourceManager.GetString("DetailViewToolOptions", resourceCulture);
            }
        }
        
        internal static string DetailViewToolPickCircleCenterPrompt {
            get {
                return ResourceManager.GetString("DetailViewToolPickCircleCenterPrompt", resourceCulture);
            }
        }
        
        internal static string DetailViewToolPickCircleRadiusPrompt {
            get {
                return ResourceManager.GetString("DetailViewToolPickCircleRadiusPrompt", resourceCulture);
            }
        }
        
        internal static string DetailViewToolPickOriginPrompt {
            get {
                return ResourceManager.GetString("DetailViewToolPickOriginPrompt", resourceCulture);
            }
        }
        
        internal static string DetailViewToolPlaceViewPrompt {
            get {
                return ResourceManager.GetString("DetailViewToolPlaceViewPrompt", resourceCulture);
            }
        }
        
        internal static string DetailViewToolScaleOptionGroupItem {
            get {
                return ResourceManager.GetString("DetailViewToolScaleOptionGroupItem", resourceCulture);
            }
        }
        
        internal static string DetailViewToolSecondCornerPrompt {
            get {
                return ResourceManager.GetString("DetailViewToolSecondCornerPrompt", resourceCulture);
            }
        }
        
        internal static string DetailViewToolSketchOptionsGroupName {
            get {
                return ResourceManager.GetString("DetailViewToolSketchOptionsGroupName", resourceCulture);
            }
        }
        
        internal static string DetailViewToolSketchSplinePrompt {
            get {
                return ResourceManager.GetString("DetailViewToolSketchSplinePrompt", resourceCulture);
            }
        }
        
        internal static byte[] DeveloperSignature {
            get {
                object obj = ResourceManager.GetObject("DeveloperSignature", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static string DimensionFirstReferenceOptionsGroup {
            get {
                return ResourceManager.GetString("DimensionFirstReferenceOptionsGroup", resourceCulture);
            }
        }
        
        internal static string DimensionOrientationOptionsGroup {
            get {
                return ResourceManager.GetString("DimensionOrientationOptionsGroup", resourceCulture);
            }
        }
        
        internal static string Dimensions {
            get {
                return ResourceManager.GetString("Dimensions", resourceCulture);
            }
        }
        
        internal static string DimensionSecondReferenceOptionsGroup {
            get {
                return ResourceManager.GetString("DimensionSecondReferenceOptionsGroup", resourceCulture);
            }
        }
        
        internal static string DirectMeshDefeatureSizeWaterMarkDisplayTextAuto {
            get {
                return ResourceManager.GetString("DirectMeshDefeatureSizeWaterMarkDisplayTextAuto", resourceCulture);
            }
        }
        
        internal static string DirectMeshDefeatureSizeWaterMarkDisplayTextOff {
            get {
                return ResourceManager.GetString("DirectMeshDefeatureSizeWaterMarkDisplayTextOff", resourceCulture);
            }
        }
        
        internal static string DirectMeshOptionsPanelGroupConnectivityOptionLabel {
            get {
                return ResourceManager.GetString("DirectMeshOptionsPanelGroupConnectivityOptionLabel", resourceCulture);
            }
        }
        
        internal static string DirectMeshOptionsPanelGroupHeaderText {
            get {
                return ResourceManager.GetString("DirectMeshOptionsPanelGroupHeaderText", resourceCulture);
            }
        }
        
        internal static string DirectMeshOptionsPanelGroupSourceOptionLabel {
            get {
                return ResourceManager.GetString("DirectMeshOptionsPanelGroupSourceOptionLabel", resourceCulture);
            }
        }
        
        internal static string DirectMeshOptionsPanelGroupStateOptionLabel {
            get {
                return ResourceManager.GetString("DirectMeshOptionsPanelGroupStateOptionLabel", resourceCulture);
            }
        }
        
        internal static string DirectMeshRemoveHoleToleranceOptionLabel {
            get {
                return ResourceManager.GetString("DirectMeshRemoveHoleToleranceOptionLabel", resourceCulture);
            }
        }
        
        internal static string DirectMeshRemoveHoleToleranceRadiusOptionLabel {
            get {
                return ResourceManager.GetString("DirectMeshRemoveHoleToleranceRadiusOptionLabel", resourceCulture);
            }
        }
        
        internal static string DirectMeshRemoveHoleToleranceWaterMarkDisplayText {
            get {
                return ResourceManager.GetString("DirectMeshRemoveHoleToleranceWaterMarkDisplayText", resourceCulture);
            }
        }
        
        internal static string DisableBlockingToolHint {
            get {
                return ResourceManager.GetString("DisableBlockingToolHint", resourceCulture);
            }
        }
        
        internal static string Disabled {
            get {
                return ResourceManager.GetString("Disabled", resourceCulture);
            }
        }
        
        internal static string DiscoChamfer {
            get {
                return ResourceManager.GetString("DiscoChamfer", resourceCulture);
            }
        }
        
        internal static string DiscoColor {
            get {
                return ResourceManager.GetString("DiscoColor", resourceCulture);
            }
        }
        
        internal static string DiscoParameterizeButtonHint {
            get {
                return ResourceManager.GetString("DiscoParameterizeButtonHint", resourceCulture);
            }
        }
        
        internal static string DiscoRound {
            get {
                return ResourceManager.GetString("DiscoRound", resourceCulture);
            }
        }
        
        internal static string DiscoTessellation {
            get {
                return ResourceManager.GetString("DiscoTessellation", resourceCulture);
            }
        }
        
        internal static string DiscoTrim {
            get {
                return ResourceManager.GetString("DiscoTrim", resourceCulture);
            }
        }
        
        internal static string DiscoveryWelcomeFeedbackText {
            get {
                return ResourceManager.GetString("DiscoveryWelcomeFeedbackText", resourceCulture);
            }
        }
        
        internal static string DiscoveryWelcomePage1Caption1 {
            get {
                return ResourceManager.GetString("DiscoveryWelcomePage1Caption1", resourceCulture);
            }
        }
        
        internal static string DiscoveryWelcomePage1Caption2 {
            get {
                return ResourceManager.GetString("DiscoveryWelcomePage1Caption2", resourceCulture);
            }
        }
        
        internal static string DiscoveryWelcomePage1Caption3 {
            get {
                return ResourceManager.GetString("DiscoveryWelcomePage1Caption3", resourceCulture);
            }
        }
        
        internal static string DiscoveryWelcomePage1Title {
            get {
                return ResourceManager.GetString("DiscoveryWelcomePage1Title", resourceCulture);
            }
        }
        
        internal static string DiscoveryWelcomePage2Caption {
            get {
                return ResourceManager.GetString("DiscoveryWelcomePage2Caption", resourceCulture);
            }
        }
        
        internal static string DiscoveryWelcomePage2LinkText {
            get {
                return ResourceManager.GetString("DiscoveryWelcomePage2LinkText", resourceCulture);
            }
        }
        
        internal static string DiscoveryWelcomePage2Title {
            get {
                return ResourceManager.GetString("DiscoveryWelcomePage2Title", resourceCulture);
            }
        }
        
        internal static string DiscoveryWelcomePage3Caption {
            get {
                return ResourceManager.GetString("DiscoveryWelcomePage3Caption", resourceCulture);
            }
        }
        
        internal static string DiscoveryWelcomePage3Title {
            get {
                return ResourceManager.GetString("DiscoveryWelcomePage3Title", resourceCulture);
            }
        }
        
        internal static string DiscoveryWelcomePage4Caption {
            get {
                return ResourceManager.GetString("DiscoveryWelcomePage4Caption", resourceCulture);
            }
        }
        
        internal static string DiscoveryWelcomePage4Title {
            get {
                return ResourceManager.GetString("DiscoveryWelcomePage4Title", resourceCulture);
            }
        }
        
        internal static string DiscoveryWelcomePage5Caption {
            get {
                return ResourceManager.GetString("DiscoveryWelcomePage5Caption", resourceCulture);
            }
        }
        
        internal static string DiscoveryWelcomePage5Title {
            get {
                return ResourceManager.GetString("DiscoveryWelcomePage5Title", resourceCulture);
            }
        }
        
        internal static string Display {
            get {
                return ResourceManager.GetString("Display", resourceCulture);
            }
        }
        
        internal static string DisplayDoubleSharedEdgeColor {
            get {
                return ResourceManager.GetString("DisplayDoubleSharedEdgeColor", resourceCulture);
            }
        }
        
        internal static string DisplayLaminarEdgeColor {
            get {
                return ResourceManager.GetString("DisplayLaminarEdgeColor", resourceCulture);
            }
        }
        
        internal static string DisplayMultiSharedEdgeColor {
            get {
                return ResourceManager.GetString("DisplayMultiSharedEdgeColor", resourceCulture);
            }
        }
        
        internal static string DisplayNameAnalysisMesh {
            get {
                return ResourceManager.GetString("DisplayNameAnalysisMesh", resourceCulture);
            }
        }
        
        internal static string DisplayNameBackGroundColor {
            get {
                return ResourceManager.GetString("DisplayNameBackGroundColor", resourceCulture);
            }
        }
        
        internal static string DisplayNameClipFaceColor {
            get {
                return ResourceManager.GetString("DisplayNameClipFaceColor", resourceCulture);
            }
        }
        
        internal static string DisplayNameDefeaturedMeshEdgeColor {
            get {
                return ResourceManager.GetString("DisplayNameDefeaturedMeshEdgeColor", resourceCulture);
            }
        }
        
        internal static string DisplayNameDefeaturedMeshFaceColor {
            get {
                return ResourceManager.GetString("DisplayNameDefeaturedMeshFaceColor", resourceCulture);
            }
        }
        
        internal static string DisplayNameDesign {
            get {
                return ResourceManager.GetString("DisplayNameDesign", resourceCulture);
            }
        }
        
        internal static string DisplayNameDesignBackGroundColor {
            get {
                return ResourceManager.GetString("DisplayNameDesignBackGroundColor", resourceCulture);
            }
        }
        
        internal static string DisplayNameDesignBackGroundColorAdjustColors {
            get {
                return ResourceManager.GetString("DisplayNameDesignBackGroundColorAdjustColors", resourceCulture);
            }
        }
        
        internal static string DisplayNameDesignBackGroundColorColor {
            get {
                return ResourceManager.GetString("DisplayNameDesignBackGroundColorColor", resourceCulture);
            }
        }
        
        internal static string DisplayNameDesignBackGroundEnvironment {
            get {
                return ResourceManager.GetString("DisplayNameDesignBackGroundEnvironment", resourceCulture);
            }
        }
        
        internal static string DisplayNameDesignGridColorColor {
            get {
                return ResourceManager.GetString("DisplayNameDesignGridColorColor", resourceCulture);
            }
        }
        
        internal static string DisplayNameDesignGridColorXAxisColor {
            get {
                return ResourceManager.GetString("DisplayNameDesignGridColorXAxisColor", resourceCulture);
            }
        }
        
        internal static string DisplayNameDesignGridColorYAxisColor {
            get {
                return ResourceManager.GetString("DisplayNameDesignGridColorYAxisColor", resourceCulture);
            }
        }
        
        internal static string DisplayNameDrawing {
            get {
                return ResourceManager.GetString("DisplayNameDrawing", resourceCulture);
            }
        }
        
        internal static string DisplayNameDrawingBackGroundColor {
            get {
                return ResourceManager.GetString("DisplayNameDrawingBackGroundColor", resourceCulture);
            }
        }
        
        internal static string DisplayNameDrawingBackGroundColorAdjustColors {
            get {
                return ResourceManager.GetString("DisplayNameDrawingBackGroundColorAdjustColors", resourceCulture);
            }
        }
        
        internal static string DisplayNameDrawingBackGroundColorColor {
            get {
                return ResourceManager.GetString("DisplayNameDrawingBackGroundColorColor", resourceCulture);
            }
        }
        
        internal static string DisplayNameDrawingGridColorColor {
            get {
                return ResourceManager.GetString("DisplayNameDrawingGridColorColor", resourceCulture);
            }
        }
        
        internal static string DisplayNameDrawingGridColorXAxisColor {
            get {
                return ResourceManager.GetString("DisplayNameDrawingGridColorXAxisColor", resourceCulture);
            }
        }
        
        internal static string DisplayNameDrawingGridColorYAxisColor {
            get {
                return ResourceManager.GetString("DisplayNameDrawingGridColorYAxisColor", resourceCulture);
            }
        }
        
        internal static string DisplayNameFacePrimaryHighlightColor {
            get {
                return ResourceManager.GetString("DisplayNameFacePrimaryHighlightColor", resourceCulture);
            }
        }
        
        internal static string DisplayNameFacePrimaryHighlightSelectColor {
            get {
                return ResourceManager.GetString("DisplayNameFacePrimaryHighlightSelectColor", resourceCulture);
            }
        }
        
        internal static string DisplayNameFacePrimarySelectColor {
            get {
                return ResourceManager.GetString("DisplayNameFacePrimarySelectColor", resourceCulture);
            }
        }
        
        internal static string DisplayNameFaceSecondaryHighlightColor {
            get {
                return ResourceManager.GetString("DisplayNameFaceSecondaryHighlightColor", resourceCulture);
            }
        }
        
        internal static string DisplayNameFaceSecondaryHighlightSelectColor {
            get {
                return ResourceManager.GetString("DisplayNameFaceSecondaryHighlightSelectColor", resourceCulture);
            }
        }
        
        internal static string DisplayNameFaceSecondarySelectColor {
            get {
                return ResourceManager.GetString("DisplayNameFaceSecondarySelectColor", resourceCulture);
            }
        }
        
        internal static string DisplayNameFacetedMesh {
            get {
                return ResourceManager.GetString("DisplayNameFacetedMesh", resourceCulture);
            }
        }
        
        internal static string DisplayNameFailedMeshEdgeColor {
            get {
                return ResourceManager.GetString("DisplayNameFailedMeshEdgeColor", resourceCulture);
            }
        }
    }
}
