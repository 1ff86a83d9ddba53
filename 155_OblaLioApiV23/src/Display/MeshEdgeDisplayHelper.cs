using OblaLio.Display;

namespace OblaLio.Api.V23.Display
{
  /// <summary>
  /// Maps the public edge-display enum onto the internal enum case by case, so the values need not
  /// match numerically.
  /// </summary>
  internal static class MeshEdgeDisplayHelper
  {
    public static OblaLio.Display.MeshEdgeDisplay ToInternal(this MeshEdgeDisplay edgeDisplay)
    {
      switch (edgeDisplay)
      {
        case MeshEdgeDisplay.Polygons:
          return OblaLio.Display.MeshEdgeDisplay.Polygons;
        case MeshEdgeDisplay.MeshJunctions:
          return OblaLio.Display.MeshEdgeDisplay.MeshJunctions;
        case MeshEdgeDisplay.MeshJunctionsUnlessSmooth:
          return OblaLio.Display.MeshEdgeDisplay.MeshJunctionsUnlessSmooth;
        case MeshEdgeDisplay.ExteriorBoundary:
          return OblaLio.Display.MeshEdgeDisplay.ExteriorBoundary;
        // Any unlisted value, including None or an out-of-range cast, becomes None instead of
        // throwing.
        default:
          return OblaLio.Display.MeshEdgeDisplay.None;
      }
    }
  }
}
