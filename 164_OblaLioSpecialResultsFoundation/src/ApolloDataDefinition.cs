/*
 * Wraps one managed boundary-condition data wrapper from ApolloSolutionDefinitionManaged behind
 * IApolloDataDefinition, and converts between that wrapper and arrays of UnitsNet quantities.
 * Building goes in steps. GetDataDefinitionType maps a BoundaryConditionType to a
 * DataDefinitionTypes value. For raw numbers, GetQuantitiesWithSystemValues turns doubles into
 * quantities. CreateDataDefinitionWrapper then turns the ordered quantities into a concrete
 * wrapper. GetQuantities reads a wrapper back into the index layout the builder reads.
 * SetQuantities rebuilds a definition of the same kind with new values and swaps it into
 * ApolloTimeManager.Instance. Types without a builder case produce a definition holding a null
 * wrapper rather than an exception.
 */
using System;
using System.Linq;
using ApolloSolutionDefinitionManaged;

namespace OblaLio.SpecialResultsFoundation
{
    /// <summary>
    /// Instances can only come from the static Create methods because the constructor is private;
    /// each holds exactly one wrapper, and equality is decided by that wrapper's identity.
    /// </summary>
    public class ApolloDataDefinition : IApolloDataDefinition, IEquatable<IApolloDataDefinition>
    {
        /// <summary>
        /// The managed wrapper this instance represents, set once by the constructor and never
        /// reassigned here. It is null when the definition was built for a kind
        /// CreateDataDefinitionWrapper has no case for, such as Joint or Undefined.
        /// GetDataDefinitionWrapper and Equals read it directly.
        /// </summary>
        ApolloSolutionDefinitionManaged.IDataDefinition dataDefinitionWrapper;

        /// <summary>
        /// Internal factory for an already built wrapper, used by SetQuantities; it performs no
        /// type check, so passing null yields a definition that holds null.
        /// </summary>
        internal static IApolloDataDefinition Create(ApolloSolutionDefinitionManaged.IDataDefinition dataDefinitionWrapper)
        {
            return new ApolloDataDefinition(dataDefinitionWrapper);
        }

        /// <summary>
        /// Create a data definition for a Boundary Condition.
        /// </summary>
        /// <param name="bcType">
        /// The type of the Boundary Condition.
        /// </param>
        /// <param name="quantities">
        /// The data that should belong the the Data Definition to be created (e.g. the value of a velocity). The quantities must in the order defined by the boundary
        /// conditions (e.g. for a Moving Wall x-, y-, and z-components.
        /// </param>
        public static IApolloDataDefinition Create(BoundaryConditionType bcType, UnitsNet.IQuantity[] quantities)
        {
            // Any BC type not listed in GetDataDefinitionType becomes Undefined here, which makes
            // CreateDataDefinitionWrapper return null instead of throwing.
            DataDefinitionTypes ddType = GetDataDefinitionType(bcType);

            // Elements are cast to the UnitsNet type each wrapper expects. A quantity of the wrong
            // kind throws InvalidCastException, and an array too short for the kind throws
            // IndexOutOfRangeException. For a kind that has a case, a null array throws
            // NullReferenceException.
            return new ApolloDataDefinition(CreateDataDefinitionWrapper(ddType, quantities));
        }

        /// <summary>
        /// Create a data definition for a Boundary Condition using the units defined in the SC UI options.
        /// </summary>
        /// <param name="bcType">
        /// The type of the Boundary Condition.
        /// </param>
        /// <param name="systemValues">
        /// The data that should belong the the Data Definition to be created (e.g. the value of a velocity). The quantities must in the order defined by the boundary
        /// conditions (e.g. for a Moving Wall x-, y-, and z-components.
        /// </param>
        public static IApolloDataDefinition CreateWithSystemValues(BoundaryConditionType bcType, double[] systemValues)
        {
            // get the quantity objects by creating the quantities from the system values
            DataDefinitionTypes ddType = GetDataDefinitionType(bcType);
            // Each raw double becomes a quantity in the unit BcQuantityHelper gives for this BC
            // type and property. For example, Velocity with {1, 2, 3} yields three Speed
            // quantities built from 1, 2 and 3, which the next step passes to VelocityDataWrapper
            // in that order.
            UnitsNet.IQuantity[] quantities = GetQuantitiesWithSystemValues(ddType, systemValues);

            // When the previous step returned null, this call also lands in the default case of
            // CreateDataDefinitionWrapper, because both switches cover the same kinds. The array
            // is therefore never indexed, and the definition wraps null.
            return new ApolloDataDefinition(CreateDataDefinitionWrapper(ddType, quantities));
        }

