#region Using directives

using System;
using System.Collections.Generic;
using System.IO;
using OblaLio.Geometry;
using OblaLio.Collections;
using OblaLio.Modeler;
using OblaLio.UserInterface;
using OblaLio.Sketch;

#endregion

namespace OblaLio.Drawing
{
  /// <summary>
  /// Implements the logic and information for view region child evaluations.  View
  /// regions are responsible for generating geometries within a detail view.
  /// </summary>
  public partial class ViewRegion : ViewElement, IViewRegion, IDeleteParent
  {
    #region Caching members

    /// <summary>
    /// The definition update state seen when the implicit handle caches were last invalidated. It
    /// starts empty so that the first query always invalidates them.
    /// </summary>
    private ObjectId updateStateAtLastCacheUpdate = ObjectId.Empty;

    /// <summary>
    /// This caches information that is used by both child evaluations and PropertyEditorControl
    /// to show information in the property grid and to set the implicit properties on anything 
    /// that is currently selected in the property grid.  This cache is cleared whenever there
    /// are updates to the evaluation.
    /// </summary>
    private BrokenOutSectionBoundary[] brokenoutSectionBoundaries;

    /// <summary>
    /// This struct provides the cached boundary curve, and other boundary info for each cross section.
    /// This way multiple implicit child evalarations (the broken out region boundary handles, the
    /// property nodes, etc) can correlate boundaries in the order provided by the BrokenOutSectionsList.
    /// </summary>
    private struct BrokenOutSectionBoundary
    {
      internal IViewCrossSectionInfo XsecInfo { get; set; }
      internal IPlane Plane { get; set; }
      internal ITrimmedCurve Curve { get; set; }
      internal ICircle CircleBoundary { get; set; }
      internal Point3D? AttachmentPoint{ get; set; }
      internal Point3D? TranslationPoint { get; set; }
      internal CompositeCurve CompositeCurve { get; set; }
    }

    private EvaluationList<ICrossSectionInfo> brokenOutSectionsList;

    private IDictionary<ICrossSection, CachedClippingData> cachedBrokenOutSectionClippingData;
    private IDictionary<ICrossSection, CachedClippingData> cachedBrokenOutExtrudedSectionClippingData;
    private IDictionary<ICrossSection, ISolidBody> regionToRelativeSizeExtrudedDisc;

    private readonly BrokenOutBoundaryHandlesCache brokenOutBoundaryHandlesCache;
    private readonly BrokenViewCutHandlesCache brokenViewCutHandlesCache;

    private CachedClippingData? cachedCompositeCrossSectionClippingData;

    private BoxUV[] cachedSectionBoxes;
    private CompositeSegment[] cachedCompositeSegments;

    private bool? cachedIsBrokenDataValid;
    private CachedBrokenViewClippingData? cachedBrokenViewClippingData;

    private CachedBrokenViewCutInfo[] cachedBrokenViewCutInfo;

    private CachedClippingData? cachedClippingData;
    private ISolidBody cachedClippingVolume;
    private ITrimmedCurve trajectoryUsedForCachedClippingVolume;

    private ITrimmedCurve lastTrajectory;

    private CachedGlobalDocumentAndSessionDataState cachedGlobalDocState;
    private bool inCheckUpdate;

    /// <summary>
    /// Class that generates the graphics we use to show the detail view during in-place editing.
    /// </summary>
    private readonly IDetailViewGraphics detailViewGraphics;

    private WeakReference<ViewRegionModelBoundaryUpdateState> lastBoundaryUpdateStateRef;
    private ObjectId lastGlobalDocState = ObjectId.Empty;

    private Matrix curveToPaper3DTransform;
    private Matrix curveToPaperProjection;

    private IDrawingView cachedSourceView;
    private IMoniker<IDrawingView> cachedSourceViewMoniker;

    private CompositeCurve cachedBoundaryCurveInModelSpace;
    private CompositeCurve cachedBoundaryCurveProjectionInModelSpace;
    private CompositeCurve cachedBoundaryCurveInPaperSpace;
    private CompositeCurve cachedBoundaryCurveProjectionInPaperSpace;

    private ICrossSectionInfo cachedDefinitionCrossSectionInfo;
    private IMoniker<ICrossSectionInfo> cachedDefinitionCrossSectionInfoMoniker;

    #endregion

    #region Implementation

    /// <summary>
    /// Builds one entry per broken out section that yields a usable boundary. A section is skipped
    /// when it has no view info, is not a live IBrokenOutCrossSection, or lacks a boundary
    /// projection, plane, first trimmed curve, evaluated attachment point or circle boundary. The
    /// handle indices come from this array, so they count only the sections that survived, not
    /// positions in BrokenOutSectionsList.
    /// </summary>
    private BrokenOutSectionBoundary[] ComputeBrokenOutSectionBoundaries()
    {
      IDrawingView myView = GetParent<IDrawingView>();
      // A region without a live parent view has no boundaries; the shared empty array stands for
      // that.
      if (myView == null || myView.IsDeleted)
        return Collections.EmptyArray<BrokenOutSectionBoundary>.Default;

      IList<ICrossSectionInfo> brokenoutSections = BrokenOutSectionsList;
      if (brokenoutSections == null || brokenoutSections.Count == 0)
        return Collections.EmptyArray<BrokenOutSectionBoundary>.Default;

      var boundaries = new LazyList<BrokenOutSectionBoundary>();
      foreach (ICrossSectionInfo info in brokenoutSections)
      {
        IViewCrossSectionInfo brokenOutInfo = myView.GetViewCrossSectionInfo(info);
        if (brokenOutInfo == null)
          continue;

        IBrokenOutCrossSection xsec;
        if ((xsec = info.Subject as IBrokenOutCrossSection) == null || xsec.IsDeleted)
          continue;

        CompositeCurve brokenOutBoundary = xsec.BoundaryCurveProjectionInModelSpace;
        if (brokenOutBoundary == null)
          continue;

        IPlane plane = xsec.SectionPlane;
        ITrimmedCurve curve;
        if (plane == null || !OblaLio.DetailViewGraphics.TryGetFirstTrimmedCurveFromCompositeCurve(brokenOutBoundary, out curve))
          continue;

        // The attachment point comes from the last evaluated point on the section's definition, so
        // a section that has never been evaluated yields no entry.
        Point3D? attachmentPoint = xsec.Definition.LastEvaluatedPoint;
        if (!attachmentPoint.HasValue)
          continue;

        var circleBoundary = OblaLio.DetailViewGraphics.MakeCircleBoundary(brokenOutBoundary, plane);
        if (circleBoundary == null)
          continue;

        // The translation point is taken as the origin of the fitted circle, not the attachment
        // point.
        boundaries.Add(new BrokenOutSectionBoundary { XsecInfo = brokenOutInfo, Plane = plane, Curve = curve, CircleBoundary = circleBoundary, AttachmentPoint = attachmentPoint, TranslationPoint = circleBoundary.Origin, CompositeCurve = brokenOutBoundary });
      }

      return boundaries.ToArray();
    }

    /// <summary>
    /// Lazily computed boundary cache. CheckUpdate runs first so that a stale cache is cleared
    /// before the null test.
    /// </summary>
    private BrokenOutSectionBoundary[] BrokenoutSectionBoundaries
    {
      get
      {
        CheckUpdate();
        if (brokenoutSectionBoundaries == null)
          brokenoutSectionBoundaries = ComputeBrokenOutSectionBoundaries();
        return brokenoutSectionBoundaries;
      }
    }

    /// <summary>
    /// Resolves an ordinal index into the cached boundaries. On any failure the output is a default
    /// struct whose members are all null, so callers test the return value and not the fields.
    /// </summary>
    private bool TryGetBoundaryInfo(int index, out BrokenOutSectionBoundary info)
    {
      info = new BrokenOutSectionBoundary();
      // Negative indices are rejected before touching the cache so that they never trigger its
      // computation.
      if (index < 0) return false;

      BrokenOutSectionBoundary[] cache = BrokenoutSectionBoundaries;
      if (cache == null || cache.Length == 0) return false;

      if (index >= cache.Length) return false;

      info = cache[index];
      return true;
    }

    /// <summary>
    /// This function is used when querying this region for its broken out views, whether we are querying for
    /// information.  Rather than computing boundaries eagerly and inadvertently computing expensive boundary
    /// curves (such as those requiring projection onto rendering, or those from expensive feature on a mesh, or 
    /// a vertex on hostile geometry), we directly retrieve the boundary from a cached structured bundling the
    /// information together.  If that fails, we compute them once, cache them, and retrieve them.  If we can't 
    /// compute our boundaries, we fail as though there are no boundaries, and provide default values that indicated failure.
    /// </summary>
    /// <param name="index">The ordinal index of the query.</param>
    /// <returns>The view whose region ordinal indez is at the supplied value.  If indetificstion
    /// of this boundary fails, then the returned object is null.</returns>
    public IViewCrossSectionInfo GetBrokenOutViewInfo(int index)
    {
      BrokenOutSectionBoundary boundaryInfo;
      return !TryGetBoundaryInfo(index, out boundaryInfo) ? null : boundaryInfo.XsecInfo;
    }


    /// <summary>
    /// As views such as the <see cref="IDetailViewGraphics"/> or the <see cref="IBrokenOutBoundaryHandle"/> (and accordingly
    /// the <see cref="DetailViewPropertyNode"/>) that provide depth information, but we can't rely on those evaluations
    /// being present at the time we need to query for depth.  If we can't get the hadnle corresponding to the requested
    /// index, we backstop.  If the cross section is a broken out view whose source model is an IBrokenOutCrossSection then
    /// sure enough, we can backstop directly into the cross section to get what we need.  This is much smoother than inspecting
    /// the parts contained therein and averaging by part count.
    /// </summary>
    /// <param name="index">The index by which the code wishes to query the depth of a broken outview.</param>
    /// <returns>A double depth is returned based off of the evaluated IBrokenOutCrossSection's Depth property.  If we fail,
    /// we return 0.</returns>
    public double GetDepth(int index)
    {
      BrokenOutSectionBoundary boundaryInfo;
      if (!TryGetBoundaryInfo(index, out boundaryInfo))
        return 0;
      
      if (boundaryInfo.XsecInfo == null)
        return 0;

      IBrokenOutCrossSection source = boundaryInfo.XsecInfo.Subject as IBrokenOutCrossSection;
      if (source == null || source.IsDeleted)
        return 0;

      return source.Depth;
    }

    /// <summary>
    /// As views such as the <see cref="IDetailViewGraphics"/> or the <see cref="IBrokenOutBoundaryHandle"/> (and accordingly
    /// the <see cref="DetailViewPropertyNode"/>) that provide depth information, but we can't rely on those evaluations
    /// being present at the time we need to query for depth.  If we can't get the hadnle corresponding to the requested
    /// index, we backstop.  If the cross section is a broken out view whose source model is an IBrokenOutCrossSection then
    /// sure enough, we can backstop directly into the cross section to get what we need.  This is much smoother than inspecting
    /// the parts contained therein and averaging by part count.
    /// </summary>
    /// <param name="index">The index by which the code wishes to set the depth of a broken outview.</param>
    /// <param name="depth">The depth amount with which we wish to set the underlying IBrokenOutCrossSection's Depth property.</param>
    public void SetDepth(int index, double depth)
    {
      BrokenOutSectionBoundary boundaryInfo;
      if (!TryGetBoundaryInfo(index, out boundaryInfo))
        return;

      if (boundaryInfo.XsecInfo == null)
        return;

      IBrokenOutCrossSection source = boundaryInfo.XsecInfo.Subject as IBrokenOutCrossSection;
      if (source == null || source.IsDeleted)
        return;

      source.Depth = depth;
    }

    /// <summary>
    /// Returns the cross section plane from the broken out region with the corresponding ordinal index into its contained
    /// regions, with a transformation from its model space to the drawing view's paper space coordinate frame given by its
    /// parent drawing view.
    /// </summary>
    /// <param name="index">The ordinal index of the query.</param>
    /// <returns>If the queried boundary can be found in the succession above, then the cross sector plane associated with
    /// that broken out view is returned, it is transformed into the drawing view's paper space coordinate frame, otherwise null.</returns>
    public IPlane GetBrokenOutPlane(int index)
    {
      BrokenOutSectionBoundary boundaryInfo;
      if (!TryGetBoundaryInfo(index, out boundaryInfo))
        return null;

      IPlane localP = boundaryInfo.Plane;
      if (localP == null)
        return null;

      // Cached planes are in model space; each query returns a new copy moved into sheet space, so
      // the cache itself is never changed.
      return localP.CreateTransformedCopy(Parent.TransformToSheet);
    }

    /// <summary>
    /// Return's the broken out region boundary with the corresponding ordinal index into its contained
    /// regions, with a transformation from its model space to the drawing view's paper space coordinate frame given by its
    /// parent drawing view.
    /// </summary>
    /// <param name="index">The ordinal index of the query.</param>
    /// <returns>If the queried boundary can be found in the succession above, then the boundary outlining that broken out 
    /// view is returned, it is transformed into the drawing view's paper space coordinate frame, otherwise null.</returns>
    public Point3D[] GetBrokenOutSplinePolyline(int index)
    {
      BrokenOutSectionBoundary boundaryInfo;
      if (!TryGetBoundaryInfo(index, out boundaryInfo))
        return null;

      ITrimmedCurve localC = boundaryInfo.Curve;
      if (localC == null)
        return null;

      // The curve is recreated under the sheet transform and then tessellated at the scene's
      // quality setting.
      localC = TrimmedCurve.Create(localC, Parent.TransformToSheet);
      return localC.GetPolyline((PolylineAccuracy)GraphicsSceneContext.TessellationQuality);
    }

