namespace OblaLio.Properties {
    internal partial class Resources {
        
        internal static string SrMaterialLibraryFormButtonTextRename {
            get {
                return ResourceManager.GetString("SrMaterialLibraryFormButtonTextRename", resourceCulture);
            }
        }
        
        internal static string SrMaterialLibraryFormCopiedMatSuffix {
            get {
                return ResourceManager.GetString("SrMaterialLibraryFormCopiedMatSuffix", resourceCulture);
            }
        }
        
        internal static string SrMaterialLibraryFormInvalidValue {
            get {
                return ResourceManager.GetString("SrMaterialLibraryFormInvalidValue", resourceCulture);
            }
        }
        
        internal static string SrMaterialLibraryFormMaterialExist {
            get {
                return ResourceManager.GetString("SrMaterialLibraryFormMaterialExist", resourceCulture);
            }
        }
        
        internal static string SrMaterialLibraryFormMaterialLibNodeText {
            get {
                return ResourceManager.GetString("SrMaterialLibraryFormMaterialLibNodeText", resourceCulture);
            }
        }
        
        internal static string SrMaterialLibraryFormNewMatName {
            get {
                return ResourceManager.GetString("SrMaterialLibraryFormNewMatName", resourceCulture);
            }
        }
        
        internal static string SrMaterialLibraryFormPropertyExist {
            get {
                return ResourceManager.GetString("SrMaterialLibraryFormPropertyExist", resourceCulture);
            }
        }
        
        internal static string SrMaterialLibraryFormSolutionNodeText {
            get {
                return ResourceManager.GetString("SrMaterialLibraryFormSolutionNodeText", resourceCulture);
            }
        }
        
        internal static string SrMaterialNodeDefaulMaterialSuffix {
            get {
                return ResourceManager.GetString("SrMaterialNodeDefaulMaterialSuffix", resourceCulture);
            }
        }
        
        internal static string SrMaterialNodeNoMaterial {
            get {
                return ResourceManager.GetString("SrMaterialNodeNoMaterial", resourceCulture);
            }
        }
        
        internal static string SrMaterialPropertyCoefficientOfThermalExpansion {
            get {
                return ResourceManager.GetString("SrMaterialPropertyCoefficientOfThermalExpansion", resourceCulture);
            }
        }
        
        internal static string SrMaterialPropertyDensity {
            get {
                return ResourceManager.GetString("SrMaterialPropertyDensity", resourceCulture);
            }
        }
        
        internal static string SrMaterialPropertyElectricConductivity {
            get {
                return ResourceManager.GetString("SrMaterialPropertyElectricConductivity", resourceCulture);
            }
        }
        
        internal static string SrMaterialPropertyPoissonsRatio {
            get {
                return ResourceManager.GetString("SrMaterialPropertyPoissonsRatio", resourceCulture);
            }
        }
        
        internal static string SrMaterialPropertyRelativePermittivity {
            get {
                return ResourceManager.GetString("SrMaterialPropertyRelativePermittivity", resourceCulture);
            }
        }
        
        internal static string SrMaterialPropertySpecificHeat {
            get {
                return ResourceManager.GetString("SrMaterialPropertySpecificHeat", resourceCulture);
            }
        }
        
        internal static string SrMaterialPropertyThermalConductivity {
            get {
                return ResourceManager.GetString("SrMaterialPropertyThermalConductivity", resourceCulture);
            }
        }
        
        internal static string SrMaterialPropertyViscosity {
            get {
                return ResourceManager.GetString("SrMaterialPropertyViscosity", resourceCulture);
            }
        }
        
        internal static string SrMaterialPropertyYoungsModulus {
            get {
                return ResourceManager.GetString("SrMaterialPropertyYoungsModulus", resourceCulture);
            }
        }
        
        internal static string SrMaterialStateGas {
            get {
                return ResourceManager.GetString("SrMaterialStateGas", resourceCulture);
            }
        }
        
        internal static string SrMaterialStateLiquid {
            get {
                return ResourceManager.GetString("SrMaterialStateLiquid", resourceCulture);
            }
        }
        
        internal static string SrMaterialStateSolid {
            get {
                return ResourceManager.GetString("SrMaterialStateSolid", resourceCulture);
            }
        }
        
