/*
 * Converts modeler bodies into the topology cells of a COM BRep creator. Beam wire bodies become a
 * wire-body volume with one edge cell per beam. Mesh bodies become a sheet or solid of tessellated
 * faces that have no geometry. Standard bodies become solids or sheets whose faces, loops, edges
 * and vertices carry analytic, NURBS or calculated geometry plus tessellation. Every edge, vertex,
 * face and body cell is cached in a dictionary when first created, so shared topology reuses one
 * cell and the GetTopoId/GetTopoCell queries can read it back. Each CreateBodyCell call rebuilds
 * the per-body label and imprinted-vertex maps, reverse edges must be registered before their
 * cells are built, and Done must follow the last body.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using Melmedex.Common.Interop.MelmedexBRep;
using Melmedex.Common.Interop.MelmedexBRepTypes;
using Melmedex.Common.Interop.DSPartMgr;
using Melmedex.Common.Interop.idldsgelib;
using SyreNor.Progress;
using SyreNor.TransferComponents;
using SyreNor.TransferObjects;
using SyreNor.Utilities;
using OblaLio;
using OblaLio.Api.V18;
using OblaLio.Api.V18.Display;
using OblaLio.Api.V18.Geometry;
using OblaLio.Api.V18.Modeler;
using OblaLio.Api.V18.Unsupported.Internal;
using OblaLio.Collections;

using Body=OblaLio.Api.V18.Modeler.Body;
using Face=OblaLio.Api.V18.Modeler.Face;
using Loop=OblaLio.Api.V18.Modeler.Loop;
using Point=OblaLio.Api.V18.Geometry.Point;
using Surface=OblaLio.Api.V18.Geometry.Surface;
using Vector=OblaLio.Api.V18.Geometry.Vector;
using SyreNor;

namespace SyreNor.BRep
{
	// ReSharper disable InconsistentNaming
	[SuppressMessage("ReSharper", "InvertIf")]
    [SuppressMessage("ReSharper", "ReturnValueOfPureMethodIsNotUsed")]
    [SuppressMessage("ReSharper", "UseObjectOrCollectionInitializer")]
    [SuppressMessage("ReSharper", "FunctionComplexityOverflow")]
    [SuppressMessage("ReSharper", "ExceptionNotDocumented")]
    [SuppressMessage("ReSharper", "RedundantNameQualifier")]
    partial class BRepCreator
	{    
        ///<summary>
        /// Associates beam bodies with beam edges.
        ///</summary>
        private readonly Dictionary<string, Dictionary<Edge, IABrTopoCell>> _unsharedBeamEdgeDictionary
            = new Dictionary<string, Dictionary<Edge, IABrTopoCell>>();

        // Mapping an edge DesignBeam's label and its main bony to the edge of bony body, 
        // because redundant beam edges are not boned to the bony body.
        ///<summary>
        /// Associates beam bodies with labels.
        ///</summary>
        private readonly Dictionary<string, IABrTopoCell> _beamDictionary
            = new Dictionary<string, IABrTopoCell>();

		///<summary>
		/// Indicates whether each beam edge has been reversed
		///</summary>
        private readonly List<Edge> _edgesToReverse = new List<Edge>();

		/// <summary>
		/// Set to true by PostBeamSharingWarning after it posts its first warning; the check there
		/// makes every later call a no-op for the life of this creator instance.
		/// </summary>
		private bool _beamEdgeCoundNotBeSharedHit;
        /// <summary>
        /// Edges that ShouldBeamEdgeBeShared refuses to share even when shared topology is on. It
        /// starts empty and is replaced in the constructor only for shared part components. Lookups
        /// use List.Contains, so each query scans the whole list.
        /// </summary>
        private List<Edge> _invalidSharedEdges = new List<Edge>();

        /// <summary>
        /// Slack added around the body bounding box when testing whether an external sheet face
        /// lies inside the body. For example, a body with max X 1.0 still accepts a face with max X
        /// 1.00005, because 1.0 + 0.0001 &gt;= 1.00005.
        /// </summary>
        private const double PointToFaceMaximumMergingDistance = 0.0001;
        /// <summary>
        /// Used in two ways. In ProcessBody it bounds a squared distance, so the real distance
        /// limit is sqrt(1e-08) = 1e-4. In AreFacesHavingSameOrientation it bounds each component
        /// difference of two unit normals.
        /// </summary>
        private const double PositionTolerance = 1e-08;

		#region Public Methods to create TopoCells

        /// <summary>
        /// Resolves a beam edge selection to a cell id. It looks first in the per-body map of
        /// unshared beam edges, keyed by the beam body's label string. If that map has no entry, it
        /// falls back to the shared edge dictionary through GetTopoId(Edge), which returns 0 when
        /// the edge was never created.
        /// </summary>
        public uint GetBeamEdgeTopoId(BeamEdgeSelection edgeSelection)
        {
            IABrTopoCell topoCell;
            Dictionary<Edge, IABrTopoCell> beamIdToEdgeMap;
            // The second lookup runs only when the body label has its own map, so an edge of a
            // body that never produced unshared cells goes straight to the shared lookup.
            if ( _unsharedBeamEdgeDictionary.TryGetValue(
                    edgeSelection.BeamBodyComponent.Label.ToString(),
                    out beamIdToEdgeMap)
                && beamIdToEdgeMap.TryGetValue(
                    edgeSelection.Edge,
                    out topoCell) )
            {
                return topoCell.Id;
            }

            return GetTopoId(edgeSelection.Edge);
        }

        /// <summary>
        /// Finds a cell id for an occurrence edge. Shared edges are matched by endpoint equality
        /// against every cell in the shared edge dictionary. Unshared ones are matched by the first
        /// beam label key that contains the master moniker as a substring. Either search takes the
        /// first hit in dictionary enumeration order, and 0 means no hit.
        /// </summary>
        public uint GetInstancedBeamEdgeTopoId(
            string masterMoniker, 
            Edge edgeOcc)
        {
            //instances are always shared
            if (ShouldBeamEdgeBeShared(edgeOcc))
            {
                foreach (KeyValuePair<Edge, IABrTopoCell> kvp in _edgeDictionary)
                {
                    Edge edge = kvp.Key;
                    // Exact Point equality, start to start and end to end. An occurrence whose
                    // endpoints are stored in the opposite order does not match a cell created for
                    // the other direction.
                    if (edge.StartPoint == edgeOcc.StartPoint
                        && edge.EndPoint == edgeOcc.EndPoint)
                    {
                        return kvp.Value.Id;
                    }
                } 
            }

            //but not all beams withing the body are shared
            else
            {
                foreach (KeyValuePair<string, IABrTopoCell> kvp in _beamDictionary)
                {
                    // String.Contains is a substring test, so any key that includes the moniker
                    // counts as a hit. The first such key in enumeration order decides the result.
                    if (kvp.Key.Contains(masterMoniker))
                    {
                        return kvp.Value.Id;
                    }
                }
            }

            // No matching edge or no edge with specified id.
            return 0;
        }

        /// <summary>
        /// Builds the wire-body volume for a set of beam edges. It installs the label map and
        /// rebuilds the imprinted-vertex maps from the per-edge input. Then each beam edge gets a
        /// new or reused edge cell, linked to the volume by a curve-definition use. This body is
        /// not added to the body dictionary, so GetTopoId(TopologyLabel) returns 0 for its label.
        /// </summary>
        public IABrTopoCell CreateBodyCell(
            TopologyLabel bodyLabel, 
            IDictionary<Edge, BeamUsage> edgeUsages,
            IDictionary<Topology, TopologyLabel> topologyToLabel,
            Dictionary<Edge, List<ImprintedVertex>> imprintedVertices,
            TransferShareTopologyGroupsInfo shareTopologyGroupsInfo)
        {
            // Stored for CreateBeamEdgeCell and SetVertexRefKey, which look up edge and vertex
            // labels while the cells are built below.
            _topologyToLabel = topologyToLabel;
	        _faceToImprintedVertices.Clear();
            _edgeToImprintedVertices.Clear();
            _vertexToImprintedVertices.Clear();
            // Must run before the edge loop: CreateBeamEdgeCell and ProcessVertices read the edge
            // and vertex maps filled here.
            PopulateImprintedVertexMaps(imprintedVertices);

            //create the volume cell that represents the Wireframe body
            uint volumeTopoId = _newBrepCreator.CreateVolume(eABrTopoType.eABrTopoTypeWirebody, -1);
            // The field is initialised with the concrete creator class, so this cast succeeds. The
            // concrete class exposes get_Cell to turn the id returned by CreateVolume into a cell
            // object.
            IABrTopoCell bodyTopoCell = ((MelmedexBRep)_brepCreator).get_Cell(volumeTopoId);
            if (_preferences.CadAssociativity)
            {
                // The body label becomes the volume's reference key only when CAD associativity is
                // on; the other overloads follow the same rule.
                SetRefKey(bodyTopoCell, bodyLabel);
            }

            // Beams with special material types.
            foreach (Edge edge in edgeUsages.Keys)
            {
                // With shared topology active (and scaffolding attributes off), each edge is
                // replaced by the representative of its shared group. Beams whose edges are copies
                // of one another therefore resolve to the same edge cell, while the master label
                // still comes from the original edge's usage.
                Edge edgeToProcess = edge;
                // Original approach to shared topology imprinting does not work with scaffolding attribute enabled.
                if (!IncubatorOptions.ScaffoldingAttributes 
                    && shareTopologyGroupsInfo != null 
                    && shareTopologyGroupsInfo.ContainsShareTopology())
                {
                    edgeToProcess = shareTopologyGroupsInfo.GetSharedEdge(edge);
                }
                // The beam master label with index 0; its string form is the key that
                // AddBeamEdgeToTracker uses in the beam dictionary.
                TopologyLabel labelMaster = new SimpleLabel(edgeUsages[edge].Beam.Master, 0);
                IABrTopoCell cell = CreateBeamEdgeCell(bodyLabel, labelMaster, edgeToProcess, shareTopologyGroupsInfo);

                // Every beam edge use gets sense 0, whatever the beam's reversal flag; direction
                // is handled inside the edge and vertex creation through EdgeIsReversed.
                const int sense = 0;
                _newBrepCreator.CreateTopoUse(
                    bodyTopoCell.Id,
                    cell.Id,
                    0,                  // No "next" cell.
                    sense,
                    eABrUseClass.eABrUseClassCurveDefinition);

                // The progress phase advances once per beam edge, including edges that reuse an
                // existing cell.
                ProgressTaskHelper.GetComponentTransferProgressTask(_progressMonitor).UpdatePhase();
            }
            return bodyTopoCell;
        }

        /// <summary>
        /// Returns the cell for a beam edge. If GetExistingBeamEdge allows reuse, the stored cell
        /// is returned and no vertices, tolerance or keys are added again. Otherwise a new cell is
        /// built and registered in the shared or per-body map, and its end vertices, interior
        /// imprinted vertices and reference key are created.
        /// </summary>
        private IABrTopoCell CreateBeamEdgeCell(
            TopologyLabel bodyLabel, 
            TopologyLabel masterEdgeLabel,
            Edge edge,
            TransferShareTopologyGroupsInfo shareTopologyGroupsInfo)
        {
            // Does this beam really have anything to be shared?
            IABrTopoCell edgeCell = GetExistingBeamEdge(bodyLabel, edge);
            // A reused cell already has its vertices, imprinted vertices and reference key, so the
            // method returns before any of those steps.
            if (edgeCell != null)
            {
                return edgeCell;
            }

            // Create it.
            edgeCell = ProcessEdge(edge);
            IABrEdge brEdge = edgeCell as IABrEdge;
            if (brEdge != null)
            {
                // The modeler edge's precision is copied as the cell tolerance only when positive;
                // zero or negative precision leaves the creator's default.
                double vertexAccuracy = edge.Precision;
                if (vertexAccuracy > 0.0)
                {
                    brEdge.Tolerance = vertexAccuracy;
                }
            }
            // Registration chooses where later lookups find this cell. Shareable edges go to the
            // shared dictionary, which GetTopoId(Edge) reads. Unshareable ones go to the per-body
            // and beam-label maps read by GetBeamEdgeTopoId and GetInstancedBeamEdgeTopoId.
            AddBeamEdgeToTracker(bodyLabel, masterEdgeLabel, edge, edgeCell);

            // Create its vertices.
            ProcessVertices(edge, edgeCell, shareTopologyGroupsInfo);

            // Create imprinted vertices.
            List<ImprintedVertex> imprintedVertices;
            // These are imprinted points that PopulateImprintedVertexMaps placed on the edge
            // interior rather than at an end vertex. Each becomes a separate vertex cell with a
            // boundary use on this edge.
            if (_edgeToImprintedVertices.TryGetValue(edge, out imprintedVertices))
            {
                foreach (ImprintedVertex v in imprintedVertices)
                {
                    IABrTopoCell vCell = CreateVertexOnEdge(edgeCell, v.Point);
                    // The new cell id is written back into the imprinted vertex object, so code
                    // holding it can later find the created vertex.
                    v.VertexId = vCell.Id;
                    SetRefKey(_brepCreator, vCell, v.Label);
                }
            }

            if (_preferences.CadAssociativity)
            {
                TopologyLabel label;
                // An edge with no entry in the label map gets no reference key.
                if (_topologyToLabel.TryGetValue(edge, out label))
                {
                    SetRefKey(edgeCell, label);
                }
            }
            return edgeCell;
        }

        /// <summary>
        /// Adds every edge whose usage is flagged reversed to the reverse list, skipping edges
        /// already listed. Entries are never removed here, only by ClearReverseEdges.
        /// EdgeIsReversed is consulted when an edge's vertices and curve are first built, so this
        /// must run before those cells are created to have any effect.
        /// </summary>
        public void UpdateReverseEdges(IDictionary<Edge, BeamUsage> edgeUsages)
        {
            foreach (KeyValuePair<Edge, BeamUsage> kvp in edgeUsages)
            {
                if (kvp.Value.IsEdgeReversed)
                {
                    Edge edge = kvp.Key;
                    if (!_edgesToReverse.Contains(edge))
                    {
                        _edgesToReverse.Add(edge);
                    }
                }
            }
        }

        /// <summary>
        /// Empties the reverse list, so edges built afterwards use their own direction unless
        /// listed again.
        /// </summary>
        public void ClearReverseEdges()
        {
            _edgesToReverse.Clear();
        }

        /// <summary>
        /// Sorts each imprinted vertex of a beam edge into one of two buckets. A point that matches
        /// an end vertex goes to the vertex map. A point that lies on the edge goes to the edge
        /// map. A point that does neither is dropped. The face map stays empty in this overload.
        /// </summary>
        private void PopulateImprintedVertexMaps(IDictionary<Edge, List<ImprintedVertex>> imprintedVertices)
        {
	        _faceToImprintedVertices.Clear();
            _edgeToImprintedVertices.Clear();
            _vertexToImprintedVertices.Clear();
            foreach (KeyValuePair<Edge, List<ImprintedVertex>> kvp in imprintedVertices)
            {
                foreach (ImprintedVertex imprintedVertex in kvp.Value)
                {
                    Vertex vertex;
                    // The vertex map is keyed by the modeler vertex, so imprinted points reported
                    // on two edges that meet at one vertex collect in one list for that vertex.
                    if (TryGetVertex(kvp.Key, imprintedVertex.MasterPoint, out vertex))
                    {
                        List<ImprintedVertex> list;
                        if (!_vertexToImprintedVertices.TryGetValue(vertex, out list))
                        {
                            list = new List<ImprintedVertex>();
                            _vertexToImprintedVertices.Add(vertex, list);
                        }
                        list.Add(imprintedVertex);
                    }
                    else if(kvp.Key.ContainsPoint(imprintedVertex.MasterPoint))
                    {
                        List<ImprintedVertex> list;
                        if (!_edgeToImprintedVertices.TryGetValue(kvp.Key, out list))
                        {
                            list = new List<ImprintedVertex>();
                            _edgeToImprintedVertices.Add(kvp.Key, list);
                        }
                        list.Add(imprintedVertex);
                    }
                }
            }
        }

        /// <summary>
        /// Matches a point to an end vertex of an edge in two stages. First there is an exact
        /// position test for a zero-precision vertex: the start vertex, or the end vertex only when
        /// the start has nonzero precision. Then both ends get a distance test. With precision 0
        /// that test still passes within Accuracy.LinearResolution, so a point half a resolution
        /// from a zero-precision start vertex fails the exact test but matches the second.
        /// </summary>
        private static bool TryGetVertex(Edge edge, Point point, out Vertex vertex)
        {
            if (edge.StartVertex.Precision == 0)
            {
                if(edge.StartVertex.Position == point)
                {
                    vertex = edge.StartVertex;
                    return true;
                }
            }
            else if (edge.EndVertex.Precision == 0)
            {
                if(edge.EndVertex.Position == point)
                {
                    vertex = edge.EndVertex;
                    return true;
                }
            }
            // A vertex with tolerance matches when the point lies within the tolerance distance of
            // its position, plus linear resolution. The check compares against the tolerance
            // radius. For example, a precision of 0.01 matches a point up to about 0.01 away.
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
            // The failure path; the caller then tries the edge interior instead.
            return TryGetHelper.Failed(out vertex);
        }

        /// <summary>
        /// Decides whether a beam edge may reuse a cell already built. Reuse needs both that the
        /// edge is in the shared dictionary and that sharing is allowed for it. A stored but
        /// unshareable edge, or an edge already present in some body's unshared map, posts the
        /// sharing warning and returns null, so the caller builds a separate cell.
        /// </summary>
        private IABrTopoCell GetExistingBeamEdge(
            TopologyLabel /* Not Used */ bodyLabel, 
            Edge edge)
        {
            bool isShared = ShouldBeamEdgeBeShared(edge);
            IABrTopoCell topoCell;
            if (_edgeDictionary.TryGetValue(edge, out topoCell))
            {
                if(isShared)
                {
                    return topoCell;
                }
                // A shared cell exists for the edge but this edge may not be shared, so a second
                // cell is created for the same modeler edge.
                PostBeamSharingWarning();
                return null;
                
            }
            // The edge was created before as an unshared beam edge of some body; reaching it again
            // means it will get another cell, which triggers the warning.
            if (IsUnsharedBeamEdge(edge))
            {
                PostBeamSharingWarning();
            }
            return null;
        }

        /// <summary>
        /// Records a newly built beam edge cell. A shareable edge is stored in the shared
        /// dictionary, overwriting any older entry. An unshareable edge goes into a map per body
        /// label string, and its master label string is stored too. For a master label, only the
        /// first cell is kept.
        /// </summary>
        private void AddBeamEdgeToTracker(
            TopologyLabel bodyLabel,
            TopologyLabel masterEdgeLabel,
            Edge edge,
            IABrTopoCell edgeCell)
        {
			if (ShouldBeamEdgeBeShared(edge))
			{
			    _edgeDictionary[edge] = edgeCell;
			}
			else // BeamSharing is Off.
			{
				// Per-body maps are created on first use, keyed by the body label's string form,
				// which is also the key GetBeamEdgeTopoId uses.
				if (!_unsharedBeamEdgeDictionary.TryGetValue(bodyLabel.ToString(), out var beamIdToEdgeMap))
				{
					beamIdToEdgeMap = new Dictionary<Edge, IABrTopoCell>();
					_unsharedBeamEdgeDictionary.Add(bodyLabel.ToString(), beamIdToEdgeMap);
				}
				beamIdToEdgeMap[edge] = edgeCell;

				// Later cells with the same master label are not recorded here, so
				// GetInstancedBeamEdgeTopoId always returns the first one.
				if (!_beamDictionary.ContainsKey(masterEdgeLabel.ToString()))
				{
					_beamDictionary.Add(masterEdgeLabel.ToString(), edgeCell);
				}
			}
		}

        /// <summary>
        /// Sharing requires the part component to have been a shared part component at
        /// construction, and the edge must not be on the invalid list.
        /// </summary>
        private bool ShouldBeamEdgeBeShared(Edge edge)
        {
            return _isSharedTopologyEnabled && !_invalidSharedEdges.Contains(edge);
        }

        /// <summary>
        /// Scans every body's unshared map, so the cost grows with the number of bodies that
        /// produced unshared beam edges.
        /// </summary>
        private bool IsUnsharedBeamEdge(Edge edge)
        {
            // If this edge has never been identified as shareable...
            foreach ( KeyValuePair<string, Dictionary<Edge, IABrTopoCell>> kvp in _unsharedBeamEdgeDictionary)
            {
                if (kvp.Value.ContainsKey(edge))
                { return true; }
            }
            return false;
        }

        /// <summary>
        /// Posts the beam sharing warning through the plugin at most once per creator; the flag is
        /// set after the post.
        /// </summary>
        private void PostBeamSharingWarning()
        {
            if (!_beamEdgeCoundNotBeSharedHit)
            {
                // Post the warning only once for any body.
                _plugin.PostWarningMessage(Properties.Resources.BeamEdgeCouldNotBeShared);
                _beamEdgeCoundNotBeSharedHit = true;
            }
        }

        /// <summary>
        /// Only bodies added by the mesh and standard CreateBodyCell overloads are in the body
        /// dictionary; any other label yields 0.
        /// </summary>
        public uint GetTopoId(TopologyLabel bodyLabel)
        {
            IABrTopoCell bodyTopoCell;
            if (_bodyDictionary.TryGetValue(bodyLabel, out bodyTopoCell))
            {
                return bodyTopoCell.Id;
            }
            return 0;
        }

        /// <summary>
        /// Builds a sheet or solid from mesh bodies. One volume and one shell frame are created for
        /// the master. Each mesh body info becomes one geometry-less tessellated face, linked with
        /// sense 1. The master's mesh label is registered in the body dictionary, and progress
        /// advances once for the whole body.
        /// </summary>
        public IABrTopoCell CreateBodyCell(
            MeshBodyInfo masterMeshBodyInfo,
            IEnumerable<MeshBodyInfo> nsMeshedBodyInfo)
        {
            // IsClosed on the master alone decides solid or sheet for all faces added below.
            eABrTopoType nsBodyType = masterMeshBodyInfo.IsClosed ? eABrTopoType.eABrTopoTypeSolid : eABrTopoType.eABrTopoTypeSheet;

            //create the volume cell that represents the body
            uint volumeTopoId = _newBrepCreator.CreateVolume(nsBodyType, -1);
            IABrTopoCell nsBodyTopoCell = ((MelmedexBRep)_brepCreator).get_Cell(volumeTopoId);
            _bodyDictionary.AddAssertNotFound(masterMeshBodyInfo.MeshLabel, nsBodyTopoCell);
            if (_preferences.CadAssociativity)
            {
                SetRefKey(nsBodyTopoCell, masterMeshBodyInfo.MeshLabel);
            }

            // create a frame for all the faces
            uint frameTopoId = _newBrepCreator.CreateTopoFrame(nsBodyTopoCell.Id, eABrFrameClass.eABrFrameClassShell);
            IABrTopoFrame volumeFrame = ((MelmedexBRep)_brepCreator).get_TopoFrame(frameTopoId);
            foreach (var meshBodyInfo in nsMeshedBodyInfo)
            {
                // CreateFaceCell caches by the first mesh face of each info, so passing the same
                // mesh body info twice yields one face cell with two uses.
                IABrTopoCell faceCell = CreateFaceCell(meshBodyInfo);

                // We are currently hard coding the sense of the face to match the sense of the mesh.
                const int sense = 1;
                _newBrepCreator.CreateTopoUse(nsBodyTopoCell.Id, faceCell.Id, volumeFrame.Id, sense,
                    eABrUseClass.eABrUseClassSurfaceDefinition);
            }
            ProgressTaskHelper.GetComponentTransferProgressTask(_progressMonitor).UpdatePhase();
            return nsBodyTopoCell;
        }

        /// <summary>
        /// Builds a solid or sheet for a standard body. It returns null when the info or its body
        /// is null. Otherwise it installs the body's label map, transform and face-based
        /// imprinted-vertex maps, creates and registers the volume cell, gathers tessellation, and
        /// adds baffles and external sheets when shared topology is present. It then hands off to
        /// the light-weight or full path.
        /// </summary>
        public IABrTopoCell CreateBodyCell(StandardBodyInfo bodyInfo)
        {
            if(bodyInfo == null || bodyInfo.Body == null)
            {
                return null;
            }

            _topologyToLabel = bodyInfo.TopologyToLabel;
            // The transform is only read by GetVertexLabel, to compare vertex positions with
            // design-edge endpoints given in another frame.
            _transform = bodyInfo.Transform;
            PopulateImprintedVertexMaps(bodyInfo.ImprintedVertices);

            //create the volume cell that represents the body
            eABrTopoType type = bodyInfo.IsClosed? eABrTopoType.eABrTopoTypeSolid: eABrTopoType.eABrTopoTypeSheet;
            // The measure argument is the body volume for closed bodies and the surface area for
            // sheets.
            uint volumeTopoId = _newBrepCreator.CreateVolume(type, bodyInfo.IsClosed ? bodyInfo.Volume : bodyInfo.SurfaceArea);
            IABrTopoCell bodyTopoCell = ((MelmedexBRep)_brepCreator).get_Cell(volumeTopoId);
            _bodyDictionary.AddAssertNotFound(bodyInfo.BodyLabel, bodyTopoCell);
            // The cell is still built and returned for an incomplete body; the user only sees a
            // warning.
            if (bodyInfo.Incomplete)
            {
                _plugin.PostWarningMessage(Properties.Resources.BrepCreationFailure);
            }
            if (_preferences.CadAssociativity)
            {
                SetRefKey(bodyTopoCell, bodyInfo.BodyLabel);
            }

            Dictionary<Shell, HashSet<Body>> shellsToExternalBodies = new Dictionary<Shell, HashSet<Body>>();
            // This dictionary comes from the tessellation cache, keyed by body id, so faces added
            // to it by the baffle step stay in that cache entry.
            IDictionary<Face, FaceTessellation> faceToTessellation = GetBodyFaceTessellation(bodyInfo, bodyInfo.Body);
            // There can be external baffles
            if (bodyInfo.ShareTopologyGroupsInfo != null 
                && bodyInfo.ShareTopologyGroupsInfo.ContainsShareTopology()
                && bodyInfo.Body != null)
            {
                ProcessBaffleAndExternalShellData(bodyInfo, faceToTessellation, shellsToExternalBodies);
            }
            // Light weight merges every selected face into one face cell. Every other weight class
            // builds one face cell per modeler face in ProcessBody.
            if(_weightClass == eAttachWeightClass.eAttachWeightClassLight)
            {
                ProcessLightWeightBody(
                    bodyInfo.Body, 
                    bodyTopoCell, 
                    bodyInfo.FaceUsage, 
                    faceToTessellation, 
                    bodyInfo.ShareTopologyGroupsInfo, 
                    shellsToExternalBodies);
            }
            else
            {
                ProcessBody(
                    bodyInfo.Body, 
                    bodyTopoCell, 
                    bodyInfo.FaceUsage, 
                    faceToTessellation, 
                    bodyInfo.ShareTopologyGroupsInfo, 
                    shellsToExternalBodies);
            }
            return bodyTopoCell;
        }

        /// <summary>
        /// Extends the tessellation and label maps with the baffle, internal-baffle and external
        /// sheet bodies tied to this body. Baffles are collected into a set first, so the
        /// external-shell scan skips them. An open body that shares an edge with a shell is
        /// recorded under that shell as an external sheet. When the body has external shells, every
        /// shell gets an entry, possibly empty.
        /// </summary>
        private void ProcessBaffleAndExternalShellData(
            StandardBodyInfo bodyInfo, 
            IDictionary<Face, FaceTessellation> faceToTessellation,
            Dictionary<Shell, HashSet<Body>> shellToExternalSheets)
        {
            HashSet<Body> bafflesAndExternal = new HashSet<Body>();
            // Baffles
            foreach(var shell in bodyInfo.Body.Shells)
            {
                List<Body> baffles = bodyInfo.ShareTopologyGroupsInfo.GetBaffles(shell);
                if (baffles != null)
                {
                    bafflesAndExternal.AddRange(baffles);
                    foreach (var baffle in baffles)
                    {
                        faceToTessellation.AddUnique(GetBodyFaceTessellation(bodyInfo, baffle));
                        // The label map is the body info's own dictionary object, so labels of
                        // baffle topology are added to the caller's map as well.
                        _topologyToLabel.AddUnique(bodyInfo.ShareTopologyGroupsInfo.GetTopoLabels(baffle));
                    }
                }
            }

            // Internal Baffles
            List<Body> internalBaffles = bodyInfo.ShareTopologyGroupsInfo.GetInternalBaffles(bodyInfo.Body);
            if(internalBaffles != null)
            {
                bafflesAndExternal.AddRange(internalBaffles);
                foreach(var baffle in internalBaffles)
                {
                    faceToTessellation.AddUnique(GetBodyFaceTessellation(bodyInfo, baffle));
                    _topologyToLabel.AddUnique(bodyInfo.ShareTopologyGroupsInfo.GetTopoLabels(baffle));
                }
            }

            // External Shells
            if (bodyInfo.ShareTopologyGroupsInfo.BodyHasExternalShells(bodyInfo.Body))
            {
                foreach (var shell in bodyInfo.Body.Shells)
                {
                    HashSet<Body> externalShells = new HashSet<Body>();
                    foreach (var edge in shell.Edges)
                    {
                        var sharedEdgeGroup = bodyInfo.ShareTopologyGroupsInfo.GetSharedEdgeGroup(edge);
                        // A group of one holds only the edge itself, so only groups of two or more
                        // can link to another body.
                        if (sharedEdgeGroup != null && sharedEdgeGroup.Count > 1)
                        {
                            foreach (Edge shared in sharedEdgeGroup)
                            {
                                // Only open bodies other than this one that are not already
                                // baffles count as external sheets; closed neighbours are ignored.
                                if (shared.Body != bodyInfo.Body && !shared.Body.IsClosed 
                                    && !bafflesAndExternal.Contains(shared.Body))
                                {
                                    externalShells.Add(shared.Body);
                                    faceToTessellation.AddUnique(GetBodyFaceTessellation(bodyInfo, shared.Body));
                                }
                            }
                        }
                    }
                    // The caller creates this dictionary fresh for each body and the shells of one
                    // body are distinct, so each Add here gets a new key.
                    shellToExternalSheets.Add(shell, externalShells);
                }
            }
        }

        /// <summary>
        /// Face-based variant of the imprinted-vertex sort with three outcomes. A point at a loop
        /// vertex goes to the vertex map. A point on an edge of the face goes to the edge map. Any
        /// other point goes to the face map and later becomes a degenerate vertex inside the face.
        /// Unlike the edge overload, no point is dropped.
        /// </summary>
        private void PopulateImprintedVertexMaps(IDictionary<Face, List<ImprintedVertex>> imprintedVertices)
        {
            _faceToImprintedVertices.Clear();
            _edgeToImprintedVertices.Clear();
            _vertexToImprintedVertices.Clear();
            foreach (KeyValuePair<Face, List<ImprintedVertex>> kvp in imprintedVertices)
            {
                foreach (ImprintedVertex imprintedVertex in kvp.Value)
                {
                    Vertex vertex;
                    Edge edge;
                    if (TryGetVertex(kvp.Key, imprintedVertex.MasterPoint, out vertex))
                    {
                        List<ImprintedVertex> list;
                        if (!_vertexToImprintedVertices.TryGetValue(vertex, out list))
                        {
                            list = new List<ImprintedVertex>();
                            _vertexToImprintedVertices.Add(vertex, list);
                        }
                        list.Add(imprintedVertex);
                    }
                    else if (TryGetEdge(kvp.Key, imprintedVertex.MasterPoint, out edge))
                    {
                        List<ImprintedVertex> list;
                        if (!_edgeToImprintedVertices.TryGetValue(edge, out list))
                        {
                            list = new List<ImprintedVertex>();
                            _edgeToImprintedVertices.Add(edge, list);
                        }
                        list.Add(imprintedVertex);
                    }
                    else
                    {
                        List<ImprintedVertex> list;
                        if (!_faceToImprintedVertices.TryGetValue(kvp.Key, out list))
                        {
                            list = new List<ImprintedVertex>();
                            _faceToImprintedVertices.Add(kvp.Key, list);
                        }
                        list.Add(imprintedVertex);
                    }
                }
            }
        }

        /// <summary>
        /// Returns the first loop vertex that matches the point, in loop order. Unlike the edge
        /// variant, a zero-precision vertex must match exactly, with no linear-resolution slack. A
        /// point 1e-9 off such a vertex therefore falls through to the edge test.
        /// </summary>
        private static bool TryGetVertex(Face face, Point point, out Vertex vertex)
        {
            foreach (Loop loop in face.Loops)
            {
                foreach (Vertex candidate in loop.Vertices)
                {
                    if (candidate.Precision == 0)
                    {
                        if (candidate.Position == point)
                        {
                            vertex = candidate;
                            return true;
                        }
                    }
                    else if ((candidate.Position - point).Magnitude <= candidate.Precision + Accuracy.LinearResolution)
                    {
                        vertex = candidate;
                        return true;
                    }
                }
            }
            return TryGetHelper.Failed(out vertex);
        }

        /// <summary>
        /// The first edge of the face that contains the point wins, so a point on a shared corner
        /// region goes to whichever edge is listed first.
        /// </summary>
        private static bool TryGetEdge(Face face, Point point, out Edge edge)
        {
            foreach (Edge candidate in face.Edges)
            {
                if (candidate.ContainsPoint(point))
                {
                    edge = candidate;
                    return true;
                }
            }
            return TryGetHelper.Failed(out edge);
        }

        /// <summary>
        /// Returns per-face tessellation for a body, cached by body id for the creator's lifetime,
        /// so the first facet settings used for a body apply to all later requests. Customized
        /// quality reuses the source tessellations when their count equals the body's face count.
        /// Otherwise the facet quality picks a distance and angle pair, and the angle is given in
        /// degrees and converted below.
        /// </summary>
        private IDictionary<Face, FaceTessellation> GetBodyFaceTessellation(StandardBodyInfo bodyInfo, Body body)
        {
            FacetGenerationInfo facetGenerationInfo = bodyInfo.FacetGenerationInfo;
            int id = MelmedexMethods.GetBodyID(body);
            IDictionary<Face, FaceTessellation> tessellation;
            if (!_tessellationCache.TryGetValue(id, out tessellation))
            {
                // Follow MELMEDEX solid modeler guidelines when setting tessellation options
                // ie. follow pipeline bpgUiBP_PluginFacetQualityGuidelines
                double tessellationGeometryDeviation = 0.0;
                double tessellationAngularDeviation = 0.0;
                switch (facetGenerationInfo.FacetQuality)
                {
                    case ePlugInFacetQuality.ePlugInFacetQualityCustomized:
                        // Only the counts are compared; when they match, the source tessellation
                        // dictionary itself is cached and returned.
                        if (bodyInfo.SourceFaceTessellations.Count == body.Faces.Count)
                        {
                            _tessellationCache.Add(id, bodyInfo.SourceFaceTessellations);
                            return bodyInfo.SourceFaceTessellations;
                        }
                        tessellationGeometryDeviation =
                            Math.Max(body.GetBoundingBox(Matrix.Identity, true).Size.Magnitude / 1000.0
                                    , 10.0 * Accuracy.LinearResolution);
                        tessellationAngularDeviation = 15.0; //Observed geometry tessellated angle = 7
                        break;

                    case ePlugInFacetQuality.ePlugInFacetQualityUserControlled:
                        tessellationGeometryDeviation = facetGenerationInfo.GeometryDeviation;
                        tessellationAngularDeviation = facetGenerationInfo.AngularDiviation;
                        break;

                    case ePlugInFacetQuality.ePlugInFacetQuality00:
                        //Matches close to Observed = 1mm for coarse no edge refinement
                        tessellationGeometryDeviation = 0.02;
                        tessellationAngularDeviation = 18;
                        break;

                    case ePlugInFacetQuality.ePlugInFacetQuality01:
                        //Observed 0.75 mm
                        tessellationGeometryDeviation = 0.0075;
                        tessellationAngularDeviation = 14;
                        break;

                    case ePlugInFacetQuality.ePlugInFacetQuality02:
                        //Observed 0.3 mm
                        tessellationGeometryDeviation = 0.003;
                        tessellationAngularDeviation = 10;
                        break;

                    case ePlugInFacetQuality.ePlugInFacetQuality03:
                        //Observed 0.15 mm
                        tessellationGeometryDeviation = 0.0015;
                        tessellationAngularDeviation = 6;
                        break;

                    case ePlugInFacetQuality.ePlugInFacetQuality04:
                        tessellationGeometryDeviation = 0.0006;
                        tessellationAngularDeviation = 2.5;
                        break;

                    // Any unlisted quality value uses the same pair as quality level 02.
                    default:
                        tessellationGeometryDeviation = 0.003;
                        tessellationAngularDeviation = 10;
                        break;
                }

                // Convert angular distance from degrees to radians for OblaLio tessellation
                TessellationOptions tessellationOptions =
                    new TessellationOptions(tessellationGeometryDeviation,
                                            tessellationAngularDeviation * Math.PI / 180);

                tessellation = body.GetTessellation(null, tessellationOptions, true, false);
                _tessellationCache.Add(id, tessellation);
            }

            return tessellation;
        }

        /// <summary>
        /// Light-weight path. It gathers face-to-tessellation pairs for the used faces of every
        /// shell, that shell's baffles, external sheet faces that are unshared and inside the body
        /// box, and finally the internal baffles. It then merges them into one geometry-less face
        /// cell under a single shell frame. The dictionary indexer needs a tessellation for every
        /// collected face, and Add needs each face to be collected only once.
        /// </summary>
        private void ProcessLightWeightBody(
            Body body, 
            IABrTopoCell bodyTopoCell, 
            IDictionary<Face, FaceUsageInfo> faceUsage,
            IDictionary<Face, FaceTessellation> faceToTessellation, 
            TransferShareTopologyGroupsInfo shareTopologyGroupsInfo,
            Dictionary<Shell, HashSet<Body>> shellToExternalSheets)
        {
            Dictionary<Face, FaceTessellation> usedFaces = new Dictionary<Face, FaceTessellation>();
            // One box for the whole body serves the containment test of every shell's external
            // sheet faces.
            Box bodyBounds = body.GetBoundingBox(Matrix.Identity);

            foreach (Shell shell in body.Shells)
            {
                foreach (Face face in shell.Faces)
                {
                    FaceUsageInfo faceInfo;
                    // Only faces with usage info are taken from the body's own shells; progress
                    // advances once per collected face.
                    if (faceUsage.TryGetValue(face, out faceInfo))
                    {
                        FaceTessellation tessellation = faceToTessellation[face];
                        usedFaces.Add(face, tessellation);
                        ProgressTaskHelper.GetComponentTransferProgressTask(_progressMonitor).UpdatePhase();
                    }
                }
                if (shareTopologyGroupsInfo != null 
                    && shareTopologyGroupsInfo.ContainsShareTopology())
                {
                    // Add Baffles
                    List<Body>  baffles = shareTopologyGroupsInfo.GetBaffles(shell);
                    if (baffles != null)
                    {
                        foreach(Body baffle in baffles)
                        {
                            foreach (Face face in baffle.Faces)
                            {
                                FaceTessellation tessellation = faceToTessellation[face];
                                usedFaces.Add(face, tessellation);
                                ProgressTaskHelper.GetComponentTransferProgressTask(_progressMonitor).UpdatePhase();
                            }
                        }
                    }

                    // Add External Shell Baffles
                    HashSet<Body> externalShells;
                    if(shellToExternalSheets.TryGetValue(shell, out externalShells))
                    {
                        foreach (Body externalSheet in externalShells)
                        {
                            foreach (Face face in externalSheet.Faces)
                            {
                                ICollection<Face> sharedCopies = shareTopologyGroupsInfo.GetSharedFaceGroup(face);
                                // A face in a shared group of two or more is skipped here; only
                                // unshared external faces are considered. Unlike ProcessBody,
                                // there is no vertex projection test, only the bounding box test.
                                if(sharedCopies == null || sharedCopies.Count < 2)
                                {
                                    Box faceBounds = face.GetBoundingBox(Matrix.Identity);
                                    // Check if face is inside the bodyBounds
                                    if((bodyBounds.MaxCorner.X + PointToFaceMaximumMergingDistance) >= faceBounds.MaxCorner.X 
                                        && (bodyBounds.MaxCorner.Y + PointToFaceMaximumMergingDistance) >= faceBounds.MaxCorner.Y 
                                        && (bodyBounds.MaxCorner.Z + PointToFaceMaximumMergingDistance) >= faceBounds.MaxCorner.Z 
                                        && (bodyBounds.MinCorner.X - PointToFaceMaximumMergingDistance) <= faceBounds.MinCorner.X
                                        && (bodyBounds.MinCorner.Y - PointToFaceMaximumMergingDistance) <= faceBounds.MinCorner.Y 
                                        && (bodyBounds.MinCorner.Z -  PointToFaceMaximumMergingDistance) <= faceBounds.MinCorner.Z)
                                    {
                                        FaceTessellation tessellation = faceToTessellation[face];
                                        usedFaces.Add(face, tessellation);
                                        ProgressTaskHelper.GetComponentTransferProgressTask(_progressMonitor).UpdatePhase();
                                    }   
                                }
                            }
                        }
                    }
                }
            }

            // Add Internal Baffles
            if (shareTopologyGroupsInfo != null 
                && shareTopologyGroupsInfo.ContainsShareTopology())
            {
                List<Body> internalBaffles = shareTopologyGroupsInfo.GetInternalBaffles(body);
                if (internalBaffles != null)
                {
                    foreach (Body internalBaffle in internalBaffles)
                    {
                        foreach (Face face in internalBaffle.Faces)
                        {
                            FaceTessellation tessellation = faceToTessellation[face];
                            usedFaces.Add(face, tessellation);
                            ProgressTaskHelper.GetComponentTransferProgressTask(_progressMonitor).UpdatePhase();
                        }
                    }
                }
            }

            // Create the body cell for all the selected faces
            IABrTopoCell frameCell = ProcessLightWeightFaceCollection(usedFaces);
            uint frameTopoId = _newBrepCreator.CreateTopoFrame(bodyTopoCell.Id, eABrFrameClass.eABrFrameClassShell);
            // The merged face is linked with sense 0 under the single shell frame created on the
            // line before.
            _newBrepCreator.CreateTopoUse(bodyTopoCell.Id, frameCell.Id, frameTopoId,
                                          0, eABrUseClass.eABrUseClassSurfaceDefinition);
        }

        /// <summary>
        /// Full path: builds per-shell frames and one face cell per face. Used faces take a sense
        /// from their usage. Under shared topology they are replaced by the group's shared face,
        /// with the sense flipped when the orientations differ. Baffle faces get two uses of
        /// opposite sense. External sheet faces are added once, and only if they pass the bounding
        /// box test and every vertex projects onto the body. Internal baffles share one baffle
        /// frame.
        /// </summary>
        private void ProcessBody(
            Body body, 
            IABrTopoCell bodyTopoCell, 
            IDictionary<Face, FaceUsageInfo> faceUsage, 
            IDictionary<Face, FaceTessellation> faceToTessellation,
            TransferShareTopologyGroupsInfo shareTopologyGroupsInfo,
            Dictionary<Shell, HashSet<Body>> shellToExternalSheets)
        {
            // Computed once and reused for the containment test of every shell's external sheet
            // faces.
            Box bodyBounds = body.GetBoundingBox(Matrix.Identity);
            // create a topo frame per shell
            foreach (Shell shell in body.Shells)
            {
                // only create topo frame when necessary
                IABrTopoFrame shellFrame = null;
                foreach (Face face in shell.Faces)
                {
                    FaceUsageInfo faceInfo;
                    if (faceUsage.TryGetValue(face, out faceInfo))
                    {
                        // The shell frame is created lazily. Shells with no used faces add no
                        // empty frame. The baffle and external-sheet uses below create it when
                        // no used face has.
                        if (shellFrame == null)
                        {
                            uint shellFrameTopoId = _newBrepCreator.CreateTopoFrame(bodyTopoCell.Id, GetShellFrameClass(shell));
                            shellFrame = ((MelmedexBRep)_brepCreator).get_TopoFrame(shellFrameTopoId);
                        }

                        Face faceToCreate = face;
                        // A reversed face usage gives sense 0, a forward one 1, which matches the
                        // 0/1 convention used for every topology use in this class.
                        int sense = faceInfo.IsReversed ? 0 : 1;
                        if (!IncubatorOptions.ScaffoldingAttributes && shareTopologyGroupsInfo != null 
                                && shareTopologyGroupsInfo.ContainsShareTopology())
                        {
                            // The cell is built for the shared representative, while usage and
                            // tessellation below are still looked up with the original face.
                            faceToCreate = shareTopologyGroupsInfo.GetSharedFace(face);
                            // If the both faces have different orientation then change the sense.
                            // I could be that the shared face is reversed on some parent or the 
                            // orientation of the face is reversed because of bottom up approach.
                            if (!AreFacesHavingSameOrientation(faceToCreate, face))
                            {
                                // For example, a forward usage (sense 1) whose shared face runs
                                // the other way is attached with sense 0.
                                sense = sense == 0 ? 1 : 0;
                            }

                        }

                        FaceTessellation tessellation;
                        // A missing entry leaves the tessellation null; ProcessFace then skips
                        // setting facets because SetTessellationForFace ignores null.
                        faceToTessellation.TryGetValue(face, out tessellation);
                        if (tessellation == null || tessellation.Facets.Count == 0)
                        {
                            // Posted once for every face without facets, not once per body, and
                            // the face is still created.
                            _plugin.PostWarningMessage(Properties.Resources.FaceWithoutFacetsWarning);                            
                        }

                        // CreateFaceCell returns the cached cell when the face was already built,
                        // so a face shared by several bodies gets one cell with a use in each
                        // body.
                        IABrTopoCell faceCell = CreateFaceCell(faceToCreate, tessellation, shareTopologyGroupsInfo);
                        if (faceCell != null)
                        {
                            _newBrepCreator.CreateTopoUse(bodyTopoCell.Id, faceCell.Id, shellFrame.Id,
                                sense, eABrUseClass.eABrUseClassSurfaceDefinition);
                            
                            // Direction-independent topology are created *twice* with opposite sense.
                            if(faceInfo.IsBaffle)
                            {
                                // 1 - sense gives the opposite value for either input: 1 becomes 0
                                // and 0 becomes 1.
                                _newBrepCreator.CreateTopoUse(bodyTopoCell.Id, faceCell.Id, shellFrame.Id,
                                    1 - sense, eABrUseClass.eABrUseClassSurfaceDefinition);
                            }
                            ProgressTaskHelper.GetComponentTransferProgressTask(_progressMonitor).UpdatePhase();
                        }
                    }
                }
                if (shareTopologyGroupsInfo != null 
                    && shareTopologyGroupsInfo.ContainsShareTopology())
                {
                    // Add Baffles
                    List<Body>  baffles = shareTopologyGroupsInfo.GetBaffles(shell);
                    if (baffles != null)
                    {
                        foreach(Body baffle in baffles)
                        {
                            foreach (Face face in baffle.Faces)
                            {
                                FaceTessellation tessellation;
                                faceToTessellation.TryGetValue(face, out tessellation);

                                // A baffle face already built for another body or shell is
                                // returned from the face cache and gets two more uses here.
                                IABrTopoCell faceCell = CreateFaceCell(face, tessellation, shareTopologyGroupsInfo);
                                if (faceCell != null)
                                {
                                    // The shell frame may still be null when the shell had no used
                                    // faces, so it is created on the first baffle face that yields
                                    // a cell.
                                    if (shellFrame == null)
                                    {
                                        uint shellFrameTopoId = _newBrepCreator.CreateTopoFrame(bodyTopoCell.Id, GetShellFrameClass(shell));
                                        shellFrame = ((MelmedexBRep)_brepCreator).get_TopoFrame(shellFrameTopoId);
                                    }
                                    const int sense = 0;
                                    _newBrepCreator.CreateTopoUse(bodyTopoCell.Id, faceCell.Id, shellFrame.Id,
                                        sense, eABrUseClass.eABrUseClassSurfaceDefinition);
                                    const int oppositeSense = 1;
                                    _newBrepCreator.CreateTopoUse(bodyTopoCell.Id, faceCell.Id, shellFrame.Id,
                                        oppositeSense, eABrUseClass.eABrUseClassSurfaceDefinition);
                                    ProgressTaskHelper.GetComponentTransferProgressTask(_progressMonitor).UpdatePhase();
                                }
                            }
                        }
                    }

                    // Add External Shell Baffles
                    HashSet<Body> externalShells;
                    if(shellToExternalSheets.TryGetValue(shell, out externalShells))
                    {
                        foreach (Body externalSheet in externalShells)
                        {
                            foreach (Face face in externalSheet.Faces)
                            {
                                ICollection<Face> sharedCopies = shareTopologyGroupsInfo.GetSharedFaceGroup(face);
                                if(sharedCopies == null || sharedCopies.Count < 2)
                                {
                                    Box faceBounds = face.GetBoundingBox(Matrix.Identity);
                                    // Check if face is inside the bodyBounds
                                    if((bodyBounds.MaxCorner.X + PointToFaceMaximumMergingDistance) >= faceBounds.MaxCorner.X 
                                        && (bodyBounds.MaxCorner.Y + PointToFaceMaximumMergingDistance) >= faceBounds.MaxCorner.Y 
                                        && (bodyBounds.MaxCorner.Z + PointToFaceMaximumMergingDistance) >= faceBounds.MaxCorner.Z 
                                        && (bodyBounds.MinCorner.X - PointToFaceMaximumMergingDistance) <= faceBounds.MinCorner.X 
                                        && (bodyBounds.MinCorner.Y - PointToFaceMaximumMergingDistance) <= faceBounds.MinCorner.Y 
                                        && (bodyBounds.MinCorner.Z - PointToFaceMaximumMergingDistance) <= faceBounds.MinCorner.Z)
                                    {
                                        // A face counts as lying on the body only if every vertex
                                        // of every loop projects back to within PositionTolerance
                                        // in squared distance; the first vertex that fails ends
                                        // both loops.
                                        bool isFaceOnExternalBody = true;
                                        foreach(Loop loop in face.Loops)
                                        {
                                            foreach(Vertex vertex in loop.Vertices)
                                            {
                                                Point vertexPoint = vertex.Position;
                                                Point projectedPoint = body.ProjectPoint(vertexPoint);
                                                // DistanceSquared against 1e-08 means a real
                                                // distance above 1e-4. A vertex 0.0002 away gives
                                                // 4e-8 and fails; one 0.00005 away gives 2.5e-9 and
                                                // passes.
                                                if (DistanceSquared(vertexPoint, projectedPoint) > PositionTolerance)
                                                {
                                                    isFaceOnExternalBody = false;
                                                    break;
                                                }
                                            }
                                            if(!isFaceOnExternalBody)
                                            {
                                                break;
                                            }
                                        }
                                        if(isFaceOnExternalBody)
                                        {
                                            FaceTessellation tessellation;
                                            faceToTessellation.TryGetValue(face, out tessellation);

                                            IABrTopoCell faceCell = CreateFaceCell(face, tessellation, shareTopologyGroupsInfo);
                                            if (faceCell != null)
                                            {
                                                if (shellFrame == null)
                                                {
                                                    uint shellFrameTopoId = _newBrepCreator.CreateTopoFrame(bodyTopoCell.Id, GetShellFrameClass(shell));
                                                    shellFrame = ((MelmedexBRep)_brepCreator).get_TopoFrame(shellFrameTopoId);
                                                }
                                                const int sense = 0;
                                                // External sheet faces are attached once, with sense
                                                // 0, unlike baffles, which get both senses.
                                                _newBrepCreator.CreateTopoUse(bodyTopoCell.Id, faceCell.Id, shellFrame.Id,
                                                    sense, eABrUseClass.eABrUseClassSurfaceDefinition);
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

            // Add Internal Baffles
            if (shareTopologyGroupsInfo != null 
                && shareTopologyGroupsInfo.ContainsShareTopology())
            {
                List<Body> internalBaffles = shareTopologyGroupsInfo.GetInternalBaffles(body);
                if (internalBaffles != null)
                {
                    // create a topo frame for all internal baffles
                    uint shellFrameTopoId = _newBrepCreator.CreateTopoFrame(bodyTopoCell.Id, eABrFrameClass.eABrFrameClassBaffleFrame);

                    foreach (Body internalBaffle in internalBaffles)
                    {
                        foreach (Face face in internalBaffle.Faces)
                        {
                            FaceTessellation tessellation;
                            faceToTessellation.TryGetValue(face, out tessellation);
                            IABrTopoCell faceCell = CreateFaceCell(face, tessellation, shareTopologyGroupsInfo);

                            if (faceCell != null)
                            {
                                // Direction-independent topology are created *twice* with opposite sense.
                                const int sense = 0;
                                _newBrepCreator.CreateTopoUse(bodyTopoCell.Id, faceCell.Id, shellFrameTopoId,
                                    sense, eABrUseClass.eABrUseClassSurfaceDefinition);

                                // Add the topology again with opposite sense to make baffle direction independent.
                                const int oppositeSense = 1;
                                _newBrepCreator.CreateTopoUse(bodyTopoCell.Id, faceCell.Id, shellFrameTopoId,
                                    oppositeSense, eABrUseClass.eABrUseClassSurfaceDefinition);
                                ProgressTaskHelper.GetComponentTransferProgressTask(_progressMonitor).UpdatePhase();
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Decides whether two faces run the same way, using each face's IsReversed flag and the
        /// surface normals at one point. The point is the start of the first face's first edge,
        /// projected onto both faces. If the unit normals differ on any axis by more than
        /// PositionTolerance, the faces agree only when their flags differ. If the normals agree,
        /// or either projection fails or gives a zero normal, they agree only when their flags
        /// match.
        /// </summary>
        private bool AreFacesHavingSameOrientation(Face firstFace, Face secondFace)
        {
            if (firstFace == secondFace)
            {
                return true;
            }
            // Without an edge there is no sample point, so a face with no edges is reported as
            // differently oriented; ProcessBody then flips the sense.
            if (firstFace.Edges.Count == 0)
            {
                return false;
            }

            // Compare the normals of both faces at a common point
            Point point = firstFace.Edges.First().StartPoint;
            SurfaceEvaluation firstEvaluation = firstFace.ProjectPoint(point);
            SurfaceEvaluation secondEvaluation = secondFace.ProjectPoint(point);
            if (firstEvaluation != null && secondEvaluation != null
                && !firstEvaluation.Normal.IsZero && !secondEvaluation.Normal.IsZero)
            {
                Vector firstNormal = firstEvaluation.Normal.UnitVector;
                Vector secondNormal = secondEvaluation.Normal.UnitVector;
                if (Math.Abs(firstNormal.X - secondNormal.X) > PositionTolerance
                    || Math.Abs(firstNormal.Y - secondNormal.Y) > PositionTolerance
                    || Math.Abs(firstNormal.Z - secondNormal.Z) > PositionTolerance)
                {
                    // For example, normals (0,0,1) and (0,0,-1) with both faces unreversed gives
                    // false; with only the second face reversed it gives true.
                    return firstFace.IsReversed != secondFace.IsReversed;
                }
            }
            return firstFace.IsReversed == secondFace.IsReversed;
        }

        /// <summary>
        /// Inner shells get an inner frame and outer shells a shell frame; every other shell type
        /// becomes a baffle frame.
        /// </summary>
        private static eABrFrameClass GetShellFrameClass(Shell shell)
        {
            switch (shell.Type)
            {
                case ShellType.Inner:
                    return eABrFrameClass.eABrFrameClassInner;
                case ShellType.Outer:
                    return eABrFrameClass.eABrFrameClassShell;
                default:
                    return eABrFrameClass.eABrFrameClassBaffleFrame;
            }
        }
      
        #endregion

        #region Public Methods query the Result

        /// <summary>
        /// Finishes the BRep, skipping unwelded entities and asking the creator to refine geometry,
        /// then returns the same creator. It belongs after the last CreateBodyCell call, since
        /// cells built afterwards would not be part of that finishing step.
        /// </summary>
        public IABrBRepCreator Done()
        {
            _brepCreator.Done((eABrBRepDoneOptions)(eABrBRepDoneOptions.eABrBRepDoneOption_SkipUnweldedEntity|eABrBRepDoneOptions.eABrBRepDoneOption_InvokeRefineGeometry));
            return _brepCreator;
        }

        #endregion

        #region BrTopo Cell Creation

        ///<summary>
        /// These methods access the undocumented Melmedex.Brep.CreateTopoCell method.
        ///</summary>
        private IABrTopoCell CreateTopoCell(
            eABrTopoType type,
            bool isReversed,
            double[] doubles, IABrEvaluator evaluator)
        {
            // The only integer parameter is 0 for reversed and 1 for forward, the same convention
            // as the sense values of topology uses.
            int[] parameters = new[] { isReversed ? 0 : 1 };
            IABrTopoCell topoCell;
            _brepCreator.CreateTopoCell(type, parameters.Length, parameters, doubles.Length, doubles, evaluator, out topoCell);
            return topoCell;
        }
    
        #endregion

        #region Reference Key Methods

        ///<summary>
        /// Sets the ref key of the ABrtopoCell.
        ///</summary>
        public void SetRefKey(IABrTopoCell topoCell, TopologyLabel label)
        {
            // The label's string form is the reference key; the same string conversion keys the
            // beam dictionaries.
            SetRefKey(_brepCreator, topoCell, label.ToString());
        }

        /// <summary>
        /// Encodes the key with Encoding.Default, which depends on the runtime and system settings.
        /// Its byte length, not its character count, is passed with it, so no terminator is
        /// appended. GetRefKey decodes with the same encoding, so keys read back in the same
        /// process match.
        /// </summary>
        public void SetRefKey(IABrBRepCreator brepCreator, IABrTopoCell topoCell, string refKey)
        {
            byte[] refKeyBytes = Encoding.Default.GetBytes(refKey);
            brepCreator.SetRefKey(topoCell.Id, (uint)refKeyBytes.Length, refKeyBytes);
        }

        ///<summary>
        /// Gets the ref key of the ABrtopoCell.
        ///</summary>
        [SuppressMessage("ReSharper", "UnusedMember.Local")]
        private static string GetRefKey(IABrBRepCreator brepCreator, IABrTopoCell topoCell)
        {
            uint topoCellId = topoCell.Id;
            // The creator reports the stored size first, so the buffer is exactly as large as the
            // key and no length trimming is done on the decoded string.
            uint stringLength = brepCreator.get_RefKeySize(topoCellId);
            byte[] buffer = new byte[stringLength];
            brepCreator.GetRefKey(topoCellId, stringLength, buffer);
            return Encoding.Default.GetString(buffer);
        }

        #endregion

        #region GetTopoIds

        /// <summary>
        /// Only reads the shared edge dictionary, which holds face-loop edges and shareable beam
        /// edges; unshared beam edges are found through GetBeamEdgeTopoId instead. 0 means no cell.
        /// </summary>
        public uint GetTopoId(Edge edge)
        {
            IABrTopoCell topoCell;
            if (_edgeDictionary.TryGetValue(edge, out topoCell))
            {
                return topoCell.Id;
            }
            return 0;
        }

        /// <summary>
        /// A vertex merged into a shared vertex cell returns that cell's id, because all shared
        /// copies are mapped to it.
        /// </summary>
        public uint GetTopoId(Vertex vertex)
        {
            IABrTopoCell topoCell;
            if (_vertexDictionary.TryGetValue(vertex, out topoCell))
            {
                return topoCell.Id;
            }
            return 0;
        }

        /// <summary>
        /// Same lookup as GetTopoId(Edge) but returns the cell itself, or null when the edge has no
        /// cell.
        /// </summary>
        public IABrTopoCell GetTopoCell(Edge edge)
        {
            IABrTopoCell topoCell;
            if (_edgeDictionary.TryGetValue(edge, out topoCell))
            {
                return topoCell;
            }
            return null;
        }

        /// <summary>
        /// Keyed by the modeler's body id. Entries are never removed, so a body tessellated once
        /// keeps that tessellation, including faces added from baffles, for the creator's lifetime.
        /// </summary>
        private readonly Dictionary<int, IDictionary<Face, FaceTessellation>> _tessellationCache =
            new Dictionary<int, IDictionary<Face, FaceTessellation>>();

        /// <summary>
        /// Holds every edge built by CreateEdgeCell, whether or not sharing is enabled, plus
        /// shareable beam edges. Shared representatives are the keys, so copies resolve through the
        /// shared group, not through this dictionary.
        /// </summary>
        private readonly Dictionary<Edge, IABrTopoCell> _edgeDictionary = new Dictionary<Edge, IABrTopoCell>();
        /// <summary>
        /// Several modeler vertices can map to one cell: CreateVertexCell and ProcessSharedVertices
        /// store the same cell under every shared copy they reach.
        /// </summary>
        private readonly Dictionary<Vertex, IABrTopoCell> _vertexDictionary = new Dictionary<Vertex, IABrTopoCell>();
        /// <summary>
        /// Keyed by the face actually passed to CreateFaceCell, which is the shared representative
        /// when substitution is active.
        /// </summary>
        private readonly Dictionary<Face, IABrTopoCell> _faceDictionary = new Dictionary<Face, IABrTopoCell>();
        /// <summary>
        /// Keyed by the first mesh face of each mesh body info, not by every mesh face of the body.
        /// </summary>
        private readonly Dictionary<MeshFace, IABrTopoCell> _faceMeshDictionary = new Dictionary<MeshFace, IABrTopoCell>();
        /// <summary>
        /// Filled by the mesh and standard body overloads only; both add each label once.
        /// </summary>
        private readonly Dictionary<TopologyLabel, IABrTopoCell> _bodyDictionary = new Dictionary<TopologyLabel, IABrTopoCell>();
        /// <summary>
        /// The three imprinted-vertex maps are cleared and rebuilt at the start of each body. Cells
        /// reused from earlier bodies keep only the imprinted vertices added when they were first
        /// built.
        /// </summary>
        private IDictionary<Face, List<ImprintedVertex>> _faceToImprintedVertices = new Dictionary<Face, List<ImprintedVertex>>();
        private IDictionary<Edge, List<ImprintedVertex>> _edgeToImprintedVertices = new Dictionary<Edge, List<ImprintedVertex>>();
        private IDictionary<Vertex, List<ImprintedVertex>> _vertexToImprintedVertices = new Dictionary<Vertex, List<ImprintedVertex>>();
        /// <summary>
        /// Both creator fields refer to one underlying builder. Ids produced through the second
        /// interface are turned back into cell and frame objects through this one.
        /// </summary>
        private readonly IABrBRepCreator _brepCreator = new MelmedexBRep();
        private readonly IAnsBRepCreatorCOM _newBrepCreator;
        private Preferences _preferences;
        private eAttachWeightClass _weightClass;
        private ProgressMonitor _progressMonitor;
        private PmPlugin _plugin;
        /// <summary>
        /// Replaced by every CreateBodyCell overload that takes labels, so reference keys always
        /// come from the body currently being built.
        /// </summary>
        private IDictionary<Topology, TopologyLabel> _topologyToLabel;
        /// <summary>
        /// Only the standard body overload sets this; the wire-body path keeps the value from the
        /// last standard body built by this instance.
        /// </summary>
        private Matrix _transform;
        /// <summary>
        /// Fixed at construction: true exactly when the part component is a shared part component.
        /// </summary>
        private bool _isSharedTopologyEnabled;

        #region Construction

        /// <summary>
        /// Captures preferences, weight class, progress monitor and plugin from the transfer
        /// objects. Shared topology is enabled only when the part component is a shared part
        /// component, and then the invalid shared edges are fetched once. The second creator
        /// interface is taken from the first, so both act on the same builder.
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
            _newBrepCreator = ((MelmedexBRep)_brepCreator).BrepCreator;
        }

        #endregion

        #region Face Creation

        /// <summary>
        /// Calls to this method are removed from builds where DEBUG is not defined. The cast throws
        /// InvalidCastException if the cell does not expose the surface-body interface.
        /// </summary>
        [Conditional("DEBUG")]
        private static void DumpBodyCell(IABrTopoCell bodyTopoCell)
        {
            IABrSurfaceBody surfaceBody = (IABrSurfaceBody)bodyTopoCell;
        }

        #endregion Face Creation

        #region Edge Creation

        /// <summary>
        /// Returns the edge cell for a face-loop edge, building it on first request. Unlike the
        /// beam path, the cell always goes into the shared edge dictionary, whatever the sharing
        /// setting. End vertices, interior imprinted vertices and the reference key are added only
        /// when the cell is first built.
        /// </summary>
        private IABrTopoCell CreateEdgeCell(Edge edge, TransferShareTopologyGroupsInfo shareTopologyGroupsInfo)
        {
            // does this OblaLio edge already have a corresponding Repair Tools edge?
            IABrTopoCell edgeCell;
            if (_edgeDictionary.TryGetValue(edge, out edgeCell))
            {
                return edgeCell;
            }

            // create a Repair Tools edge from a OblaLio edge
            edgeCell = ProcessEdge(edge);
            IABrEdge brEdge = edgeCell as IABrEdge;
            if (brEdge != null)
            {
                double vertexAccuracy = edge.Precision;
                if (vertexAccuracy > 0.0)
                {
                    brEdge.Tolerance = vertexAccuracy;
                }
            }
            // Registered before its vertices are processed, so the cache already holds it when the
            // vertex steps below run.
            _edgeDictionary[edge] = edgeCell;

            // create the Repair Tools vertices of the edge      
            ProcessVertices(edge, edgeCell, shareTopologyGroupsInfo);

            // add imprinted vertices
            List<ImprintedVertex> imprintedVertices;
            if (_edgeToImprintedVertices.TryGetValue(edge, out imprintedVertices))
            {
                foreach (ImprintedVertex v in imprintedVertices)
                {
                    IABrTopoCell vCell = CreateVertexOnEdge(edgeCell, v.Point);
                    v.VertexId = vCell.Id;
                    SetRefKey(_brepCreator, vCell, v.Label);
                }
            }

            // add the MELMEDEX.DSUID reference key to the edge
            if (_preferences.CadAssociativity)
            {
                TopologyLabel label;
                if (_topologyToLabel.TryGetValue(edge, out label))
                {
                    SetRefKey(edgeCell, label);
                }
            }
            return edgeCell;
        }

        #endregion Edge Creation

        #region Vertex Creation

        /// <summary>
        /// Always creates a new vertex cell, never looked up or cached. It is attached to the edge
        /// with a boundary use, no frame (0) and sense 0.
        /// </summary>
        public IABrTopoCell CreateVertexOnEdge(IABrTopoCell edgeCell, Point point)
        {
            // create the vertex
            IABrTopoCell vertexCell = CreateVertexCell(point);

            // associate the vertex with the edge
            _newBrepCreator.CreateTopoUse(edgeCell.Id, vertexCell.Id, 0, 0, eABrUseClass.eABrUseClassBoundary);
            return vertexCell;
        }

        /// <summary>
        /// Returns the one cell for a modeler vertex, building it at the vertex position on first
        /// request. Under shared topology it also stores the cell under matching vertices reached
        /// through shared edge groups and under every member of the vertex's shared group. Later
        /// requests for any of those vertices then return this cell.
        /// </summary>
        public IABrTopoCell CreateVertexCell(Vertex vertex, TransferShareTopologyGroupsInfo shareTopologyGroupsInfo)
        {
            IABrTopoCell vertexCell;
            if (!_vertexDictionary.TryGetValue(vertex, out vertexCell))
            {
                vertexCell = CreateVertexCell(vertex.Position);
                _vertexDictionary[vertex] = vertexCell;
                // Original approach to shared topology imprinting does not work with scaffolding attribute enabled.
                if (!IncubatorOptions.ScaffoldingAttributes && shareTopologyGroupsInfo != null 
                    && shareTopologyGroupsInfo.ContainsShareTopology())
                {
                    // One visited set for the whole propagation, so each edge is examined at most
                    // once and the recursion in ProcessSharedVertices ends.
                    HashSet<Edge> visitedEdges = new HashSet<Edge>();
                    ProcessSharedVertices(vertex, vertexCell, shareTopologyGroupsInfo, visitedEdges);
                    // Check if the shared copies contain this vertex or not
                    var sharedCopies = shareTopologyGroupsInfo.GetSharedVertexGroup(vertex);
                    // A group of one holds only this vertex, which is already mapped.
                    if (sharedCopies != null && sharedCopies.Count > 1)
                    {
                        foreach(Vertex sharedVertex in sharedCopies)
                        {
                            _vertexDictionary[sharedVertex] = vertexCell;
                        }
                    }
                }
               
            }
            return vertexCell;
        }

        /// <summary>
        /// Always makes a new vertex cell at the given point; it is not cached, so duplicates must
        /// be avoided by the callers.
        /// </summary>
        public IABrTopoCell CreateVertexCell(Point point)
        {
            uint vertexTopoId = _newBrepCreator.CreateVertex();
            idlDSGePoint3d pos = new idlDSGePoint3d { m_xyz = new[] { point.X, point.Y, point.Z } };
            _newBrepCreator.CreatePoint(vertexTopoId, ref pos);
            return ((MelmedexBRep)_brepCreator).get_Cell(vertexTopoId);
        }

        /// <summary>
        /// Adds the two end-vertex uses of an edge: sense 1 for the start and 0 for the end. Start
        /// and end are swapped first when the edge is on the reverse list. A vertex with imprinted
        /// points gets a normal-class use and writes its cell id into each imprinted point; others
        /// get a loop-class use. A single-vertex, forced-closed edge gets no vertex uses at all.
        /// </summary>
        private void ProcessVertices(
            Edge edge, 
            IABrTopoCell edgeCell,
            TransferShareTopologyGroupsInfo shareTopologyGroupsInfo)
        {
            Vertex vertex0 = edge.StartVertex;
            Vertex vertex1 = edge.EndVertex;
            if(vertex0 == null)
            {
                // An edge without a start vertex gets no vertex uses.
                return;
            }
            if (EdgeIsReversed(edge))
            {
                // After the swap, the first iteration (sense 1) handles the edge's original end
                // vertex.
                Variables.Swap(ref vertex0, ref vertex1);
            }

            // Get all vertices.
            foreach (bool flag in Walk.Over(true, false))
            {
                Vertex vertex = flag ? vertex0 : vertex1;

                eABrUseClass vertexType;
                IABrTopoCell vertexCell;
                List<ImprintedVertex> imprintedVertices;
                if (_vertexToImprintedVertices.TryGetValue(vertex, out imprintedVertices))
                {
                    // Imprinted points that coincide with an end vertex do not get their own cell;
                    // they take the id of the shared end vertex cell.
                    vertexCell = CreateVertexCell(vertex, shareTopologyGroupsInfo);
                    vertexType = eABrUseClass.eABrUseClassNormal;
                    foreach (ImprintedVertex imprintedVertex in imprintedVertices)
                    {
                        imprintedVertex.VertexId = vertexCell.Id;
                    }
                }
                else
                {
                    // is this an edge with one periodic vertex?
                    if(vertex0 == vertex1 && vertex0.Edges.Count == 1)
                    {
                        if (edge.Geometry.Parameterization.Form == ParamForm.ForcedClosed)
                        {
                            return;
                        }
                    }
                    vertexCell = CreateVertexCell(vertex, shareTopologyGroupsInfo);
                    vertexType = eABrUseClass.eABrUseClassLoop;
                }

                IABrVertex vCell = vertexCell as IABrVertex;
                if (vCell != null)
                {
                    double vertexAccuracy = vertex.Precision;
                    // As with edges, only a positive precision is copied as the vertex tolerance.
                    if (vertexAccuracy > 0)
                    {
                        vCell.Tolerance = vertexAccuracy;
                    }
                }
                // Called on each pass, including reused vertex cells, so a shared vertex may have
                // its reference key set again from a different edge context.
                SetVertexRefKey(vertex, vertexCell);
                _newBrepCreator.CreateTopoUse(edgeCell.Id, vertexCell.Id, 0, flag ? 1 : 0, vertexType);
            }
        }

        /// <summary>
        /// Sets the vertex reference key when CAD associativity is on. A label mapped to the vertex
        /// itself is used first. Otherwise a label is derived from the design edges of the
        /// connected edges. With neither, the vertex gets no key.
        /// </summary>
        public void SetVertexRefKey(Vertex vertex, IABrTopoCell vertexCell)
        {
            if (_preferences.CadAssociativity)
            {
                // try to get the label of the edge or vertex
                TopologyLabel label;
                if (_topologyToLabel.TryGetValue(vertex, out label))
                {
                    SetRefKey(vertexCell, label);
                }
                else // search the edges
                {
                    label = GetVertexLabel(vertex);
                    if (label != null)
                    {
                        SetRefKey(vertexCell, label);
                    }
                }
            }
        }

        /// <summary>
        /// Derives a vertex label from connected edges whose label wraps a design edge. The vertex
        /// position is compared with each design curve's endpoints, first after applying the body
        /// transform and then untransformed, using exact Point equality. The VertexLabel flag is
        /// the negated curve reversal for a start match and the plain reversal for an end match. A
        /// vertex that matches no design edge gets null.
        /// </summary>
        private TopologyLabel GetVertexLabel(Vertex vertex)
        {
            Point position = vertex.Position;
            var beamLabels = new LazyList<VertexLabel>();
            foreach (Edge edge in vertex.Edges)
            {
                TopologyLabel label;
                if (_topologyToLabel.TryGetValue(edge, out label))
                {
                    var simpleLabel = label as SimpleLabel;
                    if (simpleLabel != null)
                    {
                        var designEdge = simpleLabel.DocObjectOrProcessingBodyOrTopology as IDesignEdge;
                        if (designEdge != null)
                        {
                            var curve = designEdge.Shape;
                            // The transform maps design-edge endpoints into the frame of the
                            // modeler vertex positions; the untransformed tests below cover curves
                            // already in that frame.
                            Point startPoint = _transform * curve.StartPoint;
                            Point endPoint = _transform * curve.EndPoint;
                            if(startPoint == position)
                            {
                                beamLabels.Add(new VertexLabel(designEdge, !curve.IsReversed));
                            }
                            else if(endPoint == position)
                            {
                                beamLabels.Add(new VertexLabel(designEdge, curve.IsReversed));
                            }
                            else if (curve.StartPoint == position)
                            {
                                beamLabels.Add(new VertexLabel(designEdge, !curve.IsReversed));
                            }
                            else if (curve.EndPoint == position)
                            {
                                beamLabels.Add(new VertexLabel(designEdge, curve.IsReversed));
                            }                            
                        }
                    }
                }
            }

            if (beamLabels.Count == 0)
            {
                return null;
            }

            // Let's sort the beam labels so we can use a deterministic method of choosing a label if we have more than one option.
            beamLabels.Sort((labelA, labelB) => labelA.DesignEdge.Master.ExportIdentifier.CompareTo(labelB.DesignEdge.Master.ExportIdentifier));
            return beamLabels[0];
        }

        /// <summary>
        /// A linear search of the reverse list, run on each vertex and curve construction for the
        /// edge.
        /// </summary>
        private bool EdgeIsReversed(Edge edge)
        {
            return _edgesToReverse.Contains(edge);
        }
        #endregion Vertex Creation

        #region Curve Creation

        /// <summary>
        /// True only for an edge with a forced-closed curve whose start and end coincide in X, Y
        /// and Z under Accuracy.CompareLengths; a null curve gives false.
        /// </summary>
        private bool IsPeriodicClosedEdge(Edge edge)
        {
            Curve curve = edge.Geometry;
            if (curve == null)
            { return false;  }
            if (curve.Parameterization.Form != ParamForm.ForcedClosed)
            { return false; }
           
            bool isXClosed = (Accuracy.CompareLengths(edge.StartPoint.X, edge.EndPoint.X) == 0);
            bool isYClosed = (Accuracy.CompareLengths(edge.StartPoint.Y, edge.EndPoint.Y) == 0);
            bool isZClosed = (Accuracy.CompareLengths(edge.StartPoint.Z, edge.EndPoint.Z) == 0);

            return (isXClosed && isYClosed && isZClosed);
        }


		#region Line
        
        /// <summary>
        /// Creates straight-line geometry from the edge endpoints. The endpoints are swapped when
        /// exactly one of two flags holds: the edge is on the reverse list, or the modeler edge is
        /// reversed. When both hold, the swaps cancel and the original order is kept.
        /// </summary>
        private void ProcessLineEdge(uint topoId, Edge edge, Line line)
        {
            Interval bounds = edge.Bounds;
            Point start = edge.StartPoint;
            Point end = edge.EndPoint;
            bool flag = EdgeIsReversed(edge);
            if (edge.IsReversed)
			{ 
				flag = !flag;
			}
            if (flag)
            {
                Variables.Swap(ref start, ref end);
            }
            idlDSGePoint3d s = new idlDSGePoint3d { m_xyz = new[] { start.X, start.Y, start.Z } };
            idlDSGePoint3d e = new idlDSGePoint3d { m_xyz = new[] { end.X, end.Y, end.Z } };
            _newBrepCreator.CreateLine(topoId, ref s, ref e);
        }

        #endregion Line

		#region Circle

        /// <summary>
        /// Creates circle geometry from the center, plane normal, radius and the unswapped
        /// endpoints. Direction is passed as a sense flag that is true unless exactly one of the
        /// reverse list and the edge's own reversal applies. The creator then aligns the edge with
        /// the circle through an evaluator. The evaluator receives 15 packed doubles: bounds (2),
        /// start (3), end (3), center (3), normal (3) and radius (1).
        /// </summary>
        private void ProcessCircleEdge(uint topoId, Edge edge, Circle circle)
        {
            Point start = edge.StartPoint;
            Point end = edge.EndPoint;
            Point center = circle.Frame.Origin;
            Direction normal = circle.Frame.DirZ;
            bool sense = !EdgeIsReversed(edge);
            if (edge.IsReversed)
            {
                sense = !sense;
            }
            var c = new idlDSGePoint3d { m_xyz = new[] { center.X, center.Y, center.Z } };
            var s = new idlDSGePoint3d { m_xyz = new[] { start.X, start.Y, start.Z } };
            var e = new idlDSGePoint3d { m_xyz = new[] { end.X, end.Y, end.Z } };
            var n = new idlDSGeVector3d { m_xyz = new[] { normal.X, normal.Y, normal.Z } };

            _newBrepCreator.CreateCircle(topoId, ref c, ref n, circle.Radius, ref s, ref e, sense ? 1 : 0);

            Interval bounds = edge.Bounds;
            var senseInt = new[] { sense ? 1 : 0 };
            var doubles = new[]
            {
                bounds.Start, bounds.End,
                start.X, start.Y, start.Z,
                end.X, end.Y, end.Z,
                center.X, center.Y, center.Z,
                normal.X, normal.Y, normal.Z,
                circle.Radius
            };
            // The same sense and packed values go to the evaluator so that its evaluation agrees
            // with the circle data passed to CreateCircle.
            var evaluator = new EdgeEvaluator(edge, circle, senseInt, doubles);
            _newBrepCreator.MakeSureEdgeAlignsWithCircle(topoId, bounds.Start, bounds.End, evaluator);
        }

        #endregion Circle

        #region NURBS Splines

        /// <summary>
        /// Creates spline geometry for an edge. Knots are expanded by multiplicity. A periodic
        /// clamped curve is either sent to the calculated-curve path, when the edge is open and
        /// spans the seam, or treated as non-periodic. The data and evaluator are then filled and
        /// an exact spline is tried first. If the creator throws a COMException, the curve is
        /// rebuilt by fitting over the edge bounds.
        /// </summary>
        private IABrTopoCell ProcessNurbsEdge(uint topoId, Edge edge, NurbsCurve nurbsCurve, bool isTrimmed = false)
        {
            NurbsData curveData = nurbsCurve.Data;

            // get the basic information we need from the MELMEDEX closure
            int degree = curveData.Degree;
            IList<double> knotVector = GetKnotVector(curveData.Knots);
           
            // The parameter interval of one span of the spline, used for the seam test, the period
            // and the trimmed bounds.
            Interval range = GetRange(degree, knotVector);
            bool isPeriodic = curveData.IsPeriodic;
            Interval bounds = edge.Bounds;
            if (isPeriodic && IsClamped(curveData))
            {
                // Nurbs periodic at seam is trimmed wrong in Melmedex creating a discontinuity bug.
                // If we detect that a closed curve has already been trimmed, we pass it as is.
                if (edge.StartVertex != edge.EndVertex && SpansSeam(bounds, range))
                {
                    // The calculated curve evaluates the modeler curve directly over the edge
                    // bounds, so the knot data below is not used for this edge.
                    ProcessGenericEdge(topoId, edge, nurbsCurve);
                    return ((MelmedexBRep)_brepCreator).get_Cell(topoId);                    
                }
                else
                {
                    // A clamped curve closed at one vertex is passed as an ordinary non-periodic
                    // spline; the period set below then becomes 0.
                    isPeriodic = false;
                }
            }

            // True unless exactly one of the reverse list and the edge's own reversal applies, the
            // same rule as for lines and circles.
            bool isSameSense = !EdgeIsReversed(edge);
            if (edge.IsReversed)
            {
				isSameSense = !isSameSense;
			}

            // create an MELMEDEX spline with data from the OblaLio spline
            MelmedexNurbsCurveData splineData = new MelmedexNurbsCurveData();
            splineData.set_Flags(curveData.IsClosed ? 1 : 0, isPeriodic ? 1 : 0, nurbsCurve.IsRational ? 1 : 0);
            uint nControlPoints = (uint)nurbsCurve.ControlPoints.Length;
            idlDSGePoint3d[] controlPoints = new idlDSGePoint3d[nControlPoints];
            double[] weights = null;
            // Weights exist only for rational curves; for non-rational curves the array stays null
            // and set_Weights is skipped.
            if (nurbsCurve.IsRational)
            {
                weights = new double[nControlPoints];
                for (int i = 0; i < nControlPoints; ++i)
                {
                    controlPoints[i].m_xyz = new double[3];
                    controlPoints[i].m_xyz[0] = nurbsCurve.ControlPoints[i].Position.X;
                    controlPoints[i].m_xyz[1] = nurbsCurve.ControlPoints[i].Position.Y;
                    controlPoints[i].m_xyz[2] = nurbsCurve.ControlPoints[i].Position.Z;
                    weights[i] = nurbsCurve.ControlPoints[i].Weight;
                }
            }
            else
            {
                for (int i = 0; i < nControlPoints; ++i)
                {
                    controlPoints[i].m_xyz = new double[3];
                    controlPoints[i].m_xyz[0] = nurbsCurve.ControlPoints[i].Position.X;
                    controlPoints[i].m_xyz[1] = nurbsCurve.ControlPoints[i].Position.Y;
                    controlPoints[i].m_xyz[2] = nurbsCurve.ControlPoints[i].Position.Z;

                }   
            }
            splineData.set_ControlPoints(nControlPoints, controlPoints);
            if (nurbsCurve.IsRational)
            {
                splineData.set_Weights(nControlPoints, weights);
            }
            
            uint nKnots = (uint)knotVector.Count;
            double[] knots = new double[nKnots];
            for (int i = 0; i < nKnots; ++i)
            {
                knots[i] = knotVector[i];
            }
            splineData.set_Knots(nKnots, knots);
            // The degree is narrowed to a byte for the creator's data structure.
            splineData.Degree = (byte)degree;
            splineData.KnotTolerance = Accuracy.LinearResolution;
            // The period is the curve's knot domain span. It is zero for non-periodic curves,
            // including clamped periodic ones reset above.
            splineData.Period = isPeriodic ? range.Span : 0;

            // set up the NURBS evaluator
            int[] senseInt = { isSameSense ? 1 : 0, nurbsCurve.IsRational ? 1 : 0, curveData.IsClosed ? 1 : 0,
                               isPeriodic ? 1 : 0, 0, nurbsCurve.ControlPoints.Length, knotVector.Count, degree };
            // Four header doubles (start, end, period, knot tolerance), three coordinates per
            // control point, every expanded knot, and for rational curves one weight per control
            // point. For example, 4 control points with 8 knots give 4 + 12 + 8 = 24, or 28 if
            // rational.
            int nDoubles = 4 + 3 * nurbsCurve.ControlPoints.Length + knotVector.Count;
            if (nurbsCurve.IsRational)
            {
                nDoubles += nurbsCurve.ControlPoints.Length;
            }
            double[] doubles = new double[nDoubles];
            int index = 0;
            // Start and end follow the trimmed-or-bounds choice; the period matches the spline
            // data above.
            doubles[index++] = isTrimmed ? range.Start : bounds.Start;
            doubles[index++] = isTrimmed ? range.End : bounds.End;
            doubles[index++] = isPeriodic ? range.Span : 0;
            doubles[index++] = Accuracy.LinearResolution;
            foreach (ControlPoint cp in nurbsCurve.ControlPoints)
            {
                doubles[index++] = cp.Position.X;
                doubles[index++] = cp.Position.Y;
                doubles[index++] = cp.Position.Z;
            }
            foreach (double knot in knotVector)
            {
                doubles[index++] = knot;
            }
            if (nurbsCurve.IsRational)
            {
                foreach (ControlPoint cp in nurbsCurve.ControlPoints)
                {
                    doubles[index++] = cp.Weight;
                }
            }
            EdgeEvaluator evaluator = new EdgeEvaluator(edge, nurbsCurve, senseInt, doubles);

            // first try to create a spline edge with the correct knots
            try
            {
                _newBrepCreator.CreateNurbsCurve(topoId, splineData, isSameSense ? 1 : 0);
                // Alignment uses the edge bounds, even when the evaluator header carries the
                // trimmed range.
                _newBrepCreator.MakeSureEdgeAlignsWithNurbsCurve(topoId, bounds.Start, bounds.End, evaluator);
            }
            catch (COMException)
            {
                // In some cases the faces/edges are not connected properly and cannot process nurbs properly.
                _newBrepCreator.CreateNurbsCurveByFitting(topoId, bounds.Start, bounds.End, evaluator, isSameSense ? 1 : 0);
            }

            return ((MelmedexBRep)_brepCreator).get_Cell(topoId);
        }

        #endregion NURBS Splines

        #region Generic Edge

        /// <summary>
        /// Creates calculated-curve geometry that the creator evaluates through the modeler curve
        /// over the edge bounds. The sense follows the same two-flag rule as the other curve
        /// builders.
        /// </summary>
        private void ProcessGenericEdge(uint topoId, Edge edge, Curve curve)
        {
            bool isSameSense = !EdgeIsReversed(edge);
            if (edge.IsReversed)
            {
				isSameSense = !isSameSense;
			}

            int[] senseInt = { isSameSense ? 1 : 0 };
            Interval bounds = edge.Bounds;
            double[] doubles = { bounds.Start, bounds.End };
            EdgeEvaluator evaluator = new EdgeEvaluator(edge, curve, senseInt, doubles);
            _newBrepCreator.CreateCalculatedCurve(topoId, bounds.Start, bounds.End, evaluator, isSameSense ? 1 : 0);
        }

        #endregion Generic Curves

        #region Create No Geometry Edge

        /// <summary>
        /// The edge gets a curve without geometry; the modeler edge's shape is not passed to the
        /// creator.
        /// </summary>
        private void ProcessMiddleWeightEdge(uint topoId, Edge edge)
        {
            _newBrepCreator.CreateNoGeometryCurve(topoId);
        }

        /// <summary>
        /// Propagates one vertex cell through shared edge groups. For each edge at the vertex that
        /// is not yet visited, every other member of its shared group is marked visited, and that
        /// member's endpoint closer to the vertex position is mapped to the cell. The walk then
        /// recurses from that endpoint. For a vertex at the origin and a shared edge from
        /// (0,0,1e-5) to (5,0,0), the start is closer and gets the cell.
        /// </summary>
        private void ProcessSharedVertices(
            Vertex vertex, 
            IABrTopoCell vertexCell, 
            TransferShareTopologyGroupsInfo shareTopologyGroupsInfo,
            HashSet<Edge> visitedEdges)
        {
            Point vertexPosition = vertex.Position;
            foreach (Edge edge in vertex.Edges)
            {
                // HashSet.Add returns false for an edge already seen, so each edge's group is
                // examined once across the whole recursion.
                if (visitedEdges.Add(edge))
                {
                    ICollection<Edge> sharedEdges = shareTopologyGroupsInfo.GetSharedEdgeGroup(edge);
                    if (sharedEdges != null && sharedEdges.Count > 1)
                    {
                        foreach (Edge sharedEdge in sharedEdges)
                        {
                            // Take the vertex that is start vertex for master
                            // and find the end vertex by comparing length
                            if (sharedEdge != edge && visitedEdges.Add(sharedEdge))
                            {
                                Point startPoint = sharedEdge.StartVertex.Position;
                                Point endPoint = sharedEdge.EndVertex.Position;

                                // The start point wins ties, because the end vertex is chosen only
                                // when the start is strictly farther away.
                                if (DistanceSquared(startPoint, vertexPosition) > DistanceSquared(endPoint, vertexPosition))
                                {
                                    _vertexDictionary[sharedEdge.EndVertex] = vertexCell;
                                    ProcessSharedVertices(sharedEdge.EndVertex, vertexCell, shareTopologyGroupsInfo, visitedEdges);
                                }
                                else
                                {
                                    _vertexDictionary[sharedEdge.StartVertex] = vertexCell;
                                    ProcessSharedVertices(sharedEdge.StartVertex, vertexCell, shareTopologyGroupsInfo, visitedEdges);
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
		/// Returns true when bounds span a seam.
		/// </summary>
		/// <param name="bounds">Range of the curve.</param>
		/// <param name="range">Span of one period for a closed curve.</param>
		/// <returns>Whether the bound spans the seam.</returns>
        private static bool SpansSeam(Interval bounds, Interval range)
        {
            // Each bound is turned into a period index relative to the start of one span. For a
            // span [0,1] and bounds [0.8,1.2], the indices are floor(0.8) = 0 and floor(1.2) = 1,
            // so the bounds cross the seam. Bounds [0.2,0.9] give 0 and 0, so they do not.
            int startIndex = (int)Math.Floor((bounds.Start - range.Start) / range.Span);
            int endIndex = (int)Math.Floor((bounds.End - range.Start) / range.Span);

            return startIndex < endIndex;
        }

        /// <summary>
        /// The square root is omitted, so callers compare against squared thresholds or compare two
        /// squared distances with each other.
        /// </summary>
        private static double DistanceSquared(Point first, Point second)
        {
            return (first.X - second.X) * (first.X - second.X) +
                   (first.Y - second.Y) * (first.Y - second.Y) +
                   (first.Z - second.Z) * (first.Z - second.Z);
        }
        #endregion Create No Geometry Edge

        /// <summary>
        /// Clamped means the first and last knots both have multiplicity equal to the order (degree
        /// + 1). A cubic with knots 0 x4, 0.5 x1, 1 x4 is clamped.
        /// </summary>
        private static bool IsClamped(NurbsData data)
        {
            IList<Knot> knots = data.Knots;
            int order = data.Order;

            return knots.GetHead().Multiplicity == order
                     && knots.GetTail().Multiplicity == order;
        }

        /// <summary>
        /// Skips degree knots at each end of the expanded vector. For degree 3 and
        /// [0,0,0,0,0.5,1,1,1,1] (9 knots), the indices are 3 and 5, giving [0,1].
        /// </summary>
        private static Interval GetRange(int degree, IList<double> knotVector)
        {
            int firstIndex = degree;
            int lastIndex = knotVector.Count - 1 - degree;
            double startParameter = knotVector[firstIndex];
            double endParameter = knotVector[lastIndex];
            return Interval.Create(startParameter, endParameter);
        }

        /// <summary>
        /// Repeats each knot parameter by its multiplicity; knots 0 x4, 0.5 x1, 1 x4 become a
        /// 9-element vector.
        /// </summary>
        private static IList<double> GetKnotVector(IEnumerable<Knot> knots)
        {
            List<double> knotVector = new List<double>();
            foreach (Knot knot in knots)
            {
                for (int i = 0; i < knot.Multiplicity; ++i)
                {
                    knotVector.Add(knot.Parameter);
                }
            }
            return knotVector;
        }
        #endregion EdgeCreation

        #region Limited API methods to create Topology information

        /// <summary>
        /// Faces built under shared topology are stored under their shared representative, so a
        /// copy face itself returns 0 here.
        /// </summary>
        public uint GetTopoId(Face face)
        {
            IABrTopoCell topoCell;
            if (_faceDictionary.TryGetValue(face, out topoCell))
            {
                return topoCell.Id;
            }
            return 0;
        }

        /// <summary>
        /// Scans the mesh face dictionary with ==, returning the first match. Only the first mesh
        /// face of each mesh body info is a key, so any other mesh face returns 0.
        /// </summary>
        public uint GetTopoId(MeshFace meshFace)
        {
            foreach (var kvp in _faceMeshDictionary)
            {
                if (kvp.Key == meshFace)
                {
                    return kvp.Value.Id;
                }
            }
            return 0;
        }

        /// <summary>
        /// Same lookup as GetTopoId(Face) but returns the cell, or null.
        /// </summary>
        public IABrTopoCell GetTopoCell(Face face)
        {
            IABrTopoCell topoCell;
            if (_faceDictionary.TryGetValue(face, out topoCell))
            {
                return topoCell;
            }
            return null;
        }
        #endregion Limited API methods to create Topology information

        #region Face Processing

        /// <summary>
        /// Returns the face cell, building it once per face. When ProcessFace yields null, nothing
        /// is cached, so a later call tries again. The steps after creation run in order: loops and
        /// edges, then interior imprinted points as degenerate vertices, then the reference key.
        /// The face is registered only after all of these.
        /// </summary>
        private IABrTopoCell CreateFaceCell(Face face, FaceTessellation tessellation, 
            TransferShareTopologyGroupsInfo shareTopologyGroupsInfo)
        {
            IABrTopoCell faceCell;
            if (!_faceDictionary.TryGetValue(face, out faceCell))
            {
                faceCell = ProcessFace(face, tessellation);
                if (faceCell == null)
                {
                    return null;
                }
                // The loops must be built after the face cell exists, because every loop frame and
                // edge use is attached to that cell's id.
                ProcessLoops(face, faceCell, shareTopologyGroupsInfo);

                // add imprinted vertices
                List<ImprintedVertex> imprintedVertices;
                // Numbers this face's interior imprinted vertices from 0 so that their
                // degenerate-vertex labels differ from one another.
                int degenerateVertexCount = 0;
                if (_faceToImprintedVertices.TryGetValue(face, out imprintedVertices))
                {
                    foreach (ImprintedVertex v in imprintedVertices)
                    {
                        IABrTopoCell vCell = CreateVertexCell(v.Point);
                        // Interior imprinted points become degenerate vertices attached to the
                        // face with a boundary use; their cell ids are written back below.
                        AddDegenerateVertex(faceCell, vCell, eABrUseClass.eABrUseClassBoundary, face, degenerateVertexCount++);
                        v.VertexId = vCell.Id;
                        SetRefKey(_brepCreator, vCell, v.Label);
                    }
                }

                if (_preferences.CadAssociativity)
                {
                    TopologyLabel label;
                    if (_topologyToLabel.TryGetValue(face, out label))
                    {
                        SetRefKey(faceCell, label);
                    }
                    else
                    {
                        // A face without a mapped label still gets a reference key, built from the
                        // face with index 0.
                        label = new SimpleLabel(face, 0);
                        SetRefKey(faceCell, label);
                    }
                }
                
                _faceDictionary[face] = faceCell;
            }
            return faceCell;
        }

        private IABrTopoCell CreateFaceCell(MeshBodyInfo meshBodyInfo)
        {
            // The first mesh face is the cache key for the whole mesh body info; an info without
            // mesh faces makes First() throw.
            MeshFace meshFace = meshBodyInfo.AllMeshFaceIdsToMeshFace.First().Value;

            IABrTopoCell faceCell;
            if (!_faceMeshDictionary.TryGetValue(meshFace, out faceCell))
            {
                faceCell = ProcessFace(meshBodyInfo);
                _faceMeshDictionary[meshFace] = faceCell;

                // Mesh faces use the info's face label; there is no fallback label as in the
                // standard face path.
                if (_preferences.CadAssociativity)
                {
                    SetRefKey(faceCell, meshBodyInfo.FaceLabel);
                }
            }
            return faceCell;
        }

        /// <summary>
        /// Builds each loop of a face. A loop without fins holds a single vertex, which becomes a
        /// degenerate vertex in the face: a normal-class use if imprinted points sit on it,
        /// otherwise loop class. Other loops get a frame, inner or shell, and one curve-definition
        /// use per fin. The fin sense starts from the fin's reversal, flips for reverse-listed
        /// edges, and flips again when the shared substitute edge runs the other way.
        /// </summary>
        private void ProcessLoops(Face face, IABrTopoCell faceCell,
                                          TransferShareTopologyGroupsInfo shareTopologyGroupsInfo)
        {
            int degenerateVertexCount = 0;
            foreach (Loop loop in face.Loops)
            {
                ICollection<Fin> fins = loop.Fins;
                if (fins.Count == 0)
                {
                    // special handling for wire sheet singularities (bodies, faces, ribs, etc.)
                    Vertex vertex = loop.Vertices.GetSingleMember();
                    // The vertex cell is shared with any edge that uses the same modeler vertex,
                    // through the vertex dictionary.
                    IABrTopoCell vertexCell = CreateVertexCell(vertex, shareTopologyGroupsInfo);
                    List<ImprintedVertex> imprintedVertices;
                    if (_vertexToImprintedVertices.TryGetValue(vertex, out imprintedVertices))
                    {
                        AddDegenerateVertex(faceCell, vertexCell, eABrUseClass.eABrUseClassNormal, face, degenerateVertexCount++);
                        foreach (ImprintedVertex imprintedVertex in imprintedVertices)
                        {
                            // Imprinted points at this singular vertex take the id of its cell
                            // instead of getting their own.
                            imprintedVertex.VertexId = vertexCell.Id;
                        }
                    }
                    else
                    {
                        AddDegenerateVertex(faceCell, vertexCell, eABrUseClass.eABrUseClassLoop, face, degenerateVertexCount++);
                    }
                }
                else
                {
                    // create a frame with all the edges
                    uint frameTopoId = _newBrepCreator.CreateTopoFrame(faceCell.Id, GetLoopFrameClass(loop));
                    IABrTopoFrame loopFrame = ((MelmedexBRep)_brepCreator).get_TopoFrame(frameTopoId);
                    foreach (Fin fin in fins)
                    {
                        Edge edge = fin.Edge;
                        // For example, a forward fin gives 1; if its edge is reverse-listed this
                        // becomes 0; and a shared substitute with opposite orientation turns it
                        // back into 1.
                        int sense = fin.IsReversed ? 0 : 1;
                        if (EdgeIsReversed(edge))
                        {
                            sense = 1 - sense;
                        }

                        // Original approach to shared topology imprinting does not work with scaffolding attribute enabled.
                        if (!IncubatorOptions.ScaffoldingAttributes && shareTopologyGroupsInfo != null 
                                && shareTopologyGroupsInfo.ContainsShareTopology())
                        {
                            Edge sharedEdge = shareTopologyGroupsInfo.GetSharedEdge(edge);
                            // If the both edges have different orientation then change the sense.
                            // I could be sharedEdge itself is reversed or sense may have changed 
                            // as we are going in bottom up approach. 
                            if(sharedEdge != fin.Edge && !AreEdgesHavingSameOrientation(fin.Edge, sharedEdge))
                            {
                                sense = (sense == 0) ? 1 : 0;
                            }
                            // From here on, the representative edge is the one built and attached,
                            // so copies of a shared edge end up as one edge cell.
                            edge = sharedEdge;
                        }
                        IABrTopoCell edgeCell = CreateEdgeCell(edge, shareTopologyGroupsInfo);
                        uint edgeTopoId = _newBrepCreator.CreateTopoUse(faceCell.Id, edgeCell.Id, loopFrame.Id,
                            sense, eABrUseClass.eABrUseClassCurveDefinition);
                        IABrTopoUse edgeUse = ((MelmedexBRep)_brepCreator).get_TopoUse(edgeTopoId);
                    }
                }
            }
        }

        /// <summary>
        /// Outer loops become shell frames and every other loop an inner frame.
        /// </summary>
        private static eABrFrameClass GetLoopFrameClass(Loop loop)
        {
            if (!loop.IsOuter)
            {
                return eABrFrameClass.eABrFrameClassInner;
            }
            return eABrFrameClass.eABrFrameClassShell;
        }

        //degenerateVertexCount is to ensure uniqueness of labels for degenerate vertices
        public void AddDegenerateVertex(IABrTopoCell faceCell, IABrTopoCell vertexCell, eABrUseClass use,
										Face face, int degenerateVertexCount)
        {
            // create a frame with the vertex
            uint vertexFrameTopo = _newBrepCreator.CreateTopoFrame(faceCell.Id, eABrFrameClass.eABrFrameClassVertex);
            // Each degenerate vertex gets its own vertex-class frame on the face. The vertex
            // cell's reference key is set from the face-derived label with the given count, and
            // the cell is attached with sense 1 and the given use class.
            IABrTopoFrame vertexFrame = ((MelmedexBRep)_brepCreator).get_TopoFrame(vertexFrameTopo);
            TopologyLabel dvLabel = CreateDegenerateVertexLabel(face, degenerateVertexCount);
            SetRefKey(vertexCell, dvLabel);
            // associate the vertex with the frame
            _newBrepCreator.CreateTopoUse(faceCell.Id, vertexCell.Id, vertexFrame.Id, 1, use);
        }

        /// <summary>
        /// Degenerate vertex labels derive from the face label with a "DV" tag and an index. A
        /// face with no label mapped falls back to a label built from the face.
        /// </summary>
        private TopologyLabel CreateDegenerateVertexLabel(Face face, int index)
        {
            // A failed lookup leaves the label null, and a mapped label that is not a SimpleLabel
            // also gives null from the cast; both cases use the face fallback.
            _topologyToLabel.TryGetValue(face, out var faceLabel);
            var simpleLabel = faceLabel as SimpleLabel;
            if(simpleLabel != null)
            {
                return new SimpleLabel(simpleLabel, "DV", index);
            }
            return new SimpleLabel(face, index);
        }

        /// <summary>
        /// Compares the direction of two edges. For an open second edge, the orientation differs
        /// when the first edge's start is strictly closer to the second edge's end than to its
        /// start. For a closed second edge, each edge is sampled at 25% of its bounds (75% if
        /// reversed) and the points must lie within the sum of both precisions, at least the linear
        /// resolution.
        /// </summary>
        private bool AreEdgesHavingSameOrientation(Edge firstEdge, Edge secondEdge)
        {
            // Use endpoint to comapre orientation if the edges are not closed
            Point secondEdgeEnd = secondEdge.EndVertex.Position;
            Point secondEdgeStart = secondEdge.StartVertex.Position;
            // Exact Point equality decides open versus closed here, so only an edge whose end
            // positions are identical takes the sampling branch.
            if(!secondEdgeEnd.Equals(secondEdgeStart))
            {
                Point firstEdgeStart = firstEdge.StartVertex.Position;
                // if distance between first edge start and end are greater compared to 
                // (firstEdgeStart , secondEdgeStart) then we return false;
                if (DistanceSquared(firstEdgeStart, secondEdgeStart) > DistanceSquared(firstEdgeStart, secondEdgeEnd))
                {
                    return false;
                }
            }
            // If the edge is closed the use a point to check the orientation
            else
            {
                Interval firstEdgeBound = firstEdge.Bounds;
                // For bounds [0, 2] on an unreversed edge the sample parameter is 0 + 0.25 * 2 =
                // 0.5; if reversed it is 1.5.
                double firstEdgeUse = firstEdgeBound.Start + (firstEdge.IsReversed ? .75 : .25) * firstEdgeBound.Span;
                
                // Evaluate point at the parameter
                Point firstEdgeEvaluatedPoint = firstEdge.Geometry.Evaluate(firstEdgeUse).Point;

                Interval secondEdgeBound = secondEdge.Bounds;
                double secondEdgeUse = secondEdgeBound.Start + (secondEdge.IsReversed ? .75 : .25) * secondEdgeBound.Span;

                Point secondEdgeEvaluatedPoint = secondEdge.Geometry.Evaluate(secondEdgeUse).Point;

                double maximumTolerance = firstEdge.Precision + secondEdge.Precision;
                // Two zero-precision edges would otherwise need an exact match, so the tolerance
                // is raised to the linear resolution.
                if(maximumTolerance < Accuracy.LinearResolution)
                {
                     maximumTolerance = Accuracy.LinearResolution;
                }

                if(Math.Sqrt(DistanceSquared(secondEdgeEvaluatedPoint, firstEdgeEvaluatedPoint)) > maximumTolerance)
                {
                    return false;
                }
            }

            return true;
        }
        /// <summary>
        /// Copies a modeler tessellation into the creator's facet and vertex arrays and attaches it
        /// to the face. Facet indices are passed unchanged and each vertex gets its position and
        /// normal. A null tessellation leaves the face without facets.
        /// </summary>
        private void SetTessellationForFace(uint topoId, FaceTessellation tessellation)
        {
            if (tessellation != null)
            {
                uint nFacets = (uint)tessellation.Facets.Count;
                AnsFacetIndex[] faceIndices = new AnsFacetIndex[nFacets];
                int index = 0;
                foreach (Facet facet in tessellation.Facets)
                {
                    faceIndices[index].index0 = (uint) facet.Vertex0;
                    faceIndices[index].index1 = (uint) facet.Vertex1;
                    faceIndices[index++].index2 = (uint) facet.Vertex2;
                }
                uint nVertices = (uint)tessellation.Vertices.Count;
                idlDSGePoint3d[] points = new idlDSGePoint3d[nVertices];
                idlDSGeVector3d[] vectors = new idlDSGeVector3d[nVertices];
                index = 0;
                foreach (PositionNormalTextured vertex in tessellation.Vertices)
                {
                    points[index].m_xyz = new double[3];
                    vectors[index].m_xyz = new double[3];
                    points[index].m_xyz[0] = vertex.Position.X;
                    vectors[index].m_xyz[0] = vertex.Normal.X;
                    points[index].m_xyz[1] = vertex.Position.Y;
                    vectors[index].m_xyz[1] = vertex.Normal.Y;
                    points[index].m_xyz[2] = vertex.Position.Z;
                    vectors[index++].m_xyz[2] = vertex.Normal.Z;
                }
                _newBrepCreator.SetTesselationForFace(topoId, nFacets, faceIndices, nVertices, points, vectors);
            }
        }

        /// <summary>
        /// Builds facets from a mesh body. Mesh vertices are renumbered in first-seen order, so
        /// each is sent once. Only the first three vertices of each mesh face are used, so every
        /// face needs at least three. Each point gets a normal from the first face that uses it.
        /// Positions and normals go through the mesh transform.
        /// </summary>
        private void SetTessellationForFace(uint topoId, MeshBodyInfo meshBodyInfo)
        {
            uint numOfTriangles = (uint)meshBodyInfo.AllMeshFaceIdsToMeshFace.Count;
            AnsFacetIndex[] faceIndices = new AnsFacetIndex[numOfTriangles];
            int index = 0;

            // number of vertices in the faces will not match.
            Dictionary<int, uint> meshVertexIdxDictionary = new Dictionary<int, uint>();
            List<MeshVertex> meshVertices = new List<MeshVertex>();

            uint vertexIndex = 0;
            foreach (MeshFace meshFace in meshBodyInfo.AllMeshFaceIdsToMeshFace.Values)
            {
                List<uint> vertexIds = new List<uint>();

                foreach (MeshVertex vertex in meshFace.Vertices)
                {

                    uint idx;
                    // For example, faces with vertex indices (10,11,12) and (11,12,13) become
                    // (0,1,2) and (1,2,3), leaving four points to send.
                    if (!meshVertexIdxDictionary.TryGetValue(vertex.Index, out idx))
                    {
                        idx = vertexIndex;
                        vertexIndex++;
                        meshVertexIdxDictionary[vertex.Index] = idx;
                        meshVertices.Add(vertex);
                    }
                    vertexIds.Add(idx);
                }


                // standard triangles

                faceIndices[index].index0 = vertexIds[0];
                faceIndices[index].index1 = vertexIds[1];
                faceIndices[index++].index2 = vertexIds[2];
            }

            uint numOfPoints = (uint)meshVertexIdxDictionary.Count;
            idlDSGePoint3d[] points = new idlDSGePoint3d[numOfPoints];
            idlDSGeVector3d[] vectors = new idlDSGeVector3d[numOfPoints];
            index = 0;
            foreach (MeshVertex vertex in meshVertices)
            {
                Point pos = vertex.Position;
                Point trans = meshBodyInfo.Transform * pos;

                // A vertex shared by several faces takes the normal of whichever face is listed
                // first, so normals along a crease come from one side only.
                MeshFace meshFace = vertex.Faces.First();
                Direction normal = meshFace.Normal;
                Direction transNormal = meshBodyInfo.Transform * normal;
                points[index].m_xyz = new double[3];
                vectors[index].m_xyz = new double[3];

                points[index].m_xyz[0] = trans.X;
                vectors[index].m_xyz[0] = transNormal.X;
                points[index].m_xyz[1] = trans.Y;
                vectors[index].m_xyz[1] = transNormal.Y;
                points[index].m_xyz[2] = trans.Z;
                vectors[index++].m_xyz[2] = transNormal.Z;
            }
            _newBrepCreator.SetTesselationForFace(topoId, numOfTriangles, faceIndices, numOfPoints, points, vectors);
        }
       
        /// <summary>
        /// Creates a face and sets its tessellation before choosing geometry. Middle weight gets no
        /// geometry. Otherwise the first matching type wins, in this order: plane, cylinder, cone,
        /// sphere, torus, procedural surface as a trimmed spline or as a spline over the face's UV
        /// box, NURBS with U data, and finally calculated geometry.
        /// </summary>
        private IABrTopoCell ProcessFace(Face face, FaceTessellation tessellation)
        {
            //create a face
            uint topoId = _newBrepCreator.CreateFace();

            // The facets are set for every weight class and surface type, including faces whose
            // geometry later ends up empty.
            SetTessellationForFace(topoId, tessellation);

            // middle weight faces
            if (_weightClass == eAttachWeightClass.eAttachWeightClassMiddle)
            {
                ProcessMiddleWeightFace(topoId, face, tessellation);
                return ((MelmedexBRep)_brepCreator).get_Cell(topoId);
            }

            // standard faces with geometry
            Surface surface = face.Geometry;
            Plane plane = surface as Plane;
            if (plane != null)
            {
                ProcessPlaneFace(topoId, face, plane, tessellation);
                return ((MelmedexBRep)_brepCreator).get_Cell(topoId);
            }

            Cylinder cylinder = surface as Cylinder;
            if (cylinder != null)
            {
                ProcessCylinderFace(topoId, face, cylinder, tessellation);
                return ((MelmedexBRep)_brepCreator).get_Cell(topoId);
            }

            Cone cone = surface as Cone;
            if (cone != null)
            {
                ProcessConeFace(topoId, face, cone, tessellation);
                return ((MelmedexBRep)_brepCreator).get_Cell(topoId);
            }

            Sphere sphere = surface as Sphere;
            if (sphere != null)
            {
                ProcessSphereFace(topoId, face, sphere, tessellation);
                return ((MelmedexBRep)_brepCreator).get_Cell(topoId);
            }

            Torus torus = surface as Torus;
            if (torus != null)
            {
                ProcessTorusFace(topoId, face, torus, tessellation);
                return ((MelmedexBRep)_brepCreator).get_Cell(topoId);
            }

            ProceduralSurface procSurface = surface as ProceduralSurface;
            if (procSurface != null)
            {
                // A trimmed spline is passed with the trimmed flag, so ProcessNurbsFace uses it as
                // is and takes its bounds from its knot range.
                NurbsSurface spline = face.SurfaceAsTrimmedSpline();
                if (spline != null)
                {
                    ProcessNurbsFace(topoId, face, spline, tessellation, true);
                    return ((MelmedexBRep)_brepCreator).get_Cell(topoId);
                }
                // When the face cannot give a trimmed spline, the procedural surface is converted
                // over the face's UV box; if this also fails, the checks below run and end in
                // calculated geometry.
                spline = procSurface.AsSpline(face.BoxUV);
                if (spline != null)
                {
                    ProcessNurbsFace(topoId, face, spline, tessellation, false);
                    return ((MelmedexBRep)_brepCreator).get_Cell(topoId);
                }
            }
            NurbsSurface nurbsSurface = surface as NurbsSurface;
            // A NURBS surface without U data skips this branch and is handled as calculated
            // geometry.
            if (nurbsSurface != null && nurbsSurface.DataU != null)
            {
                ProcessNurbsFace(topoId, face, nurbsSurface, tessellation, false);
                return ((MelmedexBRep)_brepCreator).get_Cell(topoId);
            }

            ProcessGenericFace(topoId, face, surface, tessellation);
            return ((MelmedexBRep)_brepCreator).get_Cell(topoId);
        }

        /// <summary>
        /// A mesh face carries only facets; its surface has no geometry.
        /// </summary>
        private IABrTopoCell ProcessFace(MeshBodyInfo meshBodyInfo)
        {
            //create a face
            uint topoId = _newBrepCreator.CreateFace();

            SetTessellationForFace(topoId, meshBodyInfo);

            _newBrepCreator.CreateNoGeometrySurface(topoId);

            return ((MelmedexBRep)_brepCreator).get_Cell(topoId);
        }

        #region Plane

        /// <summary>
        /// Creates plane geometry from the frame origin and its Z direction, bounded by the face's
        /// bounding box corners. The orientation flag is 0 for a reversed face and 1 otherwise. The
        /// creator then aligns the face with the plane over the face's UV ranges, using an
        /// evaluator built from the face, plane and tessellation.
        /// </summary>
        private void ProcessPlaneFace(uint topoId, Face face, Plane plane, FaceTessellation tessellation)
        {
            Box box = face.GetBoundingBox(Matrix.Identity, true);
            double[] lowerBounds = new double[3];
            double[] upperBounds = new double[3];
            Point point = box.MinCorner;
            lowerBounds[0] = point.X;
            lowerBounds[1] = point.Y;
            lowerBounds[2] = point.Z;
            point = box.MaxCorner;
            upperBounds[0] = point.X;
            upperBounds[1] = point.Y;
            upperBounds[2] = point.Z;

            // create the MELMEDEX plane
            Point origin = plane.Frame.Origin;
            Direction normal = plane.Frame.DirZ;
            idlDSGePoint3d frameOrigin = new idlDSGePoint3d { m_xyz = new[] { origin.X, origin.Y, origin.Z } };
            idlDSGeVector3d frameDir = new idlDSGeVector3d { m_xyz = new[] { normal.X, normal.Y, normal.Z } };
            _newBrepCreator.CreatePlane(topoId, ref frameOrigin, ref frameDir,
                                        face.IsReversed ? 0 : 1, lowerBounds, upperBounds);

            // create the evaluator for this plane
            BoxUV bounds = face.BoxUV;
            double[] rangeU = { bounds.RangeU.Start, bounds.RangeU.End };
            double[] rangeV = { bounds.RangeV.Start, bounds.RangeV.End };
            IABrEvaluator evaluator = new FaceEvaluator(face, plane, tessellation);
            _newBrepCreator.MakeSureFaceAlignsWithPlane(topoId, rangeU, rangeV, evaluator);
        }
        #endregion Plane

        #region Circular Cylinder

        /// <summary>
        /// Same pattern as the plane: box bounds, frame origin, axis and radius, a reversal flag,
        /// then alignment over the face UV ranges through the evaluator.
        /// </summary>
        private void ProcessCylinderFace(uint topoId, Face face, Cylinder cylinder, FaceTessellation tessellation)
        {
            Box box = face.GetBoundingBox(Matrix.Identity, true);
            double[] lowerBounds = new double[3];
            double[] upperBounds = new double[3];
            Point point = box.MinCorner;
            lowerBounds[0] = point.X;
            lowerBounds[1] = point.Y;
            lowerBounds[2] = point.Z;
            point = box.MaxCorner;
            upperBounds[0] = point.X;
            upperBounds[1] = point.Y;
            upperBounds[2] = point.Z;

            // create the MELMEDEX cylinder
            Point origin = cylinder.Frame.Origin;
            Direction axis = cylinder.Frame.DirZ;
            idlDSGePoint3d frameOrigin = new idlDSGePoint3d { m_xyz = new[] { origin.X, origin.Y, origin.Z } };
            idlDSGeVector3d frameDir = new idlDSGeVector3d { m_xyz = new[] { axis.X, axis.Y, axis.Z } };
            _newBrepCreator.CreateCylinder(topoId, ref frameOrigin, ref frameDir, cylinder.Radius,
                                           face.IsReversed ? 0 : 1, lowerBounds, upperBounds);

            // create the evaluator for this cylinder
            BoxUV bounds = face.BoxUV;
            double[] rangeU = { bounds.RangeU.Start, bounds.RangeU.End };
            double[] rangeV = { bounds.RangeV.Start, bounds.RangeV.End };
            IABrEvaluator evaluator = new FaceEvaluator(face, cylinder, tessellation);
            _newBrepCreator.MakeSureFaceAlignsWithCylinder(topoId, rangeU, rangeV, evaluator);
        }

        #endregion Circular Cylinder

        #region Circular Cone

        /// <summary>
        /// Same pattern as the cylinder, plus the sine and cosine of the half angle. A 30 degree
        /// half angle passes 0.5 and about 0.866.
        /// </summary>
        private void ProcessConeFace(uint topoId, Face face, Cone cone, FaceTessellation tessellation)
        {
            Box box = face.GetBoundingBox(Matrix.Identity, true);
            double[] lowerBounds = new double[3];
            double[] upperBounds = new double[3];
            Point point = box.MinCorner;
            lowerBounds[0] = point.X;
            lowerBounds[1] = point.Y;
            lowerBounds[2] = point.Z;
            point = box.MaxCorner;
            upperBounds[0] = point.X;
            upperBounds[1] = point.Y;
            upperBounds[2] = point.Z;

            // create the MELMEDEX cone
            Point origin = cone.Frame.Origin;
            Direction axis = cone.Frame.DirZ;
            idlDSGePoint3d frameOrigin = new idlDSGePoint3d { m_xyz = new[] { origin.X, origin.Y, origin.Z } };
            idlDSGeVector3d frameDir = new idlDSGeVector3d { m_xyz = new[] { axis.X, axis.Y, axis.Z } };
            _newBrepCreator.CreateCone(topoId, ref frameOrigin, ref frameDir, cone.Radius,
                                       Math.Sin(cone.HalfAngle), Math.Cos(cone.HalfAngle),
                                       face.IsReversed ? 0 : 1, lowerBounds, upperBounds);

            // create the evaluator for this cone
            BoxUV bounds = face.BoxUV;
            double[] rangeU = { bounds.RangeU.Start, bounds.RangeU.End };
            double[] rangeV = { bounds.RangeV.Start, bounds.RangeV.End };
            IABrEvaluator evaluator = new FaceEvaluator(face, cone, tessellation);
            _newBrepCreator.MakeSureFaceAlignsWithCone(topoId, rangeU, rangeV, evaluator);
        }

        #endregion Circular Cone

        #region Spherical Surface

        /// <summary>
        /// A sphere needs only the center and radius, so no direction is passed; the box, reversal
        /// flag and alignment follow the other analytic faces.
        /// </summary>
        private void ProcessSphereFace(uint topoId, Face face, Sphere sphere, FaceTessellation tessellation)
        {
            Box box = face.GetBoundingBox(Matrix.Identity, true);
            double[] lowerBounds = new double[3];
            double[] upperBounds = new double[3];
            Point point = box.MinCorner;
            lowerBounds[0] = point.X;
            lowerBounds[1] = point.Y;
            lowerBounds[2] = point.Z;
            point = box.MaxCorner;
            upperBounds[0] = point.X;
            upperBounds[1] = point.Y;
            upperBounds[2] = point.Z;

            // create the MELMEDEX sphere
            Point origin = sphere.Frame.Origin;
            idlDSGePoint3d frameOrigin = new idlDSGePoint3d { m_xyz = new[] { origin.X, origin.Y, origin.Z } };
            _newBrepCreator.CreateSphere(topoId, ref frameOrigin, sphere.Radius, face.IsReversed ? 0 : 1,
                                         lowerBounds, upperBounds);

            // create the evaluator for this sphere
            BoxUV bounds = face.BoxUV;
            double[] rangeU = { bounds.RangeU.Start, bounds.RangeU.End };
            double[] rangeV = { bounds.RangeV.Start, bounds.RangeV.End };
            IABrEvaluator evaluator = new FaceEvaluator(face, sphere, tessellation);
            _newBrepCreator.MakeSureFaceAlignsWithSphere(topoId, rangeU, rangeV, evaluator);
        }

        #endregion Spherical Surface

        #region Donut Surface

        /// <summary>
        /// Same pattern as the cylinder, with the major and minor radii instead of one radius.
        /// </summary>
        private void ProcessTorusFace(uint topoId, Face face, Torus torus, FaceTessellation tessellation)
        {
            Box box = face.GetBoundingBox(Matrix.Identity, true);
            double[] lowerBounds = new double[3];
            double[] upperBounds = new double[3];
            Point point = box.MinCorner;
            lowerBounds[0] = point.X;
            lowerBounds[1] = point.Y;
            lowerBounds[2] = point.Z;
            point = box.MaxCorner;
            upperBounds[0] = point.X;
            upperBounds[1] = point.Y;
            upperBounds[2] = point.Z;

            // create the MELMEDEX torus
            Point origin = torus.Frame.Origin;
            Direction axis = torus.Frame.DirZ;
            idlDSGePoint3d frameOrigin = new idlDSGePoint3d { m_xyz = new[] { origin.X, origin.Y, origin.Z } };
            idlDSGeVector3d frameDir = new idlDSGeVector3d { m_xyz = new[] { axis.X, axis.Y, axis.Z } };
            _newBrepCreator.CreateTorus(topoId, ref frameOrigin, ref frameDir, torus.MajorRadius, torus.MinorRadius,
                                        face.IsReversed ? 0 : 1, lowerBounds, upperBounds);

            // create the evaluator for this torus
            BoxUV bounds = face.BoxUV;
            double[] rangeU = { bounds.RangeU.Start, bounds.RangeU.End };
            double[] rangeV = { bounds.RangeV.Start, bounds.RangeV.End };
            IABrEvaluator evaluator = new FaceEvaluator(face, torus, tessellation);
            _newBrepCreator.MakeSureFaceAlignsWithTorus(topoId, rangeU, rangeV, evaluator);
        }

        #endregion Donut Surface

        #region NURBS Surface

        /// <summary>
        /// Creates trimmed spline geometry for a face. An untrimmed surface is trimmed to the face
        /// UV box first. The bounds are the knot range when the surface came in trimmed, and the
        /// face UV ranges otherwise. Control points are flattened row by row, weights are added for
        /// rational surfaces, and knots, degrees, tolerances and periods are set. If the creator
        /// throws a COMException, the face falls back to a surface without geometry.
        /// </summary>
        private void ProcessNurbsFace(uint topoId, Face face, NurbsSurface nurbsSurface,
            FaceTessellation tessellation, bool isSurfaceTrimmed)
        {
            NurbsSurface trimmedSurface = isSurfaceTrimmed
                ? nurbsSurface
                : TrimNurbsSurface(face, nurbsSurface);

            NurbsData splineDataU = trimmedSurface.DataU;
            int degreeU = splineDataU.Degree;
            IList<double> knotVectorU = GetKnotVector(splineDataU.Knots);
            Interval rangeU = GetRange(degreeU, knotVectorU); // range for one period
            bool isPeriodicU = splineDataU.IsPeriodic;
            // Surfaces that come in trimmed take their bounds from their own knot range, while
            // trimmed copies made here keep the face's UV range.
            Interval boundsU = isSurfaceTrimmed ? rangeU : face.BoxUV.RangeU;

            NurbsData splineDataV = trimmedSurface.DataV;
            int degreeV = splineDataV.Degree;
            IList<double> knotVectorV = GetKnotVector(splineDataV.Knots);
            Interval rangeV = GetRange(degreeV, knotVectorV); // range for one period
            bool isPeriodicV = splineDataV.IsPeriodic;
            Interval boundsV = isSurfaceTrimmed ? rangeV : face.BoxUV.RangeV;

            double[] rangeUDoubles = new double[2] { boundsU.Start, boundsU.End };
            double[] rangeVDoubles = new double[2] { boundsV.Start, boundsV.End };
            
            // create a NURBS surface data structure to pass to MELMEDEX
            MelmedexNurbsSurfaceData surfaceData = new MelmedexNurbsSurfaceData();
            surfaceData.set_UFlags(splineDataU.IsClosed ? 1 : 0, isPeriodicU ? 1 : 0, 0);
            surfaceData.set_VFlags(splineDataV.IsClosed ? 1 : 0, isPeriodicV ? 1 : 0, 0);
            uint dimU = (uint)trimmedSurface.ControlPoints.GetLength(0);
            uint dimV = (uint)trimmedSurface.ControlPoints.GetLength(1);
            uint nControlPoints = dimU * dimV;
            idlDSGePoint3d[] controlPoints = new idlDSGePoint3d[nControlPoints];
            double[] weights = null;
            if (trimmedSurface.IsRational)
            {
                weights = new double[nControlPoints];
                for (int i = 0; i < dimU; ++i)
                {
                    for (int j = 0; j < dimV; ++j)
                    {
                        // The flattened index is i * dimV + j; with dimU = 3 and dimV = 4, control
                        // point (1,2) lands at 6.
                        controlPoints[i*dimV + j].m_xyz = new double[3];
                        controlPoints[i*dimV + j].m_xyz[0] = trimmedSurface.ControlPoints[i, j].Position.X;
                        controlPoints[i*dimV + j].m_xyz[1] = trimmedSurface.ControlPoints[i, j].Position.Y;
                        controlPoints[i*dimV + j].m_xyz[2] = trimmedSurface.ControlPoints[i, j].Position.Z;
                        weights[i*dimV + j] = trimmedSurface.ControlPoints[i, j].Weight;
                    }
                }
            }
            else
            {
                for (int i = 0; i < dimU; ++i)
                {
                    for (int j = 0; j < dimV; ++j)
                    {
                        controlPoints[i * dimV + j].m_xyz = new double[3];
                        controlPoints[i * dimV + j].m_xyz[0] = trimmedSurface.ControlPoints[i, j].Position.X;
                        controlPoints[i * dimV + j].m_xyz[1] = trimmedSurface.ControlPoints[i, j].Position.Y;
                        controlPoints[i * dimV + j].m_xyz[2] = trimmedSurface.ControlPoints[i, j].Position.Z;
                    } 
                }
            }

            surfaceData.set_ControlPoints(nControlPoints, dimU, dimV, controlPoints);
            if (trimmedSurface.IsRational)
            {
                surfaceData.set_Weights(nControlPoints, weights);
            }
            uint nKnotsU = (uint)knotVectorU.Count;
            double[] knotsU = new double[nKnotsU];
            for (int i = 0; i < nKnotsU; ++i)
            {
                knotsU[i] = knotVectorU[i];
            }
            surfaceData.set_UKnots(nKnotsU, knotsU);
            uint nKnotsV = (uint)knotVectorV.Count;
            double[] knotsV = new double[nKnotsV];
            for (int i = 0; i < nKnotsV; ++i)
            {
                knotsV[i] = knotVectorV[i];
            }
            surfaceData.set_VKnots(nKnotsV, knotsV);            
            surfaceData.DegreeInU = (byte)degreeU;
            surfaceData.DegreeInV = (byte)degreeV;
            surfaceData.KnotToleranceInU = Accuracy.LinearResolution;
            surfaceData.KnotToleranceInV = Accuracy.LinearResolution;
            // The period is one knot span of the range for periodic directions and 0 otherwise,
            // the same rule as for curves.
            surfaceData.PeriodInU = isPeriodicU ? rangeU.Span : 0;
            surfaceData.PeriodInV = isPeriodicV ? rangeV.Span : 0;


            Box box = face.GetBoundingBox(Matrix.Identity, true);
            double[] lowerBounds = new double[3];
            double[] upperBounds = new double[3];
            Point point = box.MinCorner;
            lowerBounds[0] = point.X;
            lowerBounds[1] = point.Y;
            lowerBounds[2] = point.Z;
            point = box.MaxCorner;
            upperBounds[0] = point.X;
            upperBounds[1] = point.Y;
            upperBounds[2] = point.Z;


            IABrEvaluator evaluator = new FaceEvaluator(face, trimmedSurface, tessellation);

            // first try to create a spline surface with the correct knots
            try
            {
                _newBrepCreator.CreateTrimmedNurbsSurface(topoId, rangeUDoubles, rangeVDoubles,
                                                   evaluator, surfaceData, face.IsReversed ? 0 : 1, lowerBounds, upperBounds);
            }
            catch (COMException)
            {
                // some faces are not processed correctly so create without geometry for those faces.
                _newBrepCreator.CreateNoGeometrySurface(topoId);
            }

        }



        #endregion NURBS Surface

        #region Generic Surface (inferred order)

        /// <summary>
        /// Creates calculated surface geometry over the face UV ranges through the evaluator. If
        /// the creator throws a COMException, the face is left with a surface without geometry.
        /// </summary>
        private void ProcessGenericFace(uint topoId, Face face, Surface surface, FaceTessellation tessellation)
        {
            Box box = face.GetBoundingBox(Matrix.Identity, true);
            double[] lowerBounds = new double[3];
            double[] upperBounds = new double[3];
            Point point = box.MinCorner;
            lowerBounds[0] = point.X;
            lowerBounds[1] = point.Y;
            lowerBounds[2] = point.Z;
            point = box.MaxCorner;
            upperBounds[0] = point.X;
            upperBounds[1] = point.Y;
            upperBounds[2] = point.Z;

            Interval rangeU = face.BoxUV.RangeU;
            Interval rangeV = face.BoxUV.RangeV;

            double[] rangeUDoubles = new double[2] { rangeU.Start, rangeU.End };
            double[] rangeVDoubles = new double[2] { rangeV.Start, rangeV.End };
            IABrEvaluator evaluator = new FaceEvaluator(face, surface, tessellation);
            try
            {
                _newBrepCreator.CreateCalculatedSurface(topoId, rangeUDoubles, rangeVDoubles,
                                                        evaluator, face.IsReversed ? 0 : 1, lowerBounds, upperBounds);
            }
            catch (COMException)
            {
                // some faces are not processed correctly so create without geometry for those faces.
                _newBrepCreator.CreateNoGeometrySurface(topoId);
            }
        }

        /// <summary>
        /// Trims a spline to the face's UV box. A box with almost no area in either direction
        /// returns the surface unchanged. Each non-periodic direction is widened by half a linear
        /// resolution on both sides, then clamped to the surface's parameter bounds where they
        /// exist. Periodic directions use the box as is. Any exception from Trim is written to the
        /// console and the untrimmed surface is returned.
        /// </summary>
        private NurbsSurface TrimNurbsSurface(Face face, NurbsSurface surfaceToTrim)
        {
            // check if face.BoxUV has a none zero area
            if (face.BoxUV.RangeU.Span <= Accuracy.LinearResolution
                || face.BoxUV.RangeV.Span <= Accuracy.LinearResolution)
            {
                return surfaceToTrim;
            }

            double u0 = face.BoxUV.RangeU.Start;
            double u1 = face.BoxUV.RangeU.End;
            UV<Parameterization> surfaceParameters = surfaceToTrim.Parameterization;
            if (!surfaceToTrim.DataU.IsPeriodic)
            {
                // For example, a U range [0.2, 0.8] becomes [0.2 - r/2, 0.8 + r/2], where r is the
                // linear resolution; if the surface starts at 0.2, the lower end is clamped back
                // to 0.2.
                u0 -= (Accuracy.LinearResolution / 2);
                u1 += (Accuracy.LinearResolution / 2);
                if (surfaceParameters.U.Bounds.Start.HasValue)
                {
                    if (u0 < surfaceParameters.U.Bounds.Start.Value)
                    {
                        u0 = surfaceParameters.U.Bounds.Start.Value;
                    }
                }
                if (surfaceParameters.U.Bounds.End.HasValue)
                {
                    if (u1 > surfaceParameters.U.Bounds.End.Value)
                    {
                        u1 = surfaceParameters.U.Bounds.End.Value;
                    }
                }
            }

            double v0 = face.BoxUV.RangeV.Start;
            double v1 = face.BoxUV.RangeV.End;
            if (!surfaceToTrim.DataV.IsPeriodic)
            {
                v0 -= (Accuracy.LinearResolution / 2);
                v1 += (Accuracy.LinearResolution / 2);
                if (surfaceParameters.V.Bounds.Start.HasValue)
                {
                    if (v0 < surfaceParameters.V.Bounds.Start.Value)
                    {
                        v0 = surfaceParameters.V.Bounds.Start.Value;
                    }
                }
                if (surfaceParameters.V.Bounds.End.HasValue)
                {
                    if (v1 > surfaceParameters.V.Bounds.End.Value)
                    {
                        v1 = surfaceParameters.V.Bounds.End.Value;
                    }
                }
            }

            // trim the surface
            Interval intervalU = Interval.Create(u0, u1);
            Interval intervalV = Interval.Create(v0, v1);
            BoxUV testTrimBoundingBox = BoxUV.Create(intervalU, intervalV);
            try
            {
                return surfaceToTrim.Trim(testTrimBoundingBox);
            }
            catch (Exception exception)
            {
                Console.WriteLine(exception);
            }
            return surfaceToTrim;
        }

        #endregion Generic Surface (inferred order)

        #endregion Face Processers
        #endregion

        #region Baffle Solution
        

        /// <summary>
        /// Merges the tessellations of all given faces into one face cell with no geometry. Facets
        /// are concatenated and vertices appended in dictionary order. Each facet's indices are
        /// shifted by the vertex count before its face. An empty input still creates a face, with
        /// zero facets and zero vertices.
        /// </summary>
        private IABrTopoCell ProcessLightWeightFaceCollection(
            IDictionary<Face, FaceTessellation> usedFaces)
        {
            bool foundFace = false;
            List<Facet> facets = new List<Facet>(10);
            List<PositionNormalTextured> positionNormalTextures = new List<PositionNormalTextured>(10);
            List<int> facetOffsets = new List<int>(10);

            // Create the array of vertex indices
            foreach (KeyValuePair<Face, FaceTessellation> kvp in usedFaces)
            {
                if (!foundFace)
                {
                    foundFace = true;
                }
                FaceTessellation tessellation = kvp.Value;
                // The facets of all faces are concatenated; each facet's vertex indices are offset
                // by the number of vertices collected before its face.
                facets.AddRange(tessellation.Facets);
                // One offset per facet. A face with 4 vertices and 2 facets followed by a face
                // with 3 vertices and 1 facet gives offsets [0,0,4], so the second face's facet
                // (0,1,2) becomes (4,5,6).
                facetOffsets.AddRange(Enumerable.Repeat(positionNormalTextures.Count, tessellation.Facets.Count));
                positionNormalTextures.AddRange(tessellation.Vertices);
            }

            uint nFacets = (uint)facets.Count;
            AnsFacetIndex[] faceIndices = new AnsFacetIndex[nFacets];
            int index = 0;
            foreach (Facet facet in facets)
            {
                var offset = (uint) facetOffsets[index];
                faceIndices[index].index0 = offset + (uint) facet.Vertex0;
                faceIndices[index].index1 = offset + (uint) facet.Vertex1;
                faceIndices[index++].index2 = offset + (uint) facet.Vertex2;
            }
            uint nVertices = (uint)positionNormalTextures.Count;
            idlDSGePoint3d[] points = new idlDSGePoint3d[nVertices];
            idlDSGeVector3d[] vectors = new idlDSGeVector3d[nVertices];
            index = 0;
            foreach (PositionNormalTextured vertex in positionNormalTextures)
            {
                points[index].m_xyz = new double[3];
                vectors[index].m_xyz = new double[3];
                points[index].m_xyz[0] = vertex.Position.X;
                vectors[index].m_xyz[0] = vertex.Normal.X;
                points[index].m_xyz[1] = vertex.Position.Y;
                vectors[index].m_xyz[1] = vertex.Normal.Y;
                points[index].m_xyz[2] = vertex.Position.Z;
                vectors[index++].m_xyz[2] = vertex.Normal.Z;
            }

            // Create the brep faceCell
            uint topoId = _newBrepCreator.CreateFace();
            _newBrepCreator.SetTesselationForFace(topoId, nFacets, faceIndices, nVertices, points, vectors);
            // The merged face carries only the facets; its surface has no geometry.
            _newBrepCreator.CreateNoGeometrySurface(topoId);
            return ((MelmedexBRep)_brepCreator).get_Cell(topoId);
        }

        /// <summary>
        /// The facets were already set by ProcessFace; the surface itself gets no geometry.
        /// </summary>
        private void ProcessMiddleWeightFace(uint topoId, Face face, FaceTessellation tessellation)
        {
            _newBrepCreator.CreateNoGeometrySurface(topoId);
        }

        /// <summary>
        /// Writes an 11 by 11 grid of points on the surface (121 rows) to a CSV in the temp folder
        /// named after the topo id. Any existing file with that name is overwritten. Each row ends
        /// with the constant 50.
        /// </summary>
        private void DumpEvaluatedSurface(uint topoId, Surface surface, Interval boundsU, Interval boundsV)
        {
            String filePath = Path.Combine(Path.GetTempPath(), "Surface_" + topoId + ".csv");
            StreamWriter evaluatedOutput = new StreamWriter(filePath);
            evaluatedOutput.WriteLine("x,y,z,value");

            const int uSteps = 10;
            const int vSteps = 10;

            // For bounds [0,1] and 10 steps the step is 0.1; samples run from 0 to 1 inclusive.
            double stepU = boundsU.Span / uSteps;
            double stepV = boundsV.Span / vSteps;
            for (int iu = 0; iu <= uSteps; ++iu)
            {
                double u = boundsU.Start + stepU * iu;
                // The clamps keep a sample whose accumulated step drifts past the bounds inside
                // them before the surface is evaluated.
                if (u < boundsU.Start)
                {
                    u = boundsU.Start;
                }
                if (u > boundsU.End)
                {
                    u = boundsU.End;
                }
                for (int iv = 0; iv <= vSteps; ++iv)
                {
                    double v = boundsV.Start + stepV * iv;
                    if (v < boundsV.Start)
                    {
                        v = boundsV.Start;
                    }
                    if (v > boundsV.End)
                    {
                        v = boundsV.End;
                    }
                    Point evaluatedPoint = surface.Evaluate(PointUV.Create(u, v)).Point;
                    evaluatedOutput.WriteLine(evaluatedPoint.X + "," + evaluatedPoint.Y + "," + evaluatedPoint.Z + ",50");
                }
            }
            evaluatedOutput.Close();
        }

		#endregion Baffle Solution
	}
	// ReSharper restore InconsistentNaming
}