    /// <summary>
    /// Returns the circular boundary which best approximates the broken out region boundary with the 
    /// corresponding ordinal index into its contained regions, with a transformation from its model space 
    /// to the drawing view's paper space coordinate frame given by its parent drawing view.
    /// </summary>
    /// <param name="index">The ordinal index of the query.</param>
    /// <returns>If the queried boundary can be found in the succession above, then the boundary outlining that broken out 
    /// view is returned, it is transformed into the drawing view's paper space coordinate frame, otherwise null.</returns>
    public ICircle GetBrokenOutCircleBoundary(int index)
    {
      BrokenOutSectionBoundary boundaryInfo;
      if (!TryGetBoundaryInfo(index, out boundaryInfo))
        return null;

      ICircle localC = boundaryInfo.CircleBoundary;
      if (localC == null)
        return null;

      return localC.CreateTransformedCopy(Parent.TransformToSheet);
    }

    /// <summary>
    /// Returns the model space attachment point of the broken out section from the broken out region.
    /// </summary>
    /// <param name="index">The ordinal index of the query.</param>
    /// <returns>If the queried boundary can be found in the succession above, then the attachment point of
    /// that broken out view is returned, transformed into the drawing view's paper space coordinate frame, otherwise null.</returns>
    public Point3D? GetBrokenOutAttachmentPoint(int index)
    {
      BrokenOutSectionBoundary boundaryInfo;
      if (!TryGetBoundaryInfo(index, out boundaryInfo))
        return null;

      Point3D? localP = boundaryInfo.AttachmentPoint;
      if (!localP.HasValue)
        return null;

      return Parent.TransformToSheet * localP.Value;
    }

    /// <summary>
    /// Returns the circular boundary origin of the broken out region boundary with the ordinal index into its contained
    /// regions, with a transformation from its model space to the drawing view's paper space coordinate frame given by its
    /// parent drawing view.
    /// </summary>
    /// <param name="index">The ordinal index of the query.</param>
    /// <returns>If the queried boundary can be found in the succession above, then the boundary outlining that broken out 
    /// view is returned, it is transformed into the drawing view's paper space coordinate frame, otherwise null.</returns>
    public Point3D? GetBrokenOutTranslationPoint(int index)
    {
      BrokenOutSectionBoundary boundaryInfo;
      if (!TryGetBoundaryInfo(index, out boundaryInfo))
        return null;

      Point3D? localP = boundaryInfo.TranslationPoint;
      if (!localP.HasValue)
        return null;

      return Parent.TransformToSheet * localP.Value;
    }

    /// <summary>
    /// Returns a sheet-space copy of the full composite boundary of the indexed broken out section,
    /// or null when the index does not resolve.
    /// </summary>
    public CompositeCurve GetBrokenOutCompositeCurve(int index)
    {
      BrokenOutSectionBoundary boundaryInfo;
      if (!TryGetBoundaryInfo(index, out boundaryInfo))
        return null;

      CompositeCurve localC = boundaryInfo.CompositeCurve;
      if (localC == null)
        return null;

      return localC.CreateTransformedCopy(Parent.TransformToSheet);
    }

    /// <summary>
    /// Never returns null: a definition with no monikers yields the shared empty list.
    /// </summary>
    IList<IMoniker<ICrossSectionInfo>> GetBrokenOutSectionsList()
    {
      IList<IMoniker<ICrossSectionInfo>> cached = Definition.BrokenOutCrossSectionsMonikers;
      return cached ?? Collections.EmptyList<IMoniker<ICrossSectionInfo>>.Default;
    }

    /// <summary>
    /// A cached list of any <see cref="ICrossSectionInfo"/> instances that are associated with any outward hanging broken
    /// out views for this region.  These cross section infos are necessary when generating the poper clipping bodies per region.
    /// </summary>
    public IList<ICrossSectionInfo> BrokenOutSectionsList
    {
      get
      {
        if (brokenOutSectionsList == null)
          brokenOutSectionsList = new EvaluationList<ICrossSectionInfo>(Context, GetBrokenOutSectionsList);
        return brokenOutSectionsList;
      }
    }

    /// <summary>
    /// Removes a broken out cross section that is outward of the region's boundary.
    /// </summary>
    /// <param name="info">The <see cref="ICrossSectionInfo"/> corresponding to the broken out view.</param>
    /// <returns>True if the removal was legal and successful, otherwise false.</returns>
    public bool RemoveBrokenOutCrossSection(ICrossSectionInfo info)
    {
      // A region with a source view does not own its broken out sections; the request goes to the
      // source view and its answer is returned unchanged.
      IDrawingView sourceView = SourceView;
      if (sourceView != null)
        return sourceView.RemoveBrokenOutCrossSection(info);

      if (info == null || info.IsDeleted)
        return false;

      // Implicit infos are unwrapped down to the explicit info whose moniker the definition
      // stores. An info that stays implicit, or has no moniker, cannot be removed.
      ICrossSectionInfo source = info;
      while (source is ImplicitCrossSectionInfo)
        source = ((ImplicitCrossSectionInfo)source).Source;

      if (source == null || source.IsImplicit)
        return false;

      IMoniker<ICrossSectionInfo> moniker = source.Moniker;
      if (moniker == null)
        return false;

      Definition.RemoveBrokenOutSectionRange(new[] { moniker });
      return true;
    }

    /// <summary>
    /// Adds a broken out cross section to the outward of the region's boundary.
    /// </summary>
    /// <param name="xsec">The <see cref="ICrossSectionInfo"/> corresponding to the broken out view.</param>
    public void AddBrokenOutCrossSection(ICrossSection xsec)
    {
      // Adding a section that is already listed does nothing.
      foreach (ICrossSectionInfo csi in BrokenOutSectionsList)
      {
        if (csi.Subject == xsec)
          return;
      }

      IDrawingView myView = GetParent<IDrawingView>();
      if (myView == null)
        throw Error.UnexpectedCaseException("cannot get parent drawing view");
      
      IViewCrossSectionInfo info;
      // A cross section that already has an info in the view's table is not created again; the
      // explicit info behind it is added to this region's list instead.
      if (myView.CrossSectionInfoTable.TryGetValue(xsec, out info))
      {
        ICrossSectionInfo source = info;
        while (source is ImplicitCrossSectionInfo)
          source = ((ImplicitCrossSectionInfo)source).Source;
        if (source != null && !source.IsImplicit && source.Moniker != null)
          Definition.AddBrokenOutSection(source.Moniker);
        return;
      }

      // The new info is created on the view's grandparent, registered with the view, and then only
      // its moniker is stored on the definition.
      var def = OblaLio.Drawing.CrossSectionInfo.Create(myView.Parent.Parent, xsec);
      info = myView.GetViewCrossSectionInfo(def);

      Definition.AddBrokenOutSection(def.Moniker);
    }

    /// <summary>
    /// Rebuilds the per-section clipping sheets of the broken out sections. The dictionary is
    /// replaced at the start, so any early return leaves it empty rather than null, and callers do
    /// not compute it again before the next invalidation.
    /// </summary>
    private void CalculateOverallBrokenOutSectionClippingData()
    {
      cachedBrokenOutSectionClippingData = new Dictionary<ICrossSection, CachedClippingData>();
      Matrix transform;
      bool isAligned;
      if (!GetAlignedSectionInformation(out transform, out isAligned))
        return;

      ITrimmedCurve trajectory = ClippingTrajectory;
      if (trajectory == null)
        return;

      foreach (ICrossSectionInfo info in BrokenOutSectionsList)
      {
        ISolidBody sheetBody = null;
        IPlane extrusionPlane = Plane.PlaneXY;
        IBrokenOutCrossSection brokenOutCrs;
        if ((brokenOutCrs = info.Subject as IBrokenOutCrossSection) != null)
        {
          CompositeCurve brokenOutBoundary = brokenOutCrs.BoundaryCurveProjectionInModelSpace;
          if (brokenOutBoundary != null)
          {
            extrusionPlane = brokenOutCrs.SectionPlane;
            if (extrusionPlane != null)
            {
              // Sheet bodies are made in the main partition so that they outlive this call; they
              // are disposed when the clipping caches are cleared.
              using(var tracker = new SetPartition(Partition.MainPartition))
              {
                ISolidBody trimmedSheet = ClippingHelper.CreateTrimmedSheet(extrusionPlane, brokenOutBoundary.TrimmedCurves);
                // This skips the section. Because the continue sits inside the using block, the
                // partition is still restored.
                if (trimmedSheet == null)
                  continue;
                sheetBody = trimmedSheet;
              }

              // The edge-to-surface map is built from the untransformed sheet, before alignment.
              // Its surfaces are then moved separately, keyed by the same edge objects.
              IDictionary<IEdge, ISurface> edgeToSurface = GetEdgeToSurfaceDictionary(extrusionPlane, sheetBody, trajectory);

              // For an aligned section the sheet, the plane and every surface are moved by the
              // inverse alignment transform, so that all three stay in one frame.
              if (isAligned)
              {
                if (sheetBody != null)
                {
                  using(var tracker = new SetPartition(Partition.MainPartition))
                    sheetBody.Transform(transform);
                }
                if (extrusionPlane != null)
                  extrusionPlane = extrusionPlane.CreateTransformedCopy(transform);
                if (edgeToSurface != null)
                {
                  IDictionary<IEdge, ISurface> transformedEdgeToSurface = new Dictionary<IEdge, ISurface>();
                  foreach (var kvp in edgeToSurface)
                  {
                    ISurface surface = kvp.Value.CreateTransformedCopy(transform);
                    transformedEdgeToSurface.Add(kvp.Key, surface);
                  }
                  edgeToSurface = transformedEdgeToSurface;
                }
              }

              // Entries are keyed by the section's subject, so a subject listed twice would make
              // Add throw.
              cachedBrokenOutSectionClippingData.Add(info.Subject, new CachedClippingData(sheetBody, null, extrusionPlane, null, false, edgeToSurface));
            }
          }
        }
      }
    }

    /// <summary>
    /// Returns true iff the passed cross section is one of the broken out cross sections
    /// owned by this region, and fills out the clipping sheet body for that broken-out
    /// region.
    /// </summary>
    /// <param name="xsec">The cross section in question, and if it exists in the region, the other arguments will be filled out.</param>
    /// <param name="sheetBody">The sheet body if defined for the supplied cross section.</param>
    /// <param name="sheetBodyPlane">The plane upon which the sheet body resides.</param>
    /// <param name="fullClip">True if the section should be fully clipped.</param>
    /// <returns>True if the sheet body exists, and has been assigned, otherwise false.</returns>
    public bool TryGetOverallBrokenOutSectionClippingSheetBody(ICrossSection xsec, out ISolidBody sheetBody, out IPlane sheetBodyPlane, out bool fullClip)
    {
      IDictionary<IEdge, ISurface> sheetEdgeToSurface;
      return TryGetOverallBrokenOutSectionClippingSheetBody(xsec, out sheetBody, out sheetBodyPlane, out fullClip, out sheetEdgeToSurface);
    }

    /// <summary>
    /// Returns true iff the passed cross section is one of the broken out cross sections
    /// owned by this region, and fills out the clipping sheet body for that broken-out
    /// region.
    /// </summary>
    /// <param name="xsec">The cross section in question, and if it exists in the region, the other arguments will be filled out.</param>
    /// <param name="sheetBody">The sheet body if defined for the supplied cross section.</param>
    /// <param name="sheetBodyPlane">The plane upon which the sheet body resides.</param>
    /// <param name="fullClip">True if the section should be fully clipped.</param>
    /// <param name="sheetEdgeToSurface">A dictionary mapping each edge of the sheet body to a surface that
    /// extends the plane of the corresponding edge in the sketch.</param>
    /// <returns>True if the sheet body exists, and has been assigned, otherwise false.</returns>
    public bool TryGetOverallBrokenOutSectionClippingSheetBody(ICrossSection xsec, out ISolidBody sheetBody, out IPlane sheetBodyPlane, out bool fullClip, out IDictionary<IEdge, ISurface> sheetEdgeToSurface)
    {
      sheetBody = null;
      sheetBodyPlane = null;
      fullClip = false;
      sheetEdgeToSurface = null;
      // CheckUpdate can clear the cache, so it must run before the null test.
      CheckUpdate();
      if (cachedBrokenOutSectionClippingData == null)
        CalculateOverallBrokenOutSectionClippingData();
      CachedClippingData ccd;
      if (cachedBrokenOutSectionClippingData.TryGetValue(xsec, out ccd))
      {
        sheetBody = ccd.OverallClippingSheetBody;
        sheetBodyPlane = ccd.ExtrusionPlane;
        sheetEdgeToSurface = ccd.SheetEdgeToSurface;
        // Success requires the plane, the body and the edge-surface map. Entries created without a
        // map make this report false while still filling the sheet body and plane.
        return sheetBodyPlane != null && sheetBody != null && sheetEdgeToSurface != null;
      }
      return false;
    }

