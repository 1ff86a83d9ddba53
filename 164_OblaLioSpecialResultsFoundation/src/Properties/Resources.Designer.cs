namespace OblaLio.SpecialResultsFoundation.Properties {
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("OblaLio.SpecialResultsFoundation.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static string AddTopologyOptimizationCommandName {
            get {
                return ResourceManager.GetString("AddTopologyOptimizationCommandName", resourceCulture);
            }
        }
        
        internal static string BcTypeChangeFailed {
            get {
                return ResourceManager.GetString("BcTypeChangeFailed", resourceCulture);
            }
        }
        
        internal static string ChangePhysicsUnitsCommandName {
            get {
                return ResourceManager.GetString("ChangePhysicsUnitsCommandName", resourceCulture);
            }
        }
        
        internal static string ClearBoundaryConditionsCommandName {
            get {
                return ResourceManager.GetString("ClearBoundaryConditionsCommandName", resourceCulture);
            }
        }
        
        internal static string CopiedSolutionSuffix {
            get {
                return ResourceManager.GetString("CopiedSolutionSuffix", resourceCulture);
            }
        }
        
        internal static string CreateBoundaryConditionCommandName {
            get {
                return ResourceManager.GetString("CreateBoundaryConditionCommandName", resourceCulture);
            }
        }
        
        internal static string CreateCalculatorFailed {
            get {
                return ResourceManager.GetString("CreateCalculatorFailed", resourceCulture);
            }
        }
        
        internal static string CreateConvectionCommandName {
            get {
                return ResourceManager.GetString("CreateConvectionCommandName", resourceCulture);
            }
        }
        
        internal static string CreateCurveCalculatorCommandName {
            get {
                return ResourceManager.GetString("CreateCurveCalculatorCommandName", resourceCulture);
            }
        }
        
        internal static string CreateDiffCalculatorCommandName {
            get {
                return ResourceManager.GetString("CreateDiffCalculatorCommandName", resourceCulture);
            }
        }
        
        internal static string CreateDiffCalculatorNoDiffReference {
            get {
                return ResourceManager.GetString("CreateDiffCalculatorNoDiffReference", resourceCulture);
            }
        }
        
        internal static string CreateDiffCalculatorNoInlets {
            get {
                return ResourceManager.GetString("CreateDiffCalculatorNoInlets", resourceCulture);
            }
        }
        
        internal static string CreateDiffCalculatorNoOutlets {
            get {
                return ResourceManager.GetString("CreateDiffCalculatorNoOutlets", resourceCulture);
            }
        }
        
        internal static string CreateDisplacementCommandName {
            get {
                return ResourceManager.GetString("CreateDisplacementCommandName", resourceCulture);
            }
        }
        
        internal static string CreateFixedSupportCommandName {
            get {
                return ResourceManager.GetString("CreateFixedSupportCommandName", resourceCulture);
            }
        }
        
        internal static string CreateForceCommandName {
            get {
                return ResourceManager.GetString("CreateForceCommandName", resourceCulture);
            }
        }
        
        internal static string CreateHeatFlowCommandName {
            get {
                return ResourceManager.GetString("CreateHeatFlowCommandName", resourceCulture);
            }
        }
        
        internal static string CreateHeatFluxCommandName {
            get {
                return ResourceManager.GetString("CreateHeatFluxCommandName", resourceCulture);
            }
        }
        
        internal static string CreateInitTemperatureCommandName {
            get {
                return ResourceManager.GetString("CreateInitTemperatureCommandName", resourceCulture);
            }
        }
        
        internal static string CreateMassCommandName {
            get {
                return ResourceManager.GetString("CreateMassCommandName", resourceCulture);
            }
        }
        
        internal static string CreateOutflowCommandName {
            get {
                return ResourceManager.GetString("CreateOutflowCommandName", resourceCulture);
            }
        }
        
        internal static string CreateOutletPressureCommandName {
            get {
                return ResourceManager.GetString("CreateOutletPressureCommandName", resourceCulture);
            }
        }
        
        internal static string CreatePlanarSurfaceCalculatorCommandName {
            get {
                return ResourceManager.GetString("CreatePlanarSurfaceCalculatorCommandName", resourceCulture);
            }
        }
        
        internal static string CreatePlaneCalculatorCommandName {
            get {
                return ResourceManager.GetString("CreatePlaneCalculatorCommandName", resourceCulture);
            }
        }
        
        internal static string CreatePointCalculatorCommandName {
            get {
                return ResourceManager.GetString("CreatePointCalculatorCommandName", resourceCulture);
            }
        }
        
        internal static string CreatePolygonCalculatorNoPolygon {
            get {
                return ResourceManager.GetString("CreatePolygonCalculatorNoPolygon", resourceCulture);
            }
        }
        
        internal static string CreatePressureCommandName {
            get {
                return ResourceManager.GetString("CreatePressureCommandName", resourceCulture);
            }
        }
        
        internal static string CreateRemoteForceCommandName {
            get {
                return ResourceManager.GetString("CreateRemoteForceCommandName", resourceCulture);
            }
        }
        
        internal static string CreateRotatingWallCommandName {
            get {
                return ResourceManager.GetString("CreateRotatingWallCommandName", resourceCulture);
            }
        }
        
        internal static string CreateRotationalVelocityCommandName {
            get {
                return ResourceManager.GetString("CreateRotationalVelocityCommandName", resourceCulture);
            }
        }
        
        internal static string CreateSurfaceCalculatorCommandName {
            get {
                return ResourceManager.GetString("CreateSurfaceCalculatorCommandName", resourceCulture);
            }
        }
        
        internal static string CreateSwirlInletCommandName {
            get {
                return ResourceManager.GetString("CreateSwirlInletCommandName", resourceCulture);
            }
        }
        
        internal static string CreateSymmetryCommandName {
            get {
                return ResourceManager.GetString("CreateSymmetryCommandName", resourceCulture);
            }
        }
        
        internal static string CreateTemperatureCommandName {
            get {
                return ResourceManager.GetString("CreateTemperatureCommandName", resourceCulture);
            }
        }
        
        internal static string CreateTotalPressureCommandName {
            get {
                return ResourceManager.GetString("CreateTotalPressureCommandName", resourceCulture);
            }
        }
        
        internal static string CreateVelocityCommandName {
            get {
                return ResourceManager.GetString("CreateVelocityCommandName", resourceCulture);
            }
        }
        
        internal static string CreateVolumeCalculatorCommandName {
            get {
                return ResourceManager.GetString("CreateVolumeCalculatorCommandName", resourceCulture);
            }
        }
        
        internal static string DeleteAllLoadCases {
            get {
                return ResourceManager.GetString("DeleteAllLoadCases", resourceCulture);
            }
        }
        
        internal static string DeleteCalculatorCommandName {
            get {
                return ResourceManager.GetString("DeleteCalculatorCommandName", resourceCulture);
            }
        }
        
        internal static string DeleteLoadCase {
            get {
                return ResourceManager.GetString("DeleteLoadCase", resourceCulture);
            }
        }
        
        internal static string EditBoundaryConditionCommandName {
            get {
                return ResourceManager.GetString("EditBoundaryConditionCommandName", resourceCulture);
            }
        }
        
        internal static string EditConvectionCommandName {
            get {
                return ResourceManager.GetString("EditConvectionCommandName", resourceCulture);
            }
        }
        
        internal static string EditDisplacementCommandName {
            get {
                return ResourceManager.GetString("EditDisplacementCommandName", resourceCulture);
            }
        }
        
        internal static string EditForceCommandName {
            get {
                return ResourceManager.GetString("EditForceCommandName", resourceCulture);
            }
        }
        
        internal static string EditHeatFlowCommandName {
            get {
                return ResourceManager.GetString("EditHeatFlowCommandName", resourceCulture);
            }
        }
        
        internal static string EditHeatFluxCommandName {
            get {
                return ResourceManager.GetString("EditHeatFluxCommandName", resourceCulture);
            }
        }
        
        internal static string EditInitTemperatureCommandName {
            get {
                return ResourceManager.GetString("EditInitTemperatureCommandName", resourceCulture);
            }
        }
        
        internal static string EditMassCommandName {
            get {
                return ResourceManager.GetString("EditMassCommandName", resourceCulture);
            }
        }
        
        internal static string EditOutflowCommandName {
            get {
                return ResourceManager.GetString("EditOutflowCommandName", resourceCulture);
            }
        }
        
        internal static string EditOutletPressureCommandName {
            get {
                return ResourceManager.GetString("EditOutletPressureCommandName", resourceCulture);
            }
        }
        
        internal static string EditPressureCommandName {
            get {
                return ResourceManager.GetString("EditPressureCommandName", resourceCulture);
            }
        }
        
        internal static string EditRemoteForceCommandName {
            get {
                return ResourceManager.GetString("EditRemoteForceCommandName", resourceCulture);
            }
        }
        
        internal static string EditRotatingWallCommandName {
            get {
                return ResourceManager.GetString("EditRotatingWallCommandName", resourceCulture);
            }
        }
        
        internal static string EditRotationalVelocityCommandName {
            get {
                return ResourceManager.GetString("EditRotationalVelocityCommandName", resourceCulture);
            }
        }
        
        internal static string EditSwirlInletCommandName {
            get {
                return ResourceManager.GetString("EditSwirlInletCommandName", resourceCulture);
            }
        }
        
        internal static string EditTemperatureCommandName {
            get {
                return ResourceManager.GetString("EditTemperatureCommandName", resourceCulture);
            }
        }
        
        internal static string EditTotalPressureCommandName {
            get {
                return ResourceManager.GetString("EditTotalPressureCommandName", resourceCulture);
            }
        }
        
        internal static string EditVelocityCommandName {
            get {
                return ResourceManager.GetString("EditVelocityCommandName", resourceCulture);
            }
        }
        
        internal static string ElectricConductionSimulation {
            get {
                return ResourceManager.GetString("ElectricConductionSimulation", resourceCulture);
            }
        }
        
        internal static string ElectroThermalSimulation {
            get {
                return ResourceManager.GetString("ElectroThermalSimulation", resourceCulture);
            }
        }
        
        internal static string ElectroThermalStressSimulation {
            get {
                return ResourceManager.GetString("ElectroThermalStressSimulation", resourceCulture);
            }
        }
        
        internal static string InvalidCalculatorSettings {
            get {
                return ResourceManager.GetString("InvalidCalculatorSettings", resourceCulture);
            }
        }
        
        internal static string InvalidDomainForStatOpTypeNone {
            get {
                return ResourceManager.GetString("InvalidDomainForStatOpTypeNone", resourceCulture);
            }
        }
        
        internal static string ModifyBcValueWrongContext {
            get {
                return ResourceManager.GetString("ModifyBcValueWrongContext", resourceCulture);
            }
        }
        
        internal static string ModifyBoundaryConditionTypeCommandName {
            get {
                return ResourceManager.GetString("ModifyBoundaryConditionTypeCommandName", resourceCulture);
            }
        }
        
        internal static string ModifyBoundaryConditionValueCommandName {
            get {
                return ResourceManager.GetString("ModifyBoundaryConditionValueCommandName", resourceCulture);
            }
        }
        
        internal static string NewMaterialAssignmentCommandName {
            get {
                return ResourceManager.GetString("NewMaterialAssignmentCommandName", resourceCulture);
            }
        }
        
        internal static string PhysicsTypeChangeCommandName {
            get {
                return ResourceManager.GetString("PhysicsTypeChangeCommandName", resourceCulture);
            }
        }
        
        internal static string PhysicsTypeChangeMessage {
            get {
                return ResourceManager.GetString("PhysicsTypeChangeMessage", resourceCulture);
            }
        }
        
        internal static string RemoveTopologyOptimizationCommandName {
            get {
                return ResourceManager.GetString("RemoveTopologyOptimizationCommandName", resourceCulture);
            }
        }
        
        internal static string SetGravityCommandName {
            get {
                return ResourceManager.GetString("SetGravityCommandName", resourceCulture);
            }
        }
        
        internal static string SolutionMaterialsMissingElectricalProperties {
            get {
                return ResourceManager.GetString("SolutionMaterialsMissingElectricalProperties", resourceCulture);
            }
        }
        
        internal static string SrArchiverSaveFailed {
            get {
                return ResourceManager.GetString("SrArchiverSaveFailed", resourceCulture);
            }
        }
        
        internal static string SrCreateSolutionCommandName {
            get {
                return ResourceManager.GetString("SrCreateSolutionCommandName", resourceCulture);
            }
        }
        
        internal static string SrDuplicateCalculatorFailed {
            get {
                return ResourceManager.GetString("SrDuplicateCalculatorFailed", resourceCulture);
            }
        }
        
        internal static string SrDuplicateSolutionCommandName {
            get {
                return ResourceManager.GetString("SrDuplicateSolutionCommandName", resourceCulture);
            }
        }
        
        internal static string SrDuplicationCalculator {
            get {
                return ResourceManager.GetString("SrDuplicationCalculator", resourceCulture);
            }
        }
        
        internal static string SrInletDirectionFlipped {
            get {
                return ResourceManager.GetString("SrInletDirectionFlipped", resourceCulture);
            }
        }
        
        internal static string StructuralSimulation {
            get {
                return ResourceManager.GetString("StructuralSimulation", resourceCulture);
            }
        }
        
        internal static string ThermalSimulation {
            get {
                return ResourceManager.GetString("ThermalSimulation", resourceCulture);
            }
        }
        
        internal static string ThermalStressSimulation {
            get {
                return ResourceManager.GetString("ThermalStressSimulation", resourceCulture);
            }
        }
    }
}
