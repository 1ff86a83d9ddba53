/*
 * Maps result types between the internal ScResultType and the public ResultType with two extension
 * methods, each a single switch over the same 35 named members. Every pair shares a name except
 * ElectricPotential, which is published as ElectricVoltage. Undefined is a real member and maps to
 * itself. A null internal value, and any value that neither switch matches, falls back to
 * Deformation, so a public Deformation can mean a real deformation result, a missing one or an
 * unknown one.
 */
namespace OblaLio.Api.V19.Unsupported.Live
{
  using OblaLio;
  using OblaLio.Collections;
  using OblaLio.UserInterface;
  using OblaLio.SpecialResultsFoundation.Commands;

  internal static class ResultTypeHelper
  {
    /// <summary>
    /// Accepts a nullable value and never throws, because every path ends in a return.
    /// </summary>
    public static ResultType ToExternal(this ScResultType? internalResultType)
    {
      // A missing result type gives Deformation rather than Undefined; for example,
      // ToExternal(null) yields Deformation, and ToInternal of that yields
      // ScResultType.Deformation, not null.
      if (!internalResultType.HasValue)
      {
        return ResultType.Deformation;
      }

      // The HasValue check above guarantees that reading Value cannot throw here.
      switch (internalResultType.Value)
      {
        case ScResultType.Deformation:
          return ResultType.Deformation;

        case ScResultType.Density:
          return ResultType.Density;

        case ScResultType.ElectricField:
          return ResultType.ElectricField;

        // This is the one renamed pair: the internal potential appears publicly as
        // ElectricVoltage, and ToInternal turns ElectricVoltage back into ElectricPotential.
        case ScResultType.ElectricPotential:
          return ResultType.ElectricVoltage;

        case ScResultType.HeatFlux:
          return ResultType.HeatFlux;

        case ScResultType.LocalReactionForce:
          return ResultType.LocalReactionForce;

        case ScResultType.MagneticField:
          return ResultType.MagneticField;

        case ScResultType.Mass:
          return ResultType.Mass;

        case ScResultType.MaterialConductivity:
          return ResultType.MaterialConductivity;

        case ScResultType.MaterialPermitivity:
          return ResultType.MaterialPermitivity;

        case ScResultType.MaxDeformedShape:
          return ResultType.MaxDeformedShape;

        case ScResultType.MaximumPrincipalStress:
          return ResultType.MaximumPrincipalStress;

        case ScResultType.MiddlePrincipalStress:
          return ResultType.MiddlePrincipalStress;

        case ScResultType.MinimumPrincipalStress:
          return ResultType.MinimumPrincipalStress;

        // The Node_TG members keep their internal spelling, underscores included, on the public
        // side.
        case ScResultType.Node_TG_Comp:
          return ResultType.Node_TG_Comp;

        case ScResultType.Node_TG_Sum:
          return ResultType.Node_TG_Sum;

        case ScResultType.Node_TGX:
          return ResultType.Node_TGX;

        case ScResultType.Node_TGY:
          return ResultType.Node_TGY;

        case ScResultType.Node_TGZ:
          return ResultType.Node_TGZ;

        case ScResultType.NormalStressX:
          return ResultType.NormalStressX;

        case ScResultType.NormalStressY:
          return ResultType.NormalStressY;

        case ScResultType.NormalStressZ:
          return ResultType.NormalStressZ;

        case ScResultType.Pressure:
          return ResultType.Pressure;

        case ScResultType.ReactionResultant:
          return ResultType.ReactionResultant;

        case ScResultType.Residual:
          return ResultType.Residual;

        case ScResultType.ShearStressXY:
          return ResultType.ShearStressXY;

        case ScResultType.ShearStressXZ:
          return ResultType.ShearStressXZ;

        case ScResultType.ShearStressYZ:
          return ResultType.ShearStressYZ;

        case ScResultType.StrainEnergy:
          return ResultType.StrainEnergy;

        case ScResultType.StressIntensity:
          return ResultType.StressIntensity;

        case ScResultType.Temperature:
          return ResultType.Temperature;

        case ScResultType.Velocity:
          return ResultType.Velocity;

        case ScResultType.VonMisesStress:
          return ResultType.VonMisesStress;

        case ScResultType.VorticesLambda2:
          return ResultType.VorticesLambda2;

        // Undefined is listed explicitly so that it survives a round trip; without this case it
        // would drop to the default and come back as Deformation.
        case ScResultType.Undefined:
          return ResultType.Undefined;

        // This is reached by any internal member or cast number with no case above, and the caller
        // sees Deformation without being able to tell it from a real one.
        default:
          return ResultType.Deformation;
      }
    }

