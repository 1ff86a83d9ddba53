using ApolloAdapter;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Numerics;
namespace OblaLio
{
    /// <summary>
    /// The numeric values are not in declaration order: f is 0, fN is 1, fND is 2 and fD is 3. Code
    /// that casts or stores these values depends on them, so keep the numbers when reordering
    /// members.
    /// </summary>
    public enum ScIntegrantType
    {
        fN = 1,
        fD = 3,
        fND = 2,
        f = 0,
    }
    /// <summary>
    /// Arbitrary is first and so has value 0, making it the default of an uninitialised field; the
    /// axis members follow as 1, 2 and 3.
    /// </summary>
    public enum ScDirectionType
    {
        Arbitrary,
        XAxis, YAxis, ZAxis,
    }
    public enum ScDiscreteOperatorType
    {
        Value,
        Gradient,
        Laplacian,
        Divergence,
        Curl,
        Unity,
    }
    /// <summary>
    /// None is last, with value 6. Commands whose SupportNoneStatOperator returns false do not
    /// accept it.
    /// </summary>
    public enum ScStatisticalOperatorType
    {
        Min,
        Max,
        Mean,
        Std,
        Integral,
        Histogram,
        None,
    }
    /// <summary>
    /// Members take implicit values from 0 in declaration order, so inserting one in the middle
    /// shifts every later value. Add new members at the end if the values are stored.
    /// </summary>
    public enum QuickCalcType
    {
        ForceX,
        ForceY,
        ForceZ,
        MaxVelocity,
        MaxPressure,
        MinPressure,
        VolumeFlowRate,
        PressureDrop,
        MaxFluidTemperature,
        MinFluidTemperature,
        MeanTemperature,
        MaxTemperature,
        MinTemperature,
        HeatTransferOnFace,
        Frequency,
        MaxStress,
        MaxDeformation,
        MaxVoltage,
        TotalVolume,
        // The module's preset names for the calculators above (the texts they show are those above).
        ForceAtXAxis = ForceX,
        ForceAtYAxis = ForceY,
        ForceAtZAxis = ForceZ,
        CfdMaxVelocity = MaxVelocity,
        CfdMaxPressure = MaxPressure,
        CfdMinPressure = MinPressure,
        CfdVolumeFlowRate = VolumeFlowRate,
        CfdPressureDrop = PressureDrop,
        CfdMaxTemperature = MaxFluidTemperature,
        CfdMinTemperature = MinFluidTemperature,
        CfdMeanTemperature = MeanTemperature,
        CfdMaxFaceTemperature = MaxTemperature,
        CfdMinFaceTemperature = MinTemperature,
        CfdHeatTransferOnFace = HeatTransferOnFace,
        StressSafety = MaxStress,
        Deformation = MaxDeformation,
        Volume = TotalVolume,
        ModeFrequencies = Frequency,
        NaturalFrequency = Frequency,
        Voltage = MaxVoltage,
        // Calculators of their own, after the last stored value; None is no preset (a custom calculator).
        MassFlowAverage = 19,
        FlowRate = 20,
        Topologyoptimizationvolume = 21,
        None = -1,
    }
}
namespace OblaLio.SpecialResultsFoundation
{
    /// <summary>
    /// Undefined is pinned to 0 so a default value reads as undefined; the rest number upward
    /// implicitly, so new kinds belong at the end.
    /// </summary>
    public enum DataDefinitionTypes
    {
        Undefined = 0,
        CurrentDensity,
        ElectricCharge,
        ElectricCurrent,
        ElectricPotential,
        ElectricVolumeChargeDensity,
        GaussianPulse,
        MassFlow,
        MovingWall,
        RotatingWall,
        SwirlInlet,
        TotalPressure,
        Velocity,
        Acceleration,
        Displacement,
        Force,
        Joint,
        Mass,
        Moment,
        Pressure,
        RemoteForce,
        Convection,
        FullConvection,
        FullConvectionRadiation,
        HeatFlow,
        HeatFlux,
        Temperature,
    }
    /// <summary>
    /// Raised with the document that owns the solutions and details of the change of active
    /// solution.
    /// </summary>
    public delegate void ActiveSolutionChangeEventHandler(ApolloAdapter.IApolloDocument document, ActiveSolutionChangeEventArgs args);
    public interface IApolloPartLocation : IApolloLocation
    {
        uint PartId
        {
            get;
        }
    }
    public interface IApolloPointLocation : IApolloLocation
    {
        double X
        {
            get;
        }
        double Y
        {
            get;
        }
        double Z
        {
            get;
        }
    }
    public interface IApolloRemoteSourceLocation : IApolloLocation
    {
        System.Collections.Generic.IEnumerable<IApolloLocation> Targets
        {
            get;
        }
        IApolloPointLocation Source
        {
            get;
        }
    }
    public interface IApolloSurfaceLocation : IApolloLocation
    {
        uint PartId
        {
            get;
        }
        uint SurfaceId
        {
            get;
        }
    }
    /// <summary>
    /// Times and values are plain doubles with no unit attached, so callers must agree on the time
    /// unit. IsDefinedForAllTimes lets an interval stand for the whole time range without a finite
    /// start and end.
    /// </summary>
    public interface IApolloTimeInterval : IDisposable
    {
        double EndTime { get; set; }
        double StartTime { get; set; }
        bool IsDefinedForAllTimes();
    }
    /// <summary>
    /// Keyed by boundary condition: each condition owns its own set of time-stamped data
    /// definitions, intervals and interpolation type. The Try methods report failure through their
    /// return value instead of throwing.
    /// </summary>
    public interface IApolloTimeManager : IDisposable
    {
        void AddDataDefinition(INominalBoundaryCondition bc, IApolloDataDefinition apolloDataDefinition, double time);
        void RemoveDataDefinition(INominalBoundaryCondition bc, IApolloDataDefinition apolloDataDefinition);
        IList<double> GetTimesForTimedObject(INominalBoundaryCondition bc);
        /// <summary>
        /// The dictionary key is a double time, so lookups need the exact stored value; a time
        /// computed by arithmetic may not match.
        /// </summary>
        IDictionary<double, IApolloDataDefinition> GetTimeDataDefinitionPairs(INominalBoundaryCondition bc);
        void AddTimeObjectInterval(INominalBoundaryCondition bc, IApolloTimeInterval timeInterval);
        List<IApolloTimeInterval> GetTimeObjectIntervals(INominalBoundaryCondition bc);
        void RemoveTimeObjectInterval(INominalBoundaryCondition bc, IApolloTimeInterval timeObjectInterval);
        bool TryGetInterpolationTypeForTimedObject(INominalBoundaryCondition bc, out InterpolationType interpolationType);
        bool TrySetInterpolationTypeForTimedObject(INominalBoundaryCondition bc, InterpolationType interpolationType);
    }
    public interface IApolloTimeValueStrategy : IDisposable
    {
        /// <summary>
        /// Maps a requested time between two known samples to a value according to the current
        /// InterpolationType.
        /// </summary>
        double ApplyStrategy(double startTime, double startValue, double endTime, double endValue, double requestedTime);
        InterpolationType GetInterpolationType();
        void SetInterpolationType(InterpolationType interpolationType);
    }
    public interface INewSolutionFormResults
    {
        /// <summary>
        /// Physics selected by User
        /// </summary>
        SrSolutionType PhysicsType { get; }
        /// <summary>
        /// Material Selected for all Bodies
        /// </summary>
        string MaterialName { get; }
        bool CreateFluidVolume { get; }
        int FluidBodyTypeIndex { get; }
    }
    /// <summary>
    /// Central access point for creating, switching, duplicating and deleting simulation solutions,
    /// and for solution-wide settings.
    /// </summary>
    public interface ISpecialResultsSolutionManager
    {
        event EventHandler BeforeFirstSolution;
        event EventHandler<ActiveSolutionChangeEventArgs> BeforeSwitchingSolution;
        event EventHandler SwitchingSolutions;
        event EventHandler DocumentPostComplete;
        event EventHandler SolutionTimeIntegrationTypeChanged;
        /// <summary>
        /// Flag rather than bool, so the value can be observed while a switch is underway.
        /// </summary>
        Flag IsSwitchingSolution { get; }
        bool EnableInitialTemperatureBcCreation { get; }
        bool CanChangeTimeIntegrationType { get; }
        bool GetCanChangeTimeIntegrationType(ISpecialResultsSolution solution);
        bool CreateSolution(INewSolutionFormResults results);
        /// <summary>
        /// When setActive is true, the new solution becomes the current one.
        /// </summary>
        bool CreateSolution(SrSolutionType physicsIndex, string materialString, ICollection<IEvaluation> bodies, bool setActive = true);
        ISpecialResultsSolution AddFluidSolution(string name, string material, ICollection<IEvaluation> bodies, bool setActive = true);
        ISpecialResultsSolution AddThermalSolution(string name, string material, ICollection<IEvaluation> bodies, bool setActive = true);
        ISpecialResultsSolution AddStructuralSolution(string name, string material, ICollection<IEvaluation> bodies, bool setActive = true);
        /// <summary>
        /// Unlike the other Add methods, bodies defaults to null here, so a modal solution can be
        /// created without naming bodies.
        /// </summary>
        ISpecialResultsSolution AddModalSolution(string name, string material, ICollection<IEvaluation> bodies = null, bool setActive = true);
        ISpecialResultsSolution AddElectricalConductionSolution(string name, string material, ICollection<IEvaluation> bodies, bool setActive = true);
        void RenameSolution(ISpecialResultsSolution solution, String name);
        String GetNewSolutionName(SrSolutionType type);
        ISpecialResultsSolution DuplicateSolution(ISpecialResultsSolution solutionEval);
        /// <summary>
        /// bcRefsToNewRefs maps references in the original solutions to their replacements on the
        /// optimised geometry, so boundary conditions can be carried over to the validation
        /// solutions.
        /// </summary>
        ICollection<ISpecialResultsSolution> CreateTopoOptValidationSolution(ICollection<ISpecialResultsSolution> solutionEvals, ICollection<IEvaluation> topoOptOutputGeom,
            IDictionary<IEvaluation, IEvaluation> bcRefsToNewRefs);
        /// <summary>
        /// Overloads take either the solution or its name; both return false rather than throwing
        /// when nothing is deleted.
        /// </summary>
        bool TryDeleteSolution(ISpecialResultsSolution solution);
        bool TryDeleteSolution(string solutionName);
        void ClearCurrentSolutionDocument();
        void ExecuteSetCurrentSolutionCommand(ISpecialResultsSolution solutionEval);
        /// <summary>
        /// The overloads without parameters test the current solution; the others test a given
        /// solution or solution type.
        /// </summary>
        bool IsFluidSolution();
        bool IsFluidSolution(ISpecialResultsSolution solution);
        bool IsFluidSolution(SrSolutionType solutionType);
        bool IsThermalSolution();
        bool IsThermalSolution(ISpecialResultsSolution solution);
        bool IsThermalSolution(SrSolutionType solutionType);
        bool IsStructuralSolution();
        bool IsStructuralSolution(ISpecialResultsSolution solution);
        bool IsStructuralSolution(SrSolutionType solutionType);
        bool IsModalSolution();
        bool IsModalSolution(ISpecialResultsSolution solution);
        bool IsModalSolution(SrSolutionType solutionType);
        bool IsElectricalConductionSolution();
        bool IsElectricalConductionSolution(ISpecialResultsSolution solution);
        bool IsElectricalConductionSolution(SrSolutionType solutionType);
        bool IsMultiPhysics();
        bool IsMultiPhysics(ISpecialResultsSolution solution);
        bool IsMultiPhysics(SrSolutionType solutionType);
        void ToggleTransient();
        string CurrentSolutionName { get; }
        ISpecialResultsSolution CurrentSolution { get; }
        IDocument CurrentSolutionDocument { get; }
        bool IsActiveWindowSolutionDoc { get; }
        IList<ISpecialResultsSolution> AllSolutions { get; }
        bool IsBodyEnclosedByFluid(IEvaluation body);
        bool AnyFluidVolumes { get; }
        bool CanCreateSolution(out ICollection<IEvaluation> bodies);
        void SetLastUsedMaterial(ISpecialResultsSolution solution, string materialName);
        string GetLastUsedMaterial(SrSolutionType solutionType);
        IDictionary<SrSolutionType, string> LastUsedMaterials { get; }
        /// <summary>
        /// Converts between a percent reduction and a target volume. The double overload of the
        /// reverse conversion takes the volume with no unit attached.
        /// </summary>
        UnitsNet.Volume ConvertPercentReductionToTargetVolume(double percentReduction);
        double ConvertTargetVolumeToPercentReduction(double targetVol);
        double ConvertTargetVolumeToPercentReduction(UnitsNet.Volume targetVolQty);
        double GetDefaultBCInflation();
    }
    public enum InterpolationType
    {
        /// <summary>
        /// Values are pinned explicitly, so they may be stored as numbers; do not renumber them.
        /// </summary>
        PiecewiseConstant = 0,
        PiecewiseLinear = 1,
        PIECEWISE_CONSTANT = PiecewiseConstant,
        PIECEWISE_LINEAR = PiecewiseLinear,
    }
    /// <summary>
    /// Levels rise in verbosity from Off at 0 to VerboseLevel2 at 5, so a numeric comparison can
    /// act as a threshold.
    /// </summary>
    public enum LogLevel
    {
        Off = 0,
        Error = 1,
        Warning = 2,
        Note = 3,
        VerboseLevel1 = 4,
        VerboseLevel2 = 5,
    }
}
namespace OblaLio.SpecialResultsFoundation.Commands
{
    /// <summary>
    /// Values are explicit and not in declaration order: InverseSurf is 8, Compare is 9 and Morph
    /// is 10. Keep the numbers when reordering.
    /// </summary>
    public enum ScDisplayMode
    {
        Surface = 0,
        IsoSurface = 1,
        Composite = 2,
        CompositeSurface = 3,
        IsoSurfSurf = 4,
        InverseSurf = 8,
        Mip = 5,
        SphereCut = 6,
        PlaneCut = 7,
        Morph = 10,
        Compare = 9,
        None = 11,
        PlaneOnly = 12,
        Minip = 13,
        /// <summary>
        /// The V19 live API's names for modes above: the maximum intensity projection (Mip), the
        /// iso-surface (IsoSurface) and the two composite modes (Composite, CompositeSurface).
        /// </summary>
        MaxIntensityProjection = Mip,
        DualIso = IsoSurface,
        DualComposite = Composite,
        QuadComposite = CompositeSurface,
    }
    /// <summary>
    /// Specifies that the conversion should occur as if the result were from a specific solution.
    /// </summary>
    public enum ScResultType
    {
        /// <summary>
        /// Total deformation.
        /// </summary>
        Deformation = 0,
        /// <summary>
        /// Scalar temperature result.
        /// </summary>
        Temperature = 1,
        /// <summary>
        /// Residual vector.
        /// </summary>
        Residual = 2,
        /// <summary>
        /// X Normal stress.
        /// </summary>
        NormalStressX = 3,
        /// <summary>
        /// Y Normal stress.
        /// </summary>
        NormalStressY = 4,
        /// <summary>
        /// Z Normal stress.
        /// </summary>
        NormalStressZ = 5,
        /// <summary>
        /// XY Shear stress.
        /// </summary>
        ShearStressXY = 6,
        /// <summary>
        /// YZ Shear stress.
        /// </summary>
        ShearStressYZ = 7,
        /// <summary>
        /// XZ Shear stress.
        /// </summary>
        ShearStressXZ = 8,
        /// <summary>
        /// Maximum principal stress.
        /// </summary>
        MaximumPrincipalStress = 9,
        /// <summary>
        /// Middle principal stress.
        /// </summary>
        MiddlePrincipalStress = 10,
        /// <summary>
        /// Minimum principal stress.
        /// </summary>
        MinimumPrincipalStress = 11,
        /// <summary>
        /// Stress intensity.
        /// </summary>
        StressIntensity = 12,
        /// <summary>
        /// Von Mises stress.
        /// </summary>
        VonMisesStress = 13,
        /// <summary>
        /// Node X temperature gradient.
        /// </summary>
        Node_TGX = 14,
        /// <summary>
        /// Node Y temperature gradient.
        /// </summary>
        Node_TGY = 15,
        /// <summary>
        /// Node Z temperature gradient.
        /// </summary>
        Node_TGZ = 16,
        /// <summary>
        /// Total node temperature gradient (geometric).
        /// </summary>
        Node_TG_Sum = 17,
        /// <summary>
        /// Total node temperature gradient (component).
        /// </summary>
        Node_TG_Comp = 18,
        /// <summary>
        /// Heat flux vector.
        /// </summary>
        HeatFlux = 19,
        /// <summary>
        /// Pressure.
        /// </summary>
        Pressure = 20,
        /// <summary>
        /// Velocity.
        /// </summary>
        Velocity = 21,
        /// <summary>
        /// Vortices Lambda 2.
        /// </summary>
        VorticesLambda2 = 22,
        /// <summary>
        /// Mass.
        /// </summary>
        Mass = 23,
        /// <summary>
        /// Electric potential.
        /// </summary>
        ElectricPotential = 24,
        /// <summary>
        /// Unknown.  Conversion will never be performed from this result type.
        /// </summary>
        Undefined = 25,
        /// <summary>
        /// Local constraint/contact force vector.
        /// </summary>
        LocalReactionForce = 26,
        /// <summary>
        /// Resultant of the reactions forces in the body.
        /// </summary>
        ReactionResultant = 27,
        /// <summary>
        /// Maximum deformed shape
        /// </summary>
        MaxDeformedShape = 28,
        /// <summary>
        /// Electric field
        /// </summary>
        ElectricField = 30,
        /// <summary>
        /// Magnetic field
        /// </summary>
        MagneticField = 31,
        /// <summary>
        /// Material Conductivity field
        /// </summary>
        MaterialConductivity = 32,
        /// <summary>
        /// Material Permitivity field
        /// </summary>
        MaterialPermitivity = 33,
        /// <summary>
        /// Density
        /// </summary>
        Density = 34,
        /// <summary>
        /// Strain Energy
        /// </summary>
        StrainEnergy = 35,
        /// <summary>
        /// Current Density
        /// </summary>
        CurrentDensity = 36,
        /// <summary>
        /// JouleHeat
        /// </summary>
        JouleHeat = 37,
        /// <summary>
        /// Contact Normal Penetration
        /// </summary>
        ContactNormalPenetration = 38,
        /// <summary>
        /// Electric displacement field
        /// </summary>
        ElectricDisplacementField = 39,
        /// <summary>
        /// X Normal strain.
        /// </summary>
        NormalElasticStrain = 41,
        /// <summary>
        /// XY shear strain.
        /// </summary>
        ShearElasticStrainXY = 42,
        /// <summary>
        /// YZ Shear strain.
        /// </summary>
        ShearElasticStrainYZ = 43,
        /// <summary>
        /// XZ Shear strain.
        /// </summary>
        ShearElasticStrainXZ = 44,
        /// <summary>
        /// Maximum principal strain.
        /// </summary>
        MaximumPrincipalElasticStrain = 45,
        /// <summary>
        /// Middle principal strain.
        /// </summary>
        MiddlePrincipalElasticStrain = 46,
        /// <summary>
        /// Minimum principal strain.
        /// </summary>
        MinimumPrincipalElasticStrain = 47,
        /// <summary>
        /// Strain Intensity.
        /// </summary>
        ElasticStrainIntensity = 48,
        /// <summary>
        /// Von Mises strain.
        /// </summary>
        VonMisesElasticStrain = 49,
        /// <summary>
        /// Acceleration load
        /// </summary>
        AccelerationLoad = 50,
        /// <summary>
        /// Dynamic Pressure
        /// </summary>
        DynamicPressure = 51,
        /// <summary>
        /// Total Pressure
        /// </summary>
        TotalPressure = 52,
    }
}
namespace OblaLio.SpecialResultsFoundation.Materials
{
    /// <summary>
    /// Unknown is 0 so an unset state is not taken as Solid.
    /// </summary>
    public enum ApolloMaterialState
    {
        Unknown = 0,
        Solid = 1,
        Liquid = 2,
        Gas = 3,
    }
    public interface IApolloElectromagneticMaterialProperties : IMaterialProperties
    {
        UnitsNet.ElectricConductivity Conductivity
        {
            get; set;
        }
        /// <summary>
        /// Relative permittivity is a plain dimensionless double, unlike the UnitsNet quantities
        /// beside it.
        /// </summary>
        double RelativePermittivity
        {
            get; set;
        }
    }
    public interface IApolloMaterial
    {
        string Name
        {
            get;
            set;
        }
        ApolloMaterialState State
        {
            get;
            set;
        }
        IApolloElectromagneticMaterialProperties ElectromagneticMaterialProps
        {
            get;
        }
        IApolloThermalMaterialProperties ThermalMaterialProps
        {
            get;
        }
        IApolloMechanicalMaterialProperties MechanicalMaterialProps
        {
            get;
        }
        IApolloPhysicalMaterialProperties PhysicalMaterialProps
        {
            get;
        }
    }
    /// <summary>
    /// IsSystemCreated is read-only, so callers cannot change whether an assignment was made by the
    /// system.
    /// </summary>
    public interface IApolloMaterialAssignment : IApolloSolutionItem
    {
        string Name
        {
            get;
            set;
        }
        string MaterialName
        {
            get;
            set;
        }
        bool IsSystemCreated
        {
            get;
        }
    }
    /// <summary>
    /// Add, Update and Remove are followed by Commit, so changes are presumably staged until Commit
    /// is called.
    /// </summary>
    public interface IApolloMaterialRepository
    {
        System.Collections.Generic.IEnumerable<IApolloMaterial> GetAllMaterials();
        void Add(IApolloMaterial material);
        void Update(IApolloMaterial material);
        void Remove(IApolloMaterial material);
        void Commit();
    }
    public interface IApolloMechanicalMaterialProperties : IMaterialProperties
    {
        /// <summary>
        /// Poisson's ratio is a plain dimensionless double, while Young's modulus is held as a
        /// pressure quantity.
        /// </summary>
        double PoissonsRatio
        {
            get;
            set;
        }
        UnitsNet.Pressure YoungsModulus
        {
            get;
            set;
        }
    }
    public interface IApolloPhysicalMaterialProperties : IMaterialProperties
    {
        UnitsNet.DynamicViscosity Viscosity
        {
            get; set;
        }
        UnitsNet.Density Density
        {
            get; set;
        }
    }
    public interface IApolloThermalMaterialProperties : IMaterialProperties
    {
        UnitsNet.CoefficientOfThermalExpansion CoefficientOfThermalExpansion
        {
            get;
            set;
        }
        /// <summary>
        /// Specific heat uses UnitsNet.SpecificEntropy because it has the same units, energy per
        /// mass per temperature.
        /// </summary>
        UnitsNet.SpecificEntropy SpecificHeat
        {
            get;
            set;
        }
        UnitsNet.ThermalConductivity ThermalConductivity
        {
            get;
            set;
        }
    }
}
namespace OblaLio.SpecialResultsFoundation.TopologyOptimization
{
    /// <summary>
    /// Owns the optimisation settings and progress for its solutions. Setting changes are announced
    /// by events, and Disposing is raised when the object is released.
    /// </summary>
    public interface IApolloTopologyOptimization : IDisposable
    {
        event EventHandler<TopologyOptimizationEnableChangeEventArgs> EnabledChanging;
        event EventHandler EnabledChanged;
        event EventHandler ReductionTypeChanged;
        event EventHandler<TopoOptPropertyChangedEventArgs> PropertyChanged;
        event EventHandler OptimizationInProgressStatusChanged;
        event EventHandler OptimizationFinished;
        event EventHandler Disposing;

