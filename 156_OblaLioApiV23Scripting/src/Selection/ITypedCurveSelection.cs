/*
 * Declares filters shared by typed selections of curve items. Unlike the sphere and torus filters,
 * each one returns the general ICurveSelection rather than TList.
 */
using System;
using ScriptFoundation.Source;
using OblaLio.Api.V23.Geometry;
using OblaLio.Scripting;

namespace OblaLio.Api.V23.Scripting.Selection
{
	/// <summary>
	/// TItem must be a curve item, and TList must itself be a typed curve selection over TItem,
	/// which ties the list type to itself.
	/// </summary>
	public interface ITypedCurveSelection<TItem, TList> : ITypedSelection<TItem, TList>, ITypedSelection, ISelection, OblaLio.Api.V23.Unsupported.IScriptSelection, IScriptSelectionBase, System.Collections.Generic.IEnumerator<TItem>, IDisposable, System.Collections.IEnumerator where TItem : ICurveItem where TList : ITypedCurveSelection<TItem, TList>
	{
		[ValueParameter("distance", ScriptValueType.Real, double.MinValue, double.MaxValue, true, "ScriptDistance")]
		[ScriptIntellisenseCustomUsage("Filter")]
		ICurveSelection FilterByEndPointDistance(Point point, double distance);

		/// <summary>
		/// Both bounds are marked as real values over the full double range, though max is nullable
		/// in the signature.
		/// </summary>
		[ScriptIntellisenseCustomUsage("Filter")]
		[ValueParameter("min", ScriptValueType.Real, double.MinValue, double.MaxValue, true, "ScriptMin")]
		[ValueParameter("max", ScriptValueType.Real, double.MinValue, double.MaxValue, true, "ScriptMax")]
		ICurveSelection FilterByLength(double min, double? max);
		/// <summary>
		/// Carries no Filter usage attribute, unlike the other filter methods here.
		/// </summary>
		ICurveSelection FilterByPlane(Plane plane);
		[ScriptIntellisenseCustomUsage("Filter")]
		ICurveSelection FilterContainsParam(double param);
		[ScriptIntellisenseCustomUsage("Filter")]
		ICurveSelection FilterContainsPoint(OblaLio.Api.V23.Geometry.Point point);
		[ScriptIntellisenseCustomUsage("Filter")]
		ICurveSelection FilterIsCoincident(OblaLio.Api.V23.Geometry.Curve curve);
		[ScriptIntellisenseCustomUsage("Filter")]
		ICurveSelection FilterMaxLength();
		[ScriptIntellisenseCustomUsage("Filter")]
		ICurveSelection FilterMinLength();
		[ScriptIntellisenseCustomUsage("Filter")]
		ICurveSelection FilterPeriodic();
	}
}
