namespace OblaLio.Properties
{
    internal partial class Resources
    {
        internal static string ToolProxyPatternXCount => ResourceManager.GetString("ToolProxyPatternXCount", resourceCulture);

        internal static string ToolProxyPatternXCountWithHyperlink => ResourceManager.GetString("ToolProxyPatternXCountWithHyperlink", resourceCulture);

        internal static string ToolProxyPatternXOverallDimension => ResourceManager.GetString("ToolProxyPatternXOverallDimension", resourceCulture);

        internal static string ToolProxyPatternXOverallDimensionWithHyperlink => ResourceManager.GetString("ToolProxyPatternXOverallDimensionWithHyperlink", resourceCulture);

        internal static string ToolProxyPatternXSpacingDimension => ResourceManager.GetString("ToolProxyPatternXSpacingDimension", resourceCulture);

        internal static string ToolProxyPatternXSpacingDimensionWithHyperlink => ResourceManager.GetString("ToolProxyPatternXSpacingDimensionWithHyperlink", resourceCulture);

        internal static string ToolProxyPatternYCount => ResourceManager.GetString("ToolProxyPatternYCount", resourceCulture);

        internal static string ToolProxyPatternYCountWithHyperlink => ResourceManager.GetString("ToolProxyPatternYCountWithHyperlink", resourceCulture);

        internal static string ToolProxyPatternYOverallDimension => ResourceManager.GetString("ToolProxyPatternYOverallDimension", resourceCulture);

        internal static string ToolProxyPatternYOverallDimensionWithHyperlink => ResourceManager.GetString("ToolProxyPatternYOverallDimensionWithHyperlink", resourceCulture);

        internal static string ToolProxyPatternYSpacingDimension => ResourceManager.GetString("ToolProxyPatternYSpacingDimension", resourceCulture);

        internal static string ToolProxyPatternYSpacingDimensionWithHyperlink => ResourceManager.GetString("ToolProxyPatternYSpacingDimensionWithHyperlink", resourceCulture);

        internal static string ToolProxyPull => ResourceManager.GetString("ToolProxyPull", resourceCulture);

        internal static string ToolProxyPullToolHandle => ResourceManager.GetString("ToolProxyPullToolHandle", resourceCulture);

        internal static string ToolProxyPullWithHyperlink => ResourceManager.GetString("ToolProxyPullWithHyperlink", resourceCulture);

        internal static string ToolProxyScript => ResourceManager.GetString("ToolProxyScript", resourceCulture);

        internal static string ToolProxyTransform => ResourceManager.GetString("ToolProxyTransform", resourceCulture);

        internal static string ToolProxyTransformWithHyperlink => ResourceManager.GetString("ToolProxyTransformWithHyperlink", resourceCulture);

        internal static string TopologyOptimizationAddConstraintNode => ResourceManager.GetString("TopologyOptimizationAddConstraintNode", resourceCulture);

        internal static string TopologyOptimizationBcInflationNode => ResourceManager.GetString("TopologyOptimizationBcInflationNode", resourceCulture);

        internal static string TopologyOptimizationConstraintsNode => ResourceManager.GetString("TopologyOptimizationConstraintsNode", resourceCulture);

        internal static string TopologyOptimizationDisabled => ResourceManager.GetString("TopologyOptimizationDisabled", resourceCulture);

        internal static string TopologyOptimizationEnabled => ResourceManager.GetString("TopologyOptimizationEnabled", resourceCulture);

        internal static string TopologyOptimizationExcludedBodiesNode => ResourceManager.GetString("TopologyOptimizationExcludedBodiesNode", resourceCulture);

        internal static string TopologyOptimizationMaximumThickness => ResourceManager.GetString("TopologyOptimizationMaximumThickness", resourceCulture);

        internal static string TopologyOptimizationMaxNumIterations => ResourceManager.GetString("TopologyOptimizationMaxNumIterations", resourceCulture);

        internal static string TopologyOptimizationMultipleSolutions => ResourceManager.GetString("TopologyOptimizationMultipleSolutions", resourceCulture);

        internal static string TopologyOptimizationNode => ResourceManager.GetString("TopologyOptimizationNode", resourceCulture);

        internal static string TopologyOptimizationNoSolution => ResourceManager.GetString("TopologyOptimizationNoSolution", resourceCulture);

        internal static string TopologyOptimizationObjectiveTypeNode => ResourceManager.GetString("TopologyOptimizationObjectiveTypeNode", resourceCulture);

