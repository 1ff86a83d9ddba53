/*
 * Gives a sub sketch curve its occurrence form: it is also an ISketchCurveOcc, and Original and
 * Master are typed as ISubSketchCurve.
 */
#pragma warning disable 1591

namespace OblaLio.Sketch
{
	using Core;
	using Collections;
	using Geometry;

#pragma warning disable 434, 108

	public interface ISubSketchCurveOcc : ISubSketchCurve, IOccurrence<ISubSketchCurve>, IOccurrence, IHasMoniker<IOccurrence>, ISketchCurveOcc
	{
		ISubSketchCurve Original { get; }

		ISubSketchCurve Master { get; }
	}
}
#pragma warning restore 1591
