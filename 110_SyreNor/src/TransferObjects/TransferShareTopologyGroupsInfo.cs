using System;
using System.Collections.Generic;
using System.Linq;
using SyreNor.Processing;
using OblaLio.Api.V23;
using OblaLio.Api.V23.Extensibility;
using OblaLio.Api.V23.Geometry;
using OblaLio.Api.V23.Modeler;
using Point = OblaLio.Api.V23.Geometry.Point;

namespace SyreNor.TransferObjects
{
    /// <summary>
    /// Groups the shared faces, edges and vertices found by the root part's analysis, indexed by
    /// mapped topology, and records baffle sheets per solid. All lookups return null or 0 when the
    /// item is not part of any group.
    /// </summary>
    internal class TransferShareTopologyGroupsInfo
    {
        // Each key face maps to a collection of faces that are all shared faces with each other, including the value of
        //the key face itself. So following key==face1, value==(face1 face 2 face3) -> face2 -> (face1 face2 face3)
        readonly Dictionary<Face, ICollection<Face>> faceToShareTopologyFaceGroups =
            new Dictionary<Face, ICollection<Face>>();

        // Each face within a key face's collection maps to the same unique integer          
        // So following key==face1, value==(face1 face 2 face3) -> face2 -> 2                      
        readonly Dictionary<Face, int> faceToShareIndex = new Dictionary<Face, int>();

        // Each key edge maps to a collection of edges that are all shared edges with each other, including the value of
        // the key edge itself. So following key==edge1, value==(edge1 edge2 edge3) -> edge2 -> (edge1,edge2,edge3)
        readonly Dictionary<Edge, ICollection<Edge>> edgeToShareTopologyEdgeGroups =
            new Dictionary<Edge, ICollection<Edge>>();

        // Each edge within a key edge's collection maps to the same unique integer
        // So following key==edge1, value==(edge1 edge2 edge3) -> edge2 -> 2             
        readonly Dictionary<Edge, int> edgeToShareIndex = new Dictionary<Edge, int>();

        // Each key vertex maps to a collection of vertices that are all shared vertices with each other, including the value of
        //the key vertex itself. So following key==vertex1, value==(vertex1 vertex2 vertex3) -> vertex2 -> (vertex1 vertex2 vertex3)
        readonly Dictionary<Vertex, ICollection<Vertex>> vertexToShareTopologyVertexGroups =
            new Dictionary<Vertex, ICollection<Vertex>>();

        // Each vertex within a key vertex's collection maps to the same unique integer
        // So following key==vertex1, value==(vertex1 vertex2 vertex3) -> vertex2 -> 2                      
        readonly Dictionary<Vertex, int> vertexToShareIndex = new Dictionary<Vertex, int>();

        // A map from the shell of a solid body to all baffle sheets that are connected to it.
        readonly Dictionary<Shell, List<Body>> shellToBaffleMap = new Dictionary<Shell, List<Body>>();

        // A map from a solid body to all baffle sheets that have all sides internal to the solid (not connected to external shell).
        readonly Dictionary<Body, List<Body>> bodyToInternalBaffleMap = new Dictionary<Body, List<Body>>();

        // A map from a sheet body to all sheet bodies that are connected by shell sides.        
        readonly Dictionary<Body, HashSet<Body>> bodyToSharedBodiesMap = new Dictionary<Body, HashSet<Body>>();

        // A map from a body to its topology labels (for baffles).
        readonly Dictionary<Body, IDictionary<Topology, TopologyLabel>> bodyToTopoLabel =
            new Dictionary<Body, IDictionary<Topology, TopologyLabel>>();

        // Keep Seperate list of monikers for all design objects that actually have mapped objects - this is to prevent clear marks from 
        // storming the WB API.
        readonly ICollection<IDocObject> _trackedDocObjects = new List<IDocObject>();

        // Keep track of which bodies have external shells
        readonly HashSet<Body> bodiesWithExternalShell = new HashSet<Body>();

        // For each internal face used to build the sharetopology, map back to an external face
        // that can be used for "shWorks" visibility purposes
        readonly Dictionary<Face, Face> faceToShareFaceMap = new Dictionary<Face, Face>();