        internal static string SrMaterialStateUnknown {
            get {
                return ResourceManager.GetString("SrMaterialStateUnknown", resourceCulture);
            }
        }
        
        internal static string SrMinitoolbarBcRootCommandText {
            get {
                return ResourceManager.GetString("SrMinitoolbarBcRootCommandText", resourceCulture);
            }
        }
        
        internal static string SrMinitoolbarMaterialDefaultString {
            get {
                return ResourceManager.GetString("SrMinitoolbarMaterialDefaultString", resourceCulture);
            }
        }
        
        internal static string SrNewSolutionFormButtonTextCreate {
            get {
                return ResourceManager.GetString("SrNewSolutionFormButtonTextCreate", resourceCulture);
            }
        }
        
        internal static string SrNewSolutionFormButtonTextSelectBodies {
            get {
                return ResourceManager.GetString("SrNewSolutionFormButtonTextSelectBodies", resourceCulture);
            }
        }
        
        internal static string SrNewSolutionFormExternalFlow {
            get {
                return ResourceManager.GetString("SrNewSolutionFormExternalFlow", resourceCulture);
            }
        }
        
        internal static string SrNewSolutionFormHintElectricalConduction {
            get {
                return ResourceManager.GetString("SrNewSolutionFormHintElectricalConduction", resourceCulture);
            }
        }
        
        internal static string SrNewSolutionFormHintFluid {
            get {
                return ResourceManager.GetString("SrNewSolutionFormHintFluid", resourceCulture);
            }
        }
        
        internal static string SrNewSolutionFormHintModal {
            get {
                return ResourceManager.GetString("SrNewSolutionFormHintModal", resourceCulture);
            }
        }
        
        internal static string SrNewSolutionFormHintStructural {
            get {
                return ResourceManager.GetString("SrNewSolutionFormHintStructural", resourceCulture);
            }
        }
        
        internal static string SrNewSolutionFormHintThermal {
            get {
                return ResourceManager.GetString("SrNewSolutionFormHintThermal", resourceCulture);
            }
        }
        
        internal static string SrNewSolutionFormInternalFlow {
            get {
                return ResourceManager.GetString("SrNewSolutionFormInternalFlow", resourceCulture);
            }
        }
        
        internal static string SrOpenSampleModel {
            get {
                return ResourceManager.GetString("SrOpenSampleModel", resourceCulture);
            }
        }
        
        internal static string SrParameterSweepContainsTimeVaryingBc {
            get {
                return ResourceManager.GetString("SrParameterSweepContainsTimeVaryingBc", resourceCulture);
            }
        }
        
        internal static string SrParameterSweepNoCalculatorMsg {
            get {
                return ResourceManager.GetString("SrParameterSweepNoCalculatorMsg", resourceCulture);
            }
        }
        
        internal static string SrParameterSweepNotInActiveSolution {
            get {
                return ResourceManager.GetString("SrParameterSweepNotInActiveSolution", resourceCulture);
            }
        }
        
        internal static string SrParameterSweepNoValueBc {
            get {
                return ResourceManager.GetString("SrParameterSweepNoValueBc", resourceCulture);
            }
        }
        
        internal static string SrParameterSweepTimeVaryingBc {
            get {
                return ResourceManager.GetString("SrParameterSweepTimeVaryingBc", resourceCulture);
            }
        }
        
        internal static string SrParameterSweepTopoOptDisabled {
            get {
                return ResourceManager.GetString("SrParameterSweepTopoOptDisabled", resourceCulture);
            }
        }
        
        internal static string SrParameterSweepTopoOptNotContainConstraint {
            get {
                return ResourceManager.GetString("SrParameterSweepTopoOptNotContainConstraint", resourceCulture);
            }
        }
        
        internal static string SrParameterSweepTopoOptNotContainSolution {
            get {
                return ResourceManager.GetString("SrParameterSweepTopoOptNotContainSolution", resourceCulture);
            }
        }
        
        internal static string SrParamFormUpdateButtonText {
            get {
                return ResourceManager.GetString("SrParamFormUpdateButtonText", resourceCulture);
            }
        }
        
        internal static string SrParticlesOptionLabelEmissionRadius {
            get {
                return ResourceManager.GetString("SrParticlesOptionLabelEmissionRadius", resourceCulture);
            }
        }
        
