/*
 * Represents one occurrence of a sweep sketch curve, placed through a transform instance. Most
 * behaviour comes from SketchCurveOccBase, and this class casts the base Master, Original and
 * Parent to their sweep-specific types. The profile flag and the implicit evaluation index are
 * read from the master, so all occurrences of one master report the same values.
 */
using System;

using OblaLio.Collections;
using OblaLio.Geometry;

namespace OblaLio.Sketch
{
	internal class SweepSketchCurveOcc : SketchCurveOccBase, ISweepSketchCurveOcc, ISweepSketchCurve, ISketchCurve, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasMoniker<ISketchCurve>, IHasCurveProxy, IHasMoniker<IHasCurveProxy>, ISketchCurveAppearanceBase, IHasLayer, IHasVisibility, IHasColor, IHasLineStyle, IHasLineWeight, IHasOccurrenceVisibility, IUsesVisualOverrides, IHasMasterVisibility, IHasLinkedVisibility, IClip, IHasSuppressState, ISegment, IGeometric, IHasMoniker<IGeometric>, IBoundedGeometric, IHasMoniker<IBoundedGeometric>, IBoundedSpatial, IBounded, ISpatial, IHasExtremePoints, IHasMoniker<ISegment>, ITransformable, IHasIntersectingSiblings, IHasMoniker<ISweepSketchCurve>, IHasImplicitEvalIndex<Pair<bool, int>>, IHasImplicitEvalIndex, IOccurrence<ISweepSketchCurve>, IOccurrence, IHasMoniker<IOccurrence>
	{
		public SweepSketchCurveOcc(ITransformInstance instance, ISweepSketchCurve original) : base(instance, original)
		{
		}

		public override IOccurrence CreateOccurrence(IInstance instance)
		{
			// The cast throws InvalidCastException if the instance is not a transform instance.
			// This occurrence becomes the new one's original, so occurrences can nest.
			return new SweepSketchCurveOcc((ITransformInstance)instance, this);
		}

		public IMoniker<ISweepSketchCurve> Moniker
		{
			get
			{
				// Builds the moniker in this occurrence's own context, while GetTargetMoniker
				// builds it in the caller's context.
				return this.GetMoniker<ISweepSketchCurve>(base.Context);
			}
		}

		public IMoniker<ISweepSketchCurve> GetTargetMoniker(IEvalContext sourceContext)
		{
			return this.GetMoniker<ISweepSketchCurve>(sourceContext);
		}

		ISweepSketchCurve IOccurrence<ISweepSketchCurve>.Original
		{
			get
			{
				return this.Original;
			}
		}

		public ISweepSketchCurve Master
		{
			get
			{
				return (ISweepSketchCurve)base.Master;
			}
		}

		public ISweepSketchCurve Original
		{
			get
			{
				return (ISweepSketchCurve)base.Original;
			}
		}

		ISweepSketchCurve IOccurrence<ISweepSketchCurve>.Master
		{
			get
			{
				return this.Master;
			}
		}

		public Pair<bool, int> ImplicitEvalIndex
		{
			get
			{
				// Throws InvalidCastException if the master does not implement the pair-typed
				// index interface.
				return ((IHasImplicitEvalIndex<Pair<bool, int>>)this.Master).ImplicitEvalIndex;
			}
		}

		public bool IsProfileCurve
		{
			get
			{
				return this.Master.IsProfileCurve;
			}
		}

		public ISweepCurveSketch Parent
		{
			get
			{
				// Throws InvalidCastException if the base parent was set to a container that is
				// not a sweep curve sketch.
				return (ISweepCurveSketch)base.Parent;
			}
			set
			{
				base.Parent = (ISketchCurveContainer)value;
			}
		}

		IComparable IHasImplicitEvalIndex.ImplicitEvalIndex
		{
			get
			{
				return this.ImplicitEvalIndex;
			}
		}
	}
}