        /// <summary>
        /// Maps a data definition kind and its ordered quantity array to a new concrete managed
        /// wrapper; elements beyond those a case reads are ignored.
        /// </summary>
        static ApolloSolutionDefinitionManaged.IDataDefinition CreateDataDefinitionWrapper(DataDefinitionTypes dataDefinitionTypes, UnitsNet.IQuantity[] quantities)
        {
            // Required lengths are one element for scalar kinds and three for the vector kinds.
            // GaussianPulse and FullConvection need two, SwirlInlet and FullConvectionRadiation
            // need four, and RemoteForce needs six.
            switch (dataDefinitionTypes)
            {
                case DataDefinitionTypes.CurrentDensity:
                    // Scalar cases read only element 0. The cast fails with InvalidCastException
                    // if that element is a different UnitsNet type, for example a Pressure where
                    // ElectricCurrentDensity is expected.
                    return new CurrentDensityDataWrapper((UnitsNet.ElectricCurrentDensity)quantities[0]);
                case DataDefinitionTypes.ElectricCharge:
                    return new ElectricChargeDataWrapper((UnitsNet.ElectricCharge)quantities[0]);
                case DataDefinitionTypes.ElectricCurrent:
                    return new ElectricCurrentDataWrapper((UnitsNet.ElectricCurrent)quantities[0]);
                case DataDefinitionTypes.ElectricPotential:
                    return new ElectricPotentialDataWrapper((UnitsNet.ElectricPotential)quantities[0]);
                case DataDefinitionTypes.ElectricVolumeChargeDensity:
                    return new ElectricVolumeChargeDensityDataWrapper((UnitsNet.ElectricChargeDensity)quantities[0]);
                case DataDefinitionTypes.GaussianPulse:
                    // Both values are kept as plain doubles: each Value is cast to double and the
                    // unit is discarded, so element 0 becomes T0 and element 1 Spread whatever
                    // unit they carry.
                    return new GaussianPulseDataWrapper() { T0 = (double)quantities[0].Value, Spread = (double)quantities[1].Value };
                case DataDefinitionTypes.MassFlow:
                    return new MassFlowDataWrapper((UnitsNet.MassFlow)quantities[0]);
                case DataDefinitionTypes.MovingWall:
                    // Vector cases read elements 0, 1 and 2 in that order and pass them straight
                    // to the constructor, all cast to one UnitsNet type.
                    return new MovingWallDataWrapper((UnitsNet.Speed)quantities[0], (UnitsNet.Speed)quantities[1], (UnitsNet.Speed)quantities[2]);
                case DataDefinitionTypes.RotatingWall:
                    return new RotatingWallDataWrapper((UnitsNet.RotationalSpeed)quantities[0], (UnitsNet.RotationalSpeed)quantities[1], (UnitsNet.RotationalSpeed)quantities[2]);
                case DataDefinitionTypes.SwirlInlet:
                    // The first three elements must be RotationalSpeed and the fourth a Speed;
                    // GetQuantitiesWithSystemValues builds that fourth one with a separate
                    // BcProperty to satisfy this cast.
                    return new SwirlInletDataWrapper((UnitsNet.RotationalSpeed)quantities[0], (UnitsNet.RotationalSpeed)quantities[1], (UnitsNet.RotationalSpeed)quantities[2], (UnitsNet.Speed)quantities[3]);
                case DataDefinitionTypes.TotalPressure:
                    return new TotalPressureDataWrapper((UnitsNet.Pressure)quantities[0]);
                case DataDefinitionTypes.Velocity:
                    return new VelocityDataWrapper((UnitsNet.Speed)quantities[0], (UnitsNet.Speed)quantities[1], (UnitsNet.Speed)quantities[2]);
                case DataDefinitionTypes.Acceleration:
                    return new AccelerationDataWrapper((UnitsNet.Acceleration)quantities[0], (UnitsNet.Acceleration)quantities[1], (UnitsNet.Acceleration)quantities[2]);
                case DataDefinitionTypes.Displacement:
                    return new DisplacementDataWrapper((UnitsNet.Length)quantities[0], (UnitsNet.Length)quantities[1], (UnitsNet.Length)quantities[2]);
                case DataDefinitionTypes.Force:
                    return new ForceDataWrapper((UnitsNet.Force)quantities[0], (UnitsNet.Force)quantities[1], (UnitsNet.Force)quantities[2]);
                case DataDefinitionTypes.Mass:
                    return new MassDataWrapper((UnitsNet.Mass)quantities[0]);
                case DataDefinitionTypes.Moment:
                    return new MomentDataWrapper((UnitsNet.Torque)quantities[0], (UnitsNet.Torque)quantities[1], (UnitsNet.Torque)quantities[2]);
                case DataDefinitionTypes.Pressure:
                    return new PressureDataWrapper((UnitsNet.Pressure)quantities[0]);
                case DataDefinitionTypes.RemoteForce:
                    // The constructor takes the origin first. Elements 3 to 5 are reduced to
                    // doubles and passed as a three-element origin array, then elements 0 to 2
                    // follow as force components. Example: {Fx, Fy, Fz, 1, 2, 3} gives origin {1,
                    // 2, 3} and forces Fx, Fy, Fz.
                    return new RemoteForceDataWrapper(new[] { (double)quantities[3].Value, (double)quantities[4].Value, (double)quantities[5].Value }, (UnitsNet.Force)quantities[0], (UnitsNet.Force)quantities[1], (UnitsNet.Force)quantities[2]);
                /* Thermal BCs */
                case DataDefinitionTypes.Convection:
                    return new ConvectionDataWrapper((UnitsNet.HeatTransferCoefficient)quantities[0]);
                case DataDefinitionTypes.FullConvection:
                    // The constructor takes the temperature first, so element 1 is passed before
                    // element 0. The array itself keeps the film coefficient at 0 and the
                    // temperature at 1, the layout GetQuantities returns.
                    return new FullConvectionDataWrapper((UnitsNet.Temperature)quantities[1], (UnitsNet.HeatTransferCoefficient)quantities[0]);
                case DataDefinitionTypes.FullConvectionRadiation:
                    // Set through an object initializer. Emissivity at index 2 is kept only as its
                    // numeric Value, while the film coefficient and both temperatures keep their
                    // UnitsNet types.
                    return new FullConvectionRadiationDataWrapper() { FilmCoefficient = (UnitsNet.HeatTransferCoefficient)quantities[0], Temperature = (UnitsNet.Temperature)quantities[1], Emissivity = (double)quantities[2].Value, FarfieldTemperature = (UnitsNet.Temperature)quantities[3] };
                case DataDefinitionTypes.HeatFlow:
                    return new HeatFlowDataWrapper((UnitsNet.Power)quantities[0]);
                case DataDefinitionTypes.HeatFlux:
                    return new HeatFluxDataWrapper((UnitsNet.HeatFlux)quantities[0]);
                case DataDefinitionTypes.Temperature:
                    return new TemperatureDataWrapper((UnitsNet.Temperature)quantities[0]);
                // Joint, Undefined and any unlisted value arrive here, and the caller then wraps a
                // null wrapper without an exception.
                default:
                    return null;
            }
        }

