using OblaLio.Collections;

using OblaLio.Geometry;

using System.Collections.Generic;

#nullable disable
namespace OblaLio;

/// <summary>
///     An occurrence of a PublishedCompositeCrossSection.
/// </summary>
public class PublishedCompositeCrossSectionOcc : CompositeCrossSectionOcc, IPublishedCompositeCrossSectionOcc, Annotations.IAnnotationOcc, Annotations.IAnnotation, IHasMoniker<IEvaluation>, IHasMoniker<Annotations.IAnnotation>, IHasLayer, IHasModifiableMasterVisibility, IHasLinkedVisibility, IHasLocking, IHasLineWeight, IHasLinkedColor, IFramedEvaluation, IHasMoniker<IFramedEvaluation>, IHasScaledDetailSettings, IHasDetailSettings, IHasDetailSettings<IObjectDetailSettings>, Annotations.IAnnotationBase, IOccurrence<Annotations.IAnnotationBase>, IOccurrence<Annotations.IAnnotation>, IOccurrence<IPublishedCompositeCrossSectionBase>, IOccurrence<IPublishedCrossSectionBase>, IOccurrence<IHasVisibility>
{
    #region IPublishedCompositeCrossSectionOcc Members

    /// <summary>
    ///     The original evaluation.
    /// </summary>
    public new IPublishedCompositeCrossSection Original => (IPublishedCompositeCrossSection)base.Original;

    /// <summary>
    ///     The master evaluation.
    /// </summary>
    public new IPublishedCompositeCrossSection Master => (IPublishedCompositeCrossSection)base.Master;

    /// <summary>
    ///     Gets the target moniker for a given source context. Results in 'up and over' behavior.
    /// </summary>
    public IMoniker<IPublishedCompositeCrossSection> GetTargetMoniker(IEvalContext sourceContext) => GetMoniker<IPublishedCompositeCrossSection>(sourceContext);

    /// <summary>
    ///     A moniker that identifies instance.
    /// </summary>
    public IMoniker<IPublishedCompositeCrossSection> Moniker => GetMoniker<IPublishedCompositeCrossSection>(Context);

    /// <summary>
    ///     Definition of PublishedCompositeCrossSection
    /// </summary>
    public new IPublishedCompositeCrossSectionDef Definition => (IPublishedCompositeCrossSectionDef)base.Definition;

    /// <summary>
    ///     Create Occurrence of PublishedCompositeCrossSection
    /// </summary>
    public override IOccurrence CreateOccurrence(IInstance instance) => new PublishedCompositeCrossSectionOcc((ITransformInstance)instance, this);

    #endregion

    #region IHasLayer Members

    /// <summary>
    ///     The layer.
    /// </summary>
    public ILayer Layer
    {
        // Layer reads and writes go to the master, so setting it through one occurrence changes
        // every occurrence that shares that master.
        get => ((IHasLayer)Master).Layer;
        set => ((IHasLayer)Master).Layer = value;
    }

    /// <summary>
    ///     True if the layer property is read-only.
    /// </summary>
    public bool IsLayerReadOnly => ((IHasLayer)Master).IsLayerReadOnly;

    #endregion

    #region IHasLocking Members

    /// <summary>
    ///     Whether or not the instance is locked.
    /// </summary>
    public bool IsLocked
    {
        get => ((IHasLayer)Master).IsLocked;
        set => ((IHasLayer)Master).IsLocked = value;
    }

    #endregion

    #region IHasLinkedLineStyle Members

    /// <summary>
    ///     The line style.
    /// </summary>
    public ILineStyle LineStyle
    {
        get => ((IHasLayer)Master).LineStyle;
        set => ((IHasLayer)Master).LineStyle = value;
    }

    #endregion

    #region IHasLineWeight Members

    /// <summary>
    ///     The line weight.
    /// </summary>
    public LineWeight LineWeight
    {
        get => ((IHasLayer)Master).LineWeight;
        set => ((IHasLayer)Master).LineWeight = value;
    }

    #endregion

    #region IHasModifiableMasterVisibility Members

    /// <summary>
    ///     Indicates that the object's visibility override will be stored on the master evaluation rather than the instance.
    /// </summary>
    public bool? MasterOverrideVisibility
    {
        // The override is stored on the master, as the summary says, so a value set here is seen
        // by all occurrences of the same master.
        get => ((IHasModifiableMasterVisibility)Master).MasterOverrideVisibility;
        set => ((IHasModifiableMasterVisibility)Master).MasterOverrideVisibility = value;
    }

