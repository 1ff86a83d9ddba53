/*
 * Converts the public calculator parameter enums to and from the internal enums used when building
 * calculations, with one static class per parameter. Each conversion is a switch over matching
 * names. ToExternal helpers take a nullable internal value and map null and unmapped values to a
 * fixed default, and ToInternal helpers map unmapped public values to a default too. The direction
 * helper differs: it turns a direction type into a unit vector and has no reverse.
 */
using System.Numerics;
using OblaLio.SpecialResultsFoundation.Commands;
using OblaLio.SpecialResultsFoundation.Commands.Calculators;

namespace OblaLio.Api.V18.Unsupported.Live
{
  internal static class CalculationIntegrantTypeHelper
  {
    /// <summary>
    /// The four named integrant types map one to one; null or unmapped values read as f.
    /// </summary>
    public static IntegrantType ToExternal(this ScIntegrantType? internalIntegrantType)
    {
      if (internalIntegrantType == null)
        return IntegrantType.f;
      switch (internalIntegrantType)
      {
        case ScIntegrantType.f:
          return IntegrantType.f;
        case ScIntegrantType.fD:
          return IntegrantType.fD;
        case ScIntegrantType.fN:
          return IntegrantType.fN;
        case ScIntegrantType.fND:
          return IntegrantType.fND;
        default:
          return IntegrantType.f;
      }
    }
    /// <summary>
    /// Unmapped public integrant types also become f, the same default as ToExternal, so f
    /// round-trips both ways.
    /// </summary>
    public static ScIntegrantType ToInternal(this IntegrantType integrantType)
    {
      switch (integrantType)
      {
        case IntegrantType.f:
          return ScIntegrantType.f;
        case IntegrantType.fD:
          return ScIntegrantType.fD;
        case IntegrantType.fN:
          return ScIntegrantType.fN;
        case IntegrantType.fND:
          return ScIntegrantType.fND;
        default:
          return ScIntegrantType.f;
      }
    }
  }
  internal static class CalculationDirectionTypeHelper
  {
    /// <summary>
    /// Not an extension method, so callers name the class. Arbitrary shares UnitX with XAxis, and
    /// CalculatorStatic replaces it when a direction is supplied. Any unlisted value yields
    /// Vector3.Zero.
    /// </summary>
    public static Vector3 ToInternal(DirectionType directionType)
    {
      switch (directionType)
      {
        case DirectionType.Arbitrary:
        case DirectionType.XAxis:
          return Vector3.UnitX;
        case DirectionType.YAxis:
          return Vector3.UnitY;
        case DirectionType.ZAxis:
          return Vector3.UnitZ;
        default:
          return Vector3.Zero;
      }
    }
  }
  internal static class CalculationDiscreteOperatorTypeHelper
  {
    /// <summary>
    /// Six operators map one to one; null or unmapped internal values read as Curl.
    /// </summary>
    public static DiscreteOperatorType ToExternal(this ScDiscreteOperatorType? internalDiscreteOperatorType)
    {
      if (internalDiscreteOperatorType == null)
        return DiscreteOperatorType.Curl;
      switch (internalDiscreteOperatorType)
      {
        case ScDiscreteOperatorType.Curl:
          return DiscreteOperatorType.Curl;
        case ScDiscreteOperatorType.Divergence:
          return DiscreteOperatorType.Divergence;
        case ScDiscreteOperatorType.Gradient:
          return DiscreteOperatorType.Gradient;
        case ScDiscreteOperatorType.Laplacian:
          return DiscreteOperatorType.Laplacian;
        case ScDiscreteOperatorType.Unity:
          return DiscreteOperatorType.Unity;
        case ScDiscreteOperatorType.Value:
          return DiscreteOperatorType.Value;
        default:
          return DiscreteOperatorType.Curl;
      }
    }
    /// <summary>
    /// Unmapped public operators become Value, not Curl, so the two directions use different
    /// defaults: an unknown internal value reads as Curl, while an unknown public value is written
    /// as Value.
    /// </summary>
    public static ScDiscreteOperatorType ToInternal(this DiscreteOperatorType discreteOperatorType)
    {
      switch (discreteOperatorType)
      {
        case DiscreteOperatorType.Curl:
          return ScDiscreteOperatorType.Curl;
        case DiscreteOperatorType.Divergence:
          return ScDiscreteOperatorType.Divergence;
        case DiscreteOperatorType.Gradient:
          return ScDiscreteOperatorType.Gradient;
        case DiscreteOperatorType.Laplacian:
          return ScDiscreteOperatorType.Laplacian;
        case DiscreteOperatorType.Unity:
          return ScDiscreteOperatorType.Unity;
        case DiscreteOperatorType.Value:
          return ScDiscreteOperatorType.Value;
        default:
          return ScDiscreteOperatorType.Value;
      }
    }
  }
  internal static class CalculationStatisticalOperatorTypeHelper
  {
    /// <summary>
    /// Seven operators map one to one; null or unmapped internal values read as Histogram.
    /// </summary>
    public static StatisticalOperatorType ToExternal(this ScStatisticalOperatorType? internalStatisticalOperatorType)
    {
      if (internalStatisticalOperatorType == null)
        return StatisticalOperatorType.Histogram;
      switch (internalStatisticalOperatorType)
      {
        case ScStatisticalOperatorType.Histogram:
          return StatisticalOperatorType.Histogram;
        case ScStatisticalOperatorType.Integral:
          return StatisticalOperatorType.Integral;
        case ScStatisticalOperatorType.Max:
          return StatisticalOperatorType.Max;
        case ScStatisticalOperatorType.Mean:
          return StatisticalOperatorType.Mean;
        case ScStatisticalOperatorType.Min:
          return StatisticalOperatorType.Min;
        case ScStatisticalOperatorType.None:
          return StatisticalOperatorType.None;
        case ScStatisticalOperatorType.Std:
          return StatisticalOperatorType.Std;
        default:
          return StatisticalOperatorType.Histogram;
      }
    }
    /// <summary>
    /// Unmapped public operators become Min, whereas the reverse default is Histogram.
    /// </summary>
    public static ScStatisticalOperatorType ToInternal(this StatisticalOperatorType statisticalOperatorType)
    {
      switch (statisticalOperatorType)
      {
        case StatisticalOperatorType.Histogram:
          return ScStatisticalOperatorType.Histogram;
        case StatisticalOperatorType.Integral:
          return ScStatisticalOperatorType.Integral;
        case StatisticalOperatorType.Max:
          return ScStatisticalOperatorType.Max;
        case StatisticalOperatorType.Mean:
          return ScStatisticalOperatorType.Mean;
        case StatisticalOperatorType.Min:
          return ScStatisticalOperatorType.Min;
        case StatisticalOperatorType.None:
          return ScStatisticalOperatorType.None;
        case StatisticalOperatorType.Std:
          return ScStatisticalOperatorType.Std;
        default:
          return ScStatisticalOperatorType.Min;
      }
    }
  }
  internal static class CalculationDomainTypeHelper
  {
    /// <summary>
    /// Seven domain types map one to one, including Undefined; null or unmapped values still read
    /// as Point, not Undefined.
    /// </summary>
    public static CalculatorDomainType ToExternal(this CalculationDomainType? internaCalculationDomainType)
    {
      if (internaCalculationDomainType == null)
        return CalculatorDomainType.Point;
      switch (internaCalculationDomainType)
      {
        case CalculationDomainType.Point:
          return CalculatorDomainType.Point;
        case CalculationDomainType.Surface:
          return CalculatorDomainType.Surface;
        case CalculationDomainType.FacesOfBody:
          return CalculatorDomainType.FacesOfBody;
        case CalculationDomainType.Plane:
          return CalculatorDomainType.Plane;
        case CalculationDomainType.Volume:
          return CalculatorDomainType.Volume;
        case CalculationDomainType.Region:
          return CalculatorDomainType.Region;
        case CalculationDomainType.Undefined:
          return CalculatorDomainType.Undefined;
        default:
          return CalculatorDomainType.Point;
      }
    }
    /// <summary>
    /// Unmapped public domain types also become Point.
    /// </summary>
    public static CalculationDomainType ToInternal(this CalculatorDomainType calculatorDomainType)
    {
      switch (calculatorDomainType)
      {
        case CalculatorDomainType.Point:
          return CalculationDomainType.Point;
        case CalculatorDomainType.Surface:
          return CalculationDomainType.Surface;
        case CalculatorDomainType.FacesOfBody:
          return CalculationDomainType.FacesOfBody;
        case CalculatorDomainType.Plane:
          return CalculationDomainType.Plane;
        case CalculatorDomainType.Volume:
          return CalculationDomainType.Volume;
        case CalculatorDomainType.Region:
          return CalculationDomainType.Region;
        case CalculatorDomainType.Undefined:
          return CalculationDomainType.Undefined;
        default:
          return CalculationDomainType.Point;
      }
    }
  }
  internal static class CalculationDisplayTypeHelper
  {
    /// <summary>
    /// global:: selects the ApolloAdapter enum, because the unqualified CalculatorDisplayType here
    /// names the public one. Null or unmapped values read as Chart.
    /// </summary>
    public static CalculatorDisplayType ToExternal(this global::ApolloAdapter.CalculatorDisplayType? internaCalculationDisplayType)
    {
      if (internaCalculationDisplayType == null)
        return CalculatorDisplayType.Chart;
      switch (internaCalculationDisplayType)
      {
        case global::ApolloAdapter.CalculatorDisplayType.Chart:
          return CalculatorDisplayType.Chart;
        case global::ApolloAdapter.CalculatorDisplayType.Probe:
          return CalculatorDisplayType.Probe;
        default:
          return CalculatorDisplayType.Chart;
      }
    }
    /// <summary>
    /// Only Chart and Probe map; anything else becomes Chart.
    /// </summary>
    public static global::ApolloAdapter.CalculatorDisplayType ToInternal(this CalculatorDisplayType calculatorDisplayType)
    {
      switch (calculatorDisplayType)
      {
        case CalculatorDisplayType.Chart:
          return global::ApolloAdapter.CalculatorDisplayType.Chart;
        case CalculatorDisplayType.Probe:
          return global::ApolloAdapter.CalculatorDisplayType.Probe;
        default:
          return global::ApolloAdapter.CalculatorDisplayType.Chart;
      }
    }
  }
}
