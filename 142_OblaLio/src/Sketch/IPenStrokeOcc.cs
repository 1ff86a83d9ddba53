/*
 * Gives a pen stroke its occurrence form: it is still an IPenStroke and an occurrence, and
 * Original and Master hand back the plain IPenStroke it stands for.
 */
#pragma warning disable 1591

namespace OblaLio.Sketch
{
	using Core;
	using Collections;
	using Geometry;

#pragma warning disable 434, 108

	public interface IPenStrokeOcc : IPenStroke, ISketchCurveAppearanceBaseOcc, IOccurrence<IHasLayer>, IOccurrence, IHasMoniker<IOccurrence>, IOccurrence<IPenStroke>
	{
		IPenStroke Original { get; }

		IPenStroke Master { get; }
	}
}
#pragma warning restore 1591