        internal static string SrParticlesOptionLabelEmissionRate {
            get {
                return ResourceManager.GetString("SrParticlesOptionLabelEmissionRate", resourceCulture);
            }
        }
        
        internal static string SrParticlesOptionLabelFilter {
            get {
                return ResourceManager.GetString("SrParticlesOptionLabelFilter", resourceCulture);
            }
        }
        
        internal static string SrParticlesOptionLabelSize {
            get {
                return ResourceManager.GetString("SrParticlesOptionLabelSize", resourceCulture);
            }
        }
        
        internal static string SrParticlesOptionLabelTransparency {
            get {
                return ResourceManager.GetString("SrParticlesOptionLabelTransparency", resourceCulture);
            }
        }
        
        internal static string SrPauseSolver {
            get {
                return ResourceManager.GetString("SrPauseSolver", resourceCulture);
            }
        }
        
        internal static string SrRemoveSimulationBodies {
            get {
                return ResourceManager.GetString("SrRemoveSimulationBodies", resourceCulture);
            }
        }
        
        internal static string SrRenderingMethodComposite {
            get {
                return ResourceManager.GetString("SrRenderingMethodComposite", resourceCulture);
            }
        }
        
        internal static string SrRenderingMethodInvSurface {
            get {
                return ResourceManager.GetString("SrRenderingMethodInvSurface", resourceCulture);
            }
        }
        
        internal static string SrRenderingMethodIsoSurface {
            get {
                return ResourceManager.GetString("SrRenderingMethodIsoSurface", resourceCulture);
            }
        }
        
        internal static string SrRenderingMethodMinip {
            get {
                return ResourceManager.GetString("SrRenderingMethodMinip", resourceCulture);
            }
        }
        
        internal static string SrRenderingMethodMIP {
            get {
                return ResourceManager.GetString("SrRenderingMethodMIP", resourceCulture);
            }
        }
        
        internal static string SrRenderingMethodSurface {
            get {
                return ResourceManager.GetString("SrRenderingMethodSurface", resourceCulture);
            }
        }
        
        internal static string SrReplaceSimulationBodies {
            get {
                return ResourceManager.GetString("SrReplaceSimulationBodies", resourceCulture);
            }
        }
        
        internal static string SrResultsOptionLabelCompositeBandwidth {
            get {
                return ResourceManager.GetString("SrResultsOptionLabelCompositeBandwidth", resourceCulture);
            }
        }
        
        internal static string SrResultsOptionLabelCompositeCenter {
            get {
                return ResourceManager.GetString("SrResultsOptionLabelCompositeCenter", resourceCulture);
            }
        }
        
        internal static string SrResultsOptionLabelCurrentResult {
            get {
                return ResourceManager.GetString("SrResultsOptionLabelCurrentResult", resourceCulture);
            }
        }
        
        internal static string SrResultsOptionLabelDeltaT {
            get {
                return ResourceManager.GetString("SrResultsOptionLabelDeltaT", resourceCulture);
            }
        }
        
        internal static string SrResultsOptionLabelIsovalue {
            get {
                return ResourceManager.GetString("SrResultsOptionLabelIsovalue", resourceCulture);
            }
        }
        
        internal static string SrResultsOptionLabelMode {
            get {
                return ResourceManager.GetString("SrResultsOptionLabelMode", resourceCulture);
            }
        }
        
        internal static string SrResultsOptionLabelRenderMethod {
            get {
                return ResourceManager.GetString("SrResultsOptionLabelRenderMethod", resourceCulture);
            }
        }
        
        internal static string SrResultsOptionLabelResultComponent {
            get {
                return ResourceManager.GetString("SrResultsOptionLabelResultComponent", resourceCulture);
            }
        }
        
        internal static string SrResultsOptionLabelResultComponentSum {
            get {
                return ResourceManager.GetString("SrResultsOptionLabelResultComponentSum", resourceCulture);
            }
        }
        
        internal static string SrResultTypeUndefined {
            get {
                return ResourceManager.GetString("SrResultTypeUndefined", resourceCulture);
            }
        }
        
