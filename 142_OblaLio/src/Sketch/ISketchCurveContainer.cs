#pragma warning disable 1591

namespace OblaLio.Sketch
{
	using System.Collections.Generic;
	using System.Linq;

	using Core;
	using Collections;
	using Geometry;

#pragma warning disable 434, 108

	/// <summary>
	/// Anything that holds sketch curves, such as a plain sketch, a section sketch or a uv curve
	/// sketch. It can be deleted and bounded.
	/// </summary>
	public interface ISketchCurveContainer : IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasMoniker<ISketchCurveContainer>, IBounded
	{
		/// <summary>
		/// Gets if sketch is a drafting sketch on a drafting plane.
		/// </summary>
		bool IsDraftingSketch { get; }

		/// <summary>
		/// Gets if the sketch is on a DCubed plane - versus the Planar Constraint Solver.
		/// </summary>
		bool IsDCubedSketch { get; }

		/// <summary>
		/// Kind of container. Despite its Get prefix this is a property, not a method.
		/// </summary>
		SketchCurveContainerType GetSketchType { get; }
		/// <summary>
		/// Gets if this sketch only contains curves, it may not have patterns.
		/// </summary>
		bool CanOnlyHaveSketchCurves { get; }

		/// <summary>
		/// The curves held by this container. Layout curves may be included when
		/// ISketch.AddLayoutCurves is set.
		/// </summary>
		IList<ISketchCurve> SketchCurves { get; }

		/// <summary>
		/// Gets if the sketch can be used for modeling.
		/// </summary>
		bool UsableForGeometry { get; }

		/// <summary>
		/// Returns whether there are any Sketch Curves in this sketch;
		/// </summary>
		bool HasAnySketchCurves { get; }

		/// <summary>
		/// Returns whether there are any Pen Strokes in this sketch;
		/// </summary>
		bool HasAnyPenStrokes { get; }

		/// <summary>
		/// Gets the proxy from the hosting DCM document, if any.
		/// </summary>
		IDCMProviderProxy DCMProviderProxy { get; }

		/// <summary>
		/// The SketchCurveContainerDef object used to create this object.
		/// </summary>
		ISketchCurveContainerDef Definition { get; }
	}
}
#pragma warning restore 1591
