// Stand-in for the simulation engine's ResultUnitConverter (ApolloEngineManaged), which the engine's managed wrapper
// offers to tell which quantity each result type measures, in which system unit the engine gives it, and which unit the
// user interface shows each quantity in. No registry serves the engine. Results are given in SI units (temperature in
// degrees Celsius); the interface units are kept as they are set, each checked with UnitsNet to be a unit of its quantity.
// It uses the program's own QuantityType and ResultType, so it is compiled into the main program (see README).
using System;
using System.Collections.Generic;
using ApolloAdapter;
using OblaLio;
using UnitsNet;
using UnitsNet.Units;

namespace ApolloEngineManaged
{
    public class ResultUnitConverter
    {
        /// <summary>
        /// The quantity each result measures. Strains, ratios, residuals, material properties and the results with no
        /// interface unit (temperature gradients, heat flux, magnetic and displacement fields, vortices, acceleration
        /// load, joule heat from the potential gradient) are Undefined: their values are shown as the engine gives them.
        /// </summary>
        static readonly Dictionary<ResultType, QuantityType> quantityTypes = new Dictionary<ResultType, QuantityType>
        {
            { ResultType.Deformation, QuantityType.Length },
            { ResultType.Temperature, QuantityType.Temperature },
            { ResultType.Residual, QuantityType.Undefined },
            { ResultType.NormalStressX, QuantityType.Pressure },
            { ResultType.NormalStressY, QuantityType.Pressure },
            { ResultType.NormalStressZ, QuantityType.Pressure },
            { ResultType.ShearStressXY, QuantityType.Pressure },
            { ResultType.ShearStressYZ, QuantityType.Pressure },
            { ResultType.ShearStressXZ, QuantityType.Pressure },
            { ResultType.MaximumPrincipalStress, QuantityType.Pressure },
            { ResultType.MiddlePrincipalStress, QuantityType.Pressure },
            { ResultType.MinimumPrincipalStress, QuantityType.Pressure },
            { ResultType.StressIntensity, QuantityType.Pressure },
            { ResultType.VonMisesStress, QuantityType.Pressure },
            { ResultType.NODE_TGX, QuantityType.Undefined },
            { ResultType.NODE_TGY, QuantityType.Undefined },
            { ResultType.NODE_TGZ, QuantityType.Undefined },
            { ResultType.NODE_TG_SUM, QuantityType.Undefined },
            { ResultType.NODE_TG_COMP, QuantityType.Undefined },
            { ResultType.HeatFlux, QuantityType.Undefined },
            { ResultType.Pressure, QuantityType.Pressure },
            { ResultType.Velocity, QuantityType.Speed },
            { ResultType.VorticesLambda2, QuantityType.Undefined },
            { ResultType.Mass, QuantityType.Mass },
            { ResultType.ElectricPotential, QuantityType.ElectricPotential },
            { ResultType.Undefined, QuantityType.Undefined },
            { ResultType.LocalReactionForce, QuantityType.Force },
            { ResultType.ReactionResultant, QuantityType.Force },
            { ResultType.MaxDeformedShape, QuantityType.Length },
            { ResultType.ElectricField, QuantityType.ElectricField },
            { ResultType.MagneticField, QuantityType.Undefined },
            { ResultType.MaterialConductivity, QuantityType.Undefined },
            { ResultType.MaterialPermitivity, QuantityType.Undefined },
            { ResultType.Density, QuantityType.Undefined },
            { ResultType.StrainEnergy, QuantityType.Energy },
            { ResultType.CurrentDensity, QuantityType.ElectricCurrentDensity },
            { ResultType.JouleHeat, QuantityType.PowerDensity },
            { ResultType.ContactNormalPenetration, QuantityType.Length },
            { ResultType.ElectricDisplacementField, QuantityType.Undefined },
            { ResultType.NormalElasticStrain, QuantityType.Undefined },
            { ResultType.ShearElasticStrainXY, QuantityType.Undefined },
            { ResultType.ShearElasticStrainYZ, QuantityType.Undefined },
            { ResultType.ShearElasticStrainXZ, QuantityType.Undefined },
            { ResultType.MaximumPrincipalElasticStrain, QuantityType.Undefined },
            { ResultType.MiddlePrincipalElasticStrain, QuantityType.Undefined },
            { ResultType.MinimumPrincipalElasticStrain, QuantityType.Undefined },
            { ResultType.ElasticStrainIntensity, QuantityType.Undefined },
            { ResultType.VonMisesElasticStrain, QuantityType.Undefined },
            { ResultType.AccelerationLoad, QuantityType.Undefined },
            { ResultType.DynamicPressure, QuantityType.Pressure },
            { ResultType.TotalPressure, QuantityType.Pressure },
            { ResultType.FillAmount, QuantityType.Undefined },
            { ResultType.Porosity, QuantityType.Undefined },
            { ResultType.SolidThickness, QuantityType.Length },
            { ResultType.SolidLocation, QuantityType.Undefined },
            { ResultType.VoidThickness, QuantityType.Length },
            { ResultType.VoidLocation, QuantityType.Undefined },
            { ResultType.LandingRadius, QuantityType.Length },
            { ResultType.OverhangArea, QuantityType.Area },
            { ResultType.ElectricCurrentDensityGradientJouleHeat, QuantityType.Undefined },
            { ResultType.ModalFrequency, QuantityType.Frequency },
        };

