/*
 * Wraps one processed design body so it can be handed to a B-Rep creator, and keeps the face,
 * edge, thickness, material, label and imprint data that goes with it. The constructor copies
 * state from the ProcessingDesignBody, registers baffles and external shells in the
 * shared-topology info, and builds the face usage and topology labels. CreateBRepBody later
 * combines these with optional native tessellation and the lazily built imprinted vertices into a
 * StandardBodyInfo. The GetMapped* methods turn design faces and edges, or weld and pinned-point
 * owners, into faces or edges of the processed body, trying the body first and then each baffle in
 * turn. FaceUsageInfo holds the per-face reversed and baffle flags.
 */
namespace SyreNor.TransferComponents
{
  using System;
  using System.Collections.Generic;
  using System.Collections.ObjectModel;
  using System.Drawing;
  using System.Linq;

  using Melmedex.Common.Interop.AnsCoreObjects;
  using Melmedex.Common.Interop.MelmedexBRep;
  using Melmedex.Common.Interop.DSPartMgr;

  using OblaLio;
  using OblaLio.Collections;
  using OblaLio.Api.V18;
  using OblaLio.Api.V18.Modeler;
  using OblaLio.Api.V18.Extensibility;
  using OblaLio.Api.V18.Geometry;

  using SyreNor.Processing;
  using SyreNor.TransferObjects;
  using SyreNor.Utilities;
  using SyreNor.BRep;

  internal class TransferStandardBodyComponent : TransferBodyComponent
  {
    #region Constructors
    public TransferStandardBodyComponent(ITransferComponent parentComponent,
                                         ProcessingDesignBody processingBody,
                                         SimpleLabel label,
                                         SyreNor.Preferences preferences,
                                         bool appliesFlattenAssemblies,
                                         bool isShared = false,
                                         bool isNewST = false)
      : base(parentComponent)
    {
      _processingDesignBody = processingBody;
      _isShared = isShared;
      _isNewST = isNewST;

      // Shared-topology info is only set when the processing body has it; otherwise the property
      // stays null, and GetAllSheetsBelongToSolid then returns an empty set.
      if (_processingDesignBody.ShareTopologyGroupsInfo != null)
      {
        ShareTopologyGroupsInfo = _processingDesignBody.ShareTopologyGroupsInfo;
        foreach (ProcessingDesignBody baffle in _processingDesignBody.Baffles)
        {
          ShareTopologyGroupsInfo.AddBaffle(_processingDesignBody.Body, baffle);
        }

        if (_processingDesignBody.HasExternalShells)
        {
          ShareTopologyGroupsInfo.AddBodyWithExternalShell(_processingDesignBody.Body);
        }
      }

      DesignBody = _processingDesignBody.DesignBody;
      Label = label;
      Name = DesignBody.Master.Name;
      _appliesFlattenAssemblies = appliesFlattenAssemblies;

      Body body = _processingDesignBody.Body;
      FaceUsage = new SimpleFaceUsage(body);

      var labeler = new SimpleLabeler(new List<DesignBody> { DesignBody.Master });
      TopologyToLabel = labeler;
      // When the processed body is a copy, each mapping is inverted so that it goes from the
      // copy's topology to the master's shape, and the labeler can label the copy with the
      // master's labels. ToDictionary throws if two design faces or edges map to the same copy
      // topology.
      if (processingBody.HasBodyCopy)
      {
        Dictionary<Face, Face> newFaceMapping = _processingDesignBody.FaceMappings.ToDictionary(p => p.Value, p => p.Key.Master.Shape);
        Dictionary<Edge, Edge> newEdgeMapping = _processingDesignBody.EdgeMappings.ToDictionary(p => p.Value, p => p.Key.Master.Shape);
        labeler.AddBody(DesignBody.Master, body, newFaceMapping, newEdgeMapping);
      }

      IsClosed = processingBody.IsClosed;
      FacetGenerationInfo = new FacetGenerationInfo(preferences);
      FaceThicknesses = new List<TransferFaceThickness>();
      // Thicknesses and material are read at construction, so preference changes made after this
      // point have no effect on this component.
      if (preferences.IsSupplementalDataSupportedWeightClass)
        ProcessFaceThicknesses();
      if (preferences.MaterialProperties)
        ProcessMaterialAttributes();
      DatumPoints = new List<TransferPinnedPoint>();
      PinnedPoints = new List<TransferPinnedPoint>();
      SpotWelds = new List<TransferSpotWeld>();
      IsDisjointBody = false;
      ScopedFaces = new Collection<DesignFace>();
    }
    #endregion

