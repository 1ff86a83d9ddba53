/*
 * Describes the curves where a view's outer section plane cuts a body, for use in a cross section
 * of a drawing view. The object stores only monikers to the view, the cross section and the
 * nominal body, plus an optional resolution instruction and measurement direction. Each geometry
 * request resolves those monikers again in the given context. GetBoundedSpatial walks from body to
 * master, then to the view's section plane, the planar section and its cuts. GetBoundedGeometry
 * first tries the projected extremes in the measurement direction and falls back to all cut
 * curves. The copy, remap and equality members carry all five values, except CreateFrom, which
 * replaces the measurement direction.
 */
namespace OblaLio.Drawing
{
  using System;
  using System.Collections.Generic;
  using Collections;
  using Geometry;
  using Modeler;
  using Section;
  using Xml.Serialization;

  /// <summary>
  ///   Derived geometry made of the section cuts of a body in a cross section of a drawing view.
  /// </summary>
  [Serializable]
  public class BodySectionDerivedGeometry : DerivedGeometryBase, IDerivedProjectedTrimmedCurve, IHasProjectedExtremes, IHasResolutionInstruction
  {
#pragma warning disable 0649

    /// <summary>
    /// Moniker to the drawing view whose outer section plane makes the cut; it is resolved again on
    /// every evaluation rather than cached.
    /// </summary>
    private IMoniker<IDrawingView> viewMoniker;

    /// <summary>
    /// Moniker to the cross section; geometry evaluation needs it both to resolve and to appear in
    /// the view's cross section info table.
    /// </summary>
    private IMoniker<ICrossSection> crossSectionMoniker;
    private IMoniker<INominalBody> nominalBodyMoniker;
    /// <summary>
    /// When null or holding an unknown value, GetProjectedGeometry yields null, so
    /// GetBoundedGeometry returns every cut curve instead of extremes.
    /// </summary>
    private ExtensibleEnum<MeasurementDirection>? measurementDirection;
    /// <summary>
    /// Stored, compared in EqualData and carried into every copy; a null value and a set value make
    /// two objects unequal.
    /// </summary>
    private ExtensibleEnum<ResolutionInstruction>? resolutionInstruction;

#pragma warning restore 0649

    /// <summary>Gets a copy of this derived object that has been geometrically mirrored.  This includes transforming
    ///  any external references, such as determinants, the same way.  No changes are being made to this original,
    ///  only the copy turned out by this method.</summary>
    public IDerivedGeometry GetReversedCopy()
    {
      // A shallow clone, so the copy shares the same moniker instances and enum values as this
      // object.
      return (IDerivedGeometry)this.MemberwiseClone();
    }

    IDerivedObject ICopyReversible<IDerivedObject>.GetReversedCopy()
    {
      return GetReversedCopy();
    }

    /// <summary>
    ///   Gets a copy of this object in which all stale/stateful evaluations are replaced with equivalent fresh
    ///   evaluations.
    /// </summary>
    /// <param name="context">Where to resolve monikers.</param>
    /// <param name="freezePredicate">
    ///   Optional predicate to further filter which evaluations get frozen.  Only evals for which
    ///   freezePredicate(eval) == true get frozen.  Null means do not apply additional filtering.
    /// </param>
    public IDerivedGeometry GetFrozenCopy(IEvalContext context, Predicate<IEvaluation> freezePredicate)
    {
      // Returns the same kind of shallow clone as GetReversedCopy, sharing the monikers with this
      // object.
      return (IDerivedGeometry)this.MemberwiseClone();
    }

    IDerivedObject ICopyFreezeable<IDerivedObject>.GetFrozenCopy(IEvalContext context, Predicate<IEvaluation> freezePredicate)
    {
      return GetFrozenCopy(context, freezePredicate);
    }

    /// <summary>Create a copy of an existing <see cref="BodySectionDerivedGeometry"/></summary>
    public static BodySectionDerivedGeometry CreateFrom(BodySectionDerivedGeometry other, MeasurementDirection? measurementDirection)
    {
      // Keeps the other object's monikers and resolution instruction but takes the given
      // measurement direction, even when it is null.
      return new BodySectionDerivedGeometry(other.viewMoniker, other.crossSectionMoniker, other.nominalBodyMoniker, (ResolutionInstruction?)other.resolutionInstruction, measurementDirection);
    }