        internal static string SrRotationalVelocityEditDirection {
            get {
                return ResourceManager.GetString("SrRotationalVelocityEditDirection", resourceCulture);
            }
        }
        
        internal static string SrRotationalVelocityEditOrigin {
            get {
                return ResourceManager.GetString("SrRotationalVelocityEditOrigin", resourceCulture);
            }
        }
        
        internal static string SrSetFluidBodyCommandName {
            get {
                return ResourceManager.GetString("SrSetFluidBodyCommandName", resourceCulture);
            }
        }
        
        internal static string SrShowCutPlane {
            get {
                return ResourceManager.GetString("SrShowCutPlane", resourceCulture);
            }
        }
        
        internal static string SrSolutionNodeElectricalConduction {
            get {
                return ResourceManager.GetString("SrSolutionNodeElectricalConduction", resourceCulture);
            }
        }
        
        internal static string SrSolutionNodeElectroThermal {
            get {
                return ResourceManager.GetString("SrSolutionNodeElectroThermal", resourceCulture);
            }
        }
        
        internal static string SrSolutionNodeElectroThermalStress {
            get {
                return ResourceManager.GetString("SrSolutionNodeElectroThermalStress", resourceCulture);
            }
        }
        
        internal static string SrSolutionNodeExternalFlow {
            get {
                return ResourceManager.GetString("SrSolutionNodeExternalFlow", resourceCulture);
            }
        }
        
        internal static string SrSolutionNodeFluid {
            get {
                return ResourceManager.GetString("SrSolutionNodeFluid", resourceCulture);
            }
        }
        
        internal static string SrSolutionNodeInternalFlow {
            get {
                return ResourceManager.GetString("SrSolutionNodeInternalFlow", resourceCulture);
            }
        }
        
        internal static string SrSolutionNodeModal {
            get {
                return ResourceManager.GetString("SrSolutionNodeModal", resourceCulture);
            }
        }
        
        internal static string SrSolutionNodeStatic {
            get {
                return ResourceManager.GetString("SrSolutionNodeStatic", resourceCulture);
            }
        }
        
        internal static string SrSolutionNodeSteadyState {
            get {
                return ResourceManager.GetString("SrSolutionNodeSteadyState", resourceCulture);
            }
        }
        
        internal static string SrSolutionNodeStructural {
            get {
                return ResourceManager.GetString("SrSolutionNodeStructural", resourceCulture);
            }
        }
        
        internal static string SrSolutionNodeThermal {
            get {
                return ResourceManager.GetString("SrSolutionNodeThermal", resourceCulture);
            }
        }
        
        internal static string SrSolutionNodeThermalStress {
            get {
                return ResourceManager.GetString("SrSolutionNodeThermalStress", resourceCulture);
            }
        }
        
        internal static string SrSolutionNodeTransient {
            get {
                return ResourceManager.GetString("SrSolutionNodeTransient", resourceCulture);
            }
        }
        
        internal static string SrSolutionTypeChangeWarning {
            get {
                return ResourceManager.GetString("SrSolutionTypeChangeWarning", resourceCulture);
            }
        }
        
        internal static string SrSolverOptionLabelFidelity {
            get {
                return ResourceManager.GetString("SrSolverOptionLabelFidelity", resourceCulture);
            }
        }
        
        internal static string SrSolverOptionLabelSpeed {
            get {
                return ResourceManager.GetString("SrSolverOptionLabelSpeed", resourceCulture);
            }
        }
        
        internal static string SrSolverOptionLabelVoxelSize {
            get {
                return ResourceManager.GetString("SrSolverOptionLabelVoxelSize", resourceCulture);
            }
        }
        
        internal static string SrStartAnimation {
            get {
                return ResourceManager.GetString("SrStartAnimation", resourceCulture);
            }
        }
        
        internal static string SrStartSolver {
            get {
                return ResourceManager.GetString("SrStartSolver", resourceCulture);
            }
        }
        
        internal static string SrStopAnimation {
            get {
                return ResourceManager.GetString("SrStopAnimation", resourceCulture);
            }
        }
        
        internal static string SrStreamlinesOptionLabelAnimationSpeed {
            get {
                return ResourceManager.GetString("SrStreamlinesOptionLabelAnimationSpeed", resourceCulture);
            }
        }
        
