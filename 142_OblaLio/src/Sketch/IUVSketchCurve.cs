/*
 * A sketch curve in a UV curve sketch.
 */
#pragma warning disable 1591

namespace OblaLio.Sketch
{
	using System;

	using Core;
	using Collections;
	using Geometry;

#pragma warning disable 434, 108

	public interface IUVSketchCurve : ISketchCurve, IHasMoniker<IUVSketchCurve>, IHasImplicitEvalIndex<Pair<UorV, int>>, IHasImplicitEvalIndex
	{
		UorV UorV { get; }
		/// <summary>
		/// Together with UorV, forms the Pair key that IUVCurveSketch.GetUVCurve takes.
		/// </summary>
		int Index { get; }
		IUVCurveSketch Parent { get; set; }
	}
}
#pragma warning restore 1591