    #endregion

    #region IHasLinkedVisibility Members

    /// <summary>
    /// This is an explicit interface implementation, so it is reachable only through an
    /// IHasLinkedVisibility reference. The value is the master's, unchanged by the instance.
    /// </summary>
    VisibilityLinkageType IHasLinkedVisibility.LinkedVisibilityType => ((IHasLinkedVisibility)Master).LinkedVisibilityType;

    /// <summary>
    ///     If true, the object uses the visibility of another instance as its default visibility.
    /// </summary>
    bool IHasLinkedVisibility.HasSpecialVisibilityParent => ((IHasLinkedVisibility)Master).HasSpecialVisibilityParent;

    /// <summary>
    ///     If the object uses the visibility of another instance as its default visibility,
    ///     this property returns that instance.
    /// </summary>
    IHasVisibility IHasLinkedVisibility.SpecialVisibilityParent => ((IHasLinkedVisibility)Master).SpecialVisibilityParent;

    #endregion

    #region IHasLocking Members

    /// <summary>
    ///     Used to specify a locking state that overrides that of the parent.
    /// </summary>
    public bool? OverrideLocking
    {
        // The locking override lives on the master. Setting it here also affects sibling
        // occurrences.
        get => ((IHasLocking)Master).OverrideLocking;
        set => ((IHasLocking)Master).OverrideLocking = value;
    }

    /// <summary>
    ///     The effective locking state of an instance.
    /// </summary>
    public bool EffectiveLocking => ((IHasLocking)Master).EffectiveLocking;

    #endregion

    #region IHasLineWeight Members

    /// <summary>
    ///     Used to specify a line weight that overrides that of the parent.
    /// </summary>
    public LineWeight OverrideLineWeight
    {
        // The line weight override is stored on the master, like the other display settings in
        // this class.
        get => ((IHasLineWeight)Master).OverrideLineWeight;
        set => ((IHasLineWeight)Master).OverrideLineWeight = value;
    }

    /// <summary>
    ///     The effective line weight of an instance.
    /// </summary>
    public LineWeight EffectiveLineWeight => ((IHasLineWeight)Master).EffectiveLineWeight;

    /// <summary>
    ///     Whether the line weight is read-only on this instance.
    /// </summary>
    public bool IsReadOnly => ((IHasLineWeight)Master).IsReadOnly;

    #endregion

    #region IHasLinkedColor Members

    /// <summary>
    /// Unlike the neighbouring members, this reads from Original rather than Master. The
    /// determinant is then mapped back through GetOccurrence, so the returned object belongs to
    /// this occurrence's context and not to the original's.
    /// </summary>
    IHasColor IHasLinkedColor.ColorDeterminant => (IHasColor)GetOccurrence((IEvaluation)((IHasLinkedColor)Original).ColorDeterminant);

    /// <summary>
    ///     If color setting should be propogated to the <see cref="P:OblaLio.PublishedCompositeCrossSectionOcc.ColorDeterminant" />
    /// </summary>
    bool IHasLinkedColor.SetColorOnDeterminant => ((IHasLinkedColor)Master).SetColorOnDeterminant;

    #endregion

    #region IPublishedCompositeCrossSectionOcc Members


    /// <summary>
    /// These explicit IOccurrence&lt;T&gt; views return the same master and original objects, typed
    /// for generic callers. An explicit cast throws InvalidCastException at run time if the object
    /// lacks the interface.
    /// </summary>
    IPublishedCrossSectionBase IOccurrence<IPublishedCrossSectionBase>.Master => (IPublishedCrossSectionBase)base.Master;

    IPublishedCrossSectionBase IOccurrence<IPublishedCrossSectionBase>.Original => (IPublishedCrossSectionBase)base.Original;

    /// <summary>
    /// This is an implicit conversion, so there is no run-time type check here.
    /// </summary>
    IHasVisibility IOccurrence<IHasVisibility>.Original => Original;

    IHasVisibility IOccurrence<IHasVisibility>.Master => Master;

    IPublishedCompositeCrossSectionBase IOccurrence<IPublishedCompositeCrossSectionBase>.Master => (IPublishedCompositeCrossSectionBase)base.Master;