        public TransferShareTopologyGroupsInfo(Part rootPart, List<ProcessingDesignBody> procBodies,
            List<ProcessingBeamBody> procBeams)
        {
            // Find all the face groups that are shared, and map each face to a group.
            var designBodyToProcessingBody = new Dictionary<IDesignBody, ProcessingDesignBody>();
            // Dictionary.Add throws if two processing bodies wrap the same design body, so each
            // design body must appear once in procBodies.
            foreach (ProcessingDesignBody mappedPartBody in procBodies)
            {
                designBodyToProcessingBody.Add(mappedPartBody.DesignBody, mappedPartBody);
                mappedPartBody.ShareTopologyGroupsInfo = this;
            }

            // Both maps are keyed by beam occurrence; a later processing beam that holds the same
            // occurrence overwrites the earlier edge and transform.
            var beamOccToEdge = new Dictionary<IBeam, Edge>();
            var beamOccToXForm = new Dictionary<IBeam, Matrix>();
            foreach (ProcessingBeamBody processingBeam in procBeams)
            {
                foreach (KeyValuePair<Edge, IBeam> item in processingBeam.EdgeToBeamOcc)
                {
                    beamOccToEdge[item.Value] = item.Key;
                    beamOccToXForm[item.Value] = processingBeam.Transform;
                }
                processingBeam.ShareTopologyGroupsInfo = this;
            }

            // Collapse all Face-only groups
            int sharetopoKey = 1;
            // Each analysis group gets its own key starting at 1, so index 0 from the lookups
            // always means "not shared". The key advances even when no face of the group was
            // mapped.
            foreach (ICollection<IDesignFace> designFaceGroup in rootPart.Analysis.SharedFaceGroups)
            {
                var faces = new List<Face>();
                foreach (IDesignFace designFace in designFaceGroup)
                {
                    // Faces of bodies without a processing body are skipped, so a group can end up
                    // with fewer members than the analysis reported, or with none.
                    if (designBodyToProcessingBody.TryGetValue(designFace.Parent, out ProcessingDesignBody procBody))
                    {
                        faces.Add(procBody.GetMappedFace(designFace));
                        _trackedDocObjects.Add(designFace);
                    }
                }

                foreach (Face face in faces)
                {
                    // Every face in the group points to the same list instance. Add throws if one
                    // face turns up in two analysis groups.
                    faceToShareTopologyFaceGroups.Add(face, faces);
                    if (OblaLio.IncubatorOptions.ScaffoldingAttributes)
                    {
                        // Also cache all the indices                    
                        faceToShareIndex.Add(face, sharetopoKey);
                    }
                }

                sharetopoKey++;
            }

            // Collapse all Edge and Beam groups
            int index = 1;

            // for processing vertices
            var visitedVertices = new HashSet<Vertex>();

            // Beam edges are added before design edges, so in a mixed group GetSharedEdge returns
            // a beam edge as the representative.
            foreach (KeyValuePair<ICollection<IDesignEdge>, ICollection<IBeam>> item in rootPart.Analysis
                         .SharedEdgeBeamGroups)
            {
                var edges = new List<Edge>();
                foreach (IBeam edgeOcc in item.Value)
                {
                    if (beamOccToEdge.TryGetValue(edgeOcc, out Edge edge))
                    {
                        edges.Add(edge);
                        _trackedDocObjects.Add(edgeOcc);
                    }
                }

                foreach (IDesignEdge edge in item.Key)
                {
                    if (designBodyToProcessingBody.TryGetValue(edge.Parent, out ProcessingDesignBody procBody))
                    {
                        edges.Add(procBody.GetMappedEdge(edge));
                        _trackedDocObjects.Add(edge);
                    }
                }

                var bodies = new HashSet<Body>();
                // Vertices of shared edges are collected here so the pass after the vertex groups
                // can assign indices to vertices that no beam-vertex connection covered.
                foreach (Edge edge in edges)
                {
                    edgeToShareTopologyEdgeGroups.Add(edge, edges);
                    bodies.Add(edge.Body);
                    if (OblaLio.IncubatorOptions.ScaffoldingAttributes)
                    {
                        // Also cache all the indices
                        edgeToShareIndex.Add(edge, index);
                        visitedVertices.Add(edge.EndVertex);
                        visitedVertices.Add(edge.StartVertex);
                    }
                }

                // Every body touching the group is linked to every other body in it, itself
                // included. Over several groups this builds the adjacency that
                // PopulateConnectedSheets walks.
                foreach (Body body in bodies)
                {
                    if (!bodyToSharedBodiesMap.TryGetValue(body, out HashSet<Body> map))
                    {
                        map = new HashSet<Body>();
                        bodyToSharedBodiesMap.Add(body, map);
                    }
                    foreach (Body b in bodies)
                    {
                        map.Add(b);
                    }
                }

                // Unlike the face key, the edge index only advances for groups that produced an
                // edge, so edge indices stay contiguous.
                if (edges.Count > 0)
                {
                    index++;
                }
            }

            // Now collapse all Vertex groups
            int vertexKey = 1;
            foreach (KeyValuePair<Point, ICollection<IDocObject>> item in rootPart.Analysis.BeamVertexConnections)
            {
                var vertices = new List<Vertex>();
                // Used only for face vertices, as an absolute distance compared in squared form
                // (1e-10). Beam and edge ends are picked by the nearer end instead.
                double distanceTolerance = 0.00001;
                foreach (IDocObject docObj in item.Value)
                {
                    if (docObj is IBeam beam)
                    {
                        if (beamOccToEdge.TryGetValue(beam, out Edge beamEdge))
                        {
                            // The beam edge lives in the beam's local frame, so its ends are
                            // transformed before being compared with the connection point, which
                            // is in the root frame.
                            Matrix xform = beamOccToXForm[beam];
                            Point start = beamEdge.StartVertex.Position;
                            Point end = beamEdge.EndVertex.Position;
                            // Picks the end nearer the connection point; on a tie the start vertex
                            // is used.
                            if (DistanceSquared(xform * start, item.Key) > DistanceSquared(xform * end, item.Key))
                            {
                                vertices.Add(beamEdge.EndVertex);
                            }
                            else
                            {
                                vertices.Add(beamEdge.StartVertex);
                            }

                            _trackedDocObjects.Add(docObj);
                        }
                    }
                    else if (docObj is IDesignEdge designEdge)
                    {
                        if (designBodyToProcessingBody.TryGetValue(designEdge.Parent, out ProcessingDesignBody procBody))
                        {
                            Edge edge = procBody.GetMappedEdge(designEdge);
                            Point start = edge.StartVertex.Position;
                            Point end = edge.EndVertex.Position;
                            if (DistanceSquared(start, item.Key) > DistanceSquared(end, item.Key))
                            {
                                vertices.Add(edge.EndVertex);
                            }
                            else
                            {
                                vertices.Add(edge.StartVertex);
                            }

                            _trackedDocObjects.Add(docObj);
                        }
                    }
                    else if (docObj is IDesignFace designFace)
                    {
                        if (designBodyToProcessingBody.TryGetValue(designFace.Parent, out ProcessingDesignBody procBody))
                        {
                            Face face = procBody.GetMappedFace(designFace);
                            bool foundVertex = false;
                            // Only the first face vertex inside the tolerance is taken; if none is
                            // within it, the face adds nothing and is not tracked.
                            foreach (Loop loop in face.Loops)
                            {
                                foreach (Vertex vertex in loop.Vertices)
                                {
                                    if (DistanceSquared(vertex.Position, item.Key) <
                                        distanceTolerance * distanceTolerance)
                                    {
                                        vertices.Add(vertex);
                                        _trackedDocObjects.Add(docObj);
                                        foundVertex = true;
                                        break;
                                    }
                                }

                                if (foundVertex)
                                {
                                    break;
                                }
                            }
                        }
                    }
                }

                foreach (Vertex vertex in vertices)
                {
                    // The indexer is used here, not Add, so a vertex that is already in an earlier
                    // group moves to this later group without an exception. vertexToShareIndex
                    // still uses Add and would throw in that case.
                    vertexToShareTopologyVertexGroups[vertex] = vertices;
                    if (OblaLio.IncubatorOptions.ScaffoldingAttributes)
                    {
                        // Also cache all the indices
                        vertexToShareIndex.Add(vertex, vertexKey);
                    }
                }

                vertexKey++;
            }

            // Continues vertexKey past the last connection group, so these indices never collide
            // with the ones assigned above.
            if (OblaLio.IncubatorOptions.ScaffoldingAttributes)
            {
                foreach (Vertex vertex in visitedVertices)
                {
                    if (!vertexToShareIndex.ContainsKey(vertex))
                    {
                        var edges = new HashSet<Edge>();
                        // A new visited-edge set for each start vertex stops the recursion from
                        // looping around shared edges. A vertex that ProcessSharedVertices reaches
                        // from an earlier start is skipped later, because it already has an index.
                        ProcessSharedVertices(vertex, vertexKey, edges);
                        vertexKey++;
                    }
                }
            }
        }

