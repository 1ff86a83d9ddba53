using OblaLio.Geometry;

namespace OblaLio.Api.V23.Geometry
{
    /// <summary>
    /// Creation runs through the remote-access layer as an immutable value that any thread may
    /// build.
    /// </summary>
    internal class PointCurveStatic : RemoteStatic
    {
        public PointCurve Create(Point position)
        {
            // Unwrap checks position under the name "position" before the point geometry is built.
            return RemoteObject.Result<PointCurve>(RemoteObject.Access.ImmutableValue, RemoteObject.UseThread.Any, (GetValue<PointCurve>)(() => PointCurve.Wrap((IPointCurve)new PointGeometryCurve(Point.Unwrap("position", position)))));
        }
    }
}
