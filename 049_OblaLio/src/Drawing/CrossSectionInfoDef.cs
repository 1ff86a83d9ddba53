/*
 * Stores the persistent state of one cross-section as seen in a drawing: the section moniker, the
 * optional side flip, a default hatch algorithm version, a rendering-update state and a table of
 * per-body hatch cosmetics. Two wrappers expose the same underlying table; only edits through the
 * versioned one raise events, and those events move the rendering-update state forward whenever a
 * body's exclusion status flips. The subject's usage count is incremented on construction and on
 * each subject change and decremented on deletion, so these calls must stay paired. The file also
 * defines the rendering batches of a drawing view and enumerates them in paint order.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using OblaLio.Serialization;
using System.Linq;

namespace OblaLio.Drawing {
    /// <summary>
    /// Represents data about a <see cref="ICrossSection">CrossSection</see> intersected with
    /// an <see cref="IDrawingView">DrawingView</see>.
    /// </summary>
    [Serializable]
    public class CrossSectionInfoDef : VersionedUsageCountedDefinition, ICrossSectionInfoDef, IUsageCountUser, ISerializable, IDeserializationCallback {
        const BuildVersion.MajorReleaseVersions CenterlinesHidingPlaneVersion = (BuildVersion.MajorReleaseVersions)133;

        IMoniker<ICrossSection> subject;
        bool? sideFlip;

        Definition.VersionedDictionaryFieldWrapper
                <IMoniker<INominalBody>, OblaLio.UserInterface.IHatchCosmetics,
                    CrossSectionInfoDef> versionedDict;
        Definition.UnversionedDictionaryFieldWrapper
                <IMoniker<INominalBody>, OblaLio.UserInterface.IHatchCosmetics,
                    CrossSectionInfoDef> unversionedDict;

        /// <summary>
        /// Backing store shared by both table wrappers through GetHatchCosmeticsDictionary; the
        /// copy paths write here directly, so they raise no item events.
        /// </summary>
        IDictionary<IMoniker<INominalBody>, OblaLio.UserInterface.IHatchCosmetics> hatchCosmeticsDictionary =
            new System.Collections.Generic.Dictionary<IMoniker<INominalBody>, OblaLio.UserInterface.IHatchCosmetics>();

        /// <summary>
        /// Overwritten by the copying constructors and by SetObjectData, so this initial value only
        /// survives on freshly created definitions.
        /// </summary>
        int defaultHatchAlgorithmVersion = 2;

        ObjectId renderingUpdateState = ObjectId.Empty;

        public CrossSectionInfoDef(IDefinition parent, IMoniker<ICrossSection> subject) : base(parent) {
            this.subject = subject;
            // Balanced by the DecrementUsages call in Delete and by the decrement-then-increment
            // pair in the Subject setter.
            IncrementUsages();
            // Starts the rendering state equal to the current update state.
            this.renderingUpdateState = IDefinition.UpdateState;
        }

        public CrossSectionInfoDef(IDefinition parent, IMoniker<ICrossSection> subject, bool? sideFlip)
                : this(parent, subject) {
            this.sideFlip = sideFlip;
        }

        /// <summary>
        /// Copies settings from another definition, if given, while keeping the new parent and
        /// subject; a null other leaves the defaults.
        /// </summary>
        public CrossSectionInfoDef(IDefinition parent, IMoniker<ICrossSection> subject, ICrossSectionInfoDef other)
                : this(parent, subject) {
            if (other != null) {
                this.sideFlip = other.SideFlip;
                this.defaultHatchAlgorithmVersion = other.DefaultHatchAlgorithmVersion;
                // Reads through the other definition's versioned table but writes straight into
                // this field, so no rendering bump happens during the copy.
                CopyHatchCosmetics(other.VersionedHatchCosmeticsTable);
            }
        }

        /// <summary>
        /// Used by Clone; copies every stored field, including the rendering state, and copies the
        /// hatch table entry by entry rather than sharing the dictionary.
        /// </summary>
        protected CrossSectionInfoDef(CrossSectionInfoDef other)
                : base(other)  {
            subject = other.subject;
            sideFlip = other.sideFlip;
            defaultHatchAlgorithmVersion = other.defaultHatchAlgorithmVersion;
            renderingUpdateState = other.renderingUpdateState;
            CopyHatchCosmetics(other.hatchCosmeticsDictionary);
        }

        /// <summary>
        /// Replaces the contents of this table with the given pairs; a null source leaves the table
        /// empty, and duplicate keys overwrite through the indexer instead of throwing.
        /// </summary>
        private void CopyHatchCosmetics(IDictionary<IMoniker<INominalBody>, OblaLio.UserInterface.IHatchCosmetics> other) {
            if (this.hatchCosmeticsDictionary != null)
                this.hatchCosmeticsDictionary.Clear();
            if (other != null) {
                if (this.hatchCosmeticsDictionary == null)
                    this.hatchCosmeticsDictionary =
                        new Dictionary<IMoniker<INominalBody>, OblaLio.UserInterface.IHatchCosmetics>();
                foreach (KeyValuePair<IMoniker<INominalBody>, OblaLio.UserInterface.IHatchCosmetics> item in other) {
                    this.hatchCosmeticsDictionary[item.Key] = item.Value;
                }
            }
        }

        public new ICrossSectionInfo GetEvaluation(IEvalContext context) {
            return (ICrossSectionInfo)base.GetEvaluation(context);
        }

        public sealed override IEvaluation CreateEvaluation(IEvalContext context) {
            return new CrossSectionInfo(context, this);
        }

        public sealed override IDefinition Clone() {
            return new CrossSectionInfoDef(this);
        }

        public override bool Update() {
            if (!base.Update())
                return false;

            // The update fails when there is no subject or it cannot be resolved in the document.
            if ((subject == null) || !subject.IsResolvable(Document, this))
                return false;

            // Unresolvable keys are gathered first and removed afterwards, because removing while
            // enumerating Keys would break the enumeration.
            OblaLio.Collections.LazyList<IMoniker<INominalBody>> remove = new OblaLio.Collections.LazyList<IMoniker<INominalBody>>();
            // This local hides the field and points at the versioned wrapper, so each removal
            // raises ItemRemoved and can bump the rendering state when the removed entry was
            // excluded.
            var hatchCosmeticsDictionary = this.VersionedHatchCosmeticsTable;
            foreach (IMoniker<INominalBody> body in hatchCosmeticsDictionary.Keys) {
                if (!body.IsResolvable(Document, this))
                    remove.Add(body);
            }
            if (remove.Count > 0) {
                foreach (IMoniker<INominalBody> body in remove)
                    hatchCosmeticsDictionary.Remove(body);
            }

            return true;
        }

        public void Delete() {
            // Releases the subject usage taken in the constructor before the base deletion runs.
            DecrementUsages();
            base.Delete();
        }

        void IncrementUsages() {
            Definition.IncrementUsage(Document, subject);
        }

        void DecrementUsages() {
            Definition.DecrementUsage(Document, subject);
        }

        void IUsageCountUser.IncrementUsages() {
            IncrementUsages();
        }

        void IUsageCountUser.DecrementUsages() {
            DecrementUsages();
        }

        #region SC_1 Serialization routine
        /// <summary>
        /// Deserialization path: the stored fields are filled later by SetObjectData.
        /// </summary>
        protected internal CrossSectionInfoDef(IDeserializationProxy proxy)
            : base(proxy) {
        }

        public void GetObjectData(SerializationInfo info, StreamingContext context) {
            base.GetObjectData(info, context);

            info.AddValue("subject", subject);
            info.AddValue("sideFlip", sideFlip);
            info.AddValue("defaultHatchAlgorithmVersion", defaultHatchAlgorithmVersion);
            info.AddValue("renderingUpdateState", renderingUpdateState);
            // The table is written as an array of key/value pairs, and only when the field is
            // non-null.
            if (hatchCosmeticsDictionary != null)
                info.AddValue("hatchCosmeticsDictionary", hatchCosmeticsDictionary.ToArray());

            // Marks the payload so it is read back through CrossSectionInfoDef_v1, which feeds
            // SetObjectData.
            DeserializationProxy.SetType(info, typeof(CrossSectionInfoDef_v1));
        }

        internal void SetObjectData(CrossSectionInfoDef_v1 data) {
            subject = data.subject;
            sideFlip = data.sideFlip;
            renderingUpdateState = data.renderingUpdateState;
            defaultHatchAlgorithmVersion = data.defaultHatchAlgorithmVersion;
            // Add throws on a duplicate key, unlike the indexer used by CopyHatchCosmetics.
            if (data.hatchCosmeticsDictionary != null) {
                foreach (var item in data.hatchCosmeticsDictionary) {
                    hatchCosmeticsDictionary.Add(item);
                }
            } else {
                // A missing table in the payload becomes a new empty dictionary, so the wrappers
                // never see null.
                hatchCosmeticsDictionary = new Dictionary<IMoniker<INominalBody>, OblaLio.UserInterface.IHatchCosmetics>();
            }
        }

        public void OnDeserialization(object sender) {
            int savedVersion;
            // When the saved version cannot be read, the deserialized rendering state is kept.
            if (OblaLio.Document.TryGetSavedVersion(Document,out savedVersion) && (savedVersion < 10)) {
                // At last save, the rendering definitions of drawing views were stored in DrawingViewDef.
                // They should have gotten freshly drawed to store the cached definitions in CrossSectionInfoDef.
                renderingUpdateState = IDefinition.UpdateState;
            }
        }
        #endregion

        /// <summary>
        /// It moves cross section info (section plane data) from drawing views defs to drawing defs.
        /// </summary>
        /// <remarks>
        /// It's done here because this action requires access to document internals, so moving it out of transaction.
        /// </remarks>
        /// <param name="doc">
        /// Document from the host is required for QA.
        /// </param>
        /// <param name="docPackage">
        /// Document package from the Host is required for QA.
        /// </param>
        public static void MoveCrossSectionInfoDefsFromViewToDrawing(IDictionary<Guid, int> highestSavedFromReleaseVersionTableOriginal, IDocument doc, DocumentObsoleteFields obsoleteFields, IDocPackage docPackage, bool isLightweight, BuildVersion.MajorReleaseVersions lastSavedVersion) {
            // Both early exits leave every definition with its current parent.
            if (doc == null) {
                return;
            }

            if (isLightweight)
                return;

            // Reparents each cross-section definition whose parent is a view definition to the
            // nearest drawing definition above it; one with no drawing ancestor stays where it is.
            foreach (ICrossSectionInfoDef cs in OblaLio.Collections.Walk.Filter<ICrossSectionInfoDef>(doc.Definitions)) {
                IDefinition parent = cs.Parent;
                if (!(parent is IDrawingDef) && parent is IDrawingViewDef) {
                    var parentDrawingDef = parent.GetParent<IDrawingDef>();
                    if (parentDrawingDef != null) {
                        cs.Parent = parentDrawingDef;
                    }
                }
            }
        }

        public IMoniker<ICrossSection> Subject {
            get { return subject; }
            set {
                // Skipping equal values avoids a needless backup and a decrement/increment cycle
                // on the same subject.
                if (object.Equals(value, subject))
                    return;
                // Backup runs before any field changes so undo can restore the previous subject.
                Backup();
                DecrementUsages();
                // The finally makes sure the increment runs even if the assignment throws, keeping
                // the usage count balanced.
                try {
                    subject = value;
                } finally {
                    IncrementUsages();
                }
            }
        }

        public bool? SideFlip {
            get { return sideFlip; }
            set {
                if (sideFlip == value)
                    return;
                Backup();
                sideFlip = value;
                // Only raises CreatedInVersion, never lowers it, so files already at or above the
                // constant are unchanged.
                if (CreatedInVersion < CenterlinesHidingPlaneVersion)
                    CreatedInVersion = CenterlinesHidingPlaneVersion;
            }
        }

        public int DefaultHatchAlgorithmVersion {
            get {
                return defaultHatchAlgorithmVersion;
            }
            set {
                if (defaultHatchAlgorithmVersion == value)
                    return;

                Backup();
                defaultHatchAlgorithmVersion = value;
            }
        }

        /// <summary>
        /// Gets the state of the view's rendering.
        /// </summary>
        /// <remarks>
        /// The rendering-update state may advance independently of
        /// <see cref="IDefinition.UpdateState">IDefinition.UpdateState</see>.
        /// The rendering is ready when this value
        /// <see cref="ObjectId.AreEqual()">equals</see>
        /// <see cref="IDefinition.UpdateState">IDefinition.UpdateState</see>.
        /// </remarks>
        public ObjectId RenderingUpdateState {
            get { return renderingUpdateState; }
        }

        void BumpRenderingUpdateState() {
            // Records the old value as an incremental undo step, then sets the rendering state to
            // the current update state.
            BackupIncremental<CrossSectionInfoDef>(() => new BackupChangeRenderingUpdateState(Document, this, renderingUpdateState));
            renderingUpdateState = IDefinition.UpdateState;
        }

        #region hatch rules
        /// <summary>
        /// Undo step for a rendering-state bump: applying it restores the saved old value.
        /// </summary>
        private class BackupChangeRenderingUpdateState : Definition.BackupDefinition<CrossSectionInfoDef> {
            ObjectId oldValue;
            public BackupChangeRenderingUpdateState(IDocument doc, CrossSectionInfoDef def, ObjectId oldValue)
                : base(doc, def) {
                this.oldValue = oldValue;
            }
            public override IUndoAction GetRedoAction()  {
                // Captures the value in place before Apply reverts it, so redo can restore it.
                return new BackupChangeRenderingUpdateState(Document, Definition, Definition.renderingUpdateState);
            }
            public override void Apply() {
                base.Apply();
                Definition.renderingUpdateState = oldValue;
            }
        }

        static IDictionary<IMoniker<INominalBody>, OblaLio.UserInterface.IHatchCosmetics> GetHatchCosmeticsDictionary(CrossSectionInfoDef def) {
            return def.hatchCosmeticsDictionary;
        }

        void DictionaryItemAdded(object sender, SubjectEventArgs<
                KeyValuePair<IMoniker<INominalBody>, OblaLio.UserInterface.IHatchCosmetics>> e) {
            // An absent entry is modeled as a null value, so adding an entry bumps the rendering
            // only when its exclusion status differs from that of no entry at all.
            bool oldIsExcluded = OblaLio.UserInterface.HatchCosmetics.IsExcluded(null);
            bool newIsExcluded = OblaLio.UserInterface.HatchCosmetics.IsExcluded(e.Subject.Value);
            if (oldIsExcluded != newIsExcluded)
                BumpRenderingUpdateState();
        }

        void DictionaryItemRemoved(object sender, SubjectEventArgs<
                KeyValuePair<IMoniker<INominalBody>, OblaLio.UserInterface.IHatchCosmetics>> e) {
            // Mirror of the add case: removing bumps the rendering only when the removed value's
            // exclusion status differs from that of a null entry.
            bool oldIsExcluded = OblaLio.UserInterface.HatchCosmetics.IsExcluded(e.Subject.Value);
            bool newIsExcluded = OblaLio.UserInterface.HatchCosmetics.IsExcluded(null);
            if (oldIsExcluded != newIsExcluded)
                BumpRenderingUpdateState();
        }

        void DictionaryItemChanged(object sender, ValueChangedEventArgs<
                KeyValuePair<IMoniker<INominalBody>, OblaLio.UserInterface.IHatchCosmetics>> e) {
            // Changes to other cosmetic settings do not bump the rendering; only a change in
            // exclusion status does.
            bool oldIsExcluded = OblaLio.UserInterface.HatchCosmetics.IsExcluded(e.OldValue.Value);
            bool newIsExcluded = OblaLio.UserInterface.HatchCosmetics.IsExcluded(e.NewValue.Value);
            if (oldIsExcluded != newIsExcluded)
                BumpRenderingUpdateState();
        }

        public IDictionary<IMoniker<INominalBody>, OblaLio.UserInterface.IHatchCosmetics> VersionedHatchCosmeticsTable {
            get {
                // Created lazily, so the three handlers are attached exactly once per definition
                // instance.
                if (versionedDict == null) {
                    versionedDict = new Definition.VersionedDictionaryFieldWrapper
                        <IMoniker<INominalBody>, OblaLio.UserInterface.IHatchCosmetics, CrossSectionInfoDef>(
                            this, GetHatchCosmeticsDictionary);
                    versionedDict.ItemAdded += DictionaryItemAdded;
                    versionedDict.ItemRemoved += DictionaryItemRemoved;
                    versionedDict.ItemChanged += DictionaryItemChanged;
                }
                return versionedDict;
            }
        }

        /// <summary>
        /// Gets the set of hatch rules applicable to a given nominal body.
        /// </summary>
        /// <remarks>
        /// Keys are bodies, and values are <see cref="OblaLio.UserInterface.IHatchCosmetics">IHatchCosmetics</see>
        /// for use with the drawing, which are user-specified rules that supersede the hatch settings of drawing
        /// annotations for each body.
        /// </remarks>
        public IDictionary<IMoniker<INominalBody>, OblaLio.UserInterface.IHatchCosmetics> UnversionedHatchCosmeticsTable {
            get {
                    // Wraps the same dictionary but attaches no handlers, so edits made through
                    // this table never move the rendering state forward.
                    if (unversionedDict == null) {
                    unversionedDict = new Definition.UnversionedDictionaryFieldWrapper
                        <IMoniker<INominalBody>, OblaLio.UserInterface.IHatchCosmetics, CrossSectionInfoDef>(
                            this, GetHatchCosmeticsDictionary);
                }
                return unversionedDict;
            }
        }

        #endregion
    }

    /// <summary>
    /// Collects the rendering of a drawing view into a body clipping and a non-clipping part.
    /// Depending on whether a rendering is for visible curves or hidden curves they are separated.
    /// </summary>
    public struct RenderingBatch {
        /// <summary>
        /// Each batch holds at most three renderings; any of them may be null.
        /// </summary>
        public OblaLio.UserInterface.IRendering VisibleThick;
        public OblaLio.UserInterface.IRendering VisibleThin;
        public OblaLio.UserInterface.IRendering Hidden;
        /// <summary>
        /// Default struct value, so all three renderings are null.
        /// </summary>
        public static readonly RenderingBatch Empty = new RenderingBatch();
    }

    /// <summary>
    /// Enumerates all of the parts of a drawing view rendering in the order they should be painted on screen.
    /// Can be used by presenters to ignore structural details.
    /// </summary>
    public class DrawingViewRendering : IEnumerable<OblaLio.UserInterface.IRendering> {
        public RenderingBatch Body;
        public RenderingBatch Section;
        public RenderingBatch Hatch;
        public RenderingBatch Clip;
        public RenderingBatch BrokenOutClipping;

        public IEnumerator<OblaLio.UserInterface.IRendering> GetEnumerator() {
            // Paint order is Body, Section, Hatch, Clip, then BrokenOutClipping, each yielding
            // VisibleThick, VisibleThin, then Hidden, with null entries skipped; an all-empty view
            // enumerates nothing.
            return new RenderingBatch[] { this.Body, this.Section, this.Hatch, this.Clip, this.BrokenOutClipping }
                .SelectMany<RenderingBatch, OblaLio.UserInterface.IRendering>(
                    batch => new [] { batch.VisibleThick, batch.VisibleThin, batch.Hidden })
                .Where(rendering => rendering != null).GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() {
            return this.GetEnumerator();
        }
    }
}
