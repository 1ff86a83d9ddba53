/*
 * Holds a fixed position-and-weight pair, and treats two of them as equal when the positions are
 * equal and the difference of their weights passes the Accuracy zero-length test.
 */
using System;

namespace OblaLio.Geometry
{
    public struct ControlPoint
    {
        private readonly Point3D position;
        private readonly double weight;

        public ControlPoint(Point3D position, double weight)
        {
            this.position = position;
            this.weight = weight;
        }

        public Point3D Position { get { return position; } }
        public double Weight { get { return weight; } }

        public static bool operator==(ControlPoint first, ControlPoint second)
        {
            if (first.Position != second.Position)
                return false;
            // Reached only when the positions match, so the weight difference alone decides the
            // result.
            return Accuracy.LengthIsZero(first.Weight - second.Weight);
        }
        public static bool operator !=(ControlPoint first, ControlPoint second)
        {
            return !(first == second);
        }
        public override int GetHashCode() { throw new InvalidOperationException(); }
        /// <summary>
        /// A null or non-ControlPoint argument gives false; otherwise the == operator decides.
        /// </summary>
        public override bool Equals(object obj) { return obj is ControlPoint && this == (ControlPoint)obj; }
    }
}
