/*
 * Converts boundary-condition values between UnitsNet quantities and the solution-definition
 * wrapper objects. CreateSystemUnitQuantity turns a raw number into a quantity in a fixed system
 * unit, chosen by condition type and, for multi-value types, by property. GetQuantitiesFromBc
 * reads a condition's SolutionItem into an ordered array, and SetBcQuantities writes such an array
 * back by the same positions, so the two must keep the same order and length for each wrapper
 * type. Values without a physical unit, such as pulse timing and emissivity, travel as
 * dimensionless quantities and come back as plain doubles.
 */
using System;
using System.Linq;
using UnitsNet;
using UnitsNet.Units;

namespace OblaLio
{
    public class BcQuantityHelper
    {
        /// <summary>
        /// Picks a unit enum for the type and property, then builds the quantity from value in that
        /// unit; for example Temperature with 20 gives 20 °C, whatever the property. It returns
        /// null for a type outside the switch and for a property that a nested switch does not
        /// list, such as FullConvection with Origin.
        /// </summary>
        public static IQuantity CreateSystemUnitQuantity(BoundaryConditionType bcType, BcProperty bcProperty, double value)
        {
            // Stays null unless a case assigns a unit; the final return relies on that to signal
            // that no unit applies.
            Enum en = null;
            switch (bcType)
            {
                case BoundaryConditionType.Temperature: en = TemperatureUnit.DegreeCelsius; break;
                case BoundaryConditionType.HeatFlux:
                // Insulated faces share the heat-flux case, so their value is read as W/m².
                case BoundaryConditionType.InsulatedFace: en = HeatFluxUnit.WattPerSquareMeter; break;
                case BoundaryConditionType.HeatFlow: en = PowerUnit.Watt; break;
                case BoundaryConditionType.Convection: en = HeatTransferCoefficientUnit.WattPerSquareMeterKelvin; break;
                case BoundaryConditionType.FullConvection:
                    // FullConvection carries two values, so the property decides between the
                    // film-coefficient unit and the ambient-temperature unit.
                    switch (bcProperty)
                    {
                        // Both spellings of the film coefficient property, and Value (its first value, as
                        // ApolloDataDefinition asks for it), map to the same unit.
                        case BcProperty.Value:
                        case BcProperty.FilmCoeffiecent:
                        case BcProperty.FilmCoefficient: en = HeatTransferCoefficientUnit.WattPerSquareMeterKelvin; break;
                        case BcProperty.FullConvectionAmbientTemp: en = TemperatureUnit.DegreeCelsius; break;
                    }
                    break;
                case BoundaryConditionType.Velocity: en = SpeedUnit.MeterPerSecond; break;
                case BoundaryConditionType.Displacement: en = LengthUnit.Meter; break;
                case BoundaryConditionType.Force: en = ForceUnit.Newton; break;
                case BoundaryConditionType.Pressure: en = PressureUnit.Pascal; break;
                case BoundaryConditionType.Acceleration: en = AccelerationUnit.MeterPerSecondSquared; break;
                case BoundaryConditionType.ElectricPotential: en = ElectricPotentialUnit.Volt; break;
                case BoundaryConditionType.RotationalVelocity: en = RotationalSpeedUnit.RadianPerSecond; break;
                case BoundaryConditionType.MovingWall: en = SpeedUnit.MeterPerSecond; break;
                case BoundaryConditionType.InitialTemperature: en = TemperatureUnit.DegreeCelsius; break;
                case BoundaryConditionType.Moment: en = TorqueUnit.NewtonMeter; break;
                case BoundaryConditionType.MassFlow: en = MassFlowUnit.KilogramPerSecond; break;
                case BoundaryConditionType.RotatingWall: en = RotationalSpeedUnit.RadianPerSecond; break;
                case BoundaryConditionType.TotalPressure: en = PressureUnit.Pascal; break;
                case BoundaryConditionType.FullConvectionRadiation:
                    // NotApplicable is treated like Value and gives the film-coefficient unit, and
                    // both temperature properties give °C. No property here yields a dimensionless
                    // value, so any other property returns null.
                    switch (bcProperty)
                    {
                        case BcProperty.NotApplicable:
                        case BcProperty.Value: en = HeatTransferCoefficientUnit.WattPerSquareMeterKelvin; break;
                        case BcProperty.FullConvectionAmbientTemp:
                        case BcProperty.FarfieldTemp: en = TemperatureUnit.DegreeCelsius; break;

                    }
                    break;

                case BoundaryConditionType.SwirlInlet:
                    // Angular properties map to rad/s and the swirl velocity to m/s, matching the
                    // three rotational-speed entries and the fourth speed entry used for this
                    // wrapper below.
                    switch (bcProperty)
                    {
                        case BcProperty.SwirlInletAngular:
                        case BcProperty.SwirlInletAngularVelocity: en = RotationalSpeedUnit.RadianPerSecond; break;
                        case BcProperty.SwirlInletVelocity: en = SpeedUnit.MeterPerSecond; break;
                    }
                    break;

                case BoundaryConditionType.Mass: en = MassUnit.Kilogram; break;
                case BoundaryConditionType.CurrentDensity: en = ElectricCurrentDensityUnit.AmperePerSquareMeter; break;
                case BoundaryConditionType.ElectricCurrent: en = ElectricCurrentUnit.Ampere; break;
                case BoundaryConditionType.RemoteForce:
                    // Both force properties give newtons and Origin gives metres, matching the
                    // force and origin entries of a remote-force array.
                    switch (bcProperty)
                    {
                        case BcProperty.Force:
                        case BcProperty.TorqueForce: en = ForceUnit.Newton; break;
                        case BcProperty.Origin: en = LengthUnit.Meter; break;
                    }
                    break;

                // Condition types not listed have no system unit and yield null rather than an
                // exception.
                default: return null;
            }
            // Quantity.From builds the UnitsNet quantity whose type follows from the enum, such as
            // a Temperature from a TemperatureUnit.
            return en == null ? null : Quantity.From(value, en);
        }