    /// <summary>
    /// Builds a thin slab from each broken out sheet by extruding a copy 0.1 to each side of the
    /// sheet's plane, through the projected centre of its bounding box. For example, a centre at z
    /// = 5 with DirZ = +Z gives a segment from z = 4.9 to z = 5.1.
    /// </summary>
    private void CalculateOverallExtrudedBrokenOutSectionClippingData()
    {
      cachedBrokenOutExtrudedSectionClippingData = new Dictionary<ICrossSection, CachedClippingData>();
      foreach (ICrossSectionInfo info in BrokenOutSectionsList)
      {
        IPlane extrusionPlane;
        ISolidBody sheet;
        bool fullClip;
        if (!TryGetOverallBrokenOutSectionClippingSheetBody(info.Subject, out sheet, out extrusionPlane, out fullClip))
          continue;

        Box bounds = sheet.GetBoundingBox(Matrix.Identity);
        if (bounds.IsEmpty)
          continue;

        Point3D center = extrusionPlane.ProjectPoint(bounds.Center).Point;
        var line = new LineSegment(center - extrusionPlane.DirZ*0.1, center + extrusionPlane.DirZ*0.1);

        ISolidBody copy;
        // The sheet is copied first because the extrusion consumes its input; the copy is disposed
        // right after, and the cached sheet is left intact.
        using(var track = new SetPartition(Partition.MainPartition))
          copy = sheet.Copy();

        if (copy == null)
          continue;

        ISolidBody extruded = ViewRegionHelper.ExtrudeSheetBody(copy, line, extrusionPlane, Matrix.Identity, null, Partition.MainPartition);
        copy.Dispose();

        if (extruded == null || extruded.IsEmpty || extruded.IsDeleted)
          continue;

        cachedBrokenOutExtrudedSectionClippingData.Add(info.Subject, new CachedClippingData(extruded, extrusionPlane));
      }
    }

    /// <summary>
    /// Returns true iff the passed cross section is one of the broken out cross sections
    /// owned by this region, and fills out the total extrusion throughout the detail grid
    /// of an unbounded clipping sheet body for that broken-out
    /// region.
    /// </summary>
    /// <param name="xsec">The cross section in question, and if it exists in the region, the other arguments will be filled out.</param>
    public bool TryGetOverallExtrudedBrokenOutSectionClippingSheetBody(ICrossSection xsec, out ISolidBody sheetBody, out IPlane sheetBodyPlane)
    {
      sheetBody = null;
      sheetBodyPlane = null;
      CheckUpdate();
      if (cachedBrokenOutExtrudedSectionClippingData == null)
        CalculateOverallExtrudedBrokenOutSectionClippingData();
      CachedClippingData ccd;
      if (cachedBrokenOutExtrudedSectionClippingData.TryGetValue(xsec, out ccd))
      {
        sheetBody = ccd.OverallClippingSheetBody;
        sheetBodyPlane = ccd.ExtrusionPlane;
        return sheetBodyPlane != null && sheetBody != null;
      }
      return false;
    }

    /// <summary>
    /// Gives every broken out sheet one shared extrusion length: the diameter of the combined
    /// bounding box plus 2. For example, a combined diameter of 40 extrudes each sheet by 42 along
    /// its plane normal, starting from the projected common centre.
    /// </summary>
    private void ComputeRelativeSizeDiscs()
    {
      regionToRelativeSizeExtrudedDisc = new Dictionary<ICrossSection, ISolidBody>();
      Box totalBrokenOutBounds = Box.Empty;
      foreach (ICrossSectionInfo info in BrokenOutSectionsList)
      {
        ISolidBody body;
        IPlane plane;
        bool full;
        // First pass: only the union of all sheet bounds is needed to size the discs.
        if (TryGetOverallBrokenOutSectionClippingSheetBody(info.Subject, out body, out plane, out full))
          totalBrokenOutBounds += body.GetBoundingBox(Matrix.Identity);
      }
      // With no valid sheets the dictionary stays empty but non-null, so the next query does not
      // compute it again.
      if (totalBrokenOutBounds.IsEmpty)
        return;

      Point3D center = totalBrokenOutBounds.Center;
      var extrusionHeight = totalBrokenOutBounds.Diameter + 2;

      foreach (ICrossSectionInfo info in BrokenOutSectionsList)
      {
        ISolidBody body;
        IPlane plane;
        bool full;
        if (TryGetOverallBrokenOutSectionClippingSheetBody(info.Subject, out body, out plane, out full))
        {
          Point3D end = plane.ProjectPoint(center).Point;
          var line = new LineSegment(end, end + plane.DirZ*extrusionHeight);
          ISolidBody copy;
          using(var track = new SetPartition(Partition.MainPartition))
            copy = body.Copy();
          if (copy == null)
            continue;
          ISolidBody extruded = ViewRegionHelper.ExtrudeSheetBody(copy, line, plane, Matrix.Identity, null, Partition.MainPartition);
          copy.Dispose();
          if (extruded == null || extruded.IsEmpty || extruded.IsDeleted)
            continue;
          regionToRelativeSizeExtrudedDisc.Add(info.Subject, extruded);
        }
      }
    }

    /// <summary>
    /// Returns true iff the passed cross section is one of the broken out cross sections
    /// owned by this region, and fills out the relative size disc clipping sheet body for that broken-out
    /// region.  This disc body is used to determine whether we should suppress
    /// rendering a boundary circle when the broken out region is very small relative
    /// to its source detail view.
    /// </summary>
    /// <param name="xsec">The cross section in question, and if it exists in the region, the other arguments will be filled out.</param>
    /// <param name="sheetBody">The sheet body if defined for the supplied cross section.</param>
    /// <returns>True if the sheet body exists, and has been assigned, otherwise false.</returns>
    public bool TryGetBrokenOutSectionRelativeSizeExtrudedDisc(ICrossSection xsec, out ISolidBody sheetBody)
    {
      sheetBody = null;
      if (xsec == null)
        return false;

      // CheckUpdate can clear the cache, so it must run before the null test.
      CheckUpdate();
      if (regionToRelativeSizeExtrudedDisc == null)
        ComputeRelativeSizeDiscs();

      return regionToRelativeSizeExtrudedDisc.TryGetValue(xsec, out sheetBody);
    }

    #endregion

    #region IDetailViewGraphicsParent members [QDT]
    /// <summary>
    /// Adds the implicit children (graphics, cut handles, boundary handles) to the explicit
    /// children. The IsAssignableFrom tests let a query for a base type such as an evaluation
    /// interface collect all of them.
    /// </summary>
    public override IList<TChild> GetChildren<TChild>()
    {
      EvalArgument.IsNotDeleted("this", this);

      var children = new LazyList<TChild>();

      foreach (TChild child in base.GetChildren<TChild>())
        children.Add(child);

      IDetailViewGraphics graphics = DetailViewGraphics;
      if (typeof(TChild).IsAssignableFrom(typeof(IDetailViewGraphics)) && graphics != null)
        children.Add((TChild)DetailViewGraphics);

      if (typeof(TChild).IsAssignableFrom(typeof(IBrokenViewCutHandle)))
        children.AddRange((TChild[])(object)brokenViewCutHandlesCache.Children);

      if (typeof(TChild).IsAssignableFrom(typeof(IBrokenOutBoundaryHandle)))
        children.AddRange((TChild[])(object)brokenOutBoundaryHandlesCache.Children);

      return children.List;
    }

    /// <summary>
    /// Returns the live broken out boundary handle with the given ordinal index, or null if there is none.
    /// </summary>
    public IBrokenOutBoundaryHandle GetBrokenOutBoundaryHandle(int i)
    {
      if (i < 0)
        return null;

      // A linear scan by implicit index, because deleted handles may remain in the cache until it
      // is rebuilt.
      foreach (IBrokenOutBoundaryHandle handle in brokenOutBoundaryHandlesCache.Children)
      {
        if (!handle.IsDeleted && handle.ImplicitEvalIndex == i)
          return handle;
      }
      return null;
    }

    /// <summary>
    /// Invalidates the implicit child caches whenever the definition has changed since they were last updated.
    /// </summary>
    private void CheckUpdateChildrenCache()
    {
      // The update state is compared against the value recorded at the last invalidation, so the
      // handle caches are invalidated at most once per definition change.
      if (IsDeleted)
        return;

      ObjectId updateState = ((IDefinition)Definition).UpdateState;
      if (updateState == updateStateAtLastCacheUpdate)
        return;

      brokenViewCutHandlesCache.Invalidate();
      brokenOutBoundaryHandlesCache.Invalidate();
      updateStateAtLastCacheUpdate = updateState;
    }

    #endregion
    #region BrokenOutBoundaryHandlesCach
    /// <summary>
    /// This is the class that produces the broken out broken out region boundary handles for this view region.
    /// </summary>
    private class BrokenOutBoundaryHandlesCache : ImplicitChildCache<IViewRegion, IBrokenOutBoundaryHandle, int>
    {
      public BrokenOutBoundaryHandlesCache(IViewRegion parent) : base(parent) { }

      protected override void CheckUpdateParent(IViewRegion parent)
      {
        ((ViewRegion)parent).CheckUpdateChildrenCache();
      }

      /// <summary>
      /// The child data is just the ordinals 0..n-1 over the cached boundaries. Handles are matched
      /// to boundaries by position and to nothing else.
      /// </summary>
      protected override IEnumerable<int> GetChildData(IViewRegion region)
      {
        if (region == null)
          yield break;

        var regionObject = (ViewRegion) region;
        BrokenOutSectionBoundary[] cachedBoundaries = regionObject.BrokenoutSectionBoundaries;
        if (cachedBoundaries == null)
          yield break;

        for (int i = 0; i < cachedBoundaries.Length; ++i)
          yield return i;
      }

      protected override bool ChildDataEqual(IBrokenOutBoundaryHandle child, int data)
      {
        return child.ImplicitEvalIndex == data;
      }

      protected override IBrokenOutBoundaryHandle GetNewChild(IViewRegion region, int data)
      {
        return new BrokenOutBoundaryHandle(region, data);
      }
    }
    #endregion

    #region Size info struct
    /// <summary>
    /// Struct for holding the rendered plane's x or y size. Used to keep track of the
    /// largest segment in a terminating-on-disc broken view region.
    /// </summary>
    private struct PerSegmentClippingData
    {
      public CompositeSegmentType Type { get; set; }
      public BoxUV Extent { get; set; }
      public IPlane Plane { get; set; }
    }
    #endregion

    #region Cached Clipping Data properties

    /// <summary>
    /// Returns null until the broken view data has been computed successfully; reading
    /// IsBrokenDataValid computes it when needed.
    /// </summary>
    private int[] BrokenCutIndices
    {
      get
      {
        if (!IsBrokenDataValid)
          return null;
        return cachedBrokenViewClippingData.Value.CutIndices;
      }
    }

    /// <summary>
    /// This computes and caches the position and positioning information of the broken
    /// view cuts.
    /// </summary>
    public CachedBrokenViewCutInfo[] BrokenViewCutInfo
    {
      get
      {
        CheckUpdate();
        if (cachedBrokenViewCutInfo == null)
          cachedBrokenViewCutInfo = CalculateBrokenViewCutInfo();
        return cachedBrokenViewCutInfo;
      }
    }
    #endregion

    #region Quick reject

    /// <summary>
    /// Rejects when the box, projected onto the sheet plane carried into model space, does not
    /// overlap the boundary's projected extent. When there is no boundary or no view it answers
    /// false, which means the box cannot be rejected.
    /// </summary>
    private bool QuickRejectClippingInModelSpace(Box box)
    {
      CompositeCurve boundary = BoundaryCurveInModelSpace;
      if (boundary == null)
        return false;

      IDrawingView view = GetParent<IDrawingView>();
      if (view == null)
        return false;

      IPlane sheetPlane = ((IPlanarEvaluation)view.Parent).Plane.CreateTransformedCopy(view.TransformToModel);
      BoxUV boundaryExtent = BoxUV.GetExtentFromBoundingBoxProjectedOntoAPlane(boundary.GetBoundingBox(Matrix.Identity), sheetPlane, 1e-05);
      BoxUV boxExtent = BoxUV.GetExtentFromBoundingBoxProjectedOntoAPlane(box, sheetPlane, 1e-05);
      if (BoxUV.Intersect(boundaryExtent, boxExtent, Accuracy.LengthAccuracy, Accuracy.LengthAccuracy).IsEmpty)
        return true;

      return false;
    }

    private bool QuickRejectSectionInModelSpace(Box box)
    {
      IViewCrossSectionInfo info = CrossSectionInfo;
      if (info == null)
        return false;
      return info.QuickRejectInModelSpace(box);
    }

    /// <summary>
    /// Returns true if the supplied model space box can be shown to lie outside of this region.
    /// </summary>
    public bool QuickRejectInModelSpace(Box box)
    {
      // An empty box is always outside. The section test comes before the boundary overlap test.
      if (box.IsEmpty)
        return true;
      if (QuickRejectSectionInModelSpace(box))
        return true;
      if (QuickRejectClippingInModelSpace(box))
        return true;
      return false;
    }

    #endregion

