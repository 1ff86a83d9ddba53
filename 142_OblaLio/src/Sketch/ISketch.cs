#pragma warning disable 1591

namespace OblaLio.Sketch
{
	using Core;
	using Collections;
	using Geometry;

#pragma warning disable 434, 108

	/// <summary>
	/// A planar sketch that contains curves. It can be transformed and scaled as a whole.
	/// </summary>
	public interface ISketch : IHasMoniker<ISketch>, ISketchCurveContainer, IPlanarEvaluation, IHasMoniker<IPlanarEvaluation>, ITransformable, IScalable
	{
		/// <summary>
		/// Moniker of this sketch, typed so that it resolves back to an ISketch.
		/// </summary>
		IMoniker<ISketch> Moniker { get; }

		/// <summary>
		/// Moniker that reaches this sketch from the given source context.
		/// </summary>
		IMoniker<ISketch> GetTargetMoniker(IEvalContext sourceContext);

		/// <summary>
		/// The SketchDef object used to create this object.
		/// </summary>
		ISketchDef Definition { get; }

		/// <summary>
		/// Gets or sets a flag that indicates if curves should be added to reflect any layout information visible.
		/// </summary>
		bool AddLayoutCurves { get; set; }
	}
}
#pragma warning restore 1591
