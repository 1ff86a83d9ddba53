/*
 * Exposes an annotation placed through a transform instance by forwarding most members to Master,
 * converting geometry between Master's space and this occurrence's space. Outgoing points,
 * directions, frames and boxes go through TransformFromMaster, and incoming frames go through its
 * inverse. Model-space transforms, model scales and trimmed curves are instead derived from
 * Original combined with the root instance's transform. Monikers are built by GetMoniker, either
 * from a caller-supplied context or from this occurrence's own Context. Linked visibility and the
 * color determinant are read from Original, and the objects they refer to are mapped back to
 * occurrences through GetOccurrence.
 */
using System.Collections.Generic;
using OblaLio.Geometry;

namespace OblaLio.Annotations
{
    /// <summary>
    /// Derived types can override the virtual members to change forwarding or transformation;
    /// everything else is a fixed pass-through.
    /// </summary>
    public abstract class AnnotationOcc : LayeredTransformOccWithModifiableMasterVisibility, IAnnotationOcc
    {
        public AnnotationOcc(ITransformInstance instance, IAnnotation original)
            : base(instance, original)
        { }

        #region Genuine
        /// <summary>
        /// These explicit implementations serve the base interface from the IAnnotation-typed
        /// Original and Master below, so both views return the same objects.
        /// </summary>
        IAnnotationBase IOccurrence<IAnnotationBase>.Original => Original;

        IAnnotationBase IOccurrence<IAnnotationBase>.Master => Master;

        /// <summary>
        /// The cast throws InvalidCastException if base.Original is not an IAnnotation.
        /// </summary>
        public new IAnnotation Original => (IAnnotation)base.Original;

        public new IAnnotation Master => (IAnnotation)base.Master;

        /// <summary>
        /// The moniker is resolved against the caller's source context, while the Moniker property
        /// below uses this occurrence's own Context.
        /// </summary>
        IMoniker<IAnnotation> IAnnotation.GetTargetMoniker(IEvalContext sourceContext)
        {
            return this.GetMoniker<IAnnotation>(sourceContext);
        }
        
        IMoniker<IAnnotation> IAnnotation.Moniker
        {
            get { return this.GetMoniker<IAnnotation>(base.Context); }
        }

        IAnnotationDef IAnnotation.Definition
        {
            get { return (IAnnotationDef)base.Definition; }
        }

        /// <summary>
        /// The value lives on Master, so setting it here changes what Master and anything else
        /// reading Master sees.
        /// </summary>
        public AnchorPosition AnchorPosition
        {
            get { return Master.AnchorPosition; }
            set { Master.AnchorPosition = value; }
        }

        public bool CanBeRotated
        {
            get { return Master.CanBeRotated; }
        }

        /// <summary>
        /// Master/slave links are kept on Master rather than per occurrence, so attaching through
        /// one occurrence is visible through all of them.
        /// </summary>
        public virtual void Attach(IAnnotation slave)
        {
            Master.Attach(slave);
        }

        public virtual void Detach(IAnnotation slave)
        {
            Master.Detach(slave);
        }

        public virtual bool TryGetMaster(out IAnnotation master)
        {
            return Master.TryGetMaster(out master);
        }

        public virtual IEnumerable<IAnnotation> Slaves
        {
            get { return Master.Slaves; }
        }

        public virtual bool TryGetFrameFromMaster(out IFrame frame)
        {
            return Master.TryGetFrameFromMaster(out frame);
        }

        /// <summary>
        /// Does nothing here; derived types may override it.
        /// </summary>
        public virtual void AdjustConnectionTag()
        { }
        #endregion
        #region IFramed

        /// <summary>
        /// This follows the same moniker pattern as the IAnnotation members, keyed to
        /// IFramedEvaluation.
        /// </summary>
        IMoniker<IFramedEvaluation> IFramedEvaluation.GetTargetMoniker(IEvalContext sourceContext)
        {
            return this.GetMoniker<IFramedEvaluation>(sourceContext);
        }
        
        IMoniker<IFramedEvaluation> IFramedEvaluation.Moniker
        {
            get { return this.GetMoniker<IFramedEvaluation>(base.Context); }
        }

        #endregion
        #region IHasMoniker

