/*
 * Extension helpers on Direction that pick the downward sign, measure the angle between two
 * directions, and test whether two directions are antiparallel.
 */
using OblaLio.Api.V23.Geometry;
using System;

namespace OblaLio.Api.V23.Private.Extensions
{
    internal static class DirectionMethods
    {
        public static Direction GetDown(this Direction dir)
        { return dir.Z > 0 ? -dir : dir; }

        /// <summary>
        /// Clamping keeps rounding just past ±1 from making Math.Acos return NaN.
        /// </summary>
        public static double GetAngle(this Direction dir, Direction otherDir)
        { return Math.Acos(Math.Max(-1.0, Math.Min(1.0, Vector.Dot(dir.UnitVector, otherDir.UnitVector)))); }

        public static bool IsOppositeTo(this Direction dir, Direction otherDir)
        { return dir.IsParallel(otherDir) && Vector.Dot(dir.UnitVector, otherDir.UnitVector) < 0; }
    }
}
