/*
 * Defines a planar cross-section that is published as an annotation and carries two note texts, a
 * header at index 0 and a footer at index 1. Each text's parent is an evaluation provider built
 * from a note moniker that pairs this definition with the text's index. Those parents are rebuilt
 * whenever the id or document changes and after deserialization, and the rebuild is skipped while
 * the definition has no document. Renaming triggers a layout update that refreshes the evaluated
 * annotation's children and then raises LayoutUpdated.
 */
using OblaLio.Annotations;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.Serialization;

namespace OblaLio {

    [System.Serializable()]
    public class PublishedPlanarCrossSectionDef : PlanarCrossSectionDef, IPublishedPlanarCrossSectionDef, IAnnotationDef, IHasLayerDef, IHasMasterColorDef, IHasLockingDef, IHasLineWeightDef, IDeserializationCallback, ISerializable {

        /// <summary>
        /// Guards UpdateAnnotationLayout against re-entry. It is set for the duration of an update
        /// and restored when the update finishes.
        /// </summary>
        [System.NonSerialized()]
        Flag updateLayout = new Flag(false);
        /// <summary>
        /// Holds the header at index 0 and the footer at index 1. The index of each text is the
        /// field number used in its note moniker.
        /// </summary>
        IText[] sectionTexts;

        public override string Name {
            get { return base.Name; }
            set {
                base.Name = value;
                // A new name can change what the texts display, so the layout is refreshed after
                // every rename.
                UpdateAnnotationLayout();
            }
        }

        internal IEvalContext Context {
            get { return DocManager.Instance.GetContext(Document); }
        }

        protected override void IdChanged(ObjectId oldId, ObjectId newId) {
            base.IdChanged(oldId, newId);
            // Note monikers are built from this definition, so each text's parent provider is
            // recreated after the id changes.
            PublishedPlanarCrossSectionDef.SetTextParents(this, SectionTexts);
        }

        protected override void DocumentChanged(IDocument oldDoc, IDocument newDoc) {
            base.DocumentChanged(oldDoc, newDoc);
            // Without a document no moniker can be made, so this rebind only has an effect once a
            // document is present.
            PublishedPlanarCrossSectionDef.SetTextParents(this, SectionTexts);
        }

        /// <summary>
        /// Pairs each text with the field number equal to its position. The counter advances only
        /// on success, and success depends only on def, so either every text gets a parent or none
        /// does.
        /// </summary>
        private static void SetTextParents(IPublishedPlanarCrossSectionDef def, IText[] sectionTexts) {
            int cnt = 0;
            foreach (IText txt in sectionTexts) {
                IMoniker<INote> noteMoniker;
                if (TryMakeImplicitNoteMoniker(def, cnt, out noteMoniker)) {
                    ((Text)txt).SetParent(EvaluationProviderFactory.CreateProvider<INote>((IDefinition)def, noteMoniker));
                    cnt++;
                }
            }
        }

        private static IMoniker<OblaLio.Annotations.INote> GetParentNoteMoniker(IPublishedPlanarCrossSectionDef def,int field) {
            return new PublishedPlanarCrossSectionNoteMoniker<INote>(new BasicMoniker<IPublishedPlanarCrossSection>((IDefinition)def), field);
        }

        /// <summary>
        /// Fails when the definition or its document is null. Callers then leave the existing
        /// parents untouched.
        /// </summary>
        private static bool TryMakeImplicitNoteMoniker(IPublishedPlanarCrossSectionDef def, int originalMoniker, out IMoniker<INote> implicitMoniker) {
            if ((object)def == null || (object)((IDefinition)def).Document == null) {
                return TryGetHelper.Failed<IMoniker<INote>>(out implicitMoniker);
            } else {
                implicitMoniker = GetParentNoteMoniker(def, originalMoniker);
                return true;
            }
        }

