/*
 * Presents a block instance as seen through one transform instance, and routes nearly every read,
 * write and call to Master. Style, layer, text, layout and annotation state are therefore read
 * from and written to the master block instance itself. Geometry changes space as it crosses into
 * Master: frames and boxes go through TransformFromMaster or its inverse, and model transforms,
 * scales and trimmed curves combine Original with the root instance transform. Handles, notes, the
 * visibility parent and the colour determinant come from Original and are wrapped by
 * GetOccurrence, so callers get occurrence objects back. Monikers are built from this object,
 * either with its own Context or with a context the caller passes in.
 */
using System.Collections.Generic;
using OblaLio.Geometry;
using OblaLio.Annotations;
using System.Collections;
using OblaLio.Collections;
using Drawing = System.Drawing;


namespace OblaLio
{
    /// <summary>
    /// Declares no fields, so all state sits behind the inherited Original and Master. Many members
    /// are explicit interface implementations because several interfaces each declare Master,
    /// Original, Moniker or DetailSettings with their own return type; each is satisfied from the
    /// same underlying object.
    /// </summary>
    public class BlockInstanceOcc : TransformInstanceOcc, IBlockInstanceOcc
    {
        /// <summary>
        /// Both arguments go unchanged to TransformInstanceOcc, and nothing else is set up here.
        /// </summary>
        public BlockInstanceOcc(ITransformInstance instance, IBlockInstance original) : base(instance, original) { }

        /// <summary>
        /// Reads and writes Master directly, as most members below do, so a set changes the master
        /// block instance rather than anything held on this occurrence.
        /// </summary>
        public CosmeticSpaceType? OverrideCosmeticSpace
        {
            get { return Master.OverrideCosmeticSpace; }
            set { Master.OverrideCosmeticSpace = value; }
        }
        /// <summary>
        /// Looks the handle up on Original with the same index, then wraps it with GetOccurrence so
        /// it belongs to this occurrence; the three-argument overload does the same with the index
        /// given as separate parts.
        /// </summary>
        public IBlockInstanceHandle GetHandle(Pair<bool, Pair<int, int>> index)
        {
            return GetOccurrence<IBlockInstanceHandle>(Original.GetHandle(index));
        }

        public IBlockInstanceHandle GetHandle(bool translation, int x, int y)
        {
            return GetOccurrence<IBlockInstanceHandle>(Original.GetHandle(translation, x, y));
        }

        public IBlockInstanceNote GetNote(IMoniker<INote> index)
        {
            // The note is found on Original, not Master, and is then wrapped so the caller gets an
            // occurrence.
            var note = Original.GetNote(index);
            return GetOccurrence<IBlockInstanceNote>(note);
        }
        /// <summary>
        /// These explicit IOccurrence&lt;IHasLayer&gt; members return the same objects as the typed
        /// Master and Original properties; only the declared type differs.
        /// </summary>
        IHasLayer IOccurrence<IHasLayer>.Master
        {
            get { return Master; }
        }

        IHasLayer IOccurrence<IHasLayer>.Original
        {
            get { return Original; }
        }

        protected IBlockInstanceOcc IAnnotationOcc { get { return this; } }

        #region Generic stuff
        public IBlockInstance Original
        {
            get
            {
                // Casts the inherited Original to IBlockInstance; an Original of another type
                // would make this throw InvalidCastException, and Master below behaves the same
                // way.
                return (IBlockInstance)base.Original;
            }
        }

        public IBlockInstance Master
        {
            get
            {
                return (IBlockInstance)base.Master;
            }
        }

        IAnnotationBase IOccurrence<IAnnotationBase>.Master
        {
            get
            {
                return Master;
            }
        }

        IAnnotationBase IOccurrence<IAnnotationBase>.Original
        {
            get
            {
                return Original;
            }
        }

        #endregion Generic stuff


        /// <summary>
        /// Built from this occurrence with its own Context; GetTargetMoniker makes the same call
        /// with the caller's sourceContext instead.
        /// </summary>
        public IMoniker<IBlockInstance> Moniker => this.GetMoniker<IBlockInstance>(Context);

        public IMoniker<IBlockInstance> GetTargetMoniker(IEvalContext sourceContext) => this.GetMoniker<IBlockInstance>(sourceContext);

        public IBlockInstanceDef Definition
        {
            get { return (IBlockInstanceDef)base.Definition; }
        }

        /// <summary>
        /// Passes this occurrence, not its Original, as the original of the new BlockInstanceOcc,
        /// so occurrences can nest. The cast throws InvalidCastException if instance is not an
        /// ITransformInstance, and sealing stops derived types from producing another kind of
        /// object.
        /// </summary>
        public sealed override IOccurrence CreateOccurrence(IInstance instance)
        {
            return new BlockInstanceOcc((ITransformInstance)instance, this);
        }

