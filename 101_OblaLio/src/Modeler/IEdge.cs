using System;
using System.Collections.Generic;
using OblaLio.Geometry;
using Geometry = OblaLio.Geometry;

namespace OblaLio.Modeler
{
    /// <summary>
    /// Edges link vertices and have a unique curve geometry, and multiple fins associated with faces.
    /// </summary>
    public interface IEdge : ITopologyWithPrecision, ITrimmedCurve, IBoundedSpatialWithExtremePointsAndSpan, IHasCurve, IHasAttributes
    {
        /// <summary>
        /// The unique key associated with this edge
        /// </summary>
        Key<IEdge> Key { get; }

        /// <summary>
        /// Returns the parent body.
        /// </summary>
        new IBodyWithEdges Body { get; }

        /// <summary>
        /// Gets the curve geometry between the start and end parameters. For a closed curve, the end parameter value may be less than the start parameter.
        /// </summary>
        new ICurve Curve { get; set; }

        /// <summary>
        /// Returns the starting vertex.
        /// </summary>
        IVertex Start { get; }

        /// <summary>
        /// Returns the ending vertex.
        /// </summary>
        IVertex End { get; }

        /// <summary>
        /// Returns the start vertex location.
        /// </summary>
        Point3D StartVertexPoint { get; }

        /// <summary>
        /// Returns the end vertex location.
        /// </summary>
        Point3D EndVertexPoint { get; }

        /// <summary>
        /// Gets the type of edge.
        /// </summary>
        EdgeType Type { get; }

        /// <summary>
        /// Gets the type of vertices (relation of starting and ending vertices).
        /// </summary>
        VertexType VertexType { get; }

        /// <summary>
        /// Contains information on how an edge is connected and associated to its vertices, curve and faces.
        /// </summary>
        IEdgeGeometry Geometry { get; }
        /// <summary>
        /// Returns the unique faces this edge belongs to.
        /// </summary>
        ICollection<IFace> Faces { get; }
        /// <summary>
        /// Returns the unique loops this edge belongs to.
        /// </summary>
        ICollection<ILoop> Loops { get; }
        /// <summary>
        /// Returns the collection of fins that point towards this edge.
        /// </summary>
        ICollection<IFin> Fins { get; }

        /// <summary>
        /// Given a fin, returns the next fin in the edge fin-chain.
        /// </summary>
        IFin GetNextFin(IFin fin);

        /// <summary>
        /// Gets the loop associated with the face.
        /// </summary>
        ILoop GetLoop(IFace face);
        /// <summary>
        /// The color of the edge
        /// </summary>
        int RGB { get; set; }
        /// <summary>
        /// Gets the associated edges at either end vertex, excluding ones that are interfaces to other bodies.
        /// </summary>
        ICollection<IEdge> GetEdgesAtVertex(EdgeVertex vertex);
        /// <summary>
        /// Gets the associated faces at either end vertex.
        /// </summary>
        ICollection<IFace> GetFacesAtVertex(EdgeVertex vertex);

        /// <summary>
        /// Gets the edge convexity state.
        /// </summary>
        EdgeConvexity Convexity { get; }
        /// <summary>
        /// Returns true if the edge belongs to the same face twice, but with different fins (laminar edge).
        /// </summary>
        bool IsSeam { get; }
        /// <summary>
        /// Returns true if there is no discontinuity between the predecessor and successor faces/edges to this edge.
        /// </summary>
        bool IsSmooth { get; }
        /// <summary>
        /// Returns true if the associated faces are concave in its middle.
        /// </summary>
        bool IsConcave { get; }
        /// <summary>
        /// Returns true if the edge curve is degenerate.
        /// </summary>
        bool IsDegenerate { get; }
        /// <summary>
        /// Returns true if the edge curve is reversed relative to the forward direction of the start and end vertices.
        /// </summary>
        bool IsReversed { get; }
        /// <summary>
        /// Returns true if the edge curve is not null (a degenerate edge has a null curve).
        /// </summary>
        bool HasCurve { get; }
        /// <summary>
        /// Test to see if an edge is tangential at mid point of the edge
        /// </summary>
        bool IsSmoothAtMidPoint(double tol);
        /// <summary>
        /// Checks for issues with the edge geometry.
        /// </summary>
        /// <param name="faultsMessage">A description of the geometry faults</param>
        /// <returns>
        /// If there are several problems in the fault message, they will be separated by &quot;\n&quot;.
        /// 0x001 (CheckFaults_DirtyCurve)       There is an issue with the curve geometry
        /// 0x002 (CheckFaults_DirtyStartVertex)  There is an issue with the position of the start vertex
        /// 0x004 (CheckFaults_DirtyEndVertex)    There is an issue with the position of the end vertex
        /// </returns>
        int CheckFaults(out string faultsMessage);

        /// <summary>
        /// Attach a new trimmed curve to this edge.
        /// <para />
        /// Note: The vertex locations and faces associated with this edge are not altered.
        /// It is the responsibility of the caller to ensure that the edge topology remains consistent with the geometry.
        /// </summary>
        void AttachCurve(ITrimmedCurve trimmedCurve);

