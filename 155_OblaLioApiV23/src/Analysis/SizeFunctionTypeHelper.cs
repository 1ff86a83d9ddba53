namespace OblaLio.Api.V23.Analysis
{
  internal static class SizeFunctionTypeHelper
  {
    public static SizeFunction? ToExternal(this SizeFunctionType? sizeFunction)
    {
      // A null input, or a value with no case below, maps to null. The result stays nullable,
      // unlike the other helpers, which fall back to a default member.
      if (sizeFunction.HasValue)
      {
        switch (sizeFunction)
        {
          case SizeFunctionType.Curvature:
            return SizeFunction.Curvature;
          case SizeFunctionType.Proximity:
            return SizeFunction.Proximity;
          case SizeFunctionType.CurvatureAndProximity:
            return SizeFunction.CurvatureAndProximity;
          case SizeFunctionType.Fixed:
            return SizeFunction.Fixed;
          default:
            break;
        }
      }

      return null;
    }
    /// <summary>
    /// The mirror of ToExternal. The four members map one to one, and an unmatched or null value
    /// gives null.
    /// </summary>
    public static SizeFunctionType? ToInternal(this SizeFunction? sizeFunction)
    {
      if (sizeFunction.HasValue)
      {
        switch (sizeFunction)
        {
          case SizeFunction.Curvature:
            return SizeFunctionType.Curvature;
          case SizeFunction.Proximity:
            return SizeFunctionType.Proximity;
          case SizeFunction.CurvatureAndProximity:
            return SizeFunctionType.CurvatureAndProximity;
          case SizeFunction.Fixed:
            return SizeFunctionType.Fixed;
          default:
            break;
        }
      }

      return null;
    }
  }
}