        /// <summary>
        /// Turns raw doubles, given in the order the matching wrapper case reads them, into
        /// UnitsNet quantities whose units come from BcQuantityHelper for the BC type and property.
        /// The result can go straight into CreateDataDefinitionWrapper. Values a wrapper stores as
        /// plain doubles are wrapped with DimensionlessQuantity instead: the Gaussian pulse
        /// parameters, the remote force origin and emissivity.
        /// </summary>
        static UnitsNet.IQuantity[] GetQuantitiesWithSystemValues(DataDefinitionTypes dataDefinitionTypes, double[] systemValues)
        {
            // Stays null for kinds without a case; the caller then reaches the default case of
            // CreateDataDefinitionWrapper, which never reads the array.
            UnitsNet.IQuantity[] q = null;

            switch (dataDefinitionTypes)
            {
                case DataDefinitionTypes.CurrentDensity:
                    // Each case passes the same-named BoundaryConditionType because
                    // BcQuantityHelper is keyed on BC types. systemValues needs at least as many
                    // entries as the case reads, or IndexOutOfRangeException is thrown.
                    q = new UnitsNet.IQuantity[] { BcQuantityHelper.CreateSystemUnitQuantity(BoundaryConditionType.CurrentDensity, BcProperty.Value, systemValues[0]) };
                    break;
                case DataDefinitionTypes.ElectricCharge:
                    q = new UnitsNet.IQuantity[] { BcQuantityHelper.CreateSystemUnitQuantity(BoundaryConditionType.ElectricCharge, BcProperty.Value, systemValues[0]) };
                    break;
                case DataDefinitionTypes.ElectricCurrent:
                    q = new UnitsNet.IQuantity[] { BcQuantityHelper.CreateSystemUnitQuantity(BoundaryConditionType.ElectricCurrent, BcProperty.Value, systemValues[0]) };
                    break;
                case DataDefinitionTypes.ElectricPotential:
                    q = new UnitsNet.IQuantity[] { BcQuantityHelper.CreateSystemUnitQuantity(BoundaryConditionType.ElectricPotential, BcProperty.Value, systemValues[0]) };
                    break;
                case DataDefinitionTypes.ElectricVolumeChargeDensity:
                    q = new UnitsNet.IQuantity[] { BcQuantityHelper.CreateSystemUnitQuantity(BoundaryConditionType.ElectricVolumeChargeDensity, BcProperty.Value, systemValues[0]) };
                    break;
                case DataDefinitionTypes.GaussianPulse:
                    // The pulse parameters get no BC unit; they are wrapped as dimensionless so
                    // CreateDataDefinitionWrapper can read their Value as plain doubles.
                    q = new UnitsNet.IQuantity[] { DimensionlessQuantity.Create(systemValues[0]), DimensionlessQuantity.Create(systemValues[1]) };
                    break;
                case DataDefinitionTypes.MassFlow:
                    q = new UnitsNet.IQuantity[] { BcQuantityHelper.CreateSystemUnitQuantity(BoundaryConditionType.MassFlow, BcProperty.Value, systemValues[0]) };
                    break;
                case DataDefinitionTypes.MovingWall:
                    q = new UnitsNet.IQuantity[] {
                        BcQuantityHelper.CreateSystemUnitQuantity(BoundaryConditionType.MovingWall, BcProperty.Value, systemValues[0]),
                        BcQuantityHelper.CreateSystemUnitQuantity(BoundaryConditionType.MovingWall, BcProperty.Value, systemValues[1]),
                        BcQuantityHelper.CreateSystemUnitQuantity(BoundaryConditionType.MovingWall, BcProperty.Value, systemValues[2])
                        };
                    break;
                case DataDefinitionTypes.RotatingWall:
                    q = new UnitsNet.IQuantity[] {
                        BcQuantityHelper.CreateSystemUnitQuantity(BoundaryConditionType.RotatingWall, BcProperty.Value, systemValues[0]),
                        BcQuantityHelper.CreateSystemUnitQuantity(BoundaryConditionType.RotatingWall, BcProperty.Value, systemValues[1]),
                        BcQuantityHelper.CreateSystemUnitQuantity(BoundaryConditionType.RotatingWall, BcProperty.Value, systemValues[2])
                        };
                    break;
                case DataDefinitionTypes.SwirlInlet:
                    // The three rotational components use BcProperty.Value, and the fourth uses
                    // BcProperty.SwirlInletVelocity, because CreateDataDefinitionWrapper casts
                    // that element to Speed rather than RotationalSpeed.
                    q = new UnitsNet.IQuantity[] {
                        BcQuantityHelper.CreateSystemUnitQuantity(BoundaryConditionType.SwirlInlet, BcProperty.Value, systemValues[0]),
                        BcQuantityHelper.CreateSystemUnitQuantity(BoundaryConditionType.SwirlInlet, BcProperty.Value, systemValues[1]),
                        BcQuantityHelper.CreateSystemUnitQuantity(BoundaryConditionType.SwirlInlet, BcProperty.Value, systemValues[2]),
                        BcQuantityHelper.CreateSystemUnitQuantity(BoundaryConditionType.SwirlInlet, BcProperty.SwirlInletVelocity, systemValues[3])
                        };
                    break;
                case DataDefinitionTypes.TotalPressure:
                    q = new UnitsNet.IQuantity[] { BcQuantityHelper.CreateSystemUnitQuantity(BoundaryConditionType.TotalPressure, BcProperty.Value, systemValues[0]) };
                    break;
                case DataDefinitionTypes.Velocity:
                    q = new UnitsNet.IQuantity[] {
                        BcQuantityHelper.CreateSystemUnitQuantity(BoundaryConditionType.Velocity, BcProperty.Value, systemValues[0]),
                        BcQuantityHelper.CreateSystemUnitQuantity(BoundaryConditionType.Velocity, BcProperty.Value, systemValues[1]),
                        BcQuantityHelper.CreateSystemUnitQuantity(BoundaryConditionType.Velocity, BcProperty.Value, systemValues[2])
                        };
                    break;
                case DataDefinitionTypes.Acceleration:
                    q = new UnitsNet.IQuantity[] {
                        BcQuantityHelper.CreateSystemUnitQuantity(BoundaryConditionType.Acceleration, BcProperty.Value, systemValues[0]),
                        BcQuantityHelper.CreateSystemUnitQuantity(BoundaryConditionType.Acceleration, BcProperty.Value, systemValues[1]),
                        BcQuantityHelper.CreateSystemUnitQuantity(BoundaryConditionType.Acceleration, BcProperty.Value, systemValues[2]) };
                    break;
                case DataDefinitionTypes.Displacement:
                    q = new UnitsNet.IQuantity[] {
                        BcQuantityHelper.CreateSystemUnitQuantity(BoundaryConditionType.Displacement, BcProperty.Value, systemValues[0]),
                        BcQuantityHelper.CreateSystemUnitQuantity(BoundaryConditionType.Displacement, BcProperty.Value, systemValues[1]),
                        BcQuantityHelper.CreateSystemUnitQuantity(BoundaryConditionType.Displacement, BcProperty.Value, systemValues[2])
                        };
                    break;
                case DataDefinitionTypes.Force:
                    q = new UnitsNet.IQuantity[] {
                        BcQuantityHelper.CreateSystemUnitQuantity(BoundaryConditionType.Force, BcProperty.Value, systemValues[0]),
                        BcQuantityHelper.CreateSystemUnitQuantity(BoundaryConditionType.Force, BcProperty.Value, systemValues[1]),
                        BcQuantityHelper.CreateSystemUnitQuantity(BoundaryConditionType.Force, BcProperty.Value, systemValues[2])
                        };
                    break;
                case DataDefinitionTypes.Mass:
                    q = new UnitsNet.IQuantity[] { BcQuantityHelper.CreateSystemUnitQuantity(BoundaryConditionType.Mass, BcProperty.Value, systemValues[0]) };
                    break;
                case DataDefinitionTypes.Moment:
                    q = new UnitsNet.IQuantity[] {
                        BcQuantityHelper.CreateSystemUnitQuantity(BoundaryConditionType.Moment, BcProperty.Value, systemValues[0]),
                        BcQuantityHelper.CreateSystemUnitQuantity(BoundaryConditionType.Moment, BcProperty.Value, systemValues[1]),
                        BcQuantityHelper.CreateSystemUnitQuantity(BoundaryConditionType.Moment, BcProperty.Value, systemValues[2])
                        };
                    break;
                case DataDefinitionTypes.Pressure:
                    q = new UnitsNet.IQuantity[] { BcQuantityHelper.CreateSystemUnitQuantity(BoundaryConditionType.Pressure, BcProperty.Value, systemValues[0]) };
                    break;
                case DataDefinitionTypes.RemoteForce:
                    // Force components come first and the three origin coordinates follow as
                    // dimensionless values, the six-element layout CreateDataDefinitionWrapper and
                    // GetQuantities both use for RemoteForce.
                    q = new UnitsNet.IQuantity[] {
                        BcQuantityHelper.CreateSystemUnitQuantity(BoundaryConditionType.RemoteForce, BcProperty.Value, systemValues[0]),
                        BcQuantityHelper.CreateSystemUnitQuantity(BoundaryConditionType.RemoteForce, BcProperty.Value, systemValues[1]),
                        BcQuantityHelper.CreateSystemUnitQuantity(BoundaryConditionType.RemoteForce, BcProperty.Value, systemValues[2]),
                        DimensionlessQuantity.Create(systemValues[3]),
                        DimensionlessQuantity.Create(systemValues[4]),
                        DimensionlessQuantity.Create(systemValues[5])
                        };
                    break;

                /* Thermal BCs */
                case DataDefinitionTypes.Convection:
                    q = new UnitsNet.IQuantity[] { BcQuantityHelper.CreateSystemUnitQuantity(BoundaryConditionType.Convection, BcProperty.Value, systemValues[0]) };
                    break;
                case DataDefinitionTypes.FullConvection:
                    // Index 1 is created for the ambient-temperature property, which
                    // CreateDataDefinitionWrapper casts to Temperature, while index 0 is cast to
                    // HeatTransferCoefficient.
                    q = new UnitsNet.IQuantity[] {
                        BcQuantityHelper.CreateSystemUnitQuantity(BoundaryConditionType.FullConvection, BcProperty.Value, systemValues[0]),
                        BcQuantityHelper.CreateSystemUnitQuantity(BoundaryConditionType.FullConvection, BcProperty.FullConvectionAmbientTemp, systemValues[1])
                        };
                    break;
                case DataDefinitionTypes.FullConvectionRadiation:
                    // Four entries in order: film coefficient, ambient temperature, dimensionless
                    // emissivity and far-field temperature, each temperature created with its own
                    // BcProperty.
                    q = new UnitsNet.IQuantity[] {
                        BcQuantityHelper.CreateSystemUnitQuantity(BoundaryConditionType.FullConvectionRadiation, BcProperty.Value, systemValues[0]),
                        BcQuantityHelper.CreateSystemUnitQuantity(BoundaryConditionType.FullConvectionRadiation, BcProperty.FullConvectionAmbientTemp, systemValues[1]),
                        DimensionlessQuantity.Create(systemValues[2]),
                        BcQuantityHelper.CreateSystemUnitQuantity(BoundaryConditionType.FullConvectionRadiation, BcProperty.FarfieldTemp, systemValues[3])
                        };
                    break;
                case DataDefinitionTypes.HeatFlow:
                    q = new UnitsNet.IQuantity[] { BcQuantityHelper.CreateSystemUnitQuantity(BoundaryConditionType.HeatFlow, BcProperty.Value, systemValues[0]) };
                    break;
                case DataDefinitionTypes.HeatFlux:
                    q = new UnitsNet.IQuantity[] { BcQuantityHelper.CreateSystemUnitQuantity(BoundaryConditionType.HeatFlux, BcProperty.Value, systemValues[0]) };
                    break;
                case DataDefinitionTypes.Temperature:
                    q = new UnitsNet.IQuantity[] { BcQuantityHelper.CreateSystemUnitQuantity(BoundaryConditionType.Temperature, BcProperty.Value, systemValues[0]) };
                    break;
                // Joint, Undefined and any other kind without a case return null from this method.
                default:
                    q = null;
                    break;
            }

            return q;
        }

