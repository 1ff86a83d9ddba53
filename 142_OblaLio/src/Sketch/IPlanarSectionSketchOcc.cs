/*
 * Gives a planar section sketch its occurrence form: it is also an ISketchOcc, and Original and
 * Master return the plain IPlanarSectionSketch it stands for.
 */
#pragma warning disable 1591

namespace OblaLio.Sketch
{
	using Core;
	using Collections;
	using Geometry;

#pragma warning disable 434, 108

	public interface IPlanarSectionSketchOcc : IPlanarSectionSketch, ISectionSketch, IHasMoniker<IPlanarSectionSketch>, ISketchOcc, IOccurrence<IPlanarSectionSketch>
	{
		IPlanarSectionSketch Original { get; }

		IPlanarSectionSketch Master { get; }
	}
}
#pragma warning restore 1591
