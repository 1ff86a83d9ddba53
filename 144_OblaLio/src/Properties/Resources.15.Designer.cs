namespace OblaLio.Properties {
    internal partial class Resources {

        internal static string ShowUsersText {
            get {
                return ResourceManager.GetString("ShowUsersText", resourceCulture);
            }
        }
        
        internal static string ShowVectorsCommandName {
            get {
                return ResourceManager.GetString("ShowVectorsCommandName", resourceCulture);
            }
        }
        
        internal static string ShrinkWrapObjTooLarge {
            get {
                return ResourceManager.GetString("ShrinkWrapObjTooLarge", resourceCulture);
            }
        }
        
        internal static string ShtCosmeticThreadDisabledHint {
            get {
                return ResourceManager.GetString("ShtCosmeticThreadDisabledHint", resourceCulture);
            }
        }
        
        internal static string ShtCreateTabLabel {
            get {
                return ResourceManager.GetString("ShtCreateTabLabel", resourceCulture);
            }
        }
        
        internal static string ShtCustomDrillChartTableName {
            get {
                return ResourceManager.GetString("ShtCustomDrillChartTableName", resourceCulture);
            }
        }
        
        internal static string ShtCustomNoChartTableName {
            get {
                return ResourceManager.GetString("ShtCustomNoChartTableName", resourceCulture);
            }
        }
        
        internal static string ShtEditTabLabel {
            get {
                return ResourceManager.GetString("ShtEditTabLabel", resourceCulture);
            }
        }
        
        internal static string ShtGalleryBlind {
            get {
                return ResourceManager.GetString("ShtGalleryBlind", resourceCulture);
            }
        }
        
        internal static string ShtGalleryBlindGroup {
            get {
                return ResourceManager.GetString("ShtGalleryBlindGroup", resourceCulture);
            }
        }
        
        internal static string ShtGalleryBlindHint {
            get {
                return ResourceManager.GetString("ShtGalleryBlindHint", resourceCulture);
            }
        }
        
        internal static string ShtGalleryBlindPoint {
            get {
                return ResourceManager.GetString("ShtGalleryBlindPoint", resourceCulture);
            }
        }
        
        internal static string ShtGalleryBlindPointHint {
            get {
                return ResourceManager.GetString("ShtGalleryBlindPointHint", resourceCulture);
            }
        }
        
        internal static string ShtGalleryBlindPointThreaded {
            get {
                return ResourceManager.GetString("ShtGalleryBlindPointThreaded", resourceCulture);
            }
        }
        
        internal static string ShtGalleryBlindPointThreadedHint {
            get {
                return ResourceManager.GetString("ShtGalleryBlindPointThreadedHint", resourceCulture);
            }
        }
        
        internal static string ShtGalleryThrough {
            get {
                return ResourceManager.GetString("ShtGalleryThrough", resourceCulture);
            }
        }
        
        internal static string ShtGalleryThroughCounterbore {
            get {
                return ResourceManager.GetString("ShtGalleryThroughCounterbore", resourceCulture);
            }
        }
        
        internal static string ShtGalleryThroughCounterboreCountersink {
            get {
                return ResourceManager.GetString("ShtGalleryThroughCounterboreCountersink", resourceCulture);
            }
        }
        
        internal static string ShtGalleryThroughCounterboreCountersinkHint {
            get {
                return ResourceManager.GetString("ShtGalleryThroughCounterboreCountersinkHint", resourceCulture);
            }
        }
        
        internal static string ShtGalleryThroughCounterboreHint {
            get {
                return ResourceManager.GetString("ShtGalleryThroughCounterboreHint", resourceCulture);
            }
        }
        
        internal static string ShtGalleryThroughCountersink {
            get {
                return ResourceManager.GetString("ShtGalleryThroughCountersink", resourceCulture);
            }
        }
        
        internal static string ShtGalleryThroughCountersinkHint {
            get {
                return ResourceManager.GetString("ShtGalleryThroughCountersinkHint", resourceCulture);
            }
        }
        
        internal static string ShtGalleryThroughGroup {
            get {
                return ResourceManager.GetString("ShtGalleryThroughGroup", resourceCulture);
            }
        }
        
        internal static string ShtGalleryThroughHint {
            get {
                return ResourceManager.GetString("ShtGalleryThroughHint", resourceCulture);
            }
        }
        
        internal static string ShtIdentifySeriesLabel {
            get {
                return ResourceManager.GetString("ShtIdentifySeriesLabel", resourceCulture);
            }
        }
        
        internal static string ShtIdentifyToleranceLabel {
            get {
                return ResourceManager.GetString("ShtIdentifyToleranceLabel", resourceCulture);
            }
        }
        
        internal static string ShtIdentifyToolFindOptionsGroup {
            get {
                return ResourceManager.GetString("ShtIdentifyToolFindOptionsGroup", resourceCulture);
            }
        }
        
        internal static string SimpleMesh {
            get {
                return ResourceManager.GetString("SimpleMesh", resourceCulture);
            }
        }
        
        internal static string SimplifyCurvesCommandName {
            get {
                return ResourceManager.GetString("SimplifyCurvesCommandName", resourceCulture);
            }
        }
        
        internal static string SimplifyFacesSuccess {
            get {
                return ResourceManager.GetString("SimplifyFacesSuccess", resourceCulture);
            }
        }
        
        internal static string SimultaneousRequirementsCommand {
            get {
                return ResourceManager.GetString("SimultaneousRequirementsCommand", resourceCulture);
            }
        }
        
        internal static string SingleContact {
            get {
                return ResourceManager.GetString("SingleContact", resourceCulture);
            }
        }
        
        internal static string Size1ConflictHint {
            get {
                return ResourceManager.GetString("Size1ConflictHint", resourceCulture);
            }
        }
        
        internal static string Size2ConflictHint {
            get {
                return ResourceManager.GetString("Size2ConflictHint", resourceCulture);
            }
        }
        
        internal static string SizeControlOptionsGroupBehaviorButtonCmdHintHard {
            get {
                return ResourceManager.GetString("SizeControlOptionsGroupBehaviorButtonCmdHintHard", resourceCulture);
            }
        }
        
        internal static string SizeControlOptionsGroupBehaviorButtonCmdHintSoft {
            get {
                return ResourceManager.GetString("SizeControlOptionsGroupBehaviorButtonCmdHintSoft", resourceCulture);
            }
        }
        
        internal static string SizeControlOptionsGroupElementSizeWaterMarkText {
            get {
                return ResourceManager.GetString("SizeControlOptionsGroupElementSizeWaterMarkText", resourceCulture);
            }
        }
        
        internal static string SizingBehaviorHint {
            get {
                return ResourceManager.GetString("SizingBehaviorHint", resourceCulture);
            }
        }
        
        internal static string SketchCircleCommand {
            get {
                return ResourceManager.GetString("SketchCircleCommand", resourceCulture);
            }
        }
        
        internal static string SketchCylinderOptionsTitle {
            get {
                return ResourceManager.GetString("SketchCylinderOptionsTitle", resourceCulture);
            }
        }
        
        internal static string SketchEllipseCommandName {
            get {
                return ResourceManager.GetString("SketchEllipseCommandName", resourceCulture);
            }
        }
        
        internal static string SketchLineCommandName {
            get {
                return ResourceManager.GetString("SketchLineCommandName", resourceCulture);
            }
        }
        
        internal static string SketchOptionsGroup {
            get {
                return ResourceManager.GetString("SketchOptionsGroup", resourceCulture);
            }
        }
        
        internal static string SketchPointCommandName {
            get {
                return ResourceManager.GetString("SketchPointCommandName", resourceCulture);
            }
        }
        
        internal static string SketchPolygonCommandName {
            get {
                return ResourceManager.GetString("SketchPolygonCommandName", resourceCulture);
            }
        }
        
        internal static string SketchRectangleCommandName {
            get {
                return ResourceManager.GetString("SketchRectangleCommandName", resourceCulture);
            }
        }
        
        internal static string SketchSphereOptionsTitle {
            get {
                return ResourceManager.GetString("SketchSphereOptionsTitle", resourceCulture);
            }
        }
        
        internal static string SketchSplineCommandName {
            get {
                return ResourceManager.GetString("SketchSplineCommandName", resourceCulture);
            }
        }
        
        internal static string SketchSweepArcCommandName {
            get {
                return ResourceManager.GetString("SketchSweepArcCommandName", resourceCulture);
            }
        }
        
        internal static string SketchTangentArcCommandName {
            get {
                return ResourceManager.GetString("SketchTangentArcCommandName", resourceCulture);
            }
        }
        
        internal static string SketchThreePointArcCommandName {
            get {
                return ResourceManager.GetString("SketchThreePointArcCommandName", resourceCulture);
            }
        }
        
        internal static string SkinPreviewFailed {
            get {
                return ResourceManager.GetString("SkinPreviewFailed", resourceCulture);
            }
        }
        
        internal static string SkinSurfaceFitTolerance {
            get {
                return ResourceManager.GetString("SkinSurfaceFitTolerance", resourceCulture);
            }
        }
        
        internal static string SkinSurfaceModifyBoundaryUndoText {
            get {
                return ResourceManager.GetString("SkinSurfaceModifyBoundaryUndoText", resourceCulture);
            }
        }
        
        internal static string SkinSurfaceOptionsTitle {
            get {
                return ResourceManager.GetString("SkinSurfaceOptionsTitle", resourceCulture);
            }
        }
        
        internal static string SkinSurfaceSampleCount {
            get {
                return ResourceManager.GetString("SkinSurfaceSampleCount", resourceCulture);
            }
        }
        
        internal static string SkinSurfaceSmoothTolerance {
            get {
                return ResourceManager.GetString("SkinSurfaceSmoothTolerance", resourceCulture);
            }
        }
        
        internal static string SliderItemTooltipTitle {
            get {
                return ResourceManager.GetString("SliderItemTooltipTitle", resourceCulture);
            }
        }
        
        internal static string SmallUnitsIncompatibleUnitsWarningContent {
            get {
                return ResourceManager.GetString("SmallUnitsIncompatibleUnitsWarningContent", resourceCulture);
            }
        }
        
        internal static string SmallUnitsIncompatibleUnitsWarningTitle {
            get {
                return ResourceManager.GetString("SmallUnitsIncompatibleUnitsWarningTitle", resourceCulture);
            }
        }
        
        internal static string SmallUnitsNewDesignIncompatibleUnitsError {
            get {
                return ResourceManager.GetString("SmallUnitsNewDesignIncompatibleUnitsError", resourceCulture);
            }
        }
        
        internal static string SmallUnitsNewDesignWithDifferentUnitType {
            get {
                return ResourceManager.GetString("SmallUnitsNewDesignWithDifferentUnitType", resourceCulture);
            }
        }
        
        internal static string SmallUnitsOpenDesignWithDifferentUnitType {
            get {
                return ResourceManager.GetString("SmallUnitsOpenDesignWithDifferentUnitType", resourceCulture);
            }
        }
        
        internal static string SmallUnitsOpenDesignWithDifferentUnitTypeInDisco {
            get {
                return ResourceManager.GetString("SmallUnitsOpenDesignWithDifferentUnitTypeInDisco", resourceCulture);
            }
        }
        
        internal static string SmallUnitsSmallText {
            get {
                return ResourceManager.GetString("SmallUnitsSmallText", resourceCulture);
            }
        }
        
        internal static string SmallunitsStandardText {
            get {
                return ResourceManager.GetString("SmallunitsStandardText", resourceCulture);
            }
        }
        
        internal static string SmartVariableBodyInfoText {
            get {
                return ResourceManager.GetString("SmartVariableBodyInfoText", resourceCulture);
            }
        }
        
        internal static string SmartVariableBound {
            get {
                return ResourceManager.GetString("SmartVariableBound", resourceCulture);
            }
        }
        
        internal static string SmartVariableBoundDeleted {
            get {
                return ResourceManager.GetString("SmartVariableBoundDeleted", resourceCulture);
            }
        }
        
        internal static string SmartVariableBoundInital {
            get {
                return ResourceManager.GetString("SmartVariableBoundInital", resourceCulture);
            }
        }
        
        internal static string SmartVariableCriteriaRefineGroupLabel {
            get {
                return ResourceManager.GetString("SmartVariableCriteriaRefineGroupLabel", resourceCulture);
            }
        }
        
        internal static string SmartVariableCriteriaSearchGroupLabel {
            get {
                return ResourceManager.GetString("SmartVariableCriteriaSearchGroupLabel", resourceCulture);
            }
        }
        
        internal static string SmartVariableCurveInfoText {
            get {
                return ResourceManager.GetString("SmartVariableCurveInfoText", resourceCulture);
            }
        }
        
        internal static string SmartVariableDeletedBodyText {
            get {
                return ResourceManager.GetString("SmartVariableDeletedBodyText", resourceCulture);
            }
        }
        
        internal static string SmartVariableDeletedCurveText {
            get {
                return ResourceManager.GetString("SmartVariableDeletedCurveText", resourceCulture);
            }
        }
        
        internal static string SmartVariableDeletedEdgeText {
            get {
                return ResourceManager.GetString("SmartVariableDeletedEdgeText", resourceCulture);
            }
        }
        
        internal static string SmartVariableDeletedFaceText {
            get {
                return ResourceManager.GetString("SmartVariableDeletedFaceText", resourceCulture);
            }
        }
        
        internal static string SmartVariableDeletedText {
            get {
                return ResourceManager.GetString("SmartVariableDeletedText", resourceCulture);
            }
        }
        
        internal static string SmartVariableEdgeInfoText {
            get {
                return ResourceManager.GetString("SmartVariableEdgeInfoText", resourceCulture);
            }
        }
        
        internal static string SmartVariableFaceInfoText {
            get {
                return ResourceManager.GetString("SmartVariableFaceInfoText", resourceCulture);
            }
        }
        
        internal static string SmartVariableHintIdAndWeight {
            get {
                return ResourceManager.GetString("SmartVariableHintIdAndWeight", resourceCulture);
            }
        }
        
        internal static string SmartVariableHintMatches {
            get {
                return ResourceManager.GetString("SmartVariableHintMatches", resourceCulture);
            }
        }
        
        internal static string SmartVariableHintNoMatches {
            get {
                return ResourceManager.GetString("SmartVariableHintNoMatches", resourceCulture);
            }
        }
        
        internal static string SmartVariableHintOtherMatchesAndWeight {
            get {
                return ResourceManager.GetString("SmartVariableHintOtherMatchesAndWeight", resourceCulture);
            }
        }
        
        internal static string SmartVariableHintSearchNotPerformed {
            get {
                return ResourceManager.GetString("SmartVariableHintSearchNotPerformed", resourceCulture);
            }
        }
        
        internal static string SmartVariableResultsMatchCountText {
            get {
                return ResourceManager.GetString("SmartVariableResultsMatchCountText", resourceCulture);
            }
        }
        
        internal static string SmartVariablesNotSupported {
            get {
                return ResourceManager.GetString("SmartVariablesNotSupported", resourceCulture);
            }
        }
        
        internal static string SmartVariableUnbound {
            get {
                return ResourceManager.GetString("SmartVariableUnbound", resourceCulture);
            }
        }
        
        internal static string SmtBeadHeightLabel {
            get {
                return ResourceManager.GetString("SmtBeadHeightLabel", resourceCulture);
            }
        }
        
        internal static string SmtBeadRadiusLabel {
            get {
                return ResourceManager.GetString("SmtBeadRadiusLabel", resourceCulture);
            }
        }
        
        internal static string SmtBeadRoundRadiusLabel {
            get {
                return ResourceManager.GetString("SmtBeadRoundRadiusLabel", resourceCulture);
            }
        }
        
        internal static string SmtBeadToolOptionsGroup {
            get {
                return ResourceManager.GetString("SmtBeadToolOptionsGroup", resourceCulture);
            }
        }
        
        internal static string SmtBendAllowanceLabel {
            get {
                return ResourceManager.GetString("SmtBendAllowanceLabel", resourceCulture);
            }
        }
        
        internal static string SmtBendAngleLabel {
            get {
                return ResourceManager.GetString("SmtBendAngleLabel", resourceCulture);
            }
        }
        
        internal static string SmtBendDeductionLabel {
            get {
                return ResourceManager.GetString("SmtBendDeductionLabel", resourceCulture);
            }
        }
        
        internal static string SmtBendFromFlatProportionLabel {
            get {
                return ResourceManager.GetString("SmtBendFromFlatProportionLabel", resourceCulture);
            }
        }
        
        internal static string SmtBendRadiusLabel {
            get {
                return ResourceManager.GetString("SmtBendRadiusLabel", resourceCulture);
            }
        }
        
        internal static string SmtBendUpToolBendOptionsGroup {
            get {
                return ResourceManager.GetString("SmtBendUpToolBendOptionsGroup", resourceCulture);
            }
        }
        
        internal static string SmtBendUpToolOptionsTitle {
            get {
                return ResourceManager.GetString("SmtBendUpToolOptionsTitle", resourceCulture);
            }
        }
        
        internal static string SmtComplexFlangeFormHeightLabel {
            get {
                return ResourceManager.GetString("SmtComplexFlangeFormHeightLabel", resourceCulture);
            }
        }
        
        internal static string SmtComplexFlangeFormRadiusLabel {
            get {
                return ResourceManager.GetString("SmtComplexFlangeFormRadiusLabel", resourceCulture);
            }
        }
        
        internal static string SmtCornerReliefDefaultValueCueText {
            get {
                return ResourceManager.GetString("SmtCornerReliefDefaultValueCueText", resourceCulture);
            }
        }
        
        internal static string SmtCornerReliefDiameterLabel {
            get {
                return ResourceManager.GetString("SmtCornerReliefDiameterLabel", resourceCulture);
            }
        }
        
        internal static string SmtCornerReliefHeightLabel {
            get {
                return ResourceManager.GetString("SmtCornerReliefHeightLabel", resourceCulture);
            }
        }
        
        internal static string SmtCornerReliefL1Label {
            get {
                return ResourceManager.GetString("SmtCornerReliefL1Label", resourceCulture);
            }
        }
        
        internal static string SmtCornerReliefL2Label {
            get {
                return ResourceManager.GetString("SmtCornerReliefL2Label", resourceCulture);
            }
        }
        
        internal static string SmtCornerReliefWidthLabel {
            get {
                return ResourceManager.GetString("SmtCornerReliefWidthLabel", resourceCulture);
            }
        }
        
        internal static string SmtDoubleWallToolOptionsGroup {
            get {
                return ResourceManager.GetString("SmtDoubleWallToolOptionsGroup", resourceCulture);
            }
        }
        
        internal static string SmtEmbossDistanceLabel {
            get {
                return ResourceManager.GetString("SmtEmbossDistanceLabel", resourceCulture);
            }
        }
        
        internal static string SmtEmbossDraftAngleLabel {
            get {
                return ResourceManager.GetString("SmtEmbossDraftAngleLabel", resourceCulture);
            }
        }
        
        internal static string SmtEmbossRoundRadiusLabel {
            get {
                return ResourceManager.GetString("SmtEmbossRoundRadiusLabel", resourceCulture);
            }
        }
        
        internal static string SmtEmbossToolOptionsGroup {
            get {
                return ResourceManager.GetString("SmtEmbossToolOptionsGroup", resourceCulture);
            }
        }
        
        internal static string SmtEmbossToolOptionsTitle {
            get {
                return ResourceManager.GetString("SmtEmbossToolOptionsTitle", resourceCulture);
            }
        }
        
        internal static string SmtEmbossToolSelectEdges {
            get {
                return ResourceManager.GetString("SmtEmbossToolSelectEdges", resourceCulture);
            }
        }
        
        internal static string SmtEmbossToolSelectFace {
            get {
                return ResourceManager.GetString("SmtEmbossToolSelectFace", resourceCulture);
            }
        }
        
        internal static string SmtFlattenedLengthLabel {
            get {
                return ResourceManager.GetString("SmtFlattenedLengthLabel", resourceCulture);
            }
        }
        
        internal static string SmtFoldFromFlatToolOptionsGroup {
            get {
                return ResourceManager.GetString("SmtFoldFromFlatToolOptionsGroup", resourceCulture);
            }
        }
        
        internal static string SmtFormBridgeHint {
            get {
                return ResourceManager.GetString("SmtFormBridgeHint", resourceCulture);
            }
        }
        
        internal static string SmtFormCardGuideHint {
            get {
                return ResourceManager.GetString("SmtFormCardGuideHint", resourceCulture);
            }
        }
        
        internal static string SmtFormCenterBossHint {
            get {
                return ResourceManager.GetString("SmtFormCenterBossHint", resourceCulture);
            }
        }
        
        internal static string SmtFormCountersinkHint {
            get {
                return ResourceManager.GetString("SmtFormCountersinkHint", resourceCulture);
            }
        }
        
        internal static string SmtFormCountersinkLabel {
            get {
                return ResourceManager.GetString("SmtFormCountersinkLabel", resourceCulture);
            }
        }
        
        internal static string SmtFormCupHint {
            get {
                return ResourceManager.GetString("SmtFormCupHint", resourceCulture);
            }
        }
        
        internal static string SmtFormCupUserDefinedHint {
            get {
                return ResourceManager.GetString("SmtFormCupUserDefinedHint", resourceCulture);
            }
        }
        
        internal static string SmtFormDiagramOptionsGroup {
            get {
                return ResourceManager.GetString("SmtFormDiagramOptionsGroup", resourceCulture);
            }
        }
        
        internal static string SmtFormDimpleHint {
            get {
                return ResourceManager.GetString("SmtFormDimpleHint", resourceCulture);
            }
        }
        
        internal static string SmtFormDimpleParameterDInvalid {
            get {
                return ResourceManager.GetString("SmtFormDimpleParameterDInvalid", resourceCulture);
            }
        }
        
        internal static string SmtFormDimpleParameterHInvalid {
            get {
                return ResourceManager.GetString("SmtFormDimpleParameterHInvalid", resourceCulture);
            }
        }
        
        internal static string SmtFormExtrusionHint {
            get {
                return ResourceManager.GetString("SmtFormExtrusionHint", resourceCulture);
            }
        }
        
        internal static string SmtFormExtrusionUserDefinedHint {
            get {
                return ResourceManager.GetString("SmtFormExtrusionUserDefinedHint", resourceCulture);
            }
        }
        
        internal static string SmtFormFormCountersinkHint {
            get {
                return ResourceManager.GetString("SmtFormFormCountersinkHint", resourceCulture);
            }
        }
        
        internal static string SmtFormFullNameFormat {
            get {
                return ResourceManager.GetString("SmtFormFullNameFormat", resourceCulture);
            }
        }
        
        internal static string SmtFormGroupCountersink {
            get {
                return ResourceManager.GetString("SmtFormGroupCountersink", resourceCulture);
            }
        }
        
        internal static string SmtFormGroupSpecial {
            get {
                return ResourceManager.GetString("SmtFormGroupSpecial", resourceCulture);
            }
        }
        
        internal static string SmtFormKnockoutHint {
            get {
                return ResourceManager.GetString("SmtFormKnockoutHint", resourceCulture);
            }
        }
        
        internal static string SmtFormKnockoutUserDefinedHint {
            get {
                return ResourceManager.GetString("SmtFormKnockoutUserDefinedHint", resourceCulture);
            }
        }
        
        internal static string SmtFormLouverHint {
            get {
                return ResourceManager.GetString("SmtFormLouverHint", resourceCulture);
            }
        }
        
        internal static string SmtFormParametersOptionsGroup {
            get {
                return ResourceManager.GetString("SmtFormParametersOptionsGroup", resourceCulture);
            }
        }
        
        internal static string SmtFormParameterValueIsTooLarge {
            get {
                return ResourceManager.GetString("SmtFormParameterValueIsTooLarge", resourceCulture);
            }
        }
        
        internal static string SmtFormParameterValueIsTooSmall {
            get {
                return ResourceManager.GetString("SmtFormParameterValueIsTooSmall", resourceCulture);
            }
        }
        
        internal static string SmtFormParameterValueMustBeGreaterThanOrEqualToHeight {
            get {
                return ResourceManager.GetString("SmtFormParameterValueMustBeGreaterThanOrEqualToHeight", resourceCulture);
            }
        }
        
        internal static string SmtFormParameterValueMustBeLargerThan {
            get {
                return ResourceManager.GetString("SmtFormParameterValueMustBeLargerThan", resourceCulture);
            }
        }
        
        internal static string SmtFormParameterValueMustBeLargerThanThickness {
            get {
                return ResourceManager.GetString("SmtFormParameterValueMustBeLargerThanThickness", resourceCulture);
            }
        }
        
        internal static string SmtFormParameterValueMustBeLessThanOrEqualToWidth {
            get {
                return ResourceManager.GetString("SmtFormParameterValueMustBeLessThanOrEqualToWidth", resourceCulture);
            }
        }
        
        internal static string SmtFormParameterValueMustBeSmallerThan {
            get {
                return ResourceManager.GetString("SmtFormParameterValueMustBeSmallerThan", resourceCulture);
            }
        }
        
        internal static string SmtFormParameterValueMustBeSmallerThanThickness1 {
            get {
                return ResourceManager.GetString("SmtFormParameterValueMustBeSmallerThanThickness1", resourceCulture);
            }
        }
        
        internal static string SmtFormPlacementOptionsGroup {
            get {
                return ResourceManager.GetString("SmtFormPlacementOptionsGroup", resourceCulture);
            }
        }
        
        internal static string SmtFormPunchHint {
            get {
                return ResourceManager.GetString("SmtFormPunchHint", resourceCulture);
            }
        }
        
        internal static string SmtFormPunchUserDefinedHint {
            get {
                return ResourceManager.GetString("SmtFormPunchUserDefinedHint", resourceCulture);
            }
        }
        
        internal static string SmtFormRotationAngleLabel {
            get {
                return ResourceManager.GetString("SmtFormRotationAngleLabel", resourceCulture);
            }
        }
        
        internal static string SmtFormRoundedLouverHint {
            get {
                return ResourceManager.GetString("SmtFormRoundedLouverHint", resourceCulture);
            }
        }
        
        internal static string SmtFormsCustomToolsGalleryLabel {
            get {
                return ResourceManager.GetString("SmtFormsCustomToolsGalleryLabel", resourceCulture);
            }
        }
        
        internal static string SmtFormThreadPunchHint {
            get {
                return ResourceManager.GetString("SmtFormThreadPunchHint", resourceCulture);
            }
        }
        
        internal static string SmtGussetAngleLabel {
            get {
                return ResourceManager.GetString("SmtGussetAngleLabel", resourceCulture);
            }
        }
        
        internal static string SmtGussetDepthLabel {
            get {
                return ResourceManager.GetString("SmtGussetDepthLabel", resourceCulture);
            }
        }
        
        internal static string SmtGussetRadiusLabel {
            get {
                return ResourceManager.GetString("SmtGussetRadiusLabel", resourceCulture);
            }
        }
        
        internal static string SmtGussetRoundRadiusLabel {
            get {
                return ResourceManager.GetString("SmtGussetRoundRadiusLabel", resourceCulture);
            }
        }
        
        internal static string SmtGussetToolOptionsGroup {
            get {
                return ResourceManager.GetString("SmtGussetToolOptionsGroup", resourceCulture);
            }
        }
        
        internal static string SmtGussetTypeLabel {
            get {
                return ResourceManager.GetString("SmtGussetTypeLabel", resourceCulture);
            }
        }
        
        internal static string SmtGussetWidthLabel {
            get {
                return ResourceManager.GetString("SmtGussetWidthLabel", resourceCulture);
            }
        }
        
        internal static string SmtHemToolBendOptionsGroup {
            get {
                return ResourceManager.GetString("SmtHemToolBendOptionsGroup", resourceCulture);
            }
        }
        
        internal static string SmtHingeEndPlayLabel {
            get {
                return ResourceManager.GetString("SmtHingeEndPlayLabel", resourceCulture);
            }
        }
        
        internal static string SmtHingeKnuckleLengthLabel {
            get {
                return ResourceManager.GetString("SmtHingeKnuckleLengthLabel", resourceCulture);
            }
        }
        
        internal static string SmtHingePaintClearanceLabel {
            get {
                return ResourceManager.GetString("SmtHingePaintClearanceLabel", resourceCulture);
            }
        }
        
        internal static string SmtHingePinDiameterLabel {
            get {
                return ResourceManager.GetString("SmtHingePinDiameterLabel", resourceCulture);
            }
        }
        
        internal static string SmtHingePitchLabel {
            get {
                return ResourceManager.GetString("SmtHingePitchLabel", resourceCulture);
            }
        }
        
        internal static string SmtHingeToolOptionsGroup {
            get {
                return ResourceManager.GetString("SmtHingeToolOptionsGroup", resourceCulture);
            }
        }
        
        internal static string SmtIdentifyFormedBendsToolOptionsGroup {
            get {
                return ResourceManager.GetString("SmtIdentifyFormedBendsToolOptionsGroup", resourceCulture);
            }
        }
        
        internal static string SmtIdentifyFormToolOptionsGroup {
            get {
                return ResourceManager.GetString("SmtIdentifyFormToolOptionsGroup", resourceCulture);
            }
        }
        
        internal static string SmtIdentifyJoggleToolOptionsGroup {
            get {
                return ResourceManager.GetString("SmtIdentifyJoggleToolOptionsGroup", resourceCulture);
            }
        }
        
        internal static string SmtIdentifyNotchToolOptionsGroup {
            get {
                return ResourceManager.GetString("SmtIdentifyNotchToolOptionsGroup", resourceCulture);
            }
        }
        
        internal static string SmtJoggleHeightLabel {
            get {
                return ResourceManager.GetString("SmtJoggleHeightLabel", resourceCulture);
            }
        }
        
        internal static string SmtMaximumHeightLabel {
            get {
                return ResourceManager.GetString("SmtMaximumHeightLabel", resourceCulture);
            }
        }
        
        internal static string SmtMaximumSizeLabel {
            get {
                return ResourceManager.GetString("SmtMaximumSizeLabel", resourceCulture);
            }
        }
        
        internal static string SmtParameterizedToolOptionsTitle {
            get {
                return ResourceManager.GetString("SmtParameterizedToolOptionsTitle", resourceCulture);
            }
        }
        
        internal static string SmtPullAngleLabel {
            get {
                return ResourceManager.GetString("SmtPullAngleLabel", resourceCulture);
            }
        }
        
        internal static string SmtPunchDepthFieldLabel {
            get {
                return ResourceManager.GetString("SmtPunchDepthFieldLabel", resourceCulture);
            }
        }
        
        internal static string SmtPunchDiameterFieldLabel {
            get {
                return ResourceManager.GetString("SmtPunchDiameterFieldLabel", resourceCulture);
            }
        }
        
        internal static string SmtPunchHoleDepthContainerLabel {
            get {
                return ResourceManager.GetString("SmtPunchHoleDepthContainerLabel", resourceCulture);
            }
        }
        
        internal static string SmtPunchToolOptionsGroup {
            get {
                return ResourceManager.GetString("SmtPunchToolOptionsGroup", resourceCulture);
            }
        }
        
        internal static string SmtPunchToolOptionsTitle {
            get {
                return ResourceManager.GetString("SmtPunchToolOptionsTitle", resourceCulture);
            }
        }
        
        internal static string SmtPunchToolSelectFace {
            get {
                return ResourceManager.GetString("SmtPunchToolSelectFace", resourceCulture);
            }
        }
        
        internal static string SmtSketchOptionsGroup {
            get {
                return ResourceManager.GetString("SmtSketchOptionsGroup", resourceCulture);
            }
        }
        
        internal static string SmtSketchProfileHeightLabel {
            get {
                return ResourceManager.GetString("SmtSketchProfileHeightLabel", resourceCulture);
            }
        }
        
        internal static string SmtSTOptionsLabel {
            get {
                return ResourceManager.GetString("SmtSTOptionsLabel", resourceCulture);
            }
        }
        
        internal static string SmtSTTypeLabel {
            get {
                return ResourceManager.GetString("SmtSTTypeLabel", resourceCulture);
            }
        }
        
        internal static string SmtTabClearanceLabel1 {
            get {
                return ResourceManager.GetString("SmtTabClearanceLabel1", resourceCulture);
            }
        }
        
        internal static string SmtTabClearanceLabel2 {
            get {
                return ResourceManager.GetString("SmtTabClearanceLabel2", resourceCulture);
            }
        }
        
        internal static string SmtTabHeightLabel {
            get {
                return ResourceManager.GetString("SmtTabHeightLabel", resourceCulture);
            }
        }
        
        internal static string SmtTabLengthLabel {
            get {
                return ResourceManager.GetString("SmtTabLengthLabel", resourceCulture);
            }
        }
        
        internal static string SmtTabOverlapFull {
            get {
                return ResourceManager.GetString("SmtTabOverlapFull", resourceCulture);
            }
        }
    }
}
