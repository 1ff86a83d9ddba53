/*
 * The definition side of a sketch curve container, which GetEvaluation turns into an
 * ISketchCurveContainer for a given context.
 */
#pragma warning disable 1591

namespace OblaLio.Sketch
{
	using System;

	using Core;
	using Collections;
	using Geometry;

#pragma warning disable 434, 108

	public interface ISketchCurveContainerDef : IDefinition, ICloneable
	{
		/// <summary>
		/// ISketchDef redeclares this with new so that it returns an ISketch.
		/// </summary>
		ISketchCurveContainer GetEvaluation(IEvalContext context);
	}
}
#pragma warning restore 1591
