/*
 * Gives a sketch its occurrence form: it joins the sketch, planar evaluation and curve container
 * occurrence views, and Original and Master are typed as ISketch.
 */
#pragma warning disable 1591

namespace OblaLio.Sketch
{
	using Core;
	using Collections;
	using Geometry;

#pragma warning disable 434, 108

	public interface ISketchOcc : ISketch, IOccurrence<ISketch>, IOccurrence, IHasMoniker<IOccurrence>, IOccurrence<IPlanarEvaluation>, ISketchCurveContainerOcc, IOccurrence<ISketchCurveContainer>, ITransformOcc
	{
		ISketch Original { get; }

		ISketch Master { get; }
	}
}
#pragma warning restore 1591
