// Stand-in for the simulation engine's solution items and their data records (namespace ApolloSolutionDefinitionManaged:
// the boundary condition wrappers such as ForceWrapper or FixedSupportWrapper, and the data definitions such as
// ForceDataWrapper that the time manager keeps per time), a native engine reached through a managed wrapper that no
// registry serves. Each item keeps the values it is given and reports its item type; nothing is solved.
using System;
using UnitsNet;

namespace ApolloSolutionDefinitionManaged
{
    /// <summary>A data record of a solution item (one set of values).</summary>
    public interface IDataDefinition
    {
    }

    /// <summary>A solution item whose values may vary over time.</summary>
    public interface ITimeableObjectWrapper
    {
    }

    public class FixedSupportWrapper : SolutionItemWrapper
    {
        public FixedSupportWrapper() : base(SolutionItemType.FixedSupport) { }
    }

    public class FrictionlessSupportWrapper : SolutionItemWrapper
    {
        public FrictionlessSupportWrapper() : base(SolutionItemType.FrictionlessSupport) { }
    }


    public class SymmetryWrapper : SolutionItemWrapper
    {
        public SymmetryWrapper() : base(SolutionItemType.Symmetry) { }
    }

    public class WallWrapper : SolutionItemWrapper
    {
        public WallWrapper() : base(SolutionItemType.Wall) { }
    }

    public class OutflowWrapper : SolutionItemWrapper
    {
        public OutflowWrapper() : base(SolutionItemType.Outflow) { }
    }

    /// <summary>Which material the parts it is located on are made of.</summary>
    public class MaterialAssignmentWrapper : SolutionItemWrapper
    {
        public MaterialAssignmentWrapper() : base(SolutionItemType.MaterialAssignment) { }

        /// <summary>The material, as an identifier of the engine's kinds (a material of the library by name).</summary>
        public object MaterialIdentifier { get; set; }
    }

    /// <summary>A material of the material library, named.</summary>
    public class XmlMaterialLibraryIdentifier
    {
        public XmlMaterialLibraryIdentifier(string materialName)
        {
            MaterialName = materialName;
        }

        public string MaterialName { get; }
    }

    /// <summary>A body that turns at a given angular velocity about an origin.</summary>
    public class RotationalVelocityWrapper : SolutionItemWrapper
    {
        public RotationalVelocityWrapper() : base(SolutionItemType.RotationalVelocity) { }

        public RotationalSpeed[] AngularVelocity { get; set; }

        public double[] Origin { get; set; }
    }

    public class RotationalVelocityDataWrapper : IDataDefinition
    {
        /// <summary>
        /// Stands for a value the engine sets itself. NaN is no real value, and callers test for it with Equals, which
        /// holds for NaN.
        /// </summary>
        public const double Automatic = double.NaN;
    }

    /// <summary>A support given by a frame (origin and orientation quaternion) and its allowed translations and rotations.</summary>
    public class JointWrapper : SolutionItemWrapper
    {
        public JointWrapper(double[] origin, double[] quat, Length[] translation, Angle[] rotation) : base(SolutionItemType.Joint)
        {
            Origin = origin;
            Quat = quat;
            Translation = translation;
            Rotation = rotation;
        }

        public double[] Origin { get; set; }

        public double[] Quat { get; set; }

        public Length[] Translation { get; set; }

        public Angle[] Rotation { get; set; }
    }

    public enum TopologyOptimizationScopeType
    {
        InExclude
    }

    /// <summary>Which parts a topology optimization may change.</summary>
    public class TopologyOptimizationScopeWrapper : SolutionItemWrapper
    {
        public TopologyOptimizationScopeWrapper() : base(SolutionItemType.TopologyOptimizationScope) { }

        public TopologyOptimizationScopeType ScopeType { get; set; }
    }

    public class JointDataWrapper : IDataDefinition
    {
        /// <summary>
        /// Marks a free axis of a joint, which the engine sets itself: no real distance or angle, the largest double, as
        /// DisplacementDataWrapper.Free (165 makes a Length and an Angle of it, and UnitsNet takes no NaN).
        /// </summary>
        public const double Automatic = double.MaxValue;
    }

    public class CurrentDensityWrapper : SolutionItemWrapper, ITimeableObjectWrapper
    {
        public CurrentDensityWrapper() : base(SolutionItemType.CurrentDensity) { }

        public ElectricCurrentDensity Value { get; set; }
    }

    public class CurrentDensityDataWrapper : IDataDefinition
    {
        public CurrentDensityDataWrapper(ElectricCurrentDensity value)
        {
            Value = value;
        }

        public ElectricCurrentDensity Value { get; set; }
    }