    IPublishedCompositeCrossSectionBase IOccurrence<IPublishedCompositeCrossSectionBase>.Original => (IPublishedCompositeCrossSectionBase)base.Original;

    /// <summary>
    ///     The size of the section's arrow.
    /// </summary>
    public double ArrowSize => ((IPublishedCrossSectionBase)Master).ArrowSize;

    /// <summary>
    ///     The <see cref="T:OblaLio.Annotations.IText" /> of the section label.
    /// </summary>
    public Annotations.IText[] SectionTexts => Master.SectionTexts;

    /// <summary>
    /// The cast through object moves the type check to run time. It throws if base.Master does not
    /// implement IAnnotationBase.
    /// </summary>
    Annotations.IAnnotationBase IOccurrence<Annotations.IAnnotationBase>.Master => (Annotations.IAnnotationBase)(object)base.Master;

    Annotations.IAnnotationBase IOccurrence<Annotations.IAnnotationBase>.Original => (Annotations.IAnnotationBase)(object)base.Original;

    /// <summary>
    ///     Polylines of the section's triangular boundary edges
    /// </summary>
    public Point3D[][] BoundaryPolyline => ((IPublishedCrossSectionBase)Master).BoundaryPolyline;

    /// <summary>
    ///     A polyline of the triangle that defines the left arrow of the section.
    /// </summary>
    public Point3D[] LeftArrow => ((IPublishedCrossSectionBase)Master).LeftArrow;

    /// <summary>
    ///     A polyline of the triangle that defines the right arrow of the section.
    /// </summary>
    public Point3D[] RightArrow => ((IPublishedCrossSectionBase)Master).RightArrow;

    /// <summary>
    ///     The left plane of a section.
    /// </summary>
    public IPlane LeftPlane => ((IPublishedCrossSectionBase)Master).LeftPlane;

    /// <summary>
    ///     The right plane of a section.
    /// </summary>
    public IPlane RightPlane => ((IPublishedCrossSectionBase)Master).RightPlane;

    /// <summary>
    /// IAnnotationOcc and IOccurrence&lt;IAnnotation&gt; both expose Master and Original. All four
    /// members return the same two objects, so the two views always agree.
    /// </summary>
    Annotations.IAnnotation Annotations.IAnnotationOcc.Original => (Annotations.IAnnotation)(object)base.Original;

    Annotations.IAnnotation IOccurrence<Annotations.IAnnotation>.Master => (Annotations.IAnnotation)(object)base.Master;

    Annotations.IAnnotation IOccurrence<Annotations.IAnnotation>.Original => Original;

    Annotations.IAnnotation Annotations.IAnnotationOcc.Master => Master;

    #endregion

    #region IAnnotation Members

    /// <summary>
    /// IAnnotation and IHasMoniker&lt;IAnnotation&gt; each declare Moniker and GetTargetMoniker, so
    /// each needs its own explicit implementation. All of them build on
    /// GetMoniker&lt;IAnnotation&gt;, so the results match.
    /// </summary>
    IMoniker<Annotations.IAnnotation> Annotations.IAnnotation.Moniker => GetMoniker<Annotations.IAnnotation>(Context);

    IMoniker<Annotations.IAnnotation> IHasMoniker<Annotations.IAnnotation>.Moniker => GetMoniker<Annotations.IAnnotation>(Context);

    /// <summary>
    /// The target moniker is built from the caller's context instead of this occurrence's Context.
    /// </summary>
    IMoniker<Annotations.IAnnotation> IHasMoniker<Annotations.IAnnotation>.GetTargetMoniker(IEvalContext sourceContext) => GetMoniker<Annotations.IAnnotation>(sourceContext);

    IMoniker<Annotations.IAnnotation> Annotations.IAnnotation.GetTargetMoniker(IEvalContext sourceContext) => GetMoniker<Annotations.IAnnotation>(sourceContext);

    /// <summary>
    /// The cast goes through object, so a definition that does not implement IAnnotationDef fails
    /// only at run time.
    /// </summary>
    Annotations.IAnnotationDef Annotations.IAnnotation.Definition => (Annotations.IAnnotationDef)(object)base.Definition;