        /// <summary>
        /// Spreads one index across vertices joined by shared edges: for each unvisited shared
        /// partner edge, the partner end nearer to this vertex gets the same index, and the walk
        /// recurses from there. A vertex gets an index only if at least one partner edge is found.
        /// </summary>
        private void ProcessSharedVertices(Vertex vertex, int index, HashSet<Edge> visitedEdges)
        {
            Point thisPoint = vertex.Position;
            // find all edges that are connected to that vertex and it's sharing a common edge
            foreach (Edge edge in vertex.Edges)
            {
                if (visitedEdges.Add(edge))
                {
                    ICollection<Edge> sharedEdges = GetSharedEdgeGroup(edge);
                    if (sharedEdges != null && sharedEdges.Count > 1)
                    {
                        foreach (Edge sharedEdge in sharedEdges)
                        {
                            if (sharedEdge != edge && visitedEdges.Add(sharedEdge))
                            {
                                Point sharedStart = sharedEdge.StartVertex.Position;
                                Point sharedEnd = sharedEdge.EndVertex.Position;
                                vertexToShareIndex[vertex] = index;
                                if (DistanceSquared(sharedStart, thisPoint) >
                                    DistanceSquared(sharedEnd, thisPoint))
                                {
                                    vertexToShareIndex[sharedEdge.EndVertex] = index;
                                    ProcessSharedVertices(sharedEdge.EndVertex, index, visitedEdges);
                                }
                                else
                                {
                                    vertexToShareIndex[sharedEdge.StartVertex] = index;
                                    ProcessSharedVertices(sharedEdge.StartVertex, index, visitedEdges);
                                }
                            }
                        }
                    }
                }
            }
        }