        #region Text fields

        public IDictionary<IMoniker<INote>, IText> VersionedVariableTextFields
        {
            get
            {
                // Returns whatever dictionary Master returns, without converting its keys to this
                // occurrence's context.
                return Master.VersionedVariableTextFields;
            }
        }

        public IDictionary<IMoniker<INote>, IText> UnVersionedVariableTextFields
        {
            get
            {
                return Master.UnVersionedVariableTextFields;
            }
        }

        public bool HandleChildDeletion(IEvaluation child)
        {
            // Deletion handling goes to Master through IDeleteParent; the cast throws
            // InvalidCastException if Master does not implement that interface.
            return ((IDeleteParent)Master).HandleChildDeletion(child);
        }

        public IDictionary<IMoniker<INote>, IText> VariableTextFields
        {
            get
            {
                return Master.VariableTextFields;
            }
        }
        #endregion

        #region IBlock

        public AttachmentMethod? AttachmentPreference
        {
            get { return Master.AttachmentPreference; }
            set { Master.AttachmentPreference = value; }
        }

        public bool UseOriginalColor
        {
            get { return Master.UseOriginalColor; }
            set { Master.UseOriginalColor = value; }
        }

        public double TextHeight
        {
            get { return Master.TextHeight; }
            set { Master.TextHeight = value; }
        }

        public double Scale
        {
            get { return Master.Scale; }
            set { Master.Scale = value; }
        }

        public double Rotation
        {
            get { return Master.Rotation; }
            set { Master.Rotation = value; }
        }

        public bool Flipped
        {
            get { return Master.Flipped; }
            set { Master.Flipped = value; }
        }

        public IBlock Block
        {
            // Both accessors throw ErrorNotSupported, so code reaching the block through an
            // occurrence has to use BlockOccurrence.
            get { throw ErrorNotSupported; }
            set { throw ErrorNotSupported; }
        }

        public IBlockOcc BlockOccurrence
        {
            // The as cast yields null when SourceOccurrence is not an IBlockOcc, so callers must
            // check for null.
            get { return SourceOccurrence as IBlockOcc; }
        }
        #endregion

        #region IAnnotation
        /// <summary>
        /// IAnnotationOcc.Original casts the inherited Original directly, while
        /// IOccurrence&lt;IAnnotation&gt;.Original goes through the typed Original property; both
        /// end at the same object.
        /// </summary>
        IAnnotation IAnnotationOcc.Original => (IAnnotation)base.Original;

        IAnnotation IOccurrence<IAnnotation>.Master => (IAnnotation)base.Master;

        IAnnotation IOccurrence<IAnnotation>.Original => Original;

        IAnnotation IAnnotationOcc.Master => Master;

        /// <summary>
        /// IHasMoniker&lt;IAnnotation&gt; and IAnnotation each declare Moniker and
        /// GetTargetMoniker, so each pair is implemented separately with identical bodies.
        /// </summary>
        IMoniker<IAnnotation> IHasMoniker<IAnnotation>.Moniker => this.GetMoniker<IAnnotation>(Context);

        IMoniker<IAnnotation> IAnnotation.Moniker => this.GetMoniker<IAnnotation>(Context);

        IMoniker<IAnnotation> IHasMoniker<IAnnotation>.GetTargetMoniker(IEvalContext sourceContext) => this.GetMoniker<IAnnotation>(sourceContext);

        IMoniker<IAnnotation> IAnnotation.GetTargetMoniker(IEvalContext sourceContext) => this.GetMoniker<IAnnotation>(sourceContext);

        IAnnotationDef IAnnotation.Definition => (IAnnotationDef)base.Definition;
        public AnchorPosition AnchorPosition
        {
            get { return Master.AnchorPosition; }
            set { Master.AnchorPosition = value; }
        }

        public bool IsSuppressed
        {
            get { return Master.IsSuppressed; }
            set { Master.IsSuppressed = value; }
        }

        public OblaLio.Geometry.BoxUV PlaneBox
        {
            get { return Master.PlaneBox; }
        }

        public OblaLio.Geometry.ParamUV PlaneLocation
        {
            get { return Master.PlaneLocation; }
            set { Master.PlaneLocation = value; }
        }

