/*
 * Defines the diameter and radial dimension definitions and the radial dimension evaluation. Each
 * definition holds the persistent data, clones itself and names a versioned proxy type for
 * serialization; CreateEvaluation builds the matching evaluation, and GetEvaluation narrows the
 * base result to the specific interface. RadialDimension builds its planar geometry from ItemA and
 * a sketch plane and caches it until Update clears it; IsValid and Value are derived from that
 * geometry. RadialDimension.Create resolves component-sketching occurrences to their masters
 * before building a definition, then maps the resulting evaluation back to the equivalent
 * occurrence.
 */
namespace OblaLio
{
    [System.Serializable]
    public class DiameterDimensionDef : DiaRadDimensionDef, IDiameterDimensionDef, IDiaRadDimensionDef, IDimensionDef, IDefinition, System.ICloneable, IVersionedDefinition, System.Runtime.Serialization.ISerializable
    {
        /// <summary>
        /// Tri-state flag where null means "not set". It is written to the serialization stream
        /// only when it has a value.
        /// </summary>
        [OblaLio.Xml.Serialization.XmlIntroducedInAttribute((BuildVersion.MajorReleaseVersions) 81)]
        private System.Nullable<bool> showThreadDiameterDimensionDesignation;

        public DiameterDimensionDef(IDefinition parent, IDerivedGeometry itemA) : 
                base(parent, itemA)
        {
        }

        /// <summary>
        /// Converts a radial definition into a diameter one under the same parent. The thread
        /// designation flag is not carried over, so it starts as null.
        /// </summary>
        public DiameterDimensionDef(IRadialDimensionDef other) : 
                base(other.Parent, other)
        {
        }

        /// <summary>
        /// Copy constructor used by Clone. The base copies the shared dimension data first, then
        /// the diameter-only flag is copied.
        /// </summary>
        protected DiameterDimensionDef(DiameterDimensionDef other) : 
                base(other)
        {
            this.showThreadDiameterDimensionDesignation = other.showThreadDiameterDimensionDesignation;
        }

        /// <summary>
        /// Narrows the base evaluation with a direct cast, so an evaluation of another type throws
        /// InvalidCastException rather than returning null.
        /// </summary>
        public IDiameterDimension GetEvaluation(IEvalContext context)
        {
            return ((IDiameterDimension)(base.GetEvaluation(context)));
        }

        public sealed override IEvaluation CreateEvaluation(IEvalContext context)
        {
            return new DiameterDimension(context, this);
        }

        public sealed override IDefinition Clone()
        {
            return new DiameterDimensionDef(this);
        }

        protected internal DiameterDimensionDef(OblaLio.Serialization.IDeserializationProxy proxy) : 
                base(proxy)
        {
        }

        /// <summary>
        /// The base writes the shared dimension data first. The flag is added only when it is set,
        /// and SetType records DiameterDimensionDef_v1 as the type that deserialization goes
        /// through.
        /// </summary>
        public void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            base.GetObjectData(info, context);
            if (this.showThreadDiameterDimensionDesignation.HasValue)
            {
                info.AddValue("showThreadDiameterDimensionDesignation", this.showThreadDiameterDimensionDesignation);
            }

            OblaLio.Serialization.DeserializationProxy.SetType(info, typeof(OblaLio.Serialization.DiameterDimensionDef_v1));
        }

        /// <summary>
        /// Restores the flag from the deserialized v1 data, which is the counterpart of
        /// GetObjectData.
        /// </summary>
        internal void SetObjectData(OblaLio.Serialization.DiameterDimensionDef_v1 data)
        {
            this.showThreadDiameterDimensionDesignation = data.showThreadDiameterDimensionDesignation;
        }