        /// <summary>The unit the engine gives each quantity's results in.</summary>
        static readonly Dictionary<QuantityType, Enum> systemUnits = new Dictionary<QuantityType, Enum>
        {
            { QuantityType.Length, LengthUnit.Meter },
            { QuantityType.Area, AreaUnit.SquareMeter },
            { QuantityType.Speed, SpeedUnit.MeterPerSecond },
            { QuantityType.Temperature, TemperatureUnit.DegreeCelsius },
            { QuantityType.Pressure, PressureUnit.Pascal },
            { QuantityType.Force, ForceUnit.Newton },
            { QuantityType.ElectricPotential, ElectricPotentialUnit.Volt },
            { QuantityType.ElectricField, ElectricFieldUnit.VoltPerMeter },
            { QuantityType.ElectricCurrentDensity, ElectricCurrentDensityUnit.AmperePerSquareMeter },
            { QuantityType.PowerDensity, PowerDensityUnit.WattPerCubicMeter },
            { QuantityType.Energy, EnergyUnit.Joule },
        };

        readonly Dictionary<QuantityType, Enum> uiUnits = new Dictionary<QuantityType, Enum>();

        public ResultUnitConverter(InputManagerManaged inputManager)
        {
        }

        public static bool TryGetQuantityTypeForResultType(ResultType resultType, out QuantityType quantityType)
        {
            return quantityTypes.TryGetValue(resultType, out quantityType);
        }

        /// <summary>The system unit of the result's quantity; null for results with no unit (Undefined, Mass).</summary>
        public static Enum GetUnitForResultType(ResultType resultType)
        {
            return TryGetQuantityTypeForResultType(resultType, out var quantityType) && systemUnits.TryGetValue(quantityType, out var unit) ? unit : null;
        }

        /// <summary>False while no interface unit was set for the quantity.</summary>
        public bool TryGetResultUnitForUIConversion(QuantityType quantityType, out Enum unit)
        {
            return uiUnits.TryGetValue(quantityType, out unit);
        }

        /// <summary>Refuses (false) a unit that UnitsNet does not know as a unit of the quantity.</summary>
        public bool TrySetResultUnitForUIConversion(QuantityType quantityType, Enum unit)
        {
            if (unit == null || !Quantity.TryFrom(0, unit, out IQuantity quantity) || quantity.GetQuantityType() != quantityType)
            {
                return false;
            }

            uiUnits[quantityType] = unit;
            return true;
        }
    }
}