    /// <summary>
    /// This is the inverse of ToExternal for every listed member, so ToInternal(ToExternal(x))
    /// returns x for each of the 35 named internal values.
    /// </summary>
    public static ScResultType ToInternal(this ResultType resultType)
    {
      // The parameter is not nullable, so unlike ToExternal there is no null branch before the
      // switch.
      switch (resultType)
      {
        case ResultType.Deformation:
          return ScResultType.Deformation;

        case ResultType.Density:
          return ScResultType.Density;

        case ResultType.ElectricField:
          return ScResultType.ElectricField;

        // Reverses the single name change made in ToExternal.
        case ResultType.ElectricVoltage:
          return ScResultType.ElectricPotential;

        case ResultType.HeatFlux:
          return ScResultType.HeatFlux;

        case ResultType.LocalReactionForce:
          return ScResultType.LocalReactionForce;

        case ResultType.MagneticField:
          return ScResultType.MagneticField;

        case ResultType.Mass:
          return ScResultType.Mass;

        case ResultType.MaterialConductivity:
          return ScResultType.MaterialConductivity;

        case ResultType.MaterialPermitivity:
          return ScResultType.MaterialPermitivity;

        case ResultType.MaxDeformedShape:
          return ScResultType.MaxDeformedShape;

        case ResultType.MaximumPrincipalStress:
          return ScResultType.MaximumPrincipalStress;

        case ResultType.MiddlePrincipalStress:
          return ScResultType.MiddlePrincipalStress;

        case ResultType.MinimumPrincipalStress:
          return ScResultType.MinimumPrincipalStress;

        case ResultType.Node_TG_Comp:
          return ScResultType.Node_TG_Comp;

        case ResultType.Node_TG_Sum:
          return ScResultType.Node_TG_Sum;

        case ResultType.Node_TGX:
          return ScResultType.Node_TGX;

        case ResultType.Node_TGY:
          return ScResultType.Node_TGY;

        case ResultType.Node_TGZ:
          return ScResultType.Node_TGZ;

        case ResultType.NormalStressX:
          return ScResultType.NormalStressX;

        case ResultType.NormalStressY:
          return ScResultType.NormalStressY;

        case ResultType.NormalStressZ:
          return ScResultType.NormalStressZ;

        case ResultType.Pressure:
          return ScResultType.Pressure;

        case ResultType.ReactionResultant:
          return ScResultType.ReactionResultant;

        case ResultType.Residual:
          return ScResultType.Residual;

        case ResultType.ShearStressXY:
          return ScResultType.ShearStressXY;

        case ResultType.ShearStressXZ:
          return ScResultType.ShearStressXZ;

        case ResultType.ShearStressYZ:
          return ScResultType.ShearStressYZ;

        case ResultType.StrainEnergy:
          return ScResultType.StrainEnergy;

        case ResultType.StressIntensity:
          return ScResultType.StressIntensity;

        case ResultType.Temperature:
          return ScResultType.Temperature;

        case ResultType.Velocity:
          return ScResultType.Velocity;

        case ResultType.VonMisesStress:
          return ScResultType.VonMisesStress;

        case ResultType.VorticesLambda2:
          return ScResultType.VorticesLambda2;

        // Undefined goes back as Undefined, which keeps this pair symmetric with ToExternal.
        case ResultType.Undefined:
          return ScResultType.Undefined;

        // An unlisted public value is sent inward as Deformation, the same fallback ToExternal
        // uses, so both directions agree on the default.
        default:
          return ScResultType.Deformation;
      }
    }
  }
}