        internal static string SrStreamlinesOptionLabelInterval {
            get {
                return ResourceManager.GetString("SrStreamlinesOptionLabelInterval", resourceCulture);
            }
        }
        
        internal static string SrStreamlinesOptionLabelLength {
            get {
                return ResourceManager.GetString("SrStreamlinesOptionLabelLength", resourceCulture);
            }
        }
        
        internal static string SrStreamlinesOptionLabelMaxSteps {
            get {
                return ResourceManager.GetString("SrStreamlinesOptionLabelMaxSteps", resourceCulture);
            }
        }
        
        internal static string SrStreamlinesOptionLabelSeedCount {
            get {
                return ResourceManager.GetString("SrStreamlinesOptionLabelSeedCount", resourceCulture);
            }
        }
        
        internal static string SrStreamlinesOptionLabelTailLength {
            get {
                return ResourceManager.GetString("SrStreamlinesOptionLabelTailLength", resourceCulture);
            }
        }
        
        internal static string SrStreamlinesOptionLabelWidth {
            get {
                return ResourceManager.GetString("SrStreamlinesOptionLabelWidth", resourceCulture);
            }
        }
        
        internal static string SrToolbarHint {
            get {
                return ResourceManager.GetString("SrToolbarHint", resourceCulture);
            }
        }
        
        internal static string SrTopoOptInflationInputLabel {
            get {
                return ResourceManager.GetString("SrTopoOptInflationInputLabel", resourceCulture);
            }
        }
        
        internal static string SrTopoOptIterationsInputLabel {
            get {
                return ResourceManager.GetString("SrTopoOptIterationsInputLabel", resourceCulture);
            }
        }
        
        internal static string SrTopoOptReductionInputLabel {
            get {
                return ResourceManager.GetString("SrTopoOptReductionInputLabel", resourceCulture);
            }
        }
        
        internal static string SrTopoOptResultReimportName {
            get {
                return ResourceManager.GetString("SrTopoOptResultReimportName", resourceCulture);
            }
        }
        
        internal static string SrTopoOptTargetVolInputLabel {
            get {
                return ResourceManager.GetString("SrTopoOptTargetVolInputLabel", resourceCulture);
            }
        }
        
        internal static string SrTransientSolverEndTime {
            get {
                return ResourceManager.GetString("SrTransientSolverEndTime", resourceCulture);
            }
        }
        
        internal static string SrTransientSolverEndTimeUnit {
            get {
                return ResourceManager.GetString("SrTransientSolverEndTimeUnit", resourceCulture);
            }
        }
        
        internal static string SrUnsetFluidBodyCommandName {
            get {
                return ResourceManager.GetString("SrUnsetFluidBodyCommandName", resourceCulture);
            }
        }
        
        internal static string SrUpdateSimulationBodies {
            get {
                return ResourceManager.GetString("SrUpdateSimulationBodies", resourceCulture);
            }
        }
        
        internal static string SrVectorToolOptionLabelCulling {
            get {
                return ResourceManager.GetString("SrVectorToolOptionLabelCulling", resourceCulture);
            }
        }
        
        internal static string SrVectorToolOptionLabelRadius {
            get {
                return ResourceManager.GetString("SrVectorToolOptionLabelRadius", resourceCulture);
            }
        }
        
        internal static string SrVectorToolOptionLabelSteps {
            get {
                return ResourceManager.GetString("SrVectorToolOptionLabelSteps", resourceCulture);
            }
        }
        
        internal static string SrVectorToolOptionLabelSymbolCount {
            get {
                return ResourceManager.GetString("SrVectorToolOptionLabelSymbolCount", resourceCulture);
            }
        }
        
        internal static string SrVolumeMustBePositive {
            get {
                return ResourceManager.GetString("SrVolumeMustBePositive", resourceCulture);
            }
        }
        
        internal static string SrWelcomeCloseHint {
            get {
                return ResourceManager.GetString("SrWelcomeCloseHint", resourceCulture);
            }
        }
        
        internal static string SrWelcomeCloseText {
            get {
                return ResourceManager.GetString("SrWelcomeCloseText", resourceCulture);
            }
        }
        
        internal static string SrWelcomeHelpText {
            get {
                return ResourceManager.GetString("SrWelcomeHelpText", resourceCulture);
            }
        }
        