    /// <summary>
    /// Calculates the overall clipping volume and exclusion volume from all the broken views on 
    /// the current region.
    /// </summary>
    /// <returns>The major CachedClippingData needed in rendering a broken view region.</returns>
    private CachedClippingData CalculateOverallClippingData()
    {
      ISolidBody overallClippingBody = null;
      ISolidBody trimmedSheet = null;
      IPlane plane = Plane.PlaneXY;
      Matrix alignment = Matrix.Identity;
      bool isAligned = false;
      if (!GetAlignedSectionInformation(out alignment, out isAligned))
        return new CachedClippingData(null, Plane.PlaneXY);

      IPlane commonExtrusionPlane;
      IViewRegion sourceRegion;
      if (!GetCommonExtrusionPlaneAndRegion(out commonExtrusionPlane, out sourceRegion))
        return new CachedClippingData(null, OblaLio.Geometry.Plane.PlaneXY);

      IDictionary<IEdge, int> edgeToIndex = new Dictionary<IEdge, int>();
      ITrimmedCurve trajectory;

      #region Step 1: Gather clipping geometries, curves, and sheets from all ancestor broken views
      // Regions are walked in reverse, so the outermost source region is placed first.
      foreach (IViewRegion region in Collections.ArrayHelper.Create(WalkBrokenCutsSourceViewRegions).InReverse())
      {
        if (region.Definition.BrokenViewCuts == null || region.Definition.BrokenViewCuts.Length == 0 || !region.IsBrokenDataValid)
          continue;
        CachedBrokenViewClippingData cachedClipData = region.BrokenClippingData;

        plane = region.BoundaryCurveProjectionPlaneInModelSpace; 
        for (int j = 0; j < cachedClipData.CutIndices.Length; ++j)
        {
          using (new SetPartition(Partition.MainPartition))
          {
            trimmedSheet = ClippingHelper.CreateTrimmedSheet(plane, cachedClipData.Curves[j]);
            if (trimmedSheet == null)
              continue;
            if (region != sourceRegion)
            {
              // Only the normal component of the offset between the planes is applied. This slides
              // a sheet from another region onto the common plane without shifting it within that
              // plane. Offsets below the length tolerance are ignored.
              Vector normalVec = commonExtrusionPlane.Origin - plane.Origin;
              Vector normal = normalVec.GetComponent(plane.DirZ);
              if (normal.MagnitudeSquared > Accuracy.LengthAccuracySquared)
              {
                var translation = Matrix.CreateTranslation(normal);
                trimmedSheet.Transform(translation);
              }
            }

            // Records which sheet edges lie on the clip curves of cut j. An edge keeps the cut's
            // address so that extrusion sheets can be grouped per cut later.
            Dictionary<IEdge, int> bodyToIndex = new Dictionary<IEdge, int>();
            foreach (ITrimmedCurve curve in cachedClipData.ClipCurves[j])
            {
              IEdge edge;
              if (FindMatchingEdge(trimmedSheet, curve, out edge))
                bodyToIndex.Add(edge, cachedClipData.CutIndices[j]);
            }

            if (overallClippingBody == null)
            {
              overallClippingBody = trimmedSheet;
              edgeToIndex = bodyToIndex;
            }
            else
            {
              // The tracker maps edges of the intersection result back to their source edges,
              // which is how cut addresses survive the boolean operation.
              var replacementTracker = new EdgeReplacementTracker();
              replacementTracker.AddItemsToTrack(overallClippingBody.Edges);
              replacementTracker.AddItemsToTrack(trimmedSheet.Edges);

              ISolidBody intersectionBody;
              if (ViewRegionHelper.TryGetPlanarBodyIntersection(overallClippingBody, trimmedSheet, commonExtrusionPlane, replacementTracker, out intersectionBody))
              {
                overallClippingBody = intersectionBody;
                IDictionary<IEdge, int> resultBodyToIndex = new Dictionary<IEdge, int>();
                foreach (IEdge edge in intersectionBody.Edges)
                {
                  IList<IEdge> originalEdges;
                  if (!replacementTracker.TryGetOriginalItems(edge, out originalEdges))
                    continue;
                  // We only care about cases of fully original edges here.
                  if (originalEdges.Count > 1)
                    continue;
                  foreach (IEdge originalEdge in originalEdges)
                  {
                    int address;
                    if (bodyToIndex.TryGetValue(originalEdge, out address))
                    {
                      resultBodyToIndex.Add(edge, address);
                      break;
                    }
                    if (edgeToIndex.TryGetValue(originalEdge, out address))
                    {
                      resultBodyToIndex.Add(edge, address);
                      break;
                    }
                  }
                }
                edgeToIndex = resultBodyToIndex;
                continue;
              }
              // If two cut sheets fail to intersect, the region is treated as fully clipped.
              return new CachedClippingData(null, null, null, true);
            }
          }
        }
      }
      #endregion

      trajectory = ClippingTrajectory;
      if (trajectory == null)
        return new CachedClippingData(null, null);

      // The extrusion line runs one trajectory length to each side of the common plane's origin,
      // so it is twice the trajectory length in total. For example, a trajectory of 50 gives a
      // line from -50 to +50 along DirZ.
      Vector extrusionVector = commonExtrusionPlane.DirZ * trajectory.Length;
      LineSegment extrusionLine = new LineSegment((commonExtrusionPlane.Origin - extrusionVector), (commonExtrusionPlane.Origin + extrusionVector));

      #region Perform the extrusions for each individual edge separately in a multi-value dictionary
      // Each tracked edge is extruded into its own sheet, and the sheets are grouped under the
      // address of their cut.
      MultiValueDictionary<int, ISolidBody> curveToBodiesMVD = new MultiValueDictionary<int, ISolidBody>();
      foreach (KeyValuePair<IEdge, int> kvPair in edgeToIndex)
      {
        IEdge edge = kvPair.Key;
        int index = kvPair.Value;
        ISolidBody trimmedSheetBody = ViewRegionHelper.CreateExtrudedSheet(new ITrimmedCurve[]{TrimmedCurve.Create(edge, Matrix.Identity)},
                                      extrusionLine, commonExtrusionPlane, Matrix.Identity, Partition.MainPartition);
        if (trimmedSheetBody != null)
          curveToBodiesMVD.Add(index, trimmedSheetBody);
      }
      #endregion
      #region Convert the MultiValueDictionary of Bodies to ICollections to be handed off 
      List<Pair<int, ICollection<ISolidBody>>> intersectSheets = new List<Pair<int, ICollection<ISolidBody>>>();
      foreach(int key in curveToBodiesMVD.Keys)
      {
        ICollection<ISolidBody> values;
        if (curveToBodiesMVD.TryGetValues(key, out values))
          intersectSheets.Add(new Pair<int, ICollection<ISolidBody>>(key, values));
      }
      #endregion

      #region Step 2: Gather clipping geometries, curves, and sheets from the region and all children
      IEnumerable<IViewRegion> regions = ArrayHelper.Create(WalkSelfAndDetailSourceRegions).InReverse();
      foreach (IViewRegion region in regions)
      {
        CompositeCurve brokenOut = region.BoundaryCurveProjectionInModelSpace;
        if (brokenOut == null)
          continue;

        plane = region.BoundaryCurveProjectionPlaneInModelSpace;
        using (new SetPartition(Partition.MainPartition))
        {
          // This sheet is created inside the main partition, like the cut sheets, so that it
          // outlives this call.
          trimmedSheet = ClippingHelper.CreateTrimmedSheet(plane, brokenOut.TrimmedCurves);
          if (trimmedSheet == null)
            continue;
          if (region != sourceRegion)
          {
            Vector normalVec = commonExtrusionPlane.Origin - plane.Origin;
            Vector normal = normalVec.GetComponent(plane.DirZ);
            if (normal.MagnitudeSquared > Accuracy.LengthAccuracySquared)
            {
              var translation = Matrix.CreateTranslation(normal);
              trimmedSheet.Transform(translation);
            }
          }

          // When there were no cuts, the first boundary sheet becomes the starting body without
          // any intersection.
          if (overallClippingBody == null)
          {
            overallClippingBody = trimmedSheet;
            continue;
          }

          ISolidBody intersectionBody;
          if (ViewRegionHelper.TryGetPlanarBodyIntersection(overallClippingBody, trimmedSheet, commonExtrusionPlane, out intersectionBody))
          {
            overallClippingBody = intersectionBody;
            continue;
          }
          // When intersecting fails, the accumulated body is dropped and replaced by a fresh sheet
          // of this region's own boundary. Earlier contributions are lost.
          trimmedSheet = ClippingHelper.CreateTrimmedSheet(plane, brokenOut.TrimmedCurves);
          if (trimmedSheet == null)
            continue;
          overallClippingBody = trimmedSheet;
        }
      }
      #endregion

      // The edge-surface map is built before alignment and then moved with the same matrix, so its
      // keys stay the edges of the body that was transformed in place.
      IDictionary<IEdge, ISurface> sheetEdgeToSurface = GetEdgeToSurfaceDictionary(commonExtrusionPlane, overallClippingBody, trajectory);

      #region Apply the Alignment Matrix if necessary.
      if (isAligned)
      {
        if (overallClippingBody != null)
        {
          using (new SetPartition(Partition.MainPartition))
            overallClippingBody.Transform(alignment);
        }
        if (commonExtrusionPlane != null)
          commonExtrusionPlane = commonExtrusionPlane.CreateTransformedCopy(alignment);
        if(sheetEdgeToSurface != null)
        {
          IDictionary<IEdge, ISurface> transformedEdgeToSurface = new Dictionary<IEdge, ISurface>();
          foreach (var kvp in sheetEdgeToSurface)
          {
            ISurface surface = kvp.Value.CreateTransformedCopy(alignment);
            transformedEdgeToSurface.Add(kvp.Key, surface);
          }
          sheetEdgeToSurface = transformedEdgeToSurface;
        }

        // The per-cut intersection sheets are moved with the same alignment so that they line up
        // with the overall body.
        if (intersectSheets != null)
          foreach (Pair<int, ICollection<ISolidBody>> idxTOSet in intersectSheets)
            foreach (ISolidBody body in idxTOSet.Second)
              if (body != null)
              {
                using (new SetPartition(Partition.MainPartition))
                  body.Transform(alignment);
              }
      }
      #endregion

      return new CachedClippingData(overallClippingBody, null, commonExtrusionPlane, intersectSheets != null ? intersectSheets.ToArray() : null, false, sheetEdgeToSurface);
    }

    /// <summary>
    /// Maps each edge of the sheet to the surface obtained by extruding that edge along the plane
    /// normal, one trajectory length each way. Returns null when the body or the plane is missing;
    /// trajectory must not be null when both are present.
    /// </summary>
    private static IDictionary<IEdge, ISurface> GetEdgeToSurfaceDictionary(IPlane extrusionPlane, ISolidBody overallClippingBody, ITrimmedCurve trajectory)
    {
      IDictionary<IEdge, ISurface> sheetEdgeToSurface = null;
      //Compute edge to surface dictionaries for model aligned sections with broken-out views.
      if (overallClippingBody != null && extrusionPlane != null)
      {
        sheetEdgeToSurface = new Dictionary<IEdge, ISurface>();
        LineSegment line = new LineSegment(extrusionPlane.Origin - extrusionPlane.DirZ * trajectory.Length, extrusionPlane.Origin + extrusionPlane.DirZ * trajectory.Length);
        using (new SetPartition(Partition.MainPartition))
        {
          foreach (IEdge edge in overallClippingBody.Edges)
          {
            using (ISolidBody extrudedSheet = ViewRegionHelper.CreateExtrudedSheet(new ITrimmedCurve[] { TrimmedCurve.Create(edge, Matrix.Identity) }, line,
                                                                                   extrusionPlane, Matrix.Identity, Partition.MainPartition))
            {
              if (extrudedSheet == null)
                continue;
              if (extrudedSheet.Faces == null)
                continue;
              IFace extrudedFace = extrudedSheet.Faces.GetFirstMember();
              if (extrudedFace == null)
                continue;
              // Each surface is copied under the identity transform so that it outlives the
              // extruded sheet, which the using block disposes.
              sheetEdgeToSurface.Add(edge, extrudedFace.Surface.CreateTransformedCopy(Matrix.Identity));
            }
          }
        }
      }
      return sheetEdgeToSurface;
    }

    /// <summary>
    /// Checks to see if this is the right curve for the cut in the detail view.
    /// </summary>
    private static bool FindMatchingEdge(ISolidBody thisBody, ITrimmedCurve curve, out IEdge edge)
    {
      edge = null;
      // Find the edge to the body before moving the value.
      foreach (IEdge brokenEdge  in thisBody.Edges)
      {
        if (TrimmedCurve.AreCoincident(brokenEdge, curve))
        {
          edge = brokenEdge;
          break;
        }
      }

      return edge != null;
    }

    public bool TryGetOverallClippingSheetBody(out ISolidBody sheetBody)
    {
      IPlane plane;
      bool fullClip;
      return TryGetOverallClippingSheetBody(out sheetBody, out plane, out fullClip);
    }


    public bool TryGetOverallClippingSheetBody(out ISolidBody sheetBody, out IPlane sheetBodyPlane, out bool fullClip)
    {
      IDictionary<IEdge, ISurface> sheetEdgeToSurface;
      return TryGetOverallClippingSheetBody(out sheetBody, out sheetBodyPlane, out fullClip, out sheetEdgeToSurface);
    }

