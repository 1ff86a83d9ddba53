using OblaLio.Geometry;

namespace OblaLio.Modeler
{
  /// <summary>
  /// results provided for each curve of intersetion between two bodies or a body and a plane
  /// </summary>
  public interface IBodyIntersectionResult
  {
    /// <summary>
    /// The intersection curve
    /// </summary>
    ITrimmedCurve Intersection { get; }

    /// <summary>
    /// The face or edge on the tool body that produced this intersection
    /// </summary>
    ITopology ToolContributor { get; }

    /// <summary>
    /// The face or edge on the target body that produced this intersection
    /// </summary>
    ITopology TargetContributor { get; }
  }
}