        /// <summary>
        /// Translates the public BC enum to the managed kind enum one to one by member name; every
        /// value not listed becomes Undefined.
        /// </summary>
        internal static DataDefinitionTypes GetDataDefinitionType(BoundaryConditionType bcType)
        {
            switch (bcType)
            {
                case BoundaryConditionType.CurrentDensity: return DataDefinitionTypes.CurrentDensity;
                case BoundaryConditionType.ElectricCharge: return DataDefinitionTypes.ElectricCharge;
                case BoundaryConditionType.ElectricCurrent: return DataDefinitionTypes.ElectricCurrent;
                case BoundaryConditionType.ElectricPotential: return DataDefinitionTypes.ElectricPotential;
                case BoundaryConditionType.ElectricVolumeChargeDensity: return DataDefinitionTypes.ElectricVolumeChargeDensity;
                case BoundaryConditionType.GaussianPulse: return DataDefinitionTypes.GaussianPulse;
                case BoundaryConditionType.MassFlow: return DataDefinitionTypes.MassFlow;
                case BoundaryConditionType.MovingWall: return DataDefinitionTypes.MovingWall;
                case BoundaryConditionType.RotatingWall: return DataDefinitionTypes.RotatingWall;
                case BoundaryConditionType.SwirlInlet: return DataDefinitionTypes.SwirlInlet;
                case BoundaryConditionType.TotalPressure: return DataDefinitionTypes.TotalPressure;
                case BoundaryConditionType.Velocity: return DataDefinitionTypes.Velocity;
                case BoundaryConditionType.Acceleration: return DataDefinitionTypes.Acceleration;
                case BoundaryConditionType.Displacement: return DataDefinitionTypes.Displacement;
                case BoundaryConditionType.Force: return DataDefinitionTypes.Force;
                // Joint is mapped here, but neither builder above has a Joint case, so Create and
                // CreateWithSystemValues return a definition wrapping null for it.
                case BoundaryConditionType.Joint: return DataDefinitionTypes.Joint;
                case BoundaryConditionType.Mass: return DataDefinitionTypes.Mass;
                case BoundaryConditionType.Moment: return DataDefinitionTypes.Moment;
                case BoundaryConditionType.Pressure: return DataDefinitionTypes.Pressure;
                case BoundaryConditionType.RemoteForce: return DataDefinitionTypes.RemoteForce;
                /* Thermal BCs */
                case BoundaryConditionType.Convection: return DataDefinitionTypes.Convection;
                case BoundaryConditionType.FullConvection: return DataDefinitionTypes.FullConvection;
                case BoundaryConditionType.FullConvectionRadiation: return DataDefinitionTypes.FullConvectionRadiation;
                case BoundaryConditionType.HeatFlow: return DataDefinitionTypes.HeatFlow;
                case BoundaryConditionType.HeatFlux: return DataDefinitionTypes.HeatFlux;
                case BoundaryConditionType.Temperature: return DataDefinitionTypes.Temperature;
                // Undefined is the value both builders turn into a null result.
                default: return DataDefinitionTypes.Undefined;
            }
        }

