using System.Collections.Generic;

namespace OblaLio
{
    /// <summary>
    /// Which boundary condition types each kind of special results solution offers for creation:
    /// structural loads and supports for the structural solutions (modal takes only supports,
    /// masses and the rotational velocity), heat loads for thermal ones, flow conditions for
    /// fluid ones, conduction loads for electric ones. A nonlinear thermal solution is the
    /// conjugate heat transfer one and offers the thermal and the flow conditions. The module
    /// filters this list further (SpecialResultsModule.IsBcTypeAllowed).
    /// </summary>
    internal static class SrDataTypeFilteringSettings
    {
        private static readonly BoundaryConditionType[] StructuralTypes =
        {
            BoundaryConditionType.FixedSupport,
            BoundaryConditionType.FrictionlessSupport,
            BoundaryConditionType.Support,
            BoundaryConditionType.Displacement,
            BoundaryConditionType.Force,
            BoundaryConditionType.RemoteForce,
            BoundaryConditionType.Pressure,
            BoundaryConditionType.Moment,
            BoundaryConditionType.Symmetry,
            BoundaryConditionType.Mass,
            BoundaryConditionType.RotationalVelocity,
            BoundaryConditionType.Acceleration,
            BoundaryConditionType.Joint,
            BoundaryConditionType.ElementSize,
        };

        private static readonly BoundaryConditionType[] ModalTypes =
        {
            BoundaryConditionType.FixedSupport,
            BoundaryConditionType.FrictionlessSupport,
            BoundaryConditionType.Support,
            BoundaryConditionType.Displacement,
            BoundaryConditionType.Symmetry,
            BoundaryConditionType.Mass,
            BoundaryConditionType.RotationalVelocity,
            BoundaryConditionType.Joint,
        };

        private static readonly BoundaryConditionType[] ThermalTypes =
        {
            BoundaryConditionType.Temperature,
            BoundaryConditionType.InitialTemperature,
            BoundaryConditionType.HeatFlow,
            BoundaryConditionType.HeatFlux,
            BoundaryConditionType.InsulatedFace,
            BoundaryConditionType.Convection,
            BoundaryConditionType.FullConvection,
            BoundaryConditionType.FullConvectionRadiation,
        };

        private static readonly BoundaryConditionType[] FluidTypes =
        {
            BoundaryConditionType.Velocity,
            BoundaryConditionType.Pressure,
            BoundaryConditionType.MassFlow,
            BoundaryConditionType.TotalPressure,
            BoundaryConditionType.SwirlInlet,
            BoundaryConditionType.Wall,
            BoundaryConditionType.MovingWall,
            BoundaryConditionType.RotatingWall,
            BoundaryConditionType.Outflow,
            BoundaryConditionType.Symmetry,
            BoundaryConditionType.RotationalVelocity,
        };

        private static readonly BoundaryConditionType[] ElectricTypes =
        {
            BoundaryConditionType.ElectricPotential,
            BoundaryConditionType.CurrentDensity,
            BoundaryConditionType.ElectricCurrent,
        };

        /// <summary>
        /// The types a solution of the given kind offers, each once, in the order above.
        /// A combined kind (flags) offers the types of each of its kinds; Undefined offers none.
        /// </summary>
        public static IEnumerable<BoundaryConditionType> GetAllowDataTypes(SrSolutionType solutionType)
        {
            var types = new List<BoundaryConditionType>();
            if ((solutionType & (SrSolutionType.StructuralSolutionType | SrSolutionType.NonLinearStructural |
                                 SrSolutionType.TopologyOptimization | SrSolutionType.TopologyOptimizationVolumeOnly |
                                 SrSolutionType.AdditiveOptimization | SrSolutionType.Fatigue)) != 0)
            {
                AddUnique(types, StructuralTypes);
            }

            if ((solutionType & SrSolutionType.ModalSolutionType) != 0)
            {
                AddUnique(types, ModalTypes);
            }

            if ((solutionType & (SrSolutionType.ThermalSolutionType | SrSolutionType.NonLinearThermal)) != 0)
            {
                AddUnique(types, ThermalTypes);
            }

            if ((solutionType & (SrSolutionType.FluidSolutionType | SrSolutionType.CoupledFluid | SrSolutionType.NonLinearThermal)) != 0)
            {
                AddUnique(types, FluidTypes);
            }

            if ((solutionType & (SrSolutionType.ElectricSolutionType | SrSolutionType.EMag)) != 0)
            {
                AddUnique(types, ElectricTypes);
            }

            return types;
        }

        private static void AddUnique(List<BoundaryConditionType> types, IEnumerable<BoundaryConditionType> toAdd)
        {
            foreach (BoundaryConditionType type in toAdd)
            {
                if (!types.Contains(type))
                {
                    types.Add(type);
                }
            }
        }
    }
}