    #region Public Methods
    public IABrTopoCell CreateBRepBody(BRepCreator brepCreator, SyreNor.Preferences preferences, OblaLio.Api.V18.Geometry.Matrix partTransform)
    {
      Dictionary<Face, FaceTessellation> faceTessellations = new Dictionary<Face, FaceTessellation>();
      // Native tessellation is reused only for as-is facet quality and a non-mirrored part, and
      // for shared bodies only when _isNewST is set; in every other case an empty map is passed
      // and the creator gets no reusable tessellation.
      if (FacetGenerationInfo.FacetQuality == ePlugInFacetQuality.epfqAsIs && !((IDocObject)_processingDesignBody.SCParentPart).TransformToMaster.IsMirror())
      {
        if (!_isShared || _isNewST)
        {
          faceTessellations = GetTessellation(partTransform);
        }
      }

      // Reading ImprintedVertices here builds the imprint cache on first use, so SpotWelds,
      // PinnedPoints and DatumPoints must already be filled in before this call.
      StandardBodyInfo bodyInfo = new StandardBodyInfo(Label, faceTessellations, FaceUsage, TopologyToLabel, ShareTopologyGroupsInfo, FacetGenerationInfo, 
                      ImprintedVertices, partTransform, Volume, SurfaceArea, IsClosed);
      BodyCell = brepCreator.CreateBodyCell(bodyInfo);

      if (BodyCell == null)
      {
        return null;
      }
      return BodyCell;
    }

    public Face GetMappedFace(IDesignFace desFace)
    {
      // The master face is first re-occurred in this component's DesignBody, so a face from any
      // occurrence resolves against the same processed body.
      IDesignFace face = desFace.Master.GetOccurrence(DesignBody);

      Face mappedFace = _processingDesignBody.GetMappedFace(face);
      if (mappedFace != null)
      {
        return mappedFace;
      }
      else
      {
        // baffles
        foreach (ProcessingDesignBody baffle in _processingDesignBody.Baffles)
        {
          IDesignFace bafFace = desFace.Master.GetOccurrence(baffle.DesignBody);

          Face bafmappedFace = baffle.GetMappedFace(bafFace);
          if (bafmappedFace != null)
          {
            return bafmappedFace;
          }
        }
      }

      return null;
    }

    public Face GetMappedFaceForPinnedPoint(TransferPinnedPoint pinnedPoint, Matrix transform)
    {
      IDesignFace face = pinnedPoint.OwnerFace.Master.GetOccurrence(DesignBody);
      Face mappedFace = _processingDesignBody.GetMappedFace(face);
      if (mappedFace != null)
      {
        // The point is moved by the given transform before testing, so the transform must bring it
        // into the same space as the processed body's faces.
        OblaLio.Api.V18.Geometry.Point newLocation = transform * pinnedPoint.Point;
        if (mappedFace.ContainsPoint(newLocation))
        {
          return mappedFace;
        }
        else if (_isShared)
        {
          // no need to create a clone body - iterate other faces on body instead
          foreach (var usageInfo in FaceUsage)
          {
            Face otherFace = usageInfo.Key;
            if (otherFace.ContainsPoint(newLocation))
            {
              return otherFace;
            }
          }
        }
      }

      // baffles
      foreach (ProcessingDesignBody baffle in _processingDesignBody.Baffles)
      {
        IDesignFace bafFace = pinnedPoint.OwnerFace.Master.GetOccurrence(baffle.DesignBody);

        Face bafmappedFace = baffle.GetMappedFace(bafFace);
        if (bafmappedFace != null)
        {
          return bafmappedFace;
        }
      }

      return null;
    }

