/*
 * Gives a section curve its occurrence form: it is also an ISketchCurveOcc, and Original and
 * Master return the plain ISectionCurve it stands for.
 */
#pragma warning disable 1591

namespace OblaLio.Sketch
{
	using Core;
	using Collections;
	using Geometry;

#pragma warning disable 434, 108

	public interface ISectionCurveOcc : IOccurrence<ISectionCurve>, IOccurrence, IHasMoniker<IOccurrence>, ISectionCurve, ISketchCurveOcc
	{
		ISectionCurve Original { get; }

		ISectionCurve Master { get; }
		/// <summary>
		/// Redeclared with new so Parent reads as ISectionSketch here, not as ISketchCurve's
		/// container type.
		/// </summary>
		new ISectionSketch Parent { get; set; }
	}
}
#pragma warning restore 1591