        public ICollection<IDocObject> TrackedDocObjects
        {
            get { return _trackedDocObjects; }
        }

        public bool ContainsShareTopology()
        {
            return faceToShareTopologyFaceGroups.Count > 0 ||
                   edgeToShareTopologyEdgeGroups.Count > 0 ||
                   vertexToShareTopologyVertexGroups.Count > 0 ||
                   bodyToInternalBaffleMap.Count > 0;
        }

        /// <summary>
        /// Returns null for a face that is in no group. The returned list includes the face itself.
        /// </summary>
        public ICollection<Face> GetSharedFaceGroup(Face face)
        {
            faceToShareTopologyFaceGroups.TryGetValue(face, out ICollection<Face> sharedFaces);
            return sharedFaces;
        }

        /// <summary>
        /// Returns 0 when the face is not indexed, including always when ScaffoldingAttributes is
        /// off.
        /// </summary>
        public int GetSharedFaceIndex(Face face)
        {
            faceToShareIndex.TryGetValue(face, out int value);
            return value;
        }

        public ICollection<Edge> GetSharedEdgeGroup(Edge edge)
        {
            edgeToShareTopologyEdgeGroups.TryGetValue(edge, out ICollection<Edge> sharedEdges);
            return sharedEdges;
        }

        public int GetSharedEdgeIndex(Edge edge)
        {
            edgeToShareIndex.TryGetValue(edge, out int value);
            return value;
        }

        public ICollection<Vertex> GetSharedVertexGroup(Vertex vertex)
        {
            vertexToShareTopologyVertexGroups.TryGetValue(vertex, out ICollection<Vertex> sharedVertices);
            return sharedVertices;
        }

        public int GetSharedVertexIndex(Vertex vert)
        {
            vertexToShareIndex.TryGetValue(vert, out int value);
            return value;
        }

        // Find all sheets that are connected to the given sheet via edges.
        public HashSet<Body> GetAllSheetsBelongToSolid(Body body)
        {
            var allSheets = new HashSet<Body>();
            // 1. Start with getting sheets connected via edges.
            bodyToSharedBodiesMap.TryGetValue(body, out HashSet<Body> sheetList);
            if (sheetList != null)
            {
                foreach (Body sheetBody in sheetList)
                {
                    if (!sheetBody.IsClosed)
                    {
                        if (!allSheets.Contains(sheetBody))
                        {
                            allSheets.Add(sheetBody);
                            // Find all other sheets connected to this sheet
                            PopulateConnectedSheets(sheetBody, allSheets);
                        }
                    }
                }
            }
            return allSheets;
        }

