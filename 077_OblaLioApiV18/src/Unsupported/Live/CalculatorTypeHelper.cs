/*
 * Maps between the public CalculatorType and the internal QuickCalcType, value by value, across
 * the same fifteen calculator kinds in both directions. Any of those fifteen survives a round trip
 * unchanged. Values outside them, and a null internal value, collapse to ForceX, so the mapping
 * never throws.
 */
using OblaLio.SpecialResultsFoundation.Commands.Calculators;

namespace OblaLio.Api.V18.Unsupported.Live
{
  internal static class CalculatorTypeHelper
  {
    /// <summary>
    /// A null internal type and any value outside the fifteen mapped ones both report as ForceX. A
    /// ForceX result from here therefore does not prove that the subject really is ForceX; a caller
    /// that must tell them apart has to check for null before calling.
    /// </summary>
    public static CalculatorType ToExternal(this QuickCalcType? internalQuickCalcType)
    {
      if (internalQuickCalcType == null)
        return CalculatorType.ForceX;
      switch (internalQuickCalcType)
      {
        case QuickCalcType.ForceX:
          return CalculatorType.ForceX;
        case QuickCalcType.ForceY:
          return CalculatorType.ForceY;
        case QuickCalcType.ForceZ:
          return CalculatorType.ForceZ;
        case QuickCalcType.MaxVelocity:
          return CalculatorType.MaxVelocity;
        case QuickCalcType.MaxPressure:
          return CalculatorType.MaxPressure;
        case QuickCalcType.MinPressure:
          return CalculatorType.MinPressure;
        case QuickCalcType.MaxFluidTemperature:
          return CalculatorType.MaxFluidTemperature;
        case QuickCalcType.MinFluidTemperature:
          return CalculatorType.MinFluidTemperature;
        case QuickCalcType.MeanTemperature:
          return CalculatorType.MeanTemperature;
        case QuickCalcType.MaxTemperature:
          return CalculatorType.MaxTemperature;
        case QuickCalcType.MinTemperature:
          return CalculatorType.MinTemperature;
        case QuickCalcType.HeatTransferOnFace:
          return CalculatorType.HeatTransferOnFace;
        case QuickCalcType.MaxStress:
          return CalculatorType.MaxStress;
        case QuickCalcType.MaxDeformation:
          return CalculatorType.MaxDeformation;
        case QuickCalcType.TotalVolume:
          return CalculatorType.TotalVolume;
        default:
          return CalculatorType.ForceX;
      }
    }

    /// <summary>
    /// An unmapped public value, such as an arbitrary integer cast to CalculatorType, becomes
    /// ForceX instead of throwing. CalculatorStatic therefore always receives one of the fifteen
    /// quick types, and the quick calculator it builds is a ForceX one.
    /// </summary>
    public static QuickCalcType ToInternal(this CalculatorType calculatorType)
    {
      switch (calculatorType)
      {
        case CalculatorType.ForceX:
          return QuickCalcType.ForceX;
        case CalculatorType.ForceY:
          return QuickCalcType.ForceY;
        case CalculatorType.ForceZ:
          return QuickCalcType.ForceZ;
        case CalculatorType.MaxVelocity:
          return QuickCalcType.MaxVelocity;
        case CalculatorType.MaxPressure:
          return QuickCalcType.MaxPressure;
        case CalculatorType.MinPressure:
          return QuickCalcType.MinPressure;
        case CalculatorType.MaxFluidTemperature:
          return QuickCalcType.MaxFluidTemperature;
        case CalculatorType.MinFluidTemperature:
          return QuickCalcType.MinFluidTemperature;
        case CalculatorType.MeanTemperature:
          return QuickCalcType.MeanTemperature;
        case CalculatorType.MaxTemperature:
          return QuickCalcType.MaxTemperature;
        case CalculatorType.MinTemperature:
          return QuickCalcType.MinTemperature;
        case CalculatorType.HeatTransferOnFace:
          return QuickCalcType.HeatTransferOnFace;
        case CalculatorType.MaxStress:
          return QuickCalcType.MaxStress;
        case CalculatorType.MaxDeformation:
          return QuickCalcType.MaxDeformation;
        case CalculatorType.TotalVolume:
          return QuickCalcType.TotalVolume;
        default:
          return QuickCalcType.ForceX;
      }
    }
  }
}