        /// <summary>
        /// Returns at once if an update is already running, for example when refreshing the
        /// children renames this definition.
        /// </summary>
        public virtual void UpdateAnnotationLayout() {
            if (updateLayout.Value) {
                return;
            }
            using (new SetFlag(updateLayout, true, true)) {
                IAnnotation anno = GetEvaluation(Context);
                if ((object)anno != null) {
                    anno.UpdateChildren();
                }
                foreach (IText text in SectionTexts) {
                    PublishedPlanarCrossSectionDef.UpdateText(text, this);
                }
            }
            // The event is raised after the guard has been restored, so a handler that calls back
            // in runs a full update again.
            OnLayoutUpdated(System.EventArgs.Empty);
        }

        internal static void UpdateText(IText text, IPublishedPlanarCrossSectionDef def) {
        }

        public event System.EventHandler LayoutUpdated;

        public CosmeticSpaceType CosmeticSpace {
            get { return default(CosmeticSpaceType); }
            set {}
        }

        /// <summary>
        /// Lets the annotation interface's Backup use the base definition's backup.
        /// </summary>
        void IAnnotationDef.Backup() {
            base.Backup();
        }

        public IEvaluatedAnnotationFrame EvaluatedFrame {
            get { return null; }
            set {}
        }

        public void SetEvaluatedFrameWithoutBackup(IEvaluatedAnnotationFrame frame) {}

        public virtual double Width {
            get { return 0; }
            set {}
        }

        public virtual double Height {
            get { return 0; }
            set {}
        }

        public virtual AnchorPosition AnchorPosition {
            get { return default(AnchorPosition); }
            set {}
        }

        /// <summary>
        /// Subclasses can override this to react to layout changes. The base version raises
        /// LayoutUpdated with this definition as the sender.
        /// </summary>
        protected virtual void OnLayoutUpdated(System.EventArgs e) {
            if (LayoutUpdated != null) {
                LayoutUpdated(this, e);
            }
        }

        public void Attach(IMoniker<IAnnotation> masterMoniker, IAnnotationDef slave, IMoniker<IAnnotation> slaveMoniker) {}

        public void Detach(IAnnotationDef slave, IMoniker<IAnnotation> slaveMoniker) {}

        public bool TryGetMaster(out IMoniker<IAnnotation> masterMoniker) {
            masterMoniker = null;
            return false;
        }

        public IEnumerable<IMoniker<IAnnotation>> SlavesMonikers { get { yield break; } }

        public PublishedPlanarCrossSectionDef(IDefinition parent, IDerivedPlanarGeometry cuttingPlane, string name)
            : base(parent, cuttingPlane, name) {
            // The header note uses field 0 and the footer note uses field 1, matching their
            // positions in sectionTexts.
            IText hdrTxt = Text.MakeText(EvaluationProviderFactory.CreateProvider<INote>((IDefinition)this, GetParentNoteMoniker(this, 0)), true, true);
            IText ftrTxt = Text.MakeText(EvaluationProviderFactory.CreateProvider<INote>((IDefinition)this, GetParentNoteMoniker(this, 1)), true, true);
            this.sectionTexts = new IText[2] { hdrTxt, ftrTxt };
        }

        protected PublishedPlanarCrossSectionDef(PublishedPlanarCrossSectionDef other)
            : base(other) {

            // Each text is copied through the Text copy constructor, so the clone does not share
            // text objects with the source. A source with no texts gets an empty array rather than
            // null.
            if (other.sectionTexts != null) {
                List<IText> allTexts = new List<IText>();
                foreach (IText aTxt in other.sectionTexts) {
                    allTexts.Add((IText)(new Text((Text)aTxt)));
                }
                sectionTexts = allTexts.ToArray();
            } else {
                sectionTexts = Collections.EmptyArray<IText>.Default;
            }
        }

        /// <summary>
        /// Narrows the base evaluation to the published cross-section type. The cast expects
        /// CreateEvaluation to have produced it.
        /// </summary>
        public new IPublishedPlanarCrossSection GetEvaluation(IEvalContext context) {
            return (IPublishedPlanarCrossSection)base.GetEvaluation(context);
        }

        IAnnotation IAnnotationDef.GetEvaluation(IEvalContext context) {
            return (IAnnotation)base.GetEvaluation(context);
        }