    public class ElectricChargeWrapper : SolutionItemWrapper, ITimeableObjectWrapper
    {
        public ElectricChargeWrapper() : base(SolutionItemType.ElectricCharge) { }

        public ElectricCharge Value { get; set; }
    }

    public class ElectricChargeDataWrapper : IDataDefinition
    {
        public ElectricChargeDataWrapper(ElectricCharge value)
        {
            Value = value;
        }

        public ElectricCharge Value { get; set; }
    }

    public class ElectricCurrentWrapper : SolutionItemWrapper, ITimeableObjectWrapper
    {
        public ElectricCurrentWrapper() : base(SolutionItemType.ElectricCurrent) { }

        public ElectricCurrent Value { get; set; }
    }

    public class ElectricCurrentDataWrapper : IDataDefinition
    {
        public ElectricCurrentDataWrapper(ElectricCurrent value)
        {
            Value = value;
        }

        public ElectricCurrent Value { get; set; }
    }

    public class ElectricPotentialWrapper : SolutionItemWrapper, ITimeableObjectWrapper
    {
        public ElectricPotentialWrapper() : base(SolutionItemType.ElectricPotential) { }

        public ElectricPotential Value { get; set; }
    }

    public class ElectricPotentialDataWrapper : IDataDefinition
    {
        public ElectricPotentialDataWrapper(ElectricPotential value)
        {
            Value = value;
        }

        public ElectricPotential Value { get; set; }
    }

    public class ElectricVolumeChargeDensityWrapper : SolutionItemWrapper, ITimeableObjectWrapper
    {
        public ElectricVolumeChargeDensityWrapper() : base(SolutionItemType.ElectricVolumeChargeDensity) { }

        public ElectricChargeDensity Value { get; set; }
    }

    public class ElectricVolumeChargeDensityDataWrapper : IDataDefinition
    {
        public ElectricVolumeChargeDensityDataWrapper(ElectricChargeDensity value)
        {
            Value = value;
        }

        public ElectricChargeDensity Value { get; set; }
    }

    public class GaussianPulseWrapper : SolutionItemWrapper, ITimeableObjectWrapper
    {
        public GaussianPulseWrapper() : base(SolutionItemType.GaussianPulse) { }

        public double T0 { get; set; }
        public double Spread { get; set; }
    }

    public class GaussianPulseDataWrapper : IDataDefinition
    {
        public double T0 { get; set; }
        public double Spread { get; set; }
    }

    public class MassFlowWrapper : SolutionItemWrapper, ITimeableObjectWrapper
    {
        public MassFlowWrapper() : base(SolutionItemType.MassFlow) { }

        public MassFlow Value { get; set; }
    }

    public class MassFlowDataWrapper : IDataDefinition
    {
        public MassFlowDataWrapper(MassFlow value)
        {
            Value = value;
        }

        public MassFlow Value { get; set; }
    }

    public class MovingWallWrapper : SolutionItemWrapper, ITimeableObjectWrapper
    {
        public MovingWallWrapper() : base(SolutionItemType.MovingWall) { }

        public Speed X { get; set; }
        public Speed Y { get; set; }
        public Speed Z { get; set; }
    }

    public class MovingWallDataWrapper : IDataDefinition
    {
        public MovingWallDataWrapper(Speed x, Speed y, Speed z)
        {
            X = x;
            Y = y;
            Z = z;
        }

        public Speed X { get; set; }
        public Speed Y { get; set; }
        public Speed Z { get; set; }
    }

    public class RotatingWallWrapper : SolutionItemWrapper, ITimeableObjectWrapper
    {
        public RotatingWallWrapper() : base(SolutionItemType.RotatingWall) { }

        public RotatingWallWrapper(RotationalSpeed x, RotationalSpeed y, RotationalSpeed z) : this()
        {
            X = x;
            Y = y;
            Z = z;
        }

        public RotationalSpeed X { get; set; }
        public RotationalSpeed Y { get; set; }
        public RotationalSpeed Z { get; set; }
    }

    public class RotatingWallDataWrapper : IDataDefinition
    {
        public RotatingWallDataWrapper(RotationalSpeed x, RotationalSpeed y, RotationalSpeed z)
        {
            X = x;
            Y = y;
            Z = z;
        }

        public RotationalSpeed X { get; set; }
        public RotationalSpeed Y { get; set; }
        public RotationalSpeed Z { get; set; }
    }

    public class SwirlInletWrapper : SolutionItemWrapper, ITimeableObjectWrapper
    {
        public SwirlInletWrapper() : base(SolutionItemType.SwirlInlet) { }

        public RotationalSpeed X { get; set; }
        public RotationalSpeed Y { get; set; }
        public RotationalSpeed Z { get; set; }
        public Speed Velocity { get; set; }
    }

