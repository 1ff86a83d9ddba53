#pragma warning disable 1591

namespace OblaLio.Sketch
{
	using System;
	using System.Collections.Generic;

	using Core;
	using Collections;
	using Geometry;

#pragma warning disable 434, 108

	/// <summary>
	/// Definition side of a pen stroke. Cloneable, and carries layer, colour, line style, line
	/// weight and visibility the same way a sketch curve definition does.
	/// </summary>
	public interface IPenStrokeDef : ISketchCurveAppearanceBaseDef, IHasLayerDef, IDefinition, ICloneable, IHasMasterColorDef, IHasLineStyleDef, IHasLineWeightDef, IHasMasterVisibilityDef, IHasVisibilityDef
	{
		/// <summary>
		/// Gets the live points associated with this pen stroke. Note these are NOT defensively
		/// copied so any modification will be seen by the client and the system. Use with caution if
		/// you're using an operation as these edits will not be tracked by undo/redo.
		/// </summary>
		IList<Point3D> Points { get; }

		/// <summary>
		/// Gets or sets a value which determines if the strokes are part of the model, ie are just for
		/// creating a sketch curve. If this is true, any parent sketch must have its
		/// <see cref="ISketch.IsDraftingSketch"/> set to false.
		/// </summary>
		bool IsConstruction { get; set; }

		/// <summary>
		/// Applies a general geometry mapping to the stroke. Because Points is returned live and
		/// uncopied, a caller holding that list sees the mapped coordinates afterwards.
		/// </summary>
		void TransformGeneral(IGeometryMapping mapping);

		/// <summary>
		/// Hides the base GetEvaluation so that callers get an IPenStroke back without casting. The
		/// context supplies the monikers this definition resolves against.
		/// </summary>
		new IPenStroke GetEvaluation(IEvalContext sourceContext);
	}

	/// <summary>
	/// Evaluated pen stroke. It can be transformed, scaled and bounded, and it reports delete
	/// state, so it can be removed from its parent container.
	/// </summary>
	public interface IPenStroke : ISketchCurveAppearanceBase, IHasLayer, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasVisibility, IHasColor, IHasLineStyle, IHasLineWeight, IHasOccurrenceVisibility, IUsesVisualOverrides, IHasMasterVisibility, IHasLinkedVisibility, IHasMoniker<IPenStroke>, ITransformable, IScalable, IBounded
	{
		/// <summary>
		/// Gets the live points associated with this pen stroke. Note these are NOT defensively
		/// copied so any modification will be seen by the client and the system. Use with caution if
		/// you're using an operation as these edits will not be tracked by undo/redo.
		/// </summary>
		IList<Point3D> Points { get; }

		/// <summary>
		/// Gets or sets a value which determines if the strokes are part of the model, ie are just for
		/// creating a sketch curve. If this is true, any parent sketch must have its
		/// <see cref="ISketch.IsDraftingSketch"/> set to false.
		/// </summary>
		bool IsConstruction { get; set; }

		/// <summary>
		/// Moniker of this stroke in its own context. Typed to IPenStroke so it resolves straight
		/// back to a stroke.
		/// </summary>
		IMoniker<IPenStroke> Moniker { get; }

		/// <summary>
		/// Moniker that reaches this stroke from the given source context, for references made from
		/// another part of the model.
		/// </summary>
		IMoniker<IPenStroke> GetTargetMoniker(IEvalContext sourceContext);

		/// <summary>
		/// The PenStrokeDef object used to create this object.
		/// </summary>
		IPenStrokeDef Definition { get; }

		/// <summary>
		/// Gets the parent container of this stroke. Can be <see cref="ISketch"/>,
		/// <see cref="ISectionSketch"/> or <see cref="IPlanarSectionSketch"/>.
		/// </summary>
		ISketchCurveContainer Parent { get; }

		/// <summary>
		/// Determines whether or not this stroke lies in the given plane within GetTolerancePoint().
		/// </summary>
		/// <param name="plane">The plane to be tested.</param>
		/// <returns>True if the stroke is in the plane, false otherwise.</returns>
		bool IsInPlane(IPlane plane);

		/// <summary>
		/// Determines whether or not this stroke lies in the given plane within GetTolerancePoint(). Unlike <see cref="IsInPlane(IPlane)"/> this will return true if the
		/// bounding box for this stroke is within tolerance of the plane, and will return when the first point not within tolerance is found.
		/// </summary>
		/// <param name="plane">The plane to be tested.</param>
		/// <returns>True if the stroke is in the plane, false otherwise.</returns>
		bool IsInPlaneQuickReject(IPlane plane);
	}
}
#pragma warning restore 1591
