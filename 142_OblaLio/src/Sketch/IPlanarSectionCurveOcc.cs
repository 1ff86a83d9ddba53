/*
 * Gives a planar section curve its occurrence form: it stays an IPlanarSectionCurve, and Original
 * and Master return the plain IPlanarSectionCurve it stands for.
 */
#pragma warning disable 1591

namespace OblaLio.Sketch
{
	using Core;
	using Collections;
	using Geometry;

#pragma warning disable 434, 108

	public interface IPlanarSectionCurveOcc : IOccurrence<IPlanarSectionCurve>, IOccurrence, IHasMoniker<IOccurrence>, IPlanarSectionCurve
	{
		IPlanarSectionCurve Original { get; }

		IPlanarSectionCurve Master { get; }
	}
}
#pragma warning restore 1591