    public class SwirlInletDataWrapper : IDataDefinition
    {
        public SwirlInletDataWrapper(RotationalSpeed x, RotationalSpeed y, RotationalSpeed z, Speed velocity)
        {
            X = x;
            Y = y;
            Z = z;
            Velocity = velocity;
        }

        public RotationalSpeed X { get; set; }
        public RotationalSpeed Y { get; set; }
        public RotationalSpeed Z { get; set; }
        public Speed Velocity { get; set; }
    }

    public class TotalPressureWrapper : SolutionItemWrapper, ITimeableObjectWrapper
    {
        public TotalPressureWrapper() : base(SolutionItemType.TotalPressure) { }

        public Pressure Value { get; set; }
    }

    public class TotalPressureDataWrapper : IDataDefinition
    {
        public TotalPressureDataWrapper(Pressure value)
        {
            Value = value;
        }

        public Pressure Value { get; set; }
    }

    public class VelocityWrapper : SolutionItemWrapper, ITimeableObjectWrapper
    {
        public VelocityWrapper() : base(SolutionItemType.Velocity) { }

        public Speed X { get; set; }
        public Speed Y { get; set; }
        public Speed Z { get; set; }
    }

    public class VelocityDataWrapper : IDataDefinition
    {
        public VelocityDataWrapper(Speed x, Speed y, Speed z)
        {
            X = x;
            Y = y;
            Z = z;
        }

        public Speed X { get; set; }
        public Speed Y { get; set; }
        public Speed Z { get; set; }
    }

    public class AccelerationWrapper : SolutionItemWrapper, ITimeableObjectWrapper
    {
        public AccelerationWrapper() : base(SolutionItemType.Acceleration) { }

        public Acceleration X { get; set; }
        public Acceleration Y { get; set; }
        public Acceleration Z { get; set; }
    }

    public class AccelerationDataWrapper : IDataDefinition
    {
        public AccelerationDataWrapper(Acceleration x, Acceleration y, Acceleration z)
        {
            X = x;
            Y = y;
            Z = z;
        }

        public Acceleration X { get; set; }
        public Acceleration Y { get; set; }
        public Acceleration Z { get; set; }
    }

    public class DisplacementWrapper : SolutionItemWrapper, ITimeableObjectWrapper
    {
        public DisplacementWrapper() : base(SolutionItemType.Displacement) { }

        public Length X { get; set; }
        public Length Y { get; set; }
        public Length Z { get; set; }

        /// <summary>An axis is free when its displacement is DisplacementDataWrapper.Free.</summary>
        public bool IsXFree() => X.Meters.Equals(DisplacementDataWrapper.Free.Meters);
        public bool IsYFree() => Y.Meters.Equals(DisplacementDataWrapper.Free.Meters);
        public bool IsZFree() => Z.Meters.Equals(DisplacementDataWrapper.Free.Meters);
    }

    public class DisplacementDataWrapper : IDataDefinition
    {
        /// <summary>
        /// The displacement that leaves an axis unconstrained. No real distance: the largest double, in meters
        /// (UnitsNet takes no NaN, the Automatic mark of the other items).
        /// </summary>
        public static Length Free => Length.FromMeters(double.MaxValue);

        public DisplacementDataWrapper(Length x, Length y, Length z)
        {
            X = x;
            Y = y;
            Z = z;
        }

        public Length X { get; set; }
        public Length Y { get; set; }
        public Length Z { get; set; }
    }

    public class ForceWrapper : SolutionItemWrapper, ITimeableObjectWrapper
    {
        public ForceWrapper() : base(SolutionItemType.Force) { }

        public Force X { get; set; }
        public Force Y { get; set; }
        public Force Z { get; set; }
    }

    public class ForceDataWrapper : IDataDefinition
    {
        public ForceDataWrapper(Force x, Force y, Force z)
        {
            X = x;
            Y = y;
            Z = z;
        }

        public Force X { get; set; }
        public Force Y { get; set; }
        public Force Z { get; set; }
    }

    public class MassWrapper : SolutionItemWrapper, ITimeableObjectWrapper
    {
        public MassWrapper() : base(SolutionItemType.Mass) { }

        public Mass Value { get; set; }
    }

    public class MassDataWrapper : IDataDefinition
    {
        public MassDataWrapper(Mass value)
        {
            Value = value;
        }

        public Mass Value { get; set; }
    }

    public class MomentWrapper : SolutionItemWrapper, ITimeableObjectWrapper
    {
        public MomentWrapper() : base(SolutionItemType.Moment) { }

        public Torque X { get; set; }
        public Torque Y { get; set; }
        public Torque Z { get; set; }
    }

    public class MomentDataWrapper : IDataDefinition
    {
        public MomentDataWrapper(Torque x, Torque y, Torque z)
        {
            X = x;
            Y = y;
            Z = z;
        }

