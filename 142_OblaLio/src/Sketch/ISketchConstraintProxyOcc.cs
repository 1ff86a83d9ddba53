/*
 * Gives a sketch constraint proxy its occurrence form: it stays an ISketchConstraintProxy, and
 * Original and Master return the plain proxy.
 */
#pragma warning disable 1591

namespace OblaLio.Sketch
{
	using Core;
	using Collections;
	using Geometry;

#pragma warning disable 434, 108

	public interface ISketchConstraintProxyOcc : ISketchConstraintProxy, IOccurrence<ISketchConstraintProxy>, IOccurrence, IHasMoniker<IOccurrence>
	{
		ISketchConstraintProxy Original { get; }

		ISketchConstraintProxy Master { get; }
	}
}
#pragma warning restore 1591