        public System.Nullable<bool> ShowThreadDiameterDimensionDesignation
        {
            get
            {
                return this.showThreadDiameterDimensionDesignation;
            }
            set
            {
                // Nullable equality treats null == null as equal and null == false as different.
                // Only a real change reaches Backup, so a no-op assignment records nothing.
                if ((this.showThreadDiameterDimensionDesignation == value))
                {
                    return;
                }

                // Backup runs before the assignment so that it can still see the old value.
                this.Backup();
                this.showThreadDiameterDimensionDesignation = value;
            }
        }
    }

    public class RadialDimension : DiaRadDimension, IRadialDimension, IDiaRadDimension, IDimension, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasMoniker<IDimension>, IFramedEvaluation, IHasMoniker<IFramedEvaluation>, IValidEvaluation, IHasMoniker<IDiaRadDimension>, IHasMoniker<IRadialDimension>
    {
        /// <summary>
        /// Cached geometry. Null means it has not been built yet or was discarded by Update.
        /// </summary>
        private IDiaRadDimensionGeometry dimGeometry;

        public override string DimensionPrefixFormat => OblaLio.Annotations.DimensionPrefixTextReference.RadiusString;

        public override DimensionConstraintType DimensionConstraintType => DimensionConstraintType.Radial;

        public override DimensionStringFormat ValueFormat => DimensionStringFormat.Radial;

        /// <summary>
        /// Builds geometry with identity transforms for both sides. If no plane is found, it
        /// returns the shared InvalidDiaRadDimensionData instance instead of null, so callers
        /// always get an object whose IsValid they can test.
        /// </summary>
        private IDiaRadDimensionGeometry CreateGeometryData()
        {
            if (!this.TryGetPlane(out OblaLio.Geometry.IPlane plane))
            {
                return InvalidDiaRadDimensionData.Instance;
            }

            return this.CreateGeometryData(OblaLio.Geometry.Matrix.Identity, OblaLio.Geometry.Matrix.Identity, plane);
        }

        private IDiaRadDimensionGeometry CreateGeometryData(OblaLio.Geometry.Matrix side0Transform, OblaLio.Geometry.Matrix side1Transform, OblaLio.Geometry.IPlane plane)
        {
            // The as-cast passes null to the helper when ItemA is not an
            // IDerivedProjectedTrimmedCurve.
            return DimensionCreationHelper.CreatePlanarRadialDimensionGeometry(this.ItemA as IDerivedProjectedTrimmedCurve, side0Transform, side1Transform, plane, this.Context, this.ForcePaperSpace);
        }

        /// <summary>
        /// Builds geometry from a remapped copy of the curve created within the same context. It
        /// returns the invalid marker if either the plane lookup or the remap fails, and the result
        /// is never cached.
        /// </summary>
        private IDiaRadDimensionGeometry CreateGeometryData(RemapEvaluation RemapReferences)
        {
            if (!this.TryGetPlane(out OblaLio.Geometry.IPlane plane))
            {
                return InvalidDiaRadDimensionData.Instance;
            }
            if (!DerivedGeometryHelper.TryCreateRemappedCopy(this.ItemA as IDerivedProjectedTrimmedCurve, this.Context, this.Context, RemapReferences, out IDerivedProjectedTrimmedCurve trimmedCurve))
            {
                return InvalidDiaRadDimensionData.Instance;
            }
            return DimensionCreationHelper.CreatePlanarRadialDimensionGeometry(trimmedCurve, OblaLio.Geometry.Matrix.Identity, OblaLio.Geometry.Matrix.Identity, plane, this.Context, this.ForcePaperSpace);
        }

        /// <summary>
        /// CheckUpdate runs before the cache test so that any pending update, which may clear
        /// dimGeometry, happens first. The geometry is then built at most once until the next
        /// Update.
        /// </summary>
        private IDiaRadDimensionGeometry Geometry
        {
            get
            {
                this.CheckUpdate();
                if (this.dimGeometry == null)
                {
                    this.dimGeometry = this.CreateGeometryData();
                }
                return this.dimGeometry;
            }
        }

        public IDimensionGeometryData CalculateGeometry()
        {
            return this.Geometry;
        }

        /// <summary>
        /// Uses the transforms of the two annotation views as the side transforms, after
        /// TryApplyViewAnnotationFrameTransforms adjusts them in place. The geometry is rebuilt
        /// from these transforms and does not touch the cache.
        /// </summary>
        public IDimensionGeometryData CalculateGeometry(DimensionCalculationFlags flags, OblaLio.Geometry.Matrix m1, OblaLio.Geometry.Matrix m2, IAnnotationView view0, IAnnotationView view1, bool trimFirstReference, bool trimSecondReference, OblaLio.Geometry.IPlane plane)
        {
            OblaLio.Geometry.Matrix transform = AnnotationViewHelper.GetTransform(view0);
            OblaLio.Geometry.Matrix matrixFromReference1 = AnnotationViewHelper.GetTransform(view1);
            this.TryApplyViewAnnotationFrameTransforms(ref transform, ref matrixFromReference1);
            return this.CreateGeometryData(transform, matrixFromReference1, plane);
        }

        public IDimensionGeometryData CalculateGeometry(RemapEvaluation RemapReferences)
        {
            return this.CreateGeometryData(RemapReferences);
        }

        /// <summary>
        /// The explicit IDimension members only forward to the public overloads, so both call paths
        /// give the same result.
        /// </summary>
        IDimensionGeometryData IDimension.CalculateGeometry(DimensionCalculationFlags flags, OblaLio.Geometry.Matrix m1, OblaLio.Geometry.Matrix m2, IAnnotationView view1, IAnnotationView view2, bool trimFirstReference, bool trimSecondReference, OblaLio.Geometry.IPlane plane)
        {
            return this.CalculateGeometry(flags, m1, m2, view1, view2, trimFirstReference, trimSecondReference, plane);
        }

        IDimensionGeometryData IDimension.CalculateGeometry(RemapEvaluation RemapReferences)
        {
            return this.CalculateGeometry(RemapReferences);
        }

        IDimensionGeometryData IDimension.CalculateGeometry()
        {
            return this.CalculateGeometry();
        }

        public override bool IsValid
        {
            get
            {
                IDimensionGeometryData geometryData = this.CalculateGeometry();
                return ((geometryData != null) && geometryData.IsValid);
            }
        }

        /// <summary>
        /// Returns 0.0 when the geometry is missing or invalid, so a zero value does not by itself
        /// show validity; check IsValid for that.
        /// </summary>
        public override double Value
        {
            get
            {
                IDimensionGeometryData geometryData = this.CalculateGeometry();
                if ((geometryData == null) || !geometryData.IsValid)
                {
                    return 0.0;
                }
                return geometryData.Value;
            }
        }

        /// <summary>
        /// The base update runs first. Clearing the cache afterwards forces the next Geometry
        /// access to rebuild from the current references.
        /// </summary>
        public void Update()
        {
            base.Update();
            this.dimGeometry = null;
        }

        /// <summary>
        /// Example: when sketching in a component with a datum occurrence as parent, itemA is
        /// swapped for its master geometry and parent for its master. The definition is created in
        /// the master, and the evaluation is mapped back to the occurrence's equivalent. If the
        /// parent is not an IDatumOcc, occurrence is null and the dimension is created directly.
        /// </summary>
        public static IRadialDimension Create(IFramedEvaluation parent, IDerivedGeometry itemA)
        {
            OblaLio.Argument.IsNotNull("parent", (object)parent);
            OblaLio.Argument.IsNotNull("itemA", (object)itemA);
            IDatumOcc occurrence = OblaLio.Sketch.SketchHelper.IsSketchingInComponent() ? parent as IDatumOcc : null;
            if (occurrence != null)
            {
                OblaLio.DimensionCreationHelper.TryGetMasterDerivedGeometry(ref itemA, occurrence);
                parent = OblaLio.Occurrence.GetMaster<IFramedEvaluation>(parent);
            }
            // A master lookup that yields null ends creation here, with no definition created.
            if (parent == null)
            {
                return null;
            }
            IRadialDimension radialDimension = new RadialDimensionDef(((IEvaluation)parent).Definition, itemA).GetEvaluation(((IEvaluation)parent).Context);
            if (occurrence != null)
            {
                radialDimension = ((IOccurrence)occurrence).GetEquivalentOccurrence<IRadialDimension>(radialDimension);
            }
            return radialDimension;
        }

        protected internal RadialDimension(IEvalContext context, IRadialDimensionDef def) : 
                base(context, def)
        {
        }

        public IMoniker<IRadialDimension> GetTargetMoniker(OblaLio.IEvalContext sourceContext)
        {
            return this.GetMoniker<IRadialDimension>(sourceContext);
        }

        public IMoniker<IRadialDimension> Moniker
        {
            get
            {
                return this.GetMoniker<IRadialDimension>(this.Context);
            }
        }

        public IRadialDimensionDef Definition
        {
            get
            {
                return ((IRadialDimensionDef)(base.Definition));
            }
        }

        /// <summary>
        /// Wraps this dimension for an instance. The instance must be an ITransformInstance, or the
        /// cast throws.
        /// </summary>
        public override IOccurrence CreateOccurrence(IInstance instance)
        {
            return new RadialDimensionOcc(((ITransformInstance)(instance)), this);
        }
    }

    [System.Serializable]
    public class RadialDimensionDef : DiaRadDimensionDef, System.Runtime.Serialization.ISerializable, IRadialDimensionDef, IDiaRadDimensionDef, IDimensionDef, IDefinition, System.ICloneable, IVersionedDefinition
    {
        protected internal RadialDimensionDef(OblaLio.Serialization.IDeserializationProxy proxy) : 
                base(proxy)
        {
        }

        /// <summary>
        /// Radial definitions add no fields of their own, so only the base data and the
        /// RadialDimensionDef_v1 proxy type are recorded.
        /// </summary>
        public void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            base.GetObjectData(info, context);
            OblaLio.Serialization.DeserializationProxy.SetType(info, typeof(OblaLio.Serialization.RadialDimensionDef_v1));
        }

        /// <summary>
        /// Empty because there is no radial-only state to restore.
        /// </summary>
        internal void SetObjectData(OblaLio.Serialization.RadialDimensionDef_v1 data)
        {
        }

        public RadialDimensionDef(IDefinition parent, IDerivedGeometry itemA) : 
                base(parent, itemA)
        {
        }

        /// <summary>
        /// Converts a diameter definition into a radial one. The diameter-only thread designation
        /// flag has no place here and is dropped.
        /// </summary>
        public RadialDimensionDef(IDiameterDimensionDef other) : base(other.Parent, other)
        {
        }

        protected RadialDimensionDef(RadialDimensionDef other) : 
                base(other)
        {
        }

        public IRadialDimension GetEvaluation(IEvalContext context)
        {
            return ((IRadialDimension)(base.GetEvaluation(context)));
        }

        public sealed override IEvaluation CreateEvaluation(IEvalContext context)
        {
            return new RadialDimension(context, this);
        }

        public sealed override IDefinition Clone()
        {
            return new RadialDimensionDef(this);
        }
    }
}