    /// <summary>
    ///     The anchor position of the annotation.
    /// </summary>
    public Annotations.AnchorPosition AnchorPosition
    {
        // The anchor position is read from and written to the master without the instance
        // transform.
        get => ((Annotations.IAnnotation)Master).AnchorPosition;
        set => ((Annotations.IAnnotation)Master).AnchorPosition = value;
    }

    /// <summary>
    ///     Gets and sets whether an annotation is suppressed.  A suppressed annotation
    ///     is not visible.
    /// </summary>
    public bool IsSuppressed
    {
        // Suppression is stored on the master. Suppressing through one occurrence hides every
        // occurrence of that master.
        get => ((Annotations.IAnnotation)Master).IsSuppressed;
        set => ((Annotations.IAnnotation)Master).IsSuppressed = value;
    }

    /// <summary>
    ///     The <see cref="T:OblaLio.Geometry.BoxUV" /> of the annotation defines its width and height.
    /// </summary>
    public BoxUV PlaneBox => ((Annotations.IAnnotation)Master).PlaneBox;

    /// <summary>
    ///     The origin of the annotations local axis system defined as a <see cref="T:OblaLio.Geometry.ParamUV" />.
    /// </summary>
    public ParamUV PlaneLocation
    {
        // PlaneLocation is a UV parameter in the annotation's own plane and is passed through
        // unchanged. Only Frame and the boxes are mapped by TransformFromMaster.
        get => ((Annotations.IAnnotation)Master).PlaneLocation;
        set => ((Annotations.IAnnotation)Master).PlaneLocation = value;
    }

    /// <summary>
    ///     Sets the local axis system of the annotation.
    /// </summary>
    /// <param name="frame">
    ///     <see cref="T:OblaLio.Geometry.IFrame" />
    /// </param>
    /// <param name="selectionEps">The eps used for selection in this local space.</param>
    public void SetFrame(IFrame frame, double? selectionEps)
    {
        // The incoming frame is in this occurrence's space. The inverse of TransformFromMaster
        // takes it back to master space before it is stored, and the Frame getter applies
        // TransformFromMaster to bring it forward again.
        Matrix matrix = TransformFromMaster.Inverse;
        ((Annotations.IAnnotation)Master).SetFrame(new Frame(frame, TransformFromMaster.Inverse), selectionEps.HasValue ? matrix * selectionEps.Value : null);
    }

    /// <summary>
    ///     The <see cref="T:OblaLio.Geometry.IFrame" /> local to the <see cref="T:OblaLio.Model.Drawing.DrawingSheet" /> that
    ///     contains annotation.
    /// </summary>
    public IFrame Frame
    {
        // A new Frame is built on every read. It is the master's frame mapped into this
        // occurrence's space.
        get => new Frame(((Annotations.IAnnotation)Master).Frame, TransformFromMaster);
        set
        {
        }
    }

    /// <summary>
    ///     Gets a <see cref="T:OblaLio.Geometry.Matrix" /> that converts from model space to local annotation space.
    /// </summary>
    public Matrix TransformFromModel => ((Annotations.IAnnotation)Original).TransformFromModel * RootInstance.Transform.Inverse;

    /// <summary>
    ///     Gets a <see cref="T:OblaLio.Geometry.Matrix" /> that converts from local annotation space to
    ///     model space.
    /// </summary>
    public Matrix TransformToModel => RootInstance.Transform * ((Annotations.IAnnotation)Original).TransformToModel;

    /// <summary>
    ///     The scale of the transformation from model space to local annotation space.
    /// </summary>
    public double TransformFromModelScale => ((Annotations.IAnnotation)Original).TransformFromModelScale / RootInstance.Transform.Scale;

    /// <summary>
    ///     The scale of the transformation from local annotation space to model space.
    /// </summary>
    public double TransformToModelScale => 1.0 / TransformFromModelScale;

    /// <summary>
    ///     Extents of the width of the <see cref="T:OblaLio.Geometry.BoxUV" />. The width is in
    ///     <see cref="P:OblaLio.PlaneGridBase.UDim" /> unit dimensions.
    /// </summary>
    public double Width
    {
        // Width is in plane units and passes to the master without scaling by the instance
        // transform.
        get => ((Annotations.IAnnotation)Master).Width;
        set => ((Annotations.IAnnotation)Master).Width = value;
    }

