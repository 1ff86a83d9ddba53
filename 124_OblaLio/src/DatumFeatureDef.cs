/*
 * Defines datum feature definitions for a part. An abstract base holds a label, a moniker to the
 * feature the datum refers to, the GD&T standard taken from that feature's detail settings, and a
 * layer id. Planar and spherical subclasses create the matching evaluation objects and clones. The
 * base joins update processing by linking itself into a list of updatable definitions and
 * reporting, in Update, whether its feature moniker still resolves. Fields are written under named
 * keys with a versioned proxy type and read back through SetObjectData; OnDeserialization then
 * turns stored face determinants into a feature moniker.
 */
namespace OblaLio
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;

    using OblaLio.Collections;
    using OblaLio.Serialization;

    /// <summary>
    /// Represents a specification of a datum feature on a part.
    /// </summary>
    [Serializable]
    public abstract class DatumFeatureDef : VersionedDefinition, IDefinitionWithUpdate, IDeserializationCallback, IDatumFeatureDef, IHasLayerDef
    {
        private string label; // human readable name, i.e. "Datum A"
        /// <summary>
        /// Reference to the feature this datum is attached to; null only transiently, before
        /// OnDeserialization converts determinants.
        /// </summary>
        private IMoniker<IFeature> featureMoniker;
        private ExtensibleEnum<GDTStandard> standard; // the GDT standard (ASME or ISO) corresponding to the datum

        /// <summary>
        /// Face monikers read only from deserialized data through SetObjectData; OnDeserialization
        /// consumes them and sets the field back to null, and GetObjectData never writes it.
        /// </summary>
        [NonSerialized]
        private List<IMoniker<INominalFace>> determinants;

        /// <summary>
        /// Shared by every instance through UpdateWorkerKey; assigned once in the static
        /// constructor.
        /// </summary>
        private static readonly DefinitionUpdateWorkerKey definitionUpdateWorkerKey;

        /// <summary>
        /// The feature is dereferenced directly for its moniker, so it must be non-null; the
        /// standard is copied from its detail settings at this moment and is not refreshed later.
        /// </summary>
        protected DatumFeatureDef(IPartDef parent, string label, IFeature feature)
            : base(parent)
        {
            IDetailSettings detailSettings = DetailSettingsHelper.GetSettings(feature);
            this.label = label;
            this.featureMoniker = feature.Moniker;
            this.standard = detailSettings.GDTStandard;
            DefinitionLogger<DatumFeatureDef>.OnDefinitionEncountered();
        }

        /// <summary>
        /// Copies field references, so a clone shares the same feature moniker and standard
        /// instances; determinants are not copied, and the definition logger is not notified here.
        /// </summary>
        protected DatumFeatureDef(DatumFeatureDef other)
            : base(other)
        {
            this.label = other.label;
            this.featureMoniker = other.featureMoniker;
            this.standard = other.standard;
            this.layerId = other.layerId;
        }

        /// <inheritdoc/>
        public new IDatumFeature GetEvaluation(IEvalContext context)
        {
            // The cast relies on each subclass's CreateEvaluation producing an evaluation that
            // implements IDatumFeature.
            return (IDatumFeature)base.GetEvaluation(context);
        }

        static DatumFeatureDef()
        {
            definitionUpdateWorkerKey = DefaultDefinitionUpdateWorkerWithNoPostUpdate.StaticKey;
        }

        public DefinitionUpdateWorker CreateDefinitionUpdateWorker()
        {
            // Each call returns a new worker, while the key identifying the worker kind is the
            // single static value below.
            return DefaultDefinitionUpdateWorkerWithNoPostUpdate.CreateWorker();
        }

        public DefinitionUpdateWorkerKey UpdateWorkerKey
        {
            get { return definitionUpdateWorkerKey; }
        }

        public bool Update()
        {
            var doc = Document;

            // The null check short-circuits so IsResolvable is never called on a missing moniker;
            // the cast to the non-generic IMoniker exposes IsResolvable against the current
            // document.
            return featureMoniker != null &&
                   ((IMoniker)featureMoniker).IsResolvable(doc, this);
        }

        /// <summary>
        /// List links are not serialized, so a deserialized definition starts with both links null.
        /// </summary>
        [NonSerialized, XmlIgnore]
        private ILinkedListNode<IDefinitionWithUpdate> next;

        /// <inheritdoc/>
        public ILinkedListNode<IDefinitionWithUpdate> Next
        {
            get { return this.next; }
            set { this.next = value; }
        }

        [NonSerialized, XmlIgnore]
        ILinkedListNode<IDefinitionWithUpdate> previous;

        /// <inheritdoc/>
        public ILinkedListNode<IDefinitionWithUpdate> Previous
        {
            get { return this.previous; }
            set { this.previous = value; }
        }

        /// <inheritdoc/>
        public IDefinitionWithUpdate Data
        {
            // The definition is its own list node, so Next, Previous and Data all live on this
            // object.
            get { return this; }
        }

        #region IHasLayerDef Members

        /// <summary>
        /// Included in WalkObjectIds and remapped in AdjustObjectIds so object id remapping also
        /// covers the layer reference.
        /// </summary>
        private ObjectId layerId;

        /// <inheritdoc />
        protected internal override void WalkObjectIds(Action<ObjectId> action)
        {
            base.WalkObjectIds(action);
            // Base ids are visited first, then the layer id, matching the order used in
            // AdjustObjectIds.
            action(this.layerId);
        }

        /// <inheritdoc />
        protected internal override void AdjustObjectIds(Converter<ObjectId, ObjectId> convertOldIdToNewId)
        {
            base.AdjustObjectIds(convertOldIdToNewId);
            this.layerId = convertOldIdToNewId(this.layerId);
        }

        /// <inheritdoc/>
        ObjectId IHasLayerDef.LayerId
        {
            get { return this.layerId; }
            set
            {
                // Skipping equal values means Backup is called only for a real change.
                if (value == this.layerId) return;
                Backup();
                this.layerId = value;
            }
        }

        /// <inheritdoc/>
        bool? IHasLayerDef.IsLocked { get { return null; } set { } }

        /// <inheritdoc/> 
        LineStyleId IHasLayerDef.LineStyleId { get { return null; } set { } }

        /// <inheritdoc/>
        LineWeight IHasLayerDef.LineWeight { get { return LineWeight.None; } set { } }
        #endregion IHasLayerDef Members

        #region IDeserializationProxy Support

        /// <summary>
        /// Deserialization proxy constructor
        /// </summary>
        /// <param name="proxy">The deserialization proxy.</param>
        protected internal DatumFeatureDef(IDeserializationProxy proxy)
            : base(proxy)
        {
        }

        /// <summary>
        /// Key names for the serialized fields; the layer id is written with the literal "layerId"
        /// at its own call.
        /// </summary>
        private const string labelName = "label";
        private const string featureMonikerName = "featureMoniker";
        private const string standardName = "standard";
        /// <inheritdoc/>
        public new void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);

            info.AddValue(labelName, this.label);

            info.AddValue(featureMonikerName, this.featureMoniker);

            info.AddValue(standardName, this.standard);

            info.AddValue("layerId", this.layerId);

            // Names DatumFeatureDef_v1 as the type that reads this data back; subclasses call this
            // method first and then set their own proxy type.
            DeserializationProxy.SetType(info, typeof(DatumFeatureDef_v1));
        }

        /// <summary>
        /// Restores fields from the proxy; an empty or absent determinant array leaves determinants
        /// null, so OnDeserialization will not attempt a conversion.
        /// </summary>
        internal void SetObjectData(DatumFeatureDef_v1 data)
        {
            this.label = data.label;

            if (data.determinants != null && data.determinants.Length > 0)
            {
                this.determinants = new List<IMoniker<INominalFace>>(data.determinants);
            }

            this.featureMoniker = data.featureMoniker;
            this.standard = data.standard;
            this.layerId = data.layerId;
            // Logs as the normal constructor does, so deserialized definitions are counted too.
            DefinitionLogger<DatumFeatureDef>.OnDefinitionEncountered();
        }

        /// <inheritdoc/>
        public void OnDeserialization(object sender)
        {
            // Converts face-based data only when no feature moniker was stored and at least one
            // determinant exists; otherwise the loaded state is left as is.
            if (this.featureMoniker == null && this.determinants != null && this.determinants.Count > 0)
            {
                IFeatureDef fd = null;
                IPartDef parent = GetParent<IPartDef>();
                // Each face moniker is converted to an IEvaluation-typed moniker because the
                // lookup takes monikers of that type.
                var monikers = new List<IMoniker<IEvaluation>>(
                    this.determinants.Select(m => ((IMoniker)m).ConvertToTypedMoniker<IEvaluation>()));
                // An existing feature definition over the same faces is reused; a new one is built
                // only when none is found.
                if (!FeatureDef.TryGetFeatureDefinition(parent, monikers, out fd))
                {
                    // The new feature kind follows the datum's interface: a
                    // PlanarSurfaceDatumFeatureDef implements IPlanarSurfaceDatumFeatureDef, so
                    // its faces become a PlanarSurfaceFeatureDef.
                    if (this is IPlanarSurfaceDatumFeatureDef)
                        fd = new PlanarSurfaceFeatureDef(parent, this.determinants);
                    else if (this is ISphericalSurfaceDatumFeatureDef)
                        fd = new SphericalSurfaceFeatureDef(parent, this.determinants);
                    else if (this is ICylindricalSurfaceDatumFeatureDef)
                        fd = new CylindricalSurfaceFeatureDef(parent, this.determinants);
                    else if (this is IWidthDatumFeatureDef)
                        fd = new WidthFeatureDef(parent, this.determinants);
                    else if (this is IConicalSurfaceDatumFeatureDef)
                        fd = new ConicalSurfaceFeatureDef(parent, this.determinants);
                }
                // The moniker refers to the found or new definition by its persistent id.
                this.featureMoniker = new BasicMoniker<IFeature>(fd.PersistentId);
                // Clearing determinants makes the conversion run at most once per instance.
                this.determinants = null;
            }
        }
        #endregion IDeserializationProxy Support

        /// <summary>
        /// Gets or sets the datum's label.
        /// </summary>
        public string Label
        {
            get
            {
                return this.label;
            }
            set
            {
                if (this.label == value) return;
                Backup();
                this.label = value;
            }
        }

        /// <inheritdoc/>
        public IMoniker<IFeature> FeatureMoniker
        {
            get { return this.featureMoniker; }
            // Unlike Label, this setter assigns directly without calling Backup or comparing
            // values.
            protected set
            {
                this.featureMoniker = value;
            }
        }

        /// <summary>
        /// Gets the datum GDT standard (ASME or ISO).
        /// </summary>
        public GDTStandard Standard
        {
            // Unwraps the extensible enum to its plain GDTStandard value.
            get { return this.standard.Value; }
        }
    }

    /// <summary>
    /// Represents a specification of a planar datum on a part.
    /// </summary>
    [Serializable]
    public class PlanarSurfaceDatumFeatureDef : DatumFeatureDef, IPlanarSurfaceDatumFeatureDef
    {
        /// <summary>
        /// Taking an IPlanarSurfaceFeature restricts planar datums to planar surface features.
        /// </summary>
        internal PlanarSurfaceDatumFeatureDef(IPartDef parent, string label, IPlanarSurfaceFeature feature)
            : base(parent, label, feature)
        {
        }

        protected PlanarSurfaceDatumFeatureDef(PlanarSurfaceDatumFeatureDef other)
            : base(other)
        {
        }

        /// <inheritdoc/>
        public new IPlanarSurfaceDatumFeature GetEvaluation(IEvalContext context)
        {
            return (IPlanarSurfaceDatumFeature)base.GetEvaluation(context);
        }

        /// <inheritdoc/>
        public sealed override IEvaluation CreateEvaluation(IEvalContext context)
        {
            // Sealed so every planar datum definition yields a PlanarSurfaceDatumFeature
            // evaluation, which the GetEvaluation cast above depends on.
            return new PlanarSurfaceDatumFeature(context, this);
        }

        /// <inheritdoc/>
        public sealed override IDefinition Clone()
        {
            // Clones through the copy constructor, so the clone shares the base field references
            // described there.
            return new PlanarSurfaceDatumFeatureDef(this);
        }

        #region IDeserializationProxy Support

        /// <summary>
        /// Deserialization proxy constructor
        /// </summary>
        /// <param name="proxy">The deserialization proxy.</param>
        protected internal PlanarSurfaceDatumFeatureDef(IDeserializationProxy proxy)
            : base(proxy)
        {
        }

        /// <inheritdoc/>
        public new void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            // Runs after the base writes its fields, then names the planar proxy type.
            DeserializationProxy.SetType(info, typeof(PlanarSurfaceDatumFeatureDef_v1));
        }

        internal void SetObjectData(PlanarSurfaceDatumFeatureDef_v1 data)
        {
            // The class adds no fields, so restoring only logs the definition.
            DefinitionLogger<PlanarSurfaceDatumFeatureDef>.OnDefinitionEncountered();
        }
        #endregion IDeserializationProxy Support
    }

    /// <summary>
    /// Represents a specification of a spherical datum on a part.
    /// </summary>
    [Serializable]
    public class SphericalSurfaceDatumFeatureDef : DatumFeatureDef, ISphericalSurfaceDatumFeatureDef
    {
        /// <summary>
        /// Taking an ISphericalSurfaceFeature restricts spherical datums to spherical surface
        /// features.
        /// </summary>
        internal SphericalSurfaceDatumFeatureDef(IPartDef parent, string label, ISphericalSurfaceFeature feature)
            : base(parent, label, feature)
        {
        }

        protected SphericalSurfaceDatumFeatureDef(SphericalSurfaceDatumFeatureDef other)
            : base(other)
        {
        }

        /// <inheritdoc/>
        public new ISphericalSurfaceDatumFeature GetEvaluation(IEvalContext context)
        {
            return (ISphericalSurfaceDatumFeature)base.GetEvaluation(context);
        }

        /// <inheritdoc/>
        public sealed override IEvaluation CreateEvaluation(IEvalContext context)
        {
            // Sealed so the GetEvaluation cast to ISphericalSurfaceDatumFeature always matches the
            // created evaluation.
            return new SphericalSurfaceDatumFeature(context, this);
        }

        /// <inheritdoc/>
        public sealed override IDefinition Clone()
        {
            // Clones through the copy constructor, sharing the base field references.
            return new SphericalSurfaceDatumFeatureDef(this);
        }

        #region IDeserializationProxy Support

        /// <summary>
        /// Deserialization proxy constructor
        /// </summary>
        /// <param name="proxy">The deserialization proxy.</param>
        protected internal SphericalSurfaceDatumFeatureDef(IDeserializationProxy proxy)
            : base(proxy)
        {
        }

        /// <inheritdoc/>
        public new void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            // Runs after the base writes its fields, then names the spherical proxy type.
            DeserializationProxy.SetType(info, typeof(SphericalSurfaceDatumFeatureDef_v1));
        }

        internal void SetObjectData(SphericalSurfaceDatumFeatureDef_v1 data)
        {
            // No fields of its own to restore, so only the definition logger is notified.
            DefinitionLogger<SphericalSurfaceDatumFeatureDef>.OnDefinitionEncountered();
        }
        #endregion IDeserializationProxy Support
    }
}