    public bool TryGetOverallClippingSheetBody(out ISolidBody sheetBody, out IPlane sheetBodyPlane, out bool fullClip, out IDictionary<IEdge, ISurface> sheetEdgeToSurface)
    {
      // CheckUpdate may clear cachedClippingData, so it runs before the HasValue test.
      CheckUpdate();
      fullClip = false;
      sheetEdgeToSurface = Collections.EmptyDictionary<IEdge, ISurface>.Default;
      if (!cachedClippingData.HasValue)
      {
        cachedClippingData = CalculateOverallClippingData();
        // As a side effect of the first computation, the swept clip volume is intersected with
        // every source sketch curve, and the polylines are stored on each sketch occurrence for
        // clipped rendering.
        if (cachedClippingData.Value.OverallClippingSheetBody != null)
        {
          var sourceDrawables = new List<ISketchCurveContainer>(DetailView.SourceOccurrence.WalkChildren<ISketchCurveContainer>());
          foreach (IDatum datum in DetailView.SourceOccurrence.WalkChildren<IDatum>())
            sourceDrawables.Add((ISketchCurveContainer)datum.GetSketch());
          if (sourceDrawables.Count > 0)
          {
            try
            {
              IPlane plane;
              IViewRegion source;
              GetCommonExtrusionPlaneAndRegion(out plane, out source);
              using(new SetPartition(Partition.MainPartition))
              using (ISolidBody trimSheetCopy = cachedClippingData.Value.OverallClippingSheetBody.Copy())
              using (ISolidBody syncted = ViewRegionHelper.ExtrudeSheetBody(trimSheetCopy, ClippingTrajectory, plane, Matrix.Identity, null, Partition.MainPartition))
              {
                if (syncted != null)
                {
                  foreach (ISketchCurveContainer sketchPlane in sourceDrawables)
                  {
                    ISketchCurveContainerOcc sketchPlaneOcc = sketchPlane as ISketchCurveContainerOcc;
                    if (sketchPlaneOcc == null)
                      continue;
                    // The swept volume is moved from model space into each sketch's master frame,
                    // so that it can be intersected with the master curves directly.
                    Matrix invertedDetailTrans = (DetailView.TransformToModel * sketchPlaneOcc.TransformFromMaster).Inverse;
                    using (ISolidBody transformedSyncedOut = syncted.Copy())
                    {
                      transformedSyncedOut.Transform(invertedDetailTrans);
                      sketchPlaneOcc.ClippedRendering = new Dictionary<ISketchCurve, ICollection<ICollection<OblaLio.Geometry.Point3D[]>>>();
                      try
                      {
                        foreach (ISketchCurve curve in sketchPlaneOcc.SketchCurves)
                        {
                          ISketchCurve master = Occurrence.GetMaster<ISketchCurve>(curve);
                          ICollection<ITrimmedCurve> intersections = ((ISolidBodyInternal)transformedSyncedOut).IntersectCurve(master.TrimmedCurve);
                          List<Point3D[]> rendering = new List<Point3D[]>();
                          foreach (ITrimmedCurve intersection in intersections)
                          {
                            rendering.Add(intersection.GetPolyline(PolylineAccuracy.Coarse));
                          }
                          sketchPlaneOcc.ClippedRendering[master] = new List<ICollection<Point3D[]>> { rendering.ToArray() };
                        }
                      }
                      catch
                      {
                        sketchPlaneOcc.ClippedRendering = null;
                      }
                    }
                  }
                }
              }
            }
            catch
            {
            }
          }
        }
      }
      // A full clip reports success with null outputs. Callers must test fullClip before using the
      // body.
      if (cachedClippingData.Value.FullClip)
      {
        sheetBody = null;
        sheetBodyPlane = null;
        fullClip = true;
        return true;
      }

      sheetBody = cachedClippingData.Value.OverallClippingSheetBody;
      sheetBodyPlane = cachedClippingData.Value.ExtrusionPlane;
      sheetEdgeToSurface = cachedClippingData.Value.SheetEdgeToSurface;
      return sheetBody != null;
    }

    /// <summary>
    /// Gets a cached clipping body against which we can "cut" the boundary 
    /// for our region, as well as the extrusion-normal plane and the trajectory
    /// curve that this clipping volume is based on.
    /// 
    /// This method also returns the cached clipping volume as an output parameter
    /// since it is computed by examining if the state of the plane has changed.
    /// </summary>
    /// <param name="sheetBody">The sheet body.</param>
    /// <param name="sheetBodyPlane">The plane of the sheet body.</param>
    /// <param name="trajectory">Curve along which the clipping body is extruded to form trajectory.</param>
    /// <param name="clipVolume">The body that is generated by extruding the given sheet body.</param>
    /// <param name="fullClip">True if the region is fully clipped.</param>
    /// <returns>True if all bodies have been assigned, otherwise False.</returns>
    public bool TryGetOverallClippingSheetBodyAndVolume(out ISolidBody sheetBody, out IPlane sheetBodyPlane, out ITrimmedCurve trajectory, out ISolidBody clipVolume, out bool fullClip)
    {
      CheckUpdate();

      if (!TryGetOverallClippingSheetBody(out sheetBody, out sheetBodyPlane, out fullClip))
        return TryGetHelper.Failed(out trajectory, out clipVolume, out fullClip);

      trajectory = ClippingTrajectory;
      if (trajectory == null)
        return TryGetHelper.Failed(out trajectory, out clipVolume, out fullClip);

      // The cached volume belongs to the trajectory it was built from. When the trajectory
      // changes, the volume is disposed and built again.
      if (cachedClippingVolume != null && !TrimmedCurve.AreCoincident(trajectory, trajectoryUsedForCachedClippingVolume))
      {
        cachedClippingVolume.Dispose();
        cachedClippingVolume = null;
        trajectoryUsedForCachedClippingVolume = null;
      }

      // A volume deleted elsewhere is forgotten without being disposed again.
      if(cachedClippingVolume != null && cachedClippingVolume.IsDeleted)
      {
        cachedClippingVolume = null;
      }

      if (cachedClippingVolume != null)
      {
        clipVolume = cachedClippingVolume;
        return true;
      }

      // The returned volume stays owned by this cache. Callers must not dispose it; it is released
      // on Update, when the clipping data is cleared, or when the trajectory changes.
      cachedClippingVolume = BodySection.CreateClippingVolume(sheetBody, trajectory, sheetBodyPlane, Matrix.Identity);
      trajectoryUsedForCachedClippingVolume = trajectory;
      clipVolume = cachedClippingVolume;
      return clipVolume != null;
    }

    /// <summary>
    /// The cached trajectory along which the clipping sheets of the parent drawing view are extruded.
    /// </summary>
    private ITrimmedCurve ClippingTrajectory
    {
      get
      {
        CheckUpdate();
        if (lastTrajectory == null)
          lastTrajectory = ViewRegionHelper.GetDrawingViewClippingTrajectory(GetParent<IDrawingView>());
        return lastTrajectory;
      }
    }

    /// <summary>
    /// Reentrancy guard. The refresh callbacks read properties that call CheckUpdate again, and the
    /// nested calls return at once. The previous flag value is restored in finally so that an
    /// exception cannot leave the guard set.
    /// </summary>
    protected override void CheckUpdate()
    {
      bool wasInCheckUpdate = inCheckUpdate;
      try
      {
        if (inCheckUpdate)
          return;
        inCheckUpdate = true;
        base.CheckUpdate();
        cachedGlobalDocState.CheckUpdate(this, UpdatePossiblySelfReferentialData);
      }
      finally
      {
        inCheckUpdate = wasInCheckUpdate;
      }
    }

    public void RecordUpdateState(IUpdateState state)
    {
      base.RecordUpdateState(state);

      IDrawingView sourceView = SourceView;
      if (sourceView != null)
      {
        IViewRegion outerRegion;
        // An unaligned detail region depends on the outer region of its source view, so that
        // region's state is added.
        if (!Definition.AlignedSectionIndex.HasValue && sourceView.TryGetOuterRegion(out outerRegion))
          state.AddState(outerRegion.UpdateState);
      }

      if (RegionAttachmentPoint != null)
      {
        foreach (IEvaluation determinant in ((IHasDeterminants)RegionAttachmentPoint).Determinants(RegionAttachmentPointContext))
          state.AddState(determinant.UpdateState);
      }

      IBrokenViewCut[] brokenCuts = Definition.BrokenViewCuts;
      if (brokenCuts != null && brokenCuts.Length != 0)
      {
        foreach (IBrokenViewCut cut in brokenCuts)
        {
          if (cut == null)
            continue;
          foreach (IEvaluation determinant in cut.Determinants(GetParent<IDrawingView>()))
          {
            // Only live determinants are added.
            if (NominalHelper.IsAlive(determinant))
              state.AddState(determinant.UpdateState);
          }
        }
      }

      IDrawingView parentView = GetParent<IDrawingView>();
      if (parentView != null)
      {
        IOrientationElement orientation = parentView.Orientation;
        if (orientation != null)
          state.AddState(orientation.UpdateState);
      }

      // Each broken out section subject is added, so that editing a section invalidates this
      // region.
      foreach (ICrossSectionInfo info in BrokenOutSectionsList)
        state.AddState(info.Subject.UpdateState);
    }

    #region Composite Segments

    /// <summary>
    /// Implements the algorithm for computing the trimmable clipping regions on a 
    /// composite aligned section.
    /// </summary>
    private CachedClippingData CalculateCompositeCrossSectionClippingData()
    {
      ISolidBody crossSectionSheetBody = null;
      ISolidBody exclusionSheetBody = null;
      IPlane profilePlane = OblaLio.Geometry.Plane.PlaneXY;
      var composite = CrossSection as ICompositeCrossSection;
      if (composite != null)
      {
        ITrimmedCurve clipCurve = ClippingTrajectory;
        if (clipCurve == null)
          return ViewRegion.CachedClippingData.Empty;

        var parent = CrossSectionInfo;
        if (parent == null)
          return CachedClippingData.Empty;

        IPlane outwardViewPlane;
        if (!parent.TryGetOutwardSectionPlane(out outwardViewPlane))
          return CachedClippingData.Empty;

        // The box spans only the trajectory's end points, so a degenerate trajectory gives an
        // empty box and the computation stops.
        Box trajectoryBox = new Box(clipCurve.StartPoint, clipCurve.EndPoint);
        if (trajectoryBox.IsEmpty)
          return CachedClippingData.Empty;

        profilePlane = composite.ProfilePlane;
        ITrimmedCurve[] sheetProfile;
        ITrimmedCurve[] clipProfile;
        bool fullClip;
        if (!composite.GetClosedLoopCurves(true, Definition.AlignedSectionIndex, trajectoryBox, outwardViewPlane, out sheetProfile, out clipProfile, out fullClip))
          return new CachedClippingData(crossSectionSheetBody, exclusionSheetBody, profilePlane, false);

        if (fullClip)
          return new CachedClippingData(null, null, true);

        if (profilePlane == null)
          return CachedClippingData.Empty;

        ISolidBody trimmedSheetBody = null;
        if (sheetProfile != null && sheetProfile.Length != 0)
        {
          using(var tracker = new SetPartition(Partition.MainPartition))
            trimmedSheetBody = ClippingHelper.CreateTrimmedSheet(profilePlane, sheetProfile);
          if (trimmedSheetBody != null)
            crossSectionSheetBody = trimmedSheetBody;
        }
        // The exclusion sheet is made only from a profile that passes the validity check;
        // otherwise only the kept sheet is returned.
        if (clipProfile != null && clipProfile.Length != 0 && ClippingHelper.IsValidClippingProfile(profilePlane, clipProfile))
        {
          trimmedSheetBody = null;
          using (var tracker = new SetPartition(Partition.MainPartition))
            trimmedSheetBody = ClippingHelper.CreateTrimmedSheet(profilePlane, clipProfile);
          if (trimmedSheetBody != null)
            exclusionSheetBody = trimmedSheetBody;
        }
      }

      return new CachedClippingData(crossSectionSheetBody, exclusionSheetBody, profilePlane, false);
    }

    /// <summary>
    /// Per segment algorithm for returning the sheet body, clipping body,
    /// and profile plane resulting from an aligned section within this region.
    /// 
    /// This algorithm is designed to return a clipping volume only for the
    /// largest segment along an aligned section for an on-disc, terminating-on-disc
    /// ,broken-view region.
    /// </summary>
    private bool TryCalculatePerSegmentCompositeCrossSectionClippingData(out BoxUV[] sectionBoxes, out CompositeSegment[] compositeSegments)
    {
      // The outputs start as shared empty arrays, so even a failure never hands back null.
      sectionBoxes = Collections.EmptyArray<BoxUV>.Default;
      compositeSegments = Collections.EmptyArray<CompositeSegment>.Default;

      ITrimmedCurve clipCurve = ClippingTrajectory;
      if (clipCurve == null)
        return false;

      Box trajectoryBox = new Box(clipCurve.StartPoint, clipCurve.EndPoint);
      if (trajectoryBox.IsEmpty)
        return false;

      var composite = CrossSection as ICompositeCrossSection;
      if (composite == null)
        return false;

      IViewCrossSectionInfo parent = CrossSectionInfo;
      if (parent == null)
        return false;

      IPlane profilePlane = composite.ProfilePlane;
      if (profilePlane == null)
        return false;

      IPlane outwardViewPlane;
      if (!parent.TryGetOutwardSectionPlane(out outwardViewPlane))
        return false;

      return CompositeSectionHelper.GetCompositeSectionSegmentsAndBoxes(composite, clipCurve.MidPoint, trajectoryBox, outwardViewPlane, profilePlane, out sectionBoxes, out compositeSegments);
    }
    
    /// <summary>
    /// This method returns the over all clipping bodies for a composite aligned section when
    /// clipping down that section throughout a view's entire source model.  The crossSectionSheetBody are the bodies
    /// that should be preserved in the alignment.  The exclusion bodies are those that 
    /// should be removed from the alignment.
    /// 
    /// This method also returns the extrusion direction and the fullClip answers.
    /// </summary>
    /// <param name="crossSectionSheetBody">Dimension output</param>
    /// <param name="exclusionSheetBody">Dimension output</param>
    /// <param name="extrusionDirection">Dimension output</param>
    /// <param name="fullClip">Dimension output</param>
    /// <returns>True if all output bodies are assigned; otherwise false.</returns>
    public bool TryGetOverallCompositeSectionClippingBody(out ISolidBody crossSectionSheetBody, out ISolidBody exclusionSheetBody, out IPlane extrusionDirection, out bool fullClip)
    {
      CheckUpdate();
      if (!cachedCompositeCrossSectionClippingData.HasValue)
        cachedCompositeCrossSectionClippingData = CalculateCompositeCrossSectionClippingData();
      fullClip = false;

      if (cachedCompositeCrossSectionClippingData.Value.FullClip)
      {
        crossSectionSheetBody = null;
        extrusionDirection = null;
        exclusionSheetBody = null;
        fullClip = true;
        return true;
      }

      crossSectionSheetBody = cachedCompositeCrossSectionClippingData.Value.OverallClippingSheetBody;
      exclusionSheetBody = cachedCompositeCrossSectionClippingData.Value.ExclusionClippingSheetBody;
      extrusionDirection = cachedCompositeCrossSectionClippingData.Value.ExtrusionPlane;
      return crossSectionSheetBody != null;
    }