        /// <summary>
        /// Returns the wrapper's values as quantities in a fixed order per wrapper type: vector
        /// wrappers give X, Y, Z, and multi-value wrappers list their fields in the order
        /// SetBcQuantities reads them. Returns null when SolutionItem is of a type not listed, and
        /// the length can differ for the same wrapper, as for mass and remote force.
        /// </summary>
        public static IQuantity[] GetQuantitiesFromBc(INominalBoundaryCondition bc)
        {
            switch(bc.SolutionItem)
            {
                case ApolloSolutionDefinitionManaged.CurrentDensityWrapper x: return new IQuantity[] { x.Value };
                case ApolloSolutionDefinitionManaged.ElectricChargeWrapper x: return new IQuantity[] { x.Value };
                case ApolloSolutionDefinitionManaged.ElectricCurrentWrapper x: return new IQuantity[] { x.Value };
                case ApolloSolutionDefinitionManaged.ElectricPotentialWrapper x: return new IQuantity[] { x.Value };
                case ApolloSolutionDefinitionManaged.ElectricVolumeChargeDensityWrapper x: return new IQuantity[] { x.Value };
                // T0 and Spread are plain doubles, so they are wrapped as dimensionless quantities
                // at indexes 0 and 1.
                case ApolloSolutionDefinitionManaged.GaussianPulseWrapper x: return new IQuantity[] { DimensionlessQuantity.Create(x.T0), DimensionlessQuantity.Create(x.Spread) };
                case ApolloSolutionDefinitionManaged.MassFlowWrapper x: return new IQuantity[] { x.Value };
                case ApolloSolutionDefinitionManaged.MovingWallWrapper x: return new IQuantity[] { x.X, x.Y, x.Z };
                case ApolloSolutionDefinitionManaged.RotatingWallWrapper x: return new IQuantity[] { x.X, x.Y, x.Z };
                // Four entries: three rotational speeds, then the inlet speed.
                case ApolloSolutionDefinitionManaged.SwirlInletWrapper x: return new IQuantity[] { x.X, x.Y, x.Z, x.Velocity };
                case ApolloSolutionDefinitionManaged.TotalPressureWrapper x: return new IQuantity[] { x.Value };
                case ApolloSolutionDefinitionManaged.VelocityWrapper x: return new IQuantity[] { x.X, x.Y, x.Z };
                case ApolloSolutionDefinitionManaged.AccelerationWrapper x: return new IQuantity[] { x.X, x.Y, x.Z };
                case ApolloSolutionDefinitionManaged.DisplacementWrapper x: return new IQuantity[] { x.X, x.Y, x.Z };
                case ApolloSolutionDefinitionManaged.ForceWrapper x: return new IQuantity[] { x.X, x.Y, x.Z };
                case ApolloSolutionDefinitionManaged.MassWrapper x:
                    // Origin entries are added only when the condition is a mass condition with
                    // its origin set, giving four entries; otherwise the array holds just the
                    // mass. The origin doubles are taken as metres.
                    if(bc is IMassCondition m && m.Origin.IsSet)
                    {
                        return new IQuantity[] { x.Value, Length.From(m.Origin.X, LengthUnit.Meter), Length.From(m.Origin.Y, LengthUnit.Meter), Length.From(m.Origin.Z, LengthUnit.Meter) };
                    }
                    else
                    {
                        return new IQuantity[] { x.Value };
                    }
                case ApolloSolutionDefinitionManaged.MomentWrapper x: return new IQuantity[] { x.X, x.Y, x.Z };
                case ApolloSolutionDefinitionManaged.PressureWrapper x: return new IQuantity[] { x.Value };
                case ApolloSolutionDefinitionManaged.RemoteForceWrapper x:
                    // For a remote condition this gives six entries, the force components followed
                    // by the three Origin values as metres; otherwise it gives only the three
                    // force components.
                    if (bc is IRemoteCondition r)
                    {
                        return new IQuantity[] { x.X, x.Y, x.Z, Length.From(x.Origin[0], LengthUnit.Meter),
            Length.From(x.Origin[1], LengthUnit.Meter), Length.From(x.Origin[2], LengthUnit.Meter)};
                    }
                    else
                    {
                        return new IQuantity[] { x.X, x.Y, x.Z };
                    }
                case ApolloSolutionDefinitionManaged.ConvectionWrapper x: return new IQuantity[] { x.FilmCoefficient };
                case ApolloSolutionDefinitionManaged.FullConvectionWrapper x: return new IQuantity[] { x.FilmCoefficient, x.Temperature };
                // Emissivity goes at index 2 as an EmissivityQuantity, between the ambient and
                // far-field temperatures.
                case ApolloSolutionDefinitionManaged.FullConvectionRadiationWrapper x: return new IQuantity[] {
                    x.FilmCoefficient, x.Temperature, EmissivityQuantity.Create(x.Emissivity), x.FarfieldTemperature };
                case ApolloSolutionDefinitionManaged.HeatFlowWrapper x: return new IQuantity[] { x.Value };
                case ApolloSolutionDefinitionManaged.HeatFluxWrapper x: return new IQuantity[] { x.Value };
                case ApolloSolutionDefinitionManaged.TemperatureWrapper x: return new IQuantity[] { x.Value };
                default: return null;
            };
        }