        /// <summary>
        /// Recovers the kind from the runtime class of an existing wrapper by testing each class in
        /// turn and returning on the first match. A null wrapper fails every is test and yields
        /// Undefined. SetQuantities uses this to rebuild a wrapper of the same kind.
        /// </summary>
        internal static DataDefinitionTypes GetDataDefinitionType(ApolloSolutionDefinitionManaged.IDataDefinition dataDefinitionWrapper)
        {
            if (dataDefinitionWrapper is ApolloSolutionDefinitionManaged.CurrentDensityDataWrapper) return DataDefinitionTypes.CurrentDensity;
            if (dataDefinitionWrapper is ApolloSolutionDefinitionManaged.ElectricChargeDataWrapper) return DataDefinitionTypes.ElectricCharge;
            if (dataDefinitionWrapper is ApolloSolutionDefinitionManaged.ElectricCurrentDataWrapper) return DataDefinitionTypes.ElectricCurrent;
            if (dataDefinitionWrapper is ApolloSolutionDefinitionManaged.ElectricPotentialDataWrapper) return DataDefinitionTypes.ElectricPotential;
            if (dataDefinitionWrapper is ApolloSolutionDefinitionManaged.ElectricVolumeChargeDensityDataWrapper) return DataDefinitionTypes.ElectricVolumeChargeDensity;
            if (dataDefinitionWrapper is ApolloSolutionDefinitionManaged.GaussianPulseDataWrapper) return DataDefinitionTypes.GaussianPulse;
            if (dataDefinitionWrapper is ApolloSolutionDefinitionManaged.MassFlowDataWrapper) return DataDefinitionTypes.MassFlow;
            if (dataDefinitionWrapper is ApolloSolutionDefinitionManaged.MovingWallDataWrapper) return DataDefinitionTypes.MovingWall;
            if (dataDefinitionWrapper is ApolloSolutionDefinitionManaged.RotatingWallDataWrapper) return DataDefinitionTypes.RotatingWall;
            if (dataDefinitionWrapper is ApolloSolutionDefinitionManaged.SwirlInletDataWrapper) return DataDefinitionTypes.SwirlInlet;
            if (dataDefinitionWrapper is ApolloSolutionDefinitionManaged.TotalPressureDataWrapper) return DataDefinitionTypes.TotalPressure;
            if (dataDefinitionWrapper is ApolloSolutionDefinitionManaged.VelocityDataWrapper) return DataDefinitionTypes.Velocity;
            if (dataDefinitionWrapper is ApolloSolutionDefinitionManaged.AccelerationDataWrapper) return DataDefinitionTypes.Acceleration;
            if (dataDefinitionWrapper is ApolloSolutionDefinitionManaged.DisplacementDataWrapper) return DataDefinitionTypes.Displacement;
            if (dataDefinitionWrapper is ApolloSolutionDefinitionManaged.ForceDataWrapper) return DataDefinitionTypes.Force;
            if (dataDefinitionWrapper is ApolloSolutionDefinitionManaged.JointDataWrapper) return DataDefinitionTypes.Joint;
            if (dataDefinitionWrapper is ApolloSolutionDefinitionManaged.MassDataWrapper) return DataDefinitionTypes.Mass;
            if (dataDefinitionWrapper is ApolloSolutionDefinitionManaged.MomentDataWrapper) return DataDefinitionTypes.Moment;
            if (dataDefinitionWrapper is ApolloSolutionDefinitionManaged.PressureDataWrapper) return DataDefinitionTypes.Pressure;
            if (dataDefinitionWrapper is ApolloSolutionDefinitionManaged.RemoteForceDataWrapper) return DataDefinitionTypes.RemoteForce;
            if (dataDefinitionWrapper is ApolloSolutionDefinitionManaged.ConvectionDataWrapper) return DataDefinitionTypes.Convection;
            if (dataDefinitionWrapper is ApolloSolutionDefinitionManaged.FullConvectionDataWrapper) return DataDefinitionTypes.FullConvection;
            if (dataDefinitionWrapper is ApolloSolutionDefinitionManaged.FullConvectionRadiationDataWrapper) return DataDefinitionTypes.FullConvectionRadiation;
            if (dataDefinitionWrapper is ApolloSolutionDefinitionManaged.HeatFlowDataWrapper) return DataDefinitionTypes.HeatFlow;
            if (dataDefinitionWrapper is ApolloSolutionDefinitionManaged.HeatFluxDataWrapper) return DataDefinitionTypes.HeatFlux;
            if (dataDefinitionWrapper is ApolloSolutionDefinitionManaged.TemperatureDataWrapper) return DataDefinitionTypes.Temperature;
            return DataDefinitionTypes.Undefined;
        }

