#pragma warning disable 1591

namespace OblaLio.Sketch
{
	using System;

	using Core;
	using Collections;
	using Geometry;

#pragma warning disable 434, 108

	/// <summary>
	/// Definition of one sketch curve. It holds the geometry and construction flags together with
	/// the appearance settings.
	/// </summary>
	public interface ISketchCurveDef : IDefinition, ICloneable, ISketchCurveAppearanceBaseDef, IHasLayerDef, IHasMasterColorDef, IHasLineStyleDef, IHasLineWeightDef, IHasMasterVisibilityDef, IHasVisibilityDef
	{
		/// <summary>
		/// Creates an instance of the <see cref="ISketchCurve"/> class.
		/// </summary>
		/// <param name="context">The context used for the monikers in this Definition.</param>
		new ISketchCurve GetEvaluation(IEvalContext context);

		/// <summary>
		/// Definition of the container that owns this curve. It is read-only here, unlike the
		/// evaluated curve's Parent.
		/// </summary>
		ISketchCurveContainerDef Parent { get; }
		/// <summary>
		/// Gets or sets the curve representing this object.
		/// </summary>
		ITrimmedCurve TrimmedCurve { get; set; }

		/// <summary>
		/// Gets or sets the original curve representing this object. Sometimes useful when modifying parent and value
		/// changed events.
		/// </summary>
		ITrimmedCurve OriginalTrimmedCurve { get; set; }

		/// <summary>
		/// Gets or sets if this is a construction curve used for reference.
		/// </summary>
		bool IsConstruction { get; set; }

		/// <summary>
		/// Gets or sets if this curve is an infinite curve, currently limited to lines.
		/// </summary>
		bool IsInfinite { get; set; }
	}
}
#pragma warning restore 1591