    /// <summary>Create a new <see cref="BodySectionDerivedGeometry"/></summary>
    public static BodySectionDerivedGeometry TryCreate(IDrawingView drawingView, ICrossSection crossSection, INominalBody nominalBody, ResolutionInstruction? resolutionInstruction = null, MeasurementDirection? measurementDirection = null)
    {
      // Any null input gives null here instead of a constructed object, so the constructor's
      // argument checks are not reached with null.
      if (drawingView != null && nominalBody != null && crossSection != null)
        return new BodySectionDerivedGeometry(drawingView.Moniker, crossSection.Moniker, nominalBody.Moniker, resolutionInstruction, measurementDirection);

      return null;
    }

    /// <summary>
    /// Keeps only the monikers of the given objects, not the objects themselves, so later
    /// evaluation depends on those monikers still resolving.
    /// </summary>
    private BodySectionDerivedGeometry(IDrawingView drawingView, ICrossSection crossSection, INominalBody nominalBody, ResolutionInstruction? resolutionInstruction, MeasurementDirection? measurementDirection)
    {
      Argument.IsNotNull("null drawingView", drawingView);
      Argument.IsNotNull("null crossSection", crossSection);
      Argument.IsNotNull("null nominalBody", nominalBody);

      this.viewMoniker = drawingView.Moniker;
      this.crossSectionMoniker = crossSection.Moniker;
      this.nominalBodyMoniker = nominalBody.Moniker;
      this.resolutionInstruction = (ExtensibleEnum<ResolutionInstruction>?)resolutionInstruction;
      this.measurementDirection = (ExtensibleEnum<MeasurementDirection>?)measurementDirection;
    }

    private BodySectionDerivedGeometry(IMoniker<IDrawingView> viewMoniker, IMoniker<ICrossSection> crossSectionMoniker, IMoniker<INominalBody> nominalBodyMoniker, ResolutionInstruction? resolutionInstruction, MeasurementDirection? measurementDirection)
    {
      Argument.IsNotNull("viewMoniker", viewMoniker);
      Argument.IsNotNull("crossSectionMoniker", crossSectionMoniker);
      Argument.IsNotNull("nominalBodyMoniker", nominalBodyMoniker);

      this.viewMoniker = viewMoniker;
      this.crossSectionMoniker = crossSectionMoniker;
      this.nominalBodyMoniker = nominalBodyMoniker;
      this.resolutionInstruction = (ExtensibleEnum<ResolutionInstruction>?)resolutionInstruction;
      this.measurementDirection = (ExtensibleEnum<MeasurementDirection>?)measurementDirection;
    }

    /// <summary>Needed for XmlSerializer.</summary>
    protected BodySectionDerivedGeometry()
    {
    }

    /// <summary>
    ///   How this section should be resolved.  If null, use the assembly settings.
    /// </summary>
    public ResolutionInstruction? ResolutionInstruction
    {
      // Converts between the nullable ExtensibleEnum field and the public nullable enum; null
      // passes through both ways as null.
      get { return (ResolutionInstruction?)this.resolutionInstruction; }
      set { this.resolutionInstruction = (ExtensibleEnum<ResolutionInstruction>?)value; }
    }

    /// <inheritdoc />
    public IGeometry GetDerivedGeometry(IEvalContext context, bool forcePaperSpace)
    {
      // Returns null; section geometry is reached through GetBoundedGeometry and DerivedObject,
      // which both use GetBoundedSpatial.
      return null;
    }

    /// <summary>
    /// Any link that fails to resolve or is missing makes the whole result null, so callers see a
    /// single null rather than partial geometry.
    /// </summary>
    private IBoundedSpatial GetBoundedSpatial(IEvalContext context)
    {
      INominalBody part = nominalBodyMoniker.Resolve(context);
      if (part == null)
        return null;

      var master = Occurrence.GetMaster(part);
      if (master == null)
        return null;

      // This transform is later used twice: its inverse maps the plane into master space, and the
      // transform itself maps the resulting curves back.
      Matrix transformToModelSpaceFromModelSpace = TransformOcc.GetTransformFromMaster(part);

      ICrossSection crossSection = crossSectionMoniker.Resolve(context);
      if (crossSection == null)
        return null;

      IDrawingView drawingView = viewMoniker.Resolve(context);
      if (drawingView == null)
        return null;

      if (drawingView.CrossSectionInfoTable == null)
        return null;

      IViewCrossSectionInfo crossSectionDetails;
      // Returns null unless the view's info table has an entry for this cross section.
      if (!drawingView.CrossSectionInfoTable.TryGetValue(crossSection, out crossSectionDetails))
        return null;

      IPlane sectionPlane;
      if (!drawingView.TryGetOuterSectionPlane(out sectionPlane))
      {
        return null;
      }

      // The cut is made on the master body with the view's outer section plane, not with the cross
      // section itself; the plane is moved into master space first.
      var planarSection = SectionManager.DemandPlanarSection(master, sectionPlane.CreateTransformedCopy(transformToModelSpaceFromModelSpace.Inverse));
      // Worked example: if the transform is a translation of +10 along X, the plane is shifted by
      // -10 for the cut, and the curves are shifted back by +10 at the end.
      if (planarSection == null)
        return null;

      var cuts = planarSection.Cuts;
      // An empty set of cuts yields null rather than an empty collection, matching the other
      // failure paths.
      if (cuts == null || cuts.Count == 0)
        return null;

      List<ITrimmedCurve> items = new List<ITrimmedCurve>();
      foreach (SectionCut cut in cuts)
      {
        items.Add(cut.Geometry);
      }
      // Each cut's trimmed curve becomes one member of the collection, in the order the cuts are
      // listed.
      return new TransformedBoundedSpatial(new BoundedSpatialCollection(CollectionHelper.ConvertAll<ITrimmedCurve, IBoundedSpatial>(items)), transformToModelSpaceFromModelSpace);
    }