        internal static string TopologyOptimizationOneSidedPullDirection => ResourceManager.GetString("TopologyOptimizationOneSidedPullDirection", resourceCulture);

        internal static string TopologyOptimizationPercentage => ResourceManager.GetString("TopologyOptimizationPercentage", resourceCulture);

        internal static string TopologyOptimizationPercentComplianceIncrease => ResourceManager.GetString("TopologyOptimizationPercentComplianceIncrease", resourceCulture);

        internal static string TopologyOptimizationPullDirection => ResourceManager.GetString("TopologyOptimizationPullDirection", resourceCulture);

        internal static string TopologyOptimizationReductionPercentageNode => ResourceManager.GetString("TopologyOptimizationReductionPercentageNode", resourceCulture);

        internal static string TopologyOptimizationReductionTypeNode => ResourceManager.GetString("TopologyOptimizationReductionTypeNode", resourceCulture);

        internal static string TopologyOptimizationResultMeshNode => ResourceManager.GetString("TopologyOptimizationResultMeshNode", resourceCulture);

        internal static string TopologyOptimizationTargetFrequency => ResourceManager.GetString("TopologyOptimizationTargetFrequency", resourceCulture);

        internal static string TopologyOptimizationTargetSolutionsNode => ResourceManager.GetString("TopologyOptimizationTargetSolutionsNode", resourceCulture);

        internal static string TopologyOptimizationTargetVolume => ResourceManager.GetString("TopologyOptimizationTargetVolume", resourceCulture);

        internal static string TopologyOptimizationTargetVolumeNode => ResourceManager.GetString("TopologyOptimizationTargetVolumeNode", resourceCulture);

        internal static string TopoOptExcludeBodiesButtonDisabledHint => ResourceManager.GetString("TopoOptExcludeBodiesButtonDisabledHint", resourceCulture);

        internal static string TopoOptExcludeBodiesButtonHint => ResourceManager.GetString("TopoOptExcludeBodiesButtonHint", resourceCulture);

        internal static string TopoOptExcludeBodiesButtonText => ResourceManager.GetString("TopoOptExcludeBodiesButtonText", resourceCulture);

        internal static string TopoOptIterationsMustBePositive => ResourceManager.GetString("TopoOptIterationsMustBePositive", resourceCulture);

        internal static string TopoOptObjectiveMaximizeFrequency => ResourceManager.GetString("TopoOptObjectiveMaximizeFrequency", resourceCulture);

        internal static string TopoOptObjectiveMaximizeStiffness => ResourceManager.GetString("TopoOptObjectiveMaximizeStiffness", resourceCulture);

        internal static string TopoOptObjectiveMinimizeVolume => ResourceManager.GetString("TopoOptObjectiveMinimizeVolume", resourceCulture);

        internal static string TopoOptObjectiveNone => ResourceManager.GetString("TopoOptObjectiveNone", resourceCulture);

        internal static string TopoOptPullDirConstaintUnitVectorMsg => ResourceManager.GetString("TopoOptPullDirConstaintUnitVectorMsg", resourceCulture);

        internal static string TopoOptResultVolumeCalcName => ResourceManager.GetString("TopoOptResultVolumeCalcName", resourceCulture);

        internal static string TopoOptResultVolumeCalcNameNew => ResourceManager.GetString("TopoOptResultVolumeCalcNameNew", resourceCulture);

        internal static string TopViewDirectionX => ResourceManager.GetString("TopViewDirectionX", resourceCulture);

        internal static string TopViewDirectionY => ResourceManager.GetString("TopViewDirectionY", resourceCulture);

        internal static string TopViewDirectionZ => ResourceManager.GetString("TopViewDirectionZ", resourceCulture);

        internal static string TracelinesToolComplete => ResourceManager.GetString("TracelinesToolComplete", resourceCulture);

        internal static string TracelinesToolCompleteHint => ResourceManager.GetString("TracelinesToolCompleteHint", resourceCulture);

        internal static string TracelinesToolCreateCommandText => ResourceManager.GetString("TracelinesToolCreateCommandText", resourceCulture);

        internal static string TracelinesToolSelect1stReference => ResourceManager.GetString("TracelinesToolSelect1stReference", resourceCulture);

        internal static string TracelinesToolSelect1stReferenceHint => ResourceManager.GetString("TracelinesToolSelect1stReferenceHint", resourceCulture);