        /// <summary>
        /// The incoming frame is in this occurrence's space, so it is mapped into master space with
        /// the inverse of TransformFromMaster before Master sees it. The selection tolerance is
        /// multiplied by that inverse's scale: if the inverse has scale 0.5, a tolerance of 0.1
        /// reaches Master as 0.05. A null tolerance stays null.
        /// </summary>
        public void SetFrame(OblaLio.Geometry.IFrame frame, double? selectionEps)
        {
            var transformInverse = TransformFromMaster.Inverse;
            var localSelectionEps = selectionEps.HasValue ? transformInverse.Scale * selectionEps.Value : (double?)null;

            Master.SetFrame(new Frame(frame, TransformFromMaster.Inverse), localSelectionEps);
        }

        /// <summary>
        /// Get maps Master's frame out with TransformFromMaster, and set maps the value back in
        /// with the inverse, so a frame that is set and then read comes back in this occurrence's
        /// space. Each get builds a new Frame.
        /// </summary>
        public OblaLio.Geometry.IFrame Frame
        {
            get { return new Frame(Master.Frame, TransformFromMaster); }
            set { Master.Frame = new Frame(value, TransformFromMaster.Inverse); }
        }

        public OblaLio.Geometry.Matrix TransformFromModel
        {
            // Multiplies Original's own model transform by the inverse of the root instance
            // transform; TransformToModel is the reverse product, with the root transform first
            // and Original's to-model transform second.
            get { return Original.TransformFromModel * RootInstance.Transform.Inverse; }
        }

        public OblaLio.Geometry.Matrix TransformToModel
        {
            get { return RootInstance.Transform * Original.TransformToModel; }
        }

        public double TransformFromModelScale
        {
            get
            {
                // This is Original's model scale divided by the root instance scale. For example,
                // with an Original scale of 1, a root scale of 2 gives 0.5 here and 2 from
                // TransformToModelScale. A zero root scale gives infinity rather than an exception.
                return Original.TransformFromModelScale / RootInstance.Transform.Scale;
            }
        }

        public double TransformToModelScale
        {
            // An infinite TransformFromModelScale, which comes from a zero root scale, makes this
            // 0.
            get { return 1.0 / TransformFromModelScale; }
        }

        public double Width
        {
            get { return Master.Width; }
            set { Master.Width = value; }
        }

        public double Height
        {
            get { return Master.Height; }
            set { Master.Height = value; }
        }

        public void UpdateAnnotationLayout()
        {
            Master.UpdateAnnotationLayout();
        }

        public IEnumerable<IAnnotationConnectPointTag> ConnectPointTags
        {
            get { return Master.ConnectPointTags; }
        }

        /// <summary>
        /// The connect point queries here run on Master and hand back its points, normals and tags
        /// without applying TransformFromMaster, unlike Frame and the bounding box methods.
        /// </summary>
        public bool TryEvaluateOuterPoint(IAnnotationConnectPointTag tag, out OblaLio.Geometry.Point3D point)
        {
            return Master.TryEvaluateOuterPoint(tag, out point);
        }

        public bool TryEvaluateInnerPoint(IAnnotationConnectPointTag tag, out OblaLio.Geometry.Point3D point)
        {
            return Master.TryEvaluateInnerPoint(tag, out point);
        }

        public bool TryEvaluateNormal(IAnnotationConnectPointTag tag, out OblaLio.Geometry.Direction direction)
        {
            return Master.TryEvaluateNormal(tag, out direction);
        }

        public bool TryGetDisambiguationTag(IAnnotationConnectPointTag tag, out IAnnotationConnectPointTag disambiguationTag)
        {
            return Master.TryGetDisambiguationTag(tag, out disambiguationTag);
        }

        public void UpdateChildren()
        {
            Master.UpdateChildren();
        }

        public IEvaluatedAnnotationFrame EvaluatedFrame
        {
            get { return Master.EvaluatedFrame; }
            set { Master.EvaluatedFrame = value; }
        }

        public CosmeticSpaceType CosmeticSpace
        {
            get { return Master.CosmeticSpace; }
            set { Master.CosmeticSpace = value; }
        }

        public ICollection<ITrimmedCurve> TrimmedCurves
        {
            // Unlike most members, this reads Original rather than Master. Each curve goes through
            // TrimmedCurve.Create with the inverse of the root instance transform, the same factor
            // that TransformFromModel applies.
            get { return CollectionHelper.ConvertAll<ITrimmedCurve, ITrimmedCurve>(Original.TrimmedCurves, t => TrimmedCurve.Create(t, RootInstance.Transform.Inverse)); }
        }

        public bool TryGetFontProperties(out IFontProperties fontProperties)
        {
            return Master.TryGetFontProperties(out fontProperties);
        }

        public void SetFontProperties(IFontProperties fontProperties)
        {
            Master.SetFontProperties(fontProperties);
        }