        internal static string SrWelcomeNewText {
            get {
                return ResourceManager.GetString("SrWelcomeNewText", resourceCulture);
            }
        }
        
        internal static string SrWelcomeSampleModel1 {
            get {
                return ResourceManager.GetString("SrWelcomeSampleModel1", resourceCulture);
            }
        }
        
        internal static string SrWelcomeSampleModel2 {
            get {
                return ResourceManager.GetString("SrWelcomeSampleModel2", resourceCulture);
            }
        }
        
        internal static string SrWelcomeSampleModel3 {
            get {
                return ResourceManager.GetString("SrWelcomeSampleModel3", resourceCulture);
            }
        }
        
        internal static string SrWelcomeSampleModel4 {
            get {
                return ResourceManager.GetString("SrWelcomeSampleModel4", resourceCulture);
            }
        }
        
        internal static string SrWelcomeSampleModel5 {
            get {
                return ResourceManager.GetString("SrWelcomeSampleModel5", resourceCulture);
            }
        }
        
        internal static string SrWelcomeSampleModel6 {
            get {
                return ResourceManager.GetString("SrWelcomeSampleModel6", resourceCulture);
            }
        }
        
        internal static string SrWelcomeScreenTitle {
            get {
                return ResourceManager.GetString("SrWelcomeScreenTitle", resourceCulture);
            }
        }
        
        internal static string SrWelcomeScreenTitleRecentDocuments {
            get {
                return ResourceManager.GetString("SrWelcomeScreenTitleRecentDocuments", resourceCulture);
            }
        }
        
        internal static string SrWelcomeScreenTitleSampleModel {
            get {
                return ResourceManager.GetString("SrWelcomeScreenTitleSampleModel", resourceCulture);
            }
        }
        
        internal static string SrWindTunnelCreate {
            get {
                return ResourceManager.GetString("SrWindTunnelCreate", resourceCulture);
            }
        }
        
        internal static string SrWindTunnelNoGroundPlaneFound {
            get {
                return ResourceManager.GetString("SrWindTunnelNoGroundPlaneFound", resourceCulture);
            }
        }
        
        internal static string SrWindTunnelNoInletFaceFound {
            get {
                return ResourceManager.GetString("SrWindTunnelNoInletFaceFound", resourceCulture);
            }
        }
        
        internal static string SrWindTunnelNoOutletFaceFound {
            get {
                return ResourceManager.GetString("SrWindTunnelNoOutletFaceFound", resourceCulture);
            }
        }
        
        internal static string SrWindTunnelNoSymmetryFacesFound {
            get {
                return ResourceManager.GetString("SrWindTunnelNoSymmetryFacesFound", resourceCulture);
            }
        }
        
        internal static string StaggeredCommand {
            get {
                return ResourceManager.GetString("StaggeredCommand", resourceCulture);
            }
        }
        
        internal static string StaggerLeftCommand {
            get {
                return ResourceManager.GetString("StaggerLeftCommand", resourceCulture);
            }
        }
        
        internal static string StaggerNoneCommand {
            get {
                return ResourceManager.GetString("StaggerNoneCommand", resourceCulture);
            }
        }
        
        internal static string StaggerRightCommand {
            get {
                return ResourceManager.GetString("StaggerRightCommand", resourceCulture);
            }
        }
        
        internal static string StandardHoleRibbon {
            get {
                return ResourceManager.GetString("StandardHoleRibbon", resourceCulture);
            }
        }
        
        internal static string StatisticalToleranceCommand {
            get {
                return ResourceManager.GetString("StatisticalToleranceCommand", resourceCulture);
            }
        }
        
        internal static string StatusAutomaticallyOpenedWindowForRootPart {
            get {
                return ResourceManager.GetString("StatusAutomaticallyOpenedWindowForRootPart", resourceCulture);
            }
        }
        
        internal static string StatusMessageTypeError {
            get {
                return ResourceManager.GetString("StatusMessageTypeError", resourceCulture);
            }
        }
        
        internal static string StatusMessageTypeInformation {
            get {
                return ResourceManager.GetString("StatusMessageTypeInformation", resourceCulture);
            }
        }
        