    /// <inheritdoc />
    public ITrimmedCurve GetProjectedGeometry(IEvalContext context, IPlane plane, bool implicitSplineProjections, bool forcePaperSpace)
    {
      // The base class receives a factory that produces the extremes. That factory returns null
      // whenever no usable measurement direction is set or no section geometry resolves.
      return base.GetProjectedGeometry(context,
        plane,
        forcePaperSpace,
        () =>
          {
            if (measurementDirection == null)
              return null;

            if (measurementDirection.Value.HasUnknownValue)
              return null;

            var boundedSpatial = GetBoundedSpatial(context);
            if (boundedSpatial == null)
              return null;

            // The extremes are taken from all cut curves together, projected onto the given plane,
            // with CreatedInVersion passed through.
            return ExtremePointOnBoundedGeometric.GetExtremaProjectedGeometry((MeasurementDirection)measurementDirection.Value, plane, boundedSpatial, CreatedInVersion);
          });
    }

    /// <inheritdoc />
    public IBoundedSpatial GetBoundedGeometry(IEvalContext context, IPlane plane, bool implicitSplineProjections, bool forcePaperSpace)
    {
      // Prefers the projected extremes. Without a measurement direction, or when they cannot be
      // made, the full set of section curves is returned in model space.
      var projectedTrimmedCurve = this.GetProjectedGeometry(context, plane, implicitSplineProjections, forcePaperSpace);
      if (projectedTrimmedCurve != null)
        return projectedTrimmedCurve;

      return GetBoundedSpatial(context);
    }

    /// <inheritdoc />
    object IDerivedObject.DerivedObject(IEvalContext context, bool forcePaperSpace)
    {
      return GetBoundedSpatial(context);
    }

    /// <inheritdoc />
    public ICollection<IEvaluation> Determinants(IEvalContext context)
    {
      var view = viewMoniker.Resolve(context);
      var crossSection = crossSectionMoniker.Resolve(context);
      var nominalBody = nominalBodyMoniker.Resolve(context);

      // When none of the three monikers resolves, the shared empty collection is returned rather
      // than a new list.
      if (view == null && nominalBody == null && crossSection == null)
        return EmptyCollection<IEvaluation>.Default;

      // Only the monikers that resolved are added, in the order view, cross section, body. A
      // missing body with the other two resolved gives a two-item list.
      var result = new List<IEvaluation>();
      if (view != null)
        result.Add(view);
      if (crossSection != null)
        result.Add(crossSection);
      if (nominalBody != null)
        result.Add(nominalBody);

      return result;
    }

    /// <inheritdoc />
    public bool IsValid(IDocument doc)
    {
      // Valid only when all three monikers can be resolved in the document; each is checked with a
      // null definition.
      return this.viewMoniker.IsResolvable(doc, null) && this.crossSectionMoniker.IsResolvable(doc, null) && this.nominalBodyMoniker.IsResolvable(doc, null);
    }

    /// <inheritdoc />
    public bool IsDependentOn(IEvaluation eval)
    {
      // Checks only the kind of evaluation, so any drawing view, cross section or nominal body
      // counts, not just the ones this object refers to.
      if (eval is IDrawingView)
        return true;
      if (eval is ICrossSection)
        return true;
      if (eval is INominalBody)
        return true;

      return false;
    }

    /// <inheritdoc />
    IGeometry IDerivedGeometry.GetDerivedGeometry(IEvalContext context, bool forcePaperSpace)
    {
      return GetDerivedGeometry(context, forcePaperSpace);
    }

