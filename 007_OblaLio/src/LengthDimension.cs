/*
 * Defines a planar length dimension on one derived curve (ItemOne), whose constraint type is
 * Horizontal, Vertical or Length according to its alignment direction. Create builds a definition
 * under the parent and returns its evaluation; when sketching inside a component, it builds on the
 * master and maps the result back to the component occurrence. Geometry is built lazily and cached
 * in dimGeometry, which Update clears so the next read rebuilds it. The remapped and
 * view-transformed CalculateGeometry overloads build fresh data and skip the cache. The explicit
 * interface members all delegate to GetMoniker, typed for the planar interfaces.
 */
using System.Collections.Generic;
using OblaLio.Geometry;
using OblaLio.Sketch;

namespace OblaLio
{
    public class LengthDimension :
        PlanarLinearDimension,
        ILengthDimension
    {
        /// <summary>
        /// Cached geometry for the identity transforms; null means it has not been built since the
        /// last Update.
        /// </summary>
        ILinearDimensionGeometry dimGeometry;
        public static new ILengthDimension Create(IFramedEvaluation parent, IDerivedGeometry itemA, AlignmentDirection? alignmentDirection)
        {
            Argument.IsNotNull(nameof(parent), parent);
            Argument.IsNotNull(nameof(itemA), itemA);

            // Redirects to the master only when sketching in a component and the parent is a datum
            // occurrence; otherwise component stays null and the parent is used as given.
            var component = SketchHelper.IsSketchingInComponent() ? parent as IDatumOcc : null;
            if (component != null)
            {
                // itemA is passed by ref so it can be swapped for geometry belonging to the
                // master, matching the master parent set on the next line.
                DimensionCreationHelper.TryGetMasterDerivedGeometry(ref itemA, component);
                parent = Occurrence.GetMaster<IFramedEvaluation>(parent);
            }


            // GetMaster can leave parent null; Create then returns null instead of throwing.
            if (parent == null)
            {
                // Can't apply the constraint to the given geometry.
                return null;
            }

            // The definition goes into the (possibly master) parent's definition, and the
            // evaluation comes from that parent's context.
            ILengthDimension ev = new LengthDimensionDef(parent.Definition, itemA, alignmentDirection).GetEvaluation(parent.Context);
            // Maps the master evaluation back into the component, so the caller gets a result in
            // the occurrence it was sketching in.
            if (component != null)
                ev = component.GetEquivalentOccurrence(ev);
            return ev;
        }

        protected internal LengthDimension(IEvalContext context, ILengthDimensionDef def) : base(context, def)
        {
        }

        public new IMoniker<ILengthDimension> GetTargetMoniker(IEvalContext sourceContext)
        {
            return (IMoniker<ILengthDimension>)(object)GetMoniker<ILengthDimension>(sourceContext);
        }

        public new IMoniker<ILengthDimension> Moniker
        {
            get { return (IMoniker < ILengthDimension >) (object) GetMoniker<ILengthDimension>(Context); }
        }

        public new ILengthDimensionDef Definition { get { return (ILengthDimensionDef)base.Definition; } }

        public new IFramedEvaluation Parent
        {
            get { return base.Parent; }
            set { base.Parent = value; }
        }

        IMoniker<IPlanarDimension> IHasMoniker<IPlanarDimension>.GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<IPlanarDimension>(sourceContext);
        }

        IMoniker<IPlanarDimension> IHasMoniker<IPlanarDimension>.Moniker
        {
            get { return GetMoniker<IPlanarDimension>(Context); }
        }

        IMoniker<IPlanarDimension> IPlanarDimension.Moniker
        {
            get { return GetMoniker<IPlanarDimension>(Context); }
        }

