/*
 * Describes an evaluated terminal leader point tied to a settable derived point reference.
 * Location, direction and trimming boundary are each obtained through try methods. Each method
 * reports success, and its out values should be used only when it returns true.
 */
namespace OblaLio.Annotations
{
  using System.Collections.Generic;
  using OblaLio;
  using OblaLio.Geometry;

  public interface IExternalTerminalLeaderPoint : ITerminalLeaderPoint, IAnnotationLeaderPoint, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasMoniker<IAnnotationLeaderPoint>, IValidEvaluation, IHasMoniker<ITerminalLeaderPoint>, IHasMoniker<IExternalTerminalLeaderPoint>
  {
    IMoniker<IExternalTerminalLeaderPoint> Moniker { get; }

    IMoniker<IExternalTerminalLeaderPoint> GetTargetMoniker(IEvalContext sourceContext);

    IExternalTerminalLeaderPointDef Definition { get; }

    bool TryUpdateLocation(out Point3D point);

    bool TryUpdateDirection(out Direction direction);

    IDerivedPointGeometry PointReference { get; set; }

    /// <summary>
    /// On success, this yields both the boundary curves and the plane they lie in.
    /// </summary>
    bool TryGetTrimmingBoundary(out IList<ITrimmedCurve> curves, out IPlane plane);
  }
}