        public bool TryGetParagraphProperties(out IParagraphProperties paragraphProperties)
        {
            return Master.TryGetParagraphProperties(out paragraphProperties);
        }

        public void SetParagraphProperties(IParagraphProperties paragraphProperties)
        {
            Master.SetParagraphProperties(paragraphProperties);
        }

        public void IncrementWidthFactor(double increment)
        {
            Master.IncrementWidthFactor(increment);
        }

        /// <summary>
        /// Backup, Mirror, Attach and Detach act on Master, so their effects land on the master
        /// annotation and not on this occurrence.
        /// </summary>
        public void Backup()
        {
            Master.Backup();
        }

        public bool CanBeRotated
        {
            get { return Master.CanBeRotated; }
        }

        public void Mirror()
        {
            Master.Mirror();
        }

        public void Attach(IAnnotation slave)
        {
            Master.Attach(slave);
        }

        public void Detach(IAnnotation slave)
        {
            Master.Detach(slave);
        }

        public bool TryGetMaster(out IAnnotation master)
        {
            return Master.TryGetMaster(out master);
        }

        public IEnumerable<IAnnotation> Slaves
        {
            get { return Master.Slaves; }
        }

        public bool TryGetFrameFromMaster(out IFrame frame)
        {
            return Master.TryGetFrameFromMaster(out frame);
        }
        #endregion

        public void AdjustConnectionTag()
        {
        }
        #region IAnnotation protocol
        /// <summary>
        /// IHasMoniker&lt;IEvaluation&gt;, IFramedEvaluation and
        /// IHasMoniker&lt;IFramedEvaluation&gt; each declare their own Moniker and
        /// GetTargetMoniker, and each is built from Context or the caller's source context.
        /// </summary>
        IMoniker<IEvaluation> IHasMoniker<IEvaluation>.Moniker => this.GetMoniker<IEvaluation>(Context);

        IMoniker<IEvaluation> IHasMoniker<IEvaluation>.GetTargetMoniker(IEvalContext sourceContext) => this.GetMoniker<IEvaluation>(sourceContext);

        IMoniker<IFramedEvaluation> IFramedEvaluation.Moniker => this.GetMoniker<IFramedEvaluation>(Context);

        IMoniker<IFramedEvaluation> IFramedEvaluation.GetTargetMoniker(IEvalContext sourceContext) => this.GetMoniker<IFramedEvaluation>(sourceContext);

        IMoniker<IFramedEvaluation> IHasMoniker<IFramedEvaluation>.Moniker => this.GetMoniker<IFramedEvaluation>(Context);

        IMoniker<IFramedEvaluation> IHasMoniker<IFramedEvaluation>.GetTargetMoniker(IEvalContext sourceContext) => this.GetMoniker<IFramedEvaluation>(sourceContext);

        // Helper accessor
        public double SettingsScale
        {
            // Master is cast to IHasScaledDetailSettings on every read, so each settings accessor
            // here throws InvalidCastException if Master lacks that interface.
            get { return ((IHasScaledDetailSettings)Master).SettingsScale; }
        }
        public double SettingsLineStyleScale
        {
            get { return ((IHasScaledDetailSettings)Master).SettingsLineStyleScale; }
        }
        public IScaledDetailSettings DetailSettings
        {
            get { return ((IHasScaledDetailSettings)Master).DetailSettings; }
        }

        public IScaledDetailSettings DemandSettings
        {
            get { return ((IHasScaledDetailSettings)Master).DemandSettings; }
        }

        /// <summary>
        /// The explicit IHasDetailSettings members return the same scaled settings objects as the
        /// public DetailSettings and DemandSettings, typed by the declaring interface.
        /// </summary>
        IDetailSettings IHasDetailSettings.DetailSettings
        {
            get { return ((IHasScaledDetailSettings)Master).DetailSettings; }
        }

        IObjectDetailSettings IHasDetailSettings<IObjectDetailSettings>.DetailSettings
        {
            get { return ((IHasScaledDetailSettings)Master).DetailSettings; }
        }

        IObjectDetailSettings IHasDetailSettings<IObjectDetailSettings>.DemandSettings
        {
            get { return ((IHasScaledDetailSettings)Master).DemandSettings; }
        }

        // IAnnotationBase interface

        public OblaLio.Geometry.Box GetBoundingBox(OblaLio.Geometry.Matrix transf, double extension)
        {
            // The caller's matrix is combined with TransformFromMaster so the master's box is
            // computed directly in the caller's space.
            return Master.GetBoundingBox(transf * this.TransformFromMaster, extension);
        }