    /// <summary>
    ///     Extents of the height of the <see cref="T:OblaLio.Geometry.BoxUV" />. The height is in
    ///     <see cref="P:OblaLio.PlaneGridBase.VDim" /> unit dimensions.
    /// </summary>
    public double Height
    {
        // Height follows the same rule as Width: plane units, no scaling by the instance
        // transform.
        get => ((Annotations.IAnnotation)Master).Height;
        set => ((Annotations.IAnnotation)Master).Height = value;
    }

    /// <summary>
    ///     Updates the layout.
    /// </summary>
    public void UpdateAnnotationLayout() => ((Annotations.IAnnotation)Master).UpdateAnnotationLayout();

    /// <summary>
    ///     Collection of all the connect point tags defined by the annotation
    /// </summary>
    public IEnumerable<Annotations.IAnnotationConnectPointTag> ConnectPointTags => ((Annotations.IAnnotation)Master).ConnectPointTags;

    /// <summary>
    ///     Evaluates the outer <see cref="T:OblaLio.Geometry.Point3D" /> by the given tag.
    ///     For example, in both the <see cref="T:OblaLio.Model.Annotation.BalloonAnnotation" /> and
    ///     <see cref="T:OblaLio.Model.Annotation.BalloonLeaderAnnotation" />, the center can
    ///     be tagged with the <see cref="F:OblaLio.Model.Annotation.BalloonConnectPointTag.Center" /> tag
    ///     to attach a leader line to the center.
    /// </summary>
    public bool TryEvaluateOuterPoint(Annotations.IAnnotationConnectPointTag tag, out Point3D point) => ((Annotations.IAnnotation)Master).TryEvaluateOuterPoint(tag, out point);

    /// <summary>
    ///     Evaluates the inner <see cref="T:OblaLio.Geometry.Point3D" /> by the given tag.
    /// </summary>
    public bool TryEvaluateInnerPoint(Annotations.IAnnotationConnectPointTag tag, out Point3D point) => ((Annotations.IAnnotation)Master).TryEvaluateInnerPoint(tag, out point);

    /// <summary>
    ///     Evaluates the normal by tag. If the tag is like 'edge' then the normal
    ///     is in the plane containing the edge and is normal to the edge. For faces
    ///     the normal is at the given point on the plane of the face.
    /// </summary>
    public bool TryEvaluateNormal(Annotations.IAnnotationConnectPointTag tag, out Direction direction) => ((Annotations.IAnnotation)Master).TryEvaluateNormal(tag, out direction);

    /// <summary>
    ///     Tries to get the disambiguation tag given the simplified tag.
    /// </summary>
    /// <param name="tag">The tag that was combined.</param>
    /// <param name="disambiguationTag">The disambiguation tag.</param>
    /// <returns>True if the tag is found.</returns>
    public bool TryGetDisambiguationTag(Annotations.IAnnotationConnectPointTag tag, out Annotations.IAnnotationConnectPointTag disambiguationTag) => ((Annotations.IAnnotation)Master).TryGetDisambiguationTag(tag, out disambiguationTag);

    /// <summary>
    ///     Internal computation after Applied, and TryEvalFrame steps, for update of computed values, like text, of annotation.
    /// </summary>
    public void UpdateChildren() => ((Annotations.IAnnotation)Master).UpdateChildren();

    /// <summary>
    ///     Evaluated Frame.
    /// </summary>
    public Annotations.IEvaluatedAnnotationFrame EvaluatedFrame
    {
        // Unlike Frame, the evaluated frame is not mapped by TransformFromMaster. Callers get and
        // set it in master space.
        get => ((Annotations.IAnnotation)Master).EvaluatedFrame;
        set => ((Annotations.IAnnotation)Master).EvaluatedFrame = value;
    }


    /// <summary>
    ///     The cosmetic space type of the annotation.
    /// </summary>
    public Annotations.CosmeticSpaceType CosmeticSpace
    {
        // The cosmetic space type is a master setting shared by all occurrences.
        get => ((Annotations.IAnnotation)Master).CosmeticSpace;
        set => ((Annotations.IAnnotation)Master).CosmeticSpace = value;
    }

    /// <summary>
    ///     Outline curves of the annotation, measured in local Sheet space.
    /// </summary>
    public ICollection<ITrimmedCurve> TrimmedCurves => CollectionHelper.ConvertAll(((Annotations.IAnnotation)Original).TrimmedCurves, (ITrimmedCurve t) => TrimmedCurve.Create(t, RootInstance.Transform.Inverse));