    /// <summary>
    /// Same lookup as GetMappedFaceForPinnedPoint, but it tests the weld's point.
    /// </summary>
    public Face GetMappedFaceForSpotWeld(TransferSpotWeld spotWeld, Matrix transform)
    {
      IDesignFace face = spotWeld.OwnerFace.Master.GetOccurrence(DesignBody);
      Face mappedFace = _processingDesignBody.GetMappedFace(face);
      if (mappedFace != null)
      {
        OblaLio.Api.V18.Geometry.Point newLocation = transform * spotWeld.WeldPoint.Point;
        if (mappedFace.ContainsPoint(newLocation))
        {
          return mappedFace;
        }
        else if (_isShared)
        {
          // no need to create a clone body - iterate other faces on body instead
          foreach (var usageInfo in FaceUsage)
          {
            Face otherFace = usageInfo.Key;
            if (otherFace.ContainsPoint(newLocation))
            {
              return otherFace;
            }
          }
        }
      }

      // baffles
      foreach (ProcessingDesignBody baffle in _processingDesignBody.Baffles)
      {
        IDesignFace bafFace = spotWeld.OwnerFace.Master.GetOccurrence(baffle.DesignBody);

        Face bafmappedFace = baffle.GetMappedFace(bafFace);
        if (bafmappedFace != null)
        {
          return bafmappedFace;
        }
      }

      return null;
    }

    public Edge GetMappedEdge(IDesignEdge desEdge)
    {
      IDesignEdge edge = desEdge.Master.GetOccurrence(DesignBody);

      Edge mappedEdge = _processingDesignBody.GetMappedEdge(edge);
      if (mappedEdge != null)
      {
        return mappedEdge;
      }
      else
      {
        // Baffles are searched in order after the body itself, as in GetMappedFace.
        foreach (ProcessingDesignBody baffle in _processingDesignBody.Baffles)
        {
          IDesignEdge bafedge = desEdge.Master.GetOccurrence(baffle.DesignBody);

          Edge bafmappedEdge = baffle.GetMappedEdge(bafedge);
          if (bafmappedEdge != null)
          {
            return bafmappedEdge;
          }
        }
      }

      return null;
    }

    public void SetScopedFaces(ICollection<DesignFace> desFaces)
    {
      // Scoping marks the component as a connected surface body and rebuilds FaceUsage from the
      // processed body limited to the mapped scoped faces. Faces that fail to map are added as
      // null entries.
      ScopedFaces = desFaces;
      ConnectedSurfaceBody = true;

      List<Face> mappedFaces = new List<Face>();
      foreach (DesignFace face in desFaces)
      {
        IDesignFace desFace = face.GetOccurrence(_processingDesignBody.DesignBody);
        Face mappedFace = _processingDesignBody.GetMappedFace(desFace);
        mappedFaces.Add(mappedFace);
      }
      FaceUsage = new SimpleFaceUsage(_processingDesignBody.Body, mappedFaces);

      // Despite its name, this list collects the thicknesses whose face is not in the scoped set.
      // They are then removed, so only scoped faces keep their deviating thickness.
      List<TransferFaceThickness> allowedFThicknesses = new List<TransferFaceThickness>();
      foreach (TransferFaceThickness ftInfo in FaceThicknesses)
      {
        if (!desFaces.Contains(ftInfo.DesFace))
        {
          allowedFThicknesses.Add(ftInfo);
        }
      }

      foreach (TransferFaceThickness allowedthickness in allowedFThicknesses)
      {
        FaceThicknesses.Remove(allowedthickness);
      }
    }

    public bool IsOwnerOfDesignBody(IDesignBody designBody)
    {
      // Reference comparison: the body matches either this component's DesignBody or one of its
      // baffles' design bodies.
      if (DesignBody == designBody)
        return true;

      foreach (ProcessingDesignBody baffle in _processingDesignBody.Baffles)
      {
        if (designBody == baffle.DesignBody)
        {
          return true;
        }
      }

      return false;
    }

    public HashSet<Body> GetAllSheetsBelongToSolid()
    {
      // Add connected sheets to the body
      HashSet<Body> solidRelatedSheets = new HashSet<Body>();
      if (ShareTopologyGroupsInfo != null)
      {
        CollectionHelper.AddRange(solidRelatedSheets, ShareTopologyGroupsInfo.GetAllSheetsBelongToSolid(_processingDesignBody.Body));
      }
      return solidRelatedSheets;
    }

    public bool DoesSheetBelongsToSolid(HashSet<Body> solidRelatedSheets)
    {
      // Checks whether this body, seen as a sheet, is in a set built by GetAllSheetsBelongToSolid
      // on a solid's component.
      bool contains = solidRelatedSheets.Contains(_processingDesignBody.Body);
      return contains;
    }

