/*
 * Adds clipped rendering data to an occurrence of a sketch curve container.
 */
#pragma warning disable 1591

namespace OblaLio.Sketch
{
	using System.Collections.Generic;

	using Core;
	using Collections;
	using Geometry;

#pragma warning disable 434, 108

	public interface ISketchCurveContainerOcc : ISketchCurveContainer, IOccurrence<ISketchCurveContainer>, IOccurrence, IHasMoniker<IOccurrence>, ITransformOcc
	{
		/// <summary>
		/// For each sketch curve, nested collections of point arrays.
		/// </summary>
		Dictionary<ISketchCurve, ICollection<ICollection<Point3D[]>>> ClippedRendering { get; set; }
		/// <summary>
		/// Get-only flag that sits beside the settable ClippedRendering.
		/// </summary>
		bool ClippedRenderingUpdated { get; }
	}
}
#pragma warning restore 1591