        /// <summary>
        /// Public entry point that unwraps the definition and delegates to the internal overload; a
        /// definition not created by this class gives a null wrapper and therefore a null result.
        /// </summary>
        public static UnitsNet.IQuantity[] GetQuantities(IApolloDataDefinition apolloDataDefinition)
        {
            ApolloSolutionDefinitionManaged.IDataDefinition dataDefinitionWrapper = GetDataDefinitionWrapper(apolloDataDefinition);

            return GetQuantities(dataDefinitionWrapper);
        }

        /// <summary>
        /// Reads a wrapper's values back into a quantity array in the index layout
        /// CreateDataDefinitionWrapper reads, for example FilmCoefficient at 0 and Temperature at 1
        /// for FullConvection. The result can be edited and passed to SetQuantities. Values stored
        /// as doubles come back as DimensionlessQuantity.
        /// </summary>
        internal static UnitsNet.IQuantity[] GetQuantities(ApolloSolutionDefinitionManaged.IDataDefinition dataDefinitionWrapper)
        {
            // Each branch uses a type pattern, so the first matching class wins and the pattern
            // variable gives typed access to its properties.
            if (dataDefinitionWrapper is ApolloSolutionDefinitionManaged.CurrentDensityDataWrapper cdDataDef)
            {
                return new UnitsNet.IQuantity[] { cdDataDef.Value };
            }
            else if (dataDefinitionWrapper is ApolloSolutionDefinitionManaged.ElectricChargeDataWrapper electricChargeDataDef)
            {
                return new UnitsNet.IQuantity[] { electricChargeDataDef.Value };
            }
            else if (dataDefinitionWrapper is ApolloSolutionDefinitionManaged.ElectricCurrentDataWrapper electricCurrentDataDef)
            {
                return new UnitsNet.IQuantity[] { electricCurrentDataDef.Value };
            }
            else if (dataDefinitionWrapper is ApolloSolutionDefinitionManaged.ElectricPotentialDataWrapper electricPotentialDataDef)
            {
                return new UnitsNet.IQuantity[] { electricPotentialDataDef.Value };
            }
            else if (dataDefinitionWrapper is ApolloSolutionDefinitionManaged.ElectricVolumeChargeDensityDataWrapper electricVolumeChargeDensityDataWrapper)
            {
                return new UnitsNet.IQuantity[] { electricVolumeChargeDensityDataWrapper.Value };
            }
            else if (dataDefinitionWrapper is ApolloSolutionDefinitionManaged.GaussianPulseDataWrapper gaussianPulseDataWrapper)
            {
                // Example: a pulse with T0 2 and Spread 0.5 returns two dimensionless quantities,
                // 2 and 0.5, which CreateDataDefinitionWrapper turns back into the same two
                // doubles.
                return new UnitsNet.IQuantity[] { DimensionlessQuantity.Create(gaussianPulseDataWrapper.T0), DimensionlessQuantity.Create(gaussianPulseDataWrapper.Spread) };
            }
            else if (dataDefinitionWrapper is ApolloSolutionDefinitionManaged.MassFlowDataWrapper massFlowWrapper)
            {
                return new UnitsNet.IQuantity[] { massFlowWrapper.Value };
            }
            else if (dataDefinitionWrapper is ApolloSolutionDefinitionManaged.MovingWallDataWrapper movingWallDataWrapper)
            {
                return new UnitsNet.IQuantity[] { movingWallDataWrapper.X, movingWallDataWrapper.Y, movingWallDataWrapper.Z };
            }
            else if (dataDefinitionWrapper is ApolloSolutionDefinitionManaged.RotatingWallDataWrapper rotatingWallDataWrapper)
            {
                return new UnitsNet.IQuantity[] { rotatingWallDataWrapper.X, rotatingWallDataWrapper.Y, rotatingWallDataWrapper.Z };
            }
            else if (dataDefinitionWrapper is ApolloSolutionDefinitionManaged.SwirlInletDataWrapper swirlInletWrapper)
            {
                return new UnitsNet.IQuantity[] { swirlInletWrapper.X, swirlInletWrapper.Y, swirlInletWrapper.Z, swirlInletWrapper.Velocity };
            }
            else if (dataDefinitionWrapper is ApolloSolutionDefinitionManaged.TotalPressureDataWrapper totalPressureWrapper)
            {
                return new UnitsNet.IQuantity[] { totalPressureWrapper.Value };
            }
            else if (dataDefinitionWrapper is ApolloSolutionDefinitionManaged.VelocityDataWrapper velocityWrapper)
            {
                return new UnitsNet.IQuantity[] { velocityWrapper.X, velocityWrapper.Y, velocityWrapper.Z };
            }
            else if (dataDefinitionWrapper is ApolloSolutionDefinitionManaged.AccelerationDataWrapper accelerationWrapper)
            {
                return new UnitsNet.IQuantity[] { accelerationWrapper.X, accelerationWrapper.Y, accelerationWrapper.Z };
            }
            else if (dataDefinitionWrapper is ApolloSolutionDefinitionManaged.DisplacementDataWrapper displacementWrapper)
            {
                return new UnitsNet.IQuantity[] { displacementWrapper.X, displacementWrapper.Y, displacementWrapper.Z };
            }
            else if (dataDefinitionWrapper is ApolloSolutionDefinitionManaged.ForceDataWrapper forceWrapper)
            {
                return new UnitsNet.IQuantity[] { forceWrapper.X, forceWrapper.Y, forceWrapper.Z };
            }
            else if (dataDefinitionWrapper is ApolloSolutionDefinitionManaged.MassDataWrapper massWrapper)
            {
                return new UnitsNet.IQuantity[] { massWrapper.Value };
            }
            else if (dataDefinitionWrapper is ApolloSolutionDefinitionManaged.MomentDataWrapper momentWrapper)
            {
                return new UnitsNet.IQuantity[] { momentWrapper.X, momentWrapper.Y, momentWrapper.Z };
            }
            else if (dataDefinitionWrapper is ApolloSolutionDefinitionManaged.PressureDataWrapper pressureWrapper)
            {
                return new UnitsNet.IQuantity[] { pressureWrapper.Value };
            }
            else if (dataDefinitionWrapper is ApolloSolutionDefinitionManaged.RemoteForceDataWrapper remoteForceWrapper)
            {
                // The first three origin entries are appended as dimensionless quantities after
                // the X, Y and Z forces; the origin must hold at least three entries.
                return new UnitsNet.IQuantity[] { remoteForceWrapper.X, remoteForceWrapper.Y, remoteForceWrapper.Z, DimensionlessQuantity.Create(remoteForceWrapper.Origin[0]), DimensionlessQuantity.Create(remoteForceWrapper.Origin[1]), DimensionlessQuantity.Create(remoteForceWrapper.Origin[2]) };
            }
            /* Thermal BCs */
            else if (dataDefinitionWrapper is ApolloSolutionDefinitionManaged.ConvectionDataWrapper convectionDataWrapper)
            {
                return new UnitsNet.IQuantity[] { convectionDataWrapper.FilmCoefficient };
            }
            else if (dataDefinitionWrapper is ApolloSolutionDefinitionManaged.FullConvectionDataWrapper fullConvectionDataWrapper)
            {
                // Film coefficient first, temperature second: the reverse of the constructor
                // argument order used in CreateDataDefinitionWrapper.
                return new UnitsNet.IQuantity[] { fullConvectionDataWrapper.FilmCoefficient, fullConvectionDataWrapper.Temperature };
            }
            else if (dataDefinitionWrapper is ApolloSolutionDefinitionManaged.FullConvectionRadiationDataWrapper fullConvectionRadiationDataWrapper)
            {
                return new UnitsNet.IQuantity[] { fullConvectionRadiationDataWrapper.FilmCoefficient, fullConvectionRadiationDataWrapper.Temperature, DimensionlessQuantity.Create(fullConvectionRadiationDataWrapper.Emissivity), fullConvectionRadiationDataWrapper.FarfieldTemperature };
            }
            else if (dataDefinitionWrapper is ApolloSolutionDefinitionManaged.HeatFlowDataWrapper heatFlowDataWrapper)
            {
                return new UnitsNet.IQuantity[] { heatFlowDataWrapper.Value };
            }
            else if (dataDefinitionWrapper is ApolloSolutionDefinitionManaged.HeatFluxDataWrapper heatFluxDataWrapper)
            {
                return new UnitsNet.IQuantity[] { heatFluxDataWrapper.Value };
            }
            else if (dataDefinitionWrapper is ApolloSolutionDefinitionManaged.TemperatureDataWrapper temperatureDataWrapper)
            {
                return new UnitsNet.IQuantity[] { temperatureDataWrapper.Value };
            }
            else
            {
                // Reached for a null wrapper and for classes with no branch, including
                // JointDataWrapper, which GetDataDefinitionType does recognise.
                return null;
            }
        }