        IMoniker<IPlanarDimension> IPlanarDimension.GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<IPlanarDimension>(sourceContext);
        }

        IMoniker<IPlanarEvaluation> IHasMoniker<IPlanarEvaluation>.GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<IPlanarEvaluation>(sourceContext);
        }

        IMoniker<IPlanarEvaluation> IHasMoniker<IPlanarEvaluation>.Moniker
        {
            get { return GetMoniker<IPlanarEvaluation>(Context); }
        }

        IMoniker<IPlanarEvaluation> IPlanarEvaluation.Moniker
        {
            get { return GetMoniker<IPlanarEvaluation>(Context); }
        }

        IMoniker<IPlanarEvaluation> IPlanarEvaluation.GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<IPlanarEvaluation>(sourceContext);
        }

        /// <summary>
        /// The base update runs first, then the cache is dropped so the next Geometry read rebuilds
        /// from current state.
        /// </summary>
        public new void Update()
        {
            base.Update();
            dimGeometry = null;
        }

        /// <summary>
        /// Records the base state plus the update state of every determinant of ItemOne in this
        /// context, so changes to the measured geometry count as changes to this dimension; with a
        /// null ItemOne only the base state is added.
        /// </summary>
        void RecordExternalDeterminantUpdateState(IUpdateState state)
        {
            base.RecordUpdateState(state);
            var derived = this.ItemOne;
            if (derived != null)
            {
                foreach (var e in derived.Determinants(this.Context))
                {
                    var stateProv = e;
                    state.AddState(stateProv.UpdateState);
                }
            }
        }

        /// <summary>
        /// Declared with new, so it hides the base method; a call made through a base-class
        /// reference runs the base version instead.
        /// </summary>
        public new void RecordUpdateState(IUpdateState state)
        {
            RecordExternalDeterminantUpdateState(state);
        }

        public override IOccurrence CreateOccurrence(IInstance instance)
        {
            return new LengthDimensionOcc((ITransformInstance)instance, this);
        }
        public IDerivedGeometry ItemOne
        {
            get
            {
                return Definition.ItemOne;
            }
            set
            {
                Definition.ItemOne = value;
            }
        }
        public new AlignmentDirection? AlignmentDirection
        {
            get { return Definition.AlignmentDirection; }
            set { Definition.AlignmentDirection = value; }
        }

        public bool IsPlanar
        {
            get { return true; }
        }

        /// <summary>
        /// For example, Horizontal alignment yields Horizontal, Vertical yields Vertical, and null
        /// yields Length.
        /// </summary>
        public override DimensionConstraintType DimensionConstraintType
        {
            get {
                if (this.AlignmentDirection == OblaLio.AlignmentDirection.Horizontal)
                    return DimensionConstraintType.Horizontal;
                if (this.AlignmentDirection == OblaLio.AlignmentDirection.Vertical)
                    return DimensionConstraintType.Vertical;
                return DimensionConstraintType.Length;
            }
        }

        ILinearDimensionGeometry Geometry
        {
            get
            {
                // CheckUpdate runs before the cache test, so any pending update (which clears
                // dimGeometry) happens before a cached value is returned.
                CheckUpdate();
                if (dimGeometry == null)
                    dimGeometry = this.CreateGeometryData();
                return dimGeometry;
            }
        }
         
        public override ILinearDimensionGeometry CalculateGeometry()
        {
            return Geometry;
        }

        /// <summary>
        /// Not cached, because the result depends on the remapping passed in.
        /// </summary>
        public override ILinearDimensionGeometry CalculateGeometry(RemapEvaluation RemapReferences)
        {
            return this.CreateGeometryData(RemapReferences);
        }

        public override ILinearDimensionGeometry CalculateGeometry(DimensionCalculationFlags flags, Matrix m1, Matrix m2, IAnnotationView view0, IAnnotationView view1, bool trimFirstReference, bool trimSecondReference, IPlane plane)
        {
            // Each side's transform comes from its annotation view and may be adjusted by the
            // frame transforms before the geometry is built on the given plane; this result is not
            // cached.
            var transOne = AnnotationViewHelper.GetTransform(view0);
            var transTwo = AnnotationViewHelper.GetTransform(view1);
            TryApplyViewAnnotationFrameTransforms(ref transOne, ref transTwo);
            return CreateGeometryData(transOne, transTwo, plane);
        }

        ILinearDimensionGeometry CreateGeometryData()
        {
            // Without a plane, the shared InvalidDimensionData instance is returned instead of
            // null.
            if (!TryGetPlane(out var plane))
            {
                return InvalidDimensionData.Instance;
            }
            return CreateGeometryData(Matrix.Identity, Matrix.Identity, plane);
        }

        ILinearDimensionGeometry CreateGeometryData(Matrix side0Transform, Matrix side1Transform, IPlane plane)
        {
            // ItemOne is cast with as, so an item that is not a projected trimmed curve reaches
            // the helper as null.
            return DimensionCreationHelper.CreatePlanarLengthDimensionGeometry(ItemOne as IDerivedProjectedTrimmedCurve, side0Transform, side1Transform, plane, AlignmentDirection, Context,ForcePaperSpace);
        }

        ILinearDimensionGeometry CreateGeometryData(RemapEvaluation RemapReferences)
        {
            // The curve is copied with its references remapped; if the copy fails, the
            // invalid-data instance is returned before any plane lookup.
            if (!DerivedGeometryHelper.TryCreateRemappedCopy(ItemOne as IDerivedProjectedTrimmedCurve, Context, Context, RemapReferences, out var derivedProjectedTrimmedCurve))
            {
                return InvalidDimensionData.Instance;
            }
            if (!TryGetPlane(out var plane))
            {
                return InvalidDimensionData.Instance;
            }
            return DimensionCreationHelper.CreatePlanarLengthDimensionGeometry(derivedProjectedTrimmedCurve, Matrix.Identity, Matrix.Identity, plane, AlignmentDirection, Context, ForcePaperSpace);
        }

        public override bool IsDependentOn(IEvaluation eval)
        {
            // The parent counts as a dependency even if the base check would not report it.
            if (eval == this.Parent)
                return true;
            return base.IsDependentOn(eval);

        }
        /// <summary>
        /// Allocates a new one-element array on each read; the element is null when ItemOne is
        /// unset.
        /// </summary>
        public override IList<IDerivedGeometry> Items => new IDerivedGeometry[] { ItemOne };
    }

}