    public void CacheImprintedVertices()
    {
      // The cache is built once; later changes to welds or points are not picked up unless the
      // field is cleared.
      if (_cachedImprintedVertices == null)
      {
        _cachedImprintedVertices = new Dictionary<Face, List<ImprintedVertex>>();
        // Expects the parent to be a TransferPartComponent, because its transform places the weld
        // and point locations.
        Matrix transform = (ParentComponent as TransferPartComponent).Transform;

        // Spot welds are grouped by the face they land on; welds that map to no face are dropped.
        foreach (TransferSpotWeld spotWeld in SpotWelds)
        {
          Face mappedFace = GetMappedFaceForSpotWeld(spotWeld, transform);
          if (mappedFace != null)
          {
            List<ImprintedVertex> imprintedVertices;
            if (!_cachedImprintedVertices.TryGetValue(mappedFace, out imprintedVertices))
            {
              imprintedVertices = new List<ImprintedVertex>();
              _cachedImprintedVertices.Add(mappedFace, imprintedVertices);
            }

            ImprintedVertex newImprintedVertex = new ImprintedVertex(spotWeld, transform);
            AddUniqueLocationImprintedVertex(imprintedVertices, newImprintedVertex);          
          }
        }

        // Pinned points and datum points go through the same lookup and share the per-face lists
        // with the welds. Duplicates are skipped by location, so a pinned point at a weld's
        // location adds nothing.
        List<TransferPinnedPoint> pinnedPoints = new List<TransferPinnedPoint>();
        pinnedPoints.AddRange(PinnedPoints);
        pinnedPoints.AddRange(DatumPoints);
        foreach (TransferPinnedPoint pinnedPoint in pinnedPoints)
        {
          Face mappedFace = GetMappedFaceForPinnedPoint(pinnedPoint, transform);
          if (mappedFace != null)
          {
            List<ImprintedVertex> imprintedVertices;
            if (!_cachedImprintedVertices.TryGetValue(mappedFace, out imprintedVertices))
            {
              imprintedVertices = new List<ImprintedVertex>();
              _cachedImprintedVertices.Add(mappedFace, imprintedVertices);
            }

            ImprintedVertex newImprintedVertex = new ImprintedVertex(pinnedPoint, transform);
            AddUniqueLocationImprintedVertex(imprintedVertices, newImprintedVertex);
          }
        }
      }
    }
    #endregion

    #region Public Properties
    public IDesignBody DesignBody { get; set; }

    public DesignBody DesignBodyMaster
    {
      get
      {
        return DesignBody.Master;
      }
    }

    public SimpleLabel Label { get; set; }

    public bool IsClosed { get; set; }

    public FacetGenerationInfo FacetGenerationInfo { get; private set; }

    public IDictionary<Face, FaceUsageInfo> FaceUsage { get; set; }

    public TransferShareTopologyGroupsInfo ShareTopologyGroupsInfo { get; set; }

    public IDictionary<Topology, TopologyLabel> TopologyToLabel { get; set; }

    /// <summary>
    /// The name is normally the master body's name. It is prefixed with the part name when the part
    /// holds only this child and uses inherited naming.
    /// </summary>
    public override string FullBodyName
    {
      get
      {
        string bodyname = Name;

        TransferPartComponent partComponent = base.ParentComponent as TransferPartComponent;
        if (partComponent.ChildComponents.Count == 1 && partComponent.UseInheritedNaming)
        {
          bodyname = String.Format("{0}\\{1}", partComponent.Name, bodyname);
        }
        // For "flatten assemblies" we need to prepend parent names except when it is a
        // top level part (e.g. a file dragged into the doc gets a MainPart parent)
        if (_appliesFlattenAssemblies)
        {
          IPart part = DesignBody.Parent;
          if (part.Parent != null)
          {
            string prefix = StringHelper.CreateList(CollectionHelper.ConvertAll(((IDocObject)part).PathToMaster, ins => GetComponentName((Component)ins)), "\\");
            bodyname = String.Format("{0}\\{1}", prefix, Name);
          }
        }
        System.Diagnostics.Trace.WriteLine("CreateBody " + bodyname);
        return bodyname;
      }
    }

