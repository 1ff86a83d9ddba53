using System.Collections.Generic;
using OblaLio.Api.V17.Geometry;

namespace OblaLio.Api.V17.Scripting.Helpers
{
	/// <summary>
	/// Outcome of a curve–curve intersection (as V23's); IntersectionData stays null when only a
	/// type was supplied.
	/// </summary>
	public class CurveCurveIntersectionResult
	{
		public ICollection<IntPoint<CurveEvaluation, CurveEvaluation>> IntersectionData { get; }

		public CurveCurveIntersectionType IntersectionType { get; }

		internal CurveCurveIntersectionResult(CurveCurveIntersectionType IntersectionType)
		{
			this.IntersectionType = IntersectionType;
		}

		internal CurveCurveIntersectionResult(CurveCurveIntersectionType IntersectionType, ICollection<IntPoint<CurveEvaluation, CurveEvaluation>> IntersectionData)
		{
			this.IntersectionType = IntersectionType;
			this.IntersectionData = IntersectionData;
		}
	}
}
