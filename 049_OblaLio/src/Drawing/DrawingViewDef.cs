/*
 * Holds a drawing view's persisted settings and ties the view to an orientation element, from
 * which its source and its placement transform are read. Every property setter returns early on an
 * unchanged value and otherwise calls Backup before it writes the field. The orientation moniker
 * carries a usage count: the constructor and the Orientation setter take it, while Delete and any
 * replacement of the orientation release it. Source and OrientationDef cache what they resolve,
 * the first keyed by the document's update state and the second by the element's object id.
 * Serialization writes named values that are read back through DrawingViewDef_v2, and a static
 * migration moves orientation elements from views up to their drawing and reconciles its
 * annotation frames.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Collections;
using System.Xml.Serialization;
using System.Linq;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Serialization;
using BuildVersion = OblaLio.BuildVersion;

namespace OblaLio.Drawing
{
    /// <summary>
    /// A definition for one view on a drawing sheet; DrawingView is the evaluation it creates, and
    /// the view's position comes from its orientation element.
    /// </summary>
    [Serializable]
    [Lightweight]
    public class DrawingViewDef : LayeredDefinitionWithUpdate, IDrawingViewDef, IHasLayerDef, IHasModifiableMasterVisibilityDef, IComponentDef, ITransformInstanceDef, IInstanceDef, ICaptionSubjectWithUpdate, ISerializable, IDeserializationCallback
    {
        private double projectionNoteOffset;
        /// <summary>
        /// All setters in this class follow one pattern: an equal value, compared exactly for
        /// doubles, returns before Backup, so redundant assignments cause neither a Backup call nor
        /// a write.
        /// </summary>
        public double ProjectionNoteOffset
        {
            get { return projectionNoteOffset; }
            set
            {
                if(value == projectionNoteOffset) {
                    return;
                }
                Backup();
                projectionNoteOffset = value;
            }
        }

        private double textScale;
        public double TextScale
        {
            get { return textScale; }
            set
            {
                if(value == textScale) {
                    return;
                }
                Backup();
                textScale = value;
            }
        }

        /// <summary>
        /// Records Document.UpdateState at the moment lastOrientationSource was filled; while the
        /// two still match, the Source getter returns the cached moniker.
        /// </summary>
        [NonSerialized]
        [XmlIgnore]
        private ObjectId lastDocUpdateState = ObjectId.Empty;
        /// <summary>
        /// Cached id of the resolved orientation element. Empty means "not resolved yet", and the
        /// Orientation setter resets it to empty so the next OrientationDef read resolves the new
        /// moniker.
        /// </summary>
        [NonSerialized]
        private ObjectId orientationObjectId;

        private string projectionViewLabel;
        public string ProjectionViewLabel
        {
            get { return projectionViewLabel; }
            set
            {
                if(value == projectionViewLabel) {
                    return;
                }
                Backup();
                projectionViewLabel = value;
            }
        }

        private bool showProjectionArrow;
        public bool ShowProjectionArrow
        {
            get { return showProjectionArrow; }
            set
            {
                if(value == showProjectionArrow) {
                    return;
                }
                Backup();
                showProjectionArrow = value;
            }
        }

        private bool showProjectedViewLabel;
        public bool ShowProjectedViewLabel
        {
            get { return showProjectedViewLabel; }
            set
            {
                if(value == showProjectedViewLabel) {
                    return;
                }
                Backup();
                showProjectedViewLabel = value;
            }
        }

        private double projectionArrowLength;
        public double ProjectionArrowLength
        {
            get { return projectionArrowLength; }
            set
            {
                if(value == projectionArrowLength) {
                    return;
                }
                Backup();
                projectionArrowLength = value;
            }
        }

        private double projectionArrowLeftSideOffset;
        public double ProjectionArrowLeftSideOffset
        {
            get { return projectionArrowLeftSideOffset; }
            set
            {
                if(value == projectionArrowLeftSideOffset) {
                    return;
                }
                Backup();
                projectionArrowLeftSideOffset = value;
            }
        }

        private double projectionArrowRightSideOffset;
        public double ProjectionArrowRightSideOffset
        {
            get { return projectionArrowRightSideOffset; }
            set
            {
                if(value == projectionArrowRightSideOffset) {
                    return;
                }
                Backup();
                projectionArrowRightSideOffset = value;
            }
        }

        private double projectionArrowSingleSideOffset;
        public double ProjectionArrowSingleSideOffset
        {
            get { return projectionArrowSingleSideOffset; }
            set
            {
                if(value == projectionArrowSingleSideOffset) {
                    return;
                }
                Backup();
                projectionArrowSingleSideOffset = value;
            }
        }

        private double projectionArrowAlongOffset;
        public double ProjectionArrowAlongOffset
        {
            get { return projectionArrowAlongOffset; }
            set
            {
                if(value == projectionArrowAlongOffset) {
                    return;
                }
                Backup();
                projectionArrowAlongOffset = value;
            }
        }

        // effect sketch layer
        // currently not implemented
        bool? IHasLayerDef.IsLocked
        {
            get { return null; }
            set {}
        }

        LineStyleId IHasLayerDef.LineStyleId
        {
            get { return null; }
            set {}
        }

        LineWeight IHasLayerDef.LineWeight
        {
            get { return LineWeight.None; }
            set {}
        }

        /// <summary>
        /// The interface's layer id reads and writes through to the base definition, unlike the
        /// other IHasLayerDef members above.
        /// </summary>
        ObjectId IHasLayerDef.LayerId
        {
            get { return base.LayerId; }
            set { base.LayerId = value; }
        }

        /// <summary>
        /// Three states. With bool?, == treats null as equal only to null, so switching between
        /// null and false still counts as a change and calls Backup.
        /// </summary>
        private bool? visible;
        public bool? MasterOverrideVisibility
        {
            get
            { return visible; }
            set
            {
                if(value == visible) {
                    return;
                }
                Backup();
                visible = value;
            }
        }

        /// <summary>
        /// The orientation must be non-null and must resolve to a definition in the parent's
        /// document, or construction throws. The resolved definition serves only as that check.
        /// </summary>
        public DrawingViewDef(IDrawingSheetDef parent, IMoniker<IOrientationElement> orientation, RenderingMode renderingMode, bool useParentRenderingMode)
            : base(parent)
        {
            Argument.IsNotNull("orientation", orientation);
            IOrientationElementDef orientationDef;

            if(!TryGetDefinition(parent.Document, orientation, out orientationDef))
            {
                throw Error.UnexpectedCaseException(string.Format("{0} can not be resolved to a definition", orientation));
            }

            this.orientation = orientation;

            this.renderingMode = renderingMode;
            this.useParentRenderingMode = useParentRenderingMode;

            // Takes the usage on the orientation that Delete, or a later change of Orientation,
            // releases.
            IncrementUsages();
        }

        /// <summary>
        /// Copies the stored settings and monikers from other. The cache fields stay at their
        /// defaults and are filled again on first access.
        /// </summary>
        protected DrawingViewDef(DrawingViewDef other)
            : base(other)
        {
            source = other.source;

            renderingMode = other.renderingMode;
            useParentRenderingMode = other.useParentRenderingMode;
            useSourceViewCrossHatchCosmetics = other.useSourceViewCrossHatchCosmetics;
            visible = other.visible;

            orientation = other.orientation;

            structureTreeNameOverride = other.structureTreeNameOverride;
            structureTreeHidePrefix = other.structureTreeHidePrefix;
            structureTreeSeedNumber = other.structureTreeSeedNumber;
            showBendDimensionNotes = other.showBendDimensionNotes;
            showViewSpaceAnnotations = other.showViewSpaceAnnotations;
            showProjectionArrow = other.showProjectionArrow;
            showProjectedViewLabel = other.showProjectedViewLabel;
            projectionArrowLength = other.projectionArrowLength;
            projectionArrowLeftSideOffset = other.projectionArrowLeftSideOffset;
            projectionArrowRightSideOffset = other.projectionArrowRightSideOffset;
            projectionArrowSingleSideOffset = other.projectionArrowSingleSideOffset;
            projectionArrowAlongOffset = other.projectionArrowAlongOffset;
            projectionViewLabel = other.projectionViewLabel;
            textScale = other.textScale;
            projectionNoteOffset = other.projectionNoteOffset;

            locked = other.locked;
            activeConfigurationName = other.activeConfigurationName;
        }

        // Full wrapper for lifetime
        public IDrawingView GetEvaluation(IEvalContext context)
        { return (IDrawingView)base.GetEvaluation(context); }

        public new IDrawingSheetDef Parent
        {
            get { return (IDrawingSheetDef) IDefinition.Parent; }
            set { IDefinition.Parent = value;}
        }

        public sealed override IEvaluation CreateEvaluation(IEvalContext context)
        { return new DrawingView(context, this);}

        /// <summary>
        /// Duplicates this definition through the copy constructor.
        /// </summary>
        public sealed override IDefinition Clone()
        { return new DrawingViewDef(this); }

        public new void Delete()
        {
            // Releases the orientation usage before the base deletion runs.
            DecrementUsages();
            base.Delete();
        }

        /// <summary>
        /// This static key and CreateDefinitionUpdateWorker both come from
        /// DefaultDefinitionUpdateWorkerWithNoPostUpdate, so the key matches the kind of worker
        /// that is created.
        /// </summary>
        private static readonly DefinitionUpdateWorkerKey definitionUpdateWorkerKey = DefaultDefinitionUpdateWorkerWithNoPostUpdate.StaticKey;
        public override DefinitionUpdateWorker CreateDefinitionUpdateWorker ()
        {
            return DefaultDefinitionUpdateWorkerWithNoPostUpdate.CreateWorker();
        }

        public override DefinitionUpdateWorkerKey UpdateWorkerKey
        { get { return definitionUpdateWorkerKey; } }

        /// <summary>
        /// Valid only when the base update succeeds and Source resolves in the document. A valid
        /// view also drops a projection label its orientation type cannot carry.
        /// </summary>
        public override bool Update()
        {
            if(!base.Update()) {
                return false;
            }

            IDocument doc = Document;

            var sourceMoniker = Source;

            bool validView = sourceMoniker != null && sourceMoniker.IsResolvable(doc, this);

            // Example: a view with label "B" whose orientation type is neither projected nor
            // auxiliary has its label set to empty. A projected view keeps "B". If the orientation
            // does not resolve, or its type data cannot be read, the label is left as it is.
            if(validView && !string.IsNullOrEmpty(ProjectionViewLabel) &&
               Orientation != null &&
               TryGetDefinition(doc, Orientation, out IOrientationElementDef orientationElement) &&
               DrawingViewInternalHelper.GetOrientationTypeData(orientationElement.Relationships, false, out _, out _, out _, out DrawingViewOrientationType orientationType, out _) &&
               !DrawingView.IsProjectedOrAuxiliaryType(orientationType)) {
                // Goes through the property setter, so Backup runs before the label is cleared.
                ProjectionViewLabel = string.Empty;
            }
            return validView;
        }

        #region Usages

        /// <summary>
        /// Each call must be paired with one DecrementUsages on the same moniker. With a null
        /// orientation, both calls do nothing.
        /// </summary>
        public void IncrementUsages()
        {
            if(orientation != null) {
                Definition.IncrementUsage(Document, orientation);
            }
        }

        public void DecrementUsages()
        {
            if(orientation != null) {
                Definition.DecrementUsage(Document, orientation);
            }
        }
        #endregion

        #region Wrappers
        // wrappers for non-define Update Safe Def interfaces.
        IInstance IInstanceDef.GetEvaluation(IEvalContext context)
        { return GetEvaluation(context); }

        ITransformInstance ITransformInstanceDef.GetEvaluation(IEvalContext context)
        { return GetEvaluation(context); }

        IComponent IComponentDef.GetEvaluation(IEvalContext context)
        { return GetEvaluation(context); }
        #endregion

        #region Source
        /// <summary>
        /// Stored source, used only while no orientation is set. The Orientation setter clears it
        /// once an orientation is assigned.
        /// </summary>
        private IMoniker<IEvaluation> source;

        [NonSerialized]
        [XmlIgnore]
        private IMoniker<IEvalSpace> lastOrientationSource;

        /// <summary>
        /// With an orientation, the source comes from the orientation element and is cached per
        /// document update state. A failed resolution returns null and leaves the cache empty.
        /// Without an orientation, a default source is built on first use from the first part under
        /// the nearest design ancestor.
        /// </summary>
        public IMoniker<IEvalSpace> Source
        {
            get
            {
                if(Orientation != null)
                {
                    ObjectId updateState = Document.UpdateState;
                    // Example: two reads within the same update state return the same cached
                    // moniker. After the document's update state moves on, the next read resolves
                    // the orientation element again.
                    if(lastOrientationSource != null && lastDocUpdateState == updateState)
                    {
                        return lastOrientationSource;
                    }
                    lastOrientationSource = null;
                    if(!TryGetDefinition(Document, Orientation, out IOrientationElementDef orientationDef)) {
                        return null;
                    }

                    lastOrientationSource = orientationDef.Source;
                    lastDocUpdateState = updateState;
                    return lastOrientationSource;
                }
                else
                {
                    if(source == null)
                    {
                        source = GenerateDefaultSourceMoniker();
                        System.Diagnostics.Debug.Assert(source != null);
                    }
                    return source.ConvertToTypedMoniker<IEvalSpace>();
                }
            }
            set
            {
                // The source can be set only through an orientation element that is also an
                // IInstanceDef. Views without one throw NotSupportedException.
                IInstanceDef orientationDef = OrientationDef as IInstanceDef;
                if(orientationDef == null)
                {
                    throw Error.NotSupportedException(this);
                }

                // Drops the cached source so the next read picks up the new value.
                lastOrientationSource = null;
                orientationDef.Source = value;
            }
        }

        /// <summary>
        /// Forwards the orientation element's value. When there is no orientation, or it does not
        /// resolve, it returns ObjectId.Empty.
        /// </summary>
        public ObjectId SourceChangeUpdateState
        {
            get
            {
                IOrientationElementDef orientationDef = OrientationDef;

                if(orientationDef == null)
                {
                    return ObjectId.Empty;
                }
                return orientationDef.SourceChangeUpdateState;
            }
        }
        #endregion

        #region Configurations

        private string activeConfigurationName;
        /// <summary>
        /// Accepts any string as given. Only deserialization turns blank names into null.
        /// </summary>
        public string ActiveConfigurationName
        {
            get { return activeConfigurationName; }
            set
            {
                if(activeConfigurationName == value) {
                    return;
                }
                Backup();
                activeConfigurationName = value;
            }
        }
        #endregion

        #region Versioning

        /// <summary>
        /// Migration applied to a whole document. Each view under a drawing gets its first child
        /// orientation element moved up to the drawing, if it had no Orientation yet. The drawing
        /// then keeps exactly the annotation frames that match one of its views' orientations and
        /// gains new frames where none matched.
        /// </summary>
        public static void MoveOrientationsToDrawings(IDictionary<Guid, int> highestSavedFromReleaseVersionTableOriginal, IDocument doc, DocumentObsoleteFields obsoleteFields, IDocPackage docPackage, bool isLightweight, BuildVersion.MajorReleaseVersions lastSavedVersion)
        {
            // For each drawing, the annotation frames present when first seen. A frame is taken
            // off this list when a view matches it, and whatever is left at the end gets removed.
            Dictionary<IDrawingDef, List<ViewAnnotationFrameNewDef>> existingFrames =
                new Dictionary<IDrawingDef, List<ViewAnnotationFrameNewDef>>();

            // ToArray snapshots the views, because the loop re-parents orientation elements and
            // creates frames while it runs.
            foreach(DrawingViewDef view in doc.Definitions.Filter<DrawingViewDef>().ToArray())
            {
                IDrawingDef drawingDef = view.GetParent<IDrawingDef>();
                if(drawingDef == null) {
                    continue;
                }

                if(!existingFrames.TryGetValue(drawingDef, out List<ViewAnnotationFrameNewDef> viewAnnotationDefs)) {
                    existingFrames[drawingDef] = viewAnnotationDefs = new List<ViewAnnotationFrameNewDef>(drawingDef.GetChildren<ViewAnnotationFrameNewDef>());
                }

                // This branch reads view.Source while Orientation is still null, so the stored or
                // default part source is used to demand the standard component. A view with no
                // child orientation element is skipped and matches no frame.
                if(view.Orientation == null) {
                    IList<OrientationElementDef> children = view.GetChildren<OrientationElementDef>();
                    if(children == null || children.Count < 1) {
                        continue;
                    }

                    OrientationElementDef orientation = children[0];
                    IStandardComponentDef standardComponentDef = drawingDef.DemandStandardComponent(view.Source.ConvertToTypedMoniker<IPart>());
                    orientation.InitializeSource(new BasicMoniker<IStandardComponent>(standardComponentDef));

                    IMoniker<IOrientationElement> newMoniker = new BasicMoniker<IOrientationElement>(orientation);
                    // Re-parents the orientation to the drawing before the view's Orientation
                    // setter adds its usage.
                    orientation.Parent = drawingDef;
                    view.Orientation = newMoniker;
                }

                // Every frame that matches counts, so duplicate frames for one orientation are all
                // kept. Frames created earlier in this loop are children too and can match, but
                // they never appear in the removal list.
                bool found = false;
                foreach(ViewAnnotationFrameNewDef testDef in drawingDef.GetChildren<ViewAnnotationFrameNewDef>())
                {
                    if(testDef.OrientationElementMoniker.Equals(view.Orientation))
                    {
                        found = true;
                        viewAnnotationDefs.Remove(testDef);
                    }
                }
                // Example: a drawing with frames F1 (matches view A) and F2 (matches nothing),
                // plus a view B with no frame. F1 stays, a new frame is created for B, and F2 is
                // removed in the final loop.
                if(!found)
                {
                    new ViewAnnotationFrameNewDef(drawingDef, view.Orientation);
                }
            }

            foreach(KeyValuePair<IDrawingDef, List<ViewAnnotationFrameNewDef>> pair in existingFrames)
            {
                foreach(ViewAnnotationFrameNewDef annotationFrame in pair.Value)
                {
                    ((IDefinitionParent)pair.Key).RemoveChild(annotationFrame);
                }
            }
        }

        #endregion Versioning

        #region Serialization

        /// <summary>
        /// Builds an empty instance for the deserialization proxy. Its fields are filled later by
        /// SetObjectData.
        /// </summary>
        protected internal DrawingViewDef(IDeserializationProxy proxy)
            : base(proxy)
        {}

        public new void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("renderingMode", renderingMode);
            info.AddValue("useParentRenderingMode", useParentRenderingMode);
            // The source is written only when present, so a view that relies on its orientation
            // carries no "source" entry.
            if(source != null) {
                info.AddValue("source", source);
            }
            info.AddValue("orientation", orientation);
            info.AddValue("useSourceViewCrossHatchCosmetics", useSourceViewCrossHatchCosmetics);
            info.AddValue("visible", visible);
            info.AddValue("structureTreeNameOverride", structureTreeNameOverride);
            info.AddValue("structureTreeHidePrefix", structureTreeHidePrefix);
            info.AddValue("structureTreeSeedNumber", structureTreeSeedNumber);
            info.AddValue("showBendDimensionNotes", showBendDimensionNotes);
            info.AddValue("showViewSpaceAnnotations", showViewSpaceAnnotations);
            info.AddValue("showProjectionArrow", showProjectionArrow);
            info.AddValue("showProjectedViewLabel", showProjectedViewLabel);
            info.AddValue("projectionArrowLength", projectionArrowLength);
            info.AddValue("projectionArrowLeftSideOffset", projectionArrowLeftSideOffset);
            info.AddValue("projectionArrowRightSideOffset", projectionArrowRightSideOffset);
            info.AddValue("projectionArrowSingleSideOffset", projectionArrowSingleSideOffset);
            info.AddValue("projectionArrowAlongOffset", projectionArrowAlongOffset);
            info.AddValue("projectionViewLabel", projectionViewLabel);
            info.AddValue("textScale", textScale);
            info.AddValue("projectionNoteOffset", projectionNoteOffset);

            info.AddValue("locked", locked);
            info.AddValue("activeConfigurationName", activeConfigurationName);

            // Points deserialization at DrawingViewDef_v2, whose data comes back into this class
            // through SetObjectData.
            DeserializationProxy.SetType(info, typeof (DrawingViewDef_v2));
        }

        /// <summary>
        /// Copies the fields written by GetObjectData back from the proxy data. The source-less
        /// case is completed afterwards in OnDeserialization.
        /// </summary>
        internal void SetObjectData(DrawingViewDef_v2 data)
        {
            renderingMode = data.renderingMode;
            useParentRenderingMode = data.useParentRenderingMode;
            source = data.source;
            orientation = data.orientation;
            useSourceViewCrossHatchCosmetics = data.useSourceViewCrossHatchCosmetics;
            visible = data.visible;
            structureTreeNameOverride = data.structureTreeNameOverride;
            structureTreeHidePrefix = data.structureTreeHidePrefix;
            structureTreeSeedNumber = data.structureTreeSeedNumber;
            showBendDimensionNotes = data.showBendDimensionNotes;
            showViewSpaceAnnotations = data.showViewSpaceAnnotations;
            showProjectionArrow = data.showProjectionArrow;
            showProjectedViewLabel = data.showProjectedViewLabel;
            locked = data.locked;
            projectionArrowLength = data.projectionArrowLength;
            projectionArrowLeftSideOffset = data.projectionArrowLeftSideOffset;
            projectionArrowRightSideOffset = data.projectionArrowRightSideOffset;
            projectionArrowSingleSideOffset = data.projectionArrowSingleSideOffset;
            projectionArrowAlongOffset = data.projectionArrowAlongOffset;
            projectionViewLabel = data.projectionViewLabel;
            textScale = data.textScale;
            projectionNoteOffset = data.projectionNoteOffset;
            // Blank or whitespace-only names become null, so "  " reads back as no active
            // configuration.
            activeConfigurationName = string.IsNullOrWhiteSpace(data.activeConfigurationName) ? null : data.activeConfigurationName;
        }

        void IDeserializationCallback.OnDeserialization(object sender)
        {
            // A view that was saved with neither a source nor an orientation gets the same default
            // source the Source getter would build.
            if(source == null && orientation == null)
            {
                source = GenerateDefaultSourceMoniker();
                System.Diagnostics.Debug.Assert(source != null);
            }
        }
        #endregion

        #region Implementation

        /// <summary>
        /// Walks up the parents to the nearest IDesignDef and returns a moniker to its first
        /// IPartDef child. It returns null when there is no design ancestor or the design has no
        /// parts.
        /// </summary>
        IMoniker<IEvaluation> GenerateDefaultSourceMoniker()
        {
            IDefinition def = IDefinition.Parent;
            while(def != null && !(def is IDesignDef))
            {
                def = def.Parent;
            }
            if(def != null)
            {
                IDesignDef designDef = (IDesignDef)def;

                foreach(IPartDef potential in designDef.GetChildren<IPartDef>())
                {
                    return new BasicMoniker<IEvaluation>(potential);
                }
            }
            return null;
        }
        #endregion

        private bool locked;

        /// <summary>
        /// Part of the serialized and copied state. This class reads it nowhere else.
        /// </summary>
        public bool Locked
        {
            get { return locked; }
            set
            {
                if(locked == value) {
                    return;
                }

                Backup();
                locked = value;
            }
        }

        /// <summary>
        /// A view counts as a detail view when a determinant view moniker can be found for it.
        /// </summary>
        bool IsDetailView
        {
            get { return DrawingViewInternalHelper.GetDeterminantViewMonikerForDetailViewDef(this) != null; }
        }

        #region ICaptionSubjectDefAdvanced
        /// <summary>
        /// Reports true only for detail views. The caption definition is not examined.
        /// </summary>
        public bool UpdateCaption(ICaptionDef captionDef)
        {
            if(IsDetailView) {
                return true;
            }
            return false;
        }
        #endregion

        private IMoniker<IOrientationElement> orientation;
        /// <summary>
        /// Only this class can assign it. Nulls are handled by object.Equals, and setting the
        /// moniker the view already holds changes nothing.
        /// </summary>
        public IMoniker<IOrientationElement> Orientation
        {
            get { return orientation; }
            private set
            {
                if(Equals(orientation,value)) {
                    return;
                }
                // Invalidates the cached element id so OrientationDef resolves the new moniker.
                orientationObjectId = ObjectId.Empty;
                Backup();
                // Releases the old moniker's usage. The finally block takes one on whatever
                // moniker is stored afterwards, which keeps the counts paired even if the
                // assignment throws.
                DecrementUsages();
                try {
                    orientation = value;
                    if(orientation != null) {
                        source = null;
                    }
                }
                finally {
                    IncrementUsages();
                }
            }
        }

        /// <summary>
        /// The first successful read resolves the moniker and stores the element id. Later reads
        /// look the definition up by that id and return null if it is no longer an
        /// IOrientationElementDef.
        /// </summary>
        IOrientationElementDef OrientationDef
        {
            get
            {
                if(orientationObjectId.IsEmpty) {
                    if(orientation == null) {
                        return null;
                    }

                    if(!TryGetDefinition(Document, orientation, out IOrientationElementDef orientationElement)) {
                        return null;
                    }
                    orientationObjectId = orientationElement.Id;
                    return orientationElement;
                }
                return Document.GetDefinition(orientationObjectId) as IOrientationElementDef;
            }
        }

        /// <summary>
        /// The view is placed in the sheet by its orientation element; a view without one stands at
        /// the sheet's origin.
        /// </summary>
        Matrix IComponentDef.Transform
        {
            get
            {
                IOrientationElementDef orientationDef = OrientationDef;
                return orientationDef != null ? orientationDef.Transformation : Matrix.Identity;
            }
        }

        private bool useSourceViewCrossHatchCosmetics;
        public bool UseSourceViewCrossHatchCosmetics
        {
            get
            {
                return useSourceViewCrossHatchCosmetics;
            }
            set
            {
                if (useSourceViewCrossHatchCosmetics == value)
                {
                    return;
                }
                Backup();
                useSourceViewCrossHatchCosmetics = value;
            }
        }

        /// <summary>
        /// Stored as an ExtensibleEnum, and the RenderingMode property relies on conversions
        /// between the two types to read, compare and assign it.
        /// </summary>
        private ExtensibleEnum<RenderingMode> renderingMode;
        public RenderingMode RenderingMode
        {
            get { return renderingMode; }
            set
            {
                if(renderingMode == value) {
                    return;
                }
                Backup();
                renderingMode = value;
            }
        }

        private bool useParentRenderingMode;
        public bool UseParentRenderingMode
        {
            get { return useParentRenderingMode; }
            set
            {
                if(useParentRenderingMode == value) {
                    return;
                }
                Backup();
                useParentRenderingMode = value;
            }
        }

        /// <summary>
        /// Returns the first child region with an unbounded boundary, or false with a null result
        /// when no child region has one.
        /// </summary>
        public bool TryGetOuterRegionDef(out IViewRegionDef outerRegionDef)
        {
            foreach(var region in this.GetChildren<IViewRegionDef>()) {
                if(region.BoundaryType == RegionBoundaryType.Unbounded) {
                    outerRegionDef = region;
                    return true;
                }
            }
            outerRegionDef = null;
            return false;
        }

        // the following are drawing view only options, that fall into the broader
        // of display time options.
        private string structureTreeNameOverride;
        public string StructureTreeNameOverride
        {
            get { return structureTreeNameOverride; }
            set
            {
                if(value == structureTreeNameOverride) {
                    return;
                }
                Backup();
                structureTreeNameOverride = value;
            }
        }

        private bool structureTreeHidePrefix;
        /// <summary>
        /// Kept inverted as a hide flag, so the default false field means the prefix is shown.
        /// Setting true stores false. The hide flag is what gets serialized.
        /// </summary>
        public bool StructureTreeShowPrefix
        {
            get { return !structureTreeHidePrefix; }
            set
            {
                if(value == !structureTreeHidePrefix) {
                    return;
                }
                Backup();
                structureTreeHidePrefix = !value;
            }
        }

        /// <summary>
        /// Copied and serialized like the other structure tree options. This class does not
        /// interpret the value.
        /// </summary>
        private int structureTreeSeedNumber;
        public int StructureTreeSeedNumber
        {
            get { return structureTreeSeedNumber; }
            set
            {
                if(value == structureTreeSeedNumber) {
                    return;
                }
                Backup();
                structureTreeSeedNumber = value;
            }
        }

        private bool showBendDimensionNotes;
        public bool ShowBendDimensionNotes
        {
            get { return showBendDimensionNotes; }
            set
            {
                if(value == showBendDimensionNotes) {
                    return;
                }
                Backup();
                showBendDimensionNotes = value;
            }
        }

        private bool showViewSpaceAnnotations;
        public bool ShowViewSpaceAnnotations
        {
            get { return showViewSpaceAnnotations; }
            set
            {
                if(value == showViewSpaceAnnotations) {
                    return;
                }
                Backup();
                showViewSpaceAnnotations = value;
            }
        }
    }
}
