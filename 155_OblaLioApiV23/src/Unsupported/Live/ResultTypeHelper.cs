/*
 * Maps result types between the engine's ScResultType and the public ResultType in both
 * directions, as extension methods on each enum. ToExternal takes a nullable engine value and
 * ToInternal a plain public value, and both are flat switches over the same set of pairs in the
 * same order. Every listed pair keeps its name except ElectricPotential, which appears publicly as
 * ElectricVoltage. Anything without a case, including null going outward, becomes Deformation, so
 * a caller cannot tell a real deformation result from a missing or unmapped one.
 */
using OblaLio.SpecialResultsFoundation.Commands;

namespace OblaLio.Api.V23.Unsupported.Live
{
    internal static class ResultTypeHelper
    {
        /// <summary>
        /// Defined on the nullable type so an engine value that may be absent can be passed
        /// straight in; for example, a null result type returns Deformation without entering the
        /// switch.
        /// </summary>
        public static ResultType ToExternal(this ScResultType? internalResultType)
        {
            if (!internalResultType.HasValue)
                return ResultType.Deformation;
            // Each case returns directly, so no case falls through; an engine value with no case
            // here yields Deformation through the default branch.
            switch (internalResultType.Value)
            {
                case ScResultType.Deformation: return ResultType.Deformation;
                case ScResultType.Temperature: return ResultType.Temperature;
                case ScResultType.Residual: return ResultType.Residual;
                // The stress components from NormalStressX through ShearStressXZ keep the same
                // axis suffixes on both sides, so an X stress stays X and no axis is permuted.
                case ScResultType.NormalStressX: return ResultType.NormalStressX;
                case ScResultType.NormalStressY: return ResultType.NormalStressY;
                case ScResultType.NormalStressZ: return ResultType.NormalStressZ;
                case ScResultType.ShearStressXY: return ResultType.ShearStressXY;
                case ScResultType.ShearStressYZ: return ResultType.ShearStressYZ;
                case ScResultType.ShearStressXZ: return ResultType.ShearStressXZ;
                // Principal stresses map maximum to maximum, middle to middle and minimum to
                // minimum; the order is not reversed between the enums.
                case ScResultType.MaximumPrincipalStress: return ResultType.MaximumPrincipalStress;
                case ScResultType.MiddlePrincipalStress: return ResultType.MiddlePrincipalStress;
                case ScResultType.MinimumPrincipalStress: return ResultType.MinimumPrincipalStress;
                case ScResultType.StressIntensity: return ResultType.StressIntensity;
                case ScResultType.VonMisesStress: return ResultType.VonMisesStress;
                // The Node_TG names are kept exactly as the engine spells them, so that both enums
                // can be matched case by case.
                case ScResultType.Node_TGX: return ResultType.Node_TGX;
                // Node_TGX, Node_TGY and Node_TGZ keep their axis letters, and Node_TG_Sum and
                // Node_TG_Comp are separate members, not aliases of each other.
                case ScResultType.Node_TGY: return ResultType.Node_TGY;
                case ScResultType.Node_TGZ: return ResultType.Node_TGZ;
                case ScResultType.Node_TG_Sum: return ResultType.Node_TG_Sum;
                case ScResultType.Node_TG_Comp: return ResultType.Node_TG_Comp;
                case ScResultType.HeatFlux: return ResultType.HeatFlux;
                case ScResultType.Pressure: return ResultType.Pressure;
                case ScResultType.Velocity: return ResultType.Velocity;
                case ScResultType.VorticesLambda2: return ResultType.VorticesLambda2;
                case ScResultType.Mass: return ResultType.Mass;
                // This is the one renamed pair: the engine's ElectricPotential is exposed as
                // ElectricVoltage, and ToInternal turns ElectricVoltage back into
                // ElectricPotential, so the round trip restores the original member.
                case ScResultType.ElectricPotential: return ResultType.ElectricVoltage;
                // Undefined has its own case and stays Undefined; only null and values without a
                // case collapse to Deformation.
                case ScResultType.Undefined: return ResultType.Undefined;
                case ScResultType.LocalReactionForce: return ResultType.LocalReactionForce;
                case ScResultType.ReactionResultant: return ResultType.ReactionResultant;
                case ScResultType.MaxDeformedShape: return ResultType.MaxDeformedShape;
                case ScResultType.ElectricField: return ResultType.ElectricField;
                case ScResultType.MagneticField: return ResultType.MagneticField;
                case ScResultType.MaterialConductivity: return ResultType.MaterialConductivity;
                case ScResultType.MaterialPermitivity: return ResultType.MaterialPermitivity;
                case ScResultType.Density: return ResultType.Density;
                case ScResultType.StrainEnergy: return ResultType.StrainEnergy;
                case ScResultType.CurrentDensity: return ResultType.CurrentDensity;
                case ScResultType.JouleHeat: return ResultType.JouleHeat;
                case ScResultType.ContactNormalPenetration: return ResultType.ContactNormalPenetration;
                case ScResultType.ElectricDisplacementField: return ResultType.ElectricDisplacementField;
                // Unlike stress, elastic strain has a single NormalElasticStrain member with no X,
                // Y or Z variants, while the shear and principal strain members follow the stress
                // pattern.
                case ScResultType.NormalElasticStrain: return ResultType.NormalElasticStrain;
                case ScResultType.ShearElasticStrainXY: return ResultType.ShearElasticStrainXY;
                case ScResultType.ShearElasticStrainYZ: return ResultType.ShearElasticStrainYZ;
                case ScResultType.ShearElasticStrainXZ: return ResultType.ShearElasticStrainXZ;
                case ScResultType.MaximumPrincipalElasticStrain: return ResultType.MaximumPrincipalElasticStrain;
                case ScResultType.MiddlePrincipalElasticStrain: return ResultType.MiddlePrincipalElasticStrain;
                case ScResultType.MinimumPrincipalElasticStrain: return ResultType.MinimumPrincipalElasticStrain;
                case ScResultType.ElasticStrainIntensity: return ResultType.ElasticStrainIntensity;
                case ScResultType.VonMisesElasticStrain: return ResultType.VonMisesElasticStrain;
                case ScResultType.AccelerationLoad: return ResultType.AccelerationLoad;
                case ScResultType.DynamicPressure: return ResultType.DynamicPressure;
                case ScResultType.TotalPressure: return ResultType.TotalPressure;
                // Catches every engine value without a case, for example a number cast to
                // ScResultType that names no member, and reports it as Deformation, the same
                // result as null.
                default: return ResultType.Deformation;
            }
        }