    /// <summary>
    /// Each read makes sure the cache exists, so the first access costs a walk over all welds and
    /// points.
    /// </summary>
    public Dictionary<Face, List<ImprintedVertex>> ImprintedVertices
    {
      get
      {
        CacheImprintedVertices();
        return _cachedImprintedVertices;
      }
    }

    public IABrTopoCell BodyCell { get; private set; }

    public bool ConnectedSurfaceBody { get; set; }

    public List<TransferFaceThickness> FaceThicknesses { get; set; }

    public double Volume
    {
      get
      {
        return _processingDesignBody.Volume;
      }
    }

    public double SurfaceArea
    {
      get
      {
        // A disjoint body reports only the summed area of its scoped faces; otherwise the
        // processing body's total area is used.
        if (IsDisjointBody)
        {
          return ScopedFaces.Sum(face => face.Area);
        }
        return _processingDesignBody.SurfaceArea;
      }
    }

    public override bool IsBaffleSystem
    {
      get
      {
        return _processingDesignBody.IsBaffleSystem;
      }
    }

    public override uint ProgressMetric
    {
      get
      {
        // Progress is measured in faces of the processed body; assigned values are ignored.
        return (uint)_processingDesignBody.Body.Faces.Count();
      }
      set
      {
        // Do Nothing
      }
    }

    public override IDocObject DocObject
    {
      get
      {
        return DesignBody;
      }
    }

    public override bool IsEnclosure
    {
      get
      {
        return DesignBody.Master.Enclosure != null;
      }
    }

    public override IAnsDoubleColl Color
    {
      get
      {
        AnsDoubleColl colorColl = new AnsDoubleColl();

        // The body's own color is used when it has one, otherwise its layer's color; the R, G and
        // B bytes are added in that order, each 0 to 255.
        Color? color = DesignBody.Master.GetColor(null);
        if (!color.HasValue)
        {
          color = DesignBody.Master.Layer.GetColor(null);
        }

        colorColl.Add(color.Value.R);
        colorColl.Add(color.Value.G);
        colorColl.Add(color.Value.B);

        return colorColl;
      }
    }

    public List<TransferSpotWeld> SpotWelds { get; set; }

    public List<TransferPinnedPoint> DatumPoints { get; set; }

    public List<TransferPinnedPoint> PinnedPoints { get; set; }

    public bool IsDisjointBody { get; set; }

    public ICollection<DesignFace> ScopedFaces { get; private set; }
    #endregion

    #region Private Methods
    private void ProcessFaceThicknesses()
    {
      ICollection<IDesignFace> faces = DesignBody.Faces;
      MidSurfaceAspect aspect = DesignBody.Master.MidSurface;
      Dictionary<double, int> thicknessCount = new Dictionary<double, int>();

      // Without a mid-surface aspect the method returns early, so BodyThickness is not set and
      // FaceThicknesses stays empty.
      if (aspect == null)
        return;

      List<TransferFaceThickness> allThicknesses = new List<TransferFaceThickness>();

      foreach (IDesignFace face in faces)
      {
        double faceThick;
        // The raw thickness goes into the record, and only the copy used for counting is rounded
        // to six decimals, so 2.0000001 and 2.0 count as the same thickness.
        aspect.TryGetFaceThickness(face.Master, out faceThick);
        allThicknesses.Add(new TransferFaceThickness(this, face, faceThick));
        faceThick = Math.Round(faceThick, 6);

        if (!thicknessCount.ContainsKey(faceThick))
        {
          thicknessCount.Add(faceThick, 0);
        }
        thicknessCount[faceThick]++;
      }

      // Find the thickness of the body itself and store the face deviations
      int bodyThicknessCount = 0;
      double mostCommonThickness = 0.0;
      // The comparison is strict, so on a tie the first entry enumerated keeps the lead. With
      // thicknesses 2, 2 and 3 the counts are {2: 2, 3: 1}, giving a body thickness of 2.
      foreach (KeyValuePair<double, int> e in thicknessCount)
      {
        if (e.Value > bodyThicknessCount)
        {
          bodyThicknessCount = e.Value;
          mostCommonThickness = e.Key;
        }
      }

      double tolerance = 0.000001;
      BodyThickness = mostCommonThickness;
      // Only faces that differ from the body thickness by more than the tolerance are kept. In the
      // 2, 2, 3 example, only the 3 face is recorded as a deviation.
      foreach (TransferFaceThickness tf in allThicknesses)
      {
        if (Math.Abs(BodyThickness - tf.Thickness) > tolerance)
        {
          FaceThicknesses.Add(tf);
        }
      }
    }

