/*
 * Presents a linear dimension as planar, re-exposing moniker, definition and parent under narrower
 * planar types. Every moniker request, typed or through an explicit interface, goes to
 * GetMoniker<T> with either the caller's context or this evaluation's own Context. Occurrences are
 * built per transform instance, and dependency checks put the framing parent ahead of the base
 * rules.
 */
using Debug = System.Diagnostics.Debug;
using Conditional = System.Diagnostics.ConditionalAttribute;

namespace OblaLio
{
    public abstract class PlanarLinearDimension : LinearDimension, IPlanarLinearDimension
    {
        protected internal PlanarLinearDimension(IEvalContext context, IPlanarLinearDimensionDef def) : base(context, def)
        {}

        #region DesignTime API

        /// <summary>
        /// Resolves the moniker as seen from sourceContext; Moniker below makes the same call with
        /// this evaluation's own Context.
        /// </summary>
        public new IMoniker<IPlanarLinearDimension> GetTargetMoniker(IEvalContext sourceContext)
        {
            return this.GetMoniker<IPlanarLinearDimension>(sourceContext);
        }
        public new IMoniker<IPlanarLinearDimension> Moniker
        {
            get {
                return this.GetMoniker<IPlanarLinearDimension>(this.Context);
            }
        }

        public new IPlanarLinearDimensionDef Definition
        {
            // The constructor receives an IPlanarLinearDimensionDef, which the cast expects; a
            // stored definition of another type would throw InvalidCastException.
            get { return (IPlanarLinearDimensionDef)base.Definition; }
        }

        public new IFramedEvaluation Parent {
            get {
                // A base Parent that is not an IFramedEvaluation throws InvalidCastException here;
                // the setter below accepts only framed evaluations.
                return (IFramedEvaluation)base.Parent;
            }
            set {
                base.Parent = value;
            }
        }

        #endregion

        #region IPlanarDimensionEvaluation Members

        /// <summary>
        /// These explicit implementations differ from the public members only in the type argument
        /// given to GetMoniker.
        /// </summary>
        IMoniker<IPlanarDimension> IHasMoniker<IPlanarDimension>.GetTargetMoniker(IEvalContext sourceContext)
        {
            return this.GetMoniker<IPlanarDimension>(sourceContext);
        }
        IMoniker<IPlanarDimension> IHasMoniker<IPlanarDimension>.Moniker
        {
            get {
                return this.GetMoniker<IPlanarDimension>(this.Context);
            }
        }
        IMoniker<IPlanarDimension> IPlanarDimension.Moniker
        {
            get {
                return this.GetMoniker<IPlanarDimension>(this.Context);
            }
        }
        IMoniker<IPlanarDimension> IPlanarDimension.GetTargetMoniker(IEvalContext sourceContext)
        {
            return this.GetMoniker<IPlanarDimension>(sourceContext);
        }

        #endregion

        #region IPlanarEvaluation Members

        IMoniker<IPlanarEvaluation> IHasMoniker<IPlanarEvaluation>.GetTargetMoniker(IEvalContext sourceContext)
        {
            return this.GetMoniker<IPlanarEvaluation>(sourceContext);
        }
        IMoniker<IPlanarEvaluation> IHasMoniker<IPlanarEvaluation>.Moniker
        {
            get {
                return this.GetMoniker<IPlanarEvaluation>(this.Context);
            }
        }
        IMoniker<IPlanarEvaluation> IPlanarEvaluation.Moniker
        {
            get {
                return this.GetMoniker<IPlanarEvaluation>(this.Context);
            }
        }
        IMoniker<IPlanarEvaluation> IPlanarEvaluation.GetTargetMoniker(IEvalContext sourceContext)
        {
            return this.GetMoniker<IPlanarEvaluation>(sourceContext);
        }

        #endregion

        #region Internal API

        public new void Update()
        {
            base.Update();
        }

        public override IOccurrence CreateOccurrence(IInstance instance)
        {
            // The instance must be an ITransformInstance or the cast throws.
            return new PlanarLinearDimensionOcc((ITransformInstance)instance, this);
        }

        public bool IsPlanar
        {
            get { return true; }
        }

        public bool IsPlaneImmutable
        {
            get { return false; }
        }

        public OblaLio.Geometry.IPlane Plane
        {
            get {
                OblaLio.Geometry.IPlane plane;
                // The success flag is ignored, so callers get whatever the out parameter holds
                // even when no plane was found.
                this.TryGetPlane(out plane);
                return plane;
            }
        }
        #endregion

        #region IEvaluation Members

        public override bool IsDependentOn(IEvaluation eval)
        {
            // Object casts force reference comparison, bypassing any overloaded equality; being
            // framed by eval counts as dependence without consulting the base rules.
            if ((object)eval == (object)this.Parent)
            {
                return true;
            }
            return base.IsDependentOn(eval);
        }

        #endregion
    }
}