        /// <summary>
        /// When IsThreaded is set, handlers for progress and finish events may run off the calling
        /// thread.
        /// </summary>
        bool IsThreaded { get; set; }
        uint CurrentIteration { get; }
        uint MaxNumberOfIterations { get; set; }
        ObjectiveType ObjectiveType { get; set; }

        /// <summary>
        /// Geometry constraint type. The user may constrain how the membership might change towards or away from some geometry.
        /// </summary>
        GeometryConstraintType GeometryConstraintType { get; set; }

        /// <summary>
        /// The target volume for the ObjectiveType=MaximizeUniformity
        /// </summary>
        UnitsNet.Volume TargetVolume { get; set; }

        /// <summary>
        /// PercentReduction and TargetVolume express the same goal; see the conversions on
        /// ISpecialResultsSolutionManager.
        /// </summary>
        double PercentReduction { get; set; }

        UnitsNet.Length MaximumThickness { get; set; }

        UnitsNet.Length BCInflationSize { get; set; }

        double PercentComplianceIncrease { get; set; }

        UnitsNet.Frequency TargetFrequency { get; set; }

        bool IsEnabled { get; }

        /// <summary>
        /// Enables the topology optimization.
        /// </summary>
        /// <param name="on">Whether it is enabling or diabling.</param>
        /// <param name="topoOpt">The topology optimization evaluation..</param>
        void Enable(bool on, ITopologyOptimizationData topoOpt);