    /// <summary>
    /// This method returns the clipping volumes and sheets for the largest non-composite
    /// segment in the aligned section, when that aligned section is a composite.
    /// </summary>
    /// <param name="sectionBoxes">Per segment region aligned section's UV space bounding box.</param>
    /// <param name="compositeSegments">Per segment region aligned section's composite segement.</param>
    /// <returns>True if all output bodies are assigned; otherwise false.</returns>
    public bool TryGetCompositeSectionData(out BoxUV[] sectionBoxes, out CompositeSegment[] compositeSegments)
    {
      CheckUpdate();
      // The per-segment data is cached only after a successful computation. A failure leaves both
      // fields empty but non-null, so this test fails and the work is not repeated until the next
      // invalidation clears them.
      if (cachedSectionBoxes == null || cachedCompositeSegments == null)
      {
        if (!TryCalculatePerSegmentCompositeCrossSectionClippingData(out cachedSectionBoxes, out cachedCompositeSegments))
          return TryGetHelper.Failed(out sectionBoxes, out compositeSegments);
      }
      sectionBoxes = cachedSectionBoxes;
      compositeSegments = cachedCompositeSegments;

      if (sectionBoxes.Length < 1 || compositeSegments.Length < 1)
        return false;

      // The boxes and segments pair up by index, so lengths that differ are reported as failure.
      return sectionBoxes.Length == compositeSegments.Length;
    }
    #endregion

    #region Aligned Section Clipping Bodies, and other helper methods.

    /// <summary>
    /// The regions whose broken cuts contribute to the clipping of this region.
    /// </summary>
    private IEnumerable<IViewRegion> WalkBrokenCutsSourceViewRegions
    {
      get
      {
        // An aligned section takes its broken cuts from the outer region of its source view, not
        // from itself.
        if (Definition.AlignedSectionIndex.HasValue)
        {
          IDrawingView sourceView = SourceView;
          IViewRegion outerRegion;
          if (sourceView != null && sourceView.TryGetOuterRegion(out outerRegion))
            yield return outerRegion;
        }
        else
          yield return this;
      }
    }

    /// <summary>
    /// This region followed by the outer regions of every detail source view.
    /// </summary>
    private IEnumerable<IViewRegion> WalkSelfAndDetailSourceRegions
    {
      get
      {
        yield return this;
        IDrawingView sourceView = SourceView;
        if (sourceView != null)
        {
          foreach (IDrawingView view in sourceView.WalkSelfAndDetailSources())
          {
            IViewRegion outerRegion;
            if (view.TryGetOuterRegion(out outerRegion))
              yield return outerRegion;
          }
        }
      }
    }

    /// <summary>
    /// Produces the inverse of the combined alignment transform for this region's aligned index. It
    /// returns true with the identity for regions that are not aligned, and false only when an
    /// aligned region cannot find its transform.
    /// </summary>
    private bool GetAlignedSectionInformation(out Matrix m, out bool isAligned)
    {
      m = Matrix.Identity;
      isAligned = false;
      if (Definition.AlignedSectionIndex.HasValue)
      {
        var composite = CrossSection as ICompositeCrossSection;
        if (composite == null)
          return false;
        IDictionary<int, Matrix> transforms = composite.CombinedAlignmentTransforms;
        if (transforms == null)
          return false;
        if (!transforms.TryGetValue((Definition.AlignedSectionIndex.Value), out m))
          return false;
        m = m.Inverse;
        // The flag is false when the inverse is the identity, so callers skip transforming bodies
        // and surfaces for no effect.
        isAligned = !m.IsIdentity;
      }
      return true;
    }

    /// <summary>
    /// Returns the overall clipping sheet body of this region.
    /// </summary>
    /// <param name="sheetBody">The overall clipping sheet body.</param>
    /// <returns>True if the sheet body has been assigned, otherwise false.</returns>
    public bool TryGetOverallClippingSheetBodyAndVolume(out ISolidBody sheetBody)
    {
      CheckUpdate();
      return TryGetOverallClippingSheetBody(out sheetBody);
    }

    /// <summary>
    /// This will return an IPlane that lies in the model space frame, and a root region
    /// that is the region that ends up generating the extrusion line for extruding clipping
    /// sheets.  The root region data is important because it, and only it, has the correct
    /// ordinal alignment options to communicate correctly to lesser projected aligned sections.
    /// 
    /// If we're generating a clipping region for a lesser detail view, then we'll want to ask its
    /// parent for those clipping volumes, otherwise, we'll ask outselves for ours.
    /// </summary>
    /// <param name="commonExtrusionPlane">The IPlane:IElement that is guaranteed to be unique per detail view region in terms of 
    /// having it's ordinal position for multiple section composites mined correctly.</param>
    /// <param name="region">The region on either which we generate a plane or from which we extract it.</param>
    /// <returns>True if no error occurred, otherwise false.</returns>
    private bool GetCommonExtrusionPlaneAndRegion(out IPlane commonExtrusionPlane, out IViewRegion region)
    {
      // An aligned region extrudes along the plane of its source view's outer region; any other
      // region uses its own plane.
      commonExtrusionPlane = null;
      region = null;
      if (Definition.AlignedSectionIndex.HasValue)
      {
        IDrawingView sourceView = SourceView;
        if (sourceView != null && sourceView.TryGetOuterRegion(out region))
        {
          commonExtrusionPlane = region.BoundaryCurveProjectionPlaneInModelSpace;
          return commonExtrusionPlane != null;
        }
        
        return false;
      }

      region = this;
      commonExtrusionPlane = BoundaryCurveProjectionPlaneInModelSpace;
      return commonExtrusionPlane != null;
    }

    #endregion

    /// <summary>
    /// Blows away every cache we hold that is self referential so we aren't unreachable
    /// by the document's save operation.
    /// </summary>
    private void UpdatePossiblySelfReferentialData()
    {
      curveToPaper3DTransform = null;
      curveToPaperProjection = null;
      cachedBoundaryCurveInModelSpace = null;
      cachedBoundaryCurveProjectionInModelSpace = null;
      cachedBoundaryCurveInPaperSpace = null;
      cachedBoundaryCurveProjectionInPaperSpace = null;
      lastTrajectory = null;
    }

    private ObjectId? GetCurrentSourceFamilyUpdateState()
    {
      IDrawingView parent = GetParent<IDrawingView>();
      if (parent != null)
      {
        IPart sourcePart = parent.Source;
        if (sourcePart != null)
          return sourcePart.Definition.Family.UpdateState;
      }
      return null;
    }

    private ObjectId? GetCurrentAttributeTableUpdateState()
    {
      IDrawingView parent = GetParent<IDrawingView>();
      if(parent == null)
        return null;
      IAttributeTable attributeTable = ((IHasAttributeTable)parent.Parent).AttributeTable;
      if(attributeTable == null)
        return null;
      return attributeTable.Definition.UpdateState;
    }

    /// <summary>
    /// Disposes every cached clipping body before dropping the cache, so that the solid bodies are
    /// not leaked. The caches that only hold references are set to null.
    /// </summary>
    private void ClearDetailAndBrokenClippingSheetData()
    {
      if (cachedCompositeCrossSectionClippingData.HasValue)
      {
        var composite = cachedCompositeCrossSectionClippingData.Value;
        composite.DisposeOverallClippingBody();
      }
      cachedCompositeCrossSectionClippingData = null; // composite clipping body
      cachedIsBrokenDataValid = null; // region broken clipping state
      if (cachedBrokenViewClippingData.HasValue)
      {
        var brokenView = cachedBrokenViewClippingData.Value;
        brokenView.DisposeBodies();
      }
      cachedBrokenViewClippingData = null; // others region broken clipping state
      if (cachedClippingData.HasValue)
      {
        var normalView = cachedClippingData.Value;
        normalView.DisposeOverallClippingBody();
      }
      cachedClippingData = null; // for big stuff
      if (cachedClippingVolume != null)
      {
        cachedClippingVolume.Dispose();
        cachedClippingVolume = null;
      }
      trajectoryUsedForCachedClippingVolume = null;
      if (cachedBrokenOutSectionClippingData != null)
      {
        foreach (KeyValuePair<ICrossSection, CachedClippingData> cachedClipData in cachedBrokenOutSectionClippingData)
          cachedClipData.Value.DisposeOverallClippingBody();
        cachedBrokenOutSectionClippingData.Clear();
        cachedBrokenOutSectionClippingData = null;
      }
      if (cachedBrokenOutExtrudedSectionClippingData != null)
      {
        foreach (KeyValuePair<ICrossSection, CachedClippingData> cachedClipData in cachedBrokenOutExtrudedSectionClippingData)
          cachedClipData.Value.DisposeOverallClippingBody();
        cachedBrokenOutExtrudedSectionClippingData.Clear();
        cachedBrokenOutExtrudedSectionClippingData = null;
      }
      if (regionToRelativeSizeExtrudedDisc != null)
      {
        foreach (KeyValuePair<ICrossSection, ISolidBody> kvp in regionToRelativeSizeExtrudedDisc)
          if(kvp.Value != null)
            kvp.Value.Dispose();
        regionToRelativeSizeExtrudedDisc.Clear();
        regionToRelativeSizeExtrudedDisc = null;
      }
      brokenoutSectionBoundaries = null;
      cachedBrokenViewCutInfo = null;
      cachedSectionBoxes = null;
      cachedCompositeSegments = null; // composite per segment stuff
    }

    private ObjectId lastSourceFamilyUpdateState = ObjectId.Empty;
    /// <summary>
    /// The attribute table state is nullable, so a missing table is stored as null and compared
    /// against that.
    /// </summary>
    private ObjectId? lastAttributeTableUpdateState = ObjectId.Empty;

    /// <summary>
    /// This ought to get called whenever we have been changed or a source part has
    /// been mutated in the evaluation framework.  This method removes any cached state
    /// that would render us unreachable when Save() is called.
    /// </summary>
    /// <param name="eval">Current evaluation that we're updating against.</param>
    private void UpdatePossiblySelfReferentialData(IEvaluation eval)
    {
      UpdatePossiblySelfReferentialData();
      var composite = CrossSection as ICompositeCrossSection;
      // For a region with broken cuts or a composite section, the clipping caches are cleared only
      // when the family or attribute table state has changed, which avoids expensive rebuilds. An
      // unknown source family state skips the rest, including the sketch-based clear below.
      if (Definition.BrokenViewCuts != null || composite != null)
      {
        ObjectId? sourceUpdateState = GetCurrentSourceFamilyUpdateState();
        if (!sourceUpdateState.HasValue)
          return;
        ObjectId? attributeTableUpdateState = GetCurrentAttributeTableUpdateState();
        if (lastSourceFamilyUpdateState.IsEmpty || lastSourceFamilyUpdateState != sourceUpdateState.Value
          || (attributeTableUpdateState.HasValue && (attributeTableUpdateState != lastAttributeTableUpdateState)))
        {
          lastSourceFamilyUpdateState = sourceUpdateState.Value;
          lastAttributeTableUpdateState = attributeTableUpdateState;
        }
        else
          return;
        ClearDetailAndBrokenClippingSheetData();
      }
      // A source with sketches or datums always clears the caches, because the clipped sketch
      // renderings depend on them.
      if (DetailView.SourceOccurrence.GetChildren<ISketchCurveContainer>().Count == 0 && DetailView.SourceOccurrence.GetChildren<IDatumBase>().Count == 0)
        return;
      ClearDetailAndBrokenClippingSheetData();
    }

    public void Update()
    {
      // Resetting the recorded states makes the call that follows clear unconditionally.
      lastSourceFamilyUpdateState = ObjectId.Empty;
      lastAttributeTableUpdateState = null;
      UpdatePossiblySelfReferentialData(this);
      ClearDetailAndBrokenClippingSheetData();
      if (cachedClippingVolume != null)
      {
        cachedClippingVolume.Dispose();
        cachedClippingVolume = null;
      }
      trajectoryUsedForCachedClippingVolume = null;
      base.Update();
      // The trajectory is reset again after the base update, because that update can run
      // CheckUpdate and cache a trajectory from the old state.
      lastTrajectory = null;
    }

    /// <summary>
    /// Creates a new view region under the supplied drawing view.
    /// </summary>
    public static IViewRegion Create(IDrawingView parent)
    {
      Argument.IsNotNull("parent", parent);
      return new ViewRegionDef(parent.Definition).GetEvaluation(parent.Context);
    }

    /// <summary>
    /// Creates a new view region under the supplied drawing view, defined by the supplied cross section.
    /// </summary>
    public static IViewRegion Create(IDrawingView parent, ICrossSection crossSection)
    {
      Argument.IsNotNull("parent", parent);
      IViewRegion region = Create(parent);
      region.CrossSection = crossSection;
      return region;
    }

    #region Implementation

    /// <summary>
    /// Constructor for the view region evaluation.
    /// </summary>
    /// <param name="context"></param>
    /// <param name="def"></param>
    protected internal ViewRegion(IEvalContext context, IViewRegionDef def)
      : base(context, def)
    {
      this.detailViewGraphics = new DetailViewGraphics(this);
      this.brokenViewCutHandlesCache = new BrokenViewCutHandlesCache(this);
      this.brokenOutBoundaryHandlesCache = new BrokenOutBoundaryHandlesCache(this);
    }

