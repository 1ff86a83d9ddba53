/*
 * Defines a published composite cross-section definition that owns a set of annotation texts, each
 * bound to a note of the section by its index. The main constructor builds two texts for notes 0
 * and 1, and the clone constructor copies the texts of its source. IdChanged, DocumentChanged and
 * OnDeserialization re-parent the texts through SetTextParents, which only binds them while the
 * definition has a document. Setting Name triggers UpdateAnnotationLayout, which refreshes the
 * evaluation's children and each text under a reentrancy flag and then raises LayoutUpdated. Most
 * annotation and layer members return fixed defaults and discard what is set.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Runtime.Serialization;
using OblaLio.Annotations;
using OblaLio.Geometry;
using OblaLio.Serialization;

namespace OblaLio
{
    [Serializable]
    public class PublishedCompositeCrossSectionDef : CompositeCrossSectionDef, IPublishedCompositeCrossSectionDef
    {
        /// <summary>
        /// The main constructor fills this with two texts, and the clone constructor copies any
        /// count from its source. Deserialization replaces the array through SetObjectData.
        /// </summary>
        private IText[] sectionTexts;

        /// <inheritdoc/>
        public override string Name
        {
            get { return base.Name; }
            set
            {
                // The base name is stored before the layout refresh, so the refresh works with the
                // new value.
                base.Name = value;
                UpdateAnnotationLayout();
            }
        }

        /// <summary>
        /// Guards UpdateAnnotationLayout against reentry. Being NonSerialized, it is not written
        /// out with the object.
        /// </summary>
        [NonSerialized]
        private readonly Flag updateLayout = new Flag(false);

        internal IEvalContext Context
        {
            // Looked up from the document manager on every access, so it always follows the
            // current Document instead of a cached context.
            get { return DocManager.Instance.GetContext(Document); }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PublishedCompositeCrossSectionDef"/>.
        /// </summary>
        /// <param name="parent">The parent definition.</param>
        /// <param name="principalPlanarGeometry">The principal planar geometry.</param>
        /// <param name="orientationMoniker">The orientation of the frame.</param>
        /// <param name="segments">The cross section segments.</param>
        /// <param name="name">The name.</param>
        public PublishedCompositeCrossSectionDef(IDefinition parent,
            IDerivedPlanarGeometry principalPlanarGeometry, IMoniker<ITransformInstance> orientationMoniker, ISectionSegment[] segments,
            string name) : base(parent, principalPlanarGeometry, orientationMoniker, segments, name)
        {
            // Each text gets an evaluation provider for the note moniker of its index, 0 for the
            // first text and 1 for the second.
            IText[] sectionTexts0 = {
                Text.MakeText(EvaluationProviderFactory.CreateProvider<INote>(this, GetParentNoteMoniker(this,0)), true, true),
                Text.MakeText(EvaluationProviderFactory.CreateProvider<INote>(this, GetParentNoteMoniker(this,1)), true, true )
            };
            this.sectionTexts = sectionTexts0;
        }

        /// <summary>
        /// Clone constructor
        /// </summary>
        /// <param name="other">The object to clone</param>
        protected PublishedCompositeCrossSectionDef(PublishedCompositeCrossSectionDef other) : base(other)
        {

            // A source with a null array yields an empty array rather than null, so the loops over
            // SectionTexts in SetTextParents and UpdateAnnotationLayout can run without a null
            // check.
            if (other.sectionTexts != null)
            {
                List<IText> sectionTexts0 = new List<IText>();
                foreach (IText text in other.sectionTexts)
                    sectionTexts0.Add(new Text((Text)text));
                sectionTexts = sectionTexts0.ToArray();
            }
            else
                sectionTexts = Collections.EmptyArray<IText>.Default;
        }

        /// <summary>
        /// The annotation texts of the section.
        /// </summary>
        public IText[] SectionTexts
        {
            get { return sectionTexts; }
        }

        /// <summary>
        /// Gets the evaluation of this definition in the given context.
        /// </summary>
        public new IPublishedCompositeCrossSection GetEvaluation(IEvalContext context)
        {
            // A null result from the base passes through the cast unchanged, and
            // UpdateAnnotationLayout relies on that by checking for null.
            return (IPublishedCompositeCrossSection)base.GetEvaluation(context);
        }

        /// <summary><see cref="IAnnotationDef.GetEvaluation"/></summary>
        IAnnotation IAnnotationDef.GetEvaluation(IEvalContext context)
        {
            return (IAnnotation)base.GetEvaluation(context);
        }

        /// <inheritdoc />
        public sealed override IEvaluation CreateEvaluation(IEvalContext context)
        {
            // Sealed, so every evaluation this definition creates is a
            // PublishedCompositeCrossSection, which is what the casts in both GetEvaluation
            // methods expect.
            return new PublishedCompositeCrossSection(context, this);
        }

        /// <inheritdoc />
        public sealed override IDefinition Clone()
        {
            return new PublishedCompositeCrossSectionDef(this);
        }

        /// <inheritdoc />
        protected override bool DeleteWhenUnused
        {
            get
            {
                // Inside a part definition the definition is kept even when unused. Elsewhere the
                // base rule decides.
                if (GetParent<IPartDef>() != null)
                    return false;
                return base.DeleteWhenUnused;
            }
        }

        /// <inheritdoc />
        public override bool Update()
        {
            return base.Update();
        }

        /// <inheritdoc />
        protected override void IdChanged(ObjectId oldId, ObjectId newId)
        {
            base.IdChanged(oldId, newId);

            // The note monikers wrap a moniker of this definition, so after an id change the texts
            // are re-parented to freshly built monikers.
            SetTextParents(this, SectionTexts);
        }

        /// <inheritdoc />
        protected override void DocumentChanged(IDocument oldDoc, IDocument newDoc)
        {
            base.DocumentChanged(oldDoc, newDoc);

            //reset the parent in case doc became null
            SetTextParents(this, SectionTexts);
        }

        /// <summary>
        /// Re-parents each text to a provider for the note at its position. The index advances only
        /// when a moniker is made, and with no document none is made, so no text is re-parented.
        /// With a document and two texts, the first is bound to note 0 and the second to note 1.
        /// Each text must be a Text for the cast.
        /// </summary>
        private static void SetTextParents(IPublishedCompositeCrossSectionDef def, IText[] sectionTexts)
        {
            //we have 2 texts
            int i = 0;
            foreach (var text in sectionTexts)
            {
                IMoniker<INote> parentNoteMoniker;
                if (TryMakeImplicitNoteMoniker(def, i, out parentNoteMoniker))
                {
                    var evalProvider = EvaluationProviderFactory.CreateProvider<INote>(def, parentNoteMoniker);
                    ((Text)text).SetParent(evalProvider);
                    ++i;
                }
            }
        }

        static IMoniker<INote> GetParentNoteMoniker(IPublishedCompositeCrossSectionDef def, int field)
        {
            // The field value selects the note, and the inner basic moniker refers to this
            // definition as the evaluated cross section.
            return new PublishedCompositeCrossSectionNoteMoniker<INote>(new BasicMoniker<IPublishedCompositeCrossSection>(def), field);
        }

        /// <summary>
        ///  Makes the moniker of the parent note for the text at the given index,
        ///  provided the definition belongs to a document.
        /// </summary>
        /// <param name="def"></param>
        /// <param name="originalMoniker"></param>
        /// <param name="implicitMoniker"></param>
        /// <returns></returns>
        static bool TryMakeImplicitNoteMoniker(IPublishedCompositeCrossSectionDef def, int originalMoniker, out IMoniker<INote> implicitMoniker)
        {
            // Fails when there is no definition or it has no document, and reports the failure
            // through TryGetHelper.Failed.
            if (def == null || def.Document == null)
                return TryGetHelper.Failed(out implicitMoniker);

            implicitMoniker = GetParentNoteMoniker(def, originalMoniker);
            return true;
        }

        /// <summary>
        /// Update the annotation layout of the definition.
        /// </summary>
        public virtual void UpdateAnnotationLayout()
        {
            // Returns at once when a refresh is already running, so a nested call made during the
            // refresh does nothing.
            if (updateLayout.Value)
                return;
            // The using scope holds the flag for the refresh. LayoutUpdated is raised only after
            // that scope ends.
            using (new SetFlag(updateLayout, true, true))
            {
                var evaluation = GetEvaluation(Context);
                // When no evaluation exists in the context, only the texts are refreshed.
                if (evaluation != null)
                    evaluation.UpdateChildren();

                foreach (IText text in SectionTexts)
                    UpdateText(text, this);
            }
            OnLayoutUpdated(EventArgs.Empty);
        }

        internal static void UpdateText(IText text, IPublishedCompositeCrossSectionDef def)
        {
        }

        /// <summary>
        /// Invoked when the layout was updated.
        /// </summary>
        public event EventHandler LayoutUpdated;

        #region Features

	    /// <inheritdoc/>
	    public CosmeticSpaceType CosmeticSpace
        {
            get { return default(CosmeticSpaceType); }
            set { }
        }

        /// <summary><see cref="IAnnotationDef.Backup"/></summary>
        void IAnnotationDef.Backup()
        {
            base.Backup();
        }

        /// <inheritdoc/>
        public IEvaluatedAnnotationFrame EvaluatedFrame
        {
            get { return null; }
            set { }
        }

        public void SetEvaluatedFrameWithoutBackup(IEvaluatedAnnotationFrame frame)
        {
        }

        public virtual double Width
        {
            get { return 0; }
            set { }
        }

        public virtual double Height
        {
            get { return 0; }
            set { }
        }

        public virtual AnchorPosition AnchorPosition
        {
            get { return default(AnchorPosition); } set { }
        }

        /// <summary>
        /// Triggers the <see cref="LayoutUpdated"/> event with <paramref name="e"/>.
        /// </summary>
        /// <param name="e">The event args.</param>
        protected virtual void OnLayoutUpdated(EventArgs e)
        {
            // The null check is needed because invoking an event with no subscribers throws.
            if (LayoutUpdated != null)
                LayoutUpdated(this, e);
        }

        /// <summary><see cref="IHasMasterVisibilityDef.Attach"/></summary>
        public void Attach(IMoniker<IAnnotation> masterMoniker, IAnnotationDef slave,
            IMoniker<IAnnotation> slaveMoniker)
        { }
        /// <summary><see cref="IHasMasterVisibilityDef.Detach"/></summary>
        public void Detach(IAnnotationDef slave, IMoniker<IAnnotation> slaveMoniker)
        {}
        /// <summary><see cref="IHasMasterVisibilityDef.TryGetMaster"/></summary>
        public bool TryGetMaster(out IMoniker<IAnnotation> masterMoniker)
        {
            masterMoniker = null;
            return false;
        }
        /// <summary><see cref="IHasMasterVisibilityDef.SlavesMonikers"/></summary>
        public IEnumerable<IMoniker<IAnnotation>> SlavesMonikers
        {
            // yield break makes this an empty sequence rather than null.
            get { yield break; }
        }

        #endregion

        /// <summary>
        /// Backs up the current layer of the object.
        /// </summary>
        protected virtual void BackupLayerId()
        {
            // Backs up the whole object, because LayerId is fixed to ObjectId.Empty and has no
            // separate state.
            Backup();
        }

        /// <summary><see cref="IHasLayerDef.LayerId"/></summary>
        public ObjectId LayerId
        {
            get { return ObjectId.Empty; }
            set { }
        }

        /// <summary><see cref="IHasLayerDef.IsLocked"/></summary>
        bool? IHasLayerDef.IsLocked
        {
            get { return null; }
            set { }
        }

        /// <summary><see cref="IHasLayerDef.LineStyleId"/></summary>
        LineStyleId IHasLayerDef.LineStyleId
        {
            get { return null; }
            set { }
        }

        /// <summary><see cref="IHasLayerDef.LineWeight"/></summary>
        LineWeight IHasLayerDef.LineWeight
        {
            // Forwards to OverrideLineWeight, so a subclass that overrides that property also
            // changes this one. In this class the getter returns LineWeight.None and the setter
            // discards the value.
            get { return OverrideLineWeight; }
            set{OverrideLineWeight = value;}
        }

        /// <summary><see cref="IHasMasterColorDef.MasterOverrideColor"/></summary>
        Color? IHasMasterColorDef.MasterOverrideColor
        {
            get { return null; }
            set { }
        }

        /// <summary><see cref="IHasLockingDef.OverrideLocking"/></summary>
        bool? IHasLockingDef.OverrideLocking
        {
            get { return null; }
            set { }
        }

        /// <summary><see cref="IHasLineWeightDef.OverrideLineWeight"/></summary>
        public virtual LineWeight OverrideLineWeight
        {
            get { return LineWeight.None; }
            set { }
        }

        #region Serialization

        /// <summary>
        /// Deserializing constructor
        /// </summary>
        /// <param name="proxy">Deserialization proxy</param>
        protected internal PublishedCompositeCrossSectionDef(IDeserializationProxy proxy) :
            base(proxy)
        { }

        /// <summary>
        /// Method required by <see cref="ISerializable"/> interface.
        /// </summary>
        public new void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            // The texts are stored under the key sectionTexts. SetType marks the data for
            // PublishedCompositeCrossSectionDef_v1, whose sectionTexts are handed back through
            // SetObjectData.
            info.AddValue("sectionTexts", sectionTexts);
            DeserializationProxy.SetType(info, typeof(PublishedCompositeCrossSectionDef_v1));
        }

        internal void SetObjectData(PublishedCompositeCrossSectionDef_v1 data)
        {
            // The array is taken as deserialized, and the text parents are rebound later in
            // OnDeserialization.
            this.sectionTexts = data.sectionTexts;
        }

        /// <inheritdoc />
        public override void OnDeserialization(object sender)
        {
            base.OnDeserialization(sender);

            // Without a document no note moniker can be made and no saved version can be read. In
            // that case text parenting, the text hooks and the shared annotation handling are all
            // skipped.
            if (Document == null)
                return;

            SetTextParents(this, SectionTexts);

            int partDocVersion;
            // docVersion stays null when the document reports no saved version, and each text then
            // receives null. Otherwise the stored integer is cast to the release enumeration.
            BuildVersion.MajorReleaseVersions? docVersion = null;
            if (OblaLio.Document.TryGetSavedVersion(this.Document, out partDocVersion))
                docVersion = (BuildVersion.MajorReleaseVersions)partDocVersion;

            foreach (IText annotationString in this.SectionTexts)
                annotationString.OnDefinitionDeserialization(this, docVersion);

            // Runs only after the texts have been re-parented and notified.
            AnnotationDef.HandleOnDeserialization(this, sender);
        }

        #endregion Serialization
    }
}
