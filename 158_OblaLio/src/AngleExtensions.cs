using OblaLio.Geometry;

namespace OblaLio
{
	/// <summary>
	/// The extension forms of AngleHelper's clamping, as callers write them on the value.
	/// </summary>
	public static class AngleExtensions
	{
		public static double ClampMin(this double parameter, double clamp)
		{
			return AngleHelper.ClampMin(parameter, clamp);
		}

		public static double ClampMax(this double parameter, double clamp)
		{
			return AngleHelper.ClampMax(parameter, clamp);
		}

		public static double ClampAround(this double angle, double clamp)
		{
			return AngleHelper.ClampAround(angle, clamp);
		}

		public static double ClampAround(this double parameter, double clamp, double span, double epsilon)
		{
			return AngleHelper.ClampAround(parameter, clamp, span, epsilon);
		}
	}
}