    /// <summary>
    /// This is the function called by an evaluation's parent when a child
    /// has indicated that it would like to delete itself.  The parent should
    /// evaluate the request and delegate accordingly, either indicating whether
    /// it has removed the child, or refusing to remove it.
    /// </summary>
    /// <param name="child">The child wanting to delete itself</param>
    /// <returns>True if the parent has handled the removal of the child, otherwise false.</returns>
    public bool HandleChildDeletion(IEvaluation child)
    {
      if (child is IDetailViewGraphics)
      {
        DetailView.BoundaryType = ClippingBoundaryType.None;
        return true;
      }

      if (child is IBrokenOutBoundaryHandle)
      {
        IViewCrossSectionInfo csi = ((IBrokenOutBoundaryHandle)child).XsecInfo;
        if (csi == null || csi.IsDeleted)
          return false;
        
        if (RemoveBrokenOutCrossSection(csi))
          return true;
      }

      return false;
    }
    #endregion

    #region IHasDetailViewEvaluation Members
    /// <summary>Returns the graphics representation of this view region.</summary>
    /// <remarks>Detail view regions are responsible for rendering clipped geometries (source
    /// geometries and a boundary curve) onto a view.  This class is the provider of clipping
    /// bodies and may delegate boundary curve calculation, however it uses a DetailViewGraphics
    /// class in order to provide effects during editing operations.</remarks>
    /// <seealso cref="IDetailViewGraphics"/> 
    public IDetailViewGraphics DetailViewGraphics
    {
      get { return detailViewGraphics; }
    }

    IMoniker<IHasDetailViewEvaluation> IHasDetailViewEvaluation.Moniker
    {
      get { return GetMoniker<IHasDetailViewEvaluation>(Context); }
    }

    IMoniker<IHasDetailViewEvaluation> IHasDetailViewEvaluation.GetTargetMoniker(IEvalContext sourceContext)
    {
      return GetMoniker<IHasDetailViewEvaluation>(sourceContext);
    }

    IMoniker<IHasDetailViewEvaluation> IHasMoniker<IHasDetailViewEvaluation>.Moniker
    {
      get { return GetMoniker<IHasDetailViewEvaluation>(Context); }
    }

    IMoniker<IHasDetailViewEvaluation> IHasMoniker<IHasDetailViewEvaluation>.GetTargetMoniker(IEvalContext sourceContext)
    {
      return GetMoniker<IHasDetailViewEvaluation>(sourceContext);
    }

    #endregion

    #region IViewRegion Members

    /// <summary>
    /// Parent view of this view region
    /// </summary>
    public IDrawingView DetailView
    {
      get { return Parent; }
    }

    /// <summary>
    /// The detail view containing the current region.
    /// </summary>
    public new IDrawingView Parent
    {
      get { return (IDrawingView) base.Parent; }
      set { base.Parent = value; }
    }

    public IMoniker<IViewRegion> GetTargetMoniker(IEvalContext sourceContext)
    {
      return GetMoniker<IViewRegion>(sourceContext);
    }
    /// <summary>
    /// Moniker referencing to this view region
    /// </summary>
    public IMoniker<IViewRegion> Moniker
    {
      get { return GetMoniker<IViewRegion>(Context); }
    }

   
    /// <summary>
    /// Returns the associated definition
    /// </summary>
    public new IViewRegionDef Definition
    {
      get { return (IViewRegionDef) base.Definition; }
    }

    /// <summary>
    /// Query method to see whether or not this region is dependent on the argument
    /// evaluation.
    /// </summary>
    /// <typeparam name="TEvaluation">Any evaluation that you intend on detaching from this region.</typeparam>
    /// <param name="determinant">The evaluation that you intend on detaching from this region.</param>
    /// <returns>True iff the evaluation determines this region.</returns>
    public override bool DeterminedBy<TEvaluation>(TEvaluation determinant)
    {
      bool result = false;
      if (CrossSection is TEvaluation)
      {
        result = CrossSection == determinant;
        if (result)
          return result;
      }
      if (SourceView is TEvaluation)
      {
        result = SourceView == determinant;
        return result;
      }
      return result;
    }

    /// <summary>
    /// Returns the cross section that defines this view region.
    /// </summary>
    public override IEnumerable<TEvaluation> Determinants<TEvaluation>()
    {
      if (CrossSection is TEvaluation && CrossSection != null)
        yield return CrossSection as TEvaluation;
    }

    /// <summary>
    /// If the supplied determinant is a determinant of this evaluation, then this removes the
    /// dependency, allowing the client to call <see cref="Evaluation.Delete"/>.
    /// </summary>
    /// <typeparam name="TEvaluation">Any evalaution type for which the compiler can find a conversion from the
    /// CrossSection and SourceView properties.</typeparam>
    /// <param name="determinant"></param>
    public override void DetachFromDeterminant<TEvaluation>(TEvaluation determinant)
    {
      if (CrossSection is TEvaluation && CrossSection == determinant)
        CrossSection = null;
      IDrawingView view = SourceView;
      if (view is TEvaluation && view == determinant)
        SourceView = null;
    }

    /// <summary>
    /// Queries whether this region's boundary curve or any of its children
    /// state is different from what it was the last time we ran this function
    ///  (meaning min or part geometry has changed).
    /// </summary>
    public IViewRegionModelBoundaryUpdateState OverallBoundaryCurveUpdateState
    {
      get
      {
        ViewRegionModelBoundaryUpdateState lastCachedState = null, result = null;
        // Fast path: when no document has changed and the last state object is still alive, that
        // same object is returned.
        ObjectId lastGlobalUpdateState = Document.UpdateStateOfAllDocuments;

        //We check our document update id against the last ID that we cached when getting the update state
        //and we check it against the result of the last call to this property.  If they're all equal, then we can
        //use the last returned state on this call, and return a cached object
        if (lastBoundaryUpdateStateRef != null)
          lastCachedState = lastBoundaryUpdateStateRef.Target;
        if (lastGlobalDocState == lastGlobalUpdateState && lastCachedState != null)
          return lastCachedState;

        //If we're not sure that the state of our document hasn't changed, then we have to concede that our cached state may or
        //may not be stale.  We compute our current state.  If it's the same as our last state, then comparing it against the
        //last state cached gives result of true, and the second if below will cache this last state, and return it.  Otherwise,
        //we return the new state, and cache it.  If we return null, then we'll never compare for equality, and thus fail.
        ViewRegionModelBoundaryUpdateState currentState = new ViewRegionModelBoundaryUpdateState(this);
        if (currentState == lastCachedState)
          result = lastCachedState;
        else
          result = currentState;

        lastGlobalDocState = lastGlobalUpdateState;
        // A weak reference is kept so that this cache does not keep an old state alive once
        // callers let it go.
        lastBoundaryUpdateStateRef = result == null ? null : new WeakReference<ViewRegionModelBoundaryUpdateState>(result);

        return result;
      }
    }

    /// <summary>
    /// Uses the parent drawing view, or this evaluation when it has no parent view.
    /// </summary>
    private Matrix CreateCurveToPaperTransform(Point3D point)
    {
      return CreateBoundaryCurveToPaperTransform(GetParentOrSelf<IDrawingView>(), point);
    }

    private static Matrix CreateCurveToPaperTransform(IDrawingView view, Point3D point)
    {
      return CreateBoundaryCurveToPaperTransform(view, point);
    }

    /// <summary>
    /// Static method for creating a boundary transformation that takes us from the boundary curve's intrinsic local
    /// coordinate frame (the boundary, which is 2-dimensional and exists in the XY plane: not necessarily local to the outputted 
    /// trimmed curves, but local to the specifying boundary curve's start point being the origin and the boundary specified in the paper
    /// space frame and scale of the supplied drawing view) and places us into the view's paper space coordinate frame: scale then translate.
    /// </summary>
    /// <param name="view">The view local we wish to transform to.</param>
    /// <param name="modelSpacePoint">The point from which we begin the transformation.</param>
    /// <returns>The homogeneous transformation matrix that accomplishes the transformations enumerated above.</returns>
    public static Matrix CreateBoundaryCurveToPaperTransform(IDrawingView view, Point3D modelSpacePoint)
    {
      // Scales by the view scale about the origin, then translates to the attachment point in
      // sheet space. For example, at scale 2 with the point at (10,5,0) in the sheet, curve point
      // (1,0,0) maps to (12,5,0).
      if (view == null)
        return null;
      return
       Matrix.CreateTranslation((view.TransformToSheet * modelSpacePoint)
         - Point3D.Origin) * Matrix.CreateScale(view.Scale);
    }

    /// <summary>
    /// Static method for creating a boundary transformation that takes us from a drawing view's local frame to the boundary curves intrinsic local
    /// frame. (the boundary, which is 2-dimensional and exists in the XY plane,  local to the specifying boundary curve's start point being the origin and 
    /// the boundary specified in the paper space frame and scale of the supplied drawing view)
    /// </summary>
    /// <param name="view">The view local we wish to transform to.</param>
    /// <param name="paperSpacePoint">The point from which we begin the transformation.</param>
    /// <returns>The homogeneous transformation matrix that accomplishes the transformations enumerated above.</returns>
    public static Matrix CreatePaperToBoundaryCurveTransform(IDrawingView view, Point3D paperSpacePoint)
    {
      if(view==null)
        return null;

      // Inverse of the curve-to-paper mapping: translate the given paper point to the origin, then
      // divide by the scale.
      return Matrix.CreateScale(1.0/view.Scale)*(Matrix.CreateTranslation(Point3D.Origin - paperSpacePoint));
    }
    
    /// <summary>
    /// Creates a homogenous transformation that takes the boundary curve's 2D space
    /// and transforms it to the paper space of the parent view itself, including the
    /// paper space offset, the view scale, and the flattening out of any 3d components
    /// along the way.
    /// </summary>
    public Matrix CurveToPaperTransform
    {
      get
      {
        CheckUpdate();
        
        // The point the detail view is attached to
        Point3D? attachingPoint = null;

        // If we don't have a curve to the paper, build it from the state of the detail view...
        if (curveToPaper3DTransform == null && RegionAttachmentPoint != null)
        {
          IPointCurve pc = RegionAttachmentPoint.GetDerivedGeometry(RegionAttachmentPointContext, false);
          if (pc != null)
          {
            attachingPoint = pc.Origin;
            curveToPaper3DTransform = CreateCurveToPaperTransform(pc.Origin);
          }
        }
        // ...If we do have a curve to the paper, then cache the attaching point...
        if (curveToPaper3DTransform != null)
        {
          if (attachingPoint.HasValue)
            Definition.LastEvaluatedPoint = attachingPoint;
        }
        
        // ...otherwise use the cached attaching point to build the curve to paper transform
        else if (Definition.LastEvaluatedPoint.HasValue)
          curveToPaper3DTransform = CreateCurveToPaperTransform(Definition.LastEvaluatedPoint.Value);
        
        return curveToPaper3DTransform;
      }
    }

    /// <summary>
    /// Given the "curveToPaperTransform", create a matrix that projects points from a rendered section region's model space
    /// to paper space.
    /// </summary>
    /// <param name="curveToPaperTransform">Matrix we're inverting</param>
    /// <returns>The projection matrix.</returns>
    /// <remarks>
    /// The curve to paper transform takes points from the 2D boundary into paper space.  To compute the
    /// projection matrix, we transform the origin (which should be our start point) to paper space and
    /// strip off the component of that point along the z direction.  The steps are as follows:
    ///     1)  curveToPaper * Point3D.Origin gives the boundary's origin in paper space.
    ///     2)  Point3D.Origin - curveToPaper * Point3D.Origin gives the paper space component of the 
    ///           origin of the boundary in paper space, offset and scaled accordingly.
    ///     3)  The component of this point along the z axis is stripped off and a translation matrix 
    ///           is made from the remaining components.
    ///     4)  We return Matrix.CreateTranslation(paperSpaceComponent) * curveToPaper, so that 
    ///           anything transformed from curve space to paper space (including our origin) will
    ///           be "offset" along the z axis by the component of our origin along the normal to the
    ///           region's model space.  This gives us a projected 2D coordinate in paper space.
    /// </remarks>
    public static Matrix GetCurveToPaperProjection(Matrix curveToPaperTransform)
    {
      // Only the Z component of the offset is kept. Translating by it brings the curve origin's Z
      // back to zero.
      Vector origin = Point3D.Origin - curveToPaperTransform * Point3D.Origin;
      Vector fromOrigin = origin.GetComponent(Direction.DirZ);
      // This dot product amounts to a translation along Z, then mutliply by the curve to paper
      // matrix.  It takes the stuff in the model plane, and makes it onto the paper plane, but
      // offsets it by the amount by which a plane in paper space represents a slide of the model
      return Matrix.CreateTranslation(fromOrigin)*curveToPaperTransform;
    }

    
    /// <summary>
    /// This translation matrix is used to translate the boundary (with some relative
    /// design change applied to it) into it's placement in the 3d design space.
    /// </summary>
    public Matrix CurveToPaperProjection
    {
      get
      {
        CheckUpdate();
        if (curveToPaperProjection == null)
          curveToPaperProjection = GetCurveToPaperProjection(CurveToPaperTransform);
        return curveToPaperProjection;
      }
    }

    /// <summary>
    /// Creates a homogenous transformation that takes the boundary curve's 2D space
    /// and transforms it to the model space of the parent view itself, including the
    /// an inverted paper space offset, an inverted view scale, and the flattening out of
    /// any 3d components along the way.
    /// </summary>
    public Matrix CurveToModelTransform
    {
      get
      {
        Matrix result = CurveToPaperTransform;
        IDrawingView view = GetParent<IDrawingView>();
        if (view != null)
          return view.TransformToModel * result;
        return result;
      }
    }