        internal static string TracelinesToolSelect2ndReference => ResourceManager.GetString("TracelinesToolSelect2ndReference", resourceCulture);

        internal static string TracelinesToolSelect2ndReferenceHint => ResourceManager.GetString("TracelinesToolSelect2ndReferenceHint", resourceCulture);

        internal static string TracePartsWebURL => ResourceManager.GetString("TracePartsWebURL", resourceCulture);

        internal static string TransformParts => ResourceManager.GetString("TransformParts", resourceCulture);

        internal static string TransformToolDimensionStalkerSuccessMessage => ResourceManager.GetString("TransformToolDimensionStalkerSuccessMessage", resourceCulture);

        internal static string TransitionRatioHint => ResourceManager.GetString("TransitionRatioHint", resourceCulture);

        internal static string TranslationCommand => ResourceManager.GetString("TranslationCommand", resourceCulture);

        internal static string TranslationContainsFaultyBodies => ResourceManager.GetString("TranslationContainsFaultyBodies", resourceCulture);

        internal static string TranslationContainsLightWeightBodies => ResourceManager.GetString("TranslationContainsLightWeightBodies", resourceCulture);

        internal static string TranslationContainsLightWeightBody => ResourceManager.GetString("TranslationContainsLightWeightBody", resourceCulture);

        internal static string Transparency => ResourceManager.GetString("Transparency", resourceCulture);

        internal static string TrimBothCommandName => ResourceManager.GetString("TrimBothCommandName", resourceCulture);

        internal static string TrimOneCommandName => ResourceManager.GetString("TrimOneCommandName", resourceCulture);

        internal static string TrimOptionsGroup => ResourceManager.GetString("TrimOptionsGroup", resourceCulture);

        internal static string VALDANOAboutString => ResourceManager.GetString("VALDANOAboutString", resourceCulture);

        internal static string VALDANOAboutTitle => ResourceManager.GetString("VALDANOAboutTitle", resourceCulture);

        internal static string VALDANOAddinsTitle => ResourceManager.GetString("VALDANOAddinsTitle", resourceCulture);

        internal static string VALDANOContactHint => ResourceManager.GetString("VALDANOContactHint", resourceCulture);

        internal static string VALDANOCopyright => ResourceManager.GetString("VALDANOCopyright", resourceCulture);

        internal static string ValdanoCreateNoteCommandHint => ResourceManager.GetString("ValdanoCreateNoteCommandHint", resourceCulture);

        internal static string ValdanoCreateNoteCommandText => ResourceManager.GetString("ValdanoCreateNoteCommandText", resourceCulture);

        internal static string VALDANOExit => ResourceManager.GetString("VALDANOExit", resourceCulture);

        internal static string VALDANOLicenseSubtitle => ResourceManager.GetString("VALDANOLicenseSubtitle", resourceCulture);

        internal static string VALDANOLicenseTitle => ResourceManager.GetString("VALDANOLicenseTitle", resourceCulture);

        internal static string VALDANOOptions => ResourceManager.GetString("VALDANOOptions", resourceCulture);

        internal static string VALDANOOptionsHint => ResourceManager.GetString("VALDANOOptionsHint", resourceCulture);

        internal static string VALDANOOptionsLong => ResourceManager.GetString("VALDANOOptionsLong", resourceCulture);

        internal static string VALDANOProductName => ResourceManager.GetString("VALDANOProductName", resourceCulture);

        internal static string VALDANOResourcesTitle => ResourceManager.GetString("VALDANOResourcesTitle", resourceCulture);

        internal static string ELMEVIKDesignRibbon => ResourceManager.GetString("ELMEVIKDesignRibbon", resourceCulture);

        internal static string ELMEVIKDetailRibbon => ResourceManager.GetString("ELMEVIKDetailRibbon", resourceCulture);

        internal static string TurnProfileErrorNoAxis => ResourceManager.GetString("TurnProfileErrorNoAxis", resourceCulture);

        internal static string TurnProfileErrorNoImprintPlane => ResourceManager.GetString("TurnProfileErrorNoImprintPlane", resourceCulture);

        internal static string TurnProfileErrorNoSelectedFace => ResourceManager.GetString("TurnProfileErrorNoSelectedFace", resourceCulture);

        internal static string TurnProfileErrorNoSelectedFaceBody => ResourceManager.GetString("TurnProfileErrorNoSelectedFaceBody", resourceCulture);

