// Stand-in for the simulation engine's factory of solution items (namespace ApolloSolutionDefinitionManaged), part of
// the native engine's managed wrapper that no registry serves. It makes a new item of the kind asked for, with the
// values a new item of that kind starts with; kinds that have no item class here give null.
using UnitsNet;

namespace ApolloSolutionDefinitionManaged
{
    public static class SolutionItemWrapperFactory
    {
        /// <summary>
        /// A new item of the given kind, not added to any solution. An insulated face is a heat flux and an initial
        /// temperature a temperature, as the program keeps them.
        /// </summary>
        public static SolutionItemWrapper CreateSolutionItemWrapper(SolutionItemType itemType)
        {
            switch (itemType)
            {
                case SolutionItemType.Temperature:
                case SolutionItemType.InitialTemperature:
                    return new TemperatureWrapper();
                case SolutionItemType.HeatFlux:
                case SolutionItemType.InsulatedFace:
                    return new HeatFluxWrapper();
                case SolutionItemType.HeatFlow: return new HeatFlowWrapper();
                case SolutionItemType.Convection: return new ConvectionWrapper();
                case SolutionItemType.FullConvection: return new FullConvectionWrapper();
                case SolutionItemType.FullConvectionRadiation: return new FullConvectionRadiationWrapper();
                case SolutionItemType.Velocity: return new VelocityWrapper();
                case SolutionItemType.Displacement: return new DisplacementWrapper();
                case SolutionItemType.FixedSupport: return new FixedSupportWrapper();
                case SolutionItemType.FrictionlessSupport: return new FrictionlessSupportWrapper();
                case SolutionItemType.Force: return new ForceWrapper();
                case SolutionItemType.Pressure: return new PressureWrapper();
                case SolutionItemType.Wall: return new WallWrapper();
                case SolutionItemType.Acceleration: return new AccelerationWrapper();
                case SolutionItemType.Symmetry: return new SymmetryWrapper();
                case SolutionItemType.Outflow: return new OutflowWrapper();
                case SolutionItemType.ElectricPotential: return new ElectricPotentialWrapper();
                case SolutionItemType.RotationalVelocity: return new RotationalVelocityWrapper();
                case SolutionItemType.MaterialAssignment: return new MaterialAssignmentWrapper();
                case SolutionItemType.MovingWall: return new MovingWallWrapper();
                case SolutionItemType.Moment: return new MomentWrapper();
                case SolutionItemType.MassFlow: return new MassFlowWrapper();
                case SolutionItemType.RotatingWall: return new RotatingWallWrapper();
                case SolutionItemType.TotalPressure: return new TotalPressureWrapper();
                case SolutionItemType.GaussianPulse: return new GaussianPulseWrapper();
                case SolutionItemType.SwirlInlet: return new SwirlInletWrapper();
                case SolutionItemType.Mass: return new MassWrapper();
                case SolutionItemType.CurrentDensity: return new CurrentDensityWrapper();
                case SolutionItemType.ElectricCurrent: return new ElectricCurrentWrapper();
                case SolutionItemType.ElectricCharge: return new ElectricChargeWrapper();
                case SolutionItemType.ElectricVolumeChargeDensity: return new ElectricVolumeChargeDensityWrapper();
                case SolutionItemType.RemoteForce: return new RemoteForceWrapper();
                case SolutionItemType.TopologyOptimizationScope: return new TopologyOptimizationScopeWrapper();
                case SolutionItemType.Joint:
                    // At the origin, unturned (identity quaternion, w first), every axis fixed.
                    return new JointWrapper(
                        new double[3],
                        new[] { 1.0, 0.0, 0.0, 0.0 },
                        new[] { Length.Zero, Length.Zero, Length.Zero },
                        new[] { Angle.Zero, Angle.Zero, Angle.Zero });
                default:
                    return null;
            }
        }
    }
}
