/*
 * Defines an arc-length dimension measured along a single derived curve, ItemA, which lives on the
 * definition. Create builds the dimension by evaluating an ArcLengthDimensionDef in the parent's
 * context, going through the master when sketching inside a component occurrence. Geometry is
 * computed lazily and cached in dimGeometry. Update clears that cache, so Value and IsValid
 * recompute on the next read. The CalculateGeometry overloads that take arguments build fresh
 * geometry each call without touching the cache, using either view transforms or a remapped copy
 * of the curve.
 */
using System.Collections.Generic;
using System.Linq;
using OblaLio.Geometry;
using OblaLio.Sketch;

namespace OblaLio
{
    public class ArcLengthDimension : Dimension, IArcLengthDimension
    {
        public static IArcLengthDimension Create(IFramedEvaluation parent, IDerivedGeometry itemA, bool bitOne)
        {
            Argument.IsNotNull("parent", parent);
            Argument.IsNotNull("itemA", itemA);

            // targetContextOcc is set only when sketching in a component and the parent is an
            // IDatumOcc. In that case the dimension is created on the master and mapped back
            // afterwards; otherwise the parent is used as it is.
            var targetContextOcc = SketchHelper.IsSketchingInComponent() ? parent as IDatumOcc : null;
            if (targetContextOcc != null)
            {
                // Swaps itemA, through ref, for its master counterpart when one can be found. The
                // returned success flag is not checked.
                DimensionCreationHelper.TryGetMasterDerivedGeometry(ref itemA, targetContextOcc);
                parent = Occurrence.GetMaster<IFramedEvaluation>(parent);
            }

            // Returns null when the master lookup in the component branch yields no parent.
            if (parent == null)
                return null;

            var def = new ArcLengthDimensionDef(parent.Definition, itemA, bitOne);
            var dimension = def.GetEvaluation(parent.Context);

            // Maps the evaluation built on the master back to the matching occurrence, so the
            // caller gets an object in its own context.
            if (targetContextOcc != null)
                dimension = targetContextOcc.GetEquivalentOccurrence<IArcLengthDimension>(dimension);

            return dimension;
        }

        protected internal ArcLengthDimension(IEvalContext context, IArcLengthDimensionDef def)
            :base(context, def) { }

        public new IMoniker<IArcLengthDimension> GetTargetMoniker(IEvalContext sourceContext)
        {
            return base.GetMoniker<IArcLengthDimension>(sourceContext);
        }

        public new IMoniker<IArcLengthDimension> Moniker
        {
            get { return base.GetMoniker<IArcLengthDimension>(Context); }
        }

        public new IArcLengthDimensionDef Definition
        {
            get { return (IArcLengthDimensionDef)base.Definition; }
        }

        public override IOccurrence CreateOccurrence(IInstance instance)
        {
            // The instance must be an ITransformInstance; any other instance type makes this cast
            // throw.
            return new ArcLengthDimensionOcc((ITransformInstance)instance, this);
        }

        /// <summary>
        /// Adds the update state of each evaluation that ItemA determines in this context, on top
        /// of the base state.
        /// </summary>
        public new void RecordUpdateState(IUpdateState state)
        {
            base.RecordUpdateState(state);
            foreach (IEvaluation referencedEvaluation in ItemA.Determinants(Context))
            {
                state.AddState(referencedEvaluation.UpdateState);
            }
        }

        public new void Update()
        {
            base.Update();
            // Clearing the cache after the base update forces the next Geometry read to rebuild
            // from the current curve.
            dimGeometry = null;
        }

        public override string DimensionPrefixFormat
        {
            get { return string.Empty; }
        }

        public override DimensionConstraintType DimensionConstraintType
        {
            get { return DimensionConstraintType.ArcLength; }
        }

        public override DimensionStringFormat ValueFormat
        {
            get { return DimensionStringFormat.ArcLength; }
        }

        #region DimensionGeometry

        /// <summary>
        /// A null value means the geometry has not been built since the last Update.
        /// </summary>
        private IArcLengthDimensionGeometry dimGeometry;

        private IArcLengthDimensionGeometry Geometry
        {
            get
            {
                // CheckUpdate runs before the cache check, on every read.
                CheckUpdate();

                if (dimGeometry == null)
                {
                   dimGeometry = CreateGeometryData();
                }

                return dimGeometry;
            }
        }

        private IArcLengthDimensionGeometry CreateGeometryData()
        {
            // An InvalidDimensionData result is cached like any other, so IsValid stays false
            // until Update clears the cache.
            if (!TryGetPlane(out IPlane dimPlane))
            {
                return InvalidDimensionData.Instance;
            }

            return CreateGeometryData(DimensionCalculationFlags.None, null, null, Matrix.Identity,
                Matrix.Identity, false, false, dimPlane);
        }

