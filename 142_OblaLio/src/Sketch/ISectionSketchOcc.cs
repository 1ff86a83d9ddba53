/*
 * Gives a section sketch its occurrence form, with Original and Master typed as ISectionSketch.
 */
#pragma warning disable 1591

namespace OblaLio.Sketch
{
	using Core;
	using Collections;
	using Geometry;

#pragma warning disable 434, 108

	public interface ISectionSketchOcc : ISectionSketch, ISketchOcc, IOccurrence<ISectionSketch>
	{
		ISectionSketch Original { get; }

		ISectionSketch Master { get; }
	}
}
#pragma warning restore 1591
