namespace OblaLio.Api.V19.Unsupported.Live
{
  using OblaLio;
  using OblaLio.Collections;
  using OblaLio.UserInterface;
  using OblaLio.SpecialResultsFoundation.Commands;

  /// <summary>
  /// Converts result types between the internal ScResultType and the public ResultType. Most
  /// members share a name, but several are renamed, so a member added to either enum needs a case
  /// in both methods below.
  /// </summary>
  internal static class ResultTypeHelper
  {
    /// <summary>
    /// A null input and any value without a case both come back as Deformation, so a caller cannot
    /// tell a missing internal result type from a real deformation result.
    /// </summary>
    public static ResultType ToExternal(this ScResultType? internalResultType)
    {
      if (!internalResultType.HasValue)
      {
        return ResultType.Deformation;
      }

      switch (internalResultType.Value)
      {
        case ScResultType.Deformation:
          return ResultType.Deformation;

        case ScResultType.Density:
          return ResultType.Density;

        case ScResultType.ElectricField:
          return ResultType.ElectricField;

        case ScResultType.ElectricVoltage:
          return ResultType.ElectricVoltage;

        case ScResultType.HeatFlux:
          return ResultType.HeatFlux;

        // The public name reverses the word order of the internal one.
        case ScResultType.LocalForceReaction:
          return ResultType.LocalReactionForce;

        case ScResultType.MagneticField:
          return ResultType.MagneticField;

        case ScResultType.Mass:
          return ResultType.Mass;

        case ScResultType.MaterialConductivity:
          return ResultType.MaterialConductivity;

        // The public member is spelled MaterialPermitivity and the internal one
        // MaterialPermittivity. Renaming either one would break the mapping in both directions.
        case ScResultType.MaterialPermittivity:
          return ResultType.MaterialPermitivity;

        case ScResultType.MaxDeformedShape:
          return ResultType.MaxDeformedShape;

        // Principal1, Principal2 and Principal3 map to the maximum, middle and minimum principal
        // stresses, in that order.
        case ScResultType.Principal1:
          return ResultType.MaximumPrincipalStress;

        case ScResultType.Principal2:
          return ResultType.MiddlePrincipalStress;

        case ScResultType.Principal3:
          return ResultType.MinimumPrincipalStress;

        // The nodal thermal gradient members are shortened to Node_TG names on the public side.
        case ScResultType.NodalThermalGradient_Comp:
          return ResultType.Node_TG_Comp;

        case ScResultType.NodalThermalGradient_Sum:
          return ResultType.Node_TG_Sum;

        case ScResultType.NodalThermalGradient_X:
          return ResultType.Node_TGX;

        case ScResultType.NodalThermalGradient_Y:
          return ResultType.Node_TGY;

        case ScResultType.NodalThermalGradient_Z:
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

        // Vorticity is exposed publicly as VorticesLambda2.
        case ScResultType.Vorticity:
          return ResultType.VorticesLambda2;

        // Undefined is mapped on its own so that it is not folded into the Deformation fallback.
        case ScResultType.Undefined:
          return ResultType.Undefined;

        default:
          return ResultType.Deformation;
      }
    }

    /// <summary>
    /// This is the inverse of ToExternal. For every case listed here, converting a value out and
    /// back returns the same value. Public values without a case become Deformation.
    /// </summary>
    public static ScResultType ToInternal(this ResultType resultType)
    {
      switch (resultType)
      {
        case ResultType.Deformation:
          return ScResultType.Deformation;

        case ResultType.Density:
          return ScResultType.Density;

        case ResultType.ElectricField:
          return ScResultType.ElectricField;

        case ResultType.ElectricVoltage:
          return ScResultType.ElectricVoltage;

        case ResultType.HeatFlux:
          return ScResultType.HeatFlux;

        case ResultType.LocalReactionForce:
          return ScResultType.LocalForceReaction;

        case ResultType.MagneticField:
          return ScResultType.MagneticField;

        case ResultType.Mass:
          return ScResultType.Mass;

        case ResultType.MaterialConductivity:
          return ScResultType.MaterialConductivity;

        case ResultType.MaterialPermitivity:
          return ScResultType.MaterialPermittivity;

        case ResultType.MaxDeformedShape:
          return ScResultType.MaxDeformedShape;

        case ResultType.MaximumPrincipalStress:
          return ScResultType.Principal1;

        case ResultType.MiddlePrincipalStress:
          return ScResultType.Principal2;

        case ResultType.MinimumPrincipalStress:
          return ScResultType.Principal3;

        case ResultType.Node_TG_Comp:
          return ScResultType.NodalThermalGradient_Comp;

        case ResultType.Node_TG_Sum:
          return ScResultType.NodalThermalGradient_Sum;

        case ResultType.Node_TGX:
          return ScResultType.NodalThermalGradient_X;

        case ResultType.Node_TGY:
          return ScResultType.NodalThermalGradient_Y;

        case ResultType.Node_TGZ:
          return ScResultType.NodalThermalGradient_Z;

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
          return ScResultType.Vorticity;

        case ResultType.Undefined:
          return ScResultType.Undefined;

        default:
          return ScResultType.Deformation;
      }
    }
  }
}
