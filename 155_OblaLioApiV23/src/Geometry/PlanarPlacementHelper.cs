using System;
using OblaLio.Api.V23;
using OblaLio.Api.V23.Geometry;

namespace OblaLio.Api.V23.Geometry
{
    static class PlanarPlacementHelper
    {
        /// <summary>
        /// Rotates each point by the placement angle about the UV origin and then translates it by
        /// the location. Rotation comes first, so the shape turns about its own origin.
        /// </summary>
        public static PointUV[] ApplyPlacement(this PointUV[] points, IHasPlanarPlacement placement)
        {
            var angle = placement.Angle;
            var sin = Math.Sin(angle);
            var cos = Math.Cos(angle);
            var loc = placement.Location;
            var locU = loc.U;
            var locV = loc.V;
            return Array.ConvertAll(points, point => PointUV.Create(locU + cos * point.U - sin * point.V, locV + sin * point.U + cos * point.V));
        }

        /// <summary>
        /// Moves the frame origin to the location in the frame's own axes, then rotates that frame
        /// about its Z axis through the new origin.
        /// </summary>
        public static Frame ApplyPlacement(this Frame frame, IHasPlanarPlacement placement)
        {
            var loc = placement.Location;
            var frame1 = Frame.Create(frame.Origin + loc.U * frame.DirX + loc.V * frame.DirY, frame.DirX, frame.DirY);
            return Matrix.CreateRotation(frame1.AxisZ, placement.Angle) * frame1;
        }

        /// <summary>
        /// Reverses ApplyPlacement: it subtracts the location first and then rotates by the negated
        /// angle.
        /// </summary>
        public static PointUV RemovePlacement(this PointUV point, IHasPlanarPlacement placement)
        {
            var angle = -placement.Angle;
            var sin = Math.Sin(angle);
            var cos = Math.Cos(angle);
            var loc = placement.Location;
            var du = point.U - loc.U;
            var dv = point.V - loc.V;
            return PointUV.Create(cos * du - sin * dv, sin * du + cos * dv);
        }
    }
}
