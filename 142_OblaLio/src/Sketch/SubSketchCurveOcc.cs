/*
 * Presents a sub sketch curve as seen through a transform instance, forwarding most behaviour to
 * SketchCurveOccBase. Original and Master are re-exposed with the narrower ISubSketchCurve type,
 * and the explicit interface members route to those typed properties. CurveIndex and
 * SetColorOnDeterminant are read from the master curve, not from this occurrence.
 */
using OblaLio.Geometry;
using OblaLio.Core;

namespace OblaLio.Sketch
{
	internal class SubSketchCurveOcc : SketchCurveOccBase, ISubSketchCurveOcc, ISubSketchCurve, ISketchCurve, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasMoniker<ISketchCurve>, IHasCurveProxy, IHasMoniker<IHasCurveProxy>, ISketchCurveAppearanceBase, IHasLayer, IHasVisibility, IHasColor, IHasLineStyle, IHasLineWeight, IHasOccurrenceVisibility, IUsesVisualOverrides, IHasMasterVisibility, IHasLinkedVisibility, IClip, IHasSuppressState, ISegment, IGeometric, IHasMoniker<IGeometric>, IBoundedGeometric, IHasMoniker<IBoundedGeometric>, OblaLio.Geometry.IBoundedSpatial, OblaLio.Geometry.IBounded, OblaLio.Geometry.ISpatial, OblaLio.Geometry.IHasExtremePoints, IHasMoniker<ISegment>, OblaLio.Geometry.ITransformable, IHasIntersectingSiblings, IHasLinkedColor, IOccurrence<ISubSketchCurve>, IOccurrence, IHasMoniker<IOccurrence>, ISketchCurveOcc, IOccurrence<ISketchCurve>, IOccurrence<IHasCurveProxy>, IOccurrence<ISegment>, IOccurrence<IGeometric>, IOccurrence<IBoundedGeometric>, ISketchCurveAppearanceBaseOcc, IOccurrence<IHasLayer>, ITransformOcc
	{
		public SubSketchCurveOcc(ITransformInstance instance, ISubSketchCurve original) : base(instance, original)
		{
		}

		public override IOccurrence CreateOccurrence(IInstance instance)
		{
			// Passes this occurrence, not the master, as the original, so nesting under another
			// instance builds a chain of occurrences.
			return new SubSketchCurveOcc((ITransformInstance)instance, this);
		}

		public new ISubSketchCurve Original
		{
			get
			{
				// The cast throws InvalidCastException if the base holds a curve that is not an
				// ISubSketchCurve.
				return ((ISubSketchCurve)base.Original);
			}
		}

		public new ISubSketchCurve Master
		{
			get
			{
				return ((ISubSketchCurve)base.Master);
			}
		}

		IHasLayer IOccurrence<IHasLayer>.Master
		{
			get
			{
				// Forwards to the typed Master so both views return the same object.
				return this.Master;
			}
		}

		IHasLayer IOccurrence<IHasLayer>.Original
		{
			get
			{
				return this.Original;
			}
		}

		public SubSketchCurveIndex CurveIndex
		{
			get
			{
                var thing = (ISubSketchCurve)this.Master;
				// Every occurrence of one master reports the master's index, whatever its
				// transform.
				return thing.CurveIndex;
			}
		}

		public new IMoniker<ISubSketchCurve> Moniker
		{
			get
			{
				// Resolves in this occurrence's own context, while GetTargetMoniker uses the
				// caller's context.
				return this.GetMoniker<ISubSketchCurve>(base.Context);
			}
		}

		public IMoniker<ISubSketchCurve> GetTargetMoniker(IEvalContext sourceContext)
		{
			return this.GetMoniker<ISubSketchCurve>(sourceContext);
		}

		public new ISketchCurve Parent
		{
			get
			{
				return ((ISketchCurve)base.Parent);
			}
		}

		ISubSketchCurve IOccurrence<ISubSketchCurve>.Original
		{
			get
			{
				return this.Original;
			}
		}

		ISubSketchCurve IOccurrence<ISubSketchCurve>.Master
		{
			get
			{
				return this.Master;
			}
		}

		public bool SetColorOnDeterminant
		{
			get
			{
                // The master must also implement IHasLinkedColor, or this cast throws.
                var thing = (IHasLinkedColor)this.Master;
                return thing.SetColorOnDeterminant;
            }
		}
	}
}
