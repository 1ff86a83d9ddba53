/*
 * Gives a UV curve sketch its occurrence form inside this assembly, with Original and Master typed
 * as IUVCurveSketch.
 */
#pragma warning disable 1591

namespace OblaLio.Sketch
{
	using Core;
	using Collections;
	using Geometry;

#pragma warning disable 434, 108

	internal interface IUVCurveSketchOcc : IUVCurveSketch, ISketchCurveContainerOcc, IOccurrence<IUVCurveSketch>
	{
		IUVCurveSketch Original { get; }

		IUVCurveSketch Master { get; }
	}
}
#pragma warning restore 1591
