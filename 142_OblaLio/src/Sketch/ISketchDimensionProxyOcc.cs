/*
 * Gives a sketch dimension proxy its occurrence form, with Original and Master typed as
 * ISketchDimensionProxy.
 */
#pragma warning disable 1591

namespace OblaLio.Sketch
{
	using Core;
	using Collections;
	using Geometry;

#pragma warning disable 434, 108

	public interface ISketchDimensionProxyOcc : ISketchDimensionProxy, IOccurrence<ISketchDimensionProxy>, IOccurrence, IHasMoniker<IOccurrence>
	{
		ISketchDimensionProxy Original { get; }

		ISketchDimensionProxy Master { get; }
	}
}
#pragma warning restore 1591
