/*
 * Extensions on directions: flip to non-positive Z, the angle between two, and a test for opposite
 * directions.
 */
using System;
using OblaLio.Api.V19.Geometry;

namespace OblaLio.Api.V19.Unsupported.RuledCutting
{
	internal static class DirectionMethods
	{
		public static Direction GetDown(this Direction dir)
		{
			return dir.Z > 0 ? -dir : dir;
		}

		public static double GetAngle(this Direction dir, Direction otherDir)
		{
			// Clamping stops a rounded dot product just beyond ±1 from making Acos return NaN.
			return Math.Acos(Math.Max(-1.0, Math.Min(1.0, Vector.Dot(dir.UnitVector, otherDir.UnitVector))));
		}

		public static bool IsOppositeTo(this Direction dir, Direction otherDir)
		{
			return dir.IsParallel(otherDir) && Vector.Dot(dir.UnitVector, otherDir.UnitVector) < 0;
		}
	}
}
