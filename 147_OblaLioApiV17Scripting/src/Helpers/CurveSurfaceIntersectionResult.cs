using System.Collections.Generic;
using OblaLio.Api.V17.Geometry;

namespace OblaLio.Api.V17.Scripting.Helpers
{
	/// <summary>
	/// Outcome of a curve–surface intersection (as V23's); IntersectionData stays null when only a
	/// type was supplied.
	/// </summary>
	public class CurveSurfaceIntersectionResult
	{
		public ICollection<IntPoint<SurfaceEvaluation, CurveEvaluation>> IntersectionData { get; }

		public CurveSurfaceIntersectionType IntersectionType { get; }

		internal CurveSurfaceIntersectionResult(CurveSurfaceIntersectionType type)
		{
			this.IntersectionType = type;
		}

		internal CurveSurfaceIntersectionResult(CurveSurfaceIntersectionType type, ICollection<IntPoint<SurfaceEvaluation, CurveEvaluation>> data)
		{
			this.IntersectionType = type;
			this.IntersectionData = data;
		}
	}
}