        public OblaLio.Geometry.Box GetSceneBox(OblaLio.Geometry.Matrix transf)
        {
            // Uses the same product, the caller's matrix times TransformFromMaster, as
            // GetBoundingBox, but takes no extension.
            return Master.GetSceneBox(transf * this.TransformFromMaster);
        }

        public void ScaleViewSpaceValues(double scale, bool force)
        {
            // The scale is passed to Master as given, without adjusting for TransformFromMaster.
            Master.ScaleViewSpaceValues(scale, force);
        }

        public bool AreViewSpaceValuesIndependent
        {
            get { return Master.AreViewSpaceValuesIndependent; }
        }

        public bool Editable
        {
            get { return Master.Editable; }
        }

        public OblaLio.Geometry.Box GetBoundingBox(OblaLio.Geometry.Matrix transf)
        {
            // Delegates to the two-argument overload with an extension of 0.0, so the box is not
            // enlarged.
            return this.GetBoundingBox(transf, 0.0);
        }
        #endregion

        #region IHasLineStyle interface
        public ILineStyle OverrideLineStyle
        {
            get { return Master.OverrideLineStyle; }
            set { Master.OverrideLineStyle = value; }
        }

        public ILineStyle EffectiveLineStyle
        {
            get { return Master.EffectiveLineStyle; }
        }

        bool IHasLineStyle.IsReadOnly
        {
            // Both this explicit member and the public IsReadOnly below read Master through
            // IHasLineStyle, so they always agree.
            get { return ((IHasLineStyle)Master).IsReadOnly; }
        }
        #endregion

        #region IHasLayer interface
        public ILayer Layer
        {
            get { return Master.Layer; }
            set { Master.Layer = value; }
        }

        public bool IsLayerReadOnly
        {
            get { return Master.IsLayerReadOnly; }
        }

        public bool IsLocked
        {
            get { return Master.IsLocked; }
            set { Master.IsLocked = value; }
        }

        public ILineStyle LineStyle
        {
            get { return Master.LineStyle; }
            set { Master.LineStyle = value; }
        }

        public LineWeight LineWeight
        {
            get { return Master.LineWeight; }
            set { Master.LineWeight = value; }
        }
        #endregion

        #region IModifiableMasterVisibility interface
        public bool? MasterOverrideVisibility
        {
            get { return Master.MasterOverrideVisibility; }
            set { Master.MasterOverrideVisibility = value; }
        }
        #endregion

        #region IHasLinkedVisibility interface
        VisibilityLinkageType IHasLinkedVisibility.LinkedVisibilityType
        {
            // The linked visibility members read Original, not Master. The special visibility
            // parent is wrapped with GetOccurrence so that it belongs to this occurrence.
            get { return Original.LinkedVisibilityType; }
        }

        bool IHasLinkedVisibility.HasSpecialVisibilityParent
        {
            get { return Original.HasSpecialVisibilityParent; }
        }

        IHasVisibility IHasLinkedVisibility.SpecialVisibilityParent
        {
            get { return GetOccurrence<IHasVisibility>(Original.SpecialVisibilityParent); }
        }
        #endregion

        #region IHasLocking interface
        public bool? OverrideLocking
        {
            get { return Master.OverrideLocking; }
            set { Master.OverrideLocking = value; }
        }

        public bool EffectiveLocking
        {
            get { return Master.EffectiveLocking; }
        }
        #endregion

        #region IHasLineWeight interface
        public LineWeight OverrideLineWeight
        {
            // Master is cast to IHasLineWeight for both get and set, so either throws
            // InvalidCastException if Master lacks that interface.
            get { return ((IHasLineWeight)Master).OverrideLineWeight; }
            set { ((IHasLineWeight)Master).OverrideLineWeight = value; }
        }

        public LineWeight EffectiveLineWeight
        {
            get { return Master.EffectiveLineWeight; }
        }

        public bool IsReadOnly
        {
            get { return ((IHasLineStyle)Master).IsReadOnly; }
        }
        #endregion

        #region IHasLinkedColor interface
        public System.Drawing.Color? MasterOverrideColor
        {
            get { return Master.MasterOverrideColor; }
            set { Master.MasterOverrideColor = value; }
        }

        public IHasColor ColorDeterminant
        {
            // Original's determinant is cast to IEvaluation so GetOccurrence can wrap it, and the
            // result is cast back to IHasColor. Either cast throws InvalidCastException when the
            // object lacks that interface.
            get { return (IHasColor)GetOccurrence<IEvaluation>((IEvaluation)Original.ColorDeterminant); }
        }

        public bool SetColorOnDeterminant
        {
            get { return Master.SetColorOnDeterminant; }
        }
        #endregion
    }
}
