using System;

namespace OblaLio.Api.V13.Geometry
{
    /// <summary>
    /// The entity that describes the separation metrics between two entities.
    /// </summary>
    [Serializable]
    public struct Separation
    {
        private readonly Point pointA;
        private readonly Point pointB;
        private readonly double distance;

        /// <summary>
        /// Two points and the distance between them, which is never negative.
        /// </summary>
        public Separation(Point pointA, Point pointB, double distance)
        {
            this.pointA = pointA;
            this.pointB = pointB;
            this.distance = distance;
        }

        /// <summary>
        /// The point on the first geometry.
        /// </summary>
        public Point PointA { get { return pointA; } }

        /// <summary>
        /// The point on the second geometry.
        /// </summary>
        public Point PointB { get { return pointB; } }

        /// <summary>
        /// The distance between <see cref="PointA"/> and <see cref="PointB"/>.
        /// </summary>
        public double Distance { get { return distance; } }
    }
}