        /// <summary>
        /// Replaces the values of a definition on a boundary condition. It builds a new wrapper of
        /// the same kind from quantities and re-registers the result with the time manager at the
        /// given time. The quantities must follow the layout GetQuantities returns for that kind.
        /// </summary>
        internal static void SetQuantities(INominalBoundaryCondition bc, double time, IApolloDataDefinition apolloDataDefinition, UnitsNet.IQuantity[] quantities)
        {
            // Read from the inside out: unwrap the current definition, take its kind from the
            // wrapper's class, build a new wrapper of that kind from quantities, and wrap it. If
            // apolloDataDefinition was not created by this class, the kind is Undefined and the
            // new definition wraps null.
            IApolloDataDefinition newDataDefinition = ApolloDataDefinition.Create(ApolloDataDefinition.CreateDataDefinitionWrapper(ApolloDataDefinition.GetDataDefinitionType(ApolloDataDefinition.GetDataDefinitionWrapper(apolloDataDefinition)), quantities));
            IApolloTimeManager tm = ApolloTimeManager.Instance;

            // The original definition object is not modified; a new object takes its place, so any
            // reference to the old one still shows the old values.
            tm.RemoveDataDefinition(bc, apolloDataDefinition);
            // The replacement is registered at the time argument; nothing from the old
            // registration, including its time, is carried over.
            tm.AddDataDefinition(bc, newDataDefinition, time);
        }

