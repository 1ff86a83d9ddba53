/*
 * Small planar helpers for UV vectors, directions and boxes, which work by embedding UV values in
 * the XY plane.
 */
using OblaLio.Api.V19.Geometry;

namespace OblaLio.Api.V19.Unsupported.RuledCutting
{
    internal static class UVMethods
    {
        public static bool IsCoincident(this VectorUV self, VectorUV other)
        {
            var line = Line.Create(Point.Origin, Direction.Create(self.U, self.V, 0));
            var otherLine = Line.Create(Point.Origin, Direction.Create(other.U, other.V, 0));
            return line.IsCoincident(otherLine);
        }

        public static DirectionUV Tangent(this DirectionUV self)
        {
            var vd = Vector.Create(self.U, self.V, 0);
            var vup = Vector.Create(0, 0, 1);
            // Crossing with +Z gives (V, −U), a clockwise quarter turn, so (1, 0) becomes (0, −1).
            var vright = Vector.Cross(vd, vup);
            return DirectionUV.Create(vright.X, vright.Y);
        }

        public static BoxUV Inflate(this BoxUV box, double deltaU, double deltaV)
        {
            // Each delta widens both ends, so the range grows by twice the delta, and negative
            // deltas shrink the box.
            return BoxUV.Create(Interval.Create(box.RangeU.Start - deltaU, box.RangeU.End + deltaU),
                Interval.Create(box.RangeV.Start - deltaV, box.RangeV.End + deltaV));
        }
    }
}