        /// <summary>
        /// Sealed, so every evaluation of this definition is a PublishedPlanarCrossSection built
        /// from this definition.
        /// </summary>
        public sealed override IEvaluation CreateEvaluation(IEvalContext context) {
            return new PublishedPlanarCrossSection(context, this);
        }

        public sealed override IDefinition Clone() {
            return new PublishedPlanarCrossSectionDef(this);
        }

        protected override bool DeleteWhenUnused {
            get {
                // The definition is kept while it has an IPartDef ancestor. Otherwise the base
                // rule decides.
                if ((object)GetParent<IPartDef>() != null) {
                    return false;
                }
                return base.DeleteWhenUnused;
            }
        }

        public override bool Update() {
            if (base.Update() == false) {
                return false;
            }
            return true;
        }

        protected virtual void BackupLayerId() {
            base.Backup();
        }

        public ObjectId LayerId {
            get { return ObjectId.Empty; }
            set {}
        }

        bool? IHasLayerDef.IsLocked {
            get { return null; }
            set {}
        }

        LineStyleId IHasLayerDef.LineStyleId {
            get { return null; }
            set {}
        }

        LineWeight IHasLayerDef.LineWeight {
            // The layer-level line weight is routed through OverrideLineWeight, so an override of
            // that property also changes this value.
            get { return ((IHasLineWeightDef)this).OverrideLineWeight; }
            set { ((IHasLineWeightDef)this).OverrideLineWeight = value; }
        }

        Nullable<Color> IHasMasterColorDef.MasterOverrideColor {
            get { return null; }
            set {}
        }

        Nullable<bool> IHasLockingDef.OverrideLocking {
            get { return null; }
            set {}
        }

        public virtual LineWeight OverrideLineWeight {
            get { return LineWeight.None; }
            set {}
        }

        /// <summary>
        /// sectionTexts stays unset here. SetObjectData fills it from the proxy data, and
        /// OnDeserialization then rebinds the parents.
        /// </summary>
        protected internal PublishedPlanarCrossSectionDef(OblaLio.Serialization.IDeserializationProxy proxy)
            : base(proxy) {
        }

        public new void GetObjectData(SerializationInfo info, StreamingContext context) {
            base.GetObjectData(info, context);

            // The array is stored under the key "sectionTexts", the same field name that
            // SetObjectData reads from the version-1 proxy data.
            info.AddValue("sectionTexts", this.sectionTexts);

            // Records the version-1 proxy type so that reading the data goes through that type and
            // SetObjectData.
            OblaLio.Serialization.DeserializationProxy.SetType(info, typeof(OblaLio.Serialization.PublishedPlanarCrossSectionDef_v1));
        }

        internal new void SetObjectData(OblaLio.Serialization.PublishedPlanarCrossSectionDef_v1 data) {
            this.sectionTexts = data.sectionTexts;
        }

        public void OnDeserialization(object sender) {
            // Without a document the parents cannot be rebuilt, so the whole post-load step is
            // skipped.
            if ((object)this.Document == null) {
                return;
            }
            PublishedPlanarCrossSectionDef.SetTextParents(this, this.SectionTexts);
            int savedVersion;
            // Stays null when the document has no recorded save version, and each text then
            // receives null.
            BuildVersion.MajorReleaseVersions? saveVersion = null;
            if (OblaLio.Document.TryGetSavedVersion(Document, out savedVersion)) {
                saveVersion = (BuildVersion.MajorReleaseVersions)savedVersion;
            }
            foreach (IText t in this.SectionTexts) {
                t.OnDefinitionDeserialization(this, saveVersion);
            }
            // The shared annotation handling runs last, after the texts have their parents and
            // their version-specific processing.
            OblaLio.Annotations.AnnotationDef.HandleOnDeserialization(this, sender);
        }

        /// <summary>
        /// Returns the internal array itself, so changing its elements changes this definition's
        /// texts.
        /// </summary>
        public IText[] SectionTexts {
            get { return sectionTexts; }
        }
    }
}
