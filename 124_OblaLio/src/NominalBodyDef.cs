/*
 * Keeps the definition of one modeler solid body inside a part. It owns a RawFormTemplate that
 * holds the body and its face and edge labels, plus appearance and state fields: override and edge
 * colour, fill, rendering and finish style, material, body type and modification lock. Each setter
 * first compares the new value with the current one and records a backup before it changes
 * anything, so undo sees every real change. A cross-reference table maps each modeler body back to
 * this definition's Id per document; OnModelerBodyChanged, DocumentChanged and IdChanged keep that
 * table in step. Modeler body-deleted events reach NominalBodyDefUpdateWorker, which remembers
 * which bodies Update must revisit. Cached extreme points, volume and centre of gravity are
 * carried along through transform-only changes and cleared after any other change.
 */
using OblaLio;
using OblaLio.Geometry;
using OblaLio.Modeler;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace OblaLio
{
    /// <summary>
    /// Serialization writes through GetObjectData and tags the stream with the proxy type
    /// NominalBodyDef_v2. Reading goes through the proxy constructor and then the matching
    /// SetObjectData overload. IDeserializationCallback re-registers the body back reference once
    /// the object graph is complete.
    /// </summary>
    [Serializable()]
    [FamilyHead()]
    public class NominalBodyDef : LayeredDefinitionWithUpdate, ISerializable, IDeserializationCallback,
        INominalBodyDef, IHasLayerDef, IHasMasterColorDef, IHasFillStyleDef, IHasVisibilityDef, IHasMaterialDef,
        IDesignBodyDef, IHasModificationLock, IDefinitionWithUpdateIsValid
    {
        /// <summary>
        /// Holds the override colour as an ARGB integer, and 0 means no override. A colour whose
        /// ToArgb is exactly 0 therefore reads back as null, both through MasterOverrideColor and
        /// in the serialized "color" value.
        /// </summary>
        private int overrideColor;
        /// <summary>
        /// Holds an ARGB integer, just like overrideColor. GetObjectData writes 0 as a null colour,
        /// and SetObjectData turns a null colour back into 0.
        /// </summary>
        private int edgeColor;
        /// <summary>
        /// A null value means no fill-style override; the IHasFillStyleDef getter reports it as
        /// null.
        /// </summary>
        private ExtensibleEnum<FillStyle>? overrideFillStyle;
        /// <summary>
        /// The empty id means no material. WalkObjectIds and AdjustObjectIds include it, and
        /// PrepareForMerge may re-point it to a material in another document that has the same
        /// name.
        /// </summary>
        private ObjectId materialId;
        /// <summary>
        /// When this flag is true, GetObjectData also writes the template. The static constructor
        /// starts it as false.
        /// </summary>
        public static readonly Flag SaveTemplateWithBody;
        /// <summary>
        /// Its CurrentState is this definition's ChangeState. RecordChange and the ChangeState
        /// setter are the only places in this class that move it, and both then call
        /// OnChangeStateChanged.
        /// </summary>
        private ChangeHistory changeHistory;
        /// <summary>
        /// Each thread has its own value. DeleteUnmanagedData sets it to the key of the body it is
        /// about to dispose, so the ModelerBodyDeleted event raised by that disposal does not
        /// invalidate the update worker.
        /// </summary>
        [ThreadStatic]
        private static Key<ISolidBody> bodyKeyToIgnoreInModelerBodyDeleted;
        /// <summary>
        /// Holds the worker's static key. UpdateWorkerKey returns it, and FindAndInvalidate uses it
        /// to look up the document's worker.
        /// </summary>
        private static readonly DefinitionUpdateWorkerKey definitionUpdateWorkerKey;
        /// <summary>
        /// Null after ReleaseBody and for definitions built only from a parent; Body and IsValid
        /// treat null as having no body.
        /// </summary>
        private RawFormTemplate template;
        private ExtensibleEnum<ModificationLockType> modificationLock;
        /// <summary>
        /// Set to true once a back reference has been added for this definition. Removal calls are
        /// made only while it is true, so the table is never asked to drop an entry it was never
        /// given.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        private bool backReferenceLoggingInitiated;
        /// <summary>
        /// Caches extreme points, keyed by the standard code of a direction triple. The field is
        /// not serialized, so the cache is rebuilt on demand after load or copy.
        /// </summary>
        [NonSerialized]
        private Dictionary<StandardVectorTripleCode, Point3D> savedExtremePoints;
        /// <summary>
        /// TryGetVolume fills this cache together with savedCenterOfGravity, from a single
        /// mass-properties query.
        /// </summary>
        [NonSerialized]
        private double? savedVolume;
        [NonSerialized]
        private Point3D? savedCenterOfGravity;
        /// <summary>
        /// A bit set for OverrideLock and DisableChangeStateRecording. It is not serialized and not
        /// copied by the copy constructor, so both bits start cleared on every new instance.
        /// </summary>
        [NonSerialized]
        private TemporaryFlags temporaryFlags;
        /// <summary>
        /// These defaults are numeric enum casts. The copy constructor overwrites them from the
        /// source, and SetObjectData for v2 overwrites them from the stored data.
        /// </summary>
        private ExtensibleEnum<RenderingStyle> renderingStyle = (ExtensibleEnum<RenderingStyle>)(RenderingStyle)1;
        private ExtensibleEnum<FinishStyle> finishStyle = (ExtensibleEnum<FinishStyle>)(FinishStyle)3;
        private ExtensibleEnum<DesignBodyType> type = (ExtensibleEnum<DesignBodyType>)(DesignBodyType)1;

        /// <summary>
        /// A single static handler serves every instance. It turns modeler body deletions into
        /// worker invalidation through the cross-reference table.
        /// </summary>
        static NominalBodyDef()
        {
            SaveTemplateWithBody = (Flag)false;
            definitionUpdateWorkerKey = NominalBodyDefUpdateWorker.StaticKey;
            ModelerEvents.ModelerBodyDeleted += ModelerEvents_ModelerBodyDeleted;
        }

        /// <summary>
        /// Used by deserialization. The fields stay at their defaults until a SetObjectData
        /// overload copies them from the proxy data.
        /// </summary>
        protected internal NominalBodyDef(OblaLio.Serialization.IDeserializationProxy proxy) : base(proxy)
        {
        }

        /// <summary>
        /// Creates a definition with no template, so Body is null until a template is assigned or
        /// DemandRawFormTemplate creates an empty one.
        /// </summary>
        public NominalBodyDef(IPartDef parent) : base((IDefinition)parent)
        {
        }

        /// <summary>
        /// Wraps the body in a new template and registers the back reference. If the body is
        /// already deleted, the whole document's worker is marked invalid so that the next update
        /// pass rechecks every definition.
        /// </summary>
        public NominalBodyDef(IPartDef parent, ISolidBody body) : base((IDefinition)parent)
        {
            template = new RawFormTemplate(body);
            OnModelerBodyChanged(null, body);
            if (body != null && ((ITopology)body).IsDeleted)
            {
                NominalBodyDefUpdateWorker.FindAndInvalidate(((IDefinition)parent).Document);
            }
        }

        /// <summary>
        /// Same as the constructor above, except that bodyObjectId goes to the base constructor.
        /// Create picks this overload only when the id query returns a non-empty id.
        /// </summary>
        public NominalBodyDef(IPartDef parent, ISolidBody body, ObjectId bodyObjectId) : base((IDefinition)parent, ObjectId.Empty, bodyObjectId)
        {
            template = new RawFormTemplate(body);
            OnModelerBodyChanged(null, body);
            if (body != null && ((ITopology)body).IsDeleted)
            {
                NominalBodyDefUpdateWorker.FindAndInvalidate(((IDefinition)parent).Document);
            }
        }

        /// <summary>
        /// With backup set, the template is backed up, and the back-reference flag is kept from the
        /// source. With backup cleared, the template is copied and the flag starts false, so the
        /// copy registers its own entry when it is added to a document. oldBody is read before
        /// template is assigned; only a backup moves the back reference when the resulting body
        /// differs.
        /// </summary>
        protected NominalBodyDef(NominalBodyDef other, bool backup) : base((LayeredDefinitionWithUpdate)other)
        {
            type = other.type;
            ISolidBody oldBody = Body;
            template = backup ? other.template.Backup() : other.template.Copy();
            overrideColor = other.overrideColor;
            overrideFillStyle = other.overrideFillStyle;
            edgeColor = other.edgeColor;
            renderingStyle = other.renderingStyle;
            finishStyle = other.finishStyle;
            materialId = other.materialId;
            modificationLock = other.modificationLock;
            changeHistory = other.changeHistory;
            ISolidBody newBody = Body;
            if (backup)
            {
                backReferenceLoggingInitiated = other.backReferenceLoggingInitiated;
                if (oldBody != newBody)
                {
                    OnModelerBodyChanged(oldBody, newBody);
                }
            }
            else
            {
                backReferenceLoggingInitiated = false;
            }
        }

        /// <summary>
        /// Adds the material id to the base walk, so reference walkers also see the material this
        /// body points at.
        /// </summary>
        protected internal override void WalkObjectIds(Action<ObjectId> action)
        {
            base.WalkObjectIds(action);
            action(materialId);
        }

        /// <summary>
        /// Id is captured before the base remaps it, so that IdChanged can move the cross-reference
        /// entry from the old id to the new one. After that, the template's face and edge labels
        /// and the material id are converted with the same mapping.
        /// </summary>
        protected internal override void AdjustObjectIds(Converter<ObjectId, ObjectId> convertOldIdToNewId)
        {
            ObjectId oldId = Id;
            base.AdjustObjectIds(convertOldIdToNewId);
            IdChanged(oldId, Id);
            template.AdjustObjectIds(convertOldIdToNewId);
            materialId = convertOldIdToNewId(materialId);
        }

        /// <summary>
        /// Setting the value it already holds does nothing; any other value is backed up first, so
        /// undo restores the previous material.
        /// </summary>
        public ObjectId MaterialId
        {
            get { return materialId; }
            set
            {
                if (value == materialId)
                {
                    return;
                }
                // The backup carries an identity TransformBodyChange as its change state.
                // OnChangeStateChanged and TryGetTransformChange treat every TransformBodyChange
                // as a transform, so an identity change keeps the cached geometry properties and
                // adds no net transform.
                Backup((ChangeState)new TransformBodyChange(Matrix.Identity));
                materialId = value;
            }
        }

        /// <summary>
        /// Routes layer backups through BackupAppearance, so a layer change also advances the
        /// appearance update state.
        /// </summary>
        protected override void BackupLayerId()
        {
            BackupAppearance();
        }

        /// <summary>
        /// Lock state, line style and line weight are not kept per body. The getters return null or
        /// LineWeight.None, and the setters discard their value.
        /// </summary>
        bool? IHasLayerDef.IsLocked
        {
            get { return null; }
            set { }
        }

        LineStyleId IHasLayerDef.LineStyleId
        {
            get { return null; }
            set { }
        }

        LineWeight IHasLayerDef.LineWeight
        {
            get { return LineWeight.None; }
            set { }
        }

        /// <summary>
        /// Passes through to the inherited LayerId, which BackupLayerId backs up as an appearance
        /// change.
        /// </summary>
        ObjectId IHasLayerDef.LayerId
        {
            get { return LayerId; }
            set { LayerId = value; }
        }

        /// <summary>
        /// The getter maps 0 to null. The setter maps null to 0 and compares ARGB integers, so
        /// setting the same colour twice, for example opaque red (ARGB 0xFFFF0000), backs up only
        /// the first time.
        /// </summary>
        System.Drawing.Color? IHasMasterColorDef.MasterOverrideColor
        {
            get
            {
                if (overrideColor == 0)
                {
                    return null;
                }
                return System.Drawing.Color.FromArgb(overrideColor);
            }
            set
            {
                int argb = value.HasValue ? value.Value.ToArgb() : 0;
                if (argb == overrideColor)
                {
                    return;
                }
                BackupAppearance();
                overrideColor = argb;
            }
        }

        /// <summary>
        /// The setter does nothing when both values are null, or when both are set and equal. Every
        /// other combination, including clearing an override that is set, backs up first.
        /// </summary>
        FillStyle? IHasFillStyleDef.OverrideFillStyle
        {
            get
            {
                if (!overrideFillStyle.HasValue)
                {
                    return null;
                }
                return (FillStyle)overrideFillStyle.Value;
            }
            set
            {
                ExtensibleEnum<FillStyle>? newFillStyle = value.HasValue
                    ? (ExtensibleEnum<FillStyle>)value.Value
                    : (ExtensibleEnum<FillStyle>?)null;
                if (newFillStyle.HasValue == overrideFillStyle.HasValue &&
                    (!newFillStyle.HasValue || newFillStyle.Value == overrideFillStyle.Value))
                {
                    return;
                }
                BackupAppearance();
                overrideFillStyle = newFillStyle;
            }
        }

        /// <summary>
        /// Raises the tracker's appearance modification level around the backup. Any global
        /// update-state increment made during the backup then also advances the appearance update
        /// state. The finally block lowers the level again even when Backup throws, so the level
        /// cannot stay raised.
        /// </summary>
        private void BackupAppearance()
        {
            GlobalUpdateStateTracker.Instance.OnAppearanceModifying();
            try
            {
                Backup((ChangeState)new TransformBodyChange(Matrix.Identity));
            }
            finally
            {
                GlobalUpdateStateTracker.Instance.OnAppearanceModified();
            }
        }

        /// <summary>
        /// Like the other appearance setters, this one backs up only when the value really changes;
        /// 0 is written out as no edge colour during serialization.
        /// </summary>
        public int EdgeColor
        {
            get { return edgeColor; }
            set
            {
                if (edgeColor != value)
                {
                    BackupAppearance();
                    edgeColor = value;
                }
            }
        }

        /// <summary>
        /// Compares after converting to the ExtensibleEnum wrapper, so the test matches the stored
        /// field type.
        /// </summary>
        public RenderingStyle RenderingStyle
        {
            get { return (RenderingStyle)renderingStyle; }
            set
            {
                if (renderingStyle != (ExtensibleEnum<RenderingStyle>)value)
                {
                    BackupAppearance();
                    renderingStyle = (ExtensibleEnum<RenderingStyle>)value;
                }
            }
        }

        /// <summary>
        /// Uses the same compare-then-BackupAppearance rule as RenderingStyle.
        /// </summary>
        public FinishStyle FinishStyle
        {
            get { return (FinishStyle)finishStyle; }
            set
            {
                if (finishStyle != (ExtensibleEnum<FinishStyle>)value)
                {
                    BackupAppearance();
                    finishStyle = (ExtensibleEnum<FinishStyle>)value;
                }
            }
        }

        /// <summary>
        /// Evaluates this definition in its document's current context, takes the faceting from the
        /// NominalBody faceting proxy, and makes sure the facets exist before returning them.
        /// </summary>
        public IBodyFaceting GetBodyFaceting()
        {
            IEvalContext context = DocManager.Instance.GetContext(Document);
            INominalBody nomBody = GetEvaluation(context);
            IBodyFaceting bodyFaceting = NominalBody.bodyFacetingProxy.GetBodyFaceting(nomBody);
            bodyFaceting.EnsureBodyFaceting();
            return bodyFaceting;
        }

        /// <summary>
        /// Updates presentation data in documents loaded from older saves. It returns without
        /// changes for a null document, for a lightweight load, or when there is no version table.
        /// Otherwise it rewrites fill style 2 as fill style 1 with rendering style 2, and gives
        /// override colours with alpha 0 full alpha.
        /// </summary>
        public static void UpdatePresentation(IDictionary<Guid, int> highestSavedFromReleaseVersionTableOriginal, IDocument doc, DocumentObsoleteFields obsoleteFields, IDocPackage docPackage, bool isLightweight, BuildVersion.MajorReleaseVersions lastSavedVersion)
        {
            if (doc == null)
            {
                return;
            }
            if (isLightweight)
            {
                return;
            }
            if (highestSavedFromReleaseVersionTableOriginal == null)
            {
                return;
            }
            // An empty table counts as saved before 130. A single entry of 130 or more ends the
            // scan; for example, values {120, 131} stop at 131 and leave the document unchanged.
            bool savedBeforeVersion130 = true;
            foreach (KeyValuePair<Guid, int> entry in highestSavedFromReleaseVersionTableOriginal)
            {
                if (entry.Value >= 130)
                {
                    savedBeforeVersion130 = false;
                    break;
                }
            }
            if (!savedBeforeVersion130)
            {
                return;
            }
            // Changes are made through the interface setters, so each rewritten value goes through
            // the normal backup path.
            foreach (INominalBodyDef nomBodyDef in OblaLio.Collections.Walk.Filter<INominalBodyDef>((System.Collections.IEnumerable)doc.Definitions))
            {
                IHasFillStyleDef fillStyleDef = (IHasFillStyleDef)nomBodyDef;
                if (fillStyleDef.OverrideFillStyle.HasValue && fillStyleDef.OverrideFillStyle.Value == (FillStyle)2)
                {
                    fillStyleDef.OverrideFillStyle = (FillStyle)1;
                    nomBodyDef.RenderingStyle = (RenderingStyle)2;
                }
                IHasMasterColorDef colorDef = (IHasMasterColorDef)nomBodyDef;
                // MasterOverrideColor is null only for ARGB 0, so this catches colours with zero
                // alpha but non-zero RGB. For example, ARGB 0x00FF0000 becomes 0xFFFF0000, which
                // keeps the RGB and sets alpha to 255.
                if (colorDef.MasterOverrideColor.HasValue && colorDef.MasterOverrideColor.Value.A == 0)
                {
                    colorDef.MasterOverrideColor = System.Drawing.Color.FromArgb(255, colorDef.MasterOverrideColor.Value);
                }
            }
        }

        /// <summary>
        /// A closed body is always Solid. An open body becomes Layout only if its current type is
        /// already (DesignBodyType)2 and all its faces form a planar set; every other case is
        /// OpenForm. The template must be present, because its Body is cast and read directly.
        /// </summary>
        internal static DesignBodyType GetDefaultBodyType(INominalBodyDef nomBodyDef)
        {
            IBodyWithFacesInternal body = (IBodyWithFacesInternal)nomBodyDef.RawFormTemplate.Body;
            if (body.IsClosedBody)
            {
                return DesignBodyType.Solid;
            }
            if (((IDesignBodyDef)nomBodyDef).Type == (ExtensibleEnum<DesignBodyType>)(DesignBodyType)2 && NominalFaceHelper.IsPlanarSet(body.Faces))
            {
                return DesignBodyType.Layout;
            }
            return DesignBodyType.OpenForm;
        }

        /// <summary>
        /// Picks the default type from the body's geometry, then applies it.
        /// </summary>
        private static void CreatePresentation(INominalBodyDef nomBodyDef)
        {
            DesignBodyType bodyType = GetDefaultBodyType(nomBodyDef);
            CreatePresentation(nomBodyDef, bodyType);
        }

        /// <summary>
        /// Does nothing for a null or deleted definition. Otherwise it sets the type and that
        /// type's default fill style. When the type has a default name, it renames the caption
        /// whose subject is this definition, or creates a new caption if none exists. A missing
        /// name returns after type and fill have already been set.
        /// </summary>
        private static void CreatePresentation(INominalBodyDef nomBodyDef, DesignBodyType type)
        {
            if (nomBodyDef == null || ((IDefinition)nomBodyDef).IsDeleted)
            {
                return;
            }
            ((IDesignBodyDef)nomBodyDef).Type = (ExtensibleEnum<DesignBodyType>)type;
            FillStyle fillStyle;
            NominalBody.GetDefaultFillStyleFromBodyType(type, out fillStyle);
            ((IHasFillStyleDef)nomBodyDef).OverrideFillStyle = fillStyle;
            string bodyName;
            NominalBody.GetDefaultBodyNameFromBodyType(type, out bodyName);
            if (bodyName == null)
            {
                return;
            }
            IPresentationDef presentationDef = Presentation.GetPresentationDef(((IDefinition)nomBodyDef).Document);
            // Captions are matched by reference to this definition, and only the first match is
            // renamed.
            bool captionFound = false;
            foreach (ICaptionDef captionDef in ((IDefinition)presentationDef).GetChildren<ICaptionDef>())
            {
                if (ReferenceEquals(((IWrapperDef)captionDef).Subject, nomBodyDef))
                {
                    ((IHasName)captionDef).Name = bodyName;
                    captionFound = true;
                    break;
                }
            }
            if (!captionFound)
            {
                new CaptionDef(presentationDef, (IDefinition)nomBodyDef, bodyName, (CaptionType)0);
            }
        }

        /// <summary>
        /// The key names must match the fields of NominalBodyDef_v2, because SetType makes
        /// deserialization build that proxy and later hand it to SetObjectData. Both colours are
        /// written as nullable Color values, with 0 stored as null.
        /// </summary>
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            if ((bool)SaveTemplateWithBody)
            {
                info.AddValue("template", (object)template);
            }
            info.AddValue("type", (object)type);
            System.Drawing.Color? color = overrideColor == 0
                ? (System.Drawing.Color?)null
                : System.Drawing.Color.FromArgb(overrideColor);
            info.AddValue("color", (object)color);
            color = edgeColor == 0
                ? (System.Drawing.Color?)null
                : System.Drawing.Color.FromArgb(edgeColor);
            info.AddValue("edgecolor", (object)color);
            info.AddValue("renderingStyle", (object)renderingStyle);
            info.AddValue("fillStyle", (object)overrideFillStyle);
            info.AddValue("materialId", (object)materialId);
            info.AddValue("modificationLock", (object)modificationLock);
            info.AddValue("finishStyle", (object)finishStyle);
            OblaLio.Serialization.DeserializationProxy.SetType(info, typeof(OblaLio.Serialization.NominalBodyDef_v2));
        }

        /// <summary>
        /// The back reference is moved only when Id is non-empty, because the cross-reference table
        /// is keyed by this definition's Id. Null colours come back as 0, which means no override
        /// and no edge colour.
        /// </summary>
        internal void SetObjectData(OblaLio.Serialization.NominalBodyDef_v2 data)
        {
            ISolidBody oldBody = Body;
            template = data.template;
            if (!Id.IsEmpty)
            {
                OnModelerBodyChanged(oldBody, Body);
            }
            type = data.type;
            overrideColor = data.color.HasValue ? data.color.Value.ToArgb() : 0;
            edgeColor = data.edgecolor.HasValue ? data.edgecolor.Value.ToArgb() : 0;
            renderingStyle = data.renderingStyle;
            overrideFillStyle = data.fillStyle;
            materialId = data.materialId;
            modificationLock = data.modificationLock;
            finishStyle = data.finishStyle;
        }

        /// <summary>
        /// Older data has only a template and a type, so colours, styles, material and lock keep
        /// their field defaults.
        /// </summary>
        internal void SetObjectData(OblaLio.Serialization.NominalBodyDef_v1 data)
        {
            ISolidBody oldBody = Body;
            template = data.template;
            if (!Id.IsEmpty)
            {
                OnModelerBodyChanged(oldBody, Body);
            }
            type = data.type;
        }

        public Action RemapContents(DefinitionIdMapping mapping)
        {
            return base.RemapContents(mapping);
        }

        /// <summary>
        /// Runs once the graph is complete. It drops any entry already logged for this Id and, if
        /// there is a document, adds one for the current body.
        /// </summary>
        void IDeserializationCallback.OnDeserialization(object sender)
        {
            OnModelerBodyChanged(null, Body);
        }

        /// <summary>
        /// Create, then CreatePresentation, so the new body also gets its default type, fill style
        /// and caption.
        /// </summary>
        public static INominalBodyDef CreateCompleteSlow(IPartDef parentDef, ISolidBody body, LabelOptions options)
        {
            INominalBodyDef nomBodyDef = Create(parentDef, body, options);
            CreatePresentation(nomBodyDef);
            return nomBodyDef;
        }

        /// <summary>
        /// The definition of a body under a part's definition with its faces and edges labelled, as
        /// NominalBody.Create(parent, body) labels them.
        /// </summary>
        public static INominalBodyDef Create(IPartDef parentDef, ISolidBody body)
        {
            return Create(parentDef, body, LabelOptions.LabelAll);
        }

        /// <summary>
        /// First releases any existing definition that already owns this body, so a modeler body is
        /// owned by at most one definition. Labelling runs with change-state recording disabled, so
        /// the initial labels do not append change states. The previous flag is restored in
        /// finally, even when labelling throws.
        /// </summary>
        public static INominalBodyDef Create(IPartDef parentDef, ISolidBody body, LabelOptions options)
        {
            Argument.IsNotNull("parentDef", parentDef);
            Argument.IsNotNull("body", body);
            PreCreateNominalBody(body);
            NominalBodyDef nomBodyDef = new NominalBodyDef(parentDef, body);
            bool previousDisableRecording = nomBodyDef.DisableChangeStateRecording;
            try
            {
                nomBodyDef.DisableChangeStateRecording = true;
                LabelNewBodyGeometry(nomBodyDef, body, options);
            }
            finally
            {
                nomBodyDef.DisableChangeStateRecording = previousDisableRecording;
            }
            return nomBodyDef;
        }

        /// <summary>
        /// Lets the caller supply ids. An empty body id gives the definition a fresh id, and the
        /// face and edge queries are handled the same way inside LabelNewBodyGeometry.
        /// </summary>
        public static INominalBodyDef Create(IPartDef parentDef, ISolidBody body, LabelOptions options, GetBodyObjectId bodyObjectIdQuery, GetFaceObjectId faceObjectIdQuery, GetEdgeObjectId edgeObjectIdQuery)
        {
            Argument.IsNotNull("parentDef", parentDef);
            Argument.IsNotNull("body", body);
            PreCreateNominalBody(body);
            ObjectId bodyObjectId = bodyObjectIdQuery(body);
            NominalBodyDef nomBodyDef = !bodyObjectId.IsEmpty
                ? new NominalBodyDef(parentDef, body, bodyObjectId)
                : new NominalBodyDef(parentDef, body);
            bool previousDisableRecording = nomBodyDef.DisableChangeStateRecording;
            try
            {
                nomBodyDef.DisableChangeStateRecording = true;
                LabelNewBodyGeometry(nomBodyDef, body, options, faceObjectIdQuery, edgeObjectIdQuery);
            }
            finally
            {
                nomBodyDef.DisableChangeStateRecording = previousDisableRecording;
            }
            return nomBodyDef;
        }

        /// <summary>
        /// These static properties expose the shared tracker's counters.
        /// AppearanceGlobalUpdateState advances only for increments that happen during
        /// BackupAppearance.
        /// </summary>
        public static DefinitionGlobalUpdateState AppearanceGlobalUpdateState
        {
            get { return GlobalUpdateStateTracker.Instance.AppearanceUpdateState; }
        }

        public static DefinitionGlobalUpdateState GlobalUpdateState
        {
            get { return GlobalUpdateStateTracker.Instance.UpdateState; }
        }

        public static DefinitionGlobalUpdateState CreationUpdateState
        {
            get { return GlobalUpdateStateTracker.Instance.CreationUpdateState; }
        }

        public static DefinitionGlobalUpdateState DeletionUpdateState
        {
            get { return GlobalUpdateStateTracker.Instance.DeletionUpdateState; }
        }

        public static DefinitionGlobalUpdateState CreationOrDeletionUpdateState
        {
            get { return GlobalUpdateStateTracker.Instance.CreationOrDeletionUpdateState; }
        }

        public static DefinitionGlobalUpdateStateKey GlobalUpdateStateKey
        {
            get { return ((Definition.DefinitionGlobalUpdateStateTrackerBase)GlobalUpdateStateTracker.Instance).Key; }
        }

        /// <summary>
        /// The released definition is backed up, loses its template and invalidates its document's
        /// worker before the new definition takes over the body.
        /// </summary>
        protected internal static void PreCreateNominalBody(ISolidBody body)
        {
            INominalBodyDef existing = NominalBodyToBodyCrossReferenceTable.Instance.GetExistingNominalBodyDefFromModelerBody(body);
            if (existing != null)
            {
                ((NominalBodyDef)existing).ReleaseBody();
            }
        }

        /// <summary>
        /// Each LabelOptions bit is tested on its own. With LabelFaces only, every face gets a new
        /// face definition and its id, and edges stay unlabelled. Each label call passes true for
        /// doBackup.
        /// </summary>
        protected internal static void LabelNewBodyGeometry(INominalBodyDef nomBodyDef, ISolidBody body, LabelOptions options)
        {
            if ((options & LabelOptions.LabelFaces) != 0)
            {
                foreach (IFace face in ((IBodyWithFacesInternal)body).Faces)
                {
                    INominalFaceDef faceDef = NominalFaceDef.Create(nomBodyDef);
                    nomBodyDef.LabelFace(face, faceDef.Id, true);
                }
            }
            if ((options & LabelOptions.LabelEdges) != 0)
            {
                foreach (IEdge edge in ((IBodyWithEdgesInternal)body).Edges)
                {
                    nomBodyDef.LabelEdge(edge, NominalEdgeDef.Create(nomBodyDef).Id, true);
                }
            }
        }

        /// <summary>
        /// Each face and edge gets the id its query returns, or a newly created definition's id
        /// when the query returns the empty id.
        /// </summary>
        protected internal static void LabelNewBodyGeometry(INominalBodyDef nomBodyDef, ISolidBody body, LabelOptions options, GetFaceObjectId faceObjectIdQuery, GetEdgeObjectId edgeObjectIdQuery)
        {
            if ((options & LabelOptions.LabelFaces) != 0)
            {
                foreach (IFace face in ((IBodyWithFacesInternal)body).Faces)
                {
                    ObjectId faceObjectId = faceObjectIdQuery(face);
                    INominalFaceDef faceDef = !faceObjectId.IsEmpty
                        ? NominalFaceDef.CreateWithObjectId(nomBodyDef, faceObjectId)
                        : NominalFaceDef.Create(nomBodyDef);
                    nomBodyDef.LabelFace(face, faceDef.Id, true);
                }
            }
            if ((options & LabelOptions.LabelEdges) != 0)
            {
                foreach (IEdge edge in ((IBodyWithEdgesInternal)body).Edges)
                {
                    ObjectId edgeObjectId = edgeObjectIdQuery(edge);
                    INominalEdgeDef edgeDef = !edgeObjectId.IsEmpty
                        ? NominalEdgeDef.CreateWithObjectId(nomBodyDef, edgeObjectId)
                        : NominalEdgeDef.Create(nomBodyDef);
                    nomBodyDef.LabelEdge(edge, edgeDef.Id, true);
                }
            }
        }

        /// <summary>
        /// Matches the material by name in the target document. When no material there has that
        /// name, materialId is left unchanged. A non-empty materialId must resolve to an
        /// IMaterialDef in the current document, because of the cast.
        /// </summary>
        protected internal override void PrepareForMerge(IDocument newDoc)
        {
            base.PrepareForMerge(newDoc);
            if (!materialId.IsEmpty)
            {
                IMaterialDef oldMaterial = (IMaterialDef)Document.GetDefinition(materialId);
                IMaterialDef newMaterial = MaterialDef.GetMaterial(newDoc, oldMaterial.Name);
                if (newMaterial != null)
                {
                    materialId = ((IDefinition)newMaterial).Id;
                }
            }
        }

        public INominalBody GetEvaluation(IEvalContext context)
        {
            return (INominalBody)base.GetEvaluation(context);
        }

        /// <summary>
        /// Skips the key that DeleteUnmanagedData on this thread is disposing. Any other deleted
        /// body marks only its owning definition invalid in that definition's worker.
        /// </summary>
        private static void ModelerEvents_ModelerBodyDeleted(object sender, SubjectEventArgs<Key<ISolidBody>> e)
        {
            Key<ISolidBody> subject = e.Subject;
            if (subject != bodyKeyToIgnoreInModelerBodyDeleted)
            {
                NominalBodyDefUpdateWorker.Invalidate(subject);
            }
        }

        public override DefinitionUpdateWorker CreateDefinitionUpdateWorker()
        {
            return new NominalBodyDefUpdateWorker();
        }

        public override DefinitionUpdateWorkerKey UpdateWorkerKey
        {
            get { return definitionUpdateWorkerKey; }
        }

        /// <summary>
        /// Valid only while a template exists and its body is not deleted. Update reports the
        /// result after a successful base update.
        /// </summary>
        public bool IsValid
        {
            get { return template != null && !((ITopology)template.Body).IsDeleted; }
        }

        public override bool Update()
        {
            if (!base.Update())
            {
                return false;
            }
            return IsValid;
        }

        public override IEvaluation CreateEvaluation(IEvalContext context)
        {
            return new NominalBody(context, this);
        }

        /// <summary>
        /// A clone copies the template, not a backup of it, and starts without a back reference.
        /// </summary>
        public override IDefinition Clone()
        {
            return new NominalBodyDef(this, false);
        }

        /// <summary>
        /// Does nothing when there are no cached values. A null state, or states that are not
        /// adjacent in the history, clear every cache. Otherwise every change between the two
        /// states must be a TransformBodyChange: the transforms are composed, each new one
        /// multiplied on the left, and applied to the caches. Any other kind of change clears them.
        /// For example, translations by (1,0,0) and then (0,2,0) move a cached centre (0,0,0) to
        /// (1,2,0).
        /// </summary>
        private void OnChangeStateChanged(ChangeState oldState, ChangeState newState)
        {
            if (!this.AnySavedGeometryProperties)
            {
                return;
            }
            if (oldState == null || newState == null)
            {
                this.ClearSavedGeometryProperties();
            }
            else if (!ChangeHistory.AreAdjacent(oldState, newState))
            {
                this.ClearSavedGeometryProperties();
            }
            else
            {
                Matrix identity = Matrix.Identity;
                foreach (ChangeState change in ChangeHistory.WalkChangesBetween(newState, oldState))
                {
                    TransformBodyChange transformBodyChange = change as TransformBodyChange;
                    if (transformBodyChange == null)
                    {
                        this.ClearSavedGeometryProperties();
                        return;
                    }
                    identity = transformBodyChange.Transform * identity;
                }
                this.TransformSavedGeometryProperties(identity);
            }
        }

        /// <summary>
        /// Returns null for a missing or empty cache, for a null transform, or for any transform
        /// other than a translation, since a rotation changes which point is extreme in fixed
        /// directions. An identity transform returns the same dictionary instance. A translation by
        /// (0,0,5) maps a cached (1,1,1) to (1,1,6).
        /// </summary>
        private static Dictionary<StandardVectorTripleCode, Point3D> TryCreateTransformedCopyOrNull(Dictionary<StandardVectorTripleCode, Point3D> savedExtremePoints, Matrix transform)
        {
            if (savedExtremePoints == null || savedExtremePoints.Count < 1)
            {
                return null;
            }
            if (transform == null)
            {
                return null;
            }
            if (transform.IsIdentity)
            {
                return savedExtremePoints;
            }
            if (!transform.IsTranslation(false))
            {
                return null;
            }
            Dictionary<StandardVectorTripleCode, Point3D> dictionary = new Dictionary<StandardVectorTripleCode, Point3D>(savedExtremePoints.Count);
            foreach (KeyValuePair<StandardVectorTripleCode, Point3D> savedExtremePoint in savedExtremePoints)
            {
                dictionary[savedExtremePoint.Key] = transform * savedExtremePoint.Value;
            }
            return dictionary;
        }

        /// <summary>
        /// The old state is read before the change is recorded, so OnChangeStateChanged can compare
        /// the two states and carry the caches along.
        /// </summary>
        protected override void RecordChange(ChangeState change)
        {
            if (DisableChangeStateRecording)
            {
                return;
            }
            ChangeState oldState = changeHistory.CurrentState;
            changeHistory.RecordChange(change);
            OnChangeStateChanged(oldState, change);
        }

        /// <summary>
        /// Used when the state is set directly rather than recorded, for example when returning to
        /// an earlier state. The caches are then adjusted the same way as after RecordChange.
        /// </summary>
        public override ChangeState ChangeState
        {
            get { return changeHistory.CurrentState; }
            set
            {
                ChangeState oldState = changeHistory.CurrentState;
                changeHistory.CurrentState = value;
                OnChangeStateChanged(oldState, value);
            }
        }

        public IEnumerable<ChangeState> WalkChanges(ChangeState sinceState)
        {
            return changeHistory.WalkChanges(sinceState);
        }

        /// <summary>
        /// A backup keeps a backed-up template and the back-reference flag, unlike Clone.
        /// </summary>
        protected internal override Definition CreateBackup()
        {
            return new NominalBodyDef(this, true);
        }

        /// <summary>
        /// When copyUnmanagedData is true, the template is copied as Clone does; when it is false,
        /// the path is the same as CreateBackup.
        /// </summary>
        protected internal override Definition Clone(bool copyUnmanagedData)
        {
            return new NominalBodyDef(this, !copyUnmanagedData);
        }

        protected internal override void Added(IDocument doc)
        {
            base.Added(doc);
            GlobalUpdateStateTracker.Instance.OnAdded(doc);
        }

        protected override void BackedUp()
        {
            base.BackedUp();
            GlobalUpdateStateTracker.Instance.OnModified(Document);
        }

        /// <summary>
        /// The tracker is notified even while undo is rolling. During a roll the back references
        /// stay as they are; otherwise the entry is moved from the old document to the new one, and
        /// added only when there is a body and a new document.
        /// </summary>
        protected override void DocumentChanged(IDocument oldDoc, IDocument newDoc)
        {
            base.DocumentChanged(oldDoc, newDoc);
            GlobalUpdateStateTracker.Instance.OnDocumentChanged(oldDoc, newDoc);
            if (UndoManagerBase.Instance.IsRolling)
            {
                return;
            }
            if (backReferenceLoggingInitiated)
            {
                NominalBodyToBodyCrossReferenceTable.Instance.RemoveModelerBodyBackReference(oldDoc, Id);
            }
            if (Body != null && newDoc != null)
            {
                backReferenceLoggingInitiated = true;
                NominalBodyToBodyCrossReferenceTable.Instance.AddModelerBodyBackReference(newDoc, Id, Body);
            }
        }

        /// <summary>
        /// Moves the cross-reference entry from the old id to the new id within the current
        /// document, with the same rule about undo rolling as DocumentChanged.
        /// </summary>
        protected override void IdChanged(ObjectId oldId, ObjectId newId)
        {
            base.IdChanged(oldId, newId);
            GlobalUpdateStateTracker.Instance.OnIdChanged(Document);
            if (UndoManagerBase.Instance.IsRolling)
            {
                return;
            }
            if (backReferenceLoggingInitiated)
            {
                NominalBodyToBodyCrossReferenceTable.Instance.RemoveModelerBodyBackReference(Document, oldId);
            }
            if (Body != null && Document != null)
            {
                backReferenceLoggingInitiated = true;
                NominalBodyToBodyCrossReferenceTable.Instance.AddModelerBodyBackReference(Document, newId, Body);
            }
        }

        private void RemoveModelerBodyBackReference(IDocument doc)
        {
            if (!backReferenceLoggingInitiated)
            {
                return;
            }
            NominalBodyToBodyCrossReferenceTable.Instance.RemoveModelerBodyBackReference(doc, Id);
        }

        private void AddModelerBodyBackReference(IDocument doc, ISolidBody body)
        {
            if (body == null || doc == null)
            {
                return;
            }
            backReferenceLoggingInitiated = true;
            NominalBodyToBodyCrossReferenceTable.Instance.AddModelerBodyBackReference(doc, Id, body);
        }

        private void OnModelerBodyChanged(ISolidBody oldBody, ISolidBody newBody)
        {
            OnModelerBodyChanged(Document, oldBody, newBody);
        }

        /// <summary>
        /// Does nothing when the body is unchanged. Removal is by this definition's Id, not by
        /// body, so replacing one body with another drops the old entry before the new body is
        /// logged. A null new body only removes the entry.
        /// </summary>
        private void OnModelerBodyChanged(IDocument doc, ISolidBody oldBody, ISolidBody newBody)
        {
            if (oldBody == newBody)
            {
                return;
            }
            RemoveModelerBodyBackReference(doc);
            if (newBody != null)
            {
                AddModelerBodyBackReference(doc, newBody);
            }
        }

        /// <summary>
        /// Adds the body's text under the "Body" key only when the DefaultModeler check is false.
        /// Any exception while building the text falls back to the base format.
        /// </summary>
        protected override StringFormat StringFormat
        {
            get
            {
                try
                {
                    StringFormat format = base.StringFormat;
                    if (!DefaultModeler.IsParasolid)
                    {
                        IBody body = Body;
                        if (body == null)
                        {
                            format.AddProperty<string>("Body", " -- null -- ");
                        }
                        else
                        {
                            format.AddProperty<string>("Body", StringHelper.SafeToString(body));
                        }
                    }
                    return format;
                }
                catch (Exception)
                {
                    return base.StringFormat;
                }
            }
        }

        /// <summary>
        /// Returns null whenever the template is null, for example after ReleaseBody or for a
        /// definition created from a parent only.
        /// </summary>
        protected ISolidBody Body
        {
            get
            {
                if (template != null)
                {
                    return template.Body;
                }
                return null;
            }
        }

        public IRawFormTemplate RawFormTemplate
        {
            get { return template; }
        }

        public bool IsLightweight
        {
            get { return Body != null && Body is IStrideBody; }
        }

        /// <summary>
        /// Creates a template around an empty solid body on first demand and returns the same
        /// template afterwards.
        /// </summary>
        protected IRawFormTemplate DemandRawFormTemplate()
        {
            if (template == null)
            {
                template = new RawFormTemplate(ModelerHelper.CreateEmptySolidBody());
            }
            return template;
        }

        /// <summary>
        /// The backup captures the face's current label before the new one is written, so undo
        /// restores the previous id. A template must exist.
        /// </summary>
        public void LabelFace(IFace modFace, ObjectId faceId, bool doBackup = true)
        {
            Argument.IsNotNull("modFace", modFace);
            if (doBackup)
            {
                BackupIncremental<NominalBodyDef>(() => new BackupLabelFace(Document, this, modFace));
            }
            template.LabelFace(modFace, faceId);
        }

        /// <summary>
        /// Edges follow the same backup-then-label order as LabelFace.
        /// </summary>
        public void LabelEdge(IEdge modEdge, ObjectId edgeId, bool doBackup = true)
        {
            Argument.IsNotNull("modEdge", modEdge);
            if (doBackup)
            {
                BackupIncremental<NominalBodyDef>(() => new BackupLabelEdge(Document, this, modEdge));
            }
            template.LabelEdge(modEdge, edgeId);
        }

        /// <summary>
        /// The incremental backup records the old type, with an identity transform as its change
        /// state, so cached geometry is kept across a type change.
        /// </summary>
        public ExtensibleEnum<DesignBodyType> Type
        {
            get { return type; }
            set
            {
                if (type == value)
                {
                    return;
                }
                BackupIncremental<NominalBodyDef>(() => new BackupType(Document, this), (ChangeState)new TransformBodyChange(Matrix.Identity));
                type = value;
            }
        }

        /// <summary>
        /// The new definition has no template; SeparateFaces assigns one to it.
        /// </summary>
        INominalBodyDef INominalBodyDef.CreateNewBodyDef(IPartDef parent)
        {
            return new NominalBodyDef(parent);
        }

        /// <summary>
        /// Backs up this definition, then lets its own template split off the given faces into a
        /// second template. A null result returns null without creating a new body. Otherwise the
        /// faces move to a new sibling body: edge definitions are created for each template's
        /// LeftOverModelerEdges, and every edge of the separated body is re-parented to the new
        /// definition. Each split edge is replaced on this side, and the replacement is logged.
        /// </summary>
        INominalBodyDef INominalBodyDef.SeparateFaces(ICollection<INominalFaceDef> faceDefs, bool heal, CopyTracker copyTracker)
        {
            Backup();
            ICollection<ObjectId> faceIds = OblaLio.Collections.CollectionHelper.ConvertAll<INominalFaceDef, ObjectId>(faceDefs, faceDef => faceDef.Id);
            ISolidBody originalBody = template.Body;
            try
            {
                IDictionary<IEdge, IEdge> splitEdges = new Dictionary<IEdge, IEdge>();
                RawFormTemplate remainingTemplate = template;
                RawFormTemplate separatedTemplate = remainingTemplate.SeparateFaces(faceIds, heal, splitEdges, copyTracker);
                if (separatedTemplate == null)
                {
                    return null;
                }
                IPartDef parentPart = (IPartDef)((IDefinition)this).Parent;
                NominalBodyDef newBodyDef = (NominalBodyDef)((INominalBodyDef)this).CreateNewBodyDef(parentPart);
                foreach (INominalFaceDef faceDef in faceDefs)
                {
                    faceDef.Parent = newBodyDef;
                }
                // These labels must exist before the next loop, because that loop resolves a
                // design edge id for every edge of the separated body.
                foreach (IEdge edge in separatedTemplate.LeftOverModelerEdges)
                {
                    NominalEdgeDef edgeDef = new NominalEdgeDef((INominalBodyDef)newBodyDef);
                    separatedTemplate.LabelEdge(edge, edgeDef.Id);
                }
                // Every edge id must resolve to an INominalEdgeDef in this document, because of
                // the cast.
                foreach (IEdge edge in ((IBodyWithEdgesInternal)separatedTemplate.Body).Edges)
                {
                    ObjectId edgeId = separatedTemplate.GetDesignEdgeId(edge);
                    ((INominalEdgeDef)Document.GetDefinition(edgeId)).Parent = newBodyDef;
                }
                foreach (IEdge edge in remainingTemplate.LeftOverModelerEdges)
                {
                    NominalEdgeDef edgeDef = new NominalEdgeDef((INominalBodyDef)this);
                    remainingTemplate.LabelEdge(edge, edgeDef.Id);
                }
                // Each key is an edge left on this body, and its value is the matching edge on the
                // separated body. The old definition is deleted and replaced by a new one; the log
                // maps the old id to both the new id and the separated edge's id.
                foreach (IEdge edge in splitEdges.Keys)
                {
                    ObjectId oldEdgeId = remainingTemplate.GetDesignEdgeId(edge);
                    INominalEdgeDef oldEdgeDef = (INominalEdgeDef)Document.GetDefinition(oldEdgeId);
                    IEdge separatedEdge = splitEdges[edge];
                    ObjectId separatedEdgeId = separatedTemplate.GetDesignEdgeId(separatedEdge);
                    INominalEdgeDef separatedEdgeDef = (INominalEdgeDef)Document.GetDefinition(separatedEdgeId);
                    oldEdgeDef.Delete();
                    // The label is first cleared to the empty id and then set to the new
                    // definition's id.
                    remainingTemplate.LabelEdge(edge, ObjectId.Empty);
                    NominalEdgeDef newEdgeDef = new NominalEdgeDef((INominalBodyDef)this);
                    remainingTemplate.LabelEdge(edge, newEdgeDef.Id);
                    Document.LogReplacement(oldEdgeDef.Id, OblaLio.Collections.CollectionHelper.Create<ObjectId>(new ObjectId[] { newEdgeDef.Id, separatedEdgeDef.Id }));
                }
                // The new definition takes the separated template directly and registers its back
                // reference.
                newBodyDef.template = separatedTemplate;
                newBodyDef.OnModelerBodyChanged(null, separatedTemplate.Body);
                return newBodyDef;
            }
            finally
            {
                // Runs on success, on a null result and on exceptions, so this definition's back
                // reference follows whatever body its template now holds.
                ISolidBody currentBody = Body;
                if (currentBody != originalBody)
                {
                    OnModelerBodyChanged(originalBody, currentBody);
                }
            }
        }

        /// <summary>
        /// Composes only the TransformBodyChange entries since sinceState and skips every other
        /// change, unlike OnChangeStateChanged, which clears its caches when it meets one. A move
        /// by +x and then by -x gives the identity, so the method returns false with trans set to
        /// the identity.
        /// </summary>
        public bool TryGetTransformChange(ChangeState sinceState, out Matrix trans)
        {
            trans = Matrix.Identity;
            foreach (ChangeState change in WalkChanges(sinceState))
            {
                TransformBodyChange transformBodyChange = change as TransformBodyChange;
                if (transformBodyChange != null)
                {
                    trans = transformBodyChange.Transform * trans;
                }
            }
            return !trans.IsIdentity;
        }

        private void ClearSavedGeometryProperties()
        {
            savedExtremePoints = null;
            savedVolume = null;
            savedCenterOfGravity = null;
        }

        /// <summary>
        /// Extreme points are rebuilt or dropped by TryCreateTransformedCopyOrNull. Volume and
        /// centre of gravity use the Matrix multiplication operators for double and Point3D values.
        /// </summary>
        private void TransformSavedGeometryProperties(Matrix trans)
        {
            savedExtremePoints = TryCreateTransformedCopyOrNull(savedExtremePoints, trans);
            if (savedVolume.HasValue)
            {
                savedVolume = trans * savedVolume.Value;
            }
            if (savedCenterOfGravity.HasValue)
            {
                savedCenterOfGravity = trans * savedCenterOfGravity.Value;
            }
        }

        private bool AnySavedGeometryProperties
        {
            get
            {
                return (savedExtremePoints != null && savedExtremePoints.Count > 0)
                    || savedVolume.HasValue
                    || savedCenterOfGravity.HasValue;
            }
        }

        /// <summary>
        /// Uses (ModelerBehavior)100, the only behaviour value for which the overload below reads
        /// and fills the cache.
        /// </summary>
        public bool TryGetExtremePoint(Direction dir1, Direction dir2, Direction dir3, out Point3D extremePoint)
        {
            return TryGetExtremePoint(dir1, dir2, dir3, (ModelerBehavior)100, out extremePoint);
        }

        /// <summary>
        /// The cache is bypassed for any other behaviour, when the debug key is present, or when
        /// the three directions have no standard triple code. A cache hit returns directly. A miss
        /// asks the body and stores only successful results, so failures are retried on every call.
        /// The dictionary is created lazily with capacity 1.
        /// </summary>
        public bool TryGetExtremePoint(Direction dir1, Direction dir2, Direction dir3, ModelerBehavior modelerBehavior, out Point3D extremePoint)
        {
            if (modelerBehavior != (ModelerBehavior)100 || DebugKeys.ContainsKey("NominalBodyDef_DisableExtremePointCache"))
            {
                return BoundedSpatialHelper.TryGetExtremePoint((IHasExtremePoints)Body, dir1, dir2, dir3, modelerBehavior, out extremePoint);
            }
            StandardVectorTripleCode tripleCode;
            if (!BoundedGeometricHelper.TryGetStandardVectorTripleCode(dir1, dir2, dir3, out tripleCode))
            {
                return BoundedSpatialHelper.TryGetExtremePoint((IHasExtremePoints)Body, dir1, dir2, dir3, modelerBehavior, out extremePoint);
            }
            if (savedExtremePoints != null && savedExtremePoints.TryGetValue(tripleCode, out extremePoint))
            {
                return true;
            }
            if (!BoundedSpatialHelper.TryGetExtremePoint((IHasExtremePoints)Body, dir1, dir2, dir3, modelerBehavior, out extremePoint))
            {
                return false;
            }
            if (savedExtremePoints == null)
            {
                savedExtremePoints = new Dictionary<StandardVectorTripleCode, Point3D>(1);
            }
            savedExtremePoints[tripleCode] = extremePoint;
            return true;
        }

        /// <summary>
        /// Fails for a missing or deleted body. A cached volume wins next. Layout and OpenForm
        /// bodies report 0 without caching. For other types, one mass-properties query caches both
        /// volume and centre of gravity; a failed query caches nothing.
        /// </summary>
        public bool TryGetVolume(out double volume)
        {
            ISolidBody body = Body;
            if (body == null || ((ITopology)body).IsDeleted)
            {
                return TryGetHelper.Failed<double>(out volume);
            }
            if (savedVolume.HasValue)
            {
                volume = savedVolume.Value;
                return true;
            }
            if (Type.Value == DesignBodyType.Layout || Type.Value == DesignBodyType.OpenForm)
            {
                volume = 0d;
                return true;
            }
            IList<OblaLio.Collections.Pair<double, Direction>> principalAxes;
            Point3D centerOfGravity;
            double massPropertyValue;
            if (!((IBodyInternal)body).TryGetMassProperties(out volume, out centerOfGravity, false, out principalAxes, out massPropertyValue))
            {
                return TryGetHelper.Failed<double>(out volume);
            }
            savedVolume = volume;
            savedCenterOfGravity = centerOfGravity;
            return true;
        }

        /// <summary>
        /// This bit is kept only in memory. IsLocked and IsLockedNormally report false while it is
        /// set.
        /// </summary>
        public override bool OverrideLock
        {
            get { return (temporaryFlags & TemporaryFlags.OverrideLock) == TemporaryFlags.OverrideLock; }
            set
            {
                if (value)
                {
                    temporaryFlags |= TemporaryFlags.OverrideLock;
                }
                else
                {
                    temporaryFlags &= ~TemporaryFlags.OverrideLock;
                }
            }
        }

        /// <summary>
        /// While this bit is set, RecordChange returns without touching the change history; the
        /// Create methods set it only around the labelling of new geometry.
        /// </summary>
        private bool DisableChangeStateRecording
        {
            get { return (temporaryFlags & TemporaryFlags.DisableChangeStateRecording) == TemporaryFlags.DisableChangeStateRecording; }
            set
            {
                if (value)
                {
                    temporaryFlags |= TemporaryFlags.DisableChangeStateRecording;
                }
                else
                {
                    temporaryFlags &= ~TemporaryFlags.DisableChangeStateRecording;
                }
            }
        }

        /// <summary>
        /// OverrideLock is set while backing up, so IsLocked reports false and the lock on a locked
        /// definition can itself be changed. The previous override value is restored in finally.
        /// The new value is stored only after the backup has succeeded.
        /// </summary>
        ModificationLockType IHasModificationLock.ModificationLock
        {
            get { return (ModificationLockType)modificationLock; }
            set
            {
                if ((ExtensibleEnum<ModificationLockType>)value == modificationLock)
                {
                    return;
                }
                bool previousOverrideLock = OverrideLock;
                try
                {
                    OverrideLock = true;
                    Backup((ChangeState)new TransformBodyChange(Matrix.Identity));
                }
                finally
                {
                    OverrideLock = previousOverrideLock;
                }
                modificationLock = (ExtensibleEnum<ModificationLockType>)value;
            }
        }

        /// <summary>
        /// The document's worker is invalidated before the body is dropped. The backup comes before
        /// template is cleared, so undo can restore the template. The back reference is then
        /// removed.
        /// </summary>
        internal void ReleaseBody()
        {
            NominalBodyDefUpdateWorker.FindAndInvalidate(Document);
            ISolidBody oldBody = Body;
            Backup();
            template = null;
            OnModelerBodyChanged(oldBody, null);
        }

        /// <summary>
        /// The document is read before the base call and used for the tracker notification at the
        /// end. The body's key is set as the one to ignore while the body is disposed, and the
        /// previous key is restored in finally, so nested calls on one thread work. Nothing is done
        /// without a template.
        /// </summary>
        protected internal override void DeleteUnmanagedData()
        {
            IDocument doc = Document;
            base.DeleteUnmanagedData();
            ISolidBody oldBody = Body;
            if (template == null)
            {
                return;
            }
            Key<ISolidBody> previousKeyToIgnore = bodyKeyToIgnoreInModelerBodyDeleted;
            try
            {
                bodyKeyToIgnoreInModelerBodyDeleted = template.Body.Key;
                ((IDisposable)template.Body).Dispose();
            }
            finally
            {
                bodyKeyToIgnoreInModelerBodyDeleted = previousKeyToIgnore;
            }
            OnModelerBodyChanged(oldBody, null);
            GlobalUpdateStateTracker.Instance.OnDeleteUnmanagedData(doc);
        }

        /// <summary>
        /// OverrideLock always unlocks. A parent part with no usages is also treated as unlocked.
        /// Otherwise the result is true only when the stored lock is DefinitionLocked.
        /// </summary>
        protected override bool IsLocked
        {
            get
            {
                if (OverrideLock)
                {
                    return false;
                }
                PartDef parentPart = GetParent<PartDef>();
                if (parentPart != null && parentPart.UsageCount.Count < 1)
                {
                    return false;
                }
                return modificationLock == (ExtensibleEnum<ModificationLockType>)ModificationLockType.DefinitionLocked;
            }
        }

        /// <summary>
        /// Applies exactly the same three rules as IsLocked.
        /// </summary>
        protected override bool IsLockedNormally
        {
            get
            {
                if (OverrideLock)
                {
                    return false;
                }
                PartDef parentPart = GetParent<PartDef>();
                if (parentPart != null && parentPart.UsageCount.Count < 1)
                {
                    return false;
                }
                return modificationLock == (ExtensibleEnum<ModificationLockType>)ModificationLockType.DefinitionLocked;
            }
        }

        /// <summary>
        /// The source body is read before the source releases it; ReleaseBody backs up the source,
        /// nulls its template and invalidates its worker. The back reference then moves to the
        /// source body, this definition's old body is disposed, and a new template wraps the source
        /// body. This definition must have a template.
        /// </summary>
        public virtual void ReplaceContents(INominalBodyDef sourceNomBodyDef)
        {
            Backup();
            ISolidBody sourceBody = sourceNomBodyDef.RawFormTemplate.Body;
            ((NominalBodyDef)sourceNomBodyDef).ReleaseBody();
            OnModelerBodyChanged(template.Body, sourceBody);
            ((IDisposable)template.Body).Dispose();
            template = new RawFormTemplate(sourceBody);
        }

        /// <summary>
        /// A single shared instance. The appearance update state follows the general update state
        /// only for increments that happen inside BackupAppearance. The first such advance after
        /// each undo mark records an undo action that restores the earlier appearance state.
        /// </summary>
        private sealed class GlobalUpdateStateTracker : Definition.DefinitionGlobalUpdateStateTracker<INominalBodyDef>
        {
            /// <summary>
            /// These are volatile because they are read and written outside locks; the modification
            /// level changes only through Interlocked calls.
            /// </summary>
            private volatile int appearanceUpdateState;
            private volatile bool isFullyBackedUp;
            private volatile int appearanceModificationLevel;

            /// <summary>
            /// Subscribes to undo mark changes, so that isFullyBackedUp is reset at each new mark.
            /// </summary>
            private GlobalUpdateStateTracker()
            {
                DocumentRelatedUndoableTable.Instance.CurrentMarkSet += OnCurrentMarkSet;
            }

            /// <summary>
            /// The appearance state starts equal to the initial general update state.
            /// </summary>
            protected override void OnConstructed(int updateState)
            {
                base.OnConstructed(updateState);
                appearanceUpdateState = updateState;
            }

            public static GlobalUpdateStateTracker Instance
            {
                get { return Singleton<GlobalUpdateStateTracker>.Instance; }
            }

            public DefinitionGlobalUpdateState AppearanceUpdateState
            {
                get { return new DefinitionGlobalUpdateState(appearanceUpdateState); }
            }

            /// <summary>
            /// This is a counter, not a flag, so nested BackupAppearance calls stay inside the
            /// appearance window until the outermost call finishes.
            /// </summary>
            internal void OnAppearanceModifying()
            {
                System.Threading.Interlocked.Increment(ref appearanceModificationLevel);
            }

            internal void OnAppearanceModified()
            {
                System.Threading.Interlocked.Decrement(ref appearanceModificationLevel);
            }

            /// <summary>
            /// Ignores increments that already equal the appearance state, and increments made
            /// outside an appearance modification. Otherwise it adds at most one undo action per
            /// mark, before it takes on the new state.
            /// </summary>
            protected override void OnUpdateStateIncremented(int newUpdateState, DefinitionGlobalUpdateStateIncrement flags)
            {
                base.OnUpdateStateIncremented(newUpdateState, flags);
                if (newUpdateState == appearanceUpdateState)
                {
                    return;
                }
                if (appearanceModificationLevel > 0)
                {
                    if (!isFullyBackedUp)
                    {
                        ((BasicUndoable)DocumentRelatedUndoableTable.Instance).AddUndoAction(new BackupAppearanceGlobackUpdateStateTracker(this));
                    }
                    isFullyBackedUp = true;
                    appearanceUpdateState = newUpdateState;
                }
            }

            private void OnCurrentMarkSet(object sender, EventArgs e)
            {
                isFullyBackedUp = false;
            }

            /// <summary>
            /// Captures the appearance state when it is created, and Apply writes that value back.
            /// Its redo action captures whatever state is current when redo is prepared.
            /// </summary>
            private class BackupAppearanceGlobackUpdateStateTracker : IUndoAction
            {
                private readonly GlobalUpdateStateTracker tracker;
                private readonly int appearanceUpdateState;

                public BackupAppearanceGlobackUpdateStateTracker(GlobalUpdateStateTracker tracker)
                {
                    this.tracker = tracker;
                    appearanceUpdateState = tracker.appearanceUpdateState;
                }

                public IUndoAction GetRedoAction()
                {
                    return new BackupAppearanceGlobackUpdateStateTracker(tracker);
                }

                public void Apply()
                {
                    tracker.appearanceUpdateState = appearanceUpdateState;
                }

                public override string ToString()
                {
                    return string.Format("{0}: layerUpdateState={1}, {2}", base.ToString(), appearanceUpdateState.ToString(), tracker);
                }
            }
        }

        /// <summary>
        /// Validity is Valid, PartiallyValid with a short list of body ids to recheck, or Invalid,
        /// which means recheck everything. Each state change first records an undo backup, at most
        /// once per undo mark.
        /// </summary>
        public sealed class NominalBodyDefUpdateWorker : DefinitionUpdateWorker
        {
            /// <summary>
            /// Once this many ids are remembered, one more invalidation turns the worker fully
            /// Invalid instead of growing the list.
            /// </summary>
            private const int MaximumBodiesToRemember = 10;
            private static readonly DefinitionUpdateWorkerKey staticKey;
            private ValidState validity;
            private List<ObjectId> invalidBodyIds;
            /// <summary>
            /// Starts at -1, so the first state change backs up unless the document's counter is
            /// itself -1.
            /// </summary>
            private int currentMarkSetCounterAtLastBackup = -1;

            static NominalBodyDefUpdateWorker()
            {
                staticKey = DefinitionUpdateWorker.GetKey<NominalBodyDefUpdateWorker>();
            }

            public NominalBodyDefUpdateWorker() : base(staticKey)
            {
            }

            public static DefinitionUpdateWorkerKey StaticKey
            {
                get { return staticKey; }
            }

            /// <summary>
            /// Does nothing when already Valid; otherwise it backs up, forgets the remembered ids
            /// and becomes Valid.
            /// </summary>
            private void MarkValid(IDocument doc)
            {
                if (validity == ValidState.Valid)
                {
                    return;
                }
                BackupStateIfNeeded(doc);
                if (invalidBodyIds != null)
                {
                    invalidBodyIds.Clear();
                }
                validity = ValidState.Valid;
            }

            /// <summary>
            /// Backs up only when the state actually changes. The id list is cleared, because
            /// Invalid already covers every body.
            /// </summary>
            private void MarkAllInvalid(IDocument doc)
            {
                if (validity != ValidState.Invalid)
                {
                    BackupStateIfNeeded(doc);
                }
                if (invalidBodyIds != null)
                {
                    invalidBodyIds.Clear();
                }
                validity = ValidState.Invalid;
            }

            /// <summary>
            /// Ignored when the worker is already Invalid. Ids are appended without a duplicate
            /// check, so one body invalidated twice takes two slots. With 10 remembered, the 11th
            /// call makes the worker Invalid.
            /// </summary>
            private void MarkNominalBodyInvalid(IDocument doc, ObjectId<INominalBodyDef> id)
            {
                if (validity != ValidState.Valid && validity != ValidState.PartiallyValid)
                {
                    return;
                }
                if (invalidBodyIds != null && invalidBodyIds.Count >= MaximumBodiesToRemember)
                {
                    MarkAllInvalid(doc);
                    return;
                }
                BackupStateIfNeeded(doc);
                if (invalidBodyIds == null)
                {
                    invalidBodyIds = new List<ObjectId>(MaximumBodiesToRemember);
                }
                invalidBodyIds.Add(id.Id);
                validity = ValidState.PartiallyValid;
            }

            /// <summary>
            /// Adds at most one BackupState per undo mark by comparing the document's mark counter
            /// with the counter saved at the last backup.
            /// </summary>
            private void BackupStateIfNeeded(IDocument doc)
            {
                int markSetCounter = doc.CurrentUndoMarkSetCounter;
                if (markSetCounter != currentMarkSetCounterAtLastBackup)
                {
                    ((BasicUndoable)DocumentRelatedUndoableTable.Instance).AddUndoAction(new BackupState(this));
                    currentMarkSetCounterAtLastBackup = markSetCounter;
                }
            }

            /// <summary>
            /// Returns status 0 whenever the modeler cannot report body deletions, so validity is
            /// never trusted in that case. Status 3 is returned only when the worker is Valid.
            /// </summary>
            public override DefinitionUpdateWorkerStatus GetStatus(IDocument doc)
            {
                if (!DefaultModeler.Modeler.ModelerBodyDeletedEventSupported)
                {
                    return (DefinitionUpdateWorkerStatus)0;
                }
                if (validity == ValidState.Valid)
                {
                    return (DefinitionUpdateWorkerStatus)3;
                }
                return (DefinitionUpdateWorkerStatus)0;
            }

            public override void PostUpdate(Document doc, IEnumerable<IDefinitionWithUpdate> defs)
            {
            }

            /// <summary>
            /// Without deletion events, or with PartiallyValid but no list, every non-deleted
            /// definition passed in is updated. PartiallyValid updates only the remembered ids,
            /// which need not be among defs. A Valid worker updates nothing. Each path, including
            /// Valid, ends with MarkValid.
            /// </summary>
            public override void Update(Document doc, ICollection<IDefinitionWithUpdate> defs)
            {
                if (defs == null)
                {
                    return;
                }
                ValidState state = DefaultModeler.Modeler.ModelerBodyDeletedEventSupported ? validity : ValidState.Invalid;
                if (state == ValidState.PartiallyValid && invalidBodyIds == null)
                {
                    state = ValidState.Invalid;
                }
                switch (state)
                {
                    case ValidState.Invalid:
                        foreach (IDefinitionWithUpdate def in defs)
                        {
                            if (!((IDefinition)def).IsDeleted)
                            {
                                CallUpdate(doc, def);
                            }
                        }
                        break;
                    case ValidState.PartiallyValid:
                        foreach (ObjectId bodyId in invalidBodyIds)
                        {
                            CallUpdate(doc, bodyId);
                        }
                        break;
                }
                MarkValid(doc);
            }

            /// <summary>
            /// Does nothing for a null document or one without this worker.
            /// </summary>
            internal static void FindAndInvalidate(IDocument doc)
            {
                NominalBodyDefUpdateWorker worker;
                if (doc != null && doc.TryGetDefinitionUpdateWorker<NominalBodyDefUpdateWorker>(definitionUpdateWorkerKey, out worker))
                {
                    worker.MarkAllInvalid(doc);
                }
            }

            /// <summary>
            /// The body key is resolved through the cross-reference table to a document and a
            /// nominal body id. Only a resolvable definition whose worker is a
            /// NominalBodyDefUpdateWorker is marked invalid; every other case returns silently.
            /// </summary>
            internal static void Invalidate(Key<ISolidBody> bodyKey)
            {
                IDocument doc;
                ObjectId<INominalBodyDef> nomBodyId;
                if (!NominalBodyToBodyCrossReferenceTable.Instance.TryGetExistingNominalBodyDocumentFromModelerBody(bodyKey, out doc, out nomBodyId))
                {
                    return;
                }
                if (doc == null)
                {
                    return;
                }
                IDefinitionWithUpdate def = nomBodyId.Resolve(doc) as IDefinitionWithUpdate;
                if (def == null)
                {
                    return;
                }
                DefinitionUpdateWorkerKey workerKey = def.UpdateWorkerKey;
                DefinitionUpdateWorker worker;
                if (doc.TryGetDefinitionUpdateWorker<DefinitionUpdateWorker>(workerKey, out worker))
                {
                    NominalBodyDefUpdateWorker nominalWorker = worker as NominalBodyDefUpdateWorker;
                    if (nominalWorker != null)
                    {
                        nominalWorker.MarkNominalBodyInvalid(doc, nomBodyId);
                    }
                }
            }

            /// <summary>
            /// Snapshots validity, the mark counter and an array copy of the id list, so later
            /// changes to the live list do not alter the snapshot.
            /// </summary>
            private class BackupState : IUndoAction
            {
                private readonly NominalBodyDefUpdateWorker worker;
                private readonly ValidState validity;
                private readonly int currentMarkSetCounterAtLastBackup;
                private readonly ObjectId[] invalidBodyIds;

                public BackupState(NominalBodyDefUpdateWorker worker)
                {
                    this.worker = worker;
                    validity = worker.validity;
                    if (worker.invalidBodyIds != null && worker.invalidBodyIds.Count > 0)
                    {
                        invalidBodyIds = worker.invalidBodyIds.ToArray();
                    }
                    else
                    {
                        invalidBodyIds = null;
                    }
                    currentMarkSetCounterAtLastBackup = worker.currentMarkSetCounterAtLastBackup;
                }

                public IUndoAction GetRedoAction()
                {
                    return new BackupState(worker);
                }

                /// <summary>
                /// An empty or null snapshot clears the live list. Otherwise the list is created or
                /// cleared and then refilled from the snapshot.
                /// </summary>
                public void Apply()
                {
                    worker.validity = validity;
                    if (invalidBodyIds == null || invalidBodyIds.Length == 0)
                    {
                        if (worker.invalidBodyIds != null)
                        {
                            worker.invalidBodyIds.Clear();
                        }
                        return;
                    }
                    if (worker.invalidBodyIds == null)
                    {
                        worker.invalidBodyIds = new List<ObjectId>(MaximumBodiesToRemember);
                    }
                    else
                    {
                        worker.invalidBodyIds.Clear();
                    }
                    worker.invalidBodyIds.AddRange(invalidBodyIds);
                }
            }

            /// <summary>
            /// The numeric order matters: MarkNominalBodyInvalid accepts only the first two values.
            /// </summary>
            private enum ValidState
            {
                Valid = 0,
                PartiallyValid = 1,
                Invalid = 2,
            }
        }

        /// <summary>
        /// Stores the face's key rather than the face object, and resolves it through the modeler
        /// when undo runs. It also stores the label the face had before the change. Apply restores
        /// the base state and then re-applies that label; the redo action captures the label that
        /// is current at that point.
        /// </summary>
        private class BackupLabelFace : Definition.BackupDefinition<NominalBodyDef>
        {
            private Key<IFace> faceKey;
            private readonly ObjectId faceId;

            public BackupLabelFace(IDocument doc, NominalBodyDef def, IFace modFace) : base(doc, def)
            {
                faceKey = modFace.Key;
                faceId = def.template.GetDesignFaceId(modFace);
            }

            private IFace ModelerFace
            {
                get { return faceKey.Resolve(DefaultModeler.Modeler); }
            }

            public override IUndoAction GetRedoAction()
            {
                return new BackupLabelFace(Document, Definition, ModelerFace);
            }

            public override void Apply()
            {
                base.Apply();
                Definition.template.LabelFace(ModelerFace, faceId);
            }
        }

        /// <summary>
        /// Works the same way as BackupLabelFace, but for edges and their design edge ids.
        /// </summary>
        private class BackupLabelEdge : Definition.BackupDefinition<NominalBodyDef>
        {
            private Key<IEdge> edgeKey;
            private readonly ObjectId edgeId;

            public BackupLabelEdge(IDocument doc, NominalBodyDef def, IEdge modEdge) : base(doc, def)
            {
                edgeKey = modEdge.Key;
                edgeId = def.template.GetDesignEdgeId(modEdge);
            }

            private IEdge ModelerEdge
            {
                get { return edgeKey.Resolve(DefaultModeler.Modeler); }
            }

            public override IUndoAction GetRedoAction()
            {
                return new BackupLabelEdge(Document, Definition, ModelerEdge);
            }

            public override void Apply()
            {
                base.Apply();
                Definition.template.LabelEdge(ModelerEdge, edgeId);
            }
        }

        /// <summary>
        /// Captures the type before the setter changes it; Apply writes it back after the base
        /// restore.
        /// </summary>
        private class BackupType : Definition.BackupDefinition<NominalBodyDef>
        {
            private readonly ExtensibleEnum<DesignBodyType> type;

            public BackupType(IDocument doc, NominalBodyDef def) : base(doc, def)
            {
                type = def.type;
            }

            public override IUndoAction GetRedoAction()
            {
                return new BackupType(Document, Definition);
            }

            public override void Apply()
            {
                base.Apply();
                Definition.type = type;
            }
        }

        /// <summary>
        /// Bit flags combined in temporaryFlags; each property sets or clears only its own bit.
        /// </summary>
        [Flags]
        private enum TemporaryFlags
        {
            None = 0,
            OverrideLock = 1,
            DisableChangeStateRecording = 2,
        }
    }
}