    /// <summary>
    ///     Checks to see if the annotation has font properties.
    /// </summary>
    /// <param name="fontProperties">The current <see cref="T:OblaLio.Annotations.IFontProperties" />, if any.</param>
    /// <returns>
    ///     True if the <see cref="T:OblaLio.Annotations.IFontProperties" /> of the annotation can be retrieved.
    /// </returns>
    /// <remarks>
    ///     The annotations <see cref="T:OblaLio.Annotations.IFontProperties" /> are the same as the current Application
    ///     Options if <see cref="P:OblaLio.Annotations.IFontProperties.UseAppOptions" /> is true.
    /// </remarks>
    public bool TryGetFontProperties(out Annotations.IFontProperties fontProperties) => ((Annotations.IAnnotation)Master).TryGetFontProperties(out fontProperties);

    /// <summary>
    ///     Sets the font properties of the annotation.
    /// </summary>
    /// <param name="fontProperties">An implementation of <see cref="T:OblaLio.Annotations.IFontProperties" />.</param>
    public void SetFontProperties(Annotations.IFontProperties fontProperties) => ((Annotations.IAnnotation)Master).SetFontProperties(fontProperties);

    /// <summary>
    ///     Checks to see if the annotation has paragraph properties.
    /// </summary>
    /// <param name="paragraphProperties">The current <see cref="T:OblaLio.Annotations.IParagraphProperties" />, if any.</param>
    /// <returns>
    ///     True if the <see cref="T:OblaLio.Annotations.IParagraphProperties" /> of the annotation can be retrieved;
    ///     otherwise, false.
    /// </returns>
    public bool TryGetParagraphProperties(out Annotations.IParagraphProperties paragraphProperties) => ((Annotations.IAnnotation)Master).TryGetParagraphProperties(out paragraphProperties);

    /// <summary>
    ///     Sets the paragraph properties of an annotation.
    /// </summary>
    /// <param name="paragraphProperties">
    ///     An implementation of
    ///     <see cref="T:OblaLio.Annotations.IParagraphProperties" />
    /// </param>
    public void SetParagraphProperties(Annotations.IParagraphProperties paragraphProperties) => ((Annotations.IAnnotation)Master).SetParagraphProperties(paragraphProperties);

    /// <summary>
    ///     Used for increasing size of the annotation.
    /// </summary>
    /// <param name="increment">Positive or negative zoom-in/out increment.</param>
    public void IncrementWidthFactor(double increment)
    {
    }

    /// <summary>
    ///     Fills UnModifiableFrame data with evaluated frame for undo restoration
    ///     purpose.  As needed.
    /// </summary>
    public void Backup() => ((Annotations.IAnnotation)Master).Backup();

    /// <summary>
    ///     Used for identifying rotation grip availability.
    /// </summary>
    public bool CanBeRotated => ((Annotations.IAnnotation)Master).CanBeRotated;

    /// <summary>
    ///     Mirrors the annotation about the plane of the face it is on.
    /// </summary>
    public void Mirror() => ((Annotations.IAnnotation)Master).Mirror();

    #endregion

    protected IPublishedCompositeCrossSectionOcc IAnnotationOcc => this;

    /// <summary>
    /// Each moniker is typed to the interface that asks for it, so a reference resolves back to
    /// that view. Moniker uses this occurrence's Context, and GetTargetMoniker uses the caller's.
    /// </summary>
    IMoniker<IEvaluation> IHasMoniker<IEvaluation>.Moniker => GetMoniker<IEvaluation>(Context);

    IMoniker<IEvaluation> IHasMoniker<IEvaluation>.GetTargetMoniker(IEvalContext sourceContext) => GetMoniker<IEvaluation>(sourceContext);

    IMoniker<IFramedEvaluation> IFramedEvaluation.Moniker => GetMoniker<IFramedEvaluation>(Context);

    IMoniker<IFramedEvaluation> IFramedEvaluation.GetTargetMoniker(IEvalContext sourceContext) => GetMoniker<IFramedEvaluation>(sourceContext);

    IMoniker<IFramedEvaluation> IHasMoniker<IFramedEvaluation>.Moniker => GetMoniker<IFramedEvaluation>(Context);