        internal static string TurnProfileOffsetLabel => ResourceManager.GetString("TurnProfileOffsetLabel", resourceCulture);

        internal static string TurnProfileToolOptionsGroupHeader => ResourceManager.GetString("TurnProfileToolOptionsGroupHeader", resourceCulture);

        internal static string TypeColumnLabel => ResourceManager.GetString("TypeColumnLabel", resourceCulture);

        internal static string UnableToParseDouble => ResourceManager.GetString("UnableToParseDouble", resourceCulture);

        internal static string UnableToStopScriptMessage => ResourceManager.GetString("UnableToStopScriptMessage", resourceCulture);

        internal static string UndoEditFaceCurvePoint => ResourceManager.GetString("UndoEditFaceCurvePoint", resourceCulture);

        internal static string UndoEditSpline => ResourceManager.GetString("UndoEditSpline", resourceCulture);

        internal static string UndoOperationAffectsMultipleDocuments => ResourceManager.GetString("UndoOperationAffectsMultipleDocuments", resourceCulture);

        internal static string UndoPickCurvePointOnSolid => ResourceManager.GetString("UndoPickCurvePointOnSolid", resourceCulture);

        internal static string UndoStepColumnLabel => ResourceManager.GetString("UndoStepColumnLabel", resourceCulture);

        internal static string UnequallyDisposedProfileCommand => ResourceManager.GetString("UnequallyDisposedProfileCommand", resourceCulture);

        internal static string UnequallyDisposedProfileValueCommand => ResourceManager.GetString("UnequallyDisposedProfileValueCommand", resourceCulture);

        internal static string UnitAreaShapeCommand => ResourceManager.GetString("UnitAreaShapeCommand", resourceCulture);

        internal static string UnitMicrometerSymbol => ResourceManager.GetString("UnitMicrometerSymbol", resourceCulture);

        internal static string UnitMilsSymbol => ResourceManager.GetString("UnitMilsSymbol", resourceCulture);

        internal static string UnitNanometerSymbol => ResourceManager.GetString("UnitNanometerSymbol", resourceCulture);

        internal static string Units => ResourceManager.GetString("Units", resourceCulture);

        internal static string UnitsAuto => ResourceManager.GetString("UnitsAuto", resourceCulture);

        internal static string UnitsCentimeters => ResourceManager.GetString("UnitsCentimeters", resourceCulture);

        internal static string UnitsDensityCM => ResourceManager.GetString("UnitsDensityCM", resourceCulture);

        internal static string UnitsDensityFT => ResourceManager.GetString("UnitsDensityFT", resourceCulture);

        internal static string UnitsDensityIN => ResourceManager.GetString("UnitsDensityIN", resourceCulture);

        internal static string UnitsDensityM => ResourceManager.GetString("UnitsDensityM", resourceCulture);

        internal static string UnitsDensityMM => ResourceManager.GetString("UnitsDensityMM", resourceCulture);

        internal static string UnitsDerivedDensity => ResourceManager.GetString("UnitsDerivedDensity", resourceCulture);

        internal static string UnitsFeet => ResourceManager.GetString("UnitsFeet", resourceCulture);

        internal static string UnitsFeetAndInches => ResourceManager.GetString("UnitsFeetAndInches", resourceCulture);

        internal static string UnitsGrams => ResourceManager.GetString("UnitsGrams", resourceCulture);

        internal static string UnitsImperial => ResourceManager.GetString("UnitsImperial", resourceCulture);

        internal static string UnitsInches => ResourceManager.GetString("UnitsInches", resourceCulture);

        internal static string UnitsIndependentDensity => ResourceManager.GetString("UnitsIndependentDensity", resourceCulture);

        internal static string UnitsKilograms => ResourceManager.GetString("UnitsKilograms", resourceCulture);

        internal static string UnitsKilometers => ResourceManager.GetString("UnitsKilometers", resourceCulture);

        internal static string UnitsMeters => ResourceManager.GetString("UnitsMeters", resourceCulture);

        internal static string UnitsMetric => ResourceManager.GetString("UnitsMetric", resourceCulture);

        internal static string UnitsMicrometers => ResourceManager.GetString("UnitsMicrometers", resourceCulture);

        internal static string UnitsMiles => ResourceManager.GetString("UnitsMiles", resourceCulture);

