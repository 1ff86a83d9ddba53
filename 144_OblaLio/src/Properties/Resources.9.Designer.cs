namespace OblaLio.Properties {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    internal partial class Resources {

        internal static string GDTDecodingCircularRunoutSliderLabel {
            get {
                return ResourceManager.GetString("GDTDecodingCircularRunoutSliderLabel", resourceCulture);
            }
        }
        
        internal static string GDTDecodingEvelopeRuleHeader {
            get {
                return ResourceManager.GetString("GDTDecodingEvelopeRuleHeader", resourceCulture);
            }
        }
        
        internal static string GDTDecodingEvelopeRuleSliderLabel {
            get {
                return ResourceManager.GetString("GDTDecodingEvelopeRuleSliderLabel", resourceCulture);
            }
        }
        
        internal static string GDTDecodingExaggerationFineTuningLabel {
            get {
                return ResourceManager.GetString("GDTDecodingExaggerationFineTuningLabel", resourceCulture);
            }
        }
        
        internal static string GDTDecodingFRTZFOptionsHeader {
            get {
                return ResourceManager.GetString("GDTDecodingFRTZFOptionsHeader", resourceCulture);
            }
        }
        
        internal static string GDTDecodingOptionsTitle {
            get {
                return ResourceManager.GetString("GDTDecodingOptionsTitle", resourceCulture);
            }
        }
        
        internal static string GDTDecodingScaleLabel {
            get {
                return ResourceManager.GetString("GDTDecodingScaleLabel", resourceCulture);
            }
        }
        
        internal static string GDTDecodingSliderItemFRTZFHint {
            get {
                return ResourceManager.GetString("GDTDecodingSliderItemFRTZFHint", resourceCulture);
            }
        }
        
        internal static string GDTDecodingTolExplorerActualSizeLabel {
            get {
                return ResourceManager.GetString("GDTDecodingTolExplorerActualSizeLabel", resourceCulture);
            }
        }
        
        internal static string GDTDecodingTolExplorerFormBonusLabel {
            get {
                return ResourceManager.GetString("GDTDecodingTolExplorerFormBonusLabel", resourceCulture);
            }
        }
        
        internal static string GDTDecodingTolExplorerHeader {
            get {
                return ResourceManager.GetString("GDTDecodingTolExplorerHeader", resourceCulture);
            }
        }
        
        internal static string GDTDecodingTolExplorerLMCSizeLabel {
            get {
                return ResourceManager.GetString("GDTDecodingTolExplorerLMCSizeLabel", resourceCulture);
            }
        }
        
        internal static string GDTDecodingTolExplorerMMCSizeLabel {
            get {
                return ResourceManager.GetString("GDTDecodingTolExplorerMMCSizeLabel", resourceCulture);
            }
        }
        
        internal static string GDTDecodingTolExplorerNominalSizeLabel {
            get {
                return ResourceManager.GetString("GDTDecodingTolExplorerNominalSizeLabel", resourceCulture);
            }
        }
        
        internal static string GDTDecodingTransparencyLabel {
            get {
                return ResourceManager.GetString("GDTDecodingTransparencyLabel", resourceCulture);
            }
        }
        
        internal static string GDTDimensionTitle {
            get {
                return ResourceManager.GetString("GDTDimensionTitle", resourceCulture);
            }
        }
        
        internal static string GDTFlatnessSymbolText {
            get {
                return ResourceManager.GetString("GDTFlatnessSymbolText", resourceCulture);
            }
        }
        
        internal static string GDTFlatnessToleranceZoneTextWithNoModifiersandDatumReferences {
            get {
                return ResourceManager.GetString("GDTFlatnessToleranceZoneTextWithNoModifiersandDatumReferences", resourceCulture);
            }
        }
        
        internal static string GDTFreeStateSymbolTitle {
            get {
                return ResourceManager.GetString("GDTFreeStateSymbolTitle", resourceCulture);
            }
        }
        
        internal static string GDTLicenseLabel {
            get {
                return ResourceManager.GetString("GDTLicenseLabel", resourceCulture);
            }
        }
        
        internal static string GDTLMCModifierText {
            get {
                return ResourceManager.GetString("GDTLMCModifierText", resourceCulture);
            }
        }
        
        internal static string GDTMMCModifierText {
            get {
                return ResourceManager.GetString("GDTMMCModifierText", resourceCulture);
            }
        }
        
        internal static string GDTModifierConstraintLocationFeaturesDRFFailToConstrainText {
            get {
                return ResourceManager.GetString("GDTModifierConstraintLocationFeaturesDRFFailToConstrainText", resourceCulture);
            }
        }
        
        internal static string GDTModifierConstraintLocationFeaturesDRFFullyConstrainedText {
            get {
                return ResourceManager.GetString("GDTModifierConstraintLocationFeaturesDRFFullyConstrainedText", resourceCulture);
            }
        }
        
        internal static string GDTModifierConstraintLocationFeaturesNoDRFText {
            get {
                return ResourceManager.GetString("GDTModifierConstraintLocationFeaturesNoDRFText", resourceCulture);
            }
        }
        
        internal static string GDTModifierConstraintLocationSingleFeatureDatumReferencesText {
            get {
                return ResourceManager.GetString("GDTModifierConstraintLocationSingleFeatureDatumReferencesText", resourceCulture);
            }
        }
        
        internal static string GDTModifierConstraintNoConstraintsText {
            get {
                return ResourceManager.GetString("GDTModifierConstraintNoConstraintsText", resourceCulture);
            }
        }
        
        internal static string GDTModifierConstraintOrientationFeaturesDRFFailToConstrainText {
            get {
                return ResourceManager.GetString("GDTModifierConstraintOrientationFeaturesDRFFailToConstrainText", resourceCulture);
            }
        }
        
        internal static string GDTModifierConstraintOrientationFeaturesDRFFullyConstrainedText {
            get {
                return ResourceManager.GetString("GDTModifierConstraintOrientationFeaturesDRFFullyConstrainedText", resourceCulture);
            }
        }
        
        internal static string GDTModifierConstraintOrientationFeaturesNoDatumReferencesText {
            get {
                return ResourceManager.GetString("GDTModifierConstraintOrientationFeaturesNoDatumReferencesText", resourceCulture);
            }
        }
        
        internal static string GDTModifierConstraintOrientationSingleFeatureDatumReferencesText {
            get {
                return ResourceManager.GetString("GDTModifierConstraintOrientationSingleFeatureDatumReferencesText", resourceCulture);
            }
        }
        
        internal static string GDTModifierFieldTemplateText {
            get {
                return ResourceManager.GetString("GDTModifierFieldTemplateText", resourceCulture);
            }
        }
        
        internal static string GDTModifierModContinuousFeatureText {
            get {
                return ResourceManager.GetString("GDTModifierModContinuousFeatureText", resourceCulture);
            }
        }
        
        internal static string GDTModifierModEnvelopeRuleIndependentText {
            get {
                return ResourceManager.GetString("GDTModifierModEnvelopeRuleIndependentText", resourceCulture);
            }
        }
        
        internal static string GDTModifierModFreeStateText {
            get {
                return ResourceManager.GetString("GDTModifierModFreeStateText", resourceCulture);
            }
        }
        
        internal static string GDTModifierModLMCText {
            get {
                return ResourceManager.GetString("GDTModifierModLMCText", resourceCulture);
            }
        }
        
        internal static string GDTModifierModMMCText {
            get {
                return ResourceManager.GetString("GDTModifierModMMCText", resourceCulture);
            }
        }
        
        internal static string GDTModifierModProjectedToleranceZoneText {
            get {
                return ResourceManager.GetString("GDTModifierModProjectedToleranceZoneText", resourceCulture);
            }
        }
        
        internal static string GDTModifierModRFSText {
            get {
                return ResourceManager.GetString("GDTModifierModRFSText", resourceCulture);
            }
        }
        
        internal static string GDTModifierModStatisticalAnalsysisText {
            get {
                return ResourceManager.GetString("GDTModifierModStatisticalAnalsysisText", resourceCulture);
            }
        }
        
        internal static string GDTPerpendicularitySymbolText {
            get {
                return ResourceManager.GetString("GDTPerpendicularitySymbolText", resourceCulture);
            }
        }
        
        internal static string GDTPerpendicularityToleranceZoneTextWithModifersandDatumReferences {
            get {
                return ResourceManager.GetString("GDTPerpendicularityToleranceZoneTextWithModifersandDatumReferences", resourceCulture);
            }
        }
        
        internal static string GDTPositionCylindricalToleranceZoneText {
            get {
                return ResourceManager.GetString("GDTPositionCylindricalToleranceZoneText", resourceCulture);
            }
        }
        
        internal static string GDTPositionSymbolTextSingular {
            get {
                return ResourceManager.GetString("GDTPositionSymbolTextSingular", resourceCulture);
            }
        }
        
        internal static string GDTPostionSymbolTextPlural {
            get {
                return ResourceManager.GetString("GDTPostionSymbolTextPlural", resourceCulture);
            }
        }
        
        internal static string GDTPrimaryDatumCompoundCurvedSurfacesText {
            get {
                return ResourceManager.GetString("GDTPrimaryDatumCompoundCurvedSurfacesText", resourceCulture);
            }
        }
        
        internal static string GDTPrimaryDatumCylindricalConicalText {
            get {
                return ResourceManager.GetString("GDTPrimaryDatumCylindricalConicalText", resourceCulture);
            }
        }
        
        internal static string GDTPrimaryDatumPlanarText {
            get {
                return ResourceManager.GetString("GDTPrimaryDatumPlanarText", resourceCulture);
            }
        }
        
        internal static string GDTPrimaryDatumSlabSlotText {
            get {
                return ResourceManager.GetString("GDTPrimaryDatumSlabSlotText", resourceCulture);
            }
        }
        
        internal static string GDTPrimaryDatumSphericalText {
            get {
                return ResourceManager.GetString("GDTPrimaryDatumSphericalText", resourceCulture);
            }
        }
        
        internal static string GDTPrimaryDatumTemplate {
            get {
                return ResourceManager.GetString("GDTPrimaryDatumTemplate", resourceCulture);
            }
        }
        
        internal static string GDTPrimaryPlanarDatumTextWithFollowingDatums {
            get {
                return ResourceManager.GetString("GDTPrimaryPlanarDatumTextWithFollowingDatums", resourceCulture);
            }
        }
        
        internal static string GDTPrimaryPlanarDatumTextWithNoFollowingDatums {
            get {
                return ResourceManager.GetString("GDTPrimaryPlanarDatumTextWithNoFollowingDatums", resourceCulture);
            }
        }
        
        internal static string GDTSecondaryDatumPlanarText {
            get {
                return ResourceManager.GetString("GDTSecondaryDatumPlanarText", resourceCulture);
            }
        }
        
        internal static string GDTSecondaryPlanarDatumTextWithFollowingDatums {
            get {
                return ResourceManager.GetString("GDTSecondaryPlanarDatumTextWithFollowingDatums", resourceCulture);
            }
        }
        
        internal static string GDTSecondaryPlanarDatumTextWithNoFollowingDatums {
            get {
                return ResourceManager.GetString("GDTSecondaryPlanarDatumTextWithNoFollowingDatums", resourceCulture);
            }
        }
        
        internal static string GDTSecondaryTertiaryDatumTemplate {
            get {
                return ResourceManager.GetString("GDTSecondaryTertiaryDatumTemplate", resourceCulture);
            }
        }
        
        internal static string GDTStandardASME {
            get {
                return ResourceManager.GetString("GDTStandardASME", resourceCulture);
            }
        }
        
        internal static string GDTStandardISO {
            get {
                return ResourceManager.GetString("GDTStandardISO", resourceCulture);
            }
        }
        
        internal static string GDTStatisticalToleranceText {
            get {
                return ResourceManager.GetString("GDTStatisticalToleranceText", resourceCulture);
            }
        }
        
        internal static string GDTStatisticalToleranceTitle {
            get {
                return ResourceManager.GetString("GDTStatisticalToleranceTitle", resourceCulture);
            }
        }
        
        internal static string GDTSurfaceProfileSymbolText {
            get {
                return ResourceManager.GetString("GDTSurfaceProfileSymbolText", resourceCulture);
            }
        }
        
        internal static string GDTSurfaceProfileToleranceZoneText {
            get {
                return ResourceManager.GetString("GDTSurfaceProfileToleranceZoneText", resourceCulture);
            }
        }
        
        internal static string GDTSymbolCFCCircularityText {
            get {
                return ResourceManager.GetString("GDTSymbolCFCCircularityText", resourceCulture);
            }
        }
        
        internal static string GDTSymbolCFCCircularRunoutText {
            get {
                return ResourceManager.GetString("GDTSymbolCFCCircularRunoutText", resourceCulture);
            }
        }
        
        internal static string GDTSymbolCFCDiameterText {
            get {
                return ResourceManager.GetString("GDTSymbolCFCDiameterText", resourceCulture);
            }
        }
        
        internal static string GDTSymbolCFCFlatnessMedianPlaneText {
            get {
                return ResourceManager.GetString("GDTSymbolCFCFlatnessMedianPlaneText", resourceCulture);
            }
        }
        
        internal static string GDTSymbolCFCMedianLineStraightnessText {
            get {
                return ResourceManager.GetString("GDTSymbolCFCMedianLineStraightnessText", resourceCulture);
            }
        }
        
        internal static string GDTSymbolCFCOrientationBoreShaftText {
            get {
                return ResourceManager.GetString("GDTSymbolCFCOrientationBoreShaftText", resourceCulture);
            }
        }
        
        internal static string GDTSymbolCFCOrientationSlabSlotText {
            get {
                return ResourceManager.GetString("GDTSymbolCFCOrientationSlabSlotText", resourceCulture);
            }
        }
        
        internal static string GDTSymbolCFCOrientationStraightSurfaceLines {
            get {
                return ResourceManager.GetString("GDTSymbolCFCOrientationStraightSurfaceLines", resourceCulture);
            }
        }
        
        internal static string GDTSymbolCFCOrientationTypesBoresShaftsText {
            get {
                return ResourceManager.GetString("GDTSymbolCFCOrientationTypesBoresShaftsText", resourceCulture);
            }
        }
        
        internal static string GDTSymbolCFCOrientationTypesSlabsSlotsText {
            get {
                return ResourceManager.GetString("GDTSymbolCFCOrientationTypesSlabsSlotsText", resourceCulture);
            }
        }
        
        internal static string GDTSymbolCFCOrientationTypesSurfaceStraightLinesText {
            get {
                return ResourceManager.GetString("GDTSymbolCFCOrientationTypesSurfaceStraightLinesText", resourceCulture);
            }
        }
        
        internal static string GDTSymbolCFCOrientationTypesTotalRunoutText {
            get {
                return ResourceManager.GetString("GDTSymbolCFCOrientationTypesTotalRunoutText", resourceCulture);
            }
        }
        
        internal static string GDTSymbolCFCPositionCylinderConePText {
            get {
                return ResourceManager.GetString("GDTSymbolCFCPositionCylinderConePText", resourceCulture);
            }
        }
        
        internal static string GDTSymbolCFCPositionCylinderConeText {
            get {
                return ResourceManager.GetString("GDTSymbolCFCPositionCylinderConeText", resourceCulture);
            }
        }
        
        internal static string GDTSymbolCFCSurfaceLineStraightnessText {
            get {
                return ResourceManager.GetString("GDTSymbolCFCSurfaceLineStraightnessText", resourceCulture);
            }
        }
        
        internal static string GDTSymbolCFCWidthText {
            get {
                return ResourceManager.GetString("GDTSymbolCFCWidthText", resourceCulture);
            }
        }
        
        internal static string GDTSymbolFeatureBoreText {
            get {
                return ResourceManager.GetString("GDTSymbolFeatureBoreText", resourceCulture);
            }
        }
        
        internal static string GDTSymbolFeatureConicalSurfaceText {
            get {
                return ResourceManager.GetString("GDTSymbolFeatureConicalSurfaceText", resourceCulture);
            }
        }
        
        internal static string GDTSymbolFeatureCylindricalSurfaceText {
            get {
                return ResourceManager.GetString("GDTSymbolFeatureCylindricalSurfaceText", resourceCulture);
            }
        }
        
        internal static string GDTSymbolFeatureFeaturesText {
            get {
                return ResourceManager.GetString("GDTSymbolFeatureFeaturesText", resourceCulture);
            }
        }
        
        internal static string GDTSymbolFeaturePlanarSurfaceText {
            get {
                return ResourceManager.GetString("GDTSymbolFeaturePlanarSurfaceText", resourceCulture);
            }
        }
        
        internal static string GDTSymbolFeatureShaftText {
            get {
                return ResourceManager.GetString("GDTSymbolFeatureShaftText", resourceCulture);
            }
        }
        
        internal static string GDTSymbolFeatureSlabText {
            get {
                return ResourceManager.GetString("GDTSymbolFeatureSlabText", resourceCulture);
            }
        }
        
        internal static string GDTSymbolFeatureSlotText {
            get {
                return ResourceManager.GetString("GDTSymbolFeatureSlotText", resourceCulture);
            }
        }
        
        internal static string GDTSymbolFeatureSphericalSurfaceText {
            get {
                return ResourceManager.GetString("GDTSymbolFeatureSphericalSurfaceText", resourceCulture);
            }
        }
        
        internal static string GDTSymbolNumPlural {
            get {
                return ResourceManager.GetString("GDTSymbolNumPlural", resourceCulture);
            }
        }
        
        internal static string GDTSymbolNumSingular {
            get {
                return ResourceManager.GetString("GDTSymbolNumSingular", resourceCulture);
            }
        }
        
        internal static string GDTSymbolToolNameAngularityText {
            get {
                return ResourceManager.GetString("GDTSymbolToolNameAngularityText", resourceCulture);
            }
        }
        
        internal static string GDTSymbolToolNameCircularityText {
            get {
                return ResourceManager.GetString("GDTSymbolToolNameCircularityText", resourceCulture);
            }
        }
        
        internal static string GDTSymbolToolNameCircularRunoutText {
            get {
                return ResourceManager.GetString("GDTSymbolToolNameCircularRunoutText", resourceCulture);
            }
        }
        
        internal static string GDTSymbolToolNameCylindricityText {
            get {
                return ResourceManager.GetString("GDTSymbolToolNameCylindricityText", resourceCulture);
            }
        }
        
        internal static string GDTSymbolToolNameDepthText {
            get {
                return ResourceManager.GetString("GDTSymbolToolNameDepthText", resourceCulture);
            }
        }
        
        internal static string GDTSymbolToolNameDiameterText {
            get {
                return ResourceManager.GetString("GDTSymbolToolNameDiameterText", resourceCulture);
            }
        }
        
        internal static string GDTSymbolToolNameDimensionOriginText {
            get {
                return ResourceManager.GetString("GDTSymbolToolNameDimensionOriginText", resourceCulture);
            }
        }
        
        internal static string GDTSymbolToolNameFlatnessText {
            get {
                return ResourceManager.GetString("GDTSymbolToolNameFlatnessText", resourceCulture);
            }
        }
        
        internal static string GDTSymbolToolNameMLStraightnessText {
            get {
                return ResourceManager.GetString("GDTSymbolToolNameMLStraightnessText", resourceCulture);
            }
        }
        
        internal static string GDTSymbolToolNameParallelismText {
            get {
                return ResourceManager.GetString("GDTSymbolToolNameParallelismText", resourceCulture);
            }
        }
        
        internal static string GDTSymbolToolNamePerpendicularityText {
            get {
                return ResourceManager.GetString("GDTSymbolToolNamePerpendicularityText", resourceCulture);
            }
        }
        
        internal static string GDTSymbolToolNamePositionText {
            get {
                return ResourceManager.GetString("GDTSymbolToolNamePositionText", resourceCulture);
            }
        }
        
        internal static string GDTSymbolToolNameRadiusText {
            get {
                return ResourceManager.GetString("GDTSymbolToolNameRadiusText", resourceCulture);
            }
        }
        
        internal static string GDTSymbolToolNameSLStraightnessText {
            get {
                return ResourceManager.GetString("GDTSymbolToolNameSLStraightnessText", resourceCulture);
            }
        }
        
        internal static string GDTSymbolToolNameSphericalDiameterText {
            get {
                return ResourceManager.GetString("GDTSymbolToolNameSphericalDiameterText", resourceCulture);
            }
        }
        
        internal static string GDTSymbolToolNameStraighntessText {
            get {
                return ResourceManager.GetString("GDTSymbolToolNameStraighntessText", resourceCulture);
            }
        }
        
        internal static string GDTSymbolToolNameSurfaceProfileText {
            get {
                return ResourceManager.GetString("GDTSymbolToolNameSurfaceProfileText", resourceCulture);
            }
        }
        
        internal static string GDTSymbolToolNameTotalRunoutText {
            get {
                return ResourceManager.GetString("GDTSymbolToolNameTotalRunoutText", resourceCulture);
            }
        }
        
        internal static string GDTSymbolToolNameWidthText {
            get {
                return ResourceManager.GetString("GDTSymbolToolNameWidthText", resourceCulture);
            }
        }
        
        internal static string GDTTangentPlaneSymbolText {
            get {
                return ResourceManager.GetString("GDTTangentPlaneSymbolText", resourceCulture);
            }
        }
        
        internal static string GDTTangentPlaneSymbolTitle {
            get {
                return ResourceManager.GetString("GDTTangentPlaneSymbolTitle", resourceCulture);
            }
        }
        
        internal static string GDTTertiaryDatumPlanarText {
            get {
                return ResourceManager.GetString("GDTTertiaryDatumPlanarText", resourceCulture);
            }
        }
        
        internal static string GDTTertiaryPlanarDatumText {
            get {
                return ResourceManager.GetString("GDTTertiaryPlanarDatumText", resourceCulture);
            }
        }
        
        internal static string GDTThe {
            get {
                return ResourceManager.GetString("GDTThe", resourceCulture);
            }
        }
        
        internal static string GDTToleranceValueNoFollowingModifierText {
            get {
                return ResourceManager.GetString("GDTToleranceValueNoFollowingModifierText", resourceCulture);
            }
        }
        
        internal static string GDTToleranceValueShapeCircularRunoutText {
            get {
                return ResourceManager.GetString("GDTToleranceValueShapeCircularRunoutText", resourceCulture);
            }
        }
        
        internal static string GDTToleranceValueShapeCircularText {
            get {
                return ResourceManager.GetString("GDTToleranceValueShapeCircularText", resourceCulture);
            }
        }
        
        internal static string GDTToleranceValueShapeConicalText {
            get {
                return ResourceManager.GetString("GDTToleranceValueShapeConicalText", resourceCulture);
            }
        }
        
        internal static string GDTToleranceValueShapeCylindricalText {
            get {
                return ResourceManager.GetString("GDTToleranceValueShapeCylindricalText", resourceCulture);
            }
        }
        
        internal static string GDTToleranceValueShapeRadiusText {
            get {
                return ResourceManager.GetString("GDTToleranceValueShapeRadiusText", resourceCulture);
            }
        }
        
        internal static string GDTToleranceValueShapeSlabLikeText {
            get {
                return ResourceManager.GetString("GDTToleranceValueShapeSlabLikeText", resourceCulture);
            }
        }
        
        internal static string GDTToleranceValueShapeSphericalDiameterText {
            get {
                return ResourceManager.GetString("GDTToleranceValueShapeSphericalDiameterText", resourceCulture);
            }
        }
        
        internal static string GDTToleranceValueShapeStraightRibbonLikeText {
            get {
                return ResourceManager.GetString("GDTToleranceValueShapeStraightRibbonLikeText", resourceCulture);
            }
        }
        
        internal static string GDTToleranceValueShapeSurfaceProfileText {
            get {
                return ResourceManager.GetString("GDTToleranceValueShapeSurfaceProfileText", resourceCulture);
            }
        }
        
        internal static string GDTToleranceValueShapeSurfaceProfileUnequalText {
            get {
                return ResourceManager.GetString("GDTToleranceValueShapeSurfaceProfileUnequalText", resourceCulture);
            }
        }
        
        internal static string GDTToleranceValueShapeTotalRunoutText {
            get {
                return ResourceManager.GetString("GDTToleranceValueShapeTotalRunoutText", resourceCulture);
            }
        }
        
        internal static string GDTToleranceValueShapeTubeLikeText {
            get {
                return ResourceManager.GetString("GDTToleranceValueShapeTubeLikeText", resourceCulture);
            }
        }
        
        internal static string GDTToleranceValueShapeWidthText {
            get {
                return ResourceManager.GetString("GDTToleranceValueShapeWidthText", resourceCulture);
            }
        }
        
        internal static string GDTToleranceValueTemplate {
            get {
                return ResourceManager.GetString("GDTToleranceValueTemplate", resourceCulture);
            }
        }
        
        internal static string GDTToleranceValueValueCylindricalText {
            get {
                return ResourceManager.GetString("GDTToleranceValueValueCylindricalText", resourceCulture);
            }
        }
        
        internal static string GDTToleranceValueValueRibbonLikeText {
            get {
                return ResourceManager.GetString("GDTToleranceValueValueRibbonLikeText", resourceCulture);
            }
        }
        
        internal static string GDTToleranceValueValueSkinLikeText {
            get {
                return ResourceManager.GetString("GDTToleranceValueValueSkinLikeText", resourceCulture);
            }
        }
        
        internal static string GDTToleranceValueValueSlabLikeText {
            get {
                return ResourceManager.GetString("GDTToleranceValueValueSlabLikeText", resourceCulture);
            }
        }
        
        internal static string GDTToleranceValueValueSphericalText {
            get {
                return ResourceManager.GetString("GDTToleranceValueValueSphericalText", resourceCulture);
            }
        }
        
        internal static string GDTToleranceValueValueTubeLikeCylindricityText {
            get {
                return ResourceManager.GetString("GDTToleranceValueValueTubeLikeCylindricityText", resourceCulture);
            }
        }
        
        internal static string GDTToleranceValueZeroToleranceWithMMCModifier {
            get {
                return ResourceManager.GetString("GDTToleranceValueZeroToleranceWithMMCModifier", resourceCulture);
            }
        }
        
        internal static string GDTToleranceZoneSizeModifierTitle {
            get {
                return ResourceManager.GetString("GDTToleranceZoneSizeModifierTitle", resourceCulture);
            }
        }
        
        internal static string GDTToleranceZoneTitle {
            get {
                return ResourceManager.GetString("GDTToleranceZoneTitle", resourceCulture);
            }
        }
        
        internal static string GDTToolClickToPlaceDatumFeatureSymbolHint {
            get {
                return ResourceManager.GetString("GDTToolClickToPlaceDatumFeatureSymbolHint", resourceCulture);
            }
        }
        
        internal static string GDTToolClickToSetAnnotationPlaneHint {
            get {
                return ResourceManager.GetString("GDTToolClickToSetAnnotationPlaneHint", resourceCulture);
            }
        }
        
        internal static string GDTToolCompleteCreatingAllOverFeatureHint {
            get {
                return ResourceManager.GetString("GDTToolCompleteCreatingAllOverFeatureHint", resourceCulture);
            }
        }
        
        internal static string GDTToolCompleteCreatingFeatureHint {
            get {
                return ResourceManager.GetString("GDTToolCompleteCreatingFeatureHint", resourceCulture);
            }
        }
        
        internal static string GDTToolCompleteDatumFeatureHint {
            get {
                return ResourceManager.GetString("GDTToolCompleteDatumFeatureHint", resourceCulture);
            }
        }
        
        internal static string GDTToolOKText {
            get {
                return ResourceManager.GetString("GDTToolOKText", resourceCulture);
            }
        }
        
        internal static string GDTToolProcessDatumFeaturesSelection {
            get {
                return ResourceManager.GetString("GDTToolProcessDatumFeaturesSelection", resourceCulture);
            }
        }
        
        internal static string GDTToolProcessFeaturesDefinition {
            get {
                return ResourceManager.GetString("GDTToolProcessFeaturesDefinition", resourceCulture);
            }
        }
        
        internal static string GDTToolSelectEndLinearEdgeHint {
            get {
                return ResourceManager.GetString("GDTToolSelectEndLinearEdgeHint", resourceCulture);
            }
        }
        
        internal static string GDTToolSelectEndLinearEdgeText {
            get {
                return ResourceManager.GetString("GDTToolSelectEndLinearEdgeText", resourceCulture);
            }
        }
        
        internal static string GDTToolSelectLinearEdgeHint {
            get {
                return ResourceManager.GetString("GDTToolSelectLinearEdgeHint", resourceCulture);
            }
        }
        
        internal static string GDTToolSelectLinearEdgeText {
            get {
                return ResourceManager.GetString("GDTToolSelectLinearEdgeText", resourceCulture);
            }
        }
        
        internal static string GDTToolSelectOneOrMoreFacesHint {
            get {
                return ResourceManager.GetString("GDTToolSelectOneOrMoreFacesHint", resourceCulture);
            }
        }
        
        internal static string GDTToolSelectOneOrMoreFacesText {
            get {
                return ResourceManager.GetString("GDTToolSelectOneOrMoreFacesText", resourceCulture);
            }
        }
        
        internal static string GDTToolSelectOneOrMoreFeaturesHint {
            get {
                return ResourceManager.GetString("GDTToolSelectOneOrMoreFeaturesHint", resourceCulture);
            }
        }
        
        internal static string GDTToolSelectOneOrMoreFeaturesText {
            get {
                return ResourceManager.GetString("GDTToolSelectOneOrMoreFeaturesText", resourceCulture);
            }
        }
        
        internal static string GDTToolSelectStartLinearEdgeHint {
            get {
                return ResourceManager.GetString("GDTToolSelectStartLinearEdgeHint", resourceCulture);
            }
        }
        
        internal static string GDTToolSelectStartLinearEdgeText {
            get {
                return ResourceManager.GetString("GDTToolSelectStartLinearEdgeText", resourceCulture);
            }
        }
        
        internal static string GDTToolSelectSurfaceBetweenHint {
            get {
                return ResourceManager.GetString("GDTToolSelectSurfaceBetweenHint", resourceCulture);
            }
        }
        
        internal static string GDTToolSelectSurfaceBetweenText {
            get {
                return ResourceManager.GetString("GDTToolSelectSurfaceBetweenText", resourceCulture);
            }
        }
        
        internal static string GDTToolSymbolTextTemplate {
            get {
                return ResourceManager.GetString("GDTToolSymbolTextTemplate", resourceCulture);
            }
        }
        
        internal static string GDTTotalRunoutSymbolText {
            get {
                return ResourceManager.GetString("GDTTotalRunoutSymbolText", resourceCulture);
            }
        }
        
        internal static string GDTTotalRunoutToleranceZoneText {
            get {
                return ResourceManager.GetString("GDTTotalRunoutToleranceZoneText", resourceCulture);
            }
        }
        
        internal static string GDTUnableToLoadHelpError {
            get {
                return ResourceManager.GetString("GDTUnableToLoadHelpError", resourceCulture);
            }
        }
        
        internal static string GDTUnequalBilateralToleranceError {
            get {
                return ResourceManager.GetString("GDTUnequalBilateralToleranceError", resourceCulture);
            }
        }
        
        internal static string GDTUnitsInches {
            get {
                return ResourceManager.GetString("GDTUnitsInches", resourceCulture);
            }
        }
        
        internal static string GDTUnitsMillimeters {
            get {
                return ResourceManager.GetString("GDTUnitsMillimeters", resourceCulture);
            }
        }
        
        internal static string GeneralOptionsGroup {
            get {
                return ResourceManager.GetString("GeneralOptionsGroup", resourceCulture);
            }
        }
        
        internal static string GenericRestartRequired {
            get {
                return ResourceManager.GetString("GenericRestartRequired", resourceCulture);
            }
        }
        
        internal static string GenericSketchCurveGroup {
            get {
                return ResourceManager.GetString("GenericSketchCurveGroup", resourceCulture);
            }
        }
        
        internal static string SyrevexAbout {
            get {
                return ResourceManager.GetString("SyrevexAbout", resourceCulture);
            }
        }
        
        internal static string SyrevexAboutHint {
            get {
                return ResourceManager.GetString("SyrevexAboutHint", resourceCulture);
            }
        }
        
        internal static string SyrevexAddinsTitle {
            get {
                return ResourceManager.GetString("SyrevexAddinsTitle", resourceCulture);
            }
        }
        
        internal static string SyrevexAdvancedTitle {
            get {
                return ResourceManager.GetString("SyrevexAdvancedTitle", resourceCulture);
            }
        }
        
        internal static string SyrevexAppearanceTitle {
            get {
                return ResourceManager.GetString("SyrevexAppearanceTitle", resourceCulture);
            }
        }
        
        internal static string SyrevexContactHint {
            get {
                return ResourceManager.GetString("SyrevexContactHint", resourceCulture);
            }
        }
        
        internal static string SyrevexExit {
            get {
                return ResourceManager.GetString("SyrevexExit", resourceCulture);
            }
        }
    }
}
