#pragma warning disable 1591

namespace OblaLio.Sketch
{
	using System.Collections.Generic;

	using Core;
	using Collections;
	using Geometry;

#pragma warning disable 434, 108

	/// <summary>
	/// This interface provides the evaluation of a sketch curve on a plane.
	/// </summary>
	public interface ISketchCurve : IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasMoniker<ISketchCurve>, IHasCurveProxy, IHasMoniker<IHasCurveProxy>, ISketchCurveAppearanceBase, IHasLayer, IHasVisibility, IHasColor, IHasLineStyle, IHasLineWeight, IHasOccurrenceVisibility, IUsesVisualOverrides, IHasMasterVisibility, IHasLinkedVisibility, IClip, IHasSuppressState, ISegment, IGeometric, IHasMoniker<IGeometric>, IBoundedGeometric, IHasMoniker<IBoundedGeometric>, IBoundedSpatial, IBounded, ISpatial, IHasExtremePoints, IHasMoniker<ISegment>, ITransformable, IHasIntersectingSiblings
	{
		/// <summary>
		/// Moniker of this curve, typed so that it resolves back to an ISketchCurve.
		/// </summary>
		IMoniker<ISketchCurve> Moniker { get; }

		/// <summary>
		/// Moniker that reaches this curve from the given source context.
		/// </summary>
		IMoniker<ISketchCurve> GetTargetMoniker(IEvalContext sourceContext);

		/// <summary>
		/// The SketchCurveDef object used to create this object.
		/// </summary>
		ISketchCurveDef Definition { get; }
		/// <summary>
		/// Gets or sets the parent of the curve.
		/// </summary>
		ISketchCurveContainer Parent { get; set; }
		/// <summary>
		/// Further evaluations that take part in deciding whether this curve is visible.
		/// </summary>
		ICollection<IEvaluation> AdditionalVisibilityDeterminants { get; }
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

		/// <summary>
		/// <see cref="ICurve.IsPeriodic"/>
		/// </summary>
		bool IsPeriodic { get; }

		/// <summary>
		/// The start point of this sketch curve.
		/// </summary>
		Point3D StartPoint { get; }

		/// <summary>
		/// The end point of this sketch curve.
		/// </summary>
		Point3D EndPoint { get; }

		/// <summary>
		/// Gets a CurvePoint object for this point on this curve.
		/// </summary>
		/// <param name="point"></param>
		/// <returns></returns>
		ICurvePoint GetCurvePoint(Point3D point);

		/// <summary>
		/// Gets a CurvePoint object for this curve point on this curve.
		/// </summary>
		/// <param name="curveEval"></param>
		/// <returns></returns>
		ICurvePoint GetCurvePoint(ITrimmedCurveEvaluation curveEval);

		/// <summary>
		/// Gets list of end points. Duplicate points are only given once, even if they are shared by multiple connected sketch curves for example.
		/// </summary>
		/// <returns></returns>
		ICollection<ICurvePoint> GetEndPoints();

		/// <summary>
		/// Gets a sub sketchcurve for the given index.
		/// </summary>
		/// <param name="index">The sub curve index of the sketch curve</param>
		/// <returns>The sub sketch curve</returns>
		ISubSketchCurve GetSubSketchCurve(SubSketchCurveIndex index);

		/// <summary>
		/// Gets the ControlPoint for the given index
		/// </summary>
		ICurveControlPoint GetControlPoint(int index);

		/// <summary>
		/// Tells whether this curve is generated rather than drawn directly. Generated examples
		/// include section curves, uv curves and sub curves.
		/// </summary>
		bool IsGeneratedCurve { get; }
	}
}
#pragma warning restore 1591
