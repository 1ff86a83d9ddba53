#pragma warning disable 1591

namespace OblaLio.Sketch
{
	using System;

	using Core;
	using Collections;
	using Geometry;

#pragma warning disable 434, 108

	/// <summary>
	/// Definition of a sketch. It is also a curve container definition, and transforms and scales
	/// apply to the whole sketch.
	/// </summary>
	public interface ISketchDef : IDefinition, ICloneable, ITransformable, IScalable, ISketchCurveContainerDef
	{
		/// <summary>
		/// Hides the container's GetEvaluation so that callers get an ISketch back.
		/// </summary>
		new ISketch GetEvaluation(IEvalContext context);

		/// <summary>
		/// The plane that this sketch curve is embedded in, in global space.
		/// </summary>
		IPlane Plane { get; }
	}
}
#pragma warning restore 1591
