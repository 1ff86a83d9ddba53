/*
 * Creates center sketch curves in a sketch curve container and links each one to an optional
 * circular pattern constraint. The definition is built on the master container. When the target is
 * an occurrence, the curve is moved into master space first, and the matching occurrence is handed
 * back. Curves placed through a transform instance become CenterSketchCurveOcc.
 */
using System.Drawing;
using Modeler = OblaLio.Modeler;
using OblaLio.Geometry;

namespace OblaLio.Sketch
{
	public class CenterSketchCurve : SketchCurve, ICenterSketchCurve, ISketchCurve, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasMoniker<ISketchCurve>, IHasCurveProxy, IHasMoniker<IHasCurveProxy>, ISketchCurveAppearanceBase, IHasLayer, IHasVisibility, IHasColor, IHasLineStyle, IHasLineWeight, IHasOccurrenceVisibility, IUsesVisualOverrides, IHasMasterVisibility, IHasLinkedVisibility, IClip, IHasSuppressState, ISegment, IGeometric, IHasMoniker<IGeometric>, IBoundedGeometric, IHasMoniker<IBoundedGeometric>, OblaLio.Geometry.IBoundedSpatial, OblaLio.Geometry.IBounded, OblaLio.Geometry.ISpatial, OblaLio.Geometry.IHasExtremePoints, IHasMoniker<ISegment>, OblaLio.Geometry.ITransformable, IHasIntersectingSiblings
	{
		// Summary:
		// Constructs an evaluation in the specified context. Use CreateOccurrence to instance an original inside an assembly.
		//
		// Parameters:
		//   context:
		//     The context of the new evaluation.
		//
		//   def:
		//     The definition of the new evaluation.
		protected internal CenterSketchCurve(IEvalContext context, SketchCurveDef def) : base(context, def)
		{
		}

		/// <summary>
		/// When parent is an occurrence, the curve is pulled back through the inverse of
		/// TransformFromMaster so the definition stores master coordinates. After evaluation, both
		/// the result and parent are swapped back to the occurrence, so the returned curve and the
		/// DCM setup below both use occurrence objects.
		/// </summary>
		private static ICenterSketchCurve Create(IDCMSketchCurveContainer parent, System.Drawing.Color? color, bool? defaultVisibility, OblaLio.Geometry.ITrimmedCurve trimmedCurve, bool isConstruction, bool isInfinite)
		{
			IDCMSketchCurveContainerOcc occ = parent as IDCMSketchCurveContainerOcc;
			if (occ != null)
			{
				parent = Occurrence.GetMaster(parent);
				trimmedCurve = OblaLio.Geometry.TrimmedCurve.Create(trimmedCurve, occ.TransformFromMaster.Inverse);
			}
			ICenterSketchCurve centerSketchCurve = ((ICenterSketchCurveDef)new CenterSketchCurveDef(parent, color, defaultVisibility, trimmedCurve, isConstruction, isInfinite)).GetEvaluation(((IEvaluation)parent).Context);
			if (occ != null)
			{
				centerSketchCurve = occ.GetEquivalentOccurrence(centerSketchCurve);
				parent = occ;
			}
			if (parent.IsDCubedSketch)
			{
				// The parent's own Parent goes through an as-cast, so an owner that is not an
				// IDatum reaches InitializeDCMGeometry as null.
				DCMSketchCurveProxyHelper.InitializeDCMGeometry(((IEvaluation)parent).Parent as IDatum, centerSketchCurve, false);
			}
			return centerSketchCurve;
		}

		public static ICenterSketchCurve CreateCenter(SketchCurveCreationInfo creationInfo, OblaLio.Geometry.ITrimmedCurve curve)
		{
			if (creationInfo.Parent is IDCMSketchCurveContainer parent)
			{
				return Create(parent, creationInfo.OverrideColor, creationInfo.DefaultVisibility, curve, creationInfo.IsConstruction, creationInfo.IsInfinite);
			}

			// Reached when the creation info's Parent is not an IDCMSketchCurveContainer,
			// including when it is null.
			throw CommandException.Create(Modeler.Properties.Resources.Failed);
		}

		public void SetConstraintMoniker(IMoniker<IEvaluation> moniker)
		{
			((ICenterSketchCurveDef)Definition).ConstraintMoniker = moniker;
		}

		public ICircularPatternConstraintProxy GetCircularConstraintProxy()
		{
			ICenterSketchCurveDef def = ((ICenterSketchCurveDef)base.Definition);
			// Yields null when no moniker was set, or when the moniker resolves to something other
			// than an ICircularPatternConstraintProxy.
			return (def.ConstraintMoniker?.Resolve(base.Context) as ICircularPatternConstraintProxy);
		}

		public sealed override IOccurrence CreateOccurrence(IInstance instance)
		{
			return new CenterSketchCurveOcc((ITransformInstance)instance, this);
		}
	}
}
