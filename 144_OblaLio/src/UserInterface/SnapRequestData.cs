/*
 * Carries a snap request's end point and, when there is one, the opposite end point; OtherEndpoint
 * is null otherwise.
 */
using OblaLio.Geometry;

namespace OblaLio.UserInterface
{
    public struct SnapRequestData
    {
        public Point3D EndPoint;
        public Point3D? OtherEndpoint;

        public SnapRequestData(Point3D endPoint, Point3D? otherEndPoint)
        {
            EndPoint = endPoint;
            OtherEndpoint = otherEndPoint;
        }
    }
}