        /// <summary>
        /// Creates a session for the topology optimization..
        /// </summary>
        /// <param name="topoOpt">The topology optimization evaluation..</param>
        void CreateSession(ITopologyOptimizationData topoOpt);

        void UpdateSession(ITopologyOptimizationData topoOpt);

        /// <summary>
        /// Determines whether the given solution contains the specified solution.
        /// </summary>
        /// <param name="solution">The solution.</param>
        /// <returns><c>true</c> if it contains the specified solution; otherwise, <c>false</c>.</returns>
        bool ContainsSolution(ISpecialResultsSolution solution);

        /// <summary>
        /// This has a public setter, so the in-progress state is driven from outside;
        /// OptimizationInProgressStatusChanged reports its changes.
        /// </summary>
        bool IsInProgress { get; set; }

        /// <summary>
        /// Puts MaxNumberOfIterations back to its default value.
        /// </summary>
        void ResetToDefaultMaxNumIterations();

        IEnumerable<TopologyOptimizationSolutionSettings> SolutionSettings { get; }

        /// <summary>
        /// Gets the geometry constraints.
        /// </summary>
        IEnumerable<TopologyOptimizationGeometryConstraint> GetGeometryConstraints();

        /// <summary>
        /// Removes the constraints.
        /// </summary>
        /// <param name="topoOptConstraint">A constraint from the data model.</param>
        void RemoveConstrain(ITopologyOptimizationConstraint topoOptConstraint);
    }
    public interface IHasDirectionGeometryConstraint
    {
        /// <summary>
        /// For constraints whose direction is part of the rule, such as keeping material growth
        /// along one axis.
        /// </summary>
        OblaLio.Geometry.Direction GetDirection();
    }
    public interface ITopologyOptimizationConstraint
    {
        /// <summary>
        /// GetValue returns the raw number; GetQuantity returns the same constraint value with its
        /// unit.
        /// </summary>
        double GetValue();
        UnitsNet.IQuantity GetQuantity();
    }
}
