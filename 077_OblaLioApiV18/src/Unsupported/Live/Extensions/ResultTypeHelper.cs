namespace OblaLio.Api.V18.Unsupported.Live.Extensions
{
  using ScResultType = OblaLio.SpecialResultsFoundation.Commands.ScResultType;

  /// <summary>
  /// Converts the public result type to the internal ScResultType (as V19's): most members share
  /// a name, several are renamed.
  /// </summary>
  internal static class ResultTypeHelper
  {
    /// <summary>
    /// Public values without a case become Deformation.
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

        case ResultType.Undefined:
          return ScResultType.Undefined;

        default:
          return ScResultType.Deformation;
      }
    }
  }
}