        internal static string UnitsMillimeters => ResourceManager.GetString("UnitsMillimeters", resourceCulture);

        internal static string UnitsMils => ResourceManager.GetString("UnitsMils", resourceCulture);

        internal static string UnitsNanometers => ResourceManager.GetString("UnitsNanometers", resourceCulture);

        internal static string UnitsOunces => ResourceManager.GetString("UnitsOunces", resourceCulture);

        internal static string UnitsPounds => ResourceManager.GetString("UnitsPounds", resourceCulture);

        internal static string UnitValueCommand => ResourceManager.GetString("UnitValueCommand", resourceCulture);

        internal static string UnknownApplication => ResourceManager.GetString("UnknownApplication", resourceCulture);

        internal static string UnknownCopyright => ResourceManager.GetString("UnknownCopyright", resourceCulture);

        internal static string UnknownFileType => ResourceManager.GetString("UnknownFileType", resourceCulture);

        internal static string UnshareFailureText => ResourceManager.GetString("UnshareFailureText", resourceCulture);

        internal static string UnshareOptionsGroup => ResourceManager.GetString("UnshareOptionsGroup", resourceCulture);

        internal static string UnshareText => ResourceManager.GetString("UnshareText", resourceCulture);

        internal static string UnshareTopoToolOptionsTitle => ResourceManager.GetString("UnshareTopoToolOptionsTitle", resourceCulture);

        internal static string UpdateAnnotationsReadingDirectionCommandName => ResourceManager.GetString("UpdateAnnotationsReadingDirectionCommandName", resourceCulture);

        internal static string UpdateComponentsOnPatternCommandName => ResourceManager.GetString("UpdateComponentsOnPatternCommandName", resourceCulture);

        internal static string UpdateIdfFileCommandName => ResourceManager.GetString("UpdateIdfFileCommandName", resourceCulture);

        internal static string UpgradedModelText => ResourceManager.GetString("UpgradedModelText", resourceCulture);

        internal static string UpgradeFailureText => ResourceManager.GetString("UpgradeFailureText", resourceCulture);

        internal static string UpgradeText => ResourceManager.GetString("UpgradeText", resourceCulture);

        internal static string UpperCase => ResourceManager.GetString("UpperCase", resourceCulture);

        internal static string ValidationActualValueColumn => ResourceManager.GetString("ValidationActualValueColumn", resourceCulture);

        internal static string ValidationExpectedValueColumn => ResourceManager.GetString("ValidationExpectedValueColumn", resourceCulture);

        internal static string ValidationMainInstructionLabel => ResourceManager.GetString("ValidationMainInstructionLabel", resourceCulture);

        internal static string ValidationObjectColumn => ResourceManager.GetString("ValidationObjectColumn", resourceCulture);

        internal static string ValidationPropertyColumn => ResourceManager.GetString("ValidationPropertyColumn", resourceCulture);

        internal static string ValidationStatusColumn => ResourceManager.GetString("ValidationStatusColumn", resourceCulture);

        internal static string ValidationStatusDifferent => ResourceManager.GetString("ValidationStatusDifferent", resourceCulture);

        internal static string ValidationStatusMissingActual => ResourceManager.GetString("ValidationStatusMissingActual", resourceCulture);

        internal static string ValidationStatusMissingExpected => ResourceManager.GetString("ValidationStatusMissingExpected", resourceCulture);

        internal static string ValidationStatusOK => ResourceManager.GetString("ValidationStatusOK", resourceCulture);

        internal static string ValidationSummaryColumn => ResourceManager.GetString("ValidationSummaryColumn", resourceCulture);

        internal static string ValidationSummaryDifferent => ResourceManager.GetString("ValidationSummaryDifferent", resourceCulture);

        internal static string ValidationSummaryMissingActual => ResourceManager.GetString("ValidationSummaryMissingActual", resourceCulture);

        internal static string ValidationSummaryMissingExpected => ResourceManager.GetString("ValidationSummaryMissingExpected", resourceCulture);

        internal static string ValidationSummaryPartial => ResourceManager.GetString("ValidationSummaryPartial", resourceCulture);

        internal static string ValueControlledByAIM => ResourceManager.GetString("ValueControlledByAIM", resourceCulture);

        internal static string ValueMustBeNonNegativeDouble => ResourceManager.GetString("ValueMustBeNonNegativeDouble", resourceCulture);

        internal static string ValueMustBeNonZero => ResourceManager.GetString("ValueMustBeNonZero", resourceCulture);