        /// <summary>
        /// These return the same monikers as the IAnnotation and IFramedEvaluation members, so
        /// every interface view agrees.
        /// </summary>
        IMoniker<IAnnotation> IHasMoniker<IAnnotation>.GetTargetMoniker(IEvalContext sourceContext)
        {
            return this.GetMoniker<IAnnotation>(sourceContext);
        }

        IMoniker<IAnnotation> IHasMoniker<IAnnotation>.Moniker
        {
            get { return this.GetMoniker<IAnnotation>(base.Context); }
        }

        IMoniker<IFramedEvaluation> IHasMoniker<IFramedEvaluation>.GetTargetMoniker(IEvalContext sourceContext)
        {
            return this.GetMoniker<IFramedEvaluation>(sourceContext);
        }

        IMoniker<IFramedEvaluation> IHasMoniker<IFramedEvaluation>.Moniker
        {
            get { return this.GetMoniker<IFramedEvaluation>(base.Context); }
        }
        #endregion
        #region IAnnotationBase
        /// <summary>
        /// Master computes the box under transf * TransformFromMaster, which maps Master's geometry
        /// into this occurrence's space before the caller's matrix is applied. This matches how
        /// points are mapped in TryEvaluateOuterPoint.
        /// </summary>
        public Box GetBoundingBox(Matrix transf, double extension)
        {
            return ((IAnnotationBase)Master).GetBoundingBox(transf * TransformFromMaster, extension);
        }

        public Box GetSceneBox(Matrix transf)
        {
            return ((IAnnotationBase)Master).GetSceneBox(transf * TransformFromMaster);
        }

        /// <summary>
        /// The scale goes to Master unchanged, with no adjustment for TransformFromMaster.
        /// </summary>
        public void ScaleViewSpaceValues(double scale, bool force)
        {
            ((IAnnotationBase)Master).ScaleViewSpaceValues(scale, force);
        }

        public bool AreViewSpaceValuesIndependent
        {
            get { return ((IAnnotationBase)Master).AreViewSpaceValuesIndependent; }
        }

        public bool Editable
        {
            get { return ((IAnnotationBase)Master).Editable; }
        }

        /// <summary>
        /// This overload uses zero extension.
        /// </summary>
        public Box GetBoundingBox(Matrix transf)
        {
            return GetBoundingBox(transf, 0);
        }

        public bool IsSuppressed
        {
            get { return Master.IsSuppressed; }
            set { Master.IsSuppressed = value; }
        }

        public virtual BoxUV PlaneBox
        {
            get { return Master.PlaneBox; }
        }

        public ParamUV PlaneLocation
        {
            get { return Master.PlaneLocation; }
            set { Master.PlaneLocation = value; }
        }

        /// <summary>
        /// The frame arrives in occurrence space and is taken into Master's space with the inverse
        /// transform. The selection tolerance is scaled the same way: if TransformFromMaster has
        /// scale 2, its inverse has 0.5 and an eps of 0.1 becomes 0.05. A null eps stays null.
        /// </summary>
        public virtual void SetFrame(IFrame frame, double? selectionEps)
        {
            var inverseTransformFromMaster = TransformFromMaster.Inverse;
            double? scaledSelectionEps = selectionEps.HasValue ? inverseTransformFromMaster.Scale * selectionEps.Value : new double?();
            Master.SetFrame(new Frame(frame, TransformFromMaster.Inverse), scaledSelectionEps);
        }

        /// <summary>
        /// The getter maps Master's frame out with TransformFromMaster and the setter maps back
        /// with the inverse, so assigning and then reading goes through both matrices.
        /// </summary>
        public virtual IFrame Frame
        {
            get { return new Frame(Master.Frame, TransformFromMaster); }
            set { Master.Frame = new Frame(value, TransformFromMaster.Inverse); }
        }

        /// <summary>
        /// Applied to a point, this first undoes the root instance transform and then applies
        /// Original's from-model transform.
        /// </summary>
        public virtual Matrix TransformFromModel
        {
            get { return Original.TransformFromModel * RootInstance.Transform.Inverse; }
        }