    private void ProcessMaterialAttributes()
    {
      IDesignBody dBody = DesignBody;
      DesignBody master = dBody.Master;
      // The body's material takes precedence; the part's material is the fallback, and with
      // neither, no TransferMaterial is set.
      DocumentMaterial material = master.Material ?? master.Parent.Material;

      if (material != null)
      {
        TransferMaterial = new TransferMaterial(this, material);
      }
    }

    private void AddUniqueLocationImprintedVertex(List<ImprintedVertex> imprintedVertices, ImprintedVertex newImprintedVertex)
    {
      bool alreadyContains = false;
      // Locations are compared with Point.Equals in a linear scan, so the cost grows with the
      // number of vertices already on the face.
      foreach (ImprintedVertex iv in imprintedVertices)
      {
        if (iv.Point.Equals(newImprintedVertex.Point))
        {
          alreadyContains = true;
          break;
        }
      }

      if (!alreadyContains)
      {
        imprintedVertices.Add(newImprintedVertex);
      }
    }

    private static string GetPartName(Part part)
    {
      // For the main part, use the file name.  Otherwise use the part name.
      if (part == part.Document.MainPart)
      {
        // MainPart.Name refers to the Document and the Document Name attribute
        // "Name" isn't the full path, but it can have the path as a suffix
        // if the file hasn't been saved.  Path is the full path if saved.
        string path = part.Document.Path;
        if (!string.IsNullOrEmpty(path)) return System.IO.Path.GetFileNameWithoutExtension(path);
      }
      return part.Name;
    }

    private static string GetComponentName(Component comp)
    {
      // For instances we use the part name in parenthesis.
      string partName = GetPartName(comp.Template);
      string instName = comp.Name;
      // Gives "Part (Instance)", for example "Bolt (B2)", or just the part name when the instance
      // has no name.
      if (string.IsNullOrEmpty(instName)) return partName;
      return string.Format("{0} ({1})", partName, instName);
    }

    private Dictionary<Face, FaceTessellation> GetTessellation(Matrix partTransform)
    {
      // With no master tessellation an empty map is returned, which is treated the same as having
      // no tessellation.
      IDictionary<Face, FaceTessellation> tessellation = DesignBody.Master.GetTessellation(null);
      if (tessellation == null)
      {
        return new Dictionary<Face, FaceTessellation>();
      }

      Dictionary<Face, FaceTessellation> transformedFaceTess = new Dictionary<Face, FaceTessellation>();

      foreach (KeyValuePair<Face, FaceTessellation> kvp in tessellation)
      {
        // For a new shared-topology body, each face tessellation is copied through the inverse of
        // the occurrence-to-master transform and then the part transform. Otherwise the master's
        // tessellation object is used as it is.
        FaceTessellation trFaceTess = _isNewST ? kvp.Value.CreateTransformedCopy(DesignBody.TransformToMaster.Inverse * partTransform) : kvp.Value;
        // Keys are translated into the modeler's faces; tessellated faces without a mapping are
        // left out.
        if (_processingDesignBody.ModelerFaceMappings.ContainsKey(kvp.Key))
          transformedFaceTess.Add(_processingDesignBody.ModelerFaceMappings[kvp.Key], trFaceTess);
      }
      return transformedFaceTess;
    }
    #endregion

    #region Private Fields
    private ProcessingDesignBody _processingDesignBody;
    private bool _appliesFlattenAssemblies;
    private bool _isShared;
    private bool _isNewST;
    /// <summary>
    /// Null until CacheImprintedVertices runs. Afterwards it maps each processed face to its unique
    /// imprint locations.
    /// </summary>
    private Dictionary<Face, List<ImprintedVertex>> _cachedImprintedVertices;
    #endregion
  }

  /// <summary>
  /// Per-face flags used as the values of FaceUsage: whether the face is reversed and whether it
  /// belongs to a baffle.
  /// </summary>
  class FaceUsageInfo
  {
    public FaceUsageInfo(bool isReversed, bool isBaffle)
    {
      IsReversed = isReversed;
      IsBaffle = isBaffle;
    }

    public bool IsReversed { get; set; }
    public bool IsBaffle { get; set; }
  }
}
