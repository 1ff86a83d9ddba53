/*
 * Builds a boundary-representation model through a COM B-rep creator from geometry-API bodies,
 * beam and weld wires, and mesh bodies, and finalizes it in Done. Each CreateBodyCell overload
 * makes a volume cell and then walks down the topology: shells, faces, loops and fins, edges,
 * vertices. It creates one cell per entity and links each parent to its children with topology
 * uses grouped in frames. Dictionaries keyed by face, edge, vertex, body label and mesh face cache
 * the cells, so a shared entity is built once and its id can be read back through GetTopoId and
 * GetTopoCell. The beam, weld and standard-body overloads first replace per-body state: the
 * topology-to-label map and the imprinted-vertex maps, plus the transform for standard bodies. The
 * helpers read that state while the same body is being built. Faces and edges get facets from a
 * per-body tessellation cache, and get analytic, NURBS, calculated or no geometry depending on the
 * weight class and the kind of geometry.
 */
namespace SyreNor.BRep
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Linq;
    using System.Text;
    using SyreNor.Progress;
    using SyreNor.TransferComponents;
    using SyreNor.TransferObjects;
    using SyreNor.Utilities;
    using SyreNor;
    using Melmedex.Common.Interop;
    using Melmedex.Common.Interop.MelmedexBRep;
    using Melmedex.Common.Interop.MelmedexBRepTypes;
    using Melmedex.Common.Interop.DSPartMgr;
    using Melmedex.Common.Interop.idldsgelib;
    using OblaLio;
    using OblaLio.Api.V23;
    using OblaLio.Api.V23.Display;
    using OblaLio.Api.V23.Geometry;
    using OblaLio.Api.V23.Modeler;
    using OblaLio.Api.V23.Unsupported.Internal;
    using OblaLio.Collections;
    using IDesignEdge = OblaLio.Api.V23.IDesignEdge;

    internal partial class BRepCreator 
    {
        /// <summary>
        /// Only CadAssociativity and UseCADMassProperties are read. The first decides whether
        /// labels become reference keys on cells. The second decides whether a volume or area value
        /// is passed to CreateVolume for standard bodies.
        /// </summary>
        private Preferences _preferences;
        /// <summary>
        /// The light class folds a standard body's faces into one facetted surface cell. The middle
        /// class still makes per-face and per-edge cells, but with no curve or surface geometry.
        /// Every other class builds geometry by surface and curve kind.
        /// </summary>
        private eAttachWeightClass _weightClass;
        /// <summary>
        /// Used only to advance the component transfer progress task's phase as faces, wire edges
        /// and mesh bodies are added.
        /// </summary>
        private ProgressMonitor _progressMonitor;

        // Map beam selection object to topoId pair
        private readonly Dictionary<string, Dictionary<Edge, IABrTopoCell>> _unsharedBeamEdgeDictionary = new Dictionary<string, Dictionary<Edge, IABrTopoCell>>();

        // Map Beam Master to edgeCellId
        private readonly Dictionary<string, IABrTopoCell> _beamDictionary = new Dictionary<string, IABrTopoCell>();

        // Edges that should be reversed
        private readonly List<Edge> _edgesToReverse = new List<Edge>();

        // Map invalid Edges
        private List<Edge> _invalidSharedEdges = new List<Edge>();

        /// <summary>
        /// Maps each body label to its volume cell. Only the mesh and standard-body overloads fill
        /// it, so beam and weld bodies are never found here and GetTopoId(TopologyLabel) returns 0
        /// for them.
        /// </summary>
        private readonly Dictionary<TopologyLabel, IABrTopoCell> _bodyDictionary = new Dictionary<TopologyLabel, IABrTopoCell>();

        /// <summary>
        /// Set after the first beam sharing warning, so PostBeamSharingWarning posts that message
        /// at most once for the life of this creator, however many edges hit the case.
        /// </summary>
        private bool _beamEdgeCoundNotBeSharedHit;

        /// <summary>
        /// Holds face facets per body id. Callers receive the cached object itself, so facets that
        /// ProcessBaffleAndExternalShellData merges into it for baffles and external sheets stay in
        /// this entry for that body.
        /// </summary>
        private Dictionary<int, TessellationData> _tessellationCache = new Dictionary<int, TessellationData>();
        /// <summary>
        /// Taken from the concrete creator in the constructor. It creates volumes, faces, edges,
        /// vertices, frames and uses by numeric id, while cells and frames are read back by id
        /// through the concrete creator.
        /// </summary>
        private readonly IAnsBRepCreatorCOM _newBrepCreator;
        /// <summary>
        /// Holds face-loop edges and shareable beam edges. Unshared beam edges live in the per-body
        /// dictionary instead, so looking one up here finds nothing.
        /// </summary>
        private readonly Dictionary<Edge, IABrTopoCell> _edgeDictionary = new Dictionary<Edge, IABrTopoCell>();
        
        /// <summary>
        /// Not one-to-one: with share topology, every vertex reached through shared edge or vertex
        /// groups points at the same cell, so several keys can hold one cell.
        /// </summary>
        private readonly Dictionary<Vertex, IABrTopoCell> _vertexDictionary = new Dictionary<Vertex, IABrTopoCell>();
        
        /// <summary>
        /// Replaced by the beam, weld and standard-body overloads and read while that body's cells
        /// are built, to find labels for reference keys. Baffle labels are merged into it, which
        /// also changes the caller's dictionary, because the reference is kept, not copied.
        /// </summary>
        private IDictionary<Topology, TopologyLabel> _topologyToLabel;
        /// <summary>
        /// A face gets one cell; a later use of the same face, such as a shared face reached from a
        /// second body, reuses it and only adds another use.
        /// </summary>
        private readonly Dictionary<Face, IABrTopoCell> _faceDictionary = new Dictionary<Face, IABrTopoCell>();
        
        /// <summary>
        /// Keyed by the first mesh face of a mesh body, so one entry stands for the whole mesh
        /// body's single face cell.
        /// </summary>
        private readonly Dictionary<MeshFace, IABrTopoCell> _faceMeshDictionary = new Dictionary<MeshFace, IABrTopoCell>();
        
        /// <summary>
        /// Owns the model being built; reference keys are written through it and Done finalizes and
        /// returns it.
        /// </summary>
        private readonly IABrBRepCreator _brepCreator = new MelmedexBRep();
        private PmPlugin _plugin;
        private BRepCreatorHelper _brepCreatorHelper;
        /// <summary>
        /// Transform of the current standard body; GetVertexLabel applies it to design edge end
        /// points before comparing them with vertex positions.
        /// </summary>
        private Matrix _transform;
        /// <summary>
        /// These three maps sort the current body's imprinted vertices by what they sit on: a face
        /// interior, an edge interior, or an existing vertex. PopulateImprintedVertexMaps rebuilds
        /// them for each beam or standard body before any of its cells are made.
        /// </summary>
        private IDictionary<Face, List<ImprintedVertex>> _faceToImprintedVertices = new Dictionary<Face, List<ImprintedVertex>>(); 
        private IDictionary<Edge, List<ImprintedVertex>> _edgeToImprintedVertices = new Dictionary<Edge, List<ImprintedVertex>>();
        private IDictionary<Vertex, List<ImprintedVertex>> _vertexToImprintedVertices = new Dictionary<Vertex, List<ImprintedVertex>>();
        /// <summary>
        /// Collects, across all bodies, the imprinted vertices that received a new vertex cell
        /// through CreateEdgeCell or CreateFaceCell; GetTopoIdForImprintedVertex searches it.
        /// </summary>
        private ICollection<ImprintedVertex> _imprintedVertices = new List<ImprintedVertex>();
        /// <summary>
        /// True only for a shared part component. Together with its invalid edge list, it decides
        /// whether a beam edge may be shared between bodies.
        /// </summary>
        private bool _isSharedTopologyEnabled;

        /// <summary>
        /// Copies settings out of the transfer manager and part component. The invalid shared edge
        /// list is fetched only for a shared part component and otherwise stays the empty list from
        /// field initialization.
        /// </summary>
        public BRepCreator(TransferManager transferManager, TransferPartComponent partComponent)
        {
            _preferences = transferManager.Preferences;
            _weightClass = partComponent.WeightClass;
            _progressMonitor = transferManager.ProgressMonitor;
            _plugin = transferManager.PlugIn;
            var sharedPartComponent = partComponent as TransferSharedPartComponent;
            _isSharedTopologyEnabled = sharedPartComponent != null;
            if (sharedPartComponent != null)
            {
                _invalidSharedEdges = sharedPartComponent.GetInvalidSharedEdges();
            }

            // The cast relies on the field being created as the concrete type; that type exposes
            // the lower-level creator used for every later create call.
            _newBrepCreator = ((MelmedexBRep)_brepCreator).BrepCreator;
            _brepCreatorHelper = new BRepCreatorHelper();
        }

        // Exposed for Beams for large models
        // It returns the correct beam edge Id
        public uint GetBeamEdgeTopoId(BeamEdgeSelection edgeSelection)
        {
            // Unshared beam edges are filed under the body label string, so this body's own cell
            // is tried first. Otherwise the shared edge dictionary is asked, which gives 0 when
            // the edge never got a cell.
            if (_unsharedBeamEdgeDictionary.TryGetValue(edgeSelection.BeamBodyComponent.Label.ToString(), out var edgeCellDictionary) &&
                edgeCellDictionary.TryGetValue(edgeSelection.Edge, out var edgeCell))
            {
                return edgeCell.Id;
            }
            return GetTopoId(edgeSelection.Edge);
        }

        // Exposed for IB PR818181
        public uint GetInstancedBeamEdgeTopoId(string masterMoniker, Edge edgeOcc)
        {
            // A shareable edge is matched by exact equality of both start and end points against
            // every cached edge, and the first hit wins. The same edge stored with its ends the
            // other way round does not match.
            if (ShouldBeamEdgeBeShared(edgeOcc))
            {
                foreach (var pair in _edgeDictionary)
                {
                    var edge = pair.Key;
                    if (edge.StartPoint == edgeOcc.StartPoint && edge.EndPoint == edgeOcc.EndPoint)
                    {
                        return pair.Value.Id;
                    }
                }
            }
            else
            {
                // For an unshared edge the match is a substring test on the beam master key, and
                // the first key in dictionary enumeration order that contains the moniker wins.
                foreach (var pair in _beamDictionary)
                {
                    if (pair.Key.Contains(masterMoniker))
                    {
                        return pair.Value.Id;
                    }
                }
            }

            // 0 stands for "no cell", as in every other id lookup here.
            return 0;
        }

        public IABrTopoCell CreateBodyCell(TopologyLabel bodyLabel,
            IDictionary<Edge, BeamUsage> edgeUsages, IDictionary<Topology, TopologyLabel> topologyToLabel,
            Dictionary<Edge, List<ImprintedVertex>> imprintedVertices,
            TransferShareTopologyGroupsInfo shareTopologyGroupsInfo)
        {
            // Per-body state is replaced first because CreateBeamEdgeCell reads the label map and
            // the edge imprinted-vertex map for each edge of this body.
            _topologyToLabel = topologyToLabel;
            _faceToImprintedVertices.Clear();
            _edgeToImprintedVertices.Clear();
            _vertexToImprintedVertices.Clear();
            // Beam imprinted points that match an end vertex go to the vertex map, points the edge
            // contains go to the edge map, and any other point is dropped.
            PopulateImprintedVertexMaps(imprintedVertices);
            // A wire volume gets -1 for its mass value, the same value the standard-body overload
            // passes when CAD mass properties are off.
            uint volumeId = _newBrepCreator.CreateVolume(eABrTopoType.kABrTopoTypeWire, -1);
            IABrTopoCell bodyTopoCell = ((MelmedexBRep)_brepCreator).get_Cell(volumeId);

            if (_preferences.CadAssociativity)
            {
                SetRefKey(bodyTopoCell, bodyLabel);
            }

            foreach (Edge edge in edgeUsages.Keys)
            {
                Edge edgeOccurrence = edge;
                // With share topology groups, the edge is swapped for its group's shared
                // occurrence, so beams meeting on one edge resolve to one cell; scaffolding
                // attributes turn the swap off.
                if (!IncubatorOptions.ScaffoldingAttributes && shareTopologyGroupsInfo != null && shareTopologyGroupsInfo.ContainsShareTopology())
                {
                    edgeOccurrence = shareTopologyGroupsInfo.GetSharedEdge(edge);
                }

                // The beam master's label string is the key AddBeamEdgeToTracker uses in the beam
                // dictionary, which GetInstancedBeamEdgeTopoId later searches.
                SimpleLabel masterEdgeLabel = new SimpleLabel(edgeUsages[edge].Beam.Master);
                IABrTopoCell edgeCell = CreateBeamEdgeCell(bodyLabel, masterEdgeLabel, edgeOccurrence, shareTopologyGroupsInfo);
                // Each edge gets one wire use on the body with frame 0 and orientation 0, and the
                // loop advances progress once per edge.
                _newBrepCreator.CreateTopoUse(bodyTopoCell.Id, edgeCell.Id, 0, 0, eABrUseClass.kABrUseClassWire);
                ProgressTaskHelper.GetComponentTransferProgressTask(_progressMonitor).UpdatePhase();
            }

            return bodyTopoCell;
        }

        public IABrTopoCell CreateBodyCell(TopologyLabel bodyLabel, IDictionary<Edge, WeldUsage> edgeUsages,
            IDictionary<Topology, TopologyLabel> topologyToLabel)
        {
            // Unlike the beam overload, the imprinted maps are only cleared, so weld edges get no
            // imprinted vertex cells, and no shared edge substitution is done.
            _topologyToLabel = topologyToLabel;
            _faceToImprintedVertices.Clear();
            _edgeToImprintedVertices.Clear();
            _vertexToImprintedVertices.Clear();

            uint volumeId = _newBrepCreator.CreateVolume(eABrTopoType.kABrTopoTypeWire, -1);
            IABrTopoCell bodyTopoCell = ((MelmedexBRep)_brepCreator).get_Cell(volumeId);

            if (_preferences.CadAssociativity)
            {
                SetRefKey(bodyTopoCell, bodyLabel);
            }

            foreach (Edge edge in edgeUsages.Keys)
            {
                Edge edgeOccurrence = edge;
                SimpleLabel masterEdgeLabel = new SimpleLabel(edgeUsages[edge].Weld.Master);
                // Null groups mean the vertex cells made for this edge are not spread to shared
                // vertex occurrences.
                IABrTopoCell edgeCell = CreateBeamEdgeCell(bodyLabel, masterEdgeLabel, edgeOccurrence, null);
                _newBrepCreator.CreateTopoUse(bodyTopoCell.Id, edgeCell.Id, 0, 0, eABrUseClass.kABrUseClassWire);
                ProgressTaskHelper.GetComponentTransferProgressTask(_progressMonitor).UpdatePhase();
            }

            return bodyTopoCell;
        }

        /// <summary>
        /// Creates or reuses one wire edge cell and registers it by the sharing rule before its
        /// vertices are made. Interior imprinted points become extra vertex cells with inner uses,
        /// and the edge label becomes its reference key.
        /// </summary>
        private IABrTopoCell CreateBeamEdgeCell(TopologyLabel bodyLabel, TopologyLabel masterEdgeLabel, Edge edge, 
            TransferShareTopologyGroupsInfo shareTopologyGroupsInfo)
        {
            // Null means a new cell must be made, either because none exists yet or because an
            // existing one may not be shared with this body.
            IABrTopoCell edgeCell = GetExistingBeamEdge(bodyLabel, edge);
            if (edgeCell != null)
            {
                return edgeCell;
            }

            // No tessellation is passed, so wire edges get no facets here.
            edgeCell = ProcessEdge(edge, null);
            if (edgeCell is IABrEdge curveEdge)
            {
                var tol = edge.Precision;
                // A zero precision leaves the cell's own tolerance untouched; only a positive
                // precision is copied.
                if (tol > 0)
                {
                    curveEdge.Tolerance = tol;
                }

            }

            // Tracking happens before vertex processing, so the cell is already filed under the
            // right dictionary for this body.
            AddBeamEdgeToTracker(bodyLabel, masterEdgeLabel, edge, edgeCell);
            ProcessVertices(edge, edgeCell, shareTopologyGroupsInfo);
            if (_edgeToImprintedVertices.TryGetValue(edge, out var imprintedVertices))
            {
                foreach (var imprintedVertex in imprintedVertices)
                {
                    // Each interior point gets a fresh vertex cell; its id is written back to the
                    // imprinted vertex, and its label becomes a reference key whether or not
                    // CadAssociativity is on.
                    var vertexCell = CreateVertexOnEdge(edgeCell, imprintedVertex.Point);
                    imprintedVertex.VertexId = vertexCell.Id;
                    SetRefKey(_brepCreator, vertexCell, imprintedVertex.Label);
                }
            }

            // An edge without a mapped label gets no key; faces, by contrast, fall back to a label
            // built from the face.
            if (_preferences.CadAssociativity && _topologyToLabel.TryGetValue(edge, out var edgeLabel))
            {
                SetRefKey(edgeCell, edgeLabel);
            }

            return edgeCell;
        }
        
        /// <summary>
        /// Adds every edge whose usage is marked reversed, at most once each. Orientation is read
        /// when an edge's cells are built, and cached cells are then reused, so an edge must be
        /// added before its body is built for the flag to matter.
        /// </summary>
        public void UpdateReverseEdges(IDictionary<Edge, BeamUsage> edgeUsages)
        {
            foreach (var pair in edgeUsages)
            {
                if (pair.Value.IsEdgeReversed)
                {
                    var edge = pair.Key;
                    if (!_edgesToReverse.Contains(edge))
                    {
                        _edgesToReverse.Add(edge);
                    }
                }
            }
        }

        /// <summary>
        /// Reverse flags accumulate across UpdateReverseEdges calls until this clears them.
        /// </summary>
        public void ClearReverseEdges()
        {
            _edgesToReverse.Clear();
        }


        /// <summary>
        /// Edge variant: there is no face to fall back on, so a point that neither matches an end
        /// vertex nor lies on the edge is left out of all three maps.
        /// </summary>
        private void PopulateImprintedVertexMaps(IDictionary<Edge, List<ImprintedVertex>> imprintedVertices)
        {
            _faceToImprintedVertices.Clear();
            _edgeToImprintedVertices.Clear();
            _vertexToImprintedVertices.Clear();
            foreach (var pair in imprintedVertices)
            {
                foreach (var imprintedVertex in pair.Value)
                {
                    // Example: an imprinted point equal to the start of a zero-precision start
                    // vertex goes under that vertex, and the vertex's cell id is later written
                    // back to it by ProcessVertices.
                    if (TryGetVertex(pair.Key, imprintedVertex.MasterPoint, out var vertex))
                    {
                        if (!_vertexToImprintedVertices.TryGetValue(vertex, out var relatedImprintedVertices))
                        {
                            relatedImprintedVertices = new List<ImprintedVertex>();
                            _vertexToImprintedVertices.Add(vertex, relatedImprintedVertices);
                        }

                        relatedImprintedVertices.Add(imprintedVertex);
                    }
                    else if (pair.Key.ContainsPoint(imprintedVertex.MasterPoint))
                    {
                        if (!_edgeToImprintedVertices.TryGetValue(pair.Key, out var relatedImprintedVertices))
                        {
                            relatedImprintedVertices = new List<ImprintedVertex>();
                            _edgeToImprintedVertices.Add(pair.Key, relatedImprintedVertices);
                        }

                        relatedImprintedVertices.Add(imprintedVertex);
                    }
                }
            }
        }

        /// <summary>
        /// Returns the matching end vertex object itself, so imprinted points are keyed by vertex
        /// and not by position.
        /// </summary>
        private static bool TryGetVertex(Edge edge, Point point, out Vertex vertex)
        {
            // Example: start vertex at (0,0,0) with precision 0, end vertex at (1,0,0) with
            // precision 0.01, and point (1,0,0.005). The exact start test fails. The start
            // tolerance test sees about 1.0. The end tolerance test sees 0.005 ≤ 0.01 +
            // LinearResolution, so the end vertex is returned.
            if (edge.StartVertex.Precision == 0)
            {
                if (edge.StartVertex.Position == point)
                {
                    vertex = edge.StartVertex;
                    return true;
                }
            }
            else if (edge.EndVertex.Precision == 0)

            {
                if (edge.EndVertex.Position == point)
                {
                    vertex = edge.EndVertex;
                    return true;
                }
            }

            // A vertex with tolerance matches a point within its precision, plus LinearResolution.
            // It runs even after an exact-match branch has failed.
            if ((edge.StartVertex.Position - point).Magnitude <= edge.StartVertex.Precision + Accuracy.LinearResolution)
            {
                vertex = edge.StartVertex;
                return true;
            }

            if ((edge.EndVertex.Position - point).Magnitude <= edge.EndVertex.Precision + Accuracy.LinearResolution)
            {
                vertex = edge.EndVertex;
                return true;
            }

            return TryGetHelper.Failed(out vertex);
        }


        /// <summary>
        /// Returns a cached cell only when the edge may be shared. An edge that already has a cell
        /// but may not be shared posts the one-time warning and returns null, so the caller builds
        /// a separate cell for this body.
        /// </summary>
        private IABrTopoCell GetExistingBeamEdge(TopologyLabel bodyLabel, Edge edge)
        {
            bool shareBeamEdge = ShouldBeamEdgeBeShared(edge);
            if (_edgeDictionary.TryGetValue(edge, out IABrTopoCell existingEdgeCell))
            {
                if (shareBeamEdge)
                {
                    return existingEdgeCell;
                }

                // Reached when the edge already has a cell in the edge dictionary, from a face or
                // from another body, but sharing is off for it.
                PostBeamSharingWarning();
            }
            else if (IsUnsharedBeamEdge(edge))
            {
                // An edge already filed as unshared under any body also counts as one that could
                // not be shared.
                PostBeamSharingWarning();
            }

            return null;
        }

        /// <summary>
        /// Shareable edges go into the common edge dictionary. Other edges go into a dictionary per
        /// body label string, so two bodies on the same unshared edge each keep their own cell.
        /// </summary>
        private void AddBeamEdgeToTracker(TopologyLabel bodyLabel, TopologyLabel masterEdgeLabel, Edge edge,
            IABrTopoCell edgeCell)
        {
            if (ShouldBeamEdgeBeShared(edge))
            {
                _edgeDictionary[edge] = edgeCell;
            }
            else
            {
                // The per-body dictionary is created on the first unshared edge of that body
                // label.
                if (!_unsharedBeamEdgeDictionary.TryGetValue(bodyLabel.ToString(),
                    out Dictionary<Edge, IABrTopoCell> edgeCellDictionary))
                {
                    edgeCellDictionary = new Dictionary<Edge, IABrTopoCell>();
                    _unsharedBeamEdgeDictionary.Add(bodyLabel.ToString(), edgeCellDictionary);
                }

                edgeCellDictionary[edge] = edgeCell;
                // Only the first cell per beam master label is kept; later edges of the same
                // master do not replace it.
                if (!_beamDictionary.ContainsKey(masterEdgeLabel.ToString()))
                {
                    _beamDictionary.Add(masterEdgeLabel.ToString(), edgeCell);
                }
            }
        }

        /// <summary>
        /// Both conditions are needed: a shared part component, and the edge absent from its
        /// invalid list. List.Contains makes the test linear in that list's length.
        /// </summary>
        private bool ShouldBeamEdgeBeShared(Edge edge)
        {
            return _isSharedTopologyEnabled && !_invalidSharedEdges.Contains(edge);
        }

        /// <summary>
        /// Scans every per-body dictionary, so the cost grows with the number of beam bodies
        /// already built.
        /// </summary>
        private bool IsUnsharedBeamEdge(Edge edge)
        {
            foreach (Dictionary<Edge, IABrTopoCell> pair in _unsharedBeamEdgeDictionary.Values)
            {
                if (pair.ContainsKey(edge))
                {
                    return true;
                }
            }

            return false;
        }

        private void PostBeamSharingWarning()
        {
            if (!_beamEdgeCoundNotBeSharedHit)
            {
                _plugin.PostWarningMessage(Properties.Resources.BeamEdgeCouldNotBeShared);
                _beamEdgeCoundNotBeSharedHit = true;
            }
        }

        // Exposed for IB PR #4202 
        // It returns the correct Topo ID
        public uint GetTopoId(TopologyLabel bodyLabel)
        {
            // Only bodies from the mesh and standard-body overloads are registered, so beam and
            // weld body labels give 0.
            if (_bodyDictionary.TryGetValue(bodyLabel, out IABrTopoCell bodyCell))
            {
                return bodyCell.Id;
            }

            return 0;
        }

        /// <summary>
        /// Makes one solid or sheet volume for the master mesh body. Each listed mesh body becomes
        /// one facetted face with no geometry, and every face is used with orientation 1 inside a
        /// single open frame.
        /// </summary>
        public IABrTopoCell CreateBodyCell(MeshBodyInfo masterMeshBodyInfo, IEnumerable<MeshBodyInfo> nsMeshedBodyInfo)
        {
            eABrTopoType cellType = masterMeshBodyInfo.IsClosed ? eABrTopoType.kABrTopoTypeSolid : eABrTopoType.kABrTopoTypeSheet;

            uint volumeId = _newBrepCreator.CreateVolume(cellType, -1);
            IABrTopoCell bodyTopoCell = ((MelmedexBRep)_brepCreator).get_Cell(volumeId);
            // Registered under the mesh label so GetTopoId(TopologyLabel) can find this volume.
            _bodyDictionary.AddAssertNotFound(masterMeshBodyInfo.MeshLabel, bodyTopoCell);

            if (_preferences.CadAssociativity)
            {
                SetRefKey(bodyTopoCell, masterMeshBodyInfo.MeshLabel);
            }

            // A single open frame holds every face use of the mesh body.
            uint frameId = _newBrepCreator.CreateTopoFrame(bodyTopoCell.Id, eABrFrameClass.kABrFrameClassOpen);
            IABrTopoFrame frame = ((MelmedexBRep)_brepCreator).get_TopoFrame(frameId);

            foreach (MeshBodyInfo meshBodyInfo in nsMeshedBodyInfo)
            {
                // Face cells are cached by the first mesh face, so a mesh body seen again reuses
                // its cell and only gains another use.
                IABrTopoCell faceCell = CreateFaceCell(meshBodyInfo);
                int faceOrientation = 1;
                _newBrepCreator.CreateTopoUse(bodyTopoCell.Id, faceCell.Id, frame.Id, faceOrientation, eABrUseClass.kABrUseClassReal);
            }

            // One progress update per mesh body, not one per face as for standard bodies.
            ProgressTaskHelper.GetComponentTransferProgressTask(_progressMonitor).UpdatePhase();

            return bodyTopoCell;
        }

        /// <summary>
        /// Uses the same cache as body creation, so collecting first lets the later CreateBodyCell
        /// reuse these facets instead of tessellating again.
        /// </summary>
        public TessellationData CollectBodyTessellation(StandardBodyInfo bodyInfo)
        {
            return GetBodyTessellation(bodyInfo, bodyInfo.Body);
        }

        /// <summary>
        /// Builds one standard body. It sets the label map, transform and imprinted maps, creates
        /// and registers the volume, and merges baffle and external sheet facets when groups share
        /// topology. It then builds either one merged lightweight surface or full face, loop, edge
        /// and vertex cells.
        /// </summary>
        public IABrTopoCell CreateBodyCell(StandardBodyInfo bodyInfo)
        {
            // A null info or body returns null before any shared state or cache is touched.
            if (bodyInfo == null || bodyInfo.Body == null)
            {
                return null;
            }

            // These two fields stay set after the call; GetVertexLabel and CreateFaceCell read
            // them while this body is built.
            _topologyToLabel = bodyInfo.TopologyToLabel;
            _transform = bodyInfo.Transform;
            PopulateImprintedVertexMaps(bodyInfo.ImprintedVertices);
            eABrTopoType cellType = bodyInfo.IsClosed ? eABrTopoType.kABrTopoTypeSolid : eABrTopoType.kABrTopoTypeSheet;
            // With CAD mass properties, a closed body passes its volume and an open one its
            // surface area. For example, a closed body of volume 8 passes 8 and a sheet of area 4
            // passes 4. Without the preference, -1 is passed.
            var volumeId = _preferences.UseCADMassProperties ? _newBrepCreator.CreateVolume(cellType, bodyInfo.IsClosed ? bodyInfo.Volume : bodyInfo.SurfaceArea) : _newBrepCreator.CreateVolume(cellType, -1);
            IABrTopoCell bodyTopoCell = ((MelmedexBRep)_brepCreator).get_Cell(volumeId);
            _bodyDictionary.AddAssertNotFound(bodyInfo.BodyLabel, bodyTopoCell);

            // An incomplete body is still built in full; only a warning is posted.
            if (bodyInfo.Incomplete)
            {
                _plugin.PostWarningMessage(Properties.Resources.BrepCreationFailure);
            }

            if (_preferences.CadAssociativity)
            {
                SetRefKey(bodyTopoCell, bodyInfo.BodyLabel);
            }

            Dictionary<Shell, HashSet<Body>> shellToExternalSheets = new Dictionary<Shell, HashSet<Body>>();
            // This is the cached object for the body, so the merge below adds baffle and sheet
            // facets to the cache entry as well.
            var bodyTessellationData = GetBodyTessellation(bodyInfo, bodyInfo.Body);

            if (bodyInfo.ShareTopologyGroupsInfo != null && bodyInfo.ShareTopologyGroupsInfo.ContainsShareTopology() &&
                (bodyInfo.Body != null))
            {
                // Must run before the body builders, which index these merged facets by face and
                // look up the shell-to-sheet map it fills.
                ProcessBaffleAndExternalShellData(bodyInfo, bodyTessellationData, shellToExternalSheets);
            }

            // Only the light class takes the merged single-surface path; middle and full both go
            // through ProcessBody.
            if (_weightClass == eAttachWeightClass.eAttachWeightClassLight)
            {
                ProcessLightWeightBody(bodyInfo.Body, bodyTopoCell, bodyInfo.FaceUsage, bodyTessellationData,
                    bodyInfo.ShareTopologyGroupsInfo, shellToExternalSheets);
            }
            else
            {
                ProcessBody(bodyInfo.Body, bodyTopoCell, bodyInfo.FaceUsage, bodyTessellationData,
                    bodyInfo.ShareTopologyGroupsInfo, shellToExternalSheets);
            }

            return bodyTopoCell;
        }

        /// <summary>
        /// Gathers facets and labels for sheets that join the body: baffles attached to each shell,
        /// internal baffles of the body, and external open sheets that share edges with each shell.
        /// processedSheets stops any baffle from being picked again as an external sheet.
        /// </summary>
        private void ProcessBaffleAndExternalShellData(StandardBodyInfo bodyInfo,
            TessellationData tessellationData, Dictionary<Shell, HashSet<Body>> shellToExternalSheets)
        {
            HashSet<Body> processedSheets = new HashSet<Body>();
            foreach (Shell shell in bodyInfo.Body.Shells)
            {
                List<Body> shellBaffles = bodyInfo.ShareTopologyGroupsInfo.GetBaffles(shell);
                if (shellBaffles != null)
                {
                    processedSheets.AddRange(shellBaffles);
                    foreach (Body baffle in shellBaffles)
                    {
                        // The baffle's face facets are merged into the body's tessellation, and
                        // its topology labels into the current label map, so its faces and edges
                        // get reference keys.
                        tessellationData.FaceTessellation.AddUnique(GetBodyTessellation(bodyInfo, baffle)
                            .FaceTessellation);
                        _topologyToLabel.AddUnique(bodyInfo.ShareTopologyGroupsInfo.GetTopoLabels(baffle));
                    }
                }
            }

            List<Body> baffles = bodyInfo.ShareTopologyGroupsInfo.GetInternalBaffles(bodyInfo.Body);
            if (baffles != null)
            {
                processedSheets.AddRange(baffles);
                foreach (Body baffle in baffles)
                {
                    tessellationData.FaceTessellation.AddUnique(GetBodyTessellation(bodyInfo, baffle)
                        .FaceTessellation);
                    _topologyToLabel.AddUnique(bodyInfo.ShareTopologyGroupsInfo.GetTopoLabels(baffle));
                }
            }

            // External sheets are searched only when the groups report them for this body. Every
            // shell then gets an entry, possibly empty, which the body builders look up by shell.
            if (bodyInfo.ShareTopologyGroupsInfo.BodyHasExternalShells(bodyInfo.Body))
            {
                foreach (Shell shell in bodyInfo.Body.Shells)
                {
                    HashSet<Body> shellExternalSheets = new HashSet<Body>();
                    foreach (Edge edge in shell.Edges)
                    {
                        ICollection<Edge> edgeGroup =
                            bodyInfo.ShareTopologyGroupsInfo.GetSharedEdgeGroup(edge);
                        // A group of one member means the edge is not shared with anything, so it
                        // is skipped.
                        if (edgeGroup != null && edgeGroup.Count > 1)
                        {
                            foreach (Edge edgeOccurrence in edgeGroup)
                            {
                                // A candidate must belong to another body, be open, and not be a
                                // baffle. HashSet.Add comes last, so only bodies passing the other
                                // tests are recorded, each once per shell; a sheet touching two
                                // shells is listed under both.
                                if (edgeOccurrence.Body != bodyInfo.Body && !edgeOccurrence.Body.IsClosed &&
                                    !processedSheets.Contains(edgeOccurrence.Body) &&
                                    shellExternalSheets.Add(edgeOccurrence.Body))
                                {
                                    tessellationData.FaceTessellation.AddUnique(GetBodyTessellation(bodyInfo,
                                            edgeOccurrence.Body)
                                        .FaceTessellation);
                                }
                            }
                        }
                    }

                    shellToExternalSheets.Add(shell, shellExternalSheets);
                }
            }
        }

        /// <summary>
        /// Face variant: each imprinted point lands in exactly one map, chosen by first match — a
        /// loop vertex, then a face edge that contains it, and otherwise the face itself.
        /// </summary>
        private void PopulateImprintedVertexMaps(IDictionary<Face, List<ImprintedVertex>> imprintedVertices)
        {
            _faceToImprintedVertices.Clear();
            _edgeToImprintedVertices.Clear();
            _vertexToImprintedVertices.Clear();
            foreach (var pair in imprintedVertices)
            {
                foreach (var imprintedVertex in pair.Value)
                {
                    // Vertices are tested before edges, so a point on an edge's end vertex is
                    // filed under the vertex, not the edge.
                    if (TryGetVertex(pair.Key, imprintedVertex.MasterPoint, out var vertex))
                    {
                        if (!_vertexToImprintedVertices.TryGetValue(vertex, out var relatedImprintedVertices))
                        {
                            relatedImprintedVertices = new List<ImprintedVertex>();
                            _vertexToImprintedVertices.Add(vertex, relatedImprintedVertices);
                        }

                        relatedImprintedVertices.Add(imprintedVertex);
                    }
                    else if (TryGetEdge(pair.Key, imprintedVertex.MasterPoint, out var edge))
                    {
                        if (!_edgeToImprintedVertices.TryGetValue(edge, out var relatedImprintedVertices))
                        {
                            relatedImprintedVertices = new List<ImprintedVertex>();
                            _edgeToImprintedVertices.Add(edge, relatedImprintedVertices);
                        }

                        relatedImprintedVertices.Add(imprintedVertex);
                    }
                    else
                    {
                        if (!_faceToImprintedVertices.TryGetValue(pair.Key, out var relatedImprintedVertices))
                        {
                            relatedImprintedVertices = new List<ImprintedVertex>();
                            _faceToImprintedVertices.Add(pair.Key, relatedImprintedVertices);
                        }

                        relatedImprintedVertices.Add(imprintedVertex);
                    }
                }
            }
        }

        /// <summary>
        /// Returns cached facets per body id. Otherwise it picks a chord deviation and an angle
        /// from the facet quality and tessellates the body's faces. Edge facets exist only when the
        /// source tessellation is reused as a whole.
        /// </summary>
        private TessellationData GetBodyTessellation(StandardBodyInfo bodyInfo, Body body)
        {
            FacetGenerationInfo generationInfo = bodyInfo.FacetGenerationInfo;

            var bodyId = MelmedexMethods.GetBodyID(body);
            if (!_tessellationCache.TryGetValue(bodyId, out TessellationData tessellationData))
            {
                double geometryDeviation = 0;
                double angularDeviation = 0;
                // Apart from the keep-existing and import cases, each quality maps to a fixed pair
                // of chord deviation and angle in degrees; the angle is turned into radians before
                // tessellating.
                switch (generationInfo.FacetQuality)
                {
                    case ePlugInFacetQuality.ePlugInFacetMaintainExistingFacetQuality:
                        // The source is reused only when its counts of face and edge entries equal
                        // the body's face and edge counts.
                        if (bodyInfo.SourceTessellationData.FaceTessellation.Count ==
                            body.Faces.Count &&
                            bodyInfo.SourceTessellationData.EdgeTessellation.Count == body.Edges.Count)
                        {
                            _tessellationCache.Add(bodyId, bodyInfo.SourceTessellationData);
                            return bodyInfo.SourceTessellationData;
                        }

                        // Otherwise the deviation scales with the body. For example, a bounding
                        // box diagonal of 500 gives 0.5, while a very small body is held at ten
                        // times LinearResolution, with an angle of 15 degrees.
                        Box boundingBox =
                            body.GetBoundingBox(Matrix.Identity, true);
                        geometryDeviation =
                            Math.Max(boundingBox.Size.Magnitude / 1000,
                                Accuracy.LinearResolution * 10);
                        angularDeviation = 15;
                        break;
                    // This quality takes both deviations straight from the generation info.
                    case ePlugInFacetQuality.ePlugInFacetImportFromFile:
                        geometryDeviation = generationInfo.GeometryDeviation;
                        angularDeviation = generationInfo.AngularDiviation;
                        break;
                    // GLOBAL_MESH_AUTO = 1
                    case ePlugInFacetQuality.ePlugInFacetAutomatic:
                        geometryDeviation = 0.02;
                        angularDeviation = 18.0;
                        break;
                    // GLOBAL_MESH_COARSE = 2
                    case ePlugInFacetQuality.ePlugInFacetCoarse:
                        geometryDeviation = 0.0075;
                        angularDeviation = 14.0;
                        break;
                    // GLOBAL_MESH_NORMAL = 3
                    case ePlugInFacetQuality.ePlugInFacetNormal:
                        geometryDeviation = 0.003;
                        angularDeviation = 10.0;
                        break;
                    // GLOBAL_MESH_FINE = 4
                    case ePlugInFacetQuality.ePlugInFacetFine:
                        geometryDeviation = 0.0015;
                        angularDeviation = 6.0;
                        break;
                    // GLOBAL_MESH_EXTRA_FINE = 5
                    case ePlugInFacetQuality.ePlugInFacetFiner:
                        geometryDeviation = 0.0006;
                        angularDeviation = 2.5;
                        break;
                    // Previously set to GLOBAL_MESH_AUTO, updated to match new global mesh option 
                    default:
                        geometryDeviation = 0.003;
                        angularDeviation = 10.0;
                        break;
                }

                tessellationData = new TessellationData();
                // Degrees become radians here; for example, 15 degrees becomes about 0.2618.
                var options = new TessellationOptions(geometryDeviation, angularDeviation * Math.PI / 180.0);
                tessellationData.FaceTessellation = body.GetTessellation(null, options, true, false);
                _tessellationCache.Add(bodyId, tessellationData);
            }

            return tessellationData;
        }

        /// <summary>
        /// Gathers facets of the used faces of every shell, plus baffle, external sheet and
        /// internal baffle faces, into one dictionary. They are emitted as a single no-geometry
        /// face cell under one open frame with orientation 0. Dictionary.Add requires each face to
        /// arrive from only one of these sources.
        /// </summary>
        private void ProcessLightWeightBody(Body body, IABrTopoCell bodyTopoCell,
            IDictionary<Face, FaceUsageInfo> faceUsage, TessellationData tessellationData,
            TransferShareTopologyGroupsInfo shareTopologyGroupsInfo,
            Dictionary<Shell, HashSet<Body>> shellToExternalSheets)
        {
            Dictionary<Face, FaceTessellation> usedFaces = new Dictionary<Face, FaceTessellation>();
            Box bodyBoundingBox = _brepCreatorHelper.Get_BoundingBox(body);
            HashSet<Face> processedFaces = new HashSet<Face>();
            foreach (Shell shell in _brepCreatorHelper.Get_Shells(body))
            {
                foreach (Face face in _brepCreatorHelper.Get_Faces(shell))
                {
                    // processedFaces keeps a face that appears in two shells from being added
                    // twice, and only faces with usage info are kept.
                    if (processedFaces.Add(face) && faceUsage.TryGetValue(face, out FaceUsageInfo tempFaceUsage))
                    {
                        // The indexer needs facets for every used face; the body's tessellation
                        // and the baffle merge are where they come from.
                        FaceTessellation faceTessellation = tessellationData.FaceTessellation[face];
                        usedFaces.Add(face, faceTessellation);
                        ProgressTaskHelper.GetComponentTransferProgressTask(_progressMonitor).UpdatePhase();
                    }
                }

                // Baffle and external sheet faces are taken per shell, using the lists
                // ProcessBaffleAndExternalShellData prepared.
                if (shareTopologyGroupsInfo != null && shareTopologyGroupsInfo.ContainsShareTopology())
                {
                    List<Body> baffles = shareTopologyGroupsInfo.GetBaffles(shell);
                    if (baffles != null)
                    {
                        foreach (var baffle in baffles)
                        {
                            foreach (Face face in _brepCreatorHelper.Get_Faces(baffle))
                            {
                                FaceTessellation faceTessellation = tessellationData.FaceTessellation[face];
                                usedFaces.Add(face, faceTessellation);
                                ProgressTaskHelper.GetComponentTransferProgressTask(_progressMonitor).UpdatePhase();
                            }
                        }
                    }

                    if (shellToExternalSheets.TryGetValue(shell, out HashSet<Body> shellExternalSheets))
                    {
                        foreach (Body externalBody in shellExternalSheets)
                        {
                            foreach (Face face in _brepCreatorHelper.Get_Faces(externalBody))
                            {
                                ICollection<Face> faceGroup = shareTopologyGroupsInfo.GetSharedFaceGroup(face);
                                // Only sheet faces outside any shared face group of two or more
                                // are taken, because grouped faces are already represented by
                                // their shared occurrence.
                                if (faceGroup == null || faceGroup.Count < 2)
                                {
                                    Box faceBoundingBox = face.GetBoundingBox(Matrix.Identity);
                                    // The face box must lie inside the body box widened by 0.0001
                                    // on each side; for example, body max X 10 accepts a face max
                                    // X of 10.00005 but not 10.0002.
                                    if (bodyBoundingBox.MaxCorner.X + 0.0001 >= faceBoundingBox.MaxCorner.X &&
                                        bodyBoundingBox.MaxCorner.Y + 0.0001 >= faceBoundingBox.MaxCorner.Y &&
                                        bodyBoundingBox.MaxCorner.Z + 0.0001 >= faceBoundingBox.MaxCorner.Z &&
                                        bodyBoundingBox.MinCorner.X - 0.0001 <= faceBoundingBox.MinCorner.X &&
                                        bodyBoundingBox.MinCorner.Y - 0.0001 <= faceBoundingBox.MinCorner.Y &&
                                        bodyBoundingBox.MinCorner.Z - 0.0001 <= faceBoundingBox.MinCorner.Z)
                                    {
                                        FaceTessellation faceTessellation =
                                            tessellationData.FaceTessellation[face];
                                        usedFaces.Add(face, faceTessellation);
                                        ProgressTaskHelper.GetComponentTransferProgressTask(_progressMonitor).UpdatePhase();
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // Internal baffles are added once, after all shells.
            if (shareTopologyGroupsInfo != null && shareTopologyGroupsInfo.ContainsShareTopology())
            {
                List<Body> baffles = shareTopologyGroupsInfo.GetInternalBaffles(body);
                if (baffles != null)
                {
                    foreach (var baffle in baffles)
                    {
                        foreach (Face face in _brepCreatorHelper.Get_Faces(baffle))
                        {
                            FaceTessellation faceTessellation = tessellationData.FaceTessellation[face];
                            usedFaces.Add(face, faceTessellation);
                            ProgressTaskHelper.GetComponentTransferProgressTask(_progressMonitor).UpdatePhase();
                        }
                    }
                }
            }

            // All collected faces become one surface cell, with facet indices offset per face when
            // their vertex lists are joined.
            IABrTopoCell surfaceCell = ProcessLightWeightFaceCollection(usedFaces);
            uint setId = _newBrepCreator.CreateTopoFrame(bodyTopoCell.Id, eABrFrameClass.kABrFrameClassOpen);

            // The single surface is used once, with orientation 0, in a new open frame.
            _newBrepCreator.CreateTopoUse(bodyTopoCell.Id, surfaceCell.Id, setId, 0,
                eABrUseClass.kABrUseClassReal);
        }

        /// <summary>
        /// Builds full face cells. One pass finds faces listed in more than one shell, one picks
        /// the shells to build, and one creates shell frames and face uses. A last pass places any
        /// used face not yet placed, and then the internal baffles.
        /// </summary>
        private void ProcessBody(Body body, IABrTopoCell bodyTopoCell, IDictionary<Face, FaceUsageInfo> faceUsage,
            TessellationData tessellationData, TransferShareTopologyGroupsInfo shareTopologyGroupsInfo,
            Dictionary<Shell, HashSet<Body>> shellToExternalSheets)
        {
            Box bodyBoundingBox = _brepCreatorHelper.Get_BoundingBox(body);
            HashSet<Face> processedFaces = new HashSet<Face>();
            HashSet<Face> duplicateFaces = new HashSet<Face>();
            foreach (Shell shell in _brepCreatorHelper.Get_Shells(body))
            {
                foreach (Face face in _brepCreatorHelper.Get_Faces(shell))
                {
                    // A face met again in a later shell is recorded as a duplicate; duplicates
                    // alone do not make a shell count as containing used faces.
                    if (!processedFaces.Add(face))
                    {
                        duplicateFaces.Add(face);
                    }
                }
            }

            HashSet<Shell> shellsToProcess = new HashSet<Shell>();
            foreach (Shell shell in _brepCreatorHelper.Get_Shells(body))
            {
                // Stays true only if no face of the shell lacks usage info, which also holds for a
                // shell with no faces.
                bool isShellContainingUsedFaces = false;
                bool isShellEmptyAndBodyIsClosed = true;
                foreach (Face face in _brepCreatorHelper.Get_Faces(shell))
                {
                    if (faceUsage.ContainsKey(face))
                    {
                        if (!duplicateFaces.Contains(face))
                        {
                            isShellContainingUsedFaces = true;
                            break;
                        }
                    }
                    else
                    {
                        isShellEmptyAndBodyIsClosed = false;
                    }
                }

                // Example: a shell whose used faces are all duplicates is kept when every face is
                // used, but skipped when any face lacks usage. The faces of skipped shells are
                // left to the extra-faces pass.
                if (isShellContainingUsedFaces || isShellEmptyAndBodyIsClosed)
                {
                    shellsToProcess.Add(shell);
                }
            }

            HashSet<Face> faces = new HashSet<Face>();
            foreach (Shell shell in shellsToProcess)
            {
                // The frame is made lazily on the first used face, with the class from the shell
                // type, so a picked shell with no used faces gets no frame.
                IABrTopoFrame frame = null;
                foreach (Face face in _brepCreatorHelper.Get_Faces(shell))
                {
                    if (faceUsage.TryGetValue(face, out FaceUsageInfo tempFaceUsage))
                    {
                        faces.Add(face);
                        if (frame == null)
                        {
                            uint frameId = _newBrepCreator.CreateTopoFrame(bodyTopoCell.Id,
                                GetShellFrameClass(shell));
                            frame = ((MelmedexBRep)_brepCreator).get_TopoFrame(frameId);
                        }

                        Face faceOccurrence = face;
                        // Orientation 1 is the face's natural side and 0 the reversed side, as
                        // usage info says.
                        int faceOrientation = tempFaceUsage.IsReversed ? 0 : 1;
                        // With share topology, the cell is built from the group's shared face. If
                        // that face points the other way, the orientation flips; for example,
                        // usage not reversed gives 1, which becomes 0.
                        if (!IncubatorOptions.ScaffoldingAttributes && shareTopologyGroupsInfo != null && shareTopologyGroupsInfo.ContainsShareTopology())
                        {
                            faceOccurrence = shareTopologyGroupsInfo.GetSharedFace(face);
                            if (!AreFacesHavingSameOrientation(faceOccurrence, face))
                            {
                                faceOrientation = faceOrientation == 0 ? 1 : 0;
                            }
                        }

                        // CreateFaceCell reuses an existing cell, so a face shared by two bodies
                        // becomes one cell with a use in each.
                        IABrTopoCell faceCell = CreateFaceCell(faceOccurrence, tessellationData, shareTopologyGroupsInfo);
                        if (faceCell != null)
                        {
                            _newBrepCreator.CreateTopoUse(bodyTopoCell.Id, faceCell.Id, frame.Id, faceOrientation,
                                eABrUseClass.kABrUseClassReal);
                            if (tempFaceUsage.IsBaffle)
                            {
                                // A baffle needs both sides inside the body, so a second use with
                                // the opposite orientation is added.
                                _newBrepCreator.CreateTopoUse(bodyTopoCell.Id, faceCell.Id, frame.Id, 1 - faceOrientation,
                                    eABrUseClass.kABrUseClassReal);
                            }

                            ProgressTaskHelper.GetComponentTransferProgressTask(_progressMonitor).UpdatePhase();
                        }
                    }
                }

                // Baffles of this shell get uses with orientation 0 and 1 in this shell's frame,
                // so both sides belong to the body.
                if (shareTopologyGroupsInfo != null && shareTopologyGroupsInfo.ContainsShareTopology())
                {
                    List<Body> baffles = shareTopologyGroupsInfo.GetBaffles(shell);
                    if (baffles != null)
                    {
                        foreach (var baffle in baffles)
                        {
                            foreach (Face face in baffle.Faces)
                            {
                                IABrTopoCell faceCell = CreateFaceCell(face, tessellationData, shareTopologyGroupsInfo);
                                if (faceCell != null)
                                {
                                    _newBrepCreator.CreateTopoUse(bodyTopoCell.Id, faceCell.Id, frame.Id, 0,
                                        eABrUseClass.kABrUseClassReal);
                                    _newBrepCreator.CreateTopoUse(bodyTopoCell.Id, faceCell.Id, frame.Id, 1,
                                        eABrUseClass.kABrUseClassReal);
                                    ProgressTaskHelper.GetComponentTransferProgressTask(_progressMonitor).UpdatePhase();
                                }
                            }
                        }
                    }

                    if (shellToExternalSheets.TryGetValue(shell, out HashSet<Body> shellExternalSheets))
                    {
                        foreach (Body externalBody in shellExternalSheets)
                        {
                            foreach (Face face in _brepCreatorHelper.Get_Faces(externalBody))
                            {
                                ICollection<Face> faceGroup = shareTopologyGroupsInfo.GetSharedFaceGroup(face);
                                if (faceGroup == null || faceGroup.Count < 2)
                                {
                                    // Same box test with a 0.0001 margin as the lightweight path,
                                    // followed here by a per-vertex check.
                                    Box faceBoundingBox = face.GetBoundingBox(Matrix.Identity);
                                    if (bodyBoundingBox.MaxCorner.X + 0.0001 >= faceBoundingBox.MaxCorner.X &&
                                        bodyBoundingBox.MaxCorner.Y + 0.0001 >= faceBoundingBox.MaxCorner.Y &&
                                        bodyBoundingBox.MaxCorner.Z + 0.0001 >= faceBoundingBox.MaxCorner.Z &&
                                        bodyBoundingBox.MinCorner.X - 0.0001 <= faceBoundingBox.MinCorner.X &&
                                        bodyBoundingBox.MinCorner.Y - 0.0001 <= faceBoundingBox.MinCorner.Y &&
                                        bodyBoundingBox.MinCorner.Z - 0.0001 <= faceBoundingBox.MinCorner.Z)
                                    {
                                        bool faceHasEdgeOutisdeBody = false;

                                        foreach (Loop loop in face.Loops)
                                        {
                                            foreach (Vertex vertex in loop.Vertices)
                                            {
                                                Point vertexPoint = vertex.Position;

                                                //Project the vertex on the body
                                                Point projectedVertexPoint =
                                                    body.ProjectPoint(vertexPoint);

                                                // The squared threshold 1e-8 means a vertex more
                                                // than 0.0001 from its projection onto the body, and
                                                // not contained in it, counts as outside; one such
                                                // vertex rejects the whole face.
                                                if (DistanceSquared(vertexPoint, projectedVertexPoint) > 0.00000001 &&
                                                    !body.ContainsPoint(vertexPoint))
                                                {
                                                    faceHasEdgeOutisdeBody = true;
                                                    break;
                                                }
                                            }

                                            if (faceHasEdgeOutisdeBody)
                                            {
                                                break;
                                            }
                                        }

                                        if (!faceHasEdgeOutisdeBody)
                                        {
                                            IABrTopoCell faceCell = CreateFaceCell(face, tessellationData,
                                                shareTopologyGroupsInfo);
                                            if (faceCell != null)
                                            {
                                                // An accepted external sheet face gets one use with
                                                // orientation 0 in the shell's frame.
                                                _newBrepCreator.CreateTopoUse(bodyTopoCell.Id, faceCell.Id,
                                                    frame.Id, 0,
                                                    eABrUseClass.kABrUseClassReal);
                                                ProgressTaskHelper.GetComponentTransferProgressTask(_progressMonitor).UpdatePhase();
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // Extra faces
            IABrTopoFrame topoFrame = null;
            // faces.Add succeeds only for used faces not yet placed through a shell frame, such as
            // faces of skipped shells. They all share one outer-loop frame, made on first need.
            foreach (Face face in _brepCreatorHelper.Get_Faces(body))
            {
                if (faceUsage.TryGetValue(face, out FaceUsageInfo tempFaceUsage) && faces.Add(face))
                {
                    if (topoFrame == null)
                    {
                        uint frameId = _newBrepCreator.CreateTopoFrame(bodyTopoCell.Id,
                            eABrFrameClass.kABrFrameClassOuterLoop);
                        topoFrame = ((MelmedexBRep)_brepCreator).get_TopoFrame(frameId);
                    }

                    Face faceOccurrence = face;
                    int faceOrientation = tempFaceUsage.IsReversed ? 0 : 1;
                    if (!IncubatorOptions.ScaffoldingAttributes && shareTopologyGroupsInfo != null && shareTopologyGroupsInfo.ContainsShareTopology())
                    {
                        faceOccurrence = shareTopologyGroupsInfo.GetSharedFace(face);
                        if (!AreFacesHavingSameOrientation(faceOccurrence, face))
                        {
                            faceOrientation = faceOrientation == 0 ? 1 : 0;
                        }
                    }

                    IABrTopoCell faceCell = CreateFaceCell(faceOccurrence, tessellationData,
                        shareTopologyGroupsInfo);
                    if (faceCell != null)
                    {
                        _newBrepCreator.CreateTopoUse(bodyTopoCell.Id, faceCell.Id, topoFrame.Id,
                            faceOrientation,
                            eABrUseClass.kABrUseClassReal);
                        if (tempFaceUsage.IsBaffle)
                        {
                            _newBrepCreator.CreateTopoUse(bodyTopoCell.Id, faceCell.Id, topoFrame.Id,
                                1 - faceOrientation,
                                eABrUseClass.kABrUseClassReal);
                        }

                        ProgressTaskHelper.GetComponentTransferProgressTask(_progressMonitor).UpdatePhase();
                    }
                }
            }

            // Internal baffles share one new outer-loop frame, and each face gets both
            // orientations.
            if (shareTopologyGroupsInfo != null && shareTopologyGroupsInfo.ContainsShareTopology())
            {
                List<Body> baffles = shareTopologyGroupsInfo.GetInternalBaffles(body);
                if (baffles != null)
                {
                    uint frameId = _newBrepCreator.CreateTopoFrame(bodyTopoCell.Id,
                        eABrFrameClass.kABrFrameClassOuterLoop);
                    foreach (var baffle in baffles)
                    {
                        foreach (Face face in _brepCreatorHelper.Get_Faces(baffle))
                        {
                            IABrTopoCell faceCell = CreateFaceCell(face, tessellationData,
                                shareTopologyGroupsInfo);
                            if (faceCell != null)
                            {
                                _newBrepCreator.CreateTopoUse(bodyTopoCell.Id, faceCell.Id, frameId, 0,
                                    eABrUseClass.kABrUseClassReal);
                                _newBrepCreator.CreateTopoUse(bodyTopoCell.Id, faceCell.Id, frameId, 1,
                                    eABrUseClass.kABrUseClassReal);
                                ProgressTaskHelper.GetComponentTransferProgressTask(_progressMonitor).UpdatePhase();
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Compares the surface normals of both faces at the projection of the first face's first
        /// edge start point. A dot product of 0.5 or more, meaning at most 60 degrees apart, counts
        /// as the geometry agreeing; orientation then agrees when both IsReversed flags agree, and
        /// otherwise when they differ.
        /// </summary>
        private bool AreFacesHavingSameOrientation(Face firstFace, Face secondFace)
        {
            if (firstFace == secondFace)
            {
                return true;
            }

            // A face with no edges offers no test point and is treated as differently oriented.
            if (!firstFace.Edges.Any())
            {
                return false;
            }

            Point edgeStartPoint = firstFace.Edges.First().StartPoint;
            SurfaceEvaluation firstFaceSurfaceProjection = firstFace.ProjectPoint(edgeStartPoint);
            SurfaceEvaluation secondFaceSurfaceProjection = secondFace.ProjectPoint(edgeStartPoint);

            // If either projection is missing or has a zero normal, only the two reversed flags
            // are compared.
            if (firstFaceSurfaceProjection != null &&
                secondFaceSurfaceProjection != null &&
                !firstFaceSurfaceProjection.Normal.IsZero &&
                !secondFaceSurfaceProjection.Normal.IsZero)
            {
                var firstFaceUnitVector = firstFaceSurfaceProjection.Normal.UnitVector;
                var secondFaceUnitVector = secondFaceSurfaceProjection.Normal.UnitVector;
                // Example: normals (0,0,1) and (0,0,-1) give dot -1, so faces with equal reversed
                // flags count as opposite.
                if (Vector.Dot(firstFaceUnitVector, secondFaceUnitVector) < 0.5)
                {
                    return firstFace.IsReversed != secondFace.IsReversed;
                }
            }

            return firstFace.IsReversed == secondFace.IsReversed;
        }

        private static eABrFrameClass GetShellFrameClass(Shell shell)
        {
            switch (shell.Type)
            {
                // Outer shells map to the open frame class and inner shells to inner-loop; this
                // mapping is what the COM layer receives.
                case ShellType.Outer:
                    return eABrFrameClass.kABrFrameClassOpen;
                case ShellType.Inner:
                    return eABrFrameClass.kABrFrameClassInnerLoop;
                default:
                    return eABrFrameClass.kABrFrameClassOuterLoop;
            }
        }

        /// <summary>
        /// Loop frames use the same two classes as outer and inner shells: an outer loop gets the
        /// open class and every other loop the inner-loop class.
        /// </summary>
        private static eABrFrameClass GetLoopFrameClass(Loop loop)
        {
            return loop.IsOuter ? eABrFrameClass.kABrFrameClassOpen : eABrFrameClass.kABrFrameClassInnerLoop;
        }

        /// <summary>
        /// Returns the first loop vertex that matches. A zero-precision vertex needs exact
        /// equality; otherwise the point must be within precision plus LinearResolution. For
        /// example, a vertex with precision 0.001 at the origin matches (0.0005,0,0).
        /// </summary>
        private static bool TryGetVertex(Face face, Point point, out Vertex vertex)
        {
            foreach (var loop in face.Loops)
            {
                foreach (var testVertex in loop.Vertices)
                {
                    if (testVertex.Precision == 0)
                    {
                        if (testVertex.Position == point)
                        {
                            vertex = testVertex;
                            return true;
                        }
                    }
                    else if ((testVertex.Position - point).Magnitude <= testVertex.Precision + Accuracy.LinearResolution)
                    {
                        vertex = testVertex;
                        return true;
                    }
                }
            }
            return TryGetHelper.Failed(out vertex);
        }

        /// <summary>
        /// Returns the first face edge whose curve contains the point; points at edge ends have
        /// already been taken by the vertex test in the caller.
        /// </summary>
        private static bool TryGetEdge(Face face, Point point, out Edge edge)
        {
            foreach (Edge testEdge in face.Edges)
            {
                if (testEdge.ContainsPoint(point))
                {
                    edge = testEdge;
                    return true;
                }
            }

            return TryGetHelper.Failed(out edge);
        }

        [Conditional("DEBUG")]
        private static void DumpBodyCell(IABrTopoCell bodyTopoCell)
        {
            var bodyCell = bodyTopoCell as IABrSurfaceBody;
        }
        
        /// <summary>
        /// Finds face-loop edges and shareable beam edges; unshared beam edges are reached through
        /// GetBeamEdgeTopoId instead.
        /// </summary>
        public uint GetTopoId(Edge edge)
        {
            if (_edgeDictionary.TryGetValue(edge, out IABrTopoCell edgeCell))
            {
                return edgeCell.Id;
            }

            return 0;
        }
        
        /// <summary>
        /// Also finds shared vertex occurrences mapped onto one cell; vertices made by
        /// CreateVertexOnEdge or CreateVertexCell(Point) are not in this dictionary.
        /// </summary>
        public uint GetTopoId(Vertex vertex)
        {
            if (_vertexDictionary.TryGetValue(vertex, out IABrTopoCell vertexCell))
            {
                return vertexCell.Id;
            }

            return 0;
        }
        
        public IABrTopoCell GetTopoCell(Edge edge)
        {
            if (_edgeDictionary.TryGetValue(edge, out IABrTopoCell edgeCell))
            {
                return edgeCell;
            }

            return null;
        }

        /// <summary>
        /// Linear search with exact point equality over imprinted vertices recorded by
        /// CreateEdgeCell and CreateFaceCell; the first match wins, and 0 means none.
        /// </summary>
        public uint GetTopoIdForImprintedVertex(Point point)
        {
            foreach (var imprintedVertex in _imprintedVertices)
            {
               if (imprintedVertex.Point == point)
               {
                   return imprintedVertex.VertexId;
               }
            }

            return 0;
        }
        
        /// <summary>
        /// Same steps as CreateBeamEdgeCell, but the cell is kept only in the edge dictionary, the
        /// edge may get facets from the tessellation, and interior imprinted vertices are recorded
        /// for point lookup.
        /// </summary>
        private IABrTopoCell CreateEdgeCell(Edge edge, TransferShareTopologyGroupsInfo shareTopologyGroupsInfo, TessellationData tessellationData)
        {
            if (_edgeDictionary.TryGetValue(edge, out IABrTopoCell edgeCell))
            {
                return edgeCell;
            }

            edgeCell = ProcessEdge(edge, tessellationData);
            if (edgeCell is IABrEdge curveEdge)
            {
                var tol = edge.Precision;
                if (tol > 0)
                {
                    curveEdge.Tolerance = tol;
                }
            }

            // Cached before vertex processing, so the next fin on this edge, from the same or a
            // neighbouring face, returns this cell at the top.
            _edgeDictionary[edge] = edgeCell;
            ProcessVertices(edge, edgeCell, shareTopologyGroupsInfo);
            // Interior imprinted points get their own vertex cells with inner uses; their ids are
            // stored on the imprinted vertex, and the vertex is kept in _imprintedVertices.
            if (_edgeToImprintedVertices.TryGetValue(edge, out var imprintedVertices))
            {
                foreach (var imprintedVertex in imprintedVertices)
                {
                    var vertexCell = CreateVertexOnEdge(edgeCell, imprintedVertex.Point);
                    imprintedVertex.VertexId = vertexCell.Id;
                    SetRefKey(_brepCreator, vertexCell, imprintedVertex.Label);
                    _imprintedVertices.Add(imprintedVertex);
                }
            }

            if (_preferences.CadAssociativity && _topologyToLabel.TryGetValue(edge, out var edgeLabel))
            {
                SetRefKey(edgeCell, edgeLabel);
            }

            return edgeCell;
        }
        
        /// <summary>
        /// The new vertex is not entered in the vertex dictionary, so its id has to be kept by the
        /// caller, as the imprinted-vertex code does.
        /// </summary>
        public IABrTopoCell CreateVertexOnEdge(IABrTopoCell edgeCell, Point point)
        {
            IABrTopoCell vertexCell = CreateVertexCell(point);
            _newBrepCreator.CreateTopoUse(edgeCell.Id, vertexCell.Id, 0, 0, eABrUseClass.kABrUseClassInner);
            return vertexCell;
        }
        
        /// <summary>
        /// Gives each vertex one cell. With share topology, vertices reached through shared edge
        /// groups and the vertex's own shared group are mapped to the same cell, so later lookups
        /// of them reuse it.
        /// </summary>
        public IABrTopoCell CreateVertexCell(Vertex vertex, TransferShareTopologyGroupsInfo shareTopologyGroupsInfo)
        {
            if (!_vertexDictionary.TryGetValue(vertex, out IABrTopoCell vertexCell))
            {
                vertexCell = CreateVertexCell(vertex.Position);
                // Stored before the shared walk, so the walk and later lookups see the same cell
                // for this vertex.
                _vertexDictionary[vertex] = vertexCell;

                if (!IncubatorOptions.ScaffoldingAttributes && shareTopologyGroupsInfo != null && shareTopologyGroupsInfo.ContainsShareTopology())
                {
                    // visitedEdges lives for this one walk and keeps it from revisiting an edge,
                    // which bounds the recursion.
                    HashSet<Edge> visitedEdges = new HashSet<Edge>();
                    ProcessSharedVertices(vertex, vertexCell, shareTopologyGroupsInfo, visitedEdges);
                    // Members of the vertex's own shared group are mapped directly, covering
                    // occurrences that the edge walk did not reach.
                    ICollection<Vertex> vertexGroup = shareTopologyGroupsInfo.GetSharedVertexGroup(vertex);
                    if (vertexGroup != null && vertexGroup.Count > 1)
                    {
                        foreach (Vertex vertexOccurrence in vertexGroup)
                        {
                            _vertexDictionary[vertexOccurrence] = vertexCell;
                        }
                    }
                }
            }

            return vertexCell;
        }
        
        /// <summary>
        /// Makes a fresh vertex with a point on every call; nothing is cached.
        /// </summary>
        public IABrTopoCell CreateVertexCell(Point point)
        {
            uint vertexId = _newBrepCreator.CreateVertex();
            // The point crosses the interop boundary as an array of three doubles, x, y, z.
            idlDSGePoint3d position = new idlDSGePoint3d() { m_xyz = new double[] { point.X, point.Y, point.Z } };
            _newBrepCreator.CreatePoint(vertexId, ref position);

            return ((MelmedexBRep) _brepCreator).get_Cell(vertexId);
        }
        
        /// <summary>
        /// Adds start and end vertex uses to an edge cell. The start end gets orientation 1 and the
        /// other end 0, after the ends are swapped for edges in the reverse list.
        /// </summary>
        private void ProcessVertices(Edge edge, IABrTopoCell edgeCell, TransferShareTopologyGroupsInfo shareTopologyGroupsInfo)
        {
            Vertex startVertex = edge.StartVertex;
            Vertex endVertex = edge.EndVertex;

            // Ignore closed edges.
            if (startVertex == null)
            {
                return;
            }

            // Example: an edge from A to B that is in the reverse list gives B the start use and A
            // the end use.
            if (EdgeIsReversed(edge))
                Variables.Swap(ref startVertex, ref endVertex);

            foreach (bool isStartVertex in new[] {true, false})
            {
                Vertex vertex = isStartVertex ? startVertex : endVertex;

                eABrUseClass vertexUse;
                IABrTopoCell vertexCell;

                // A vertex carrying imprinted vertices gets an embedding use instead of a start
                // use, and every imprinted vertex takes its cell id.
                if (_vertexToImprintedVertices.TryGetValue(vertex, out var imprintedVertices))
                {
                    vertexCell = CreateVertexCell(vertex, shareTopologyGroupsInfo);
                    vertexUse = eABrUseClass.kABrUseClassEmbedding;
                    foreach (var imprintedVertex in imprintedVertices)
                    {
                        imprintedVertex.VertexId = vertexCell.Id;
                    }
                }
                else
                {
                    // A closed periodic edge whose single vertex touches only this edge returns on
                    // the first pass and gets no vertex uses at all, unless that vertex carries
                    // imprinted vertices.
                    if (startVertex == endVertex && startVertex.Edges.Count == 1)
                    {
                        if (edge.Geometry.Parameterization.Form == ParamForm.Closed)
                        {
                            return;
                        }
                    }

                    vertexCell = CreateVertexCell(vertex, shareTopologyGroupsInfo);
                    vertexUse = eABrUseClass.kABrUseClassStart;
                }

                if (vertexCell is IABrVertex vertexBase)
                {
                    // The tolerance is copied only when the precision is positive.
                    var tol = vertex.Precision;
                    if (tol > 0)
                    {
                        vertexBase.Tolerance = tol;
                    }
                }
                SetVertexRefKey(vertex, vertexCell);
                // The fourth argument is 1 for the start end and 0 for the other; the use class
                // decides between start and embedding.
                _newBrepCreator.CreateTopoUse(edgeCell.Id, vertexCell.Id, 0, isStartVertex ? 1 : 0, vertexUse);
            }
        }

        /// <summary>
        /// Uses the mapped label when there is one, otherwise one derived from an adjacent design
        /// edge; without either, the vertex gets no key.
        /// </summary>
        public void SetVertexRefKey(Vertex vertex, IABrTopoCell vertexCell)
        {
            if (_preferences.CadAssociativity)
            {
                if (_topologyToLabel.TryGetValue(vertex, out var vertexLabel))
                {
                    SetRefKey(vertexCell, vertexLabel);
                }
                else
                {
                    vertexLabel = GetVertexLabel(vertex);
                    if (vertexLabel != null)
                    {
                        SetRefKey(vertexCell, vertexLabel);
                    }
                }
            }
        }
        
        /// <summary>
        /// Builds candidate labels from adjacent edges whose label wraps a design edge, matching
        /// the vertex to that edge's start or end. Candidates are sorted by the master's export
        /// identifier and the smallest wins, so the result does not depend on the order of the
        /// vertex's edges.
        /// </summary>
        private TopologyLabel GetVertexLabel(Vertex vertex)
        {
            var position = vertex.Position;
            LazyList<VertexLabel> possibleVertexLabels = new LazyList<VertexLabel>();
            foreach (var edge in vertex.Edges)
            {
                if (_topologyToLabel.TryGetValue(edge, out var edgeLabel))
                {
                    if (edgeLabel is SimpleLabel simpleEdgeLabel)
                    {
                        if (simpleEdgeLabel.DocObjectOrProcessingBodyOrTopology is IDesignEdge designEdge)
                        {
                            var trimmedCurve = designEdge.Shape;
                            // The transformed end points are tried first; the untransformed ones
                            // are a fallback when neither transformed end matches.
                            Point globalStart = _transform * trimmedCurve.StartPoint;
                            Point globalEnd = _transform * trimmedCurve.EndPoint;

                            if (ComparePointWithPrecision(globalStart, position, vertex.Precision))
                            {
                                // The flag is true at the design edge's start when its curve is
                                // not reversed, and at its end when it is reversed.
                                possibleVertexLabels.Add(new VertexLabel(designEdge, !trimmedCurve.IsReversed));
                            }
                            else if (ComparePointWithPrecision(globalEnd, position, vertex.Precision))
                            {
                                possibleVertexLabels.Add(new VertexLabel(designEdge, trimmedCurve.IsReversed));
                            }
                            else if (ComparePointWithPrecision(trimmedCurve.StartPoint, position, vertex.Precision))
                            {
                                possibleVertexLabels.Add(new VertexLabel(designEdge, !trimmedCurve.IsReversed));
                            }
                            else if (ComparePointWithPrecision(trimmedCurve.EndPoint, position, vertex.Precision))
                            {
                                possibleVertexLabels.Add(new VertexLabel(designEdge, trimmedCurve.IsReversed));
                            }
                        }
                    }
                }
            }

            // No design edge ends at this vertex, so the caller sets no key.
            if (possibleVertexLabels.Count == 0)
            {
                return null;
            }

            possibleVertexLabels.Sort((labelA, labelB) => labelA.DesignEdge.Master.ExportIdentifier.CompareTo(labelB.DesignEdge.Master.ExportIdentifier));

            return possibleVertexLabels[0];
        }

        /// <summary>
        /// Example: precision 0.01 accepts points 0.005 apart, while precision 0 needs exact
        /// equality.
        /// </summary>
        private bool ComparePointWithPrecision(Point left, Point right, double precision)
        {
            if (precision > 0)
            {
                return (left - right).Magnitude <= precision;
            }

            return left == right;
        }
        
        /// <summary>
        /// Linear search of the reverse list on every call.
        /// </summary>
        private bool EdgeIsReversed(Edge edge)
        {
            return _edgesToReverse.Contains(edge);
        }

        /// <summary>
        /// Sends an edge polyline with handles equal to point order; for example, three points give
        /// handles 0, 1, 2.
        /// </summary>
        private void SetTessellationForEdge(uint topoId, ICollection<Point> edgeTessellation)
        {
            var vertexHandleCount = (uint) edgeTessellation.Count;

            var points = new idlDSGePoint3d[vertexHandleCount];
            var handles = new uint[vertexHandleCount];
            int index = 0;
            foreach (Point tessVertex in edgeTessellation)
            {
                handles[index] = (uint) index;
                points[index].m_xyz = new double[3];
                points[index].m_xyz[0] = tessVertex.X;
                points[index].m_xyz[1] = tessVertex.Y;
                points[index++].m_xyz[2] = tessVertex.Z;
            }

            _newBrepCreator.SetTesselationForEdge(topoId, vertexHandleCount, handles, vertexHandleCount, points);
        }

        private bool IsPeriodicClosedEdge(Edge edge)
        {
            Curve edgeGeometry = edge.Geometry;

            if (edgeGeometry == null)
            {
                return false;
            }

            bool periodic = edgeGeometry.Parameterization.Form == ParamForm.Closed;

            if (!periodic)
            {
                return false;
            }

            bool xAlign = Accuracy.CompareLengths(edge.StartPoint.X, edge.EndPoint.X) == 0;
            bool yAlign = Accuracy.CompareLengths(edge.StartPoint.Y, edge.EndPoint.Y) == 0;
            bool zAlign = Accuracy.CompareLengths(edge.StartPoint.Z, edge.EndPoint.Z) == 0;

            return xAlign && yAlign && zAlign;
        }
        
        /// <summary>
        /// Creates the edge cell and its curve, by the kind of the edge's geometry, as ProcessFace
        /// does for faces. The edge's facets are set when the source tessellation holds them.
        /// </summary>
        private IABrTopoCell ProcessEdge(Edge edge, TessellationData tessellationData)
        {
            // The edge id is made first so facets can be attached before any geometry.
            // GetBodyTessellation only provides edge facets when it reuses the source
            // tessellation.
            uint topoId = _newBrepCreator.CreateEdge();
            if (tessellationData != null && tessellationData.EdgeTessellation != null &&
                tessellationData.EdgeTessellation.TryGetValue(edge, out ICollection<Point> edgeTessellation))
            {
                SetTessellationForEdge(topoId, edgeTessellation);
            }

            // Middle weight keeps facets but no curve geometry.
            if (_weightClass == eAttachWeightClass.eAttachWeightClassMiddle)
            {
                ProcessMiddleWeightEdge(topoId, edge);
                return ((MelmedexBRep)_brepCreator).get_Cell(topoId);
            }

            Curve curve = edge.Geometry;
            if (curve is Line line)
            {
                ProcessLineEdge(topoId, edge, line);
                return ((MelmedexBRep)_brepCreator).get_Cell(topoId);
            }

            if (curve is Circle circle)
            {
                ProcessCircleEdge(topoId, edge, circle);
                return ((MelmedexBRep)_brepCreator).get_Cell(topoId);
            }

            // A NURBS curve without data falls through to the calculated-curve path.
            var nurbsCurve = curve as NurbsCurve;
            if ((nurbsCurve != null) && (nurbsCurve.Data != null))
            {
                return ProcessNurbsEdge(topoId, edge, nurbsCurve);
            }

            ProcessGenericEdge(topoId, edge, curve);
            return ((MelmedexBRep)_brepCreator).get_Cell(topoId);
        }

        /// <summary>
        /// A line edge is sent only as its two end points, so its direction comes from their order
        /// alone.
        /// </summary>
        private void ProcessLineEdge(uint topoId, Edge edge, Line line)
        {
            var trimmedEdgeInterval = edge.Bounds;
            var edgeStart = edge.StartPoint;
            var edgeEnd = edge.EndPoint;

            // If the edge is reversed (in the list), or the necessary for awesome and wacky other reasons,
            // reverse the start and end points.
            bool reverseStartAndEnd = EdgeIsReversed(edge);

            // Example: in the reverse list and not IsReversed swaps the ends; in the list and
            // IsReversed keeps them; in neither keeps them.
            if (edge.IsReversed)
                reverseStartAndEnd = !reverseStartAndEnd;

            if (reverseStartAndEnd)
                Variables.Swap(ref edgeStart, ref edgeEnd);

            idlDSGePoint3d start = new idlDSGePoint3d() {m_xyz = new double[] { edgeStart.X, edgeStart.Y, edgeStart.Z } };
            idlDSGePoint3d end = new idlDSGePoint3d() {m_xyz = new double[] { edgeEnd.X, edgeEnd.Y, edgeEnd.Z } };
            _newBrepCreator.CreateLine(topoId, ref start, ref end);
        }

        /// <summary>
        /// Creates the circle from centre, axis, radius and end points, then packs the same values
        /// for an evaluator that aligns the edge with the circle over the edge bounds.
        /// </summary>
        private void ProcessCircleEdge(uint topoId, Edge edge, Circle circle)
        {
            Point edgeStart = edge.StartPoint;
            Point edgeEnd = edge.EndPoint;
            Point center = circle.Frame.Origin;
            Direction vecNormal = circle.Frame.DirZ;

            // If the edge is not reversed (in the list), or the necessary for awesome and wacky other reasons,
            // reverse the start and end points.
            bool reverseStartAndEnd = !EdgeIsReversed(edge);

            if (edge.IsReversed)
                reverseStartAndEnd = !reverseStartAndEnd;

            idlDSGePoint3d pntCenter =
                new idlDSGePoint3d() {m_xyz = new double[] { center.X, center.Y, center.Z } };
            idlDSGePoint3d pntStart =
                new idlDSGePoint3d() {m_xyz = new double[] { edgeStart.X, edgeStart.Y, edgeStart.Z } };
            idlDSGePoint3d pntEnd = new idlDSGePoint3d() {m_xyz = new double[] { edgeEnd.X, edgeEnd.Y, edgeEnd.Z } };
            idlDSGeVector3d vecNml =
                new idlDSGeVector3d() {m_xyz = new double[] { vecNormal.X, vecNormal.Y, vecNormal.Z } };
            // The last argument is 1 unless exactly one of reverse-list membership and IsReversed
            // holds; for example, an edge in neither passes 1.
            _newBrepCreator.CreateCircle(topoId, ref pntCenter, ref vecNml, circle.Radius, ref pntStart, ref pntEnd,
                reverseStartAndEnd ? 1 : 0);

            var trimmedEdgeInterval = edge.Bounds;
            // id holds the flag, and dd holds fifteen doubles: bounds (2), start (3), end (3),
            // centre (3), normal (3) and radius (1).
            int[] id = { reverseStartAndEnd ? 1 : 0 };
            double[] dd =
            {
                trimmedEdgeInterval.Start, trimmedEdgeInterval.End,
                edgeStart.X, edgeStart.Y, edgeStart.Z,
                edgeEnd.X, edgeEnd.Y, edgeEnd.Z,
                center.X, center.Y, center.Z, 
                vecNormal.X, vecNormal.Y, vecNormal.Z,
                circle.Radius
            };

            var evaluator = new EdgeEvaluator(edge, circle, id, dd);
            _newBrepCreator.MakeSureEdgeAlignsWithCircle(topoId,
                trimmedEdgeInterval.Start, trimmedEdgeInterval.End, evaluator);
        }

        /// <summary>
        /// Expands the knots, then treats a clamped periodic curve as non-periodic unless an open
        /// edge crosses the seam, and builds the curve data and a packed evaluator. If creating or
        /// aligning the curve throws a COM exception, the curve is fitted from the evaluator
        /// instead.
        /// </summary>
        private IABrTopoCell ProcessNurbsEdge(uint topoId, Edge edge, NurbsCurve nurbsCurve, bool isTrimmed = false)
        {
            NurbsData data = nurbsCurve.Data;
            int degree = data.Degree;
            IList<double> knotVector = GetKnotVector(data.Knots);
            // Example: degree 2 with knots 0×3, 0.5×1, 1×3 gives the vector 0,0,0,0.5,1,1,1 and
            // the range [0,1].
            Interval range = GetRange(degree, knotVector);
            bool periodic = data.IsPeriodic;

            // When a trimmed edge has a periodic geometry, technically it too can be periodic.
            // In such a case we need to return false here so we get processed by ProcessGenericEdge.
            // The trick here is to understand if an edge is "malleable" as periodic or not.
            Interval edgeTrimInterval = edge.Bounds;
            // Only a periodic curve that is also clamped at both ends is examined; an unclamped
            // periodic curve stays periodic.
            if (periodic && IsClamped(data))
            {
                // An edge with two distinct vertices that crosses the seam goes to the
                // calculated-curve path; any other clamped periodic case is sent as non-periodic.
                if (edge.StartVertex != edge.EndVertex && SpansSeam(edgeTrimInterval, range))
                {
                    ProcessGenericEdge(topoId, edge, nurbsCurve);
                    return ((MelmedexBRep)_brepCreator).get_Cell(topoId);
                }

                periodic = false;
            }

            // Example: not in the reverse list and not IsReversed gives true; exactly one of the
            // two gives false; both give true.
            bool isReversed = !EdgeIsReversed(edge);
            if (edge.IsReversed) isReversed = !isReversed;

            var nurbsCrvData = new MelmedexNurbsCurveData();
            nurbsCrvData.set_Flags(data.IsClosed ? 1 : 0, periodic ? 1 : 0, nurbsCurve.IsRational ? 1 : 0);
            uint NumberofControlPoints = (uint)nurbsCurve.ControlPoints.Length;

            var ctrlPoints = new idlDSGePoint3d[NumberofControlPoints];
            double[] weights = null;

            // Control points go across as xyz triples in order, with weights in a parallel array
            // only for rational curves.
            if (nurbsCurve.IsRational)
            {
                weights = new double[NumberofControlPoints];
                for (int i = 0; i < NumberofControlPoints; i++)
                {
                    ctrlPoints[i].m_xyz = new double[3];
                    ctrlPoints[i].m_xyz[0] = nurbsCurve.ControlPoints[i].Position.X;
                    ctrlPoints[i].m_xyz[1] = nurbsCurve.ControlPoints[i].Position.Y;
                    ctrlPoints[i].m_xyz[2] = nurbsCurve.ControlPoints[i].Position.Z;
                    weights[i] = nurbsCurve.ControlPoints[i].Weight;
                }
            }
            else
            {
                for (int i = 0; i < NumberofControlPoints; i++)
                {
                    ctrlPoints[i].m_xyz = new double[3];
                    ctrlPoints[i].m_xyz[0] = nurbsCurve.ControlPoints[i].Position.X;
                    ctrlPoints[i].m_xyz[1] = nurbsCurve.ControlPoints[i].Position.Y;
                    ctrlPoints[i].m_xyz[2] = nurbsCurve.ControlPoints[i].Position.Z;
                }
            }
            nurbsCrvData.set_ControlPoints(NumberofControlPoints, ctrlPoints);

            if (nurbsCurve.IsRational)
            {
                nurbsCrvData.set_Weights(NumberofControlPoints, weights);
            }

            uint KnotsCount = (uint)knotVector.Count;
            var knots = new double[KnotsCount];
            for (int i = 0; i < KnotsCount; i++)
            {
                knots[i] = knotVector[i];
            }
            nurbsCrvData.set_Knots(KnotsCount, knots);

            nurbsCrvData.Degree = (byte)degree;
            nurbsCrvData.KnotTolerance = Accuracy.LinearResolution;
            // The period is the domain span only for periodic curves; for example, the range [0,1]
            // gives 1.
            nurbsCrvData.Period = periodic ? range.Span : 0.0;
            
            var nurbCreateData = new int[8];
            // Layout: reversed, rational, closed and periodic flags, a zero, then the control
            // point count, knot count and degree.
            nurbCreateData[0] = isReversed ? 0b0001 : 0b0000;
            nurbCreateData[1] = nurbsCurve.IsRational ? 0b0001 : 0b0000;
            nurbCreateData[2] = data.IsClosed ? 0b0001 : 0b0000;
            nurbCreateData[3] = periodic ? 0b0001 : 0b0000;
            nurbCreateData[4] = 0;
            nurbCreateData[5] = nurbsCurve.ControlPoints.Length;
            nurbCreateData[6] = knotVector.Count;
            nurbCreateData[7] = degree;

            // Four header values, three per control point, every knot, and one weight per control
            // point when rational; for example, 4 rational points and 8 knots give 4+12+8+4 = 28.
            var dataCount = 4 + 3 * nurbsCurve.ControlPoints.Length + knotVector.Count;
            if (nurbsCurve.IsRational)
            {
                dataCount += nurbsCurve.ControlPoints.Length;
            }

            var doubles = new double[dataCount];
            var index = 0;

            var bounds = edge.Bounds;
            // A curve that was already trimmed is bounded by its own knot range; otherwise the
            // edge trim bounds are used. Period and the third double both use the curve's domain
            // span.
            var start = isTrimmed ? range.Start : bounds.Start;
            var end = isTrimmed ? range.End : bounds.End;
            doubles[index++] = start;
            doubles[index++] = end;
            doubles[index++] = periodic ? range.Span : 0;
            // The header is start, end, the period or 0, then LinearResolution.
            doubles[index++] = Accuracy.LinearResolution;

            foreach (ControlPoint controlPoint in nurbsCurve.ControlPoints)
            {
                doubles[index++] = controlPoint.Position.X;
                doubles[index++] = controlPoint.Position.Y;
                doubles[index++] = controlPoint.Position.Z;
            }

            foreach (var knot in knotVector)
            {
                doubles[index++] = knot;
            }

            if (nurbsCurve.IsRational)
            {
                foreach (ControlPoint controlPoint in nurbsCurve.ControlPoints)
                {
                    doubles[index++] = controlPoint.Weight;
                }
            }

            var evaluator = new EdgeEvaluator(edge, nurbsCurve, nurbCreateData, doubles);

            // Creation and alignment share one try block, so a failure in either leads to fitting
            // over the same start and end.
            try
            {
                _newBrepCreator.CreateNurbsCurve(topoId, nurbsCrvData, isReversed ? 1 : 0);
                _newBrepCreator.MakeSureEdgeAlignsWithNurbsCurve(topoId, start, end, evaluator);
            }
            catch (System.Runtime.InteropServices.COMException)
            {
                Trace.WriteLine("Exception creating Nurbs Curve");

                _newBrepCreator.CreateNurbsCurveByFitting(topoId, start, end, evaluator, isReversed ? 1 : 0);
            }
            return ((MelmedexBRep)_brepCreator).get_Cell(topoId);
        }

        /// <summary>
        /// Builds a calculated curve from an evaluator over the edge bounds. Any exception posts a
        /// warning and leaves the edge with no geometry, so the transfer goes on.
        /// </summary>
        private void ProcessGenericEdge(uint topoId, Edge edge, Curve curve)
        {
            bool isReversed = !EdgeIsReversed(edge);

            if (edge.IsReversed)
                isReversed = !isReversed;
            // Same flag rule as NURBS edges: 1 unless exactly one of reverse-list membership and
            // IsReversed holds.
            int[] id = { isReversed ? 1 : 0 };

            Interval bounds = edge.Bounds;
            double[] dd = {bounds.Start, bounds.End};
            var evaluator = new EdgeEvaluator(edge, curve, id, dd);

            try
            {
                _newBrepCreator.CreateCalculatedCurve(topoId, bounds.Start, bounds.End, evaluator, isReversed ? 1 : 0);
            }
            catch
            {
                _plugin.PostWarningMessage(Properties.Resources.InvalidEdgeGeometry);
                _newBrepCreator.CreateNoGeometryCurve(topoId);
            }
        }

        private void ProcessMiddleWeightEdge(uint topoId, Edge edge)
        {
            _newBrepCreator.CreateNoGeometryCurve(topoId);
        }

        #region Shared Topology
        /// <summary>
        /// Spreads one vertex cell through shared edge groups. For each edge at the vertex, every
        /// other occurrence in its group gives up its end nearer the vertex; that end is mapped to
        /// the same cell and walked in turn. For example, an occurrence starting 0.1 from the
        /// vertex and ending 5 away maps its start vertex.
        /// </summary>
        private void ProcessSharedVertices(Vertex vertex, IABrTopoCell vertexCell, TransferShareTopologyGroupsInfo shareTopologyGroupsInfo, HashSet<Edge> visitedEdges)
        {
            Point vertexPoint = vertex.Position;
            foreach (var edge in vertex.Edges)
            {
                if (visitedEdges.Add(edge))
                {
                    ICollection<Edge> edgeGroup = shareTopologyGroupsInfo.GetSharedEdgeGroup(edge);
                    if (edgeGroup != null && edgeGroup.Count > 1)
                    {
                        foreach (Edge edgeOccurrence in edgeGroup)
                        {
                            // Occurrences without both end vertices are skipped; visitedEdges.Add
                            // marks each occurrence so it is handled once.
                            if (edgeOccurrence != edge && visitedEdges.Add(edgeOccurrence) &&
                                edgeOccurrence.StartVertex != null && edgeOccurrence.EndVertex != null)
                            {
                                Point startPoint = edgeOccurrence.StartVertex.Position;
                                Point endPoint = edgeOccurrence.EndVertex.Position;
                                // Equal distances fall to the start vertex.
                                if (DistanceSquared(startPoint, vertexPoint) >
                                    DistanceSquared(endPoint, vertexPoint))
                                {
                                    _vertexDictionary[edgeOccurrence.EndVertex] = vertexCell;
                                    ProcessSharedVertices(edgeOccurrence.EndVertex, vertexCell, shareTopologyGroupsInfo,
                                        visitedEdges);
                                }
                                else
                                {
                                    _vertexDictionary[edgeOccurrence.StartVertex] = vertexCell;
                                    ProcessSharedVertices(edgeOccurrence.StartVertex, vertexCell,
                                        shareTopologyGroupsInfo, visitedEdges);
                                }
                            }
                        }
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// Determines if the edge bounds span a seam in the range provided.
        /// </summary>
        /// <param name="bounds">Edge trimming bounds.</param>
        /// <param name="range">Underlying spline domain range.</param>
        /// <returns><c>True</c> if the bounds span the seam in the range.</returns>
        private static bool SpansSeam(Interval bounds, Interval range)
        {
            // Counts whole periods from the range start: with range [0,1], bounds [0.8,1.2] give 0
            // and 1, so the seam is spanned, while [0.2,0.7] gives 0 and 0.
            int seamCrossingCountStart = (int) Math.Floor((bounds.Start - range.Start) / range.Span);
            int seamCrossingCountEnd = (int) Math.Floor((bounds.End - range.Start) / range.Span);
            return seamCrossingCountStart < seamCrossingCountEnd;
        }
        
        /// <summary>
        /// Squared distance saves a square root; callers compare it with squared thresholds, such
        /// as 1e-8 for 0.0001.
        /// </summary>
        private static double DistanceSquared(Point first, Point second)
        {
            return (first.X - second.X) * (first.X - second.X) + (first.Y - second.Y) * (first.Y - second.Y) +
                   (first.Z - second.Z) * (first.Z - second.Z);
        }

        /// <summary>
        /// Example: order 3 with end knot multiplicities 3 and 3 is clamped; 2 and 3 is not.
        /// </summary>
        private static bool IsClamped(NurbsData data)
        {
            IList<Knot> knots = data.Knots;
            int order = data.Order;

            return ((knots.GetHead().Multiplicity == order) && (knots.GetTail().Multiplicity == order));
        }

        /// <summary>
        /// The usable domain runs from knot index degree to index count-1-degree; for example,
        /// degree 2 with seven knots uses indices 2 and 4.
        /// </summary>
        private static Interval GetRange(int degree, IList<double> knotVector)
        {
            int n = degree;
            int m = knotVector.Count - 1 - degree;
            return Interval.Create(knotVector[n], knotVector[m]);
        }

        /// <summary>
        /// Each distinct knot is repeated by its multiplicity, giving the flat vector the creator
        /// expects.
        /// </summary>
        private static IList<double> GetKnotVector(IEnumerable<Knot> knots)
        {
            List<double> result = new List<double>();
            foreach (Knot knot in knots)
            {
                for (int i = 0; i < knot.Multiplicity; i++)
                {
                    result.Add(knot.Parameter);
                }
            }
            return result;
        }
        
        public uint GetTopoId(Face face)
        {
            if (_faceDictionary.TryGetValue(face, out IABrTopoCell faceCell))
            {
                return faceCell.Id;
            }

            return 0;
        }
        
        /// <summary>
        /// Scans with == instead of a keyed lookup, so the match follows MeshFace equality; 0 when
        /// no cell exists.
        /// </summary>
        public uint GetTopoId(MeshFace meshFace)
        {
            foreach (var pair in _faceMeshDictionary)
            {
                if (pair.Key == meshFace)
                {
                    return pair.Value.Id;
                }
            }

            return 0;
        }

        public IABrTopoCell GetTopoCell(Face face)
        {
            if (_faceDictionary.TryGetValue(face, out IABrTopoCell faceCell))
            {
                return faceCell;
            }

            return null;
        }
        
        /// <summary>
        /// Builds each face cell once. A missing or empty tessellation only posts a warning; then
        /// geometry, loops, interior imprinted vertices and the reference key are added before the
        /// cell is cached.
        /// </summary>
        private IABrTopoCell CreateFaceCell(Face face, TessellationData tessellationData, TransferShareTopologyGroupsInfo shareTopologyGroupsInfo)
        {
            if (!_faceDictionary.TryGetValue(face, out IABrTopoCell faceCell))
            {
                tessellationData.FaceTessellation.TryGetValue(face, out var tessellation);
                if (tessellation == null || tessellation.Facets.Count == 0)
                {
                    _plugin.PostWarningMessage(Properties.Resources.FaceWithoutFacetsWarning);
                }

                faceCell = ProcessFace(face, tessellation);
                if (faceCell == null)
                    return null;

                // Loop edges and vertices come from the edge and vertex caches, so a neighbouring
                // face that was already built shares them.
                ProcessLoops(face, faceCell, shareTopologyGroupsInfo, tessellationData);

                int degenerateFaceMultiple = 0;

                if (_faceToImprintedVertices.TryGetValue(face, out var imprintedVertices))
                {
                    foreach (var imprintedVertex in imprintedVertices)
                    {
                        var vertexCell = CreateVertexCell(imprintedVertex.Point);
                        // Each interior imprinted point gets its own degenerate frame with an
                        // inner use, and the running index 0, 1, 2 goes into its label.
                        AddDegenerateVertex(faceCell, vertexCell, eABrUseClass.kABrUseClassInner, face, degenerateFaceMultiple++);
                        imprintedVertex.VertexId = vertexCell.Id;
                        SetRefKey(_brepCreator, vertexCell, imprintedVertex.Label);
                        _imprintedVertices.Add(imprintedVertex);
                    }
                }

                if (_preferences.CadAssociativity)
                {
                    if (_topologyToLabel.TryGetValue(face, out var faceLabel))
                    {
                        SetRefKey(faceCell, faceLabel);
                    }
                    else
                    {
                        // A face without a mapped label still gets a key built from the face
                        // itself.
                        faceLabel = new SimpleLabel(face);
                        SetRefKey(faceCell, faceLabel);
                    }
                }

                // Cached only after all parts are built, so the early return for a face seen
                // before skips all of this.
                _faceDictionary[face] = faceCell;
            }

            return faceCell;
        }

        /// <summary>
        /// The first mesh face is the cache key; First throws on a mesh body with no faces.
        /// </summary>
        private IABrTopoCell CreateFaceCell(MeshBodyInfo meshBodyInfo)
        {
            MeshFace meshFace = meshBodyInfo.AllMeshFaceIdsToMeshFace.First().Value;
            IABrTopoCell faceCell;
            if (!_faceMeshDictionary.TryGetValue(meshFace,out faceCell))
            {
                faceCell = ProcessFace(meshBodyInfo);

                _faceMeshDictionary[meshFace] = faceCell;

                if (_preferences.CadAssociativity)
                {
                    SetRefKey(faceCell, meshBodyInfo.FaceLabel);
                }
            }

            return faceCell;
        }

        /// <summary>
        /// A loop without fins becomes a degenerate vertex frame. Other loops get a frame of the
        /// loop's class and one wire use per fin, in fin order.
        /// </summary>
        private void ProcessLoops(Face face, IABrTopoCell faceCell, TransferShareTopologyGroupsInfo shareTopologyGroupsInfo, TessellationData tessellationData)
        {
            int loopCount = 0;

            foreach (Loop loop in face.Loops)
            {
                var fins = loop.Fins;
                // A loop with no fins stands for a single point, whose vertex becomes a degenerate
                // vertex use on the face.
                if (fins.Count == 0)
                {
                    var vertex = loop.Vertices.GetSingleMember();
                    var vertexCell = CreateVertexCell(vertex, shareTopologyGroupsInfo);

                    if (_vertexToImprintedVertices.TryGetValue(vertex, out var imprintedVertices))
                    {
                        AddDegenerateVertex(faceCell, vertexCell, eABrUseClass.kABrUseClassEmbedding, face, loopCount++);
                        foreach (var imprintedVertex in imprintedVertices)
                        {
                            imprintedVertex.VertexId = vertexCell.Id;
                        }
                    }
                    else
                    {
                        AddDegenerateVertex(faceCell, vertexCell, eABrUseClass.kABrUseClassStart, face, loopCount++);
                    }
                }
                else
                {
                    // One frame per finned loop keeps the fin uses of each loop together.
                    uint loopTopoId = _newBrepCreator.CreateTopoFrame(faceCell.Id, GetLoopFrameClass(loop));
                    var loopFrame = ((MelmedexBRep) _brepCreator).get_TopoFrame(loopTopoId);

                    foreach (Fin fin in fins)
                    {
                        Edge edge = fin.Edge;
                        // Orientation is 1 for a forward fin; the reverse list flips it, and a
                        // shared substitute running the other way flips it again. For example, a
                        // reversed fin (0) on an edge in the list gives 1, and 0 again if the
                        // shared edge runs opposite.
                        int edgeOrientation = fin.IsReversed ? 0 : 1;
                        if (EdgeIsReversed(edge))
                        {
                            edgeOrientation = 1 - edgeOrientation;
                        }

                        if (!IncubatorOptions.ScaffoldingAttributes && shareTopologyGroupsInfo != null && shareTopologyGroupsInfo.ContainsShareTopology())
                        {
                            edge = shareTopologyGroupsInfo.GetSharedEdge(edge);
                            if (edge != fin.Edge && !AreEdgesHavingSameOrientation(fin.Edge, edge))
                            {
                                edgeOrientation = edgeOrientation == 0 ? 1 : 0;
                            }
                        }
                        
                        // CreateEdgeCell returns the cached cell for an edge already made by a
                        // neighbouring face, so a shared edge gets two fin uses on one cell.
                        IABrTopoCell edgeCell = CreateEdgeCell(edge, shareTopologyGroupsInfo, tessellationData);
                        var fintopoUse = _newBrepCreator.CreateTopoUse(faceCell.Id, edgeCell.Id, loopFrame.Id, edgeOrientation, eABrUseClass.kABrUseClassWire);
                        var topoUse = ((MelmedexBRep)_brepCreator).get_TopoUse(fintopoUse);
                    }
                }
            }
        }
        /// <summary>
        /// Every call adds a new degenerate frame to the face, holding one vertex use with
        /// orientation 1, and labels the vertex from the face and the index, whether or not
        /// CadAssociativity is on.
        /// </summary>
        public void AddDegenerateVertex(IABrTopoCell faceCell, IABrTopoCell vertexCell, eABrUseClass use, Face face, int degenerateVertexCount)
        {
            uint topoFrameId =_newBrepCreator.CreateTopoFrame(faceCell.Id, eABrFrameClass.kABrFrameClassDegenerate);
            IABrTopoFrame topoFrame = ((MelmedexBRep) _brepCreator).get_TopoFrame(topoFrameId);
            var vertexLabel = CreateDegenerateVertexLabel(face, degenerateVertexCount);
            SetRefKey(vertexCell, vertexLabel);
            _newBrepCreator.CreateTopoUse(faceCell.Id, vertexCell.Id, topoFrame.Id, 1, use);
        }

        private TopologyLabel CreateDegenerateVertexLabel(Face face, int index)
        {
            // A face with no label mapped falls back to a label built from the face.
            if (_topologyToLabel.TryGetValue(face, out var faceLabel) && faceLabel is SimpleLabel simpleFaceLabel)
            {
                // Example: index 2 gives a label built from the face label, "DV" and 2.
                return new SimpleLabel(simpleFaceLabel, "DV", index);
            }
            return new SimpleLabel(face, index);
        }

        /// <summary>
        /// When the second edge has two distinct end vertices at different positions, direction
        /// agrees if the first edge's start is not farther from the second's start than from its
        /// end. Otherwise, as for closed edges, tangents are compared at the first edge's mid
        /// parameter.
        /// </summary>
        private bool AreEdgesHavingSameOrientation(Edge firstEdge, Edge secondEdge)
        {
            Vertex secondEdgeEndVertex = secondEdge.EndVertex;
            Vertex secondEdgeStartVertex = secondEdge.StartVertex;
            if (secondEdgeStartVertex != null && secondEdgeEndVertex != null && 
                secondEdgeStartVertex != secondEdgeEndVertex && !secondEdgeStartVertex.Position.Equals(secondEdgeEndVertex.Position))
            {
                // Equal distances count as the same direction.
                Point firstEdgeStartPoint = firstEdge.StartVertex.Position;
                if (DistanceSquared(firstEdgeStartPoint, secondEdgeStartVertex.Position) > DistanceSquared(firstEdgeStartPoint, secondEdgeEndVertex.Position))
                {
                    return false;
                }
                return true;
            }

            Interval firstCurveBounds = firstEdge.Bounds;
            // Example: bounds [2,6] give parameter 4.
            double parameter = firstCurveBounds.Start + 0.5 * firstCurveBounds.Span;
            CurveEvaluation firstCurveEvaluation = firstEdge.Geometry.Evaluate(parameter);
            Direction firstCurveTangent = firstCurveEvaluation.Tangent;
            Direction secondCurveTangent = secondEdge.Geometry.ProjectPoint(firstCurveEvaluation.Point).Tangent;
            
            // Tangents at most 60 degrees apart mean the curves run the same way, so the edges
            // agree when their reversed flags agree.
            if(Vector.Dot(firstCurveTangent.UnitVector,secondCurveTangent.UnitVector) < 0.5)
            {
                return firstEdge.IsReversed != secondEdge.IsReversed;
            }

            return firstEdge.IsReversed == secondEdge.IsReversed;
        }

        /// <summary>
        /// A null tessellation sends nothing and leaves the face without facets. Otherwise facet
        /// indices and vertex positions with normals are copied into interop arrays in order.
        /// </summary>
        private void SetTessellationForFace(uint topoId, FaceTessellation tessellation)
        {
            if (tessellation != null)
            {
                var facetCount = (uint) tessellation.Facets.Count;
                var indicies = new AnsFacetIndex[facetCount];
                int index = 0;
                foreach (Facet tessFacet in tessellation.Facets)
                {
                    indicies[index].index0 = (uint) tessFacet.Vertex0;
                    indicies[index].index1 = (uint) tessFacet.Vertex1;
                    indicies[index++].index2 = (uint) tessFacet.Vertex2;
                }

                var vertexCount = (uint) tessellation.Vertices.Count;
                var points = new idlDSGePoint3d[vertexCount];
                var normals = new idlDSGeVector3d[vertexCount];
                index = 0;
                foreach (PositionNormalTextured tessVertex in tessellation.Vertices)
                {
                    points[index].m_xyz = new double[3];
                    normals[index].m_xyz = new double[3];
                    points[index].m_xyz[0] = tessVertex.Position.X;
                    normals[index].m_xyz[0] = tessVertex.Normal.X;
                    points[index].m_xyz[1] = tessVertex.Position.Y;
                    normals[index].m_xyz[1] = tessVertex.Normal.Y;
                    points[index].m_xyz[2] = tessVertex.Position.Z;
                    normals[index++].m_xyz[2] = tessVertex.Normal.Z;
                }

                _newBrepCreator.SetTesselationForFace(topoId, facetCount, indicies, vertexCount, points, normals);
            }
        }

        /// <summary>
        /// Mesh vertices are renumbered in order of first use, and each facet takes its first three
        /// vertices. For example, facets on mesh vertices (7,3,9) and (3,9,4) become (0,1,2) and
        /// (1,2,3), with four vertices.
        /// </summary>
        private void SetTessellationForFace(uint topoId, MeshBodyInfo meshBodyInfo)
        {
            var facetCount = (uint) meshBodyInfo.AllMeshFaceIdsToMeshFace.Count;
            var indicies = new AnsFacetIndex[facetCount];
            int index = 0;
            List<MeshVertex> meshVertices = new List<MeshVertex>();
            Dictionary<int, uint> index2VertexMap = new Dictionary<int, uint>();
            uint vertexIndex = 0;
            foreach (MeshFace meshFace in meshBodyInfo.AllMeshFaceIdsToMeshFace.Values)
            {
                List<uint> facets = new List<uint>();
                foreach (MeshVertex vertex in meshFace.Vertices)
                {
                    uint nodeIndex;

                    if (!index2VertexMap.TryGetValue(vertex.Index, out nodeIndex))
                    {
                        nodeIndex = vertexIndex++;
                        index2VertexMap[vertex.Index] = nodeIndex;
                        meshVertices.Add(vertex);
                    }
                    facets.Add(nodeIndex);
                }

                indicies[index].index0 = facets[0];
                indicies[index].index1 = facets[1];
                indicies[index++].index2 = facets[2];
            }

            var vertexCount = (uint) index2VertexMap.Count;
            var points = new idlDSGePoint3d[vertexCount];
            var normals = new idlDSGeVector3d[vertexCount];
            index = 0;
            foreach (MeshVertex tessVertex in meshVertices)
            {
                // Positions and normals go through the mesh body's transform; the normal is that
                // of the vertex's first adjacent mesh face.
                var transformedPoint = meshBodyInfo.Transform*tessVertex.Position;
                var normal = tessVertex.Faces.First().Normal;
                var transformedNormal = meshBodyInfo.Transform*normal;
                points[index].m_xyz = new double[3];
                normals[index].m_xyz = new double[3];
                points[index].m_xyz[0] = transformedPoint.X;
                normals[index].m_xyz[0] = transformedNormal.X;
                points[index].m_xyz[1] = transformedPoint.Y;
                normals[index].m_xyz[1] = transformedNormal.Y;
                points[index].m_xyz[2] = transformedPoint.Z;
                normals[index++].m_xyz[2] = transformedNormal.Z;
            }

            _newBrepCreator.SetTesselationForFace(topoId, facetCount, indicies, vertexCount, points, normals);
        }

        /// <summary>
        /// Creates the face id and its facets first, then geometry by surface kind; middle-class
        /// faces keep only facets.
        /// </summary>
        private IABrTopoCell ProcessFace(Face face, FaceTessellation tessellation)
        {
            uint topoId = _newBrepCreator.CreateFace();
            SetTessellationForFace(topoId, tessellation);

            if (_weightClass == eAttachWeightClass.eAttachWeightClassMiddle)
            {
                ProcessMiddleWeightFace(topoId, face, tessellation);
                return ((MelmedexBRep)_brepCreator).get_Cell(topoId);
            }

            Surface surface = face.Geometry;
            if (surface is Plane plane)
            {
                ProcessPlaneFace(topoId, face, plane, tessellation);
                return ((MelmedexBRep)_brepCreator).get_Cell(topoId);
            }

            if (surface is Cylinder cylinder)
            {
                ProcessCylinderFace(topoId, face, cylinder, tessellation);
                return ((MelmedexBRep)_brepCreator).get_Cell(topoId);
            }

            if (surface is Cone cone)
            {
                ProcessConeFace(topoId, face, cone, tessellation);
                return ((MelmedexBRep)_brepCreator).get_Cell(topoId);
            }

            if (surface is Sphere sphere)
            {
                ProcessSphereFace(topoId, face, sphere, tessellation);
                return ((MelmedexBRep)_brepCreator).get_Cell(topoId);
            }

            if (surface is Torus torus)
            {
                ProcessTorusFace(topoId, face, torus, tessellation);
                return ((MelmedexBRep)_brepCreator).get_Cell(topoId);
            }

            // A procedural surface first tries a trimmed spline from the face, then a spline over
            // the face's UV box that must pass vertex validation, and otherwise a calculated
            // surface.
            if (surface is ProceduralSurface procSrf)
            {
                bool isTrimmed;
                NurbsSurface nurbsSrf = face.SurfaceAsTrimmedSpline2(out isTrimmed);
                if (nurbsSrf != null)
                {
                    ProcessNurbsFace(topoId, face, nurbsSrf, tessellation, true, isTrimmed);
                    return ((MelmedexBRep)_brepCreator).get_Cell(topoId);
                }

                nurbsSrf = procSrf.AsSpline(face.BoxUV);
                if ((nurbsSrf != null) && ProcessNurbsFace(topoId, face, nurbsSrf, tessellation, false, face.IsReversed, true))
                {
                    return ((MelmedexBRep)_brepCreator).get_Cell(topoId);
                }

                ProcessGenericFace(topoId, face, surface, tessellation);
                return ((MelmedexBRep) _brepCreator).get_Cell(topoId);
            }

            // A NURBS surface without U data goes to the calculated-surface path.
            var nurbsSurface = surface as NurbsSurface;
            if ((nurbsSurface != null) && (nurbsSurface.DataU != null))
            {
                ProcessNurbsFace(topoId, face, nurbsSurface, tessellation, false, face.IsReversed);
                return ((MelmedexBRep)_brepCreator).get_Cell(topoId);
            }

            ProcessGenericFace(topoId, face, surface, tessellation);
            return ((MelmedexBRep)_brepCreator).get_Cell(topoId);
        }

        /// <summary>
        /// Mesh faces carry only facets and no surface geometry.
        /// </summary>
        private IABrTopoCell ProcessFace(MeshBodyInfo meshBodyInfo)
        {
            uint topoId = _newBrepCreator.CreateFace();
            SetTessellationForFace(topoId, meshBodyInfo);
            _newBrepCreator.CreateNoGeometrySurface(topoId);

            return ((MelmedexBRep) _brepCreator).get_Cell(topoId);
        }
        
        /// <summary>
        /// Sends the plane origin and normal, a sense flag of 1 unless the face is reversed, and
        /// the face's bounding box corners. It then aligns the face with an evaluator over its UV
        /// box.
        /// </summary>
        private void ProcessPlaneFace(uint topoId, Face face, Plane plane, FaceTessellation tessellation)
        {
            Box bounds = face.GetBoundingBox(Matrix.Identity, true);
            double[] p = new double[3];
            double[] p1 = new double[3];
            p[0] = bounds.MinCorner.X;
            p[1] = bounds.MinCorner.Y;
            p[2] = bounds.MinCorner.Z;
            p1[0] = bounds.MaxCorner.X;
            p1[1] = bounds.MaxCorner.Y;
            p1[2] = bounds.MaxCorner.Z;
            Point origin = plane.Frame.Origin;
            Direction dirZ = plane.Frame.DirZ;
            idlDSGePoint3d point = new idlDSGePoint3d {m_xyz = new double[] {origin.X, origin.Y, origin.Z}};
            idlDSGeVector3d vector = new idlDSGeVector3d {m_xyz = new double[] {dirZ.X, dirZ.Y, dirZ.Z}};
            _newBrepCreator.CreatePlane(topoId, ref point, ref vector, face.IsReversed ? 0 : 1, p, p1);
            var boxUV = face.BoxUV;
            // rangeV holds the U range and rangeV1 the V range, in that argument order.
            double[] rangeV = {boxUV.RangeU.Start, boxUV.RangeU.End};
            double[] rangeV1 = {boxUV.RangeV.Start, boxUV.RangeV.End};
            IABrEvaluator evaluator = new FaceEvaluator(face, plane, tessellation);

            _newBrepCreator.MakeSureFaceAlignsWithPlane(topoId, rangeV, rangeV1, evaluator);
        }

        /// <summary>
        /// Same steps as the plane, with the cylinder radius added.
        /// </summary>
        private void ProcessCylinderFace(uint topoId, Face face, Cylinder cylinder, FaceTessellation tessellation)
        {
            Box bounds = face.GetBoundingBox(Matrix.Identity, true);
            double[] p = new double[3];
            double[] p1 = new double[3];
            p[0] = bounds.MinCorner.X;
            p[1] = bounds.MinCorner.Y;
            p[2] = bounds.MinCorner.Z;
            p1[0] = bounds.MaxCorner.X;
            p1[1] = bounds.MaxCorner.Y;
            p1[2] = bounds.MaxCorner.Z;
            Point origin = cylinder.Frame.Origin;
            Direction dirZ = cylinder.Frame.DirZ;
            idlDSGePoint3d point = new idlDSGePoint3d {m_xyz = new double[] {origin.X, origin.Y, origin.Z}};
            idlDSGeVector3d vector = new idlDSGeVector3d {m_xyz = new double[] {dirZ.X, dirZ.Y, dirZ.Z}};
            _newBrepCreator.CreateCylinder(topoId, ref point, ref vector, cylinder.Radius, face.IsReversed ? 0 : 1, p,
                p1);
            var boxUV = face.BoxUV;
            double[] rangeV = {boxUV.RangeU.Start, boxUV.RangeU.End};
            double[] rangeV1 = {boxUV.RangeV.Start, boxUV.RangeV.End};
            IABrEvaluator evaluator = new FaceEvaluator(face, cylinder, tessellation);

            _newBrepCreator.MakeSureFaceAlignsWithCylinder(topoId, rangeV, rangeV1, evaluator);
        }

        private void ProcessConeFace(uint topoId, Face face, Cone cone, FaceTessellation tessellation)
        {
            Box bounds = face.GetBoundingBox(Matrix.Identity, true);
            double[] p = new double[3];
            double[] p1 = new double[3];
            p[0] = bounds.MinCorner.X;
            p[1] = bounds.MinCorner.Y;
            p[2] = bounds.MinCorner.Z;
            p1[0] = bounds.MaxCorner.X;
            p1[1] = bounds.MaxCorner.Y;
            p1[2] = bounds.MaxCorner.Z;
            Point origin = cone.Frame.Origin;
            Direction dirZ = cone.Frame.DirZ;
            idlDSGePoint3d point = new idlDSGePoint3d {m_xyz = new double[] {origin.X, origin.Y, origin.Z}};
            idlDSGeVector3d vector = new idlDSGeVector3d {m_xyz = new double[] {dirZ.X, dirZ.Y, dirZ.Z}};
            // The half angle goes across as its sine and cosine; for example, a 30 degree half
            // angle sends 0.5 and about 0.866.
            _newBrepCreator.CreateCone(topoId, ref point, ref vector, cone.Radius, Math.Sin(cone.HalfAngle),
                Math.Cos(cone.HalfAngle), face.IsReversed ? 0 : 1, p, p1);
            var boxUV = face.BoxUV;
            double[] rangeV = {boxUV.RangeU.Start, boxUV.RangeU.End};
            double[] rangeV1 = {boxUV.RangeV.Start, boxUV.RangeV.End};
            IABrEvaluator evaluator = new FaceEvaluator(face, cone, tessellation);

            _newBrepCreator.MakeSureFaceAlignsWithCone(topoId, rangeV, rangeV1, evaluator);
        }

        private void ProcessSphereFace(uint topoId, Face face, Sphere sphere, FaceTessellation tessellation)
        {
            Box bounds = face.GetBoundingBox(Matrix.Identity, true);
            double[] p = new double[3];
            double[] p1 = new double[3];
            p[0] = bounds.MinCorner.X;
            p[1] = bounds.MinCorner.Y;
            p[2] = bounds.MinCorner.Z;
            p1[0] = bounds.MaxCorner.X;
            p1[1] = bounds.MaxCorner.Y;
            p1[2] = bounds.MaxCorner.Z;
            Point origin = sphere.Frame.Origin;
            idlDSGePoint3d point = new idlDSGePoint3d {m_xyz = new double[] {origin.X, origin.Y, origin.Z}};
            // Only the centre and radius define the sphere; no axis is sent.
            _newBrepCreator.CreateSphere(topoId, ref point, sphere.Radius, face.IsReversed ? 0 : 1, p, p1);
            var boxUV = face.BoxUV;
            double[] rangeV = {boxUV.RangeU.Start, boxUV.RangeU.End};
            double[] rangeV1 = {boxUV.RangeV.Start, boxUV.RangeV.End};
            IABrEvaluator evaluator = new FaceEvaluator(face, sphere, tessellation);

            _newBrepCreator.MakeSureFaceAlignsWithSphere(topoId, rangeV, rangeV1, evaluator);
        }

        private void ProcessTorusFace(uint topoId, Face face, Torus torus, FaceTessellation tessellation)
        {
            Box bounds = face.GetBoundingBox(Matrix.Identity, true);
            double[] p = new double[3];
            double[] p1 = new double[3];
            p[0] = bounds.MinCorner.X;
            p[1] = bounds.MinCorner.Y;
            p[2] = bounds.MinCorner.Z;
            p1[0] = bounds.MaxCorner.X;
            p1[1] = bounds.MaxCorner.Y;
            p1[2] = bounds.MaxCorner.Z;
            Point origin = torus.Frame.Origin;
            Direction dirZ = torus.Frame.DirZ;
            idlDSGePoint3d point = new idlDSGePoint3d {m_xyz = new double[] {origin.X, origin.Y, origin.Z}};
            idlDSGeVector3d vector = new idlDSGeVector3d {m_xyz = new double[] {dirZ.X, dirZ.Y, dirZ.Z}};
            // The axis is sent with both radii, major first.
            _newBrepCreator.CreateTorus(topoId, ref point, ref vector, torus.MajorRadius, torus.MinorRadius,
                face.IsReversed ? 0 : 1, p, p1);
            var boxUV = face.BoxUV;
            double[] rangeV = {boxUV.RangeU.Start, boxUV.RangeU.End};
            double[] rangeV1 = {boxUV.RangeV.Start, boxUV.RangeV.End};
            IABrEvaluator evaluator = new FaceEvaluator(face, torus, tessellation);

            _newBrepCreator.MakeSureFaceAlignsWithTorus(topoId, rangeV, rangeV1, evaluator);
        }

        /// <summary>
        /// We move through all the vertices of the face, and make sure they are on the coresponding NurbsSurface that we create from the procedural surface.
        /// OblaLio API sometimes has issues while projecting a point on a NurbsSurface versus doing the same on a ProceduralSurface.
        /// When a vertex cannot be found on the NurbsSurface parameterization then we cannot use this NurbsSurface to create the face's geometry.
        /// </summary>
        /// <param name="face">OblaLio face.</param>
        /// <param name="surface">NurbsSurface used for the parameterization of the face.</param>
        private bool IsNurbsVersionOfProceduralSurfaceParameterizationValid(Face face, NurbsSurface surface)
        {
            foreach (Loop testLoop in face.Loops)
            {
                foreach (Vertex testVertex in testLoop.Vertices)
                {
                    SurfaceEvaluation faceSurfaceProjection = surface.ProjectPoint(testVertex.Position);
                    Vector vector = testVertex.Position - faceSurfaceProjection.Point;

                    // A vertex passes when its projection lies within 1e-13, or when the gap
                    // equals the vertex precision to within LinearResolution; with zero precision,
                    // a gap under LinearResolution also passes.
                    if (vector.Magnitude >= 1e-13 &&
                        Math.Abs(vector.Magnitude - testVertex.Precision) >= Accuracy.LinearResolution)
                    {
                        return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Trims the spline to the face's UV box unless it is already trimmed, optionally validates
        /// it, then sends the control net, knots, periods and face box. Returns false only when
        /// validation rejects the spline; a creation failure posts a warning, leaves no geometry
        /// and still returns true.
        /// </summary>
        private bool ProcessNurbsFace(uint topoId, Face face, NurbsSurface nurbsSurface, FaceTessellation tessellation, bool isSurfaceTrimmed,
            bool isFaceReversed, bool isFromProceduralSurface = false)
        {
            // A pre-trimmed spline is used as given; any other is cut to the face's UV box first.
            NurbsSurface surface = isSurfaceTrimmed ? nurbsSurface : TrimNurbsSurface(face, nurbsSurface);

            // We do not sill support (due to potential bugs) faces parameterized by a NurbsSurface created from a ProceduralSurface face.
            if (isFromProceduralSurface && !IsNurbsVersionOfProceduralSurfaceParameterizationValid(face, surface))
            {
                return false;
            }

            NurbsData dataU = surface.DataU;
            int degreeU = dataU.Degree;
            IList<double> knotVectorU = GetKnotVector(dataU.Knots);
            Interval rangeU = GetRange(degreeU, knotVectorU);
            bool periodicU = dataU.IsPeriodic;

            // A pre-trimmed spline is bounded by its own knot range; otherwise the face's UV box
            // sets the bounds.
            Interval boundsU = isSurfaceTrimmed ? rangeU : face.BoxUV.RangeU;

            NurbsData dataV = surface.DataV;
            int degreeV = dataV.Degree;
            IList<double> knotVectorV = GetKnotVector(dataV.Knots);
            Interval rangeV = GetRange(degreeV, knotVectorV);
            bool periodicV = dataV.IsPeriodic;

            Interval boundsV = isSurfaceTrimmed ? rangeV : face.BoxUV.RangeV;

            double[] rangeVU = {boundsU.Start, boundsU.End};
            double[] rangeVV = {boundsV.Start, boundsV.End};
            MelmedexNurbsSurfaceData nurbsSurData = new MelmedexNurbsSurfaceData();
            // The third flag argument is always 0 for surfaces, while curves pass their rational
            // flag there.
            nurbsSurData.set_UFlags(dataU.IsClosed ? 1 : 0, periodicU ? 1 : 0, 0);
            nurbsSurData.set_VFlags(dataV.IsClosed ? 1 : 0, periodicV ? 1 : 0, 0);
            // Control points are flattened row by row at index i*height+j; for example, width 3
            // and height 2 puts point [2,1] at 5.
            uint width = (uint) surface.ControlPoints.GetLength(0);
            uint height = (uint) surface.ControlPoints.GetLength(1);
            uint numberOfControlPoints = width * height;
            var normalizedPoints = new idlDSGePoint3d[numberOfControlPoints];
            double[] weights = null;

            if (surface.IsRational)
            {
                weights = new double[numberOfControlPoints];
                for (int i = 0; i < width; i++)
                {
                    for (int j = 0; j < height; j++)
                    {
                        normalizedPoints[i * height + j].m_xyz = new double[3];
                        normalizedPoints[i * height + j].m_xyz[0] = surface.ControlPoints[i, j].Position.X;
                        normalizedPoints[i * height + j].m_xyz[1] = surface.ControlPoints[i, j].Position.Y;
                        normalizedPoints[i * height + j].m_xyz[2] = surface.ControlPoints[i, j].Position.Z;
                        weights[i * height + j] = surface.ControlPoints[i, j].Weight;
                    }
                }
            }
            else
            {
                for (int i = 0; i < width; i++)
                {
                    for (int j = 0; j < height; j++)
                    {
                        normalizedPoints[i * height + j].m_xyz = new double[3];
                        normalizedPoints[i * height + j].m_xyz[0] = surface.ControlPoints[i, j].Position.X;
                        normalizedPoints[i * height + j].m_xyz[1] = surface.ControlPoints[i, j].Position.Y;
                        normalizedPoints[i * height + j].m_xyz[2] = surface.ControlPoints[i, j].Position.Z;
                    }
                }
            }

            nurbsSurData.set_ControlPoints(numberOfControlPoints, width, height, normalizedPoints);

            if (surface.IsRational)
            {
                nurbsSurData.set_Weights(numberOfControlPoints, weights);
            }

            uint knotsUCount = (uint) knotVectorU.Count;
            var knotsU = new double[knotsUCount];
            for (int i = 0; i < knotsUCount; i++)
            {
                knotsU[i] = knotVectorU[i];
            }

            nurbsSurData.set_UKnots(knotsUCount, knotsU);

            uint knotsVCount = (uint) knotVectorV.Count;
            var knotsV = new double[knotsVCount];
            for (int i = 0; i < knotsVCount; i++)
            {
                knotsV[i] = knotVectorV[i];
            }

            nurbsSurData.set_VKnots(knotsVCount, knotsV);

            nurbsSurData.DegreeInU = (byte) degreeU;
            nurbsSurData.DegreeInV = (byte) degreeV;
            nurbsSurData.KnotToleranceInU = Accuracy.LinearResolution;
            nurbsSurData.KnotToleranceInV = Accuracy.LinearResolution;
            // The period in each direction is that direction's knot range span only when periodic,
            // otherwise 0.
            nurbsSurData.PeriodInU = periodicU ? rangeU.Span : 0.0;
            nurbsSurData.PeriodInV = periodicV ? rangeV.Span : 0.0;

            Box bounds = face.GetBoundingBox(Matrix.Identity, true);

            double[] minCorner = new double[3];
            double[] maxCorner = new double[3];
            Point p = bounds.MinCorner;

            minCorner[0] = p.X;
            minCorner[1] = p.Y;
            minCorner[2] = p.Z;

            Point p1 = bounds.MaxCorner;

            maxCorner[0] = p1.X;
            maxCorner[1] = p1.Y;
            maxCorner[2] = p1.Z;

            IABrEvaluator evaluator = new FaceEvaluator(face, surface, tessellation);
            try
            {
                // The sense flag is 1 unless the face is reversed, as for the analytic surfaces.
                _newBrepCreator.CreateTrimmedNurbsSurface(topoId, rangeVU, rangeVV, evaluator,
                    nurbsSurData, (isFaceReversed ? 0 : 1), minCorner, maxCorner);
            }
            catch
            {
                _plugin.PostWarningMessage(Properties.Resources.InvalidFaceGeometry);
                _newBrepCreator.CreateNoGeometrySurface(topoId);
            }

            return true;
        }

        /// <summary>
        /// Hands an evaluator over the face's UV box, plus its bounding box, to build a calculated
        /// surface; any exception posts a warning and leaves no geometry.
        /// </summary>
        private void ProcessGenericFace(uint topoId, Face face, Surface surface, FaceTessellation tessellation)
        {
            Box bounds = face.GetBoundingBox(Matrix.Identity, true);
            var min = bounds.MinCorner;
            var max = bounds.MaxCorner;
            double[] fMin = new double[3];
            double[] fMax = new double[3];
            fMin[0] = min.X;
            fMin[1] = min.Y;
            fMin[2] = min.Z;
            fMax[0] = max.X;
            fMax[1] = max.Y;
            fMax[2] = max.Z;
            Interval boundsV = face.BoxUV.RangeU;
            Interval boundsV1 = face.BoxUV.RangeV;
            double[] v = {boundsV.Start, boundsV.End};
            double[] v1 = {boundsV1.Start, boundsV1.End};
            var boundsV2 = new FaceEvaluator(face, surface, tessellation);

            try
            {
                _newBrepCreator.CreateCalculatedSurface(topoId, v, v1, boundsV2, face.IsReversed ? 0 : 1, fMin, fMax);
            }
            catch
            {
                _plugin.PostWarningMessage(Properties.Resources.InvalidFaceGeometry);
                _newBrepCreator.CreateNoGeometrySurface(topoId);
            }
        }

        /// <summary>
        /// Cuts the spline to the face's UV box. A non-periodic direction is widened by half of
        /// LinearResolution at each end and clamped to the spline's own bounds; periodic directions
        /// use the box as it is.
        /// </summary>
        private NurbsSurface TrimNurbsSurface(Face face, NurbsSurface surfaceToTrim)
        {
            // A box thinner than LinearResolution in either direction returns the untrimmed
            // spline.
            if (face.BoxUV.RangeU.Span <= Accuracy.LinearResolution || face.BoxUV.RangeV.Span <= Accuracy.LinearResolution)
            {
                return surfaceToTrim;
            }

            double startU = face.BoxUV.RangeU.Start;
            double endU = face.BoxUV.RangeU.End;
            var surfaceToTrimUVParameterizationOriginalBounds = surfaceToTrim.Parameterization;
            if (!surfaceToTrim.DataU.IsPeriodic)
            {
                startU -= Accuracy.LinearResolution / 2;
                // Example: the U box [0.2,1.0] on bounds [0,1] becomes [0.2-h, 1.0], with h half
                // of LinearResolution, since the end is clamped back to 1.
                endU += Accuracy.LinearResolution / 2;

                if (surfaceToTrimUVParameterizationOriginalBounds.U.Bounds.Start.HasValue)
                {
                    if (startU < surfaceToTrimUVParameterizationOriginalBounds.U.Bounds.Start.Value)
                    {
                        startU = surfaceToTrimUVParameterizationOriginalBounds.U.Bounds.Start.Value;
                    }
                }
                if (surfaceToTrimUVParameterizationOriginalBounds.U.Bounds.End.HasValue)
                {
                    if (endU > surfaceToTrimUVParameterizationOriginalBounds.U.Bounds.End.Value)
                    {
                        endU = surfaceToTrimUVParameterizationOriginalBounds.U.Bounds.End.Value;
                    }
                }
                
            }

            double startV = face.BoxUV.RangeV.Start;
            double endV = face.BoxUV.RangeV.End;
            if (!surfaceToTrim.DataV.IsPeriodic)
            {
                startV -= Accuracy.LinearResolution / 2;
                endV += Accuracy.LinearResolution / 2;

                if (surfaceToTrimUVParameterizationOriginalBounds.V.Bounds.Start.HasValue)
                {
                    if (startV < surfaceToTrimUVParameterizationOriginalBounds.V.Bounds.Start.Value)
                    {
                        startV = surfaceToTrimUVParameterizationOriginalBounds.V.Bounds.Start.Value;
                    }
                }
                if (surfaceToTrimUVParameterizationOriginalBounds.V.Bounds.End.HasValue)
                {
                    if (endV > surfaceToTrimUVParameterizationOriginalBounds.V.Bounds.End.Value)
                    {
                        endV = surfaceToTrimUVParameterizationOriginalBounds.V.Bounds.End.Value;
                    }
                }
            }

            Interval rangeU = Interval.Create(startU, endU);
            Interval rangeV = Interval.Create(startV, endV);
            BoxUV bounds = BoxUV.Create(rangeU, rangeV);
            try
            {
                return surfaceToTrim.Trim(bounds);
            }
            catch (Exception e)
            {
                // The exception is written to the console and the untrimmed spline is used.
                Console.WriteLine(e);
            }

            return surfaceToTrim;
        }

        private IABrTopoCell ProcessLightWeightFaceCollection(IDictionary<Face, FaceTessellation> usedFaces)
        {
            bool hasValues = false;
            List<Facet> allFacets = new List<Facet>();
            List<PositionNormalTextured> allVertices = new List<PositionNormalTextured>();
            List<int> facetOffsets = new List<int>();
            // Facet indices are offset by the number of vertices already collected when vertex
            // lists from several faces are concatenated.
            foreach (var item in usedFaces)
            {
                if (!hasValues)
                {
                    hasValues = true;
                }

                FaceTessellation tessellation = item.Value;
                allFacets.AddRange(tessellation.Facets);
                // Example: face A with 4 vertices and 2 facets, then face B with 3 vertices and 1
                // facet, give offsets 0, 0, 4, so B's facet (0,1,2) becomes (4,5,6).
                facetOffsets.AddRange(Enumerable.Repeat(allVertices.Count, tessellation.Facets.Count));
                allVertices.AddRange(tessellation.Vertices);
            }

            var facetCount = (uint) allFacets.Count;
            var indicies = new AnsFacetIndex[facetCount];
            int index = 0;
            foreach (Facet tessFacet in allFacets)
            {
                var offset = (uint) facetOffsets[index];
                indicies[index].index0 = offset + (uint) tessFacet.Vertex0;
                indicies[index].index1 = offset + (uint) tessFacet.Vertex1;
                indicies[index++].index2 = offset + (uint) tessFacet.Vertex2;
            }

            var vertexCount = (uint) allVertices.Count;
            var points = new idlDSGePoint3d[vertexCount];
            var normals = new idlDSGeVector3d[vertexCount];
            index = 0;
            foreach (PositionNormalTextured tessVertex in allVertices)
            {
                points[index].m_xyz = new double[3];
                normals[index].m_xyz = new double[3];
                points[index].m_xyz[0] = tessVertex.Position.X;
                normals[index].m_xyz[0] = tessVertex.Normal.X;
                points[index].m_xyz[1] = tessVertex.Position.Y;
                normals[index].m_xyz[1] = tessVertex.Normal.Y;
                points[index].m_xyz[2] = tessVertex.Position.Z;
                normals[index++].m_xyz[2] = tessVertex.Normal.Z;
            }

            // Produces one face cell without surface geometry; an empty dictionary yields a face
            // with zero facets.
            uint surfaceId = _newBrepCreator.CreateFace();

            _newBrepCreator.SetTesselationForFace(surfaceId, facetCount, indicies, vertexCount, points, normals);

            _newBrepCreator.CreateNoGeometrySurface(surfaceId);

            return ((MelmedexBRep) _brepCreator).get_Cell(surfaceId);
        }

        // This will create a surface without a geometry for the surface
        private void ProcessMiddleWeightFace(uint topoId, Face face, FaceTessellation tessellation)
        {
            _newBrepCreator.CreateNoGeometrySurface(topoId);
        }

        // For debugging, this will create a comma separated list of points on a face, so the surface attachment can be viewed by SC Attach.
        private void DumpEvaluatedSurface(uint topoId, Surface surface, Interval boundsU, Interval boundsV)
        {
            System.IO.StreamWriter sw = new System.IO.StreamWriter(System.IO.Path.Combine(System.IO.Path.GetTempPath(),"Surface_"+topoId+".csv"));

            sw.WriteLine("x,y,z,value");

            double du = boundsU.Span / 10;
            double dv = boundsV.Span / 10;

            for (int i = 0; i <= 10; i++)
            {
                double u = boundsU.Start + du * i;
                if (u < boundsU.Start) u = boundsU.Start;
                if (u > boundsU.End) u = boundsU.End;

                for (int j = 0; j <= 10; j++)
                {
                    double v = boundsV.Start + dv * j;
                    if (v < boundsV.Start) v = boundsV.Start;
                    if (v > boundsV.End) v = boundsV.End;

                    Point pt = surface.Evaluate(PointUV.Create(u, v)).Point;
                    sw.WriteLine(pt.X + "," + pt.Y + "," + pt.Z + ",50");
                }
            }

            sw.Close();
        }

        /// <summary>
        /// Finalizes the model and returns the same creator instance either way.
        /// </summary>
        public IABrBRepCreator Done(bool isTessellationDataIntact)
        {
            if (isTessellationDataIntact)
            {
                eABrBRepDoneOptions doneOptions = eABrBRepDoneOptions.kABrBRepDoneFinalize;
                _brepCreator.Done(doneOptions);
                return _brepCreator;
            }

            // When the facets are not intact, the model is asked to retessellate as part of
            // finalizing.
            _brepCreator.Done(eABrBRepDoneOptions.kABrBRepDoneFinalize | eABrBRepDoneOptions.kABrBRepDoneRetessellate);
            return _brepCreator;
        }

        /// <summary>
        /// Wrapper around CreateTopoCell that assumes all doubles are setting one dimension only, so assembles doubles length ... dimension.
        /// </summary>
        private IABrTopoCell CreateTopoCell(eABrTopoType type, bool isReversed, double[] doubles, IABrEvaluator evaluator)
        {
            int[] ints = { isReversed ? 0 : 1 };
            IABrTopoCell intoCell;
            _brepCreator.CreateTopoCell(type, ints.Length, ints, doubles.Length, doubles, evaluator, out intoCell);

            return intoCell;
        }

        public BRepCreatorHelper BRepCreatorHelper
        {
            get
            {
                return _brepCreatorHelper;
            }
        }

        /// <summary>
        /// The key is the label's string form.
        /// </summary>
        public void SetRefKey(IABrTopoCell topoCell, TopologyLabel label)
        {
            SetRefKey(_brepCreator, topoCell, label.ToString());
        }

        public void SetRefKey(IABrBRepCreator brepCreator, IABrTopoCell topoCell, string refKey)
        {
            // The byte count from the encoder, not the character count, is passed as the key
            // length; for example, a 12-character ASCII label sends 12 bytes.
            byte[] keyBytes = Encoding.Default.GetBytes(refKey);
            brepCreator.SetRefKey(topoCell.Id, (uint) keyBytes.Length, keyBytes);
        }

        private static string GetRefKey(IABrBRepCreator brepCreator, IABrTopoCell topoCell)
        {
            uint topoId = topoCell.Id;
            uint refKeySize = brepCreator.get_RefKeySize(topoId);
            var outputBytes = new byte[refKeySize];
                
            brepCreator.GetRefKey(topoId, refKeySize, outputBytes);
            return Encoding.Default.GetString(outputBytes);
        }
    }
}
