namespace OblaLio
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using Geometry;
    using Modeler;
    using Collections;

    /// <summary>
    /// the editing of 2d corner filleting need to store up the supporting edges, 
    /// then the operation of 2d rounding of a corner consists two steps:
    /// 1. remove the old filleting
    /// 2. create the new vertex filleting.
    /// </summary>
    public class VertexFillet2dHelper
    {
        #region Remove VertexFillet
        /// <summary>
        /// remove the vertex filleting on the edge.
        /// This is a replacement of VertexFillet2d.RemoveVertexFillet() 
        /// which has problem if applied more than one time. 
        /// here only use the 18.2 hybrid api.
        /// 
        /// As importance, this method stores up the supporting edges of the operation,
        /// which is used to create new vertex filleting. 
        /// </summary>
        /// <param name="nomEdge"></param>
        /// <param name="reusableLabelTracker"></param>
        public static bool RemoveVertexFillet(
            INominalEdge nomEdge, 
            IReusableLabelTracker reusableLabelTracker,
            out IEdgePoint resultVertex)
        {
            resultVertex = null;
            if (nomEdge == null || nomEdge.IsDeleted)
            {
                return false;
            }
            // Work on the master body, so the fillet is removed in the definition shared by every
            // occurrence.
            nomEdge = Occurrence.GetMaster(nomEdge);
            
            

            IEdge edge = nomEdge.ModelerEdge;
            // Only an open arc edge can be a corner rounding. A closed edge, where start equals
            // end, or any non-arc edge is rejected.
            if (edge.Start == edge.End || edge.Type != EdgeType.Arc)
            {
                return false;
            }

            IEdge edge1, edge2;
            double rad = 0;
            IPlane plane = null;
            if (!FilletFace.IsVertexFillet2D(edge, out edge1, out edge2, out rad, out plane))
            {
                return false;
            }

            // could not just get the first member, should have the approperiate ones...
            var filletFace = edge.Faces.GetFirstMember();
            var edgeFace1 = edge1.Faces.GetFirstMember();
            var edgeFace2 = edge2.Faces.GetFirstMember();

            #region sketch the new vertices and edges 
            var oldCurve = edge1.Curve;
            var oldCurve2 = edge2.Curve;
            // intersect the two linear curves
            var pntCollection = TrimHelper.IntersectCurves(oldCurve, oldCurve2);
            if (pntCollection.Count == 0)
            {
                return false;
            }
            // The intersection of the two support curves becomes the new sharp corner point.
            var newPoint = pntCollection.GetFirstMember().Point;


            // to avoid the slope point as a missed intersection point
            if (pntCollection.Count > 1)
            {
                var distMin = double.MaxValue;
                foreach (var intPoint in pntCollection)
                {
                    var distSq = (edge.Start.Position - intPoint.Point).MagnitudeSquared
                        + (edge.End.Position - intPoint.Point).MagnitudeSquared;
                    if (distMin > distSq)
                    {
                        newPoint = intPoint.Point;
                        distMin = distSq;
                    }
                }
            }

            // get sketching the points...
            var newVertices = new List<IVertexGeometry>();
            // Both arc end vertices are moved onto the corner point. This collapses the arc and
            // extends the support edges to meet there.
            newVertices.Add(new VertexGeometry(edge.Start,
                newPoint));
            newVertices.Add(new VertexGeometry(edge.End,
                newPoint));

            var newFaces = new List<IFaceGeometry>();
            // The last argument is false, and the face keeps its surface; only its boundary
            // changes.
            newFaces.Add(new FaceGeometry(filletFace,
                filletFace.Surface, filletFace.IsReversed, false
                ));
            // NO need to specific the edge growing
            var newEdges = new List<IEdgeGeometry>();

            var master = nomEdge.Parent;
            var nomForm = nomEdge.Parent.Form;
            // The design edges are looked up before the replace, so afterwards we can check which
            // of them survived.
            var nomEdge1 = nomForm.GetDesignEdge(edge1);
            var nomEdge2 = nomForm.GetDesignEdge(edge2);


            var isOk = master.Form.Body.ReplaceFaceGeometry(
                newFaces, newEdges,
                newVertices,
                null, // no preference
                null, // no repair options
                reusableLabelTracker,
                null); // no modeler status
            #endregion

            if (isOk)
            {
                // The corner point is reported on whichever support edge survived, trying the
                // first one first. If neither survived, resultVertex stays null even though the
                // call returns true.
                if (!nomEdge1.IsDeleted)
                {
                    resultVertex = nomEdge1.GetCurvePoint(newPoint);
                    return isOk;
                }
                else if (!nomEdge2.IsDeleted)
                {
                    resultVertex = nomEdge2.GetCurvePoint(newPoint);
                }
            }
            return isOk;
        }
        #endregion

        /// <summary>
        /// create the rounding corner: 
        /// At the time this method is used ONLY to create vertex fillet...
        /// The OblaLio's create method couldn't be used 
        /// since it binds with OblaLio's editing object system
        /// </summary>
        public static bool CreateVertexFillet(
            Point3D edgePoint, 
            INominalEdge supportEdge1, INominalEdge supportEdge2,
            double radius, 
            IReusableLabelTracker reusableLabelTracker,
            out IList<INominalEdge> resultEdges)
        {
            resultEdges = new List<INominalEdge>();
            supportEdge1 = Occurrence.GetMaster(supportEdge1);
            supportEdge2 = Occurrence.GetMaster(supportEdge2);

            var edge1 = supportEdge1.ModelerEdge;
            var edge2 = supportEdge2.ModelerEdge;

            IVertex vertex = null;   
            // 1. get the vertex:
            foreach (var vert in edge1.GetVertices()) 
            {
                // First look for an end of edge1 that lies exactly at the stored point. Failing
                // that, use any vertex the two edges share.
                if (vert.Position == edgePoint) 
                {
                    vertex = vert;
                    break;
                }
            }
            if (vertex == null)
            {
                if (edge1.Start == edge2.Start || edge1.Start == edge2.End)
                    vertex = edge1.Start;
                else if (edge1.End == edge2.Start || edge1.End == edge2.End)
                    vertex = edge1.End;
                else
                    return false;
            }

            var concave = FilletFace.IsConcaveFillet2DVertex(vertex, edge1, edge2);
            // 1. 1 calculate the plane:
            var tin = EdgeHelper.TangentOut(edge1, vertex);
            var tout = EdgeHelper.TangentOut(edge2, vertex);
            // The plane normal comes from the two outgoing tangents. Both edges must lie in that
            // plane, or no planar fillet can be built.
            var normal = Direction.Cross(tin, tout);
            IPlane plane = new Plane(vertex.Position, normal);
            if (!plane.ContainsCurve(edge1) || !plane.ContainsCurve(edge2))
            {
                return false;
            }
            // 2. calculate the two offset-axis
            var faceOut = EdgeHelper.OutwardNormal(edge1.Faces.GetFirstMember(),
                edge1, edge1.MidPoint);
            // The offset goes to the side where the fillet centre lies, so a convex corner flips
            // the outward face normal.
            if (!concave)
                faceOut = -faceOut;

            var offsetPoint = edge1.MidPoint + radius * faceOut;

            var edges = CollectionHelper.Create<ITrimmedCurve>(edge1, edge2);
            var offsetEdges = OffsetHelper.OffsetCurves(radius, offsetPoint,
                    false,
                    OffsetCurveGapType.Round,
                    edges,
                    plane);
            // Exactly one offset curve per support edge is required. Any other count means the
            // offset failed or split.
            if (!(offsetEdges.Count == 2))
            {
                return false;
            }

            #region build the fillet
            // The point where the two offset curves meet is the fillet centre. It is the end that
            // both curves share.
            var commonPoint = offsetEdges.GetFirstMember().StartPoint;
            if (commonPoint != offsetEdges.GetLastMember().StartPoint
                    && commonPoint != offsetEdges.GetLastMember().EndPoint)
            {
                commonPoint = offsetEdges.GetFirstMember().EndPoint;
            }
            var projection = edge1.ProjectPointToCurve(commonPoint);
            var projection2 = edge2.ProjectPointToCurve(commonPoint);
            var curveParam = FilletHelper.GetCurveParamPoint(edge1, projection.Point);
            var curveParam2 = FilletHelper.GetCurveParamPoint(edge2, projection2.Point);

            ITrimmedCurve fillet = null;
            if (!FilletHelper.Fillet(plane,
                                  curveParam,
                                  curveParam2,
                                  radius,
                                  out fillet,
                                  true))
            {
                return false;
            }
            // 3. build the four curves
            #region trimming the curves
            var param1 = edge1.ProjectPointToCurve(fillet.StartPoint).Param;
            var startPointParam1 = edge1.ProjectPointToCurve(vertex.Position).Param;
            var trimCurve1 = TrimmedCurve.Create(edge1.Curve,
                Interval.CreatePositive(startPointParam1, param1));
            // Fix in 18.2: over 360 degree of a curve, but total length is different 
            if (trimCurve1.Length > edge1.Length)
            {
                if (startPointParam1 > param1)
                    param1 = param1 + 2 * Math.PI;
                else
                    startPointParam1 = startPointParam1 + 2 * Math.PI;
                trimCurve1 = TrimmedCurve.Create(edge1.Curve,
                    Interval.CreatePositive(startPointParam1, param1));
            }

            var param2 = edge2.ProjectPointToCurve(fillet.EndPoint).Param;
            var startPointParam2 = edge2.ProjectPointToCurve(vertex.Position).Param;
            var trimCurve2 = TrimmedCurve.Create(edge2.Curve,
                Interval.CreatePositive(startPointParam2, param2));
            // Fix in 18.2: over 360 degree of a curve, but total length is different 
            if (trimCurve2.Length > edge2.Length)
            {
                if (startPointParam2 > param2)
                    param2 = param2 + 2 * Math.PI;
                else
                    startPointParam2 = startPointParam2 + 2 * Math.PI;
                trimCurve2 = TrimmedCurve.Create(edge2.Curve,
                    Interval.CreatePositive(startPointParam2, param2));
            }
            #endregion
            // The sheet is bounded by the two trimmed curves and the arc. 1e-05 is the tolerance
            // used to join them.
            var sheetBody = DefaultModeler.Modeler.CreateModel().CreateTrimmedSheet(plane,
                CollectionHelper.Create(trimCurve1,
                    fillet, trimCurve2), 1e-05);
            if (sheetBody == null)
            {
                return false;
            }
            #endregion

            // body that need to be removed when not created
            var blendBody = NominalBody.Create(supportEdge1.Parent.Parent, sheetBody);

            // collect the result edges.
            ICircle circle = null;
            // Find the arc edge of the tool body, so its identity can be followed through the
            // boolean below.
            foreach (var resultEdge in blendBody.Edges)
            {
                var arc = resultEdge.ModelerEdge.Curve as ICircle;
                if (arc != null && GeometryComparisonHelper.CoincidentForms(fillet.Curve, arc))
                {
                    resultEdges.Add(resultEdge);
                    circle = arc;
                    break;
                }
            }

            // sanity check: if failed to get the NominalEdge not create...
            if (resultEdges.Count == 0)
            {
                blendBody.Delete();
                return false;
            }

            var tracker = new BodyTracker(supportEdge1.Parent, blendBody);
            // A concave corner gets material filled in, so the tool is merged. A convex
            // corner gets material cut away, so the tool is subtracted.
            var operation = concave ? BooleanOperation.Merge : BooleanOperation.Subtract;

            // Please reference to: WatchVertexFillet.Dispose()
            BooleanOptions options = new BooleanOptions();
            options.AllowAutoMatch = false;
            options.AllowDisjoint =
                NominalBody.GetAllowDisjoint(operation);
            options.AcceptOpenBody = true;
            options.OpenBody = true;

            var nomForm = supportEdge1.Parent.Form;

            tracker.IgnoreToolFaceColor = (operation == BooleanOperation.Merge);

            if (!nomForm.Body.Boolean(
                                sheetBody, operation, options, tracker, null))
            {
                blendBody.Delete();
                return false;
            }
            // If the boolean consumed the tool's arc edge, look for the arc among the edges the
            // boolean created instead.
            if (resultEdges[0].IsDeleted)
            {
                resultEdges.Clear();
                foreach (var edge in tracker.CreatedEdges)
                {
                    if (!edge.IsDeleted
                        && GeometryComparisonHelper.CoincidentForms(
                        edge.Curve, circle))
                    {
                        resultEdges.Add(nomForm.GetDesignEdge(edge));
                    }
                }

                // to fix that the created arc only has one edges 
                IEdge resultEdge;
                // With Parasolid the arc can come back as a single created curved edge that does
                // not match the circle. Its geometry is forced onto the circle so it can be
                // reported.
                if (DefaultModeler.IsParasolid
                    && resultEdges.IsEmpty()
                    && tracker.CreatedEdges.TryGetSingleMember(out resultEdge)
                    && resultEdge.GetCurveType() != CurveType.Line)
                {
                    IList<IFaceGeometry> faceGeometries = new List<IFaceGeometry>();
                    foreach (var resultFace in resultEdge.Faces)
                    {
                        faceGeometries.Add(new FaceGeometry(
                            resultFace, resultFace.Surface, resultFace.IsReversed));
                    }
                    IList<IEdgeGeometry> edgeGeometries = new List<IEdgeGeometry>();
                    edgeGeometries.Add(
                        new EdgeGeometry(
                            resultEdge, circle.Curve, 
                            null)); // this indicates no change in chorded edge
                    // uses the test method that is used in OblaLio's API, the method is slightly simpler...
                    if (nomForm.Body.ReplaceFaceGeometry(faceGeometries, edgeGeometries,
                        null, // no vertex change, 
                        null, // no preference, 
                        null, // no repair options
                        tracker,
                        null // no modeler status
                        )
                        && !resultEdge.IsDeleted)
                    {
                        resultEdges.Add(
                            nomForm.GetDesignEdge(resultEdge));
                    }

                }
            }

            // Returns true once the boolean succeeds, even if resultEdges ended up empty.
            return true;
        }

        #region Utilities

        /// <summary>
        /// adjacent fillets are stored ONLY if the chain remains overriding at user level.
        /// </summary>
        public static IList<VertexFilletChain2D> SortOutAdjacentFillets(
            ICollection<INominalEdge> laminarEdges)
        {
            var adjacentFillets = new List<VertexFilletChain2D>();

            IMultiValueDictionary<INominalBody, IEdge>
                allAdjEdges = new MultiValueDictionary<INominalBody, IEdge>();

            var masters = Occurrence.GetMasters(laminarEdges);
            Set<IEdge> adjacentModelerEdges = new Set<IEdge>();
            foreach (var laminarEdge in masters)
            {
                if (laminarEdge.IsDeleted)
                {
                    continue;
                }
                var parentBody = laminarEdge.Parent;

                var nomForm = laminarEdge.Parent.Form;

                var modelerEdge = laminarEdge.ModelerEdge;
                // The edges being operated on are recorded so they are never treated as
                // neighbouring fillets of each other.
                adjacentModelerEdges.Add(modelerEdge);
                Set<IEdge> neighbours = new Set<IEdge>();
                neighbours.AddRange(ConnectivityHelper.GetAdjacentTangentEdges(
                    modelerEdge, modelerEdge.Start));
                neighbours.AddRange(ConnectivityHelper.GetAdjacentTangentEdges(
                    modelerEdge, modelerEdge.End));

                allAdjEdges.AddRange(parentBody, neighbours);
            }

            foreach (var parentBody in allAdjEdges.Keys)
            {
                foreach (var edge in allAdjEdges.GetValues(parentBody))
                {
                    if (adjacentModelerEdges.Contains(edge))
                    {
                        continue;
                    }

                    IEdge edge1, edge2;
                    double rad;
                    IPlane plane;
                    // Only neighbours that are 2D vertex fillets become chains, one chain per
                    // fillet edge. A neighbour reached from two operating edges is added once per
                    // body, through the Set.
                    if (FilletFace.IsVertexFillet2D(edge, out edge1, out edge2, out rad, out plane))
                    {
                        var nomEdge = parentBody.Form.GetDesignEdge(edge);
                        var adjChain = VertexFilletChain2D.Create(CollectionHelper.Create(nomEdge));
                        if (adjChain != null)
                        {
                            adjacentFillets.Add(adjChain);
                        }
                    }
                }
            }
            return adjacentFillets;
        }

        /// <summary>
        /// remove adjacent fillets
        /// </summary>
        public static IList<VertexFilletChain2D> RemoveAdjacentFillets(
            ICollection<INominalEdge> laminarEdges, IReusableLabelTracker tracker)
        {
            var result = SortOutAdjacentFillets(laminarEdges);
            foreach (var fillet in result)
            {
                // Each fillet is deleted right away, storing its support edges so Apply can
                // recreate it later.
                fillet.Delete(tracker, null);
            }
            return result;
        }
        #endregion
    }
    #region WatchVertexFillet
    /// <summary>
    /// Monit the removal and reset of adjacent fillets
    /// </summary>
    public class WatchVertexFillet : Disposable
    {
        // fields directly from context
        private IReusableLabelTracker tracker;
        /// <summary>
        /// Taken from the first operating edge. It stays null when no edges are given, and then
        /// Dispose restores nothing.
        /// </summary>
        private INominalForm nomForm;

        // fields being collect from context
        // when the adjacent edge is not modified by overriding occurrence.
        private IList<VertexFilletChain2D> vertexFillets = new List<VertexFilletChain2D>();

        /// <summary>
        /// Constructor the class to monit the fillets at edges
        /// </summary>
        /// <param name="operatingEdges">operating edges</param>
        /// <param name="tracker">tracker for reusing the label</param>
        public WatchVertexFillet(ICollection<INominalEdge> operatingEdges, IReusableLabelTracker tracker)
        {

            this.tracker = tracker;

            if (operatingEdges.Count > 0)
            {
                // Adjacent fillets are removed when this object is built, and restored in Dispose.
                // Wrap the edge edit in a using block so they come back.
                vertexFillets = VertexFillet2dHelper.RemoveAdjacentFillets(operatingEdges,
                    tracker);

                nomForm = operatingEdges.GetFirstMember().Parent.Form;
            }
        }

        protected override void Dispose(bool disposing)
        {

            try
            {
                // sanity check
                if (vertexFillets.Count > 0 && nomForm != null)
                {
                    // filleting back one by one
                    foreach (VertexFilletChain2D fillet in vertexFillets)
                    {
                        // Each result is ignored. A fillet that cannot be rebuilt is silently left
                        // removed, and the rest still get their turn.
                        fillet.Apply(nomForm, tracker);
                    }
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }
    }

    #endregion

}