        private IArcLengthDimensionGeometry CreateGeometryData(DimensionCalculationFlags flags, IAnnotationView view1,
            IAnnotationView view2, Matrix side1Transform, Matrix side2Transform,
            bool trimFirstReference, bool trimSecondReference, IPlane plane)
        {
            // ItemA is passed through an `as` cast, so a curve that is not an
            // IDerivedProjectedTrimmedCurve arrives as null.
            var geom = DimensionCreationHelper.CreateArcLengthDimensionGeometry(flags, ItemA as IDerivedProjectedTrimmedCurve,
                side1Transform, side2Transform, plane, Context, ForcePaperSpace);

            return geom;
        }

        private IArcLengthDimensionGeometry CreateGeometryData(RemapEvaluation RemapReferences)
        {
            // Copies the curve with its references remapped, using this dimension's Context as
            // both source and target. If the copy fails, the result is invalid and no plane is
            // looked up.
            if (!DerivedGeometryHelper.TryCreateRemappedCopy<IDerivedProjectedTrimmedCurve>
                (ItemA as IDerivedProjectedTrimmedCurve, Context, Context, 
                RemapReferences, out IDerivedProjectedTrimmedCurve newProjTrimCurve))
            {
                return InvalidDimensionData.Instance;
            }

            if (!TryGetPlane(out IPlane dimPlane))
            {
                return InvalidDimensionData.Instance;
            }

            return DimensionCreationHelper.CreateArcLengthDimensionGeometry(DimensionCalculationFlags.None, 
                newProjTrimCurve, Matrix.Identity, Matrix.Identity, dimPlane, Context, ForcePaperSpace);
        }

        public IArcLengthDimensionGeometry CalculateGeometry()
        {
            return Geometry;
        }

        public IArcLengthDimensionGeometry CalculateGeometry(DimensionCalculationFlags flags, Matrix m1, Matrix m2,
            IAnnotationView view0, IAnnotationView view1,
            bool trimFirstReference, bool trimSecondReference, IPlane plane)
        {
            // Each side's transform comes from its own view; a frame transform, if present, then
            // adjusts both transforms in place before the geometry is built.
            var side1Transform = AnnotationViewHelper.GetTransform(view0);
            var side2Transform = AnnotationViewHelper.GetTransform(view1);

            // Apply any transform from the annotation frame to the references
            TryApplyViewAnnotationFrameTransforms(ref side1Transform, ref side2Transform);

            return CreateGeometryData(flags, view0, view1, side1Transform, side2Transform, trimFirstReference, trimSecondReference, plane);
        }

        public IArcLengthDimensionGeometry CalculateGeometry(RemapEvaluation RemapReferences)
        {
            return CreateGeometryData(RemapReferences);
        }

        /// <summary>
        /// Explicit IDimension implementation that passes its view1 and view2 arguments on as view0
        /// and view1 to the public overload.
        /// </summary>
        IDimensionGeometryData IDimension.CalculateGeometry(DimensionCalculationFlags flags, Matrix m1, Matrix m2, IAnnotationView view1, IAnnotationView view2, bool trimFirstReference, bool trimSecondReference, IPlane plane)
        {
            return CalculateGeometry(flags, m1, m2, view1, view2, trimFirstReference, trimSecondReference, plane);
        }

        IDimensionGeometryData IDimension.CalculateGeometry(RemapEvaluation RemapReferences)
        {
            return CalculateGeometry(RemapReferences);
        }

        IDimensionGeometryData IDimension.CalculateGeometry()
        {
            return CalculateGeometry();
        }
        #endregion DimensionGeometry

        #region IArcLengthDimension Members
        public IDerivedGeometry ItemA
        {
            get { return Definition.ItemA; }
            set { Definition.ItemA = value; }
        }

        public bool BitA
        {
            get { return Definition.BitA; }
            set { Definition.BitA = value; }
        }

        public override bool IsValid
        {
            // IsValid and Value both read the cached Geometry, so each may trigger CheckUpdate and
            // a rebuild.
            get { return Geometry.IsValid; }
        }

        public override double Value
        {
            get { return Geometry.Value; }
        }

        public override bool IsDependentOn(IEvaluation eval)
        {
            return ItemA.IsDependentOn(eval);
        }

        public override IList<IDerivedGeometry> Items
        {
            // Builds a new one-element array on every read, so changes to it do not affect ItemA.
            get { return new IDerivedGeometry[] { ItemA }; }
        }
        #endregion IArcLengthDimension Members
    }
}
