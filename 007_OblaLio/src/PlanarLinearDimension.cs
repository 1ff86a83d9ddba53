using System.Linq;

using OblaLio.Geometry;

namespace OblaLio
{
	/// <summary>
	///   Represents an ordinate dimension.
	/// </summary>
	/// <threadsafety/>
	public abstract class OrdinateDimension : PlanarLinearDimension, IOrdinateDimension
	{
		/// <exclude/>
		protected internal OrdinateDimension(IEvalContext context, IOrdinateDimensionDef def) : base(context, def) { }

		/// <summary>
		///   Returns a moniker which points to this evaluation when used from
		///   the specified evaluation context.
		/// </summary>
		/// <param name="sourceContext">
		///   The evaluation context from which the returned moniker will be used.
		/// </param>
		public IMoniker<IOrdinateDimension> GetTargetMoniker(IEvalContext sourceContext)
		{
			// The moniker is relative to sourceContext, so it is only meaningful when resolved
			// from that context.
			return GetMoniker<IOrdinateDimension>(sourceContext);
		}

		/// <summary>
		///   Gets a moniker which points to this ordinate dimension within its
		///   own evaluation context.
		/// </summary>
		public new IMoniker<IOrdinateDimension> Moniker
		{
			get { return GetMoniker<IOrdinateDimension>(this.Context); }
		}

		/// <summary>
		///   Gets the definition for this ordinate dimension.
		/// </summary>
		public new IOrdinateDimensionDef Definition
		{
			get { return (IOrdinateDimensionDef)base.Definition; }
		}

		/// <summary>
		///   Gets or sets the parent fram for this dimension.
		/// </summary>
		public new IFramedEvaluation Parent
		{
			get { return base.Parent; }
			set { base.Parent = value; }
		}

		/// <summary>
		///   Forces recomputation of all dimension attributes.
		/// </summary>
		public new void Update()
		{
			base.Update();
		}

		/// <summary>
		///   Returns <c>true</c> if the dimension resides on a plane.
		/// </summary>
		public bool IsPlanar
		{
			// Every ordinate dimension is measured on a plane, so this never varies.
			get { return true; }
		}

		/// <summary>
		///   Returns <c>true</c> if the evaluation is dependent upon the specified evaluation.
		/// </summary>
		/// <param name="eval">The potential depdenent evaluation.</param>
		public override bool IsDependentOn(IEvaluation eval)
		{
			// The parent frame counts as a dependency here, so a change to the frame marks this
			// dimension as dependent on it even where the base check would not.
			if (eval == this.Parent)
				return true;
			return base.IsDependentOn(eval);
		}
	}

	/// <summary>
	///   Represents an occurrence of an <see cref="IPlanarLinearDimension">planar linear dimension</see>.
	/// </summary>
	/// <threadsafety/>
	public class PlanarLinearDimensionOcc : LinearDimensionOcc, IPlanarLinearDimensionOcc
	{
		/// <exclude/>
		public PlanarLinearDimensionOcc(ITransformInstance instance, IDimension original) : base(instance, original) { }

		/// <summary>
		///   Gets a moniker which points to this dimension evaluation within its own evaluation context.
		/// </summary>
		public new IMoniker<IPlanarLinearDimension> Moniker
		{
			get { return GetMoniker<IPlanarLinearDimension>(Context); }
		}

		/// <inheritdoc/>
		public override IOccurrence CreateOccurrence(IInstance instance)
		{
			// The cast throws InvalidCastException unless the instance is an ITransformInstance.
			// Passing this occurrence as the original lets occurrences nest inside further
			// instances.
			return new PlanarLinearDimensionOcc((ITransformInstance)instance, this);
		}
		/// <summary>
		///   Gets the master evaluation which this occurrence represents.
		/// </summary>
		public new IPlanarLinearDimension Master
		{
			// The constructor accepts any IDimension. This cast holds only when the master is an
			// IPlanarLinearDimension, and it throws on first read otherwise.
			get { return (IPlanarLinearDimension)base.Master; }
		}

		/// <summary>
		///   Gets the original evaluation which this occurrence represents.
		/// </summary>
		public new IPlanarLinearDimension Original
		{
			// Same rule as Master: the original must be an IPlanarLinearDimension or the cast
			// throws.
			get { return (IPlanarLinearDimension)base.Original; }
		}

