/*
 * Maps between the internal SketchCurveGroupType and the public DesignCurveGroupType for the
 * General, Rectangle and Polyline kinds. Neither direction throws: an unlisted internal value
 * reads as General, and an unlisted public value becomes default(SketchCurveGroupType), the enum's
 * zero value.
 */
#pragma warning disable 1591 // do not require xml doc comments
namespace OblaLio.Api.V18
{
  using Sketch;

  internal static class DesignCurveGroupOriginHelper
  {
    public static DesignCurveGroupType ToExternal(this SketchCurveGroupType type)
    {
      switch (type)
      {
        case SketchCurveGroupType.General:
          return DesignCurveGroupType.General;
        case SketchCurveGroupType.Rectangle:
          return DesignCurveGroupType.Rectangle;
        case SketchCurveGroupType.Polyline:
          return DesignCurveGroupType.Polyline;
      }
      // Falling back to General keeps property reads working for any internal group kind that has
      // no public counterpart.
      return DesignCurveGroupType.General;
    }

    public static SketchCurveGroupType ToInternal(this DesignCurveGroupType type)
    {
      switch (type)
      {
        case DesignCurveGroupType.General:
          return SketchCurveGroupType.General;
        case DesignCurveGroupType.Rectangle:
          return SketchCurveGroupType.Rectangle;
        case DesignCurveGroupType.Polyline:
          return SketchCurveGroupType.Polyline;
      }
      return default(SketchCurveGroupType);
    }
  }
}