    IMoniker<IFramedEvaluation> IHasMoniker<IFramedEvaluation>.GetTargetMoniker(IEvalContext sourceContext) => GetMoniker<IFramedEvaluation>(sourceContext);

    /// <summary>
    /// Detail setting scales come from the master as they are. They are not multiplied by the
    /// instance transform's scale.
    /// </summary>
    public double SettingsScale => ((IHasScaledDetailSettings)Master).SettingsScale;

    public double SettingsLineStyleScale => ((IHasScaledDetailSettings)Master).SettingsLineStyleScale;

    public IScaledDetailSettings DetailSettings => ((IHasScaledDetailSettings)Master).DetailSettings;

    public IScaledDetailSettings DemandSettings => ((IHasScaledDetailSettings)Master).DemandSettings;

    /// <summary>
    /// The same master DetailSettings object serves IHasDetailSettings and
    /// IHasDetailSettings&lt;IObjectDetailSettings&gt;, so both views agree.
    /// </summary>
    IDetailSettings IHasDetailSettings.DetailSettings => ((IHasScaledDetailSettings)Master).DetailSettings;

    IObjectDetailSettings IHasDetailSettings<IObjectDetailSettings>.DetailSettings => ((IHasScaledDetailSettings)Master).DetailSettings;

    IObjectDetailSettings IHasDetailSettings<IObjectDetailSettings>.DemandSettings => ((IHasScaledDetailSettings)Master).DemandSettings;

    /// <summary>
    /// The transf argument goes to the master unchanged. The returned box is then mapped by
    /// TransformFromMaster into this occurrence's space.
    /// </summary>
    public Box GetBoundingBox(Matrix transf, double extension) => TransformFromMaster * ((Annotations.IAnnotationBase)Master).GetBoundingBox(transf, extension);

    /// <summary>
    /// As in GetBoundingBox, the scene box is computed by the master and then mapped into
    /// occurrence space.
    /// </summary>
    public Box GetSceneBox(Matrix transf) => TransformFromMaster * ((Annotations.IAnnotationBase)Master).GetSceneBox(transf);

    /// <summary>
    /// The scale is applied to the master as given, so the change shows in all occurrences sharing
    /// it.
    /// </summary>
    public void ScaleViewSpaceValues(double scale, bool force) => ((Annotations.IAnnotationBase)Master).ScaleViewSpaceValues(scale, force);

    public bool AreViewSpaceValuesIndependent => ((Annotations.IAnnotationBase)Master).AreViewSpaceValuesIndependent;

    public bool Editable => ((Annotations.IAnnotationBase)Master).Editable;

    /// <summary>
    /// Slaves attach to the master annotation, not to this occurrence, so they are shared by all
    /// occurrences.
    /// </summary>
    public void Attach(Annotations.IAnnotation slave) => ((Annotations.IAnnotation)Master).Attach(slave);

    public void Detach(Annotations.IAnnotation slave) => ((Annotations.IAnnotation)Master).Detach(slave);

    /// <summary>
    /// Here "master" means the annotation master of a master and slave link. It is not the
    /// occurrence Master property.
    /// </summary>
    public bool TryGetMaster(out Annotations.IAnnotation master) => ((Annotations.IAnnotation)Master).TryGetMaster(out master);

    public IEnumerable<Annotations.IAnnotation> Slaves => ((Annotations.IAnnotation)Master).Slaves;

    /// <summary>
    /// The frame comes from the master annotation and is not mapped by TransformFromMaster, unlike
    /// the Frame getter.
    /// </summary>
    public bool TryGetFrameFromMaster(out IFrame frame) => ((Annotations.IAnnotation)Master).TryGetFrameFromMaster(out frame);

    public void AdjustConnectionTag()
    {
    }

    #region IPublishedCompositeCrossSectionOcc Members

    /// <summary>
    ///     Get note by index
    /// </summary>
    public Annotations.IPublishedCompositeCrossSectionNote GetNote(int index) => Master.GetNote(index);

    #endregion

    #region Constructors

    /// <summary>
    ///     This constructor is used internally to create the root instance
    ///     so that the original for a different subassembly.
    /// </summary>
    public PublishedCompositeCrossSectionOcc(ITransformInstance instance, IPublishedCompositeCrossSection original)
        : base(instance, original)
    {
    }

    #endregion
}
