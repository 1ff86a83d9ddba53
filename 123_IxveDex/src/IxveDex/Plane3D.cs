using System.Diagnostics;
using OblaLio.Geometry;

namespace DxWrapper
{
    /// <summary>
    /// Represents a plane in 3D.
    /// </summary>
    /// <remarks>
    /// The position of the plane is represented by the point Origin.
    /// The orientation of the plane is determined by DirZ, DirX, DirY.
    /// Since the direction are all orthogonal to each other, only two of them need actually be specified.
    /// The plane can then be used as a coordinate system for 2D coordinates in the plane(s).
    /// </remarks>
    public struct Plane3D
    {
        public readonly Point3D Origin;

        public readonly Direction DirX;

        public readonly Direction DirY;

        public readonly Direction DirZ;

        /// <summary>
        /// Creates a new plane.
        /// </summary>
        /// <param name="origin">Origin of the new plane.</param>
        /// <param name="dirZ">Normal of the new plane.</param>
        public Plane3D(Point3D origin, Direction dirZ)
        {
            Debug.Assert(!dirZ.IsZero);
            Origin = origin;
            // X is any perpendicular to the normal, so the in-plane axes for a given normal follow
            // ArbitraryPerpendicular.
            Direction direction = dirZ.ArbitraryPerpendicular;
            DirX = direction;
            // Z cross X gives Y, which keeps (X, Y, Z) right-handed.
            direction = Direction.Cross(dirZ, DirX);
            DirY = direction;
            DirZ = dirZ;
        }

        /// <summary>
        /// Creates a new plane.
        /// </summary>
        /// <param name="origin">Origin of the new plane.</param>
        /// <param name="dirX">X direction of the new plane.</param>
        /// <param name="dirY">Y direction of the new plane.</param>
        public Plane3D(Point3D origin, Direction dirX, Direction dirY)
        {
            Debug.Assert(!dirX.IsZero);
            Debug.Assert(!dirY.IsZero);
            Origin = origin;
            DirX = dirX;
            DirY = dirY;
            // The normal is X cross Y. The inputs are only checked for being non-zero, so
            // perpendicularity and unit length rest with the caller.
            Direction direction = Direction.Cross(dirX, dirY);
            DirZ = direction;
        }

        public bool TryGetPointInPlane(Line3D ray, out Point3D point)
        {
            // point holds the world origin when the method returns false.
            point = Point3D.Origin;
            double denominator = Vector.Dot(ray.Direction, DirZ);
            // A ray parallel to the plane gives a zero dot product with the normal; it is rejected
            // so that nothing is divided by it.
            if (Accuracy.LengthIsZero(denominator))
            {
                return false;
            }
            // The signed parameter along the ray. It may be negative, meaning the intersection
            // lies behind the ray origin, and it is still returned.
            double distFactor = Vector.Dot(Origin - ray.Origin, DirZ) / denominator;
            Point3D intersection = ray.Evaluate(distFactor);
            point = intersection;
            return true;
        }
    }
}