    /// <summary>
    /// Returns the projection matrix given the "CurveToModelTransform".  This
    /// calculation is described pretty in depth in the "GetCurveToPaperProjection"
    /// method.
    /// </summary>
    public Matrix CurveToModelProjection
    {
      get
      {
        Matrix result = CurveToPaperProjection;
        IDrawingView view = GetParent<IDrawingView>();
        if (view != null)
          return view.TransformToModel * result;
        return result;
      }
    }

    /// <summary>
    /// Link to the original view, only valid for child detail views.
    /// </summary>
    public IDrawingView SourceView
    {
      get
      {
        IMoniker<IDrawingView> moniker = Definition.SourceViewMoniker;
        if (moniker == null)
        {
          cachedSourceView = null;
          cachedSourceViewMoniker = null;
          return null;
        }
        // The cached view is reused only when the moniker is unchanged and the view still exists;
        // otherwise the moniker is resolved again.
        if (cachedSourceView != null)
          if (cachedSourceViewMoniker == moniker || object.Equals(cachedSourceViewMoniker, moniker))
            if (!cachedSourceView.IsDeleted)
              return cachedSourceView;
        cachedSourceView = moniker.Resolve(Context);
        cachedSourceViewMoniker = moniker;
        return cachedSourceView;
      }
      set
      {
        if (value == null)
          Definition.SourceViewMoniker = null;
        else
          Definition.SourceViewMoniker = value.Moniker;
        cachedSourceViewMoniker = null;
        cachedSourceView = null;
      }
    }

    private ICrossSection LocalCrossSection
    {
      get
      {
        var def = DefinitionCrossSectionInfo;
        if (def == null)
          return null;
        return def.Subject;
      }
    }

    /// <summary>
    /// The section that defines this view region
    /// </summary>
    public ICrossSection CrossSection
    {
      get
      {
        var xsec = GetDefinitionOrSourceCrossSectionInfo();
        if (xsec == null)
          return null;
        return xsec.Subject;
      }
      set
      {
        // A region with a source view passes the section to that view's outer region instead of
        // setting its own.
        IDrawingView sourceView = SourceView;
        if (sourceView != null)
        {
          sourceView.SetOuterRegionCrossSection(value);
          return;
        }
        if(value == null)
        {
          CrossSectionInfo = null;
          return;
        }

        IDrawingView view = GetParent<IDrawingView>();
        if (view == null)
          throw Error.UnexpectedCaseException("cannot get parent drawing view");

        ICrossSection self = this.CrossSection;
        if (self == value)
          return;

        // The existing info is reused and changed in place only when this region is its only user;
        // otherwise a shared or new info is used, so other regions keep their section.
        ICollection<IViewRegion> usages = Collections.EmptyCollection<IViewRegion>.Default;
        if (self != null)
        {
          usages = new Collections.Set<IViewRegion>();
          foreach (var region in view.WalkViewRegions(false))
          {
            if (region.CrossSection == self)
              usages.Add(region);
          }
        }

        IViewCrossSectionInfo def = null;
        if (self != null && usages.Count == 1)
          def = this.CrossSectionInfo;

        if (def == null && !view.CrossSectionInfoTable.TryGetValue(value, out def))
          def = null;

        if (def == null)
        {
          ICrossSectionInfo d = OblaLio.Drawing.CrossSectionInfo.Create(view.Parent.Parent, value);
          def = view.GetViewCrossSectionInfo(d);
        }
        else
          def.Subject = value;

        this.CrossSectionInfo = def;
      }
    }

    /// <summary>
    /// Returns the evaluation context for the IDerivedPointGeometry within the given architecture.
    /// This may not strictly be used if the point associated with this region is absolute in terms of this evaluation
    /// framework.
    /// </summary>
    private IEvalContext RegionAttachmentPointContext
    {
      get
      {
        IDrawingView drawingView = Parent;
        if (drawingView == null)
          return Context;
        IPart sourcePart = drawingView.Source;
        if (sourcePart == null)
          return Context;
        return sourcePart.Context;
      }
    }

    /// <summary>
    /// Returns the (possibly derived) point to which this region is attached.
    /// </summary>
    public IDerivedPointGeometry RegionAttachmentPoint
    {
      get { return Definition.RegionAttachmentPoint; }
      set { Definition.RegionAttachmentPoint = value; }
    }

    /// <summary>
    /// The boundary curve of this region.
    /// </summary>
    public CompositeCurve BoundaryCurve
    {
      get { return Definition.BoundaryCurve; }
      set { Definition.BoundaryCurve = value; }
    }

    /// <summary>
    /// Returns the plane on which the given projected model space projection boundary curve resides.
    /// </summary>
    public IPlane BoundaryCurveProjectionPlaneInModelSpace
    {
      // The view's XY plane carried into model space. Without a parent view the untransformed XY
      // plane is returned.
      get
      {
        IDrawingView drawingView = GetParent<IDrawingView>();
        if (drawingView == null)
          return Plane.PlaneXY;

        return Plane.PlaneXY.CreateTransformedCopy(drawingView.TransformToModel);
      }
    }



    /// <summary>
    /// Returns the model space composite curve of the boundary.
    /// </summary>
    public CompositeCurve BoundaryCurveInModelSpace
    {
      get
      {
        var curve = BoundaryCurve;
        if (curve == null)
          return null;
        // The null test on BoundaryCurve comes before CheckUpdate, so a region without a boundary
        // never triggers a refresh.
        CheckUpdate();
        if (cachedBoundaryCurveInModelSpace == null)
          cachedBoundaryCurveInModelSpace =
            curve.CreateTransformedCopy(CurveToModelTransform);
        return cachedBoundaryCurveInModelSpace;
      }
    }

    /// <summary>
    /// Returns the model space composite curve of the boundary projection.
    /// </summary>
    public CompositeCurve BoundaryCurveProjectionInModelSpace
    {
      get
      {
        var curve = BoundaryCurve;
        if (curve == null)
          return null;
        CheckUpdate();
        if (cachedBoundaryCurveProjectionInModelSpace == null)
          cachedBoundaryCurveProjectionInModelSpace =
            curve.CreateTransformedCopy(CurveToModelProjection);
        return cachedBoundaryCurveProjectionInModelSpace;
      }
    }

    /// <summary>
    /// Returns the paper space composite curve of the boundary.
    /// </summary>
    public CompositeCurve BoundaryCurveInPaperSpace
    {
      get
      {
        var curve = BoundaryCurve;
        if (curve == null)
          return null;
        CheckUpdate();
        if (cachedBoundaryCurveInPaperSpace == null)
          cachedBoundaryCurveInPaperSpace =
            curve.CreateTransformedCopy(CurveToPaperTransform);
        return cachedBoundaryCurveInPaperSpace;
      }
    }

    /// <summary>
    /// Returns the paper space composite curve of the boundary projection.
    /// </summary>
    public CompositeCurve BoundaryCurveProjectionInPaperSpace
    {
      get
      {
        var curve = BoundaryCurve;
        if (curve == null)
          return null;
        CheckUpdate();
        if (cachedBoundaryCurveProjectionInPaperSpace == null)
          cachedBoundaryCurveProjectionInPaperSpace =
            curve.CreateTransformedCopy(CurveToPaperProjection);
        return cachedBoundaryCurveProjectionInPaperSpace;
      }
    }

    /// <summary>
    /// The type of boundary.
    /// </summary>
    /// <see cref="RegionBoundaryType"/>
    public RegionBoundaryType BoundaryType
    {
      get { return Definition.BoundaryType; }
      // The setter always throws; the value can only be set through the definition.
      set { throw Error.NotImplementedException(this); }
    }

    /// <summary>
    /// The type of the interior.
    /// </summary>
    /// <see cref="RegionInteriorType"/>
    /// <remarks>
    /// <para>
    /// The interior type specifies how beziers should be placed along the clipped
    /// edge.
    /// </para>
    /// </remarks>
    public RegionInteriorType InteriorType
    {
      get { return Definition.InteriorType; }
      set { throw Error.NotImplementedException(this); }
    }

    /// <summary>
    /// Walks down the chain of dependencies,
    /// </summary>
    /// <returns>An enumerable containing this and all children depth first.</returns>
    public IEnumerable<IViewRegion> WalkViewRegions()
    {
      yield return this;
      foreach (IViewRegion subRegion in GetChildren<IViewRegion>())
        foreach (IViewRegion region in subRegion.WalkViewRegions())
          yield return region;
    }

    /// <summary>
    /// Builds up a list of view regions for which this view region depends, this
    /// provides both bottums-up and top-down traversal based on the pushIntoExternalDetailViews
    /// flag.
    /// </summary>
    /// <param name="pushIntoExternalDetailViews">If true, then we treat the source view
    /// link as a child of this view and thereby recursively walk it to produce a list of
    /// all view regions that contribute to what we consider to be this view region.</param>
    /// <returns>An enumerable containing this view, child views, and any detail views to which
    /// we depend inward and downwards.</returns>
    public IEnumerable<IViewRegion> WalkViewRegions(bool pushIntoExternalDetailViews)
    {
      yield return this;
      foreach (IViewRegion subRegion in GetChildren<IViewRegion>())
        foreach (IViewRegion region in subRegion.WalkViewRegions(pushIntoExternalDetailViews))
          yield return region;
      if (pushIntoExternalDetailViews)
      {
        IDrawingView source = SourceView;
        if (source != null)
        {
          foreach (IViewRegion region in source.WalkViewRegions(pushIntoExternalDetailViews))
            yield return region;
        }
      }
    }

    /// <summary>
    /// Builds up a list of sections used in all dependent view regions based off of the
    /// pushIntoExternalDetailViews flag.
    /// </summary>
    /// <param name="pushIntoExternalDetailViews">If true, then we treat the source view
    /// link as a child of this view and thereby recursively walk it to produce a list of
    /// all cross sections on which we depend, inward, and downwards.</param>
    /// <returns>An enumerable containing this sections, child view sections, and any detail view
    /// sections to which we depend inward and downwards.</returns>
    public IEnumerable<ICrossSection> WalkSections(bool pushIntoExternalDetailViews)
    {
      ICrossSection xsec = LocalCrossSection;
      if (xsec != null)
        yield return xsec;

      if (pushIntoExternalDetailViews)
      {
        IDrawingView source = SourceView;
        if (source != null)
        {
          foreach (ICrossSection subsection in source.WalkSections(pushIntoExternalDetailViews))
            yield return subsection;
        }
      }

      foreach (IViewRegion region in GetChildren<IViewRegion>())
        foreach (ICrossSection section in region.WalkSections(pushIntoExternalDetailViews))
          yield return section;

      // The broken out subjects are yielded after the subregions and may repeat sections already
      // yielded.
      foreach(ICrossSectionInfo broken in BrokenOutSectionsList)
        yield return broken.Subject;
    }

    /// <summary>
    /// The definition of this evaluation is considered empty if all of its definition
    /// parameters will result in an empty output.
    /// </summary>
    public bool IsEmpty
    {
      get { return Definition.IsEmpty; }
    }

    private ICrossSectionInfo DefinitionCrossSectionInfo
    {
      get
      {
        var moniker = Definition.CrossSectionInfo;
        if (moniker == null)
        {
          cachedDefinitionCrossSectionInfo = null;
          cachedDefinitionCrossSectionInfoMoniker = null;
          return null;
        }
        if (cachedDefinitionCrossSectionInfo != null)
          if (moniker == cachedDefinitionCrossSectionInfoMoniker
            || object.Equals(moniker, cachedDefinitionCrossSectionInfoMoniker))
            if (!cachedDefinitionCrossSectionInfo.IsDeleted)
              return cachedDefinitionCrossSectionInfo;
        cachedDefinitionCrossSectionInfo = moniker.Resolve(Context);
        cachedDefinitionCrossSectionInfoMoniker = moniker;
        return cachedDefinitionCrossSectionInfo;
      }
    }

    private ICrossSectionInfo GetDefinitionOrSourceCrossSectionInfo()
    {
      IDrawingView view = SourceView;
      if (view != null)
      {
        IViewCrossSectionInfo info;
        if (view.TryGetOuterViewCrossSectionInfo(out info))
          return info;
        return null;
      }

      return DefinitionCrossSectionInfo;
    }

    public IViewCrossSectionInfo CrossSectionInfo
    {
      get
      {
        // The info is wrapped per view, through the parent view; it throws if the region has no
        // parent drawing view.
        ICrossSectionInfo info = GetDefinitionOrSourceCrossSectionInfo();
        if (info == null)
          return null;
        return GetParent<IDrawingView>().GetViewCrossSectionInfo(info);
      }
      set
      {
        IDrawingView view = SourceView;
        if (view != null)
        {
          IViewRegion parentRegion;
          if (!view.TryGetOuterRegion(out parentRegion))
          {
            if (value == null)
              return;
            // When the source view has no outer region yet, one is created by setting its section,
            // and that region then receives the info.
            view.SetOuterRegionCrossSection(value.Subject);
            if (!view.TryGetOuterRegion(out parentRegion))
              return;
          }
          parentRegion.CrossSectionInfo = value;
          return;
        }

        ICrossSectionInfo info = value;
        // The definition stores the moniker of the underlying explicit info, never the implicit
        // wrapper.
        while (info is ImplicitCrossSectionInfo)
          info = ((ImplicitCrossSectionInfo)info).Source;
        if (value == null)
        {
          Definition.CrossSectionInfo = null;
          return;
        }

        Definition.CrossSectionInfo = info.Moniker;
      }
    }

    #endregion
  }
}