        public Torque X { get; set; }
        public Torque Y { get; set; }
        public Torque Z { get; set; }
    }

    public class PressureWrapper : SolutionItemWrapper, ITimeableObjectWrapper
    {
        public PressureWrapper() : base(SolutionItemType.Pressure) { }

        public Pressure Value { get; set; }
    }

    public class PressureDataWrapper : IDataDefinition
    {
        public PressureDataWrapper(Pressure value)
        {
            Value = value;
        }

        public Pressure Value { get; set; }
    }

    public class RemoteForceWrapper : SolutionItemWrapper, ITimeableObjectWrapper
    {
        public RemoteForceWrapper() : base(SolutionItemType.RemoteForce) { }

        public Force X { get; set; }
        public Force Y { get; set; }
        public Force Z { get; set; }
        public double[] Origin { get; set; }
    }

    public class RemoteForceDataWrapper : IDataDefinition
    {
        public RemoteForceDataWrapper(double[] origin, Force x, Force y, Force z)
        {
            Origin = origin;
            X = x;
            Y = y;
            Z = z;
        }

        public Force X { get; set; }
        public Force Y { get; set; }
        public Force Z { get; set; }
        public double[] Origin { get; set; }
    }

    public class ConvectionWrapper : SolutionItemWrapper, ITimeableObjectWrapper
    {
        public ConvectionWrapper() : base(SolutionItemType.Convection) { }

        public HeatTransferCoefficient FilmCoefficient { get; set; }
    }

    public class ConvectionDataWrapper : IDataDefinition
    {
        public ConvectionDataWrapper(HeatTransferCoefficient filmCoefficient)
        {
            FilmCoefficient = filmCoefficient;
        }

        public HeatTransferCoefficient FilmCoefficient { get; set; }
    }

    public class FullConvectionWrapper : SolutionItemWrapper, ITimeableObjectWrapper
    {
        public FullConvectionWrapper() : base(SolutionItemType.FullConvection) { }

        public HeatTransferCoefficient FilmCoefficient { get; set; }
        public Temperature Temperature { get; set; }
    }

    public class FullConvectionDataWrapper : IDataDefinition
    {
        public FullConvectionDataWrapper(Temperature temperature, HeatTransferCoefficient filmCoefficient)
        {
            Temperature = temperature;
            FilmCoefficient = filmCoefficient;
        }

        public HeatTransferCoefficient FilmCoefficient { get; set; }
        public Temperature Temperature { get; set; }
    }

    public class FullConvectionRadiationWrapper : SolutionItemWrapper, ITimeableObjectWrapper
    {
        public FullConvectionRadiationWrapper() : base(SolutionItemType.FullConvectionRadiation) { }

        public HeatTransferCoefficient FilmCoefficient { get; set; }
        public Temperature Temperature { get; set; }
        public double Emissivity { get; set; }
        public Temperature FarfieldTemperature { get; set; }
    }

    public class FullConvectionRadiationDataWrapper : IDataDefinition
    {
        public HeatTransferCoefficient FilmCoefficient { get; set; }
        public Temperature Temperature { get; set; }
        public double Emissivity { get; set; }
        public Temperature FarfieldTemperature { get; set; }
    }

    public class HeatFlowWrapper : SolutionItemWrapper, ITimeableObjectWrapper
    {
        public HeatFlowWrapper() : base(SolutionItemType.HeatFlow) { }

        public Power Value { get; set; }
    }

    public class HeatFlowDataWrapper : IDataDefinition
    {
        public HeatFlowDataWrapper(Power value)
        {
            Value = value;
        }

        public Power Value { get; set; }
    }

    public class HeatFluxWrapper : SolutionItemWrapper, ITimeableObjectWrapper
    {
        public HeatFluxWrapper() : base(SolutionItemType.HeatFlux) { }

        public HeatFlux Value { get; set; }
    }

    public class HeatFluxDataWrapper : IDataDefinition
    {
        public HeatFluxDataWrapper(HeatFlux value)
        {
            Value = value;
        }

        public HeatFlux Value { get; set; }
    }

    public class TemperatureWrapper : SolutionItemWrapper, ITimeableObjectWrapper
    {
        public TemperatureWrapper() : base(SolutionItemType.Temperature) { }

        /// <summary>A temperature item holding the given value (an initial temperature is made this way).</summary>
        public TemperatureWrapper(Temperature value) : this()
        {
            Value = value;
        }

        public Temperature Value { get; set; }
    }

    public class TemperatureDataWrapper : IDataDefinition
    {
        public TemperatureDataWrapper(Temperature value)
        {
            Value = value;
        }

        public Temperature Value { get; set; }
    }
}
