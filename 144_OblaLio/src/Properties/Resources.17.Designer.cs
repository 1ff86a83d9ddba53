namespace OblaLio.Properties {
    internal partial class Resources {

        internal static string SrCalcFormDiscreteOpsGradient {
            get {
                return ResourceManager.GetString("SrCalcFormDiscreteOpsGradient", resourceCulture);
            }
        }
        
        internal static string SrCalcFormDiscreteOpsLaplacian {
            get {
                return ResourceManager.GetString("SrCalcFormDiscreteOpsLaplacian", resourceCulture);
            }
        }
        
        internal static string SrCalcFormDiscreteOpsUnity {
            get {
                return ResourceManager.GetString("SrCalcFormDiscreteOpsUnity", resourceCulture);
            }
        }
        
        internal static string SrCalcFormDiscreteOpsValue {
            get {
                return ResourceManager.GetString("SrCalcFormDiscreteOpsValue", resourceCulture);
            }
        }
        
        internal static string SrCalcFormDomainAllOutletFaces {
            get {
                return ResourceManager.GetString("SrCalcFormDomainAllOutletFaces", resourceCulture);
            }
        }
        
        internal static string SrCalcFormDomainBetweenInletsAndOutlets {
            get {
                return ResourceManager.GetString("SrCalcFormDomainBetweenInletsAndOutlets", resourceCulture);
            }
        }
        
        internal static string SrCalcFormDomainBody {
            get {
                return ResourceManager.GetString("SrCalcFormDomainBody", resourceCulture);
            }
        }
        
        internal static string SrCalcFormDomainBodyFaces {
            get {
                return ResourceManager.GetString("SrCalcFormDomainBodyFaces", resourceCulture);
            }
        }
        
        internal static string SrCalcFormDomainFace {
            get {
                return ResourceManager.GetString("SrCalcFormDomainFace", resourceCulture);
            }
        }
        
        internal static string SrCalcFormDomainInletOutletFaces {
            get {
                return ResourceManager.GetString("SrCalcFormDomainInletOutletFaces", resourceCulture);
            }
        }
        
        internal static string SrCalcFormDomainPlanarSurface {
            get {
                return ResourceManager.GetString("SrCalcFormDomainPlanarSurface", resourceCulture);
            }
        }
        
        internal static string SrCalcFormDomainPlane {
            get {
                return ResourceManager.GetString("SrCalcFormDomainPlane", resourceCulture);
            }
        }
        
        internal static string SrCalcFormDomainPoint {
            get {
                return ResourceManager.GetString("SrCalcFormDomainPoint", resourceCulture);
            }
        }
        
        internal static string SrCalcFormDomainRegion {
            get {
                return ResourceManager.GetString("SrCalcFormDomainRegion", resourceCulture);
            }
        }
        
        internal static string SrCalcFormDomainVolume {
            get {
                return ResourceManager.GetString("SrCalcFormDomainVolume", resourceCulture);
            }
        }
        
        internal static string SrCalcFormIntegrantTypeDir {
            get {
                return ResourceManager.GetString("SrCalcFormIntegrantTypeDir", resourceCulture);
            }
        }
        
        internal static string SrCalcFormIntegrantTypeNoDir {
            get {
                return ResourceManager.GetString("SrCalcFormIntegrantTypeNoDir", resourceCulture);
            }
        }
        
        internal static string SrCalcFormIntegrantTypeNormal {
            get {
                return ResourceManager.GetString("SrCalcFormIntegrantTypeNormal", resourceCulture);
            }
        }
        
        internal static string SrCalcFormIntegrantTypeNormalDotDir {
            get {
                return ResourceManager.GetString("SrCalcFormIntegrantTypeNormalDotDir", resourceCulture);
            }
        }
        
        internal static string SrCalcFormLessLinkLabel {
            get {
                return ResourceManager.GetString("SrCalcFormLessLinkLabel", resourceCulture);
            }
        }
        
        internal static string SrCalcFormMoreLinkLabel {
            get {
                return ResourceManager.GetString("SrCalcFormMoreLinkLabel", resourceCulture);
            }
        }
        
        internal static string SrCalcFormProbeText {
            get {
                return ResourceManager.GetString("SrCalcFormProbeText", resourceCulture);
            }
        }
        
        internal static string SrCalcFormSelectButtonText {
            get {
                return ResourceManager.GetString("SrCalcFormSelectButtonText", resourceCulture);
            }
        }
        
        internal static string SrCalcFormStatOpsHistogram {
            get {
                return ResourceManager.GetString("SrCalcFormStatOpsHistogram", resourceCulture);
            }
        }
        
        internal static string SrCalcFormStatOpsIntegral {
            get {
                return ResourceManager.GetString("SrCalcFormStatOpsIntegral", resourceCulture);
            }
        }
        
        internal static string SrCalcFormStatOpsMax {
            get {
                return ResourceManager.GetString("SrCalcFormStatOpsMax", resourceCulture);
            }
        }
        
        internal static string SrCalcFormStatOpsMean {
            get {
                return ResourceManager.GetString("SrCalcFormStatOpsMean", resourceCulture);
            }
        }
        
        internal static string SrCalcFormStatOpsMin {
            get {
                return ResourceManager.GetString("SrCalcFormStatOpsMin", resourceCulture);
            }
        }
        
        internal static string SrCalcFormStatOpsNone {
            get {
                return ResourceManager.GetString("SrCalcFormStatOpsNone", resourceCulture);
            }
        }
        
        internal static string SrCalcFormStatOpsStdDev {
            get {
                return ResourceManager.GetString("SrCalcFormStatOpsStdDev", resourceCulture);
            }
        }
        
        internal static string SrCalcFormUpdateButtonText {
            get {
                return ResourceManager.GetString("SrCalcFormUpdateButtonText", resourceCulture);
            }
        }
        
        internal static string SrCalcPresetBodyVolumeHint {
            get {
                return ResourceManager.GetString("SrCalcPresetBodyVolumeHint", resourceCulture);
            }
        }
        
        internal static string SrCalcPresetBodyVolumeText {
            get {
                return ResourceManager.GetString("SrCalcPresetBodyVolumeText", resourceCulture);
            }
        }
        
        internal static string SrCalcPresetForceOnBodyXHint {
            get {
                return ResourceManager.GetString("SrCalcPresetForceOnBodyXHint", resourceCulture);
            }
        }
        
        internal static string SrCalcPresetForceOnBodyXText {
            get {
                return ResourceManager.GetString("SrCalcPresetForceOnBodyXText", resourceCulture);
            }
        }
        
        internal static string SrCalcPresetForceOnBodyYHint {
            get {
                return ResourceManager.GetString("SrCalcPresetForceOnBodyYHint", resourceCulture);
            }
        }
        
        internal static string SrCalcPresetForceOnBodyYText {
            get {
                return ResourceManager.GetString("SrCalcPresetForceOnBodyYText", resourceCulture);
            }
        }
        
        internal static string SrCalcPresetForceOnBodyZHint {
            get {
                return ResourceManager.GetString("SrCalcPresetForceOnBodyZHint", resourceCulture);
            }
        }
        
        internal static string SrCalcPresetForceOnBodyZText {
            get {
                return ResourceManager.GetString("SrCalcPresetForceOnBodyZText", resourceCulture);
            }
        }
        
        internal static string SrCalcPresetForceOnFacesXHint {
            get {
                return ResourceManager.GetString("SrCalcPresetForceOnFacesXHint", resourceCulture);
            }
        }
        
        internal static string SrCalcPresetForceOnFacesXText {
            get {
                return ResourceManager.GetString("SrCalcPresetForceOnFacesXText", resourceCulture);
            }
        }
        
        internal static string SrCalcPresetForceOnFacesYHint {
            get {
                return ResourceManager.GetString("SrCalcPresetForceOnFacesYHint", resourceCulture);
            }
        }
        
        internal static string SrCalcPresetForceOnFacesYText {
            get {
                return ResourceManager.GetString("SrCalcPresetForceOnFacesYText", resourceCulture);
            }
        }
        
        internal static string SrCalcPresetForceOnFacesZHint {
            get {
                return ResourceManager.GetString("SrCalcPresetForceOnFacesZHint", resourceCulture);
            }
        }
        
        internal static string SrCalcPresetForceOnFacesZText {
            get {
                return ResourceManager.GetString("SrCalcPresetForceOnFacesZText", resourceCulture);
            }
        }
        
        internal static string SrCalcPresetForceXText {
            get {
                return ResourceManager.GetString("SrCalcPresetForceXText", resourceCulture);
            }
        }
        
        internal static string SrCalcPresetForceYText {
            get {
                return ResourceManager.GetString("SrCalcPresetForceYText", resourceCulture);
            }
        }
        
        internal static string SrCalcPresetForceZText {
            get {
                return ResourceManager.GetString("SrCalcPresetForceZText", resourceCulture);
            }
        }
        
        internal static string SrCalcPresetFrequencyHint {
            get {
                return ResourceManager.GetString("SrCalcPresetFrequencyHint", resourceCulture);
            }
        }
        
        internal static string SrCalcPresetFrequencyText {
            get {
                return ResourceManager.GetString("SrCalcPresetFrequencyText", resourceCulture);
            }
        }
        
        internal static string SrCalcPresetHeatTransferOnFaceHint {
            get {
                return ResourceManager.GetString("SrCalcPresetHeatTransferOnFaceHint", resourceCulture);
            }
        }
        
        internal static string SrCalcPresetHeatTransferOnFaceText {
            get {
                return ResourceManager.GetString("SrCalcPresetHeatTransferOnFaceText", resourceCulture);
            }
        }
        
        internal static string SrCalcPresetMaxDeformationHint {
            get {
                return ResourceManager.GetString("SrCalcPresetMaxDeformationHint", resourceCulture);
            }
        }
        
        internal static string SrCalcPresetMaxDeformationInBodyHint {
            get {
                return ResourceManager.GetString("SrCalcPresetMaxDeformationInBodyHint", resourceCulture);
            }
        }
        
        internal static string SrCalcPresetMaxDeformationInBodyText {
            get {
                return ResourceManager.GetString("SrCalcPresetMaxDeformationInBodyText", resourceCulture);
            }
        }
        
        internal static string SrCalcPresetMaxDeformationInVolumeText {
            get {
                return ResourceManager.GetString("SrCalcPresetMaxDeformationInVolumeText", resourceCulture);
            }
        }
        
        internal static string SrCalcPresetMaxDeformationOnFacesHint {
            get {
                return ResourceManager.GetString("SrCalcPresetMaxDeformationOnFacesHint", resourceCulture);
            }
        }
        
        internal static string SrCalcPresetMaxDeformationOnFacesText {
            get {
                return ResourceManager.GetString("SrCalcPresetMaxDeformationOnFacesText", resourceCulture);
            }
        }
        
        internal static string SrCalcPresetMaxDeformationText {
            get {
                return ResourceManager.GetString("SrCalcPresetMaxDeformationText", resourceCulture);
            }
        }
        
        internal static string SrCalcPresetMaxPressureHint {
            get {
                return ResourceManager.GetString("SrCalcPresetMaxPressureHint", resourceCulture);
            }
        }
        
        internal static string SrCalcPresetMaxPressureInVolumeText {
            get {
                return ResourceManager.GetString("SrCalcPresetMaxPressureInVolumeText", resourceCulture);
            }
        }
        
        internal static string SrCalcPresetMaxPressureText {
            get {
                return ResourceManager.GetString("SrCalcPresetMaxPressureText", resourceCulture);
            }
        }
        
        internal static string SrCalcPresetMaxStressHint {
            get {
                return ResourceManager.GetString("SrCalcPresetMaxStressHint", resourceCulture);
            }
        }
        
        internal static string SrCalcPresetMaxStressInBodyHint {
            get {
                return ResourceManager.GetString("SrCalcPresetMaxStressInBodyHint", resourceCulture);
            }
        }
        
        internal static string SrCalcPresetMaxStressInBodyText {
            get {
                return ResourceManager.GetString("SrCalcPresetMaxStressInBodyText", resourceCulture);
            }
        }
        
        internal static string SrCalcPresetMaxStressInVolumeText {
            get {
                return ResourceManager.GetString("SrCalcPresetMaxStressInVolumeText", resourceCulture);
            }
        }
        
        internal static string SrCalcPresetMaxStressOnFacesHint {
            get {
                return ResourceManager.GetString("SrCalcPresetMaxStressOnFacesHint", resourceCulture);
            }
        }
        
        internal static string SrCalcPresetMaxStressOnFacesText {
            get {
                return ResourceManager.GetString("SrCalcPresetMaxStressOnFacesText", resourceCulture);
            }
        }
        
        internal static string SrCalcPresetMaxStressText {
            get {
                return ResourceManager.GetString("SrCalcPresetMaxStressText", resourceCulture);
            }
        }
        
        internal static string SrCalcPresetMaxTemperatureHint {
            get {
                return ResourceManager.GetString("SrCalcPresetMaxTemperatureHint", resourceCulture);
            }
        }
        
        internal static string SrCalcPresetMaxTemperatureInBodyHint {
            get {
                return ResourceManager.GetString("SrCalcPresetMaxTemperatureInBodyHint", resourceCulture);
            }
        }
        
        internal static string SrCalcPresetMaxTemperatureInBodyText {
            get {
                return ResourceManager.GetString("SrCalcPresetMaxTemperatureInBodyText", resourceCulture);
            }
        }
        
        internal static string SrCalcPresetMaxTemperatureInVolumeText {
            get {
                return ResourceManager.GetString("SrCalcPresetMaxTemperatureInVolumeText", resourceCulture);
            }
        }
        
        internal static string SrCalcPresetMaxTemperatureOnFacesHint {
            get {
                return ResourceManager.GetString("SrCalcPresetMaxTemperatureOnFacesHint", resourceCulture);
            }
        }
        
        internal static string SrCalcPresetMaxTemperatureOnFacesText {
            get {
                return ResourceManager.GetString("SrCalcPresetMaxTemperatureOnFacesText", resourceCulture);
            }
        }
        
        internal static string SrCalcPresetMaxTemperatureText {
            get {
                return ResourceManager.GetString("SrCalcPresetMaxTemperatureText", resourceCulture);
            }
        }
        
        internal static string SrCalcPresetMaxVelocityHint {
            get {
                return ResourceManager.GetString("SrCalcPresetMaxVelocityHint", resourceCulture);
            }
        }
        
        internal static string SrCalcPresetMaxVelocityInVolumeText {
            get {
                return ResourceManager.GetString("SrCalcPresetMaxVelocityInVolumeText", resourceCulture);
            }
        }
        
        internal static string SrCalcPresetMaxVelocityText {
            get {
                return ResourceManager.GetString("SrCalcPresetMaxVelocityText", resourceCulture);
            }
        }
        
        internal static string SrCalcPresetMaxVoltageHint {
            get {
                return ResourceManager.GetString("SrCalcPresetMaxVoltageHint", resourceCulture);
            }
        }
        
        internal static string SrCalcPresetMaxVoltageText {
            get {
                return ResourceManager.GetString("SrCalcPresetMaxVoltageText", resourceCulture);
            }
        }
        
        internal static string SrCalcPresetMeanTemperatureHint {
            get {
                return ResourceManager.GetString("SrCalcPresetMeanTemperatureHint", resourceCulture);
            }
        }
        
        internal static string SrCalcPresetMeanTemperatureInBodyHint {
            get {
                return ResourceManager.GetString("SrCalcPresetMeanTemperatureInBodyHint", resourceCulture);
            }
        }
        
        internal static string SrCalcPresetMeanTemperatureInBodyText {
            get {
                return ResourceManager.GetString("SrCalcPresetMeanTemperatureInBodyText", resourceCulture);
            }
        }
        
        internal static string SrCalcPresetMeanTemperatureInVolumeText {
            get {
                return ResourceManager.GetString("SrCalcPresetMeanTemperatureInVolumeText", resourceCulture);
            }
        }
        
        internal static string SrCalcPresetMeanTemperatureOnFacesHint {
            get {
                return ResourceManager.GetString("SrCalcPresetMeanTemperatureOnFacesHint", resourceCulture);
            }
        }
        
        internal static string SrCalcPresetMeanTemperatureOnFacesText {
            get {
                return ResourceManager.GetString("SrCalcPresetMeanTemperatureOnFacesText", resourceCulture);
            }
        }
        
        internal static string SrCalcPresetMeanTemperatureText {
            get {
                return ResourceManager.GetString("SrCalcPresetMeanTemperatureText", resourceCulture);
            }
        }
        
        internal static string SrCalcPresetMinPressureHint {
            get {
                return ResourceManager.GetString("SrCalcPresetMinPressureHint", resourceCulture);
            }
        }
        
        internal static string SrCalcPresetMinPressureInVolumeText {
            get {
                return ResourceManager.GetString("SrCalcPresetMinPressureInVolumeText", resourceCulture);
            }
        }
        
        internal static string SrCalcPresetMinPressureText {
            get {
                return ResourceManager.GetString("SrCalcPresetMinPressureText", resourceCulture);
            }
        }
        
        internal static string SrCalcPresetMinTemperatureHint {
            get {
                return ResourceManager.GetString("SrCalcPresetMinTemperatureHint", resourceCulture);
            }
        }
        
        internal static string SrCalcPresetMinTemperatureInBodyHint {
            get {
                return ResourceManager.GetString("SrCalcPresetMinTemperatureInBodyHint", resourceCulture);
            }
        }
        
        internal static string SrCalcPresetMinTemperatureInBodyText {
            get {
                return ResourceManager.GetString("SrCalcPresetMinTemperatureInBodyText", resourceCulture);
            }
        }
        
        internal static string SrCalcPresetMinTemperatureInVolumeText {
            get {
                return ResourceManager.GetString("SrCalcPresetMinTemperatureInVolumeText", resourceCulture);
            }
        }
        
        internal static string SrCalcPresetMinTemperatureOnFacesHint {
            get {
                return ResourceManager.GetString("SrCalcPresetMinTemperatureOnFacesHint", resourceCulture);
            }
        }
        
        internal static string SrCalcPresetMinTemperatureOnFacesText {
            get {
                return ResourceManager.GetString("SrCalcPresetMinTemperatureOnFacesText", resourceCulture);
            }
        }
        
        internal static string SrCalcPresetMinTemperatureText {
            get {
                return ResourceManager.GetString("SrCalcPresetMinTemperatureText", resourceCulture);
            }
        }
        
        internal static string SrCalcPresetPressureDropHint {
            get {
                return ResourceManager.GetString("SrCalcPresetPressureDropHint", resourceCulture);
            }
        }
        
        internal static string SrCalcPresetPressureDropText {
            get {
                return ResourceManager.GetString("SrCalcPresetPressureDropText", resourceCulture);
            }
        }
        
        internal static string SrCalcPresetTotalVolumeHint {
            get {
                return ResourceManager.GetString("SrCalcPresetTotalVolumeHint", resourceCulture);
            }
        }
        
        internal static string SrCalcPresetTotalVolumeText {
            get {
                return ResourceManager.GetString("SrCalcPresetTotalVolumeText", resourceCulture);
            }
        }
        
        internal static string SrCalcPresetVolumeFlowRateHint {
            get {
                return ResourceManager.GetString("SrCalcPresetVolumeFlowRateHint", resourceCulture);
            }
        }
        
        internal static string SrCalcPresetVolumeFlowRateText {
            get {
                return ResourceManager.GetString("SrCalcPresetVolumeFlowRateText", resourceCulture);
            }
        }
        
        internal static string SrCalculatorSetRegionFromSelection {
            get {
                return ResourceManager.GetString("SrCalculatorSetRegionFromSelection", resourceCulture);
            }
        }
        
        internal static string SrCalculatorToolAbortResizeCalcRegion {
            get {
                return ResourceManager.GetString("SrCalculatorToolAbortResizeCalcRegion", resourceCulture);
            }
        }
        
        internal static string SrCalculatorToolCreateCalcRegion {
            get {
                return ResourceManager.GetString("SrCalculatorToolCreateCalcRegion", resourceCulture);
            }
        }
        
        internal static string SrCalculatorToolRegionCenter {
            get {
                return ResourceManager.GetString("SrCalculatorToolRegionCenter", resourceCulture);
            }
        }
        
        internal static string SrCalculatorToolRegionSize {
            get {
                return ResourceManager.GetString("SrCalculatorToolRegionSize", resourceCulture);
            }
        }
        
        internal static string SrCalculatorToolResizeCalcRegion {
            get {
                return ResourceManager.GetString("SrCalculatorToolResizeCalcRegion", resourceCulture);
            }
        }
        
        internal static string SrCatNodeCalculations {
            get {
                return ResourceManager.GetString("SrCatNodeCalculations", resourceCulture);
            }
        }
        
        internal static string SrCatNodeMaterials {
            get {
                return ResourceManager.GetString("SrCatNodeMaterials", resourceCulture);
            }
        }
        
        internal static string SrCatNodeParameterStudies {
            get {
                return ResourceManager.GetString("SrCatNodeParameterStudies", resourceCulture);
            }
        }
        
        internal static string SrChartInputLabel {
            get {
                return ResourceManager.GetString("SrChartInputLabel", resourceCulture);
            }
        }
        
        internal static string SrChartOutputLabel {
            get {
                return ResourceManager.GetString("SrChartOutputLabel", resourceCulture);
            }
        }
        
        internal static string SrChartSaveOptions {
            get {
                return ResourceManager.GetString("SrChartSaveOptions", resourceCulture);
            }
        }
        
        internal static string SrClearAllMaterialAssignments {
            get {
                return ResourceManager.GetString("SrClearAllMaterialAssignments", resourceCulture);
            }
        }
        
        internal static string SrContextMenuBandedLegend {
            get {
                return ResourceManager.GetString("SrContextMenuBandedLegend", resourceCulture);
            }
        }
        
        internal static string SrContextMenuSmoothLegend {
            get {
                return ResourceManager.GetString("SrContextMenuSmoothLegend", resourceCulture);
            }
        }
        
        internal static string SrCreateCutPlane {
            get {
                return ResourceManager.GetString("SrCreateCutPlane", resourceCulture);
            }
        }
        
        internal static string SrCreateInternalVolume {
            get {
                return ResourceManager.GetString("SrCreateInternalVolume", resourceCulture);
            }
        }
        
        internal static string SrCreateNewSolution {
            get {
                return ResourceManager.GetString("SrCreateNewSolution", resourceCulture);
            }
        }
        
        internal static string SrCreateSupportCommandName {
            get {
                return ResourceManager.GetString("SrCreateSupportCommandName", resourceCulture);
            }
        }
        
        internal static string SrDeformationOptionLabelScale {
            get {
                return ResourceManager.GetString("SrDeformationOptionLabelScale", resourceCulture);
            }
        }
        
        internal static string SrDeformationOptionLabelSpeed {
            get {
                return ResourceManager.GetString("SrDeformationOptionLabelSpeed", resourceCulture);
            }
        }
        
        internal static string SrDeleteCalculatorPlural {
            get {
                return ResourceManager.GetString("SrDeleteCalculatorPlural", resourceCulture);
            }
        }
        
        internal static string SrDeleteCalculatorSingle {
            get {
                return ResourceManager.GetString("SrDeleteCalculatorSingle", resourceCulture);
            }
        }
        
        internal static string SrDeleteSolution {
            get {
                return ResourceManager.GetString("SrDeleteSolution", resourceCulture);
            }
        }
        
        internal static string SrDimLabelAboutX {
            get {
                return ResourceManager.GetString("SrDimLabelAboutX", resourceCulture);
            }
        }
        
        internal static string SrDimLabelAboutY {
            get {
                return ResourceManager.GetString("SrDimLabelAboutY", resourceCulture);
            }
        }
        
        internal static string SrDimLabelAboutZ {
            get {
                return ResourceManager.GetString("SrDimLabelAboutZ", resourceCulture);
            }
        }
        
        internal static string SrDimLabelAcceleration {
            get {
                return ResourceManager.GetString("SrDimLabelAcceleration", resourceCulture);
            }
        }
        
        internal static string SrDimLabelAmbientTemp {
            get {
                return ResourceManager.GetString("SrDimLabelAmbientTemp", resourceCulture);
            }
        }
        
        internal static string SrDimLabelDirX {
            get {
                return ResourceManager.GetString("SrDimLabelDirX", resourceCulture);
            }
        }
        
        internal static string SrDimLabelDirY {
            get {
                return ResourceManager.GetString("SrDimLabelDirY", resourceCulture);
            }
        }
        
        internal static string SrDimLabelDirZ {
            get {
                return ResourceManager.GetString("SrDimLabelDirZ", resourceCulture);
            }
        }
        
        internal static string SrDimLabelDisplacement {
            get {
                return ResourceManager.GetString("SrDimLabelDisplacement", resourceCulture);
            }
        }
        
        internal static string SrDimLabelEmissivity {
            get {
                return ResourceManager.GetString("SrDimLabelEmissivity", resourceCulture);
            }
        }
        
        internal static string SrDimLabelFarfieldTemp {
            get {
                return ResourceManager.GetString("SrDimLabelFarfieldTemp", resourceCulture);
            }
        }
        
        internal static string SrDimLabelFilmCoefficient {
            get {
                return ResourceManager.GetString("SrDimLabelFilmCoefficient", resourceCulture);
            }
        }
        
        internal static string SrDimLabelForce {
            get {
                return ResourceManager.GetString("SrDimLabelForce", resourceCulture);
            }
        }
        
        internal static string SrDimLabelMoment {
            get {
                return ResourceManager.GetString("SrDimLabelMoment", resourceCulture);
            }
        }
        
        internal static string SrDimLabelOriginX {
            get {
                return ResourceManager.GetString("SrDimLabelOriginX", resourceCulture);
            }
        }
        
        internal static string SrDimLabelOriginY {
            get {
                return ResourceManager.GetString("SrDimLabelOriginY", resourceCulture);
            }
        }
        
        internal static string SrDimLabelOriginZ {
            get {
                return ResourceManager.GetString("SrDimLabelOriginZ", resourceCulture);
            }
        }
        
        internal static string SrDimLabelRotationalVelocity {
            get {
                return ResourceManager.GetString("SrDimLabelRotationalVelocity", resourceCulture);
            }
        }
        
        internal static string SrDimLabelSpeed {
            get {
                return ResourceManager.GetString("SrDimLabelSpeed", resourceCulture);
            }
        }
        
        internal static string SrDisplacementNodeSetFixed {
            get {
                return ResourceManager.GetString("SrDisplacementNodeSetFixed", resourceCulture);
            }
        }
        
        internal static string SrDisplacementNodeSetFree {
            get {
                return ResourceManager.GetString("SrDisplacementNodeSetFree", resourceCulture);
            }
        }
        
        internal static string SrDuplicateSolution {
            get {
                return ResourceManager.GetString("SrDuplicateSolution", resourceCulture);
            }
        }
        
        internal static string SrEditBcLocation {
            get {
                return ResourceManager.GetString("SrEditBcLocation", resourceCulture);
            }
        }
        
        internal static string SrEditCalculator {
            get {
                return ResourceManager.GetString("SrEditCalculator", resourceCulture);
            }
        }
        
        internal static string SrEmissivityOutOfRange {
            get {
                return ResourceManager.GetString("SrEmissivityOutOfRange", resourceCulture);
            }
        }
        
        internal static string SrExternalFlow {
            get {
                return ResourceManager.GetString("SrExternalFlow", resourceCulture);
            }
        }
        
        internal static string SrGraphicsCardInfoDriverDateLabel {
            get {
                return ResourceManager.GetString("SrGraphicsCardInfoDriverDateLabel", resourceCulture);
            }
        }
        
        internal static string SrGraphicsCardInfoDriverVersionLabel {
            get {
                return ResourceManager.GetString("SrGraphicsCardInfoDriverVersionLabel", resourceCulture);
            }
        }
        
        internal static string SrGraphicsCardInfoGpuLabel {
            get {
                return ResourceManager.GetString("SrGraphicsCardInfoGpuLabel", resourceCulture);
            }
        }
        
        internal static string SrGraphicsCardInfoHeader {
            get {
                return ResourceManager.GetString("SrGraphicsCardInfoHeader", resourceCulture);
            }
        }
        
        internal static string SrGraphicsCardInfoIsRenderCardLabel {
            get {
                return ResourceManager.GetString("SrGraphicsCardInfoIsRenderCardLabel", resourceCulture);
            }
        }
        
        internal static string SrHideCutPlane {
            get {
                return ResourceManager.GetString("SrHideCutPlane", resourceCulture);
            }
        }
        
        internal static string SrInternalFlowCreate {
            get {
                return ResourceManager.GetString("SrInternalFlowCreate", resourceCulture);
            }
        }
        
        internal static string SrInternalFlowCreateTempBody {
            get {
                return ResourceManager.GetString("SrInternalFlowCreateTempBody", resourceCulture);
            }
        }
        
        internal static string SrInternalFlowName {
            get {
                return ResourceManager.GetString("SrInternalFlowName", resourceCulture);
            }
        }
        
        internal static string SrInternalFlowRemoveTempBody {
            get {
                return ResourceManager.GetString("SrInternalFlowRemoveTempBody", resourceCulture);
            }
        }
        
        internal static string SrInternalFlowTempBodyName {
            get {
                return ResourceManager.GetString("SrInternalFlowTempBodyName", resourceCulture);
            }
        }
        
        internal static string SrInternalFlowTempMergeBodyName {
            get {
                return ResourceManager.GetString("SrInternalFlowTempMergeBodyName", resourceCulture);
            }
        }
        
        internal static string SrInvalidSolutionBody {
            get {
                return ResourceManager.GetString("SrInvalidSolutionBody", resourceCulture);
            }
        }
        
        internal static string SrLegendResultTypeSubMenuText {
            get {
                return ResourceManager.GetString("SrLegendResultTypeSubMenuText", resourceCulture);
            }
        }
        
        internal static string SrLibraryMaterialSuffix {
            get {
                return ResourceManager.GetString("SrLibraryMaterialSuffix", resourceCulture);
            }
        }
        
        internal static string SrLoadCaseEditorNameCellBlank {
            get {
                return ResourceManager.GetString("SrLoadCaseEditorNameCellBlank", resourceCulture);
            }
        }
        
        internal static string SrLoadCasePlural {
            get {
                return ResourceManager.GetString("SrLoadCasePlural", resourceCulture);
            }
        }
        
        internal static string SrLoadCaseSingle {
            get {
                return ResourceManager.GetString("SrLoadCaseSingle", resourceCulture);
            }
        }
        
        internal static string SrLowGraphicsMemoryWarning {
            get {
                return ResourceManager.GetString("SrLowGraphicsMemoryWarning", resourceCulture);
            }
        }
        
        internal static string SrMakeSolutionStatic {
            get {
                return ResourceManager.GetString("SrMakeSolutionStatic", resourceCulture);
            }
        }
        
        internal static string SrMakeSolutionStaticHint {
            get {
                return ResourceManager.GetString("SrMakeSolutionStaticHint", resourceCulture);
            }
        }
        
        internal static string SrMakeSolutionTransient {
            get {
                return ResourceManager.GetString("SrMakeSolutionTransient", resourceCulture);
            }
        }
        
        internal static string SrMakeSolutionTransientHint {
            get {
                return ResourceManager.GetString("SrMakeSolutionTransientHint", resourceCulture);
            }
        }
        
        internal static string SrMassMustBePositive {
            get {
                return ResourceManager.GetString("SrMassMustBePositive", resourceCulture);
            }
        }
        
        internal static string SrMaterialHelperChangeMaterial {
            get {
                return ResourceManager.GetString("SrMaterialHelperChangeMaterial", resourceCulture);
            }
        }
        
        internal static string SrMaterialHelperChangeMaterialAssignment {
            get {
                return ResourceManager.GetString("SrMaterialHelperChangeMaterialAssignment", resourceCulture);
            }
        }
        
        internal static string SrMaterialHelperSetDefaultSolMaterial {
            get {
                return ResourceManager.GetString("SrMaterialHelperSetDefaultSolMaterial", resourceCulture);
            }
        }
        
        internal static string SrMaterialHelperSetNewMaterial {
            get {
                return ResourceManager.GetString("SrMaterialHelperSetNewMaterial", resourceCulture);
            }
        }
        
        internal static string SrMaterialLibraryFormButtonTextCopy {
            get {
                return ResourceManager.GetString("SrMaterialLibraryFormButtonTextCopy", resourceCulture);
            }
        }
        
        internal static string SrMaterialLibraryFormButtonTextCopyToLibrary {
            get {
                return ResourceManager.GetString("SrMaterialLibraryFormButtonTextCopyToLibrary", resourceCulture);
            }
        }
        
        internal static string SrMaterialLibraryFormButtonTextNew {
            get {
                return ResourceManager.GetString("SrMaterialLibraryFormButtonTextNew", resourceCulture);
            }
        }
        
        internal static string SrMaterialLibraryFormButtonTextRemove {
            get {
                return ResourceManager.GetString("SrMaterialLibraryFormButtonTextRemove", resourceCulture);
            }
        }
    }
}
