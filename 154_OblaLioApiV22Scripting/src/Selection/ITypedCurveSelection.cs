/*
 * Declares length, plane, coincidence, point, parameter, periodicity and end-point-distance
 * filters for a selection whose items are curve items. TList is constrained to the interface
 * itself, yet each filter returns a plain ICurveSelection rather than TList.
 */
namespace OblaLio.Api.V22.Scripting.Selection
{
	using ScriptFoundation.Source;
	using OblaLio.Unsupported;
	using OblaLio.Api.V22.Geometry;

	/// <summary>
	/// An interface for collecting curves.
	/// </summary>
	public partial interface ITypedCurveSelection<TItem, TList> : ITypedSelection<TItem, TList>
		where TItem : ICurveItem
		where TList : ITypedCurveSelection<TItem, TList>
	{
		/// <summary>
		/// The max argument is a nullable double, so callers can pass null for it, while min must
		/// always be given.
		/// </summary>
		[ScriptIntellisenseCustomUsageAttribute("Filter")]
		ICurveSelection FilterByLength(double min, double? max);

		[ScriptIntellisenseCustomUsageAttribute("Filter")]
		ICurveSelection FilterMaxLength();

		[ScriptIntellisenseCustomUsageAttribute("Filter")]
		ICurveSelection FilterMinLength();

		ICurveSelection FilterByPlane(Plane plane);

		[ScriptIntellisenseCustomUsageAttribute("Filter")]
		ICurveSelection FilterIsCoincident(Curve curve);

		[ScriptIntellisenseCustomUsageAttribute("Filter")]
		ICurveSelection FilterContainsPoint(Point point);

		[ScriptIntellisenseCustomUsageAttribute("Filter")]
		ICurveSelection FilterContainsParam(double param);

		[ScriptIntellisenseCustomUsageAttribute("Filter")]
		ICurveSelection FilterPeriodic();

		[ScriptIntellisenseCustomUsageAttribute("Filter")]
		ICurveSelection FilterByEndPointDistance(Point point, double distance);
	}
}