        internal static string StatusMessageTypeWarning {
            get {
                return ResourceManager.GetString("StatusMessageTypeWarning", resourceCulture);
            }
        }
        
        internal static string StatusPopupFormTitle {
            get {
                return ResourceManager.GetString("StatusPopupFormTitle", resourceCulture);
            }
        }
        
        internal static string StepSplineProfileName {
            get {
                return ResourceManager.GetString("StepSplineProfileName", resourceCulture);
            }
        }
        
        internal static string STFailureMessage {
            get {
                return ResourceManager.GetString("STFailureMessage", resourceCulture);
            }
        }
        
        internal static string StlBodies {
            get {
                return ResourceManager.GetString("StlBodies", resourceCulture);
            }
        }
        
        internal static string StlBody {
            get {
                return ResourceManager.GetString("StlBody", resourceCulture);
            }
        }
        
        internal static string StlFacet {
            get {
                return ResourceManager.GetString("StlFacet", resourceCulture);
            }
        }
        
        internal static string StlFacets {
            get {
                return ResourceManager.GetString("StlFacets", resourceCulture);
            }
        }
        
        internal static string StlFile {
            get {
                return ResourceManager.GetString("StlFile", resourceCulture);
            }
        }
        
        internal static string StlFiles {
            get {
                return ResourceManager.GetString("StlFiles", resourceCulture);
            }
        }
        
        internal static string StlOut {
            get {
                return ResourceManager.GetString("StlOut", resourceCulture);
            }
        }
        
        internal static string StlQuality {
            get {
                return ResourceManager.GetString("StlQuality", resourceCulture);
            }
        }
        
        internal static string StlTooManyWarnings {
            get {
                return ResourceManager.GetString("StlTooManyWarnings", resourceCulture);
            }
        }
        
        internal static string Stop {
            get {
                return ResourceManager.GetString("Stop", resourceCulture);
            }
        }
        
        internal static string StoreScriptGroupCommandFailed {
            get {
                return ResourceManager.GetString("StoreScriptGroupCommandFailed", resourceCulture);
            }
        }
        
        internal static string StoreScriptGroupCommandName {
            get {
                return ResourceManager.GetString("StoreScriptGroupCommandName", resourceCulture);
            }
        }
        
        internal static string StraightenToolSnapIncrementOptionHint {
            get {
                return ResourceManager.GetString("StraightenToolSnapIncrementOptionHint", resourceCulture);
            }
        }
        
        internal static string StreamlineHandleOptions {
            get {
                return ResourceManager.GetString("StreamlineHandleOptions", resourceCulture);
            }
        }
        
        internal static string StreamlineHandleXRadius {
            get {
                return ResourceManager.GetString("StreamlineHandleXRadius", resourceCulture);
            }
        }
        
        internal static string StreamlineHandleYRadius {
            get {
                return ResourceManager.GetString("StreamlineHandleYRadius", resourceCulture);
            }
        }
        
        internal static string StructuralConditionsGroup {
            get {
                return ResourceManager.GetString("StructuralConditionsGroup", resourceCulture);
            }
        }
        
        internal static string STShortEdgeMessage {
            get {
                return ResourceManager.GetString("STShortEdgeMessage", resourceCulture);
            }
        }
        
        internal static string STSliverMessage {
            get {
                return ResourceManager.GetString("STSliverMessage", resourceCulture);
            }
        }
        
        internal static string STSurfaceExtensionMessage {
            get {
                return ResourceManager.GetString("STSurfaceExtensionMessage", resourceCulture);
            }
        }
        
        internal static string SubDBlock {
            get {
                return ResourceManager.GetString("SubDBlock", resourceCulture);
            }
        }
        
        internal static string SubDBridgeCommandFailed {
            get {
                return ResourceManager.GetString("SubDBridgeCommandFailed", resourceCulture);
            }
        }
        
        internal static string SubDConvertFacetsToSubD {
            get {
                return ResourceManager.GetString("SubDConvertFacetsToSubD", resourceCulture);
            }
        }
        
        internal static string SubDConvertMaxAngle {
            get {
                return ResourceManager.GetString("SubDConvertMaxAngle", resourceCulture);
            }
        }
        
