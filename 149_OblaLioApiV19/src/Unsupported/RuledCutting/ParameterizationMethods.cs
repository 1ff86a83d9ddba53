/*
 * Returns a periodic parameterization's bounds end minus start, so bounds 1 to 4 give 3; any other
 * form gives 0.
 */
using OblaLio.Api.V19.Geometry;

namespace OblaLio.Api.V19.Unsupported.RuledCutting
{
	internal static class ParameterizationMethods
	{
		public static double GetPeriod(this Parameterization pan)
		{
			if (pan.Form != ParamForm.Periodic)
				return 0;
			Bounds<double?> bounds = pan.Bounds;
			return bounds.End.Value - bounds.Start.Value;
		}
	}
}