        /// <summary>
        /// Adds an instance of this edge geometry on an ndm-related face in order to achieve multi-manifoldness. 
        /// In addition, the edge vertex geometries fed for the deep copies are added to the retained vertex geometries for later vertex usage.
        /// </summary>        
        bool NonmanifoldSplit(ITracker tracker, out IEdge merge_edge);

        /// <summary>
        /// Offset the edge on the given adjacent face
        /// </summary>        
        bool OffsetFaceEdge(ITracker tracker, IFace offsetFace, double distance, out IEdge offsetEdge);

        /// <summary>
        /// Splits the edge, dimension-preserving, and returns the split-edge's starting vertex (end vertex is untouched).
        /// 
        /// Faults:   null is returned if [p0] is out of the edge geometry's extended parameter-range relative to the permissible split toleance.
        /// 
        /// Info:     Since it is dimension-preserving the split vertex is not associated with a carrier; however an underlying generic 
        ///           na-manifold vertex-type is in place and if required the vertex can be converted to manifold later by a new attached carrier.     
        ///           The vertexOrderFlag indicates, whether the new vertex becomes forward or reverse relative to the edge curve. 
        ///           The vertex point is placed onto the extended curve. Constraining the point or parameter-value to the edge range is not guaranteed.
        /// </summary>
        IVertex Split(Point3D pnt, ITracker tracker);

        /// <summary>
        /// Gets or sets the location precision of the end vertices returned by Start and End.  Unless explicitly
        /// set with the setter or otherwise modified, this is simply twice the size of the modeler default.
        /// Introducing a small amount of inaccuracy here allows ModelerSplineCurve.GetTrimmedData to 
        /// map a discretely represented vertex component onto a vertex with some controlled precision.
        /// Note also that the relevant vertices must fall within this precision to be considered shared, thus when
        /// sectioning a model it is often preferable to use a setting beyond twice the modeler default.
        /// </summary>
        double Precision { get; set; }
        /// <summary>
        /// For an edge on a closed face (both adjacent faces are not null), gets the left and right faces as if standing on the
        /// outside of the curve and tracing it in the same direction as the FIN.
        /// <para />
        /// For a wireframe edge (both adjacent faces are null), the regions above and below 
        /// the edge are tested for intersection with faces in the current window. 
        /// The surface of influence is bounded at no more than the 
        /// possibleNearbyFaces parameter and no less than the projected adjacent faces.
        /// <para/>For an open edge (one or the other of the left and right faces is null),
        /// the faces are used as hinge points of potential faces that rotate
        /// around the open edge. The surface of influence is bounded by the projected
        /// adjacent faces and does not consider other faces.
        /// </summary>
        bool ComputeLocation(ICollection<IFace> possibleNearbyFaces, out IFace left, out IFace leftNext, out IFace leftPrev, out IFace right, out IFace rightNext, out IFace rightPrev, out bool isClosedEdge);

        /// <summary>
        /// Try to reduce the precision of this edge by recomputing its interior vertices' extrema to the other adjacent faces, or if the surface is known, it uses that surface.
        /// </summary>
        bool TryOptimizePrecision(ITracker tracker);

        /// <summary>
        /// Try to merge this edge into its adjacent edge(s). Or if vertex is null or all points
        /// on the edge are on this given vertex, then just combine adjacent edges.
        /// </summary>
        bool TryMergeEdge(ITracker tracker, bool mergeVertex);

        /// <summary>
        /// Whether this edge's trimmed EdgeCurve may need optimization to reduce the number of faces used
        /// during orientation/extension
        /// </summary>
        bool EdgeCurveMayNeedOptimization { get; }
        /// <summary>
        /// Try to reduce the number of faces projected onto during orientation/extension by optimizing this edge's trimmed EdgeCurve 
        /// and the number of faces this edge is trimmed against for calculating curve extension and edge endpoint vertex extrema.
        /// This process always sets the number of faces this edge is trimmed against for calculating curve extension and edge 
        /// endpoint vertex extrema to 2.
        /// </summary>
        bool TryOptimizeCurve(ITracker tracker);
        /// <summary>
        /// Try to get the pcurve on the particular face (or surface).
        /// noncurve intersection edge will return 2D polyline or linesegment
        /// </summary>
        BSplineData GetPCurve(IFace face);
        /// <summary>
        /// Fills messages with the problems found on this edge; wantWarnings says whether warnings
        /// are reported along with errors.
        /// </summary>
        bool HasCorrectibleErrorsOrWarnings(bool wantWarnings, IList<CheckMessage> messages);
        /// <summary>
        /// Returns the edges that meet this edge tangentially.
        /// </summary>
        ICollection<IEdge> GetTangentEdges();

        /// <summary>
        /// Evaluate the curvature at mid parameter, return null if it is not NURBS curve or failed
        /// </summary>
        Vector EvaluateCurvature(double parameter);

        /// <summary>
        /// Get the average normals of this edge's two adjacent faces at certain vertex. Important: start = -1 indicates vertex end, start = -2 indicate vertex start
        /// </summary>
        Vector[] GetAverageNormals(FacetsVertices facetsVertices, EdgesIndices edgesIndices, int start, int count);
    }
}
