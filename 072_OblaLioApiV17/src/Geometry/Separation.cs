using System;

namespace OblaLio.Api.V17.Geometry
{
    /// <summary>
    /// The closest points of two objects and the distance between them (as V19's).
    /// </summary>
    [Serializable]
    public struct Separation
    {
        private readonly Point pointA;
        private readonly Point pointB;
        private readonly double distance;

        public Separation(Point pointA, Point pointB, double distance)
        {
            Argument.LengthIsNotNegative("distance", distance);
            this.pointA = pointA;
            this.pointB = pointB;
            this.distance = distance;
        }

        public Point PointA
        {
            get { return this.pointA; }
        }

        public Point PointB
        {
            get { return this.pointB; }
        }

        public double Distance
        {
            get { return this.distance; }
        }
    }
}
