// Stand-in for the electronics layout database library's PointData: a point of the layout plane, its coordinates
// kept as Values. A point whose Y is double.MaxValue is the height point of the arc that follows it, as the
// library's polygons store arcs.
using System;
using Melmedex.Prireza.Edb.Utility;

namespace Melmedex.Prireza.Edb.Geometry
{
    public class PointData
    {
        public PointData(Value x, Value y)
        {
            X = x;
            Y = y;
        }

        public Value X { get; set; }

        public Value Y { get; set; }

        public double Distance(PointData other)
        {
            double dx = X.ToDouble() - other.X.ToDouble();
            double dy = Y.ToDouble() - other.Y.ToDouble();
            return Math.Sqrt(dx * dx + dy * dy);
        }

        public bool IsEqual(PointData other, double tol)
        {
            return Distance(other) <= tol;
        }

        internal bool IsArcHeight()
        {
            return Y.ToDouble() == double.MaxValue;
        }
    }
}