    /// <inheritdoc />
    protected override bool EqualData(IDerivedGeometry other)
    {
      BodySectionDerivedGeometry that = other as BodySectionDerivedGeometry;
      if (that == null)
        return false;

      // The nullable fields are compared with ==, so two nulls are equal and a null never equals a
      // set value.
      return this.viewMoniker.Equals(that.viewMoniker) &&
             this.nominalBodyMoniker.Equals(that.nominalBodyMoniker) &&
             this.crossSectionMoniker.Equals(that.crossSectionMoniker) &&
             this.resolutionInstruction == that.resolutionInstruction &&
             this.measurementDirection == that.measurementDirection;
    }

    /// <inheritdoc />
    public bool TryCreateRemappedCopy(IEvalContext myOldContext, IEvalContext myNewContext, RemapEvaluation remapDelegate, out IDerivedObject copy)
    {
      IDerivedGeometry newDerivedGeometry;
      var remapped = this.TryCreateRemappedCopy(myOldContext, myNewContext, remapDelegate, out newDerivedGeometry);
      copy = newDerivedGeometry;
      return remapped;
    }

    /// <inheritdoc />
    public bool TryCreateRemappedCopy(IEvalContext myOldContext, IEvalContext myNewContext, RemapEvaluation remapDelegate, out IDerivedGeometry copy)
    {
      copy = null;

      // Monikers can be null on an object built by the serialization constructor, so this guard
      // comes before any Resolve call.
      if (viewMoniker == null || crossSectionMoniker == null || this.nominalBodyMoniker == null)
        return false;

      IDrawingView oldView = this.viewMoniker.Resolve(myOldContext);
      if (oldView == null)
        return false;

      ICrossSection oldCrossSection = this.crossSectionMoniker.Resolve(myOldContext);
      if (oldCrossSection == null)
        return false;

      INominalBody oldNominalBody = this.nominalBodyMoniker.Resolve(myOldContext);
      if (oldNominalBody == null)
        return false;

      // Each object is resolved in the old context, passed through the delegate and must come back
      // as the same interface type; the first failure returns false and leaves copy null.
      IDrawingView newView = remapDelegate(oldView) as IDrawingView;
      if (newView == null)
        return false;

      ICrossSection newCrossSection = remapDelegate(oldCrossSection) as ICrossSection;
      if (newCrossSection == null)
        return false;

      INominalBody newNominalBody = remapDelegate(oldNominalBody) as INominalBody;
      if (newNominalBody == null)
        return false;

      // Goes through the object-taking constructor, so the copy holds the monikers of the remapped
      // objects while keeping both optional values.
      copy = new BodySectionDerivedGeometry(newView, newCrossSection, newNominalBody, (ResolutionInstruction?)this.resolutionInstruction, (MeasurementDirection?)this.measurementDirection);
      return true;
    }

    /// <inheritdoc />
    public bool TryGetProjectionReferenceHeight(IEvalContext context, IPlane plane, bool forcePaperSpace, out Interval heightRange, out double defaultHeight)
    {
      // Reports that no reference height is available, so callers must not read heightRange or
      // defaultHeight from this object.
      return TryGetHelper.Failed(out heightRange, out defaultHeight);
    }

    /// <inheritdoc />
    public bool TryCreateRemappedCopy(RemapMoniker remapDelegate, out IDerivedObject copy)
    {
      IDerivedGeometry newDerivedGeometry;
      var remapped = this.TryCreateRemappedCopy(remapDelegate, out newDerivedGeometry);
      copy = newDerivedGeometry;
      return remapped;
    }

    /// <inheritdoc />
    public bool TryCreateRemappedCopy(RemapMoniker remapDelegate, out IDerivedGeometry copy)
    {
      copy = null;
      // Unlike the context-based overload, this remaps the monikers directly without resolving
      // anything. A delegate result of the wrong moniker type fails the copy.
      var newViewMoniker = remapDelegate(this.viewMoniker) as IMoniker<IDrawingView>;
      if (newViewMoniker == null)
        return false;
      var newCrossSectionMoniker = remapDelegate(this.crossSectionMoniker) as IMoniker<ICrossSection>;
      if (newCrossSectionMoniker == null)
        return false;
      var newNominalBodyMoniker = remapDelegate(this.nominalBodyMoniker) as IMoniker<INominalBody>;
      if (newNominalBodyMoniker == null)
        return false;

      copy = new BodySectionDerivedGeometry(newViewMoniker, newCrossSectionMoniker, newNominalBodyMoniker, (ResolutionInstruction?)this.resolutionInstruction, (MeasurementDirection?)this.measurementDirection);
      return true;
    }
  }
}