        /// <summary>
        /// Applies Original's to-model transform first and then the root instance transform, in the
        /// reverse order of TransformFromModel.
        /// </summary>
        public virtual Matrix TransformToModel
        {
            get { return RootInstance.Transform * Original.TransformToModel; }
        }

        /// <summary>
        /// The result is Original's model scale divided by the root instance's scale, so with an
        /// Original scale of 1 a root scale of 2 gives 0.5 here and 2 in TransformToModelScale.
        /// With double division, a zero scale yields infinity
        /// rather than an exception.
        /// </summary>
        public virtual double TransformFromModelScale
        {
            get { return Original.TransformFromModelScale / RootInstance.Transform.Scale; }
        }

        /// <summary>
        /// This is the reciprocal of TransformFromModelScale, so a zero from-model scale gives
        /// infinity here and an infinite one gives zero.
        /// </summary>
        public virtual double TransformToModelScale
        {
            get { return 1 / TransformFromModelScale; }
        }

        /// <summary>
        /// Width and Height are Master's values, not rescaled by TransformFromMaster.
        /// </summary>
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

        /// <summary>
        /// Layout is recomputed on Master, and occurrences read the result through their
        /// transformed accessors.
        /// </summary>
        public void UpdateAnnotationLayout()
        {
            Master.UpdateAnnotationLayout();
        }

        public IEnumerable<IAnnotationConnectPointTag> ConnectPointTags
        {
            get { return Master.ConnectPointTags; }
        }

        /// <summary>
        /// On success, Master's point is mapped into this occurrence's space. On failure, point
        /// keeps whatever Master assigned, untransformed.
        /// </summary>
        public bool TryEvaluateOuterPoint(IAnnotationConnectPointTag tag, out Point3D point)
        {
            if (Master.TryEvaluateOuterPoint(tag, out point))
            {
                point = TransformFromMaster * point;
                return true;
            }
            return false;
        }

        public bool TryEvaluateInnerPoint(IAnnotationConnectPointTag tag, out Point3D point)
        {
            if (Master.TryEvaluateInnerPoint(tag, out point))
            {
                point = TransformFromMaster * point;
                return true;
            }
            return false;
        }

