using System;
using OblaLio.Geometry;

namespace OblaLio.Api.V23.Geometry
{
    /// <summary>
    /// The entity that describes the separation metrics between two entities.
    /// </summary>
    [Serializable]
    public struct Separation
    {
        /// <summary>
        /// Holds two points and a distance that is kept non-negative.
        /// </summary>
        private readonly Point pointA;
        private readonly Point pointB;
        private readonly double distance;

        /// <summary>
        /// The constructor for the Separation class through the input of two points.
        /// </summary>
        /// <param name="pointA">One of the two points used for the separation calculation.</param>
        /// <param name="pointB">One of the two points used for the separation calculation.</param>
        public Separation(Point pointA, Point pointB) : this(pointA, pointB, (pointB - pointA).Magnitude)
        {
            this.pointA = pointA;
            this.pointB = pointB;
        }

        /// <summary>
        /// The constructor for the Separation class through the input of two points and the distance between them.
        /// </summary>
        /// <param name="pointA">One of the two points used for the separation calculation.</param>
        /// <param name="pointB">One of the two points used for the separation calculation.</param>
        /// <param name="distance">The distance between both points.</param>
        public Separation(Point pointA, Point pointB, double distance)
        {
            // A negative distance is rejected. The value is not checked against the points, so
            // callers may pass a precomputed distance.
            Argument.LengthIsNotNegative("distance", distance);
            this.pointA = pointA;
            this.pointB = pointB;
            this.distance = distance;
        }

        /// <summary>
        /// Returns the point coordinate for the first point used for the closest separation calculation.
        /// </summary>
        public Point PointA
        {
            get
            {
                return this.pointA;
            }
        }

        /// <summary>
        /// Returns the point coordinate for the second point used for the closest separation calculation.
        /// </summary>
        public Point PointB
        {
            get
            {
                return this.pointB;
            }
        }

        /// <summary>
        /// Returns the real, positive, scalar distance between point <see cref="P:OblaLio.Api.V23.Geometry.Separation.PointA" /> and <see cref="P:OblaLio.Api.V23.Geometry.Separation.PointB" />.
        /// </summary>
        public double Distance
        {
            get
            {
                return this.distance;
            }
        }
    }
}
