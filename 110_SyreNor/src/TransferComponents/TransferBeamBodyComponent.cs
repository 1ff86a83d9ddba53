using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using SyreNor.BRep;
using SyreNor.Processing;
using SyreNor.Utilities;
using SyreNor.TransferObjects;
using SyreNor;
using Melmedex.Common.Interop;
using Melmedex.Common.Interop.AnsCoreObjects;
using Melmedex.Common.Interop.MelmedexBRep;
using RenbeNo;
using OblaLio.Api.V23;
using OblaLio.Api.V23.Geometry;
using OblaLio.Api.V23.Modeler;
using OblaLio.Collections;
using System.Linq;
using OblaLio.Api.V23.Extensibility;

namespace SyreNor.TransferComponents
{
  /// <summary>
  /// Representation of a Beam body that can be sent during a transfer 
  /// </summary>
  internal class TransferBeamBodyComponent : TransferBodyComponent
  {
    #region Data Members
    /// <summary>
    /// Set once in the constructor from the preferences and checked by IsCrossSectionValid, so a
    /// valid cross section still counts as invalid when this flag is false.
    /// </summary>
    private bool _crossSectionsAreSupportedByWeightClass;
    // cached imprinted vertices based on the current transform
    private Dictionary<Edge, List<ImprintedVertex>> _cachedImprintedVertices;
    // map beams of bodyCell to the edge used in this bodyCell
    private readonly Dictionary<IBeam, List<Edge>> _beamToEdge;
    #endregion

    #region Properties

    /// <summary>
    /// Collection of the beam SC body.
    /// Note that a mesh beam may have more than one beam body on which it was created.
    /// In case of multiselect, this list contains all the connected beam bodies.
    /// </summary>  
    public List<IBeam> BeamBodies { get; set; }

    /// <summary>
    /// The beam edge corresponding to this body cell
    /// </summary>
    public Edge BeamEdge { get; set; }

    /// <summary>
    /// The master beam body for this transfer beam body
    /// </summary>
    public IBeam BeamBodyMaster => BeamBodies.First().Master;

    /// <summary>
    /// The topology label for this transfer beam body's master beam edge
    /// </summary>
    public SimpleLabel Label { get; set; }
    
    /// <summary>
    /// Gets or sets the vertex labels within the body.
    /// </summary>
    /// <value>The vertex labels.</value>
    public IDictionary<Vertex, TopologyLabel> VertexLabels { get; set; }

    /// <summary>
    /// Gets or sets the association of topology to label.
    /// </summary>
    /// <value>The topology to label.</value>
    public IDictionary<Topology, TopologyLabel> TopologyToLabel { get; set; }

    /// <summary>
    /// Gets the parent Part for this body.
    /// </summary>    
    public IPart ParentPart => BeamBodies.First().Master.Parent;
    
    /// <summary>
    /// Gets or sets the share topology info for this body.
    /// </summary>
    /// <value>The share topology info.</value>
    public TransferShareTopologyGroupsInfo ShareTopologyGroupsInfo { get; set; }

    /// <summary>
    /// Gets the body BRep body cell for this body after the BRep data has been created.
    /// </summary>
    /// <returns></returns>
    public IABrTopoCell BodyCell { get; private set; }

    /// <summary>
    /// Gets or sets the BeamSection of the beam body.
    /// </summary>
    public TransferCrossSection CrossSection { get; set; }

