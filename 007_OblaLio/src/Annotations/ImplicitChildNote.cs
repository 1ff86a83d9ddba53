/*
 * A read-only note that belongs to a parent annotation and answers the note and annotation members
 * in three ways: by passing them to the parent, by reading the abstract NoteText, or by returning
 * fixed defaults. Shape setters such as CircularTextRadius, Stacked, Width and PlaneLocation do
 * nothing. Layer, locking, line style, line weight and visibility setters write to the parent
 * unless ParentIsReadOnly is true. Members that depend on the text check NoteText for null first
 * and return zero, empty or failure. Derived classes supply the text, tab order, frame and
 * rotation rule, and frame evaluation is handed to an ImplicitNoteProxyEvaluatedFrame that works
 * on the parent.
 */
using System.Collections.Generic;


using OblaLio.Collections;
using OblaLio.Fonts;
using OblaLio.Geometry;

namespace OblaLio.Annotations
{
    /// <summary>
    /// Base class representing a READ-ONLY INote.
    /// </summary>
    public abstract class ImplicitChildNote<TNote, TParent> : ImplicitEvaluation<TNote>, INote
        where TNote : class, INote
        where TParent : class, IAnnotation
    {
        #region ImplicitChildNote

        /// <summary>
        /// The parent goes to the ImplicitEvaluation base, and the Parent property below reads it
        /// back from there.
        /// </summary>
        public ImplicitChildNote(TParent parent) : base(parent)
        { }

        /// <summary>
        /// Hides the base Parent with a typed view; the direct cast throws InvalidCastException if
        /// the base's Parent is not a TParent.
        /// </summary>
        public TParent Parent => (TParent)base.Parent;

        /// <summary>
        /// True only when the parent implements IImplicitAnnotation and reports IsOriginalReadOnly;
        /// a parent without that interface counts as writable, so the guarded setters below write
        /// to it.
        /// </summary>
        protected bool ParentIsReadOnly => (this.Parent as IImplicitAnnotation)?.IsOriginalReadOnly == true;

        #endregion

        #region INote implementation On Top of INote

        /// <summary>
        /// Exposes this object as INote so code in this class can reach explicitly implemented
        /// interface members through a cast, as EffectiveLineWeight does.
        /// </summary>
        protected INote INote => this;

        /// <inheritdoc/>
        public GdtStandard GdtStandard => Annotation.GetGdtStandard(this);

        /// <inheritdoc/>
        public CircularTextType CircularTextType { get => CircularTextType.None; set { } }

        /// <inheritdoc/>
        public double CircularTextRadius { get => 0; set { } }

        /// <inheritdoc/>
        public bool Stacked { get => false; set { } }

        /// <summary>
        /// Has no effect here; derived classes override it if they need to move or resize.
        /// </summary>
        public virtual void MoveAndSetSize(Vector trans, TextControlHandle textControlHandle, double width, double height)
        { }

        #endregion

        #region INote implementation

        /// <inheritdoc/>
        public virtual void Backup()
        {
            // Skips the backup for a read-only parent or a parent without a definition; otherwise
            // it backs up the parent's definition, because the note's own INote.Definition is
            // always null.
            if (this.ParentIsReadOnly)
                return;
            if (this.Parent.Definition == null)
                return;
            this.Parent.Definition.Backup();
        }

        /// <inheritdoc/>
        public bool IsDatumSymbol => false;

        /// <inheritdoc/>
        public bool IsBalloon => false;

        /// <inheritdoc/>
        public bool IsGeometricTolerance => false;

        /// <inheritdoc/>
        public bool IsSuppressed { get => false; set { } }

        /// <inheritdoc/>
        public bool ReferenceEditingOnly => this.ParentIsReadOnly;

        /// <inheritdoc/>
        public FlagnoteType FlagnoteType { get => FlagnoteType.None; set { } }

        /// <inheritdoc/>
        public MinimumFlagnoteWidth MinimumFlagnoteWidth { get => MinimumFlagnoteWidth.None; set { } }

        /// <summary>
        /// Monikers are built from this evaluation's own Context; GetTargetMoniker builds the same
        /// kind of moniker for the caller's source context instead. The IHasMoniker versions below
        /// do the same.
        /// </summary>
        IMoniker<INote> INote.Moniker => this.GetMoniker<INote>(this.Context);

        IMoniker<INote> INote.GetTargetMoniker(IEvalContext sourceContext) => this.GetMoniker<INote>(sourceContext);

        /// <summary>
        /// The note has no definition of its own; edits that need one go through the parent, as
        /// Backup does.
        /// </summary>
        INoteDef INote.Definition => null;

        IMoniker<INote> IHasMoniker<INote>.Moniker => this.GetMoniker<INote>(this.Context);

        IMoniker<INote> IHasMoniker<INote>.GetTargetMoniker(IEvalContext sourceContext) => this.GetMoniker<INote>(sourceContext);

        #endregion

        #region IManageableNode implementation

        /// <inheritdoc/>
        public Box GetBoundingBox(Matrix transf, double extension)
        {
            // The extension is passed unchanged to AnnotationHelper, which measures this note.
            return AnnotationHelper.GetBoundingBox(this, transf, extension);
        }

        /// <inheritdoc/>
        public Box GetSceneBox(Matrix transf)
        {
            // The scene box is the bounding box with no extension, because the one-argument
            // overload calls GetBoundingBox with extension 0.
            return GetBoundingBox(transf);
        }

        /// <inheritdoc/>
        public void ScaleViewSpaceValues(double scale, bool force)
        {
            // Scaling is done by AnnotationHelper on this note; AreViewSpaceValuesIndependent
            // stays false.
            AnnotationHelper.ScaleViewSpaceValues(this, scale, force);
        }

        /// <inheritdoc/>
        public bool AreViewSpaceValuesIndependent => false;

        /// <inheritdoc/>
        public bool Editable => true;

        #endregion

        #region ITransformable Members as per INote/ITextWithContentReference interface

        /// <inheritdoc/>
        public Box GetBoundingBox(Matrix transf) => GetBoundingBox(transf, extension: 0);

        /// <inheritdoc/>
        public virtual BoxUV PlaneBox => this.NoteText == null ? BoxUV.Empty : AnnotationHelper.GetPlaneBox(this);

        /// <inheritdoc/>
        public ParamUV PlaneLocation { get => new ParamUV(0, 0); set { } }

        #endregion

        #region IAnnotationText-like Members as per INote/ITextWithContentReference interface

        /// <inheritdoc/>
        public virtual Matrix TransformFromModel => this.Parent.TransformFromModel;

        /// <inheritdoc/>
        public virtual Matrix TransformToModel => this.Parent.TransformToModel;

        /// <inheritdoc/>
        public virtual double TransformFromModelScale => this.Parent.TransformFromModelScale;

        /// <inheritdoc/>
        public virtual double TransformToModelScale => this.Parent.TransformToModelScale;

        /// <inheritdoc/>
        public double Width
        {
            // Converts the text's width into model units with the parent's scale; for example, a
            // text width of 10 with TransformToModelScale 0.5 gives 5. A missing text gives 0.
            get => this.NoteText == null ? 0 : this.NoteText.Width * this.TransformToModelScale;
            // Ignored, because the size comes from the text.
            set { }
        }

        /// <inheritdoc/>
        public double Height
        {
            // Scaled the same way as Width.
            get => this.NoteText == null ? 0 : this.NoteText.Height * this.TransformToModelScale;
            set { }
        }

        /// <inheritdoc/>
        public void UpdateAnnotationLayout()
        {
            // The parent recomputes the layout; Update further down lays out only this note's
            // text.
            this.Parent.UpdateAnnotationLayout();
        }

        #endregion

        #region INoteText Members
        /// <inheritdoc/>

        public abstract IText NoteText { get; set; }

        /// <summary>
        /// Derived classes decide the tab order among sibling notes.
        /// </summary>
        public abstract INote PreviousNoteInTabOrder { get; }

        public abstract INote NextNoteInTabOrder { get; }

        #endregion

        #region IAnnotationForm-like members as per INote/ITextWithContentReference interface.

        public System.Collections.Generic.IEnumerable<IAnnotationConnectPointTag> ConnectPointTags
        {
            // Produces an empty sequence, so the note has no connect points and the TryEvaluate
            // methods below have no tag to answer for.
            get { yield break; }
        }

        /// <inheritdoc/>
        public bool TryEvaluateOuterPoint(
                IAnnotationConnectPointTag tag,
                out Point3D point)
        {
            // Reports failure through TryGetHelper.Failed, as the inner point, normal and
            // disambiguation methods below also do.
            return TryGetHelper.Failed(out point);
        }

        /// <inheritdoc/>
        public bool TryEvaluateInnerPoint(
                IAnnotationConnectPointTag tag,
                out Point3D point)
        {
            return TryGetHelper.Failed(out point);
        }

        /// <inheritdoc/>
        public bool TryEvaluateNormal(
                IAnnotationConnectPointTag tag,
                out Direction direction)
        {
            return TryGetHelper.Failed(out direction);
        }

        /// <inheritdoc/>
        public bool TryGetDisambiguationTag(
                IAnnotationConnectPointTag tag,
                out IAnnotationConnectPointTag disambiguationTag)
        {
            return TryGetHelper.Failed(out disambiguationTag);
        }

        /// <inheritdoc/>
        public void UpdateChildren()
        { }

        /// <inheritdoc/>
        public IEvaluatedAnnotationFrame EvaluatedFrame
        {
            // Each read returns a new proxy. The proxy compares by reference, so two reads are not
            // Equal. The proxy passes frame work to this note's parent.
            get => new ImplicitNoteProxyEvaluatedFrame();
            // The frame evaluation cannot be replaced, so setting it throws.
            set => throw new System.NotSupportedException();
        }

        /// <inheritdoc/>
        public abstract void SetFrame(IFrame frame, double? selectionEps);

        /// <inheritdoc/>
        public abstract IFrame Frame
        {
            get;
            set;
        }

        /// <inheritdoc/>
        public abstract bool CanBeRotated { get; }

        /// <inheritdoc/>
        public CosmeticSpaceType CosmeticSpace
        {
            // Reads the parent's cosmetic space; setting it is ignored.
            get => this.Parent.CosmeticSpace;
            set { }
        }

        /// <summary>
        /// Same moniker pattern as INote, typed as IAnnotation; the IAnnotation definition is also
        /// null.
        /// </summary>
        IMoniker<IAnnotation> IAnnotation.Moniker => this.GetMoniker<IAnnotation>(this.Context);

        IMoniker<IAnnotation> IAnnotation.GetTargetMoniker(IEvalContext sourceContext) => this.GetMoniker<IAnnotation>(sourceContext);

        IAnnotationDef IAnnotation.Definition => null;

        /// <summary>
        /// A shared empty collection, because the note owns no trimmed curves.
        /// </summary>
        public ICollection<ITrimmedCurve> TrimmedCurves => EmptyCollection<ITrimmedCurve>.Default;

        /// <inheritdoc/>
        public AnchorPosition AnchorPosition { get => AnchorPosition.LeftTop; set { } }

        /// <inheritdoc/>
        public bool TryGetFontProperties(out IFontProperties fontProperties)
        {
            // With no text there are no font properties to report; otherwise the properties of the
            // whole text are returned.
            if (this.NoteText == null)
                return TryGetHelper.Failed(out fontProperties);
            fontProperties = this.NoteText.WholeTextIFontProperties;
            return true;
        }

        /// <inheritdoc/>
        public void SetFontProperties(IFontProperties fontProperties)
        {
            // Does nothing without a text; otherwise the text applies the properties itself.
            if (this.NoteText == null)
                return;
            this.NoteText.SetFontProperties(fontProperties);
        }

        /// <inheritdoc/>
        public bool TryGetParagraphProperties(out IParagraphProperties paragraphProperties)
        {
            if (this.NoteText == null)
                return TryGetHelper.Failed(out paragraphProperties);
            paragraphProperties = this.NoteText.WholeTextIParagraphProperties;
            return true;
        }

        /// <inheritdoc/>
        public void SetParagraphProperties(IParagraphProperties paragraphProperties)
        {
            if (this.NoteText == null)
                return;
            this.NoteText.SetParagraphProperties(paragraphProperties);
        }

        /// <inheritdoc/>
        public void IncrementWidthFactor(double increment)
        {
            // Passed to the text; ignored when there is none.
            if (this.NoteText == null)
                return;
            this.NoteText.IncrementWidthFactor(increment);
        }

        /// <summary>
        /// Mirroring, attaching and detaching are no-ops, so the note never has a master or slaves.
        /// </summary>
        public void Mirror()
        { }

        /// <inheritdoc/>
        public void Attach(
            IAnnotation slave)
        { }

        /// <inheritdoc/>
        public void Detach(
            IAnnotation slave)
        { }

        /// <inheritdoc/>
        public bool TryGetMaster(
               out IAnnotation master)
        {
            // The note reports that it has no master.
            master = null;
            return false;
        }

        /// <inheritdoc/>
        public IEnumerable<IAnnotation> Slaves
        {
            // An empty sequence, matching the no-op Attach.
            get { yield break; }
        }

        /// <inheritdoc/>
        public bool TryGetFrameFromMaster(out IFrame frame)
        {
            frame = null;
            return false;
        }

        /// <inheritdoc/>
        public void AdjustConnectionTag()
        { }

        IMoniker<IAnnotation> IHasMoniker<IAnnotation>.Moniker => this.GetMoniker<IAnnotation>(this.Context);

        IMoniker<IAnnotation> IHasMoniker<IAnnotation>.GetTargetMoniker(IEvalContext sourceContext) => this.GetMoniker<IAnnotation>(sourceContext);

        /// <summary>
        /// Monikers for the IFramedEvaluation and IHasMoniker views are built from the matching
        /// context in the same way.
        /// </summary>
        IMoniker<IFramedEvaluation> IFramedEvaluation.Moniker => this.GetMoniker<IFramedEvaluation>(this.Context);

        IMoniker<IFramedEvaluation> IFramedEvaluation.GetTargetMoniker(IEvalContext sourceContext) => this.GetMoniker<IFramedEvaluation>(sourceContext);

        IMoniker<IFramedEvaluation> IHasMoniker<IFramedEvaluation>.Moniker => this.GetMoniker<IFramedEvaluation>(this.Context);

        IMoniker<IFramedEvaluation> IHasMoniker<IFramedEvaluation>.GetTargetMoniker(IEvalContext sourceContext) => this.GetMoniker<IFramedEvaluation>(sourceContext);

        /// <summary>
        /// Every view of the detail and demand settings returns the parent's settings, whatever the
        /// interface type.
        /// </summary>
        IScaledDetailSettings IHasScaledDetailSettings.DetailSettings => this.Parent.DetailSettings;

        IScaledDetailSettings IHasScaledDetailSettings.DemandSettings => this.Parent.DemandSettings;

        /// <inheritdoc/>
        public double SettingsScale => this.Parent.SettingsScale;

        /// <inheritdoc/>
        public double SettingsLineStyleScale => this.Parent.SettingsLineStyleScale;

        IDetailSettings IHasDetailSettings.DetailSettings => this.Parent.DetailSettings;

        /// <inheritdoc/>
        public IObjectDetailSettings DetailSettings => this.Parent.DetailSettings;

        IScaledDetailSettings IHasDetailSettings<IScaledDetailSettings>.DetailSettings => this.Parent.DetailSettings;

        IScaledDetailSettings IHasDetailSettings<IScaledDetailSettings>.DemandSettings => this.Parent.DemandSettings;

        /// <inheritdoc/>
        public IObjectDetailSettings DemandSettings => this.Parent.DemandSettings;

        /// <inheritdoc/>
        public bool IsLayerReadOnly => this.ParentIsReadOnly;

        /// <inheritdoc/>
        public virtual ILayer Layer
        {
            get => this.Parent.Layer;
            set
            {
                // A write to a read-only parent is dropped without an error. The same guard
                // protects the IsLocked, LineStyle, LineWeight, OverrideLineWeight,
                // MasterOverrideVisibility and OverrideLocking setters.
                if (this.ParentIsReadOnly)
                    return;
                this.Parent.Layer = value;
            }
        }

        /// <inheritdoc/>
        public bool IsLocked
        {
            get => this.Parent.IsLocked;
            set
            {
                if (this.ParentIsReadOnly)
                    return;
                this.Parent.IsLocked = value;
            }
        }

        /// <inheritdoc/>
        public ILineStyle LineStyle
        {
            get => this.Parent.LineStyle;
            set
            {
                if (this.ParentIsReadOnly)
                    return;
                this.Parent.LineStyle = value;
            }
        }

        /// <inheritdoc/>
        public LineWeight LineWeight
        {
            get => this.Parent.LineWeight;
            set
            {
                if (this.ParentIsReadOnly)
                    return;
                this.Parent.LineWeight = value;
            }
        }

        /// <summary>
        /// The cast through INote reaches the explicit OverrideLineWeight below, so the effective
        /// weight is the parent's override weight.
        /// </summary>
        LineWeight IHasLineWeight.EffectiveLineWeight => ((IHasLineWeight)this.INote).OverrideLineWeight;

        LineWeight IHasLineWeight.OverrideLineWeight
        {
            get => this.Parent.OverrideLineWeight;
            set
            {
                if (this.ParentIsReadOnly)
                    return;
                this.Parent.OverrideLineWeight = value;
            }
        }

        /// <summary>
        /// Read-only when the parent is; otherwise the parent's own IHasLineWeight answer is used.
        /// The direct cast requires the parent to implement IHasLineWeight.
        /// </summary>
        bool IHasLineWeight.IsReadOnly => this.ParentIsReadOnly ? true : ((IHasLineWeight)this.Parent).IsReadOnly;

        /// <inheritdoc/>
        public bool? MasterOverrideVisibility
        {
            get => this.Parent.MasterOverrideVisibility;
            set
            {
                if (this.ParentIsReadOnly)
                    return;
                this.Parent.MasterOverrideVisibility = value;
            }
        }

        /// <summary>
        /// Visibility is linked as MasterOverrideVisible, with no special visibility parent.
        /// </summary>
        VisibilityLinkageType IHasLinkedVisibility.LinkedVisibilityType => VisibilityLinkageType.MasterOverrideVisible;

        bool IHasLinkedVisibility.HasSpecialVisibilityParent => false;

        IHasVisibility IHasLinkedVisibility.SpecialVisibilityParent => null;

        /// <inheritdoc/>
        public bool? OverrideLocking
        {
            get => this.Parent.OverrideLocking;
            set
            {
                if (this.ParentIsReadOnly)
                    return;
                this.Parent.OverrideLocking = value;
            }
        }

        /// <inheritdoc/>
        public bool EffectiveLocking => this.Parent.EffectiveLocking;

        /// <inheritdoc/>
        public void Update()
        {
            // Reads NoteText once into a local, then lays it out only if it is not null.
            IText t = this.NoteText;
            t?.UpdateLayout();
        }

        /// <inheritdoc />
        public void DebugDump(System.Text.StringBuilder sb, System.String label, System.String prefix)
        {
            // A null prefix or label becomes empty.
            if (prefix == null)
                prefix = string.Empty;
            if (label == null)
                label = string.Empty;
            // Writes the prefix, the label (if any) and ToString followed by ": " and a line
            // break. For example, prefix ">" and label "A" give ">A" plus ToString plus ": ".
            sb.Append(prefix);
            if (!string.IsNullOrEmpty(label)) sb.Append(label);
            sb.Append(this.ToString());
            sb.Append(": ");
            // After the line break, the text dumps itself under the label "text: ", indented two
            // spaces more than the prefix; a null text is skipped.
            sb.AppendLine();
            ((IDebugPrint)this.NoteText)?.DebugDump(sb, "text: ", prefix + "  ");
        }

        /// <inheritdoc/>
        public string DebugToString()
        {
            // Dumps with an empty label and prefix and returns the collected text.
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            this.DebugDump(sb, string.Empty, string.Empty);
            return sb.ToString();
        }

        /// <inheritdoc/>
        public void DebugWrite()
        { }

        #region INote - IHasAttachmentCurves implementation
        /// <inheritdoc/>
        public IList<ITrimmedCurve> AttachmentCurves
        {
            // A shared empty list, because the note has no attachment curves.
            get { return EmptyList<ITrimmedCurve>.Default; }
        }
        #endregion

        #region FrameColorBehavior

        public virtual IHasColor ColorDeterminant
        {
            // The parent decides the color when it implements IHasColor; otherwise this is null.
            get => this.Parent as IHasColor;
        }

        public virtual bool SetColorOnDeterminant
        {
            // Uses only the parent's IHasLineWeight.IsReadOnly, without the ParentIsReadOnly check
            // that the explicit IsReadOnly makes.
            get => !((IHasLineWeight)this.Parent).IsReadOnly;
        }

        #endregion

        #endregion
    }
}
