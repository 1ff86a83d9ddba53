/*
 * Models an offset ordinate dimension: one derived geometry item measured against the item of a
 * base ordinate dimension. Create builds a definition that holds the parent's definition, the base
 * dimension's moniker and itemA, then evaluates it in the parent's context. The base dimension is
 * resolved from that moniker and cached along with the moniker used, and is resolved again when
 * the moniker changes or the cached base is deleted. Geometry is built lazily from the base's
 * ItemA and this ItemA, cached in dimGeometry, and cleared by Update; the remapped and
 * view-specific overloads build fresh geometry on each call.
 */
using System.Collections.Generic;

namespace OblaLio
{
    public class OffsetOrdinateDimension : OrdinateDimension, IOffsetOrdinateDimension, IOrdinateDimension
                            , IPlanarLinearDimension
                            , ILinearDimension
                            , IDimension
                            , IEvaluation
                            , IDeleteStateProvider
                            , IHasMoniker<IEvaluation>
                            , IHasMoniker<IDimension>
                            , IFramedEvaluation
                            , IHasMoniker<IFramedEvaluation>
                            , IValidEvaluation
                            , IHasMoniker<ILinearDimension>
                            , IPlanarDimension
                            , IHasMoniker<IPlanarDimension>
                            , IPlanarEvaluation
                            , IHasMoniker<IPlanarEvaluation>
                            , IHasMoniker<IPlanarLinearDimension>
                            , IHasMoniker<IOrdinateDimension>
                            , IHasMoniker<IOffsetOrdinateDimension>
    {
        // Methods
        public static IOffsetOrdinateDimension Create(
            IFramedEvaluation parent,
            IDerivedGeometry itemA,
            IBaseOrdinateDimension baseDimension)
        {
            // All three arguments are checked before parent.Definition, parent.Context and
            // baseDimension.Moniker are read below.
            Argument.IsNotNull("parent", parent);
            Argument.IsNotNull("itemA", itemA);
            Argument.IsNotNull("baseDimension", baseDimension);
            // The definition stores the base dimension as a moniker rather than as an object, so
            // the resulting evaluation reaches it through BaseDimension in its own context.
            return new OffsetOrdinateDimensionDef(
                    parent.Definition,
                    baseDimension.Moniker,
                    itemA)
                .GetEvaluation(parent.Context);
        }

        protected internal OffsetOrdinateDimension(IEvalContext context, IOffsetOrdinateDimensionDef def)
            : base(context, def)
        {
        }

        public IMoniker<IOffsetOrdinateDimension> GetTargetMoniker(IEvalContext sourceContext)
        {
            // The moniker is built relative to sourceContext, whereas the Moniker property uses
            // this evaluation's own Context.
            return this.GetMoniker<IOffsetOrdinateDimension>(sourceContext);
        }

        // Properties
        public IMoniker<IOffsetOrdinateDimension> Moniker
        {
            get { return this.GetMoniker<IOffsetOrdinateDimension>(this.Context); }
        }

        public IOffsetOrdinateDimensionDef Definition
        {
            // The constructor hands an IOffsetOrdinateDimensionDef to the base, and this cast
            // relies on the base returning that same definition.
            get { return (IOffsetOrdinateDimensionDef) base.Definition; }
        }

        public IFramedEvaluation Parent
        {
            get { return base.Parent; }
            set { base.Parent = value; }
        }

        // Fields
        private ILinearDimensionGeometry dimGeometry;
        /// <summary>
        /// lastMoniker and lastBaseDimension form one cache pair: the cached base is reused only
        /// while the definition still yields this moniker.
        /// </summary>
        private IMoniker<IBaseOrdinateDimension> lastMoniker;
        private IBaseOrdinateDimension lastBaseDimension;

        // Methods
        public void Update()
        {
            base.Update();
            // Clearing the cache after base.Update makes the next Geometry read rebuild from the
            // current inputs.
            this.dimGeometry = null;
        }

        /// <summary>
        /// Adds the update states this dimension's geometry depends on beyond its own: every
        /// determinant of ItemA and the base dimension.
        /// </summary>
        private void RecordExternalDeterminantUpdateState(IUpdateState state)
        {
            base.RecordUpdateState(state);
            IDerivedGeometry itemA = this.ItemA;
            if (itemA != null)
            {
                // ItemA must implement IHasDeterminants, because the direct cast throws
                // InvalidCastException otherwise.
                foreach (IEvaluation evaluation in ((IHasDeterminants)itemA).Determinants(this.Context))
                {
                    state.AddState(evaluation.UpdateState);
                }
            }
            // BaseDimension may resolve the moniker again here, and it is null when the moniker is
            // null or resolves to nothing.
            if (this.BaseDimension != null)
            {
                state.AddState(this.BaseDimension.UpdateState);
            }
        }

        public void RecordUpdateState(IUpdateState state)
        {
            this.RecordExternalDeterminantUpdateState(state);
        }

        public IEvaluation BaseDimensionEvaluation
        {
            // When no base is resolved, the null passes through the cast unchanged.
            get { return (IEvaluation) this.BaseDimension; }
        }

        public IBaseOrdinateDimension BaseDimension
        {
            get
            {
                IMoniker<IBaseOrdinateDimension> baseDimensionMoniker = this.Definition.BaseDimensionMoniker;
                // A cache hit needs a non-null cached base, the same moniker by reference or by
                // Equals, and a base not yet deleted. For example, once the cached base reports
                // IsDeleted, the moniker is resolved again even though it has not changed.
                if (this.lastBaseDimension != null &&
                    (baseDimensionMoniker == this.lastMoniker || object.Equals(baseDimensionMoniker, this.lastMoniker))
                    && !this.lastBaseDimension.IsDeleted)
                {
                    return this.lastBaseDimension;
                }
                // A null moniker clears the cache, so a previously resolved base is never returned
                // for it.
                if (baseDimensionMoniker == null)
                {
                    this.lastBaseDimension = null;
                }
                else
                {
                    this.lastBaseDimension = baseDimensionMoniker.Resolve(this.Context);
                }
                // The moniker is recorded even when resolution gives null, but the null-base check
                // above still forces a new resolve on the next read.
                this.lastMoniker = baseDimensionMoniker;
                return this.lastBaseDimension;
            }
        }

        public IDerivedGeometry ItemA
        {
            get { return this.Definition.ItemA; }
            set { this.Definition.ItemA = value; }
        }

        /// <summary>
        /// Base is the base dimension's ItemA, or null when there is no base, and it fills the
        /// second slot of Items.
        /// </summary>
        private IDerivedGeometry Base
        {
            get
            {
                if (this.BaseDimension != null)
                {
                    return this.BaseDimension.ItemA;
                }
                return null;
            }
        }

        private ILinearDimensionGeometry Geometry
        {
            get
            {
                // CheckUpdate runs on every access, even when a cached geometry already exists.
                this.CheckUpdate();
                if (this.dimGeometry == null)
                {
                    // Failed builds return the non-null InvalidDimensionData.Instance, so that
                    // result is also cached until the next Update.
                    this.dimGeometry = this.CreateGeometryData();
                }
                return this.dimGeometry;
            }
        }

        public override ILinearDimensionGeometry CalculateGeometry()
        {
            return this.Geometry;
        }

        public override ILinearDimensionGeometry CalculateGeometry(RemapEvaluation RemapReferences)
        {
            // The remapped geometry is built fresh on each call and never stored in dimGeometry.
            return this.CreateGeometryData(RemapReferences);
        }

        public override ILinearDimensionGeometry CalculateGeometry(DimensionCalculationFlags flags, Geometry.Matrix m1, Geometry.Matrix m2, IAnnotationView view0, IAnnotationView view1, bool trimFirstReference, bool trimSecondReference, Geometry.IPlane plane)
        {
            // Each side's transform is the caller's matrix multiplied by its view's transform, and
            // TryApplyViewAnnotationFrameTransforms may then adjust both by reference.
            Geometry.Matrix side0Transform = m1 * AnnotationViewHelper.GetTransform(view0);
            Geometry.Matrix side1Transform = m2 * AnnotationViewHelper.GetTransform(view1);
            this.TryApplyViewAnnotationFrameTransforms(ref side0Transform, ref side1Transform);
            return this.CreateGeometryData(
                view0: view0,
                view1: view1,
                side0Transform: side0Transform,
                side1Transform: side1Transform,
                trimFirstReference: trimFirstReference,
                trimSecondReference: trimSecondReference,
                plane: plane,
                forcePaperSpace: ForcePaperSpace);
        }

        private ILinearDimensionGeometry CreateGeometryData()
        {
            Geometry.IPlane plane;
            // Without a plane there is nothing to build in, so the shared invalid result is
            // returned.
            if (!this.TryGetPlane(out plane))
                return InvalidDimensionData.Instance;

            // This uses identity transforms, no views and no trimming, which is the default
            // geometry cached by Geometry.
            return this.CreateGeometryData(
                view0: null, 
                view1: null, 
                side0Transform: OblaLio.Geometry.Matrix.Identity,
                side1Transform: OblaLio.Geometry.Matrix.Identity,
                trimFirstReference: false,
                trimSecondReference: false,
                plane: plane,
                forcePaperSpace: ForcePaperSpace);
        }

        private ILinearDimensionGeometry CreateGeometryData(IAnnotationView view0, IAnnotationView view1, Geometry.Matrix side0Transform, Geometry.Matrix side1Transform, bool trimFirstReference, bool trimSecondReference, Geometry.IPlane plane, bool forcePaperSpace)
        {
            IBaseOrdinateDimension baseDimension = this.BaseDimension;
            if (baseDimension == null)
                return InvalidDimensionData.Instance;

            // The base's alignment decides the ends: Opposed gives true, Prolonged gives false,
            // and any other value leaves null for the helper to decide.
            bool? endsReversed = null;
            if (baseDimension.AlignmentDirection == AlignmentDirection.Opposed)
                endsReversed = true;
            if (baseDimension.AlignmentDirection == AlignmentDirection.Prolonged)
                endsReversed = false;

            Geometry.ITrimmedCurve[] trimmedCurves;
            // The base's ItemA is the first side and this ItemA the second. The 'as' casts give
            // null for items that are not IDerivedProjectedTrimmedCurve, and the trimmedCurves
            // output is discarded.
            return DimensionCreationHelper.CreatePlanarMainLinearDimensionGeometry(
                this.BaseDimension.ItemA as IDerivedProjectedTrimmedCurve,
                this.ItemA as IDerivedProjectedTrimmedCurve,
                side0Transform,  side1Transform,
                view0, view1,
                trimFirstReference, trimSecondReference,
                plane, endsReversed, null,
                context: this.Context,
                createdInVersion: this.CreatedInVersion,
                forcePaperSpace: forcePaperSpace,
                preventOverloadingDistanceBetweenEnds: false,
                preventSingleEndDistanceFromLineOfReferenceStart: false,
                trimmedCurves: out trimmedCurves);
        }

        private ILinearDimensionGeometry CreateGeometryData(RemapEvaluation RemapReferences)
        {
            IBaseOrdinateDimension baseDimension = this.BaseDimension;
            IDerivedProjectedTrimmedCurve baseSide0DerivedGeometry;
            // The base side is remapped first, and a missing base or a failed copy returns invalid
            // data before the plane is even queried.
            if (null == baseDimension ||
                !DerivedGeometryHelper.TryCreateRemappedCopy<IDerivedProjectedTrimmedCurve>(
                    baseDimension.ItemA as IDerivedProjectedTrimmedCurve,
                    this.Context, this.Context,
                    RemapReferences, out baseSide0DerivedGeometry))
                return InvalidDimensionData.Instance;

            Geometry.IPlane plane;
            IDerivedProjectedTrimmedCurve side0DerivedGeometry;
            // A missing plane or a failed remap of this ItemA also gives invalid data, so both
            // sides must copy successfully.
            if (!this.TryGetPlane(out plane) ||
                !DerivedGeometryHelper.TryCreateRemappedCopy<IDerivedProjectedTrimmedCurve>(
                    this.ItemA as IDerivedProjectedTrimmedCurve,
                    this.Context, this.Context,
                    RemapReferences, out side0DerivedGeometry))
                return InvalidDimensionData.Instance;

            bool? endsReversed = null;
            if (baseDimension.AlignmentDirection == AlignmentDirection.Opposed)
                endsReversed = true;
            if (baseDimension.AlignmentDirection == AlignmentDirection.Prolonged)
                endsReversed = false;

            Geometry.ITrimmedCurve[] trimmedCurves;
            // Unlike the view overload, this always uses identity transforms, no views and
            // untrimmed references.
            return DimensionCreationHelper.CreatePlanarMainLinearDimensionGeometry(
                baseSide0DerivedGeometry, side0DerivedGeometry,
                OblaLio.Geometry.Matrix.Identity, OblaLio.Geometry.Matrix.Identity,
                null, null,
                false, false,
                plane, endsReversed, null,
                context: this.Context,
                createdInVersion: this.CreatedInVersion,
                forcePaperSpace: ForcePaperSpace,
                preventOverloadingDistanceBetweenEnds: false,
                preventSingleEndDistanceFromLineOfReferenceStart: false,
                trimmedCurves: out trimmedCurves);
        }

        public bool IsPlanar
        {
            // This dimension always reports itself as planar.
            get { return true; }
        }

        public override bool IsDependentOn(IEvaluation eval)
        {
            // The parent counts as a dependency, checked by reference, in addition to whatever the
            // base implementation reports.
            if (eval == this.Parent)
                return true;
            return base.IsDependentOn(eval);
        }

        public override IList<IDerivedGeometry> Items
        {
            get
            {
                // Each call returns a new two-element array, this ItemA then the base's ItemA, and
                // either entry may be null.
                return new IDerivedGeometry[]{
                    this.ItemA, this.Base };
            }
        }
    }
}
