/*
 * Holds a snap request for a sketch curve: the endpoint evaluation, its parent curve, and an
 * optional other endpoint.
 */
using OblaLio.Geometry;
using OblaLio.Sketch;

namespace OblaLio.Commands
{
    public struct SketchCurveSnapRequestData
    {
        public SketchCurveSnapRequestData(ITrimmedCurveEvaluation endPoint, ISketchCurve parent, Point3D? otherEndPoint)
        {
            EndPoint = endPoint;
            Parent = parent;
            OtherEndpoint = otherEndPoint;
        }

        public ITrimmedCurveEvaluation EndPoint;
        public ISketchCurve Parent;
        /// <summary>
        /// Nullable, so a request may leave the other endpoint unset.
        /// </summary>
        public Point3D? OtherEndpoint;
    }
}
