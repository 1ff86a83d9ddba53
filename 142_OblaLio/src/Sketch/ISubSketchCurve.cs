/*
 * A part of a sketch curve.
 */
#pragma warning disable 1591

namespace OblaLio.Sketch
{
	using Core;
	using Collections;
	using Geometry;

#pragma warning disable 434, 108

	public interface ISubSketchCurve : ISketchCurve, IHasLinkedColor
	{
		/// <summary>
		/// The same index that ISketchCurve.GetSubSketchCurve takes to return this sub curve.
		/// </summary>
		SubSketchCurveIndex CurveIndex { get; }

		IMoniker<ISubSketchCurve> Moniker { get; }

		IMoniker<ISubSketchCurve> GetTargetMoniker(IEvalContext sourceContext);

		/// <summary>
		/// The whole sketch curve that this sub curve belongs to.
		/// </summary>
		ISketchCurve Parent { get; }
	}
}
#pragma warning restore 1591