        /// <summary>
        /// Writes the array back into the wrapper by position, the reverse of GetQuantitiesFromBc.
        /// Each entry is cast to the quantity type that the wrapper field holds, so an entry of
        /// another type, or an array shorter than the wrapper needs, raises an exception; a wrapper
        /// type not listed is left unchanged.
        /// </summary>
        public static void SetBcQuantities(INominalBoundaryCondition bc, IQuantity[] quantities)
        {
            switch (bc.SolutionItem)
            {
                case ApolloSolutionDefinitionManaged.CurrentDensityWrapper x: x.Value = (ElectricCurrentDensity)quantities[0]; break;
                case ApolloSolutionDefinitionManaged.ElectricChargeWrapper x: x.Value = (ElectricCharge)quantities[0]; break;
                case ApolloSolutionDefinitionManaged.ElectricCurrentWrapper x: x.Value = (ElectricCurrent)quantities[0]; break;
                case ApolloSolutionDefinitionManaged.ElectricPotentialWrapper x: x.Value = (ElectricPotential)quantities[0]; break;
                case ApolloSolutionDefinitionManaged.ElectricVolumeChargeDensityWrapper x: x.Value = (ElectricChargeDensity)quantities[0]; break;
                // Dimensionless entries are read through their Value and converted back to double.
                case ApolloSolutionDefinitionManaged.GaussianPulseWrapper x: x.T0 = (double)quantities[0].Value; x.Spread = (double)quantities[1].Value; break;
                case ApolloSolutionDefinitionManaged.MassFlowWrapper x: x.Value = (MassFlow)quantities[0]; break;
                case ApolloSolutionDefinitionManaged.MovingWallWrapper x: x.X = (Speed)quantities[0]; x.Y = (Speed)quantities[1]; x.Z = (Speed)quantities[2]; break;
                case ApolloSolutionDefinitionManaged.RotatingWallWrapper x: x.X = (RotationalSpeed)quantities[0]; x.Y = (RotationalSpeed)quantities[1]; x.Z = (RotationalSpeed)quantities[2]; break;
                case ApolloSolutionDefinitionManaged.SwirlInletWrapper x: x.X = (RotationalSpeed)quantities[0]; x.Y = (RotationalSpeed)quantities[1];
                    x.Z = (RotationalSpeed)quantities[2]; x.Velocity = (Speed)quantities[3]; break;
                case ApolloSolutionDefinitionManaged.TotalPressureWrapper x: x.Value = (Pressure)quantities[0]; break;
                case ApolloSolutionDefinitionManaged.VelocityWrapper x: x.X = (Speed)quantities[0]; x.Y = (Speed)quantities[1]; x.Z = (Speed)quantities[2]; break;
                case ApolloSolutionDefinitionManaged.AccelerationWrapper x: x.X = (Acceleration)quantities[0]; x.Y = (Acceleration)quantities[1]; x.Z = (Acceleration)quantities[2]; break;
                case ApolloSolutionDefinitionManaged.DisplacementWrapper x: x.X = (Length)quantities[0]; x.Y = (Length)quantities[1]; x.Z = (Length)quantities[2]; break;
                case ApolloSolutionDefinitionManaged.ForceWrapper x: x.X = (Force)quantities[0]; x.Y = (Force)quantities[1]; x.Z = (Force)quantities[2]; break;
                case ApolloSolutionDefinitionManaged.MassWrapper x:
                    x.Value = (Mass)quantities[0];
                    // The origin is applied only when origin entries follow the mass and no entry
                    // in the whole array is null; otherwise SetOrigin is not called. Entries 1 to
                    // 3 are converted to metres before the point is built.
                    if(bc is IMassCondition m && quantities.Length > 1)
                    {
                        if (!quantities.Any(q=>q == null))
                        {
                            m.SetOrigin(new OblaLio.Geometry.Point3D(((Length)quantities[1]).Meters, ((Length)quantities[2]).Meters, ((Length)quantities[3]).Meters), false);
                        }
                    }
                    break;
                case ApolloSolutionDefinitionManaged.MomentWrapper x: x.X = (Torque)quantities[0]; x.Y = (Torque)quantities[1]; x.Z = (Torque)quantities[2]; break;
                case ApolloSolutionDefinitionManaged.PressureWrapper x: x.Value = (Pressure)quantities[0]; break;
                case ApolloSolutionDefinitionManaged.RemoteForceWrapper x:
                    {
                        // The origin is read only when origin entries were supplied, giving 3 or 6 entries.
                        x.X = (Force)quantities[0]; x.Y = (Force)quantities[1]; x.Z = (Force)quantities[2];
                        if (quantities.Length > 3)
                            x.Origin = new double[] { ((Length)quantities[3]).Meters, ((Length)quantities[4]).Meters, ((Length)quantities[5]).Meters };
                    }
                    break;
                case ApolloSolutionDefinitionManaged.ConvectionWrapper x: x.FilmCoefficient = (HeatTransferCoefficient)quantities[0]; break;
                case ApolloSolutionDefinitionManaged.FullConvectionWrapper x: x.FilmCoefficient = (HeatTransferCoefficient)quantities[0];
                    x.Temperature = (Temperature)quantities[1]; break;
                case ApolloSolutionDefinitionManaged.FullConvectionRadiationWrapper x:
                    x.FilmCoefficient = (HeatTransferCoefficient)quantities[0];
                    x.Temperature = (Temperature)quantities[1];
                    // Emissivity comes back as a plain double taken from entry 2's Value, whatever
                    // quantity type that entry has.
                    x.Emissivity = (double)quantities[2].Value;
                    x.FarfieldTemperature = (Temperature)quantities[3]; break;
                case ApolloSolutionDefinitionManaged.HeatFlowWrapper x: x.Value = (Power)quantities[0]; break;
                case ApolloSolutionDefinitionManaged.HeatFluxWrapper x: x.Value = (HeatFlux)quantities[0]; break;
                case ApolloSolutionDefinitionManaged.TemperatureWrapper x: x.Value = (Temperature)quantities[0]; break;
              };
        }
    }
}
