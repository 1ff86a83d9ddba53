/*
 * Three curve-curve outcomes; NoIntersection, at 0, is the default value.
 */
using ScriptFoundation.Source;

namespace OblaLio.Api.V17.Scripting.Helpers
{
	public enum CurveCurveIntersectionType
	{
		NoIntersection,
		Intersection,
		Overlap
	}
}