    /// <summary>
    /// Gets or sets the Beam Section for beams in the multibody Edge
    /// </summary>
    public IDictionary<Edge, TransferCrossSection> EdgeToCrossSectionCollection { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether this rigid beam.
    /// </summary>
    /// <value><c>true</c> if this is rigid beam; otherwise, <c>false</c>.</value>
    public bool IsRigid { get; set; }

    /// <summary>
    /// Gets the body full name for this body. (ex: Component_Body)
    /// </summary>
    /// <value>The full body name.</value>
    public override string FullBodyName
    {
      get
      {
        // Name precedence: the beam name, then "beam (section)" when both exist, then the section
        // name alone, then "Beams" when nothing is set. Example: beam "B1" with section "I200"
        // gives "B1 (I200)".
        var beamName = string.Empty;
        if (CrossSection != null)
        {
          var beam = CrossSection.Beam;
          if (beam != null && !string.IsNullOrEmpty(beam.Name))
            beamName = beam.Name;
          if (!string.IsNullOrEmpty(CrossSection.SectionName))
            beamName = string.IsNullOrEmpty(beamName)
                         ? CrossSection.SectionName
                         : beamName + " (" + CrossSection.SectionName + ")";
        }

        if (string.IsNullOrEmpty(beamName))
          beamName = "Beams"; 

        // Assumes the parent is a TransferPartComponent; with any other parent this is null and
        // the Name lookups below throw.
        var parentPart = ParentComponent as TransferPartComponent;
        if (BeamBodies.Count > 1)
        {
          // When the connected beams have different masters, the body is renamed "<part>_beams".
          // If every edge's section comes from the same beam name, the name built above is kept.
          if (EdgeToCrossSectionCollection.Count > 0)
          {
            var connectedMasterName = EdgeToCrossSectionCollection.First().Value.Beam.Name;
            if (EdgeToCrossSectionCollection.Any(crossSection => connectedMasterName != crossSection.Value.Beam.Name))
              beamName = string.Format("{0}{1}", parentPart.Name, "_beams");
          }
          else
            beamName = string.Format("{0}{1}", parentPart.Name, "_beams");
        }
        else
        {
          // A lone beam body inside a part is prefixed with the part name, e.g. "Part1\B1 (I200)".
          if (parentPart.ChildComponents.Count == 1)
            beamName = string.Format("{0}\\{1}", parentPart.Name, beamName);
        }
        // This getter writes a trace line every time it is read.
        Trace.WriteLine("CreateBody " + beamName);
        return beamName;
      }
    }

    /// <summary>
    /// Gets or sets the number of edges that are being transferred on this beam
    /// </summary>
    /// <value>The progress metric.</value>
    public override uint ProgressMetric
    {
      // Progress is one unit per transferred edge. The setter is empty so the count always follows
      // EdgeUsage.
      get { return (uint)EdgeUsage.Keys.Count; }
      set { }
    }

    /// <summary>
    /// Gets the SC DocObject Associated to this object.
    /// </summary>
    /// <value>The doc object.</value>
    public override IDocObject DocObject
    {
      get
      {
        return BeamBodies.First();
      }
    }

    /// <summary>
    /// Gets the color of the body which will be the layer color.
    /// </summary>
    public override IAnsDoubleColl Color
    {
      get
      {
        var color = new AnsDoubleColl();
        var beamMaster = BeamBodies.First().Master;
        // A null body colour falls back to the layer colour. If the layer has no colour either,
        // reading Value throws.
        var beamBodyColor = beamMaster.GetColor(null);
        if (beamBodyColor == null)
          beamBodyColor = beamMaster.Layer.GetColor(null);
        color.Add(beamBodyColor.Value.R);
        color.Add(beamBodyColor.Value.G);
        color.Add(beamBodyColor.Value.B);
        return color;
      }
    }

    public bool IsCrossSectionValid
    {
      // A cross section is valid only when it exists, reports itself valid, and the weight class
      // supports supplemental data.
      get { return CrossSection != null && CrossSection.IsValid && _crossSectionsAreSupportedByWeightClass; }
    }

    /// <summary>
    /// Pinned points encountered by beams of this edge group 
    /// </summary>
    public List<TransferPinnedPoint> PinnedPoints { get; set; }


    /// <summary>
    /// Imprinted vertices encountered by beams of this edge group 
    /// </summary>
    public Dictionary<Edge, List<ImprintedVertex>> ImprintedVertices
    {
      get
      {
        // The first read builds the cache and later reads return it unchanged. Pinned points added
        // after that are not picked up.
        CacheImprintedVertices();
        return _cachedImprintedVertices;
      }
    }

    /// <summary>
    /// Gets the type of the beam (Linear, Square Pipe, Circle Pipe, etc)
    /// </summary>
    public BeamType BeamType
    {
      get { return BeamBodies.First().Master.Type; }
    }

    /// <summary>
    /// Maps users adjacency info to topology cell relationship
    /// </summary>
    public readonly IDictionary<Edge, BeamUsage> EdgeUsage;
    #endregion

    #region Constructors
    /// <summary>
    /// Initializes a new instance of the <see cref="TransferBeamBodyComponent"/> class.
    /// </summary>
    /// <param name="parentComponent">The parent component.</param>
    /// <param name="processingBeamBody">The processed beam body group.</param>
    /// <param name="edgeUsage">The connected beam infomartion.</param>
    /// <param name="label">The topology label.</param>
    /// <param name="vertexLabels">The vertex labels for this body.</param>
    /// <param name="preferences">The preferences object.</param>
    /// <param name="idTable">used to track transferred data</param>
    public TransferBeamBodyComponent(ITransferComponent parentComponent,
                                      ProcessingBeamBody processingBeamBody,
                                      IDictionary<Edge, BeamUsage> edgeUsage,
                                      SimpleLabel label,
                                      IDictionary<Vertex, TopologyLabel> vertexLabels,
                                      Preferences preferences,
                                      IdTable idTable)
      : base(parentComponent)
    {
      EdgeUsage = edgeUsage;
      // edgeUsage must not be empty. Its first edge becomes the body's representative edge.
      BeamEdge = CollectionHelper.GetFirstMember(edgeUsage).Key;
      Label = label;
      VertexLabels = vertexLabels;
      ShareTopologyGroupsInfo = processingBeamBody.ShareTopologyGroupsInfo;
      TopologyToLabel = new Dictionary<Topology, TopologyLabel>();
      BeamBodies = new List<IBeam>();

      // Counts how many extra edges each beam has already labelled, so labels run "BE" 0, 1, 2 for
      // the same beam.
      var labelCount = new Dictionary<IBeam, int>();
      EdgeToCrossSectionCollection = new Dictionary<Edge, TransferCrossSection>();
      _beamToEdge = new Dictionary<IBeam, List<Edge>>();
      foreach (var kvp in edgeUsage)
      {
        var edge = kvp.Key;
        var beam = kvp.Value.Beam;
        List<Edge> edgesInBeam;
        if (!_beamToEdge.TryGetValue(beam, out edgesInBeam))
        {
          edgesInBeam = new List<Edge>();
          _beamToEdge.Add(beam, edgesInBeam);
        }
        edgesInBeam.Add(edge);


        if (!TopologyToLabel.ContainsKey(edge))
        {
          // The first edge of a beam gets index 0 and later edges get ++count. The count entry is
          // created below on the beam's first visit, before any increment.
          if (BeamBodies.Contains(beam))
            TopologyToLabel.Add(edge, new SimpleLabel(beam, "BE", ++labelCount[beam]));
          else
            TopologyToLabel.Add(edge, new SimpleLabel(beam, "BE", 0));            
        }
        // Added after the label check on purpose: Contains must be false on a beam's first edge so
        // that edge gets index 0.
        CollectionHelper.AddUnique(BeamBodies, beam);
        if (!labelCount.ContainsKey(beam))
          labelCount.Add(beam, 0);
      }

      PinnedPoints = new List<TransferPinnedPoint>();

      // Add throws if a vertex is already present in TopologyToLabel.
      foreach (var vertexLabel in VertexLabels)
        TopologyToLabel.Add(vertexLabel.Key, vertexLabel.Value);      

      // Cross sections are processed before the weight-class flag is set; the flag only matters
      // when IsCrossSectionValid is read.
      ProcessCrossSections(idTable);

      _crossSectionsAreSupportedByWeightClass = preferences.IsSupplementalDataSupportedWeightClass;

      // Beam Material
      if (preferences.MaterialProperties)
        ProcessMaterialAttributes();

      // Runs last and resets IsRigid from the first beam's master.
      ProcessAxialOffset();
    }

    /// <summary>
    /// This process the axial offset for rigid beams
    /// </summary>
    private void ProcessAxialOffset()
    {
      IsRigid = false;
      var beam = BeamBodies.First().Master;
      if (beam == null)
        return;

      IsRigid = beam.IsRigid;
    }

    /// <summary>
    /// This process the material properties 
    /// associates the TransferMaterial to the TransferBeam
    /// </summary>
    private void ProcessMaterialAttributes()
    {
      var beamBodyMaster = BeamBodies.First().Master;
      if (beamBodyMaster == null)
        return;
      // The beam's own material takes precedence over the parent part's material. When neither
      // exists, no TransferMaterial is set.
      var material = beamBodyMaster.Material ?? beamBodyMaster.Parent.Material;
      if (material != null)
      {
        TransferMaterial = new TransferMaterial(this, material);
      }
    }

    /// <summary>
    /// This process the cross section
    /// associates the TransferCrossection to the TransferBeam
    /// </summary>
    private void ProcessCrossSections(IdTable idTable)
    {
      // Process primary CrossSection
      var beamMaster = BeamBodies.First().Master;
      if (beamMaster != null)
      {
        // The primary section uses the first beam's transform to its master.
        var crossSection = new TransferCrossSection(beamMaster, idTable, BeamBodies.First().TransformToMaster);  // **Required for Transfer of selected object**
        if (crossSection.IsValid)
          CrossSection = crossSection;
      }

      // Process CrossSections of Multibody Connected Beams
      foreach (var kvp in EdgeUsage)
      {
        // crossSections only exist on masters
        var beamMaster2 = kvp.Value.Beam.Master;
        if (beamMaster2 == null)
          continue;

        // One section per edge, keyed by edge. The edges are unique because they are dictionary
        // keys.
        var crossSection = new TransferCrossSection(beamMaster2, idTable, kvp.Value.Beam.TransformToMaster);
        if (crossSection.IsValid)
          EdgeToCrossSectionCollection.Add(kvp.Key, crossSection);
      }
    }

    /// <summary>
    /// Build the imprinted vertices caches
    /// </summary>
    public void CacheImprintedVertices()
    {
      if (_cachedImprintedVertices == null)
      {
        _cachedImprintedVertices = new Dictionary<Edge, List<ImprintedVertex>>();
        // The transform is read once per cache build. A later change to the part transform does
        // not rebuild the cache.
        var transform = (ParentComponent as TransferPartComponent).Transform;
        // assign imprinted vertices to edges
        var pinnedPoints = new List<TransferPinnedPoint>();
        // Iterates a copy of PinnedPoints, so changes to PinnedPoints during the loop don't affect
        // it.
        pinnedPoints.AddRange(PinnedPoints);
        foreach (var pinnedPoint in pinnedPoints)
        {
          var edgeForPinnedPoint = GetMappedEdgeForPinnedPoint(pinnedPoint, transform);
          if (edgeForPinnedPoint != null)
          {
            List<ImprintedVertex> imprintedVertices;
            // get the associated edge
            if (!_cachedImprintedVertices.TryGetValue(edgeForPinnedPoint, out imprintedVertices))
            {
              imprintedVertices = new List<ImprintedVertex>();
              _cachedImprintedVertices.Add(edgeForPinnedPoint, imprintedVertices);
            }
            // Duplicates are dropped by location after the vertex is transformed into the part
            // frame.
            AddUniqueLocationImprintedVertex(imprintedVertices, new ImprintedVertex(pinnedPoint, transform));
          }
        }
      }
    }

    /// <summary>
    /// Gets the mapped edge for the pinned point if it belongs to one of the beams contained in this body.
    /// This is required since we are creating a new body from grouped beam edges
    /// and the geometry is different from the originals. To get the new edge,
    /// we need to iterator through the new body and find the correct edge.
    /// As there should only be one point in this body that corresponds to the origial point,
    /// the edge that contains the transformed point is the proper edge.  If the point is not
    /// in this body, null is returned
    /// </summary>
    /// <param name="pinnedPoint">TransferPinnedPoint of beam</param>
    /// <param name="transform">transform matrix of beamBody</param>
    /// <returns>The mapped edge</returns>
    public Edge GetMappedEdgeForPinnedPoint(TransferPinnedPoint pinnedPoint, Matrix transform)
    {
      var beam = pinnedPoint.OwnerBeam;
      // Pinned points owned by beams outside this body map to no edge.
      if (BeamBodies.Contains(beam))
      {
        // The point is moved into the part frame before the containment tests.
        var transformedPoint = transform * pinnedPoint.Point;
        if (beam.Shape.ContainsPoint(transformedPoint))
        {
          List<Edge> edgeToTest;
          if (_beamToEdge.TryGetValue(beam, out edgeToTest))
          {
            foreach (var edge in edgeToTest) // check all edges with this beam
            {
              // The first edge that contains the point wins; a point on a shared endpoint maps to
              // the earlier edge.
              if (edge.ContainsPoint(transformedPoint))
                return edge;
            }
          }
        }
      }
      return null;
    }

    /// <summary>
    /// Adds a given ImprintedVertex into a list. If the location exists in the list already, it is not added.
    /// </summary>
    /// <param name="imprintedVertices">list to add to</param>
    /// <param name="newImprintedVertex">item to add to list</param>
    private void AddUniqueLocationImprintedVertex(List<ImprintedVertex> imprintedVertices, ImprintedVertex newImprintedVertex)
    {
      bool Add = true;
      foreach (var imprintedVertex in imprintedVertices)
      {
        // Exact Equals on points, with no tolerance.
        if (imprintedVertex.Point.Equals(newImprintedVertex.Point))
        {
          Add = false;
          break;
        }
      }
      if (Add)
        imprintedVertices.Add(newImprintedVertex);
    }

    #endregion

    #region class methods

    /// <summary>
    /// Creates the BRep beam.
    /// </summary>
    /// <param name="brepCreator">The BRep creator.</param>
    /// <param name="preferences"></param>
    public IABrTopoCell CreateBRepBeam(BRepCreator brepCreator, Preferences preferences)
    {
      // Reading ImprintedVertices here builds the imprint cache if it is not built yet. BodyCell
      // is assigned as well as returned.
      return BodyCell = brepCreator.CreateBodyCell(Label, EdgeUsage, TopologyToLabel, ImprintedVertices, ShareTopologyGroupsInfo);
    }

    /// <summary>
    /// Updates the beam body reverse edges.
    /// </summary>
    /// <param name="brepCreator">The BRep creator.</param>
    public void UpdateReverseEdges(BRepCreator brepCreator)
    {
      brepCreator.UpdateReverseEdges(EdgeUsage);
    }

    #endregion
  }

  /// <summary>
  /// Struct to store a beam and its relation to a particular edge
  /// </summary>
  public struct BeamUsage
  {
    public readonly IBeam Beam;
    public readonly bool IsEdgeReversed;
    public readonly bool IsPathReversed;

    public BeamUsage(IBeam beam, bool isEdgeReversed)
    {
      Beam = beam;
      IsEdgeReversed = isEdgeReversed;
      // Path reversal is copied from the master when the struct is built, so later changes to the
      // master are not reflected.
      IsPathReversed = beam.Master.IsReversed;
    }
  }
}