        /// <summary>
        /// Returns the Data Wrapper for the managed Apollo Data Definition.
        /// </summary>
        /// <param name="apolloDataDefinition">
        /// The managed Apollo Data Definition
        /// </param>
        internal static ApolloSolutionDefinitionManaged.IDataDefinition GetDataDefinitionWrapper(IApolloDataDefinition apolloDataDefinition)
        {
            // Only instances of this class carry a wrapper; any other IApolloDataDefinition
            // implementation, or null, gives null through the as cast.
            ApolloDataDefinition ddWrapper = apolloDataDefinition as ApolloDataDefinition;
            if (ddWrapper == null)
                return null;

            // Returns the stored reference itself, so the caller and this instance share the same
            // wrapper object.
            return ddWrapper.dataDefinitionWrapper;
        }

        /// <summary>
        /// Stores the wrapper as given, null included, with no validation.
        /// </summary>
        ApolloDataDefinition(ApolloSolutionDefinitionManaged.IDataDefinition dataDefinitionWrapper)
        {
            this.dataDefinitionWrapper = dataDefinitionWrapper;
        }

        #region IEquatable<IApolloDataDefinition>
        /// <summary>
        /// Two definitions are equal when they hold the same wrapper object. The comparison is by
        /// reference, so two separately built wrappers with identical values are not equal.
        /// </summary>
        public bool Equals(IApolloDataDefinition other)
        {
            // A null other is never equal, even when this instance wraps null.
            if (other == null)
                return false;

            // The other side's wrapper comes from GetDataDefinitionWrapper, which gives null for
            // foreign implementations. A definition wrapping null therefore equals another
            // null-wrapping definition and any foreign implementation.
            return dataDefinitionWrapper == ApolloDataDefinition.GetDataDefinitionWrapper(other);
        }
        #endregion
    }
}