        /// <summary>
        /// Recursive depth-first walk over the shared-edge adjacency. allSheets serves as both
        /// result and visited set, so it must be passed in already holding sheetBody.
        /// </summary>
        public void PopulateConnectedSheets(Body sheetBody, HashSet<Body> allSheets)
        {
            bodyToSharedBodiesMap.TryGetValue(sheetBody, out HashSet<Body> sheetList);
            if (sheetList != null)
            {
                foreach (Body body in sheetList)
                {
                    if (!body.IsClosed)
                    {
                        if (!allSheets.Contains(body))
                        {
                            allSheets.Add(body);
                            // Find all other sheets connected to this sheet
                            PopulateConnectedSheets(body, allSheets);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The first face in a group that is asked for becomes the representative for the whole
        /// group and is cached for every member. Which face wins therefore depends on call order,
        /// not on group order.
        /// </summary>
        public Face GetSharedFace(Face face)
        {
            ICollection<Face> sharedFacesInternal = GetSharedFaceGroup(face);
            if (sharedFacesInternal == null || sharedFacesInternal.Count <= 1)
            {
                return face;
            }

            if (!faceToShareFaceMap.TryGetValue(face, out Face externFace))
            {
                // Cache it for all of them
                foreach (Face internalFace in sharedFacesInternal)
                {
                    faceToShareFaceMap.Add(internalFace, face);
                }

                return face;
            }

            return externFace;
        }

        /// <summary>
        /// Unlike faces, the representative is the group's first edge, with no caching.
        /// </summary>
        public Edge GetSharedEdge(Edge edge)
        {
            ICollection<Edge> sharedEdgesInternal = GetSharedEdgeGroup(edge);
            if (sharedEdgesInternal != null && sharedEdgesInternal.Count > 1)
            {
                return sharedEdgesInternal.First();
            }
            return edge;
        }

        public void AddBodyWithExternalShell(Body solidBody)
        {
            bodiesWithExternalShell.Add(solidBody);
        }

        public bool BodyHasExternalShells(Body solidBody)
        {
            return bodiesWithExternalShell.Contains(solidBody);
        }

        // Add a new baffle 
        public void AddBaffle(Body solidBody, ProcessingDesignBody sheetBody)
        {
            // 0. Get all edges (as processed bodies) - and their mapped edges
            foreach (Edge edge in sheetBody.Body.Edges)
            {
                ICollection<Edge> sharedEdges = GetSharedEdgeGroup(edge);
                if (sharedEdges != null && sharedEdges.Count > 1)
                {
                    foreach (Edge shareEdge in sharedEdges)
                    {
                        if (shareEdge.Body == solidBody)
                        {
                            List<Body> bodyList = null;
                            // Add a new baffle to the map.
                            if (!shellToBaffleMap.TryGetValue(shareEdge.Shell, out bodyList))
                            {
                                bodyList = new List<Body>();
                                shellToBaffleMap.Add(shareEdge.Shell, bodyList);
                            }

                            bodyList.Add(sheetBody.Body);
                            PopulateBaffleData(sheetBody);
                            return;
                        }
                    }
                }
            }

            List<Body> baffleList = null;
            if (!bodyToInternalBaffleMap.TryGetValue(solidBody, out baffleList))
            {
                baffleList = new List<Body>();
                bodyToInternalBaffleMap.Add(solidBody, baffleList);
            }

            baffleList.Add(sheetBody.Body);
            PopulateBaffleData(sheetBody);
        }

        /// <summary>
        /// Labels are numbered from 0 separately for edges and for faces, in the mapping's
        /// enumeration order. Calling this again for the same sheet replaces its earlier labels.
        /// </summary>
        public void PopulateBaffleData(ProcessingDesignBody sheetBody)
        {
            IDictionary<Topology, TopologyLabel> bodyTopoLabels = new Dictionary<Topology, TopologyLabel>();
            int index = 0;
            foreach (KeyValuePair<IDesignEdge, Edge> pair in sheetBody.EdgeMappings)
            {
                bodyTopoLabels.Add(pair.Value, new SimpleLabel(sheetBody.DesignBody, "BFE", index++));
            }
            index = 0;
            foreach (KeyValuePair<IDesignFace, Face> pair in sheetBody.FaceMappings)
            {
                bodyTopoLabels.Add(pair.Value, new SimpleLabel(sheetBody.DesignBody, "BFF", index++));
            }
            bodyToTopoLabel[sheetBody.Body] = bodyTopoLabels;
        }

        public List<Body> GetBaffles(Shell shell)
        {
            shellToBaffleMap.TryGetValue(shell, out List<Body> bodyList);
            return bodyList;
        }

        public List<Body> GetInternalBaffles(Body body)
        {
            bodyToInternalBaffleMap.TryGetValue(body, out List<Body> bodyList);
            return bodyList;
        }

        public IDictionary<Topology, TopologyLabel> GetTopoLabels(Body body)
        {
            bodyToTopoLabel.TryGetValue(body, out IDictionary<Topology, TopologyLabel> dict);
            return dict;
        }

        /// <summary>
        /// Squared distance avoids a square root; compare it only against squared tolerances.
        /// </summary>
        private double DistanceSquared(Point first, Point second)
        {
            return ((first.X - second.X) * (first.X - second.X)) +
                   ((first.Y - second.Y) * (first.Y - second.Y)) +
                   ((first.Z - second.Z) * (first.Z - second.Z));
        }
    }
}
