using System.Collections.Generic;
using System.Linq;
using System.Runtime.ExceptionServices;

using OblaLio.Api.V19;
using OblaLio.Api.V19.Geometry;
using OblaLio.Api.V19.Modeler;

namespace OblaLio.Api.V19.Unsupported
{
  using OblaLio.Api.V19.Modeler;

  /// <summary>
  /// Utility class used for unsupported body methods
  /// </summary>
  public class BodyMethods
  {
    /// <summary>
    /// The factory is made on first use and kept for the life of the process.
    /// </summary>
    private static UnsupportedBodyMethodsStatic factory;

    /// <summary>
    /// Static instance of BodyMethods class
    /// </summary>
    private static UnsupportedBodyMethodsStatic Static
    {
      get
      {
        return factory ?? (factory = SingleCall.Create<UnsupportedBodyMethodsStatic>());
      }
    }

    /// <summary>
    /// Project an edge on the body and return projected edge. If there are intersections between edge and
    /// body face(s) returned curves will be split.
    /// </summary>
    /// <param name="targetFaces">
    /// Faces to project curves to
    /// </param>
    /// <param name="trimmedCurves">
    /// Curves to project. Do not have to be on the same plane
    /// </param>
    /// <param name="dir">
    /// Direction in which to project
    /// </param>
    /// <param name="distance">
    /// Distance for projection (used only for timebox)
    /// </param>
    /// <param name="plane">
    /// If we now the plane for projection pass it here if not trimmedCurves have to be on the same plane
    /// </param>
    /// <returns>
    /// Sequence of trimmed curves(projected edges)
    /// </returns>
    public static ICollection<ITrimmedCurve> ProjectPlanarLines(ICollection<Face> targetFaces,
      ICollection<ITrimmedCurve> trimmedCurves,
      Direction dir, double distance, Plane plane = null)
    {
      // Plane may be null; then the curves themselves must form a planar set, or an
      // ArgumentException is thrown.
      return Static.ProjectPlanarLines(targetFaces, trimmedCurves, dir, distance, plane);
    }
    
    /// <summary>
    /// Creates a solid body from facets
    /// </summary>
    public static ICollection<Body> CreateFromFacets(IList<Point> vertices)
    {
      // The vertices are passed in order to the modeler, which may return several bodies.
      return Static.CreateFromFacets(vertices);
    }
  }
}
