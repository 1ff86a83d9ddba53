/*
 * Declares the enums of the live API: boundary condition, calculator, component, operator,
 * display, result, solution, support and time-integration kinds. Every member carries an explicit
 * value, so the numbers stay fixed even if members are reordered in source. An unset enum holds
 * zero, so its default is the first member listed, not the Undefined, Unknown or None member where
 * one exists.
 */
using OblaLio.Api.V19;
using OblaLio.Api.V19.Geometry;
using OblaLio.Api.V19.Internal;
using OblaLio.Api.V19.Modeler;
using OblaLio.Api.V19.Unsupported;
using OblaLio.Api.V19.Unsupported.Internal;
using OblaLio.Api.V19.Unsupported.Live;

namespace OblaLio.Api.V19.Unsupported.Live
{
    public enum BoundaryConditionType
    {
        Acceleration = 0,
        Convection = 1,
        CurrentDensity = 2,
        Displacement = 3,
        ElectricCurrent = 4,
        ElectricPotential = 5,
        FixedSupport = 6,
        Force = 7,
        FrictionlessSupport = 8,
        FullConvection = 9,
        FullConvectionRadiation = 10,
        HeatFlow = 11,
        HeatFlux = 12,
        InitialTemperature = 13,
        InsulatedFace = 14,
        Joint = 15,
        Mass = 16,
        MaterialAssignment = 17,
        Moment = 18,
        MovingWall = 19,
        Outflow = 20,
        Pressure = 21,
        RemoteForce = 22,
        RotationalVelocity = 23,
        Symmetry = 24,
        Temperature = 25,
        /// <summary>
        /// Unknown sits at 26, so a BoundaryConditionType left unset reads as Acceleration (0), not
        /// as Unknown.
        /// </summary>
        Unknown = 26,
        Velocity = 27,
        Wall = 28
    }

    public enum CalculatorDisplayType
    {
        Chart = 0,
        Probe = 1
    }

    public enum CalculatorDomainType
    {
        Point = 0,
        Surface = 1,
        FacesOfBody = 2,
        Plane = 3,
        Volume = 4,
        Region = 5,
        /// <summary>
        /// Undefined is 6, so an unset CalculatorDomainType reads as Point.
        /// </summary>
        Undefined = 6
    }

    public enum CalculatorType
    {
        ForceX = 0,
        ForceY = 1,
        ForceZ = 2,
        MaxVelocity = 3,
        MaxPressure = 4,
        MinPressure = 5,
        MaxFluidTemperature = 6,
        MinFluidTemperature = 7,
        MeanTemperature = 8,
        MaxTemperature = 9,
        MinTemperature = 10,
        HeatTransferOnFace = 11,
        MaxStress = 12,
        MaxDeformation = 13,
        TotalVolume = 14
    }

    public enum ComponentType
    {
        X = 0,
        Y = 1,
        Z = 2,
        Sum = 3
    }

    public enum DiscreteOperatorType
    {
        Curl = 0,
        Divergence = 1,
        Gradient = 2,
        Laplacian = 3,
        Unity = 4,
        Value = 5
    }

    public enum DisplayMode
    {
        Compare = 0,
        Composite = 1,
        CompositeSurface = 2,
        InverseSurface = 3,
        IsoSurface = 4,
        IsoSurfaceSurface = 5,
        Minip = 6,
        Mip = 7,
        Morph = 8,
        /// <summary>
        /// None is 9, so default(DisplayMode) is Compare, not None.
        /// </summary>
        None = 9,
        PlaneCut = 10,
        PlaneOnly = 11,
        SphereCut = 12,
        Surface = 13
    }

    public enum IntegrantType
    {
        f = 0,
        fD = 1,
        fN = 2,
        fND = 3
    }

    public enum ResultType
    {
        Deformation = 0,
        Density = 1,
        ElectricField = 2,
        ElectricVoltage = 3,
        HeatFlux = 4,
        LocalReactionForce = 5,
        MagneticField = 6,
        Mass = 7,
        MaterialConductivity = 8,
        MaterialPermitivity = 9,
        MaxDeformedShape = 10,
        MaximumPrincipalStress = 11,
        MiddlePrincipalStress = 12,
        MinimumPrincipalStress = 13,
        Node_TG_Comp = 14,
        Node_TG_Sum = 15,
        Node_TGX = 16,
        Node_TGY = 17,
        Node_TGZ = 18,
        NormalStressX = 19,
        NormalStressY = 20,
        NormalStressZ = 21,
        Pressure = 22,
        ReactionResultant = 23,
        Residual = 24,
        ShearStressXY = 25,
        ShearStressXZ = 26,
        ShearStressYZ = 27,
        StrainEnergy = 28,
        StressIntensity = 29,
        Temperature = 30,
        Velocity = 31,
        VonMisesStress = 32,
        VorticesLambda2 = 33,
        /// <summary>
        /// Undefined is the last value, 34, so an unset ResultType reads as Deformation.
        /// </summary>
        Undefined = 34
    }

    public enum SolutionType
    {
        ElectricConduction = 0,
        Fluid = 1,
        Modal = 2,
        Structural = 3,
        Thermal = 4,
        /// <summary>
        /// Undefined is 5, so an unset SolutionType reads as ElectricConduction.
        /// </summary>
        Undefined = 5
    }

    public enum StatisticalOperatorType
    {
        Histogram = 0,
        Integral = 1,
        Max = 2,
        Mean = 3,
        Min = 4,
        /// <summary>
        /// None is 5, so an unset StatisticalOperatorType reads as Histogram.
        /// </summary>
        None = 5,
        Std = 6
    }

    public enum SupportType
    {
        /// <summary>
        /// Unlike in BoundaryConditionType, Unknown is 0 here, so an unset SupportType does read as
        /// Unknown.
        /// </summary>
        Unknown = 0,
        Hinged = 1,
        Cylindrical = 2,
        Planar = 3,
        Ball = 4
    }

    public enum TimeIntegrationType
    {
        Static = 0,
        Transient = 1,
        /// <summary>
        /// Undefined is 2, so an unset TimeIntegrationType reads as Static.
        /// </summary>
        Undefined = 2
    }
}
