/*
 * Generates a sketch curve from a trimmed curve that belongs to a parent evaluation, and defines
 * the occurrence type used when that curve is seen through a transform instance. The curve's
 * identity is a moniker built from the parent's moniker and the trimmed curve. The occurrence
 * passes its typed Original, Master and eval index through to the curve it copies.
 */
using System;

using OblaLio.Geometry;
using OblaLio.Sketch;
using OblaLio.Collections;

using OblaLio.IoC;

namespace OblaLio
{
	internal class CustomObjectSketchCurve : ImplicitSketchCurveBase, ICustomObjectSketchCurve, IHasMoniker<ICustomObjectSketchCurve>, IHasImplicitEvalIndex<Pair<bool, int>>, IHasImplicitEvalIndex
	{
		private readonly IEvaluation parent;
		private readonly ITrimmedCurve trimmedCurve;

		/// <summary>
		/// The instance must be an ITransformInstance; any other kind makes the cast throw
		/// InvalidCastException.
		/// </summary>
		public override IOccurrence CreateOccurrence(IInstance instance)
		{
			return new CustomObjectSketchCurveOcc((ITransformInstance)instance, this);
		}

		public CustomObjectSketchCurve (IEvaluation parent, ITrimmedCurve trimmedCurve) : base(parent)
		{
			this.parent = parent;
			this.trimmedCurve = trimmedCurve;
		}

		/// <summary>
		/// The source context is not used and the type argument only sets the moniker's type: the
		/// moniker always holds the parent's own moniker and the stored trimmed curve, so resolving
		/// it rebuilds an equivalent curve on the resolved parent.
		/// </summary>
		protected override IMoniker<TEvaluation> GetMoniker<TEvaluation> (IEvalContext sourceContext)
		{
			return new CustomObjectSketchCurveMoniker<TEvaluation>(this.parent.Moniker, this.trimmedCurve);
		}

		public override ITrimmedCurve TrimmedCurve
		{
			get { return trimmedCurve; }
			// The curve is fixed when the object is built, and any attempt to replace it throws.
			set { throw Error.ReadOnly; }
		}

		public override bool IsGeneratedCurve { get { return true; } }
		public IMoniker<ICustomObjectSketchCurve> Moniker { get { return GetMoniker<ICustomObjectSketchCurve>(Context); } }
		public IMoniker<ICustomObjectSketchCurve> GetTargetMoniker(IEvalContext sourceContext) { return GetMoniker<ICustomObjectSketchCurve>(sourceContext); }

		public IEvaluation Parent
		{
			get { return parent; }
			set { }
		}

		public bool IsDeleted { get { return false; } }
		/// <summary>
		/// Every such curve reports the same fixed index (false, 0), so none of them sorts ahead of
		/// another by this value.
		/// </summary>
		public Pair<bool, int> ImplicitEvalIndex { get { return new Pair<bool, int>(false, 0); } }
		public IUpdateState UpdateState { get { return new UpdateState(ObjectId.Empty); } }
		IComparable IHasImplicitEvalIndex.ImplicitEvalIndex
		{
			get { return ImplicitEvalIndex; }
		}
	}

	internal class CustomObjectSketchCurveOcc : SketchCurveOccBase, ICustomObjectSketchCurveOcc, IOccurrence<ICustomObjectSketchCurve>
	{
		public CustomObjectSketchCurveOcc(ITransformInstance instance, ICustomObjectSketchCurve original) : base(instance, original)
		{ }

		public override IOccurrence CreateOccurrence(IInstance instance)
		{
			return new CustomObjectSketchCurveOcc((ITransformInstance)instance, this);
		}

		/// <summary>
		/// The cast assumes the base parent is an ISweepCurveSketch; reading the property with any
		/// other parent throws.
		/// </summary>
		public new ISweepCurveSketch Parent { get { return (ISweepCurveSketch)base.Parent; } set { base.Parent = value; } }
		public IMoniker<ICustomObjectSketchCurve> Moniker { get { return GetMoniker<ICustomObjectSketchCurve>(Context); } }
		ICustomObjectSketchCurve IOccurrence<ICustomObjectSketchCurve>.Original { get { return Original; } }
		new public ICustomObjectSketchCurve Original { get { return (ICustomObjectSketchCurve)base.Original; } }
		ICustomObjectSketchCurve IOccurrence<ICustomObjectSketchCurve>.Master { get { return Master; } }
		new public ICustomObjectSketchCurve Master { get { return (ICustomObjectSketchCurve)base.Master; } }
		public IMoniker<ICustomObjectSketchCurve> GetTargetMoniker(IEvalContext sourceContext) { return GetMoniker<ICustomObjectSketchCurve>(sourceContext); }
		/// <summary>
		/// An occurrence has no index of its own and reports the index of the curve it ultimately
		/// copies.
		/// </summary>
		public Pair<bool, int> ImplicitEvalIndex { get { return Master.ImplicitEvalIndex; } }
		IComparable IHasImplicitEvalIndex.ImplicitEvalIndex
		{
			get { return ImplicitEvalIndex; }
		}
	}

}