        /// <summary>
        /// The direction is mapped with the same matrix used for points.
        /// </summary>
        public bool TryEvaluateNormal(IAnnotationConnectPointTag tag, out Direction direction)
        {
            if (Master.TryEvaluateNormal(tag, out direction))
            {
                direction = TransformFromMaster * direction;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Tags pass through unmapped because they carry no geometry.
        /// </summary>
        public bool TryGetDisambiguationTag(IAnnotationConnectPointTag tag, out IAnnotationConnectPointTag disambiguationTag)
        {
            return Master.TryGetDisambiguationTag(tag, out disambiguationTag);
        }

        public void UpdateChildren()
        {
            Master.UpdateChildren();
        }

        /// <summary>
        /// Unlike Frame, the evaluated frame is passed through without applying
        /// TransformFromMaster.
        /// </summary>
        public virtual IEvaluatedAnnotationFrame EvaluatedFrame
        {
            get { return Master.EvaluatedFrame; }
            set { Master.EvaluatedFrame = value; }
        }
        #endregion
        #region IAnnotation

        public CosmeticSpaceType CosmeticSpace
        {
            set { Master.CosmeticSpace = value; }
            get { return Master.CosmeticSpace; }
        }

        /// <summary>
        /// This reads Original's curves, not Master's, and recreates each one under the inverse of
        /// the root instance transform. The conversion runs again on every get.
        /// </summary>
        public ICollection<ITrimmedCurve> TrimmedCurves
        {
            get
            {
                return OblaLio.Collections.CollectionHelper.ConvertAll<ITrimmedCurve, ITrimmedCurve>(Original.TrimmedCurves, t => TrimmedCurve.Create(t, RootInstance.Transform.Inverse));
            }
        }

        /// <summary>
        /// Font and paragraph properties are stored on Master, so changes apply to every occurrence
        /// sharing it.
        /// </summary>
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
        /// Backup and Mirror act on Master, not on this occurrence's transform.
        /// </summary>
        public void Backup()
        {
            Master.Backup();
        }

        public void Mirror()
        {
            Master.Mirror();
        }
        /// <summary>
        /// Exposes this object typed as IAnnotationOcc so derived code can reach the explicitly
        /// implemented members.
        /// </summary>
        protected IAnnotationOcc IAnnotationOcc => this;

        /// <summary>
        /// The effective weight is read from Master, including its fallback when no override is set.
        /// </summary>
        LineWeight IHasLineWeight.EffectiveLineWeight => ((IHasLineWeight)Master).EffectiveLineWeight;

        /// <summary>
        /// An override set here is written to Master and affects every occurrence that shares it.
        /// </summary>
        LineWeight IHasLineWeight.OverrideLineWeight
        {
            get { return ((IHasLineWeight)Master).OverrideLineWeight; }
            set { ((IHasLineWeight)Master).OverrideLineWeight = value; }
        }

        bool IHasLineWeight.IsReadOnly => ((IHasLineWeight)Master).IsReadOnly;

        /// <summary>
        /// A null override is passed to Master as is, and Master's EffectiveLocking decides the
        /// result.
        /// </summary>
        bool? IHasLocking.OverrideLocking
        {
            get { return ((IHasLocking)Master).OverrideLocking; }
            set { ((IHasLocking)Master).OverrideLocking = value; }
        }

        bool IHasLocking.EffectiveLocking => ((IHasLocking)Master).EffectiveLocking;

        /// <summary>
        /// Every detail-settings view goes through an IHasScaledDetailSettings cast of Master,
        /// which throws InvalidCastException if Master does not implement it.
        /// </summary>
        IDetailSettings IHasDetailSettings.DetailSettings => ((IHasScaledDetailSettings)Master).DetailSettings;

        IScaledDetailSettings IHasScaledDetailSettings.DetailSettings => ((IHasScaledDetailSettings)Master).DetailSettings;

        IScaledDetailSettings IHasScaledDetailSettings.DemandSettings => ((IHasScaledDetailSettings)Master).DemandSettings;

        public double SettingsScale => ((IHasScaledDetailSettings)Master).SettingsScale;

        public double SettingsLineStyleScale => ((IHasScaledDetailSettings)Master).SettingsLineStyleScale;

        IObjectDetailSettings IHasDetailSettings<IObjectDetailSettings>.DetailSettings => ((IHasScaledDetailSettings)Master).DetailSettings;

        IObjectDetailSettings IHasDetailSettings<IObjectDetailSettings>.DemandSettings => ((IHasScaledDetailSettings)Master).DemandSettings;

        IScaledDetailSettings IHasDetailSettings<IScaledDetailSettings>.DetailSettings => ((IHasScaledDetailSettings)Master).DetailSettings;

        IScaledDetailSettings IHasDetailSettings<IScaledDetailSettings>.DemandSettings => ((IHasScaledDetailSettings)Master).DemandSettings;

        /// <summary>
        /// Visibility linkage is taken from Original, not Master, as with TransformFromModel.
        /// </summary>
        VisibilityLinkageType IHasLinkedVisibility.LinkedVisibilityType => ((IHasLinkedVisibility)Original).LinkedVisibilityType;

        bool IHasLinkedVisibility.HasSpecialVisibilityParent => ((IHasLinkedVisibility)Original).HasSpecialVisibilityParent;

        /// <summary>
        /// Original's special parent is mapped to its counterpart occurrence, so callers get an
        /// object in this occurrence's context.
        /// </summary>
        IHasVisibility IHasLinkedVisibility.SpecialVisibilityParent => GetOccurrence<IHasVisibility>(((IHasLinkedVisibility)Original).SpecialVisibilityParent);

        /// <summary>
        /// The determinant is mapped to its occurrence through IEvaluation and then cast to
        /// IHasColor. Either cast throws if the object does not implement that interface.
        /// </summary>
        public IHasColor ColorDeterminant => (IHasColor)GetOccurrence<IEvaluation>((IEvaluation)((IHasLinkedColor)Original).ColorDeterminant);

        /// <summary>
        /// This flag comes from Master, while ColorDeterminant is derived from Original.
        /// </summary>
        public bool SetColorOnDeterminant => ((IHasLinkedColor)Master).SetColorOnDeterminant;
        #endregion
    }
}
