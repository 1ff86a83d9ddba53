/*
 * Gives a sketch curve its occurrence form and joins the occurrence views of each base it exposes:
 * curve proxy, segment, geometric, bounded geometric and layer.
 */
#pragma warning disable 1591

namespace OblaLio.Sketch
{
	using Core;
	using Collections;
	using Geometry;

#pragma warning disable 434, 108

	public interface ISketchCurveOcc : ISketchCurve, IOccurrence<ISketchCurve>, IOccurrence, IHasMoniker<IOccurrence>, IOccurrence<IHasCurveProxy>, IOccurrence<ISegment>, IOccurrence<IGeometric>, IOccurrence<IBoundedGeometric>, ISketchCurveAppearanceBaseOcc, IOccurrence<IHasLayer>, ITransformOcc
	{
		/// <summary>
		/// The plain ISketchCurve that this occurrence stands for.
		/// </summary>
		ISketchCurve Original { get; }

		ISketchCurve Master { get; }
	}
}
#pragma warning restore 1591