        internal static string SubDConvertMaxDeviation {
            get {
                return ResourceManager.GetString("SubDConvertMaxDeviation", resourceCulture);
            }
        }
        
        internal static string SubDConvertSolidToSubD {
            get {
                return ResourceManager.GetString("SubDConvertSolidToSubD", resourceCulture);
            }
        }
        
        internal static string SubDConvertSubDToFacets {
            get {
                return ResourceManager.GetString("SubDConvertSubDToFacets", resourceCulture);
            }
        }
        
        internal static string SubDConvertSubDToSolid {
            get {
                return ResourceManager.GetString("SubDConvertSubDToSolid", resourceCulture);
            }
        }
        
        internal static string SubDConvertType {
            get {
                return ResourceManager.GetString("SubDConvertType", resourceCulture);
            }
        }
        
        internal static string SubDCreaseOptionsGroupHeaderText {
            get {
                return ResourceManager.GetString("SubDCreaseOptionsGroupHeaderText", resourceCulture);
            }
        }
        
        internal static string SubDCreaseToolOptionsCreaseLabel {
            get {
                return ResourceManager.GetString("SubDCreaseToolOptionsCreaseLabel", resourceCulture);
            }
        }
        
        internal static string SubDCreateOptionsGroupHeaderText {
            get {
                return ResourceManager.GetString("SubDCreateOptionsGroupHeaderText", resourceCulture);
            }
        }
        
        internal static string SubDCreateToolOptionsCubeLabel {
            get {
                return ResourceManager.GetString("SubDCreateToolOptionsCubeLabel", resourceCulture);
            }
        }
        
        internal static string SubDCreateToolOptionsMajorRadiusLabel {
            get {
                return ResourceManager.GetString("SubDCreateToolOptionsMajorRadiusLabel", resourceCulture);
            }
        }
        
        internal static string SubDCreateToolOptionsMinorRadiusLabel {
            get {
                return ResourceManager.GetString("SubDCreateToolOptionsMinorRadiusLabel", resourceCulture);
            }
        }
        
        internal static string SubDCreateToolOptionsPositionLabel {
            get {
                return ResourceManager.GetString("SubDCreateToolOptionsPositionLabel", resourceCulture);
            }
        }
        
        internal static string SubDCreateToolOptionsPositionXLabel {
            get {
                return ResourceManager.GetString("SubDCreateToolOptionsPositionXLabel", resourceCulture);
            }
        }
        
        internal static string SubDCreateToolOptionsPositionYLabel {
            get {
                return ResourceManager.GetString("SubDCreateToolOptionsPositionYLabel", resourceCulture);
            }
        }
        
        internal static string SubDCreateToolOptionsPositionZLabel {
            get {
                return ResourceManager.GetString("SubDCreateToolOptionsPositionZLabel", resourceCulture);
            }
        }
        
        internal static string SubDCreateToolOptionsPyramidLabel {
            get {
                return ResourceManager.GetString("SubDCreateToolOptionsPyramidLabel", resourceCulture);
            }
        }
        
        internal static string SubDCreateToolOptionsTorusLabel {
            get {
                return ResourceManager.GetString("SubDCreateToolOptionsTorusLabel", resourceCulture);
            }
        }
        
        internal static string SubDCreateToolOptionsXLengthLabel {
            get {
                return ResourceManager.GetString("SubDCreateToolOptionsXLengthLabel", resourceCulture);
            }
        }
        
        internal static string SubDCreateToolOptionsYLengthLabel {
            get {
                return ResourceManager.GetString("SubDCreateToolOptionsYLengthLabel", resourceCulture);
            }
        }
        
        internal static string SubDCreateToolOptionsZLengthLabel {
            get {
                return ResourceManager.GetString("SubDCreateToolOptionsZLengthLabel", resourceCulture);
            }
        }
        
        internal static string SubdivisionSurfacesRibbon {
            get {
                return ResourceManager.GetString("SubdivisionSurfacesRibbon", resourceCulture);
            }
        }
        
        internal static string SubDOptionsGroup {
            get {
                return ResourceManager.GetString("SubDOptionsGroup", resourceCulture);
            }
        }
        
        internal static string SubDPyramid {
            get {
                return ResourceManager.GetString("SubDPyramid", resourceCulture);
            }
        }
    }
}