        /// <summary>
        /// This is the inverse of ToExternal: each case here mirrors one case there, so for any
        /// listed engine value x, x.ToExternal().ToInternal() gives x back.
        /// </summary>
        public static ScResultType ToInternal(this ResultType resultType)
        {
            switch (resultType)
            {
                case ResultType.Deformation: return ScResultType.Deformation;
                case ResultType.Temperature: return ScResultType.Temperature;
                case ResultType.Residual: return ScResultType.Residual;
                case ResultType.NormalStressX: return ScResultType.NormalStressX;
                case ResultType.NormalStressY: return ScResultType.NormalStressY;
                case ResultType.NormalStressZ: return ScResultType.NormalStressZ;
                case ResultType.ShearStressXY: return ScResultType.ShearStressXY;
                case ResultType.ShearStressYZ: return ScResultType.ShearStressYZ;
                case ResultType.ShearStressXZ: return ScResultType.ShearStressXZ;
                case ResultType.MaximumPrincipalStress: return ScResultType.MaximumPrincipalStress;
                case ResultType.MiddlePrincipalStress: return ScResultType.MiddlePrincipalStress;
                case ResultType.MinimumPrincipalStress: return ScResultType.MinimumPrincipalStress;
                case ResultType.StressIntensity: return ScResultType.StressIntensity;
                case ResultType.VonMisesStress: return ScResultType.VonMisesStress;
                case ResultType.Node_TGX: return ScResultType.Node_TGX;
                case ResultType.Node_TGY: return ScResultType.Node_TGY;
                case ResultType.Node_TGZ: return ScResultType.Node_TGZ;
                case ResultType.Node_TG_Sum: return ScResultType.Node_TG_Sum;
                case ResultType.Node_TG_Comp: return ScResultType.Node_TG_Comp;
                case ResultType.HeatFlux: return ScResultType.HeatFlux;
                case ResultType.Pressure: return ScResultType.Pressure;
                case ResultType.Velocity: return ScResultType.Velocity;
                case ResultType.VorticesLambda2: return ScResultType.VorticesLambda2;
                case ResultType.Mass: return ScResultType.Mass;
                // ElectricVoltage is the only public name that changes on the way in, going back
                // to the engine's ElectricPotential.
                case ResultType.ElectricVoltage: return ScResultType.ElectricPotential;
                // Undefined is passed on as Undefined; it is not turned into Deformation.
                case ResultType.Undefined: return ScResultType.Undefined;
                case ResultType.LocalReactionForce: return ScResultType.LocalReactionForce;
                case ResultType.ReactionResultant: return ScResultType.ReactionResultant;
                case ResultType.MaxDeformedShape: return ScResultType.MaxDeformedShape;
                case ResultType.ElectricField: return ScResultType.ElectricField;
                case ResultType.MagneticField: return ScResultType.MagneticField;
                case ResultType.MaterialConductivity: return ScResultType.MaterialConductivity;
                case ResultType.MaterialPermitivity: return ScResultType.MaterialPermitivity;
                case ResultType.Density: return ScResultType.Density;
                case ResultType.StrainEnergy: return ScResultType.StrainEnergy;
                case ResultType.CurrentDensity: return ScResultType.CurrentDensity;
                case ResultType.JouleHeat: return ScResultType.JouleHeat;
                case ResultType.ContactNormalPenetration: return ScResultType.ContactNormalPenetration;
                case ResultType.ElectricDisplacementField: return ScResultType.ElectricDisplacementField;
                case ResultType.NormalElasticStrain: return ScResultType.NormalElasticStrain;
                case ResultType.ShearElasticStrainXY: return ScResultType.ShearElasticStrainXY;
                case ResultType.ShearElasticStrainYZ: return ScResultType.ShearElasticStrainYZ;
                case ResultType.ShearElasticStrainXZ: return ScResultType.ShearElasticStrainXZ;
                case ResultType.MaximumPrincipalElasticStrain: return ScResultType.MaximumPrincipalElasticStrain;
                case ResultType.MiddlePrincipalElasticStrain: return ScResultType.MiddlePrincipalElasticStrain;
                case ResultType.MinimumPrincipalElasticStrain: return ScResultType.MinimumPrincipalElasticStrain;
                case ResultType.ElasticStrainIntensity: return ScResultType.ElasticStrainIntensity;
                case ResultType.VonMisesElasticStrain: return ScResultType.VonMisesElasticStrain;
                case ResultType.AccelerationLoad: return ScResultType.AccelerationLoad;
                case ResultType.DynamicPressure: return ScResultType.DynamicPressure;
                case ResultType.TotalPressure: return ScResultType.TotalPressure;
                // An unlisted public value is sent to the engine as Deformation, matching the
                // outward default, so both directions agree on the fallback, unlike the display
                // mode helper, where they differ.
                default: return ScResultType.Deformation;
            }
        }
    }
}