		/// <summary>
		///   Unsupported for planar linear dimension occurrences. Returns <c>null</c>.
		/// </summary>
		public new IPlanarLinearDimensionDef Definition
		{
			get { return null; }
		}

		/// <summary>
		///   Returns a moniker which points to this evaluation when used from the specified evaluation context.
		/// </summary>
		/// <param name="sourceContext">
		///   The evaluation context from which the returned moniker will be used.
		/// </param>
		public IMoniker<IPlanarLinearDimension> GetTargetMoniker(IEvalContext sourceContext)
		{
			return GetMoniker<IPlanarLinearDimension>(sourceContext);
		}

		/// <summary>
		///   Gets or sets the parent fram for this dimension.
		/// </summary>
		public new IFramedEvaluation Parent
		{
			get { return (IFramedEvaluation)base.Parent; }
			set { base.Parent = value; }
		}

		/// <summary>
		///   Gets a moniker which points to this planar evaluation within its own evaluation context.
		/// </summary>
		IMoniker<IPlanarDimension> IPlanarDimension.Moniker
		{
			// The public Moniker is typed for IPlanarLinearDimension, so each interface that asks
			// for another moniker type needs its own explicit member. Each of them resolves
			// through GetMoniker and points at this same occurrence.
			get { return GetMoniker<IPlanarDimension>(Context); }
		}

		/// <summary>
		///   Returns a moniker which points to this evaluation when used from the specified evaluation context.
		/// </summary>
		/// <param name="sourceContext">
		///   The evaluation context from which the returned moniker will be used.
		/// </param>
		IMoniker<IPlanarDimension> IPlanarDimension.GetTargetMoniker(IEvalContext sourceContext)
		{
			return GetMoniker<IPlanarDimension>(sourceContext);
		}

		IMoniker<IPlanarDimension> IHasMoniker<IPlanarDimension>.GetTargetMoniker(IEvalContext sourceContext)
		{
			return GetMoniker<IPlanarDimension>(sourceContext);
		}

		IMoniker<IPlanarDimension> IHasMoniker<IPlanarDimension>.Moniker
		{
			get { return GetMoniker<IPlanarDimension>(Context); }
		}

		/// <summary>
		///   Gets a moniker which points to this planar evaluation within its own evaluation context.
		/// </summary>
		IMoniker<IPlanarEvaluation> IPlanarEvaluation.Moniker
		{
			get { return GetMoniker<IPlanarEvaluation>(Context); }
		}

		/// <summary>
		///   Returns a moniker which points to this planar evaluation when used from 
		///   the specified evaluation context.
		/// </summary>
		/// <param name="sourceContext">
		///   The evaluation context from which the returned moniker will be used.
		/// </param>
		IMoniker<IPlanarEvaluation> IPlanarEvaluation.GetTargetMoniker(IEvalContext sourceContext)
		{
			return GetMoniker<IPlanarEvaluation>(sourceContext);
		}

		/// <summary>
		///   Returns a moniker which points to this planar evaluation when used from
		///   the specified evaluation context.
		/// </summary>
		IMoniker<IPlanarEvaluation> IHasMoniker<IPlanarEvaluation>.GetTargetMoniker(IEvalContext sourceContext)
		{
			return GetMoniker<IPlanarEvaluation>(sourceContext);
		}

		/// <summary>
		///   Gets a moniker which points to this planar evaluation within its own evaluation context.
		/// </summary>
		IMoniker<IPlanarEvaluation> IHasMoniker<IPlanarEvaluation>.Moniker
		{
			get { return GetMoniker<IPlanarEvaluation>(Context); }
		}

		/// <summary>
		///   Returns <c>true</c> if the plane is immutable.
		/// </summary>
		public bool IsPlaneImmutable
		{
			// Taken from the master, since an occurrence has no definition of its own to fix the
			// plane.
			get { return this.Master.IsPlaneImmutable; }
		}

		/// <summary>
		///   Gets the plane of the evaluation.
		/// </summary>
		public OblaLio.Geometry.IPlane Plane
		{
			// The plane is rebuilt from the master on every read and transformed by this
			// occurrence's placement. The occurrence stores no plane of its own, so it follows any
			// change to the master plane.
			get { return Master.Plane.CreateTransformedCopy(this.TransformFromMaster); }
		}
	}
}