        internal static string ValueMustBePositiveDouble => ResourceManager.GetString("ValueMustBePositiveDouble", resourceCulture);

        internal static string ValueMustBePositiveInt => ResourceManager.GetString("ValueMustBePositiveInt", resourceCulture);

        internal static string ValueOutOfRange => ResourceManager.GetString("ValueOutOfRange", resourceCulture);

        internal static string VectorizeImageOptionsHeader => ResourceManager.GetString("VectorizeImageOptionsHeader", resourceCulture);

        internal static string VectorizeImageOptionSmoothing => ResourceManager.GetString("VectorizeImageOptionSmoothing", resourceCulture);

        internal static string VectorizeImageOptionSmoothingHint => ResourceManager.GetString("VectorizeImageOptionSmoothingHint", resourceCulture);

        internal static string VectorizeImageOptionSmoothness => ResourceManager.GetString("VectorizeImageOptionSmoothness", resourceCulture);

        internal static string VectorizeImageOptionSmoothnessHint => ResourceManager.GetString("VectorizeImageOptionSmoothnessHint", resourceCulture);

        internal static string VectorizeImageOptionThreshold => ResourceManager.GetString("VectorizeImageOptionThreshold", resourceCulture);

        internal static string VectorizeImageOptionThresholdHint => ResourceManager.GetString("VectorizeImageOptionThresholdHint", resourceCulture);

        internal static string VectorizeImageOptionTraceMethod => ResourceManager.GetString("VectorizeImageOptionTraceMethod", resourceCulture);

        internal static string VelocityValueInfoName => ResourceManager.GetString("VelocityValueInfoName", resourceCulture);

        internal static string VeryLooseCharacterSpacingCommandName => ResourceManager.GetString("VeryLooseCharacterSpacingCommandName", resourceCulture);

        internal static string VeryTightCharacterSpacingCommandName => ResourceManager.GetString("VeryTightCharacterSpacingCommandName", resourceCulture);

        internal static string VideoFileDialogTitle => ResourceManager.GetString("VideoFileDialogTitle", resourceCulture);

        internal static string ViewArrangementFour => ResourceManager.GetString("ViewArrangementFour", resourceCulture);

        internal static string ViewArrangementOne => ResourceManager.GetString("ViewArrangementOne", resourceCulture);

        internal static string ViewArrangementTwoHorizontal => ResourceManager.GetString("ViewArrangementTwoHorizontal", resourceCulture);

        internal static string ViewArrangementTwoVertical => ResourceManager.GetString("ViewArrangementTwoVertical", resourceCulture);

        internal static string ViewerRibbon => ResourceManager.GetString("ViewerRibbon", resourceCulture);

        internal static string ViewGroupsLabel => ResourceManager.GetString("ViewGroupsLabel", resourceCulture);

        internal static string ViewOptionsGroup => ResourceManager.GetString("ViewOptionsGroup", resourceCulture);

        internal static string ViewStateCreate => ResourceManager.GetString("ViewStateCreate", resourceCulture);

        internal static string ViewStateFormInvalidName => ResourceManager.GetString("ViewStateFormInvalidName", resourceCulture);

        internal static string ViewStateFormNothingSelectedToStoreError => ResourceManager.GetString("ViewStateFormNothingSelectedToStoreError", resourceCulture);

        internal static string ViewStateModify => ResourceManager.GetString("ViewStateModify", resourceCulture);

        internal static string ViewStateReplace => ResourceManager.GetString("ViewStateReplace", resourceCulture);

        internal static string VirtualSharpRenderingType_Dot => ResourceManager.GetString("VirtualSharpRenderingType_Dot", resourceCulture);

        internal static string VirtualSharpRenderingType_None => ResourceManager.GetString("VirtualSharpRenderingType_None", resourceCulture);

        internal static string VirtualSharpRenderingType_Plus => ResourceManager.GetString("VirtualSharpRenderingType_Plus", resourceCulture);

        internal static string VirtualSharpRenderingType_Star => ResourceManager.GetString("VirtualSharpRenderingType_Star", resourceCulture);

        internal static string VirtualSharpRenderingType_Witness => ResourceManager.GetString("VirtualSharpRenderingType_Witness", resourceCulture);

        internal static string VolumeExtractOptionsTitle => ResourceManager.GetString("VolumeExtractOptionsTitle", resourceCulture);
    }
}
