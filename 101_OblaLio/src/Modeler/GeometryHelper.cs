/*
 * Static geometry helpers over the modeler's face, edge, curve and surface interfaces. They
 * classify face sets as depressions or protrusions by edge concavity, search face-to-face paths
 * over concave or convex edges, and build curves and ruled, swept or spline surfaces. They also
 * fit least-squares planes, cylinders and cones to faces, and filter projected edges and
 * geodesically offset curves. The methods share no mutable state; the two constants set the floor
 * and padding for sheet half-extents, and the padding also scales a length test on offset curves.
 * Concavity questions all go through EdgeIsConcave, which reads fillet radii for smooth edges, so
 * the classifiers and the path search use the same notion of concave.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Collections;
using OblaLio.Geometry;

namespace OblaLio.Modeler
{
    /// <summary>
    /// Holds only static methods and two constants; nothing is cached between calls, so callers may
    /// use the methods in any order.
    /// </summary>
    public class GeometryHelper
    {

        /// <summary>
        /// Floor for every GetHalfExtendDistanceForSheet overload: returned as is for an empty box,
        /// a null surface or an unsupported surface type, and never undercut by the padded corner
        /// distances.
        /// </summary>
        private const double globalDefaultHalfExtent = 225;

        /// <summary>
        /// The scaling factor that projection distances are multiplied by.
        /// </summary>
        private const double paddingFactor = 1.5;

        /// <summary>
        /// Determines whether the specified collection of faces form a depression.
        /// </summary>
        /// <param name="faces">The faces.</param>
        /// <returns></returns>
        public static bool IsDepression(ICollection<IFace> faces)
        {
            // For a depression the predicate is true for convex edges, so a concave edge on the
            // boundary of the set rejects it, and a concave internal edge is what satisfies the
            // internal-edge requirement.
            return IsDepressionOrProtrusion(faces, concave => !concave );
        }

        /// <summary>
        /// Determines whether the specified faces form a protrusion.
        /// </summary>
        /// <param name="faces"></param>
        /// <returns></returns>
        public static bool IsProtrusion(ICollection<IFace> faces)
        {
            // For a protrusion the predicate passes concavity through unchanged: boundary edges
            // must be concave or of unknown concavity, and at least one internal edge of known
            // concavity must be convex.
            return IsDepressionOrProtrusion(faces, concave => concave);
        }

        /// <summary>
        /// Shared classifier; IsBoundingEdge receives an edge's concavity and says whether it is
        /// allowed on the boundary of the set. The result is false for subdivision faces, an empty
        /// set after fillet filtering, several single-face shapes, any laminar edge, or any
        /// boundary edge whose known concavity fails the predicate; otherwise internal edges
        /// decide. Example for IsProtrusion: all boundary edges concave plus one convex internal
        /// edge gives true, while one convex boundary edge gives false at once.
        /// </summary>
        private static bool IsDepressionOrProtrusion(ICollection<IFace> faces, Predicate<bool> IsBoundingEdge)
        {
            // Any subdivision face anywhere in the input makes the whole answer false before the
            // modeler is asked for fillet data.
            foreach (IFace face in faces)
            {
                if (face is ISubDivFace)
                {
                    return false; /* subdivision faces are not supported */
                }
            }

            // Drop fillet faces whose neighbouring faces are not part of the collection.
            DefaultModeler.Modeler.PrecomputeFilletInfo(faces);
            // The filter keeps every non-fillet face, and keeps a fillet only when the faces
            // across its spring fins' edges are members of the incoming collection; a spring fin
            // whose edge has no next fin also drops the fillet.
            faces = CollectionHelper.Filter(faces, delegate (IFace face)
                {
                    // Determine if face is a fillet.
                    FilletFace ff;
                    IFin leftFin = null;
                    IFin rightFin = null;
                    // A face counts as a fillet only when both the fillet lookup and the
                    // spring-fin search succeed; a fillet without spring fins is kept like an
                    // ordinary face.
                    bool isFillet = FilletFace.GetFilletFace(face, out ff) && FilletFace.TryFindSpringFins(face, ff.Info, out leftFin, out rightFin);
                    // If it's not a fillet, no more work needs to be done.
                    if (!isFillet) return true;
                    if (leftFin != null)
                    {
                        // The fin after leftFin on the same edge supplies the face lying across
                        // the spring edge, which must be in the collection.
                        IFin adjacentLeftFin = leftFin.Edge.GetNextFin(leftFin);
                        if (adjacentLeftFin == null) return false;
                        IFace leftFace = adjacentLeftFin.Face;
                        if (!faces.Contains(leftFace)) return false;
                    }
                    // Either side may be missing; a null fin skips only that side's check.
                    if (rightFin != null)
                    {
                        IFin adjacentRightFin = rightFin.Edge.GetNextFin(rightFin);
                        if (adjacentRightFin == null) return false;
                        IFace rightFace = adjacentRightFin.Face;
                        if (!faces.Contains(rightFace)) return false;
                    }
                    return true;
                });

            // Filtering can empty the set, for example a collection made only of fillets whose
            // neighbours are absent, and that yields false.
            if (faces.Count == 0)
                return false;

            // simple case: single face
            IFace singleFace;
            // Single-face checks run before the edge scan and can only reject; a single face that
            // passes them still goes through the edge classification below.
            if (faces.TryGetSingleMember(out singleFace))
            {
                ICollection<IFace> adjFaces = singleFace.AdjacentFaces;
                // Example: a face with one loop and two adjacent faces is rejected, because
                // neighbours outnumber loops.
                if (adjFaces.Count > singleFace.Loops.Count)
                    return false;
                // A lone planar face is never reported as a depression or a protrusion.
                if (singleFace.SurfaceType == SurfaceType.Plane)
                {
                    return false;
                }
                // A forward cylinder whose outer loops contain exactly two edges, both not
                // concave, is rejected for both kinds.
                if (singleFace.SurfaceType == SurfaceType.Cylinder && !singleFace.IsReversed)
                {
                    List<IEdge> edges = new List<IEdge>(singleFace.Loops.Where(l => l.IsOuter).SelectMany(l => l.Edges));
                    if (edges.Count == 2)
                    {
                        if (edges.Count(e => !e.IsConcave) == 2)
                        {
                            return false;
                        }
                    }
                }
                // IsBoundingEdge(true) is true only for IsProtrusion, so a lone reversed cylinder
                // is rejected as a protrusion but may still pass as a depression.
                if (singleFace.SurfaceType == SurfaceType.Cylinder && singleFace.IsReversed && IsBoundingEdge.Invoke(true))
                {
                    return false;
                }
                IFace adjFace;
                // A lone face whose only neighbour is a cylinder is rejected for both kinds.
                if (adjFaces.TryGetSingleMember(out adjFace) && adjFace.SurfaceType == SurfaceType.Cylinder)
                {
                    return false;
                }
            }

            // The set keeps each edge once even when two faces of the collection share it, so
            // every edge is classified a single time.
            Set<IEdge> edgeSet = new Set<IEdge>();
            foreach (IFace face in faces)
            {
                edgeSet.AddRange(face.Edges);
            }

            // An edge whose faces all belong to the collection is internal; any other edge bounds the collection.

            bool concaveBounding = false;
            // concaveBounding records that an internal edge of known concavity was seen; found
            // records that one of them had the concavity the predicate rejects, which the result
            // then requires.
            bool found = false;
            foreach (IEdge edge in edgeSet)
            {
                // A laminar edge means the set is open there, which rejects both kinds at once.
                if (edge.Type == EdgeType.Laminar)
                {
                    return false;
                }

                bool internalEdge; 
                {
                    // The edge is internal only when TestAll yields a value and that value is
                    // true; a null result treats the edge as a boundary edge.
                    bool? faceIsInternal = CollectionHelper.TestAll(edge.Faces, face => faces.Contains(face) );
                    const bool desiredResult = true;
                    internalEdge = faceIsInternal.GetValueOrDefault() == desiredResult && faceIsInternal.HasValue;
                }
                if (internalEdge)
                {
                    // Once a qualifying internal edge is found the later internal edges are not
                    // examined, since they can no longer change the result; boundary edges are
                    // still checked.
                    if (!found)
                    {
                        // Unknown concavity (null) leaves both flags untouched, so internal edges
                        // of unknown kind neither require nor satisfy the internal test.
                        bool? isConcaveEdge = EdgeIsConcave(edge, internalEdge);
                        if (isConcaveEdge.HasValue)
                        {
                            concaveBounding = true;
                            if (!IsBoundingEdge(isConcaveEdge.Value))
                            {
                                found = true;
                            }
                        }
                    }
                }
                else
                {
                    // Boundary edges of unknown concavity are tolerated; only a known concavity
                    // that fails the predicate ends the scan with false.
                    bool? edgeConcaveOrNull = EdgeIsConcave(edge, internalEdge);
                    if (edgeConcaveOrNull.HasValue && !IsBoundingEdge(edgeConcaveOrNull.Value))
                    {
                        return false;
                    }
                }
            }

            // With no internal edge of known concavity, passing the boundary checks is enough;
            // otherwise an internal edge of the opposite kind must have been found. Example:
            // concave boundary edges and no internal edges of known concavity give true as a
            // protrusion.
            return concaveBounding ? found : true;
        }

        /// <summary>
        /// Returns the edge's own concavity flag for non-smooth edges. For smooth edges it reads
        /// the signed radius of a fillet on one of the edge's faces, negative meaning concave.
        /// Internal edges accept any fillet face on the edge; boundary edges require a fillet whose
        /// spring fin lies on this very edge. Null means no such fillet exists, and callers treat
        /// the concavity as unknown.
        /// </summary>
        private static bool? EdgeIsConcave(IEdge edge, bool internalEdge)
        {
            while (true)
            {
                if (!edge.IsSmooth)
                {
                    return edge.IsConcave;
                }
                // for smooth edges the concavity is taken from the sign of the radius of an adjacent fillet face
                FilletFace filletFace = null;
                // The first face that yields a fillet wins; faces are visited in the order
                // edge.Faces gives them.
                foreach (IFace face in edge.Faces)
                {
                    if (internalEdge) FilletFace.GetFilletFace(face, out filletFace);
                    else filletFace = GetAdjacentFilletFace(edge, face);
                    if (filletFace != null)
                    {
                        break;
                    }
                }
                if (filletFace != null)
                {
                    return filletFace.SignedRadius < 0;
                }
                return null;
            }
        }

        /// <summary>
        /// Depth-first search from startFace toward endFace that crosses only manifold edges whose
        /// known concavity equals wantConcavePath; edges of unknown concavity are never crossed.
        /// Returns true as soon as endFace is on top of the stack, so a call with startFace equal
        /// to endFace is true immediately; returns false when the stack empties.
        /// </summary>
        public static bool FaceFaceHaveConcaveOrConvexEdgePath(IFace startFace, IFace endFace, bool wantConcavePath)
        {
            while (true)
            {
                // Per-face cache of crossable edges, filled the first time a face reaches the top
                // of the stack so concavity is computed once per face.
                MultiValueDictionary<IFace, IEdge> validEdges = new MultiValueDictionary<IFace, IEdge>();

                Set<IFace> visitedFaces = new Set<IFace>();

                // We'll use a stack instead of recursion, so grab a new one for each search we do
                Stack<IFace> depthFirstStack = new Stack<IFace>();

                // Do a depth-first search starting on the start face
                depthFirstStack.Push(startFace);
                while (depthFirstStack.Count > 0)
                {
                    IFace topFace = depthFirstStack.Peek();

                    // if we reach our target face, no need to go any further
                    if (endFace == topFace) return true;

                    // if we've already visited this face, stop the search
                    if (visitedFaces.Contains(topFace))
                    {
                        depthFirstStack.Pop();
                        break;
                    }

                    // add edges on top face if we have not already checked them before
                    if (!validEdges.ContainsKey(topFace))
                    {
                        // Only manifold edges qualify, so laminar or other edge types never join
                        // two faces in the path.
                        foreach (IEdge edge in topFace.Edges)
                        {
                            if (edge.Type == EdgeType.Manifold)
                            {
                                bool? wantedEdge = EdgeIsConcave(edge, true);
                                if (wantedEdge.HasValue && wantedEdge.Value == wantConcavePath)
                                {
                                    validEdges.Add(topFace, edge);
                                }
                            }
                        }
                    }

                    bool foundNext = false;
                    // A face with no qualifying edge has no cache entry and is treated as a dead
                    // end.
                    if (validEdges.ContainsKey(topFace))
                    {
                        foreach (IEdge edge in validEdges.GetValues(topFace))
                        {
                            // A neighbour already visited or already on the stack is skipped,
                            // which prevents cycles; only the first fresh neighbour is pushed, so
                            // the search goes deep before it goes wide.
                            IFace neighborFace = EdgeHelper.GetNeighborFace(edge, topFace);
                            if (!visitedFaces.Contains(neighborFace)
                                &&
                                !depthFirstStack.Contains(neighborFace))
                            {
                                // go to the next connected face through this edge
                                foundNext = true;
                                depthFirstStack.Push(neighborFace);
                                break;
                            }
                        }
                    }
                    // A face is marked visited only once none of its crossable neighbours is
                    // fresh, and is then popped to backtrack to the face below it.
                    if (!foundNext)
                    {
                        // if we can't find a valid edge on this face to get to a face we haven't checked yet, go back to the previous face
                        visitedFaces.Add(topFace);
                        depthFirstStack.Pop();
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// Returns the fillet data of candidateFillet only when that face is a fillet and one of
        /// its spring fins runs along edge; otherwise null, so a fillet touching the edge along
        /// another boundary is ignored.
        /// </summary>
        private static FilletFace GetAdjacentFilletFace(IEdge edge, IFace candidateFillet)
        {
            while (true)
            {
                FilletFace fillet;
                if (FilletFace.GetFilletFace(candidateFillet, out fillet))
                {
                   IFin leftFin;
                    IFin rightFin;
                    if (FilletFace.TryFindSpringFins(candidateFillet, fillet.Info, out leftFin, out rightFin))
                    {
                        // the blend passed in must have been adjacent to the edge
                        if ((leftFin != null && leftFin.Edge == edge)
                            || (rightFin != null && rightFin.Edge == edge))
                        {
                            return fillet;
                        }
                    }
                }
                return null;
            }
        }

        /// <summary>
        /// Returns the faces that touch the collection but are not in it: the neighbours of every
        /// input face are unioned, then the input faces are removed. An empty input gives an empty
        /// set, and a face adjacent to two input faces appears once.
        /// </summary>
        public static ICollection<IFace> GetAdjacentFaces(ICollection<IFace> faces)
        {
            while (true)
            {
                Set<IFace> adjacentFaces = new Set<IFace>();
                foreach (IFace face in faces)
                {
                    adjacentFaces.AddRange(face.AdjacentFaces);
                }
                adjacentFaces.RemoveRange(faces);
                return adjacentFaces;
            }
        }

        /// <summary>
        /// Returns null for no curves. For a planar set the normal is oriented by preference:
        /// positive Z component, then positive X, then non-negative Y. Example: a normal of
        /// (0,0,-1) is replaced by a plane with normal (0,0,1) at the same origin. If the set is
        /// not planar, whatever IsPlanarSet wrote to plane is returned.
        /// </summary>
        public static IPlane GetPlane(ICollection<ITrimmedCurve> trCurves )
        {
            while (true)
            {
                if (trCurves.Count == 0) return null;

                IPlane plane;
                if (TrimmedCurve.IsPlanarSet(trCurves, out plane))
                {
                    // Try to make the plane consistent 
                    double comp = Vector.Dot(plane.DirZ, Direction.DirZ);
                    // Components within DoubleAccuracy of zero fall through to the next axis, so a
                    // vertical plane is oriented by its X component.
                    if (comp > Accuracy.DoubleAccuracy)
                        return plane;
                    if (comp < -Accuracy.DoubleAccuracy)
                        return new Plane(plane.Origin, -plane.DirZ);

                    comp = Vector.Dot(plane.DirZ, Direction.DirX);
                    if (comp > Accuracy.DoubleAccuracy)
                        return plane;
                    if (comp < -Accuracy.DoubleAccuracy)
                        return new Plane(plane.Origin, -plane.DirZ);

                    // Final attempt
                    if (Vector.Dot(plane.DirZ, Direction.DirY) < 0)
                        return new Plane(plane.Origin, -plane.DirZ);
                }
                return plane;
            }
        }

        /// <summary>
        /// Builds a curve on surface from start to end: a line on planes; a line, circle or ellipse
        /// on cylinders, chosen by the angle between the chord and the axis; otherwise a two-point
        /// spline in the surface's parameter space. Circles and ellipses are reversed when needed
        /// so their tangent near end does not oppose curveEndDir. Returns null when the modeler
        /// cannot create the spline.
        /// </summary>
        public static ICurve CreateCurveInSurface(ISurface surface, Point3D start, Point3D end, Direction curveEndDir)
        {
            while (true)
            {
                if (surface is IPlane)
                {
                    // The line is unbounded, defined by start and the unit direction toward end;
                    // no trimming is applied here.
                    return new Line(start, (end - start).Direction);
                }
                else if (surface is ICylinder cyl)
                {
                    {
                        Direction lineDir = (end - start).Direction;
                        if (lineDir.IsParallelTo(cyl.Direction)) return new Line(start, lineDir);
                        Direction cylDir = cyl.Direction;
                        if (lineDir.IsPerpendicularTo(cylDir))
                        {
                            // A chord perpendicular to the axis means both points lie on one
                            // cross-section circle, centred at start's projection on the axis, in
                            // a plane normal to the axis.
                            return GetCurveWithRequiredDirection(new Circle(cyl.Axis.ProjectPoint(start).Point, cylDir, cyl.Radius), end, curveEndDir);
                        }

                        // dirY is normal to both the axis and the chord; dirX lies in the plane of
                        // axis and chord, perpendicular to the chord, and is the normal of the
                        // cutting plane spanned by the chord and dirY.
                        Direction dirY = Direction.Cross(cylDir, lineDir);
                        Direction dirX = Direction.Cross(lineDir, dirY);
                        double minorR = cyl.Radius;
                        // An oblique plane cuts the cylinder in an ellipse whose minor radius is
                        // the cylinder radius and whose major radius is that radius divided by the
                        // cosine between axis and cutting-plane normal. Example: radius 2 and
                        // cosine 0.5 give a major radius of 4 along the chord direction.
                        double majorR = minorR / Vector.Dot(cylDir, dirX);
                        // The ellipse centre is where the axis pierces the cutting plane; if no
                        // such point is found, control falls through to the spline path below.
                        if (new Plane(start, lineDir, dirY).TryGetPointInPlane(cyl.Axis, out Point3D pointInPlane))
                        {
                            return GetCurveWithRequiredDirection(new Ellipse(pointInPlane, lineDir, dirY, majorR, minorR), end, curveEndDir);
                        }
                    }
                }

                // Both points are projected to (u,v); the spline is built between these parameters
                // rather than between the 3D points.
                IList<ParamUV> uvPts = ListHelper.Create(surface.ProjectPoint(start).Param, surface.ProjectPoint(end).Param);
                double stU = uvPts[0].U;
                double stV = uvPts[0].V;
                double endU = uvPts[1].U;
                double endV = uvPts[1].V;

                if (surface.ParameterizationU.IsPeriodic)
                {
                    // if the points are more than half a period apart, shift the start point by a period
                    // to the nearest location
                    double period = surface.ParameterizationU.Period / 2;
                    if (Math.Abs(stU - endU) > period)
                    {
                        if (Math.Abs(stU - 2 * period - endU) < Math.Abs(stU + 2 * period - endU))
                        {
                            stU -= 2 * period;
                        }
                        else
                        {
                            stU += 2 * period;
                        }
                    }
                }
                if (surface.ParameterizationV.IsPeriodic)
                {
                    // if the points are more than half a period apart, shift the start point by a period
                    // to the nearest location
                    double period = surface.ParameterizationV.Period / 2;
                    if (Math.Abs(stV - endV) > period)
                    {
                        if (Math.Abs(stV - 2 * period - endV) < Math.Abs(stV + 2 * period - endV))
                        {
                            stV -= 2 * period;
                        }
                        else
                        {
                            stV += 2 * period;
                        }
                    }
                }
                ParamUV pFr = new ParamUV(stU, stV);
                ParamUV pEnd = new ParamUV(endU, endV);
                IList<ParamUV> pList = new List<ParamUV>();
                pList.Add(pFr);
                pList.Add(pEnd);
                // CreateSplineUV receives exactly two parameter points; a null result comes back
                // to the caller as a null curve.
                ITrimmedCurve trimmedCurve = DefaultModeler.Modeler.CreateSplineUV(pList, surface);
                if (trimmedCurve == null)
                {
                    return null;
                }
                else
                {
                    return trimmedCurve.Curve;
                }
            }
        }

        /// <summary>
        /// Reverses the curve when its tangent at the projection of end has a negative dot product
        /// with curveEndDir; a zero dot product keeps the curve as given.
        /// </summary>
        private static ICurve GetCurveWithRequiredDirection(ICurve curve, Point3D end, Direction curveEndDir)
        {
            return Vector.Dot(curve.ProjectPoint(end).Tangent, curveEndDir) < 0 ? curve.Reverse : curve;
        }

        /// <summary>
        /// Returns a length large enough to span both objects: the centre-to-centre distance of the
        /// two bounding boxes plus the sum of their diameters. Example: centres 10 apart with
        /// diameters 4 and 6 give 20. Both boxes are taken in world coordinates via the identity
        /// matrix.
        /// </summary>
        public static double CalculateProjectionDistance(ITrimmedCurve trimmedCurve, ISolidBody target)
        {
            while (true)
            {
                Box box = trimmedCurve.GetBoundingBox(Matrix.Identity); 
                Box targetBox = target.GetBoundingBox(Matrix.Identity);
                return (targetBox.Center - box.Center).Magnitude + (targetBox.Diameter + box.Diameter);
            }
        }

        /// <summary>
        /// Fills commonDistances with one projection distance per curve, overwriting existing keys.
        /// Curves are grouped into connected chains; each chain gets one distance computed from a
        /// cubic spline through the mid points of its curves, so all curves of a chain share that
        /// distance. If chaining fails the dictionary is left unchanged; if the spline cannot be
        /// built, each curve of that chain gets its own distance.
        /// </summary>
        public static void CalculateProjectionDistances(ICollection<ITrimmedCurve> trimmedCurves, ISolidBody target, IDictionary<ITrimmedCurve, double> commonDistances)
        {
            while (true)
            {
                IList<IList<ITrimmedCurve>> chains = null;
                IList<Pair<Point3D, Point3D>> chainEndPts = null;
                bool success = EdgeHelper.TryAssortByChains(trimmedCurves, out chains, out chainEndPts);
                for (int i = 0; success && i < chains.Count; i++)
                {
                    IList<ITrimmedCurve> chain = chains[i];
                    // Whether the chain's two end points coincide is passed to InterpolateCubic as
                    // its last argument.
                    bool tangentStartPt = chainEndPts[i].First == chainEndPts[i].Second;

                    // for each chain, we will calculate a spline through the mid points of all curves in the chain
                    IList<Point3D> pts = new List<Point3D>();
                    for (int j = 0; j < chain.Count; j++)
                    {
                        pts.Add(chain[j].MidPoint);
                    }
                    ISpline spline = SplineCurve.InterpolateCubic(pts, null, null, tangentStartPt);
                    if (spline == null)
                    {
                        // if there's no spline, calculate each curve individually
                        foreach (ITrimmedCurve c in chain)
                        {
                            commonDistances[c] = CalculateProjectionDistance(c, target);
                        }
                    }
                    else
                    {
                        // calculate the projection distance on the spline, then apply to all curves of the chain
                        double dist = CalculateProjectionDistance(TrimmedCurve.Create(spline), target);
                        foreach (ITrimmedCurve c in chain)
                        {
                            commonDistances[c] = dist;
                        }
                    }
                }
                return;
            }
        }

        /// <summary>
        /// Keeps those edges of newEdges that rays along projDir reach first. Deleted and
        /// degenerate edges are dropped; on closed bodies, edges whose first face is seen edge-on
        /// are dropped too. If the rest fall under a single face with no periodic parameter, they
        /// are returned without ray tests. Otherwise rays of length 2*rayHeight pass through sample
        /// points, and an edge survives if it is the nearest hit on at least half of its hits.
        /// </summary>
        public static ICollection<IEdge> FilterHiddenEdgesAfterProjection(ISolidBody target, double rayHeight, ICollection<IEdge> newEdges, Direction projDir)
        {
            while (true)
            {
                // In this algorithm each edge is represented by a few points on the edge. The basic idea is that for a visible edge, at least some
                // of its points should be the closest intersection to some ray. For every point we calculated the closest intersection in all 
                // surface, then we can figure out the number of times an edge is the closest intersection and decide between visible or not for it.

                IList<IEdge> targetEdgeList = new List<IEdge>(newEdges);

                // Reject deleted and degenerate edges
                ICollection<IEdge> rejectedEdges = CollectionHelper.Filter(targetEdgeList, edge => edge.IsDeleted || edge.IsDegenerate );

                // On closed bodies, reject edges whose face is seen edge-on along the projection direction
                if (target.IsClosedBody)
                {
                    foreach (IEdge edge in targetEdgeList)
                    {
                        // Edges already rejected are not sampled again; rejectedEdges grows inside
                        // this loop, but targetEdgeList itself is only changed after the loop.
                        if (!rejectedEdges.Contains(edge))
                        {
                            int k = 4;

                            // Get edge points as per k
                            double step = TrimmedCurve.IsClosed(edge) ? 1.0 / k : 1.0 / (k - 1);
                            IList<double> ptList = new List<double>();
                            for (int i = 0; i < k; i++)
                            {
                                ptList.Add(i * step);
                            }

                            int count = 0;
                            // Only the edge's first face is tested, so for an edge between two
                            // faces the outcome depends on which face edge.Faces lists first.
                            IFace face = edge.Faces.GetFirstMember();
                            foreach (double pt in ptList)
                            {
                                Point3D p = edge.EvalProportion(pt).Point;
                                // A sample counts when the normal of the edge's first face points
                                // against the projection direction, not edge-on. At least 2 of the 4
                                // samples must count for the edge to be kept.
                                if (Vector.Dot(FaceGeometry.Normal(face, p), projDir) < -(1 - Accuracy.AngularPerpendicularityThresholdCos))
                                {
                                    count++;
                                }
                            }

                            // Reject edges not seen
                            if (count < 2)
                            {
                                rejectedEdges.Add(edge);
                            }
                        }
                    }
                }

                // Removal waits until sampling ends because targetEdgeList is enumerated by the
                // loop above.
                foreach (IEdge edge in rejectedEdges)
                {
                    targetEdgeList.Remove(edge);
                }

                // Group the edges by the face of their first loop
                Dictionary<IEdge, bool> setFlag = new Dictionary<IEdge, bool>();
                foreach (IEdge edge in targetEdgeList)
                {
                    setFlag.Add(edge, false);
                }

                // Each edge is assigned once, to the face of the first loop of the first
                // not-yet-assigned edge whose loop contains it; setFlag stops a later loop
                // claiming it again. Example: if e1's first loop also contains e2, both go under
                // that loop's face even when e2's own first loop belongs to another face.
                MultiValueDictionary<IFace, IEdge> mapOfFacesWithSharedBoundary = new MultiValueDictionary<IFace, IEdge>();
                foreach (IEdge edge in targetEdgeList)
                {
                    if (!setFlag[edge])
                    {
                        ILoop loop = edge.Loops.GetFirstMember();
                        IFace face = loop.Face;
                        foreach (IEdge edgeMatch in targetEdgeList)
                        {
                            if (!setFlag[edgeMatch] && loop.Edges.Contains(edgeMatch))
                            {
                                setFlag[edgeMatch] = true;
                                mapOfFacesWithSharedBoundary.Add(face, edgeMatch);
                            }
                        }
                    }
                }
                // A single group on a face with no periodic parameter is returned as is, without
                // ray tests.
                if (mapOfFacesWithSharedBoundary.Keys.TryGetSingleMember(out IFace aFace)
                    && !aFace.ParameterizationU.IsPeriodic
                    && !aFace.ParameterizationV.IsPeriodic)
                {
                    return targetEdgeList;
                }

                // Build rays through points on the edges
                List<LineSegment> rayList = new List<LineSegment>();
                foreach (IEdge edge in targetEdgeList)
                {
                    // Each edge gets up to three rays, at 5%, 50% and 95% of its length, away from
                    // the end points that neighbouring edges share.
                    foreach (double pt in Walk.Over(0.05, 0.5, 0.95))
                    {
                        // Make sure we don't have a duplicated points
                        bool process = true;
                        Point3D point = edge.EvalProportion(pt).Point;
                        foreach (LineSegment sg in rayList)
                        {
                            // A sample lying on a ray already cast is skipped, so collinear
                            // samples from different edges share one ray instead of adding
                            // duplicate counts.
                            if (sg.ContainsPoint(point))
                            {
                                process = false;
                                break;
                            }
                        }
                        if (process)
                        {
                            // The ray runs from rayHeight before the sample to rayHeight past it
                            // along projDir, so its start lies rayHeight behind the sample that
                            // created it.
                            LineSegment ray = new LineSegment(point - (rayHeight * projDir), point + (rayHeight * projDir));
                            rayList.Add(ray);
                        }
                    }
                }

                // Pre-cache the line segment of every edge
                Dictionary<IEdge, LineSegment> edgeSegments = new Dictionary<IEdge, LineSegment>();
                foreach (IEdge edge in targetEdgeList)
                {
                    // Edges that cannot be reduced to a line segment get no entry and are skipped
                    // by the coincidence test below.
                    LineSegment lineSegment = CurveSimplifyHelper.SimplifyCurveToLineSegment(edge);
                    if (lineSegment != null)
                        edgeSegments.Add(edge, lineSegment);
                }

                // Intersect every ray with the faces
                IList<IList<Pair<IEdge, Point3D>>> rayIntersectionList = new List<IList<Pair<IEdge, Point3D>>>();
                foreach (LineSegment ray in rayList)
                {
                    IList<Pair<IEdge, Point3D>> facePointMap = new List<Pair<IEdge, Point3D>>();
                    // Each ray is tested against every face group; hits are recorded as (edge,
                    // point) pairs, so one ray may list the same edge several times.
                    foreach (IFace mapFace in mapOfFacesWithSharedBoundary.Keys)
                    {
                        ICollection<ISurfaceCurveIntPoint> intPointList = null;
                        IPlane facePlane = mapFace.GetSurface<IPlane>();
                        // For planes the ray's infinite line is used, so hits beyond the ray's
                        // ends also count; other faces are intersected with the bounded segment
                        // only.
                        if (facePlane != null)
                        {
                            // planes have an infinite surface
                            intPointList = facePlane.IntersectLineOrCircle(ray.Line);
                        }
                        else
                        {
                            intPointList = mapFace.IntersectCurve(ray);
                        }
                        // When the ray misses the face, an edge lying along the ray still counts,
                        // at whichever of its vertices is nearer the ray's start.
                        if (intPointList.Count == 0)
                        {
                            // No face intersection: check for edges lying on the ray
                            foreach (IEdge edge in mapOfFacesWithSharedBoundary.GetValues(mapFace))
                            {
                                // we check with the line segment of the edge
                                if (edgeSegments.TryGetValue(edge, out LineSegment lineSegment))
                                {
                                    if (Line.Coincident(ray.Line, lineSegment.Line))
                                    {
                                        double distaceToStart = Point3D.GetDistanceOfTwoPoints(ray.StartPoint, edge.StartVertexPoint);
                                        double distanceToEnd = Point3D.GetDistanceOfTwoPoints(ray.StartPoint, edge.EndVertexPoint);
                                        if (distaceToStart < distanceToEnd)
                                        {
                                            facePointMap.Add(new Pair<IEdge, Point3D>(edge, edge.StartVertexPoint));
                                        }
                                        else
                                        {
                                            facePointMap.Add(new Pair<IEdge, Point3D>(edge, edge.EndVertexPoint));
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            // Each hit is credited to every grouped edge of that face passing
                            // through the hit point; hits away from the face's grouped edges add
                            // nothing.
                            foreach (ISurfaceCurveIntPoint sci in intPointList)
                            {
                                Point3D curvePoint = sci.Second.Point;    // point on the curve

                                // find the edges that contain the intersection point
                                foreach (IEdge edge in mapOfFacesWithSharedBoundary.GetValues(mapFace))
                                {
                                    if (edge.ContainsPoint(curvePoint))
                                    {
                                        facePointMap.Add(new Pair<IEdge, Point3D>(edge, curvePoint));
                                    }
                                }
                            }
                        }
                    }
                    rayIntersectionList.Add(facePointMap);
                }

                Dictionary<IEdge, int> diffCount = new Dictionary<IEdge, int>();
                Dictionary<IEdge, int> totalCount = new Dictionary<IEdge, int>();
                foreach (IEdge edge in targetEdgeList)
                {
                    diffCount.Add(edge, 0);
                    totalCount.Add(edge, 0);
                }

                for (int i = 0; i < rayIntersectionList.Count; i++)
                {
                    // Distances are measured from the ray start, so the smallest distance is the
                    // first hit along projDir.
                    Point3D startPt = rayList[i].StartPoint; // reference point
                    double minDist = rayHeight * 2;             // start with the maximum possible distance
                    IDictionary<IEdge, double> hashEdge = new Dictionary<IEdge, double>();  // closest distance per edge on this ray

                    foreach (Pair<IEdge, Point3D> facePt in rayIntersectionList[i])
                    {
                        IEdge edge = facePt.First;
                        double dist = Point3D.GetDistanceOfTwoPoints(facePt.Second, startPt);
                        // Only each edge's nearest hit on this ray is compared with the ray's
                        // minimum, while totalCount increases for every hit.
                        if (hashEdge.ContainsKey(edge))
                        {
                            hashEdge[edge] = Math.Min(hashEdge[edge], dist);
                        }
                        else
                        {
                            hashEdge.Add(edge, dist);
                        }

                        if (dist < minDist)
                        {
                            minDist = dist;
                        }

                        // Count every intersection that hit the edge
                        int prevCount;
                        totalCount.TryGetValue(edge, out prevCount);
                        totalCount[edge] = prevCount+1;
                    }

                    foreach (KeyValuePair<IEdge, double> pairedEdge in hashEdge)
                    {
                        // EqualLengths compares within tolerance, so two edges hit at the same
                        // point both count as closest on that ray.
                        if (!Accuracy.EqualLengths(pairedEdge.Value, minDist))
                        {
                            // Count the rays on which the edge is not the closest intersection
                            int prevCount;
                            diffCount.TryGetValue(pairedEdge.Key, out prevCount);
                            diffCount[pairedEdge.Key] = prevCount + 1;
                        }
                    }
                }

                // Keep the edges that are the closest intersection at least half of the time
                ICollection<IEdge> newTargetEdgeList = new List<IEdge>();
                foreach (IEdge edge in targetEdgeList)
                {
                    totalCount.TryGetValue(edge, out int total);    // how often any ray intersected this edge 
                    diffCount.TryGetValue(edge, out int diff);      // how often this edge was not the closest
                    // Integer division: with 5 hits total/2 is 2, so 2 rays where the edge is not
                    // closest keep it and 3 reject it. An edge that no ray hit has total and diff
                    // both 0 and is kept.
                    if (diff <= total / 2)
                    {
                        newTargetEdgeList.Add(edge);
                    }
                }
                return newTargetEdgeList;
            }
        }

        /// <summary>
        /// A face counts as closed only if its surface type is cone, cylinder, torus or sphere, or
        /// either parameter is periodic, and its boundary passes the chain checks below; any other
        /// face returns false. For a transformed face the edges of its master face are examined.
        /// </summary>
        public static bool IsClosedFace( IFace aFace )
        {
            while( true )
            {
                var isClosed = false;
                var surfType = aFace.SurfaceType;
                if (surfType is SurfaceType.Cone ||
                    surfType is SurfaceType.Cylinder ||
                    surfType is SurfaceType.Torus ||
                    surfType is SurfaceType.Sphere ||
                    aFace.ParameterizationU.IsPeriodic ||
                    aFace.ParameterizationV.IsPeriodic)
                {

                    TransformedFace transFace = aFace as TransformedFace;
                    IFace curFace = transFace == null ? aFace : transFace.Master;
                    {
                        isClosed = true;
                        // Closed edges, seams and interior edges never trigger the chain checks; a
                        // face whose edges are all of these kinds is closed.
                        foreach (IEdge edge in curFace.Edges)
                        {
                            if (!edge.EndVertexPoint.Equals(edge.StartVertexPoint) &&
                                !EdgeHelper.EdgeIsSeam(edge) &&
                                !EdgeHelper.EdgeIsInterior(edge))
                            {
                                // The first qualifying edge triggers chaining of all the face's
                                // edges. isClosed is cleared if chaining fails, if a multi-edge
                                // chain contains a seam or interior edge, or if
                                // TrySplitChainByTangency returns true for a chain.
                                bool fail = !EdgeHelper.TryAssortByChains(curFace.Edges, out IList<IList<IEdge>> chains, out IList<Pair<Point3D, Point3D>> ctEndPts);
                                for (int i = 0; !fail && i < chains.Count; i++)
                                {
                                    // Single-edge chains are accepted as they are.
                                    if (chains[i].Count != 1) // if the chain has more than 1 edge, we need to see how it is split
                                    {
                                        IList<ITrimmedCurve> edgesWithNoSE = new List<ITrimmedCurve>();
                                        for (int j = 0; j < chains[i].Count; j++)
                                        {
                                            if (!(EdgeHelper.EdgeIsInterior(chains[i][j])
                                                || EdgeHelper.EdgeIsSeam(chains[i][j])))
                                            {
                                                edgesWithNoSE.Add(chains[i][j]);
                                            }
                                        }
                                        if (edgesWithNoSE.Count == chains[i].Count)
                                        {
                                            // The first edge of the chain goes through
                                            // PrecisionWithVertices before the split; the split
                                            // then receives the chain's edges via GetEdgesWithPrec
                                            // together with the chain's end points.
                                            EdgeHelper.PrecisionWithVertices(chains[i][0]);
                                            fail = EdgeHelper.TrySplitChainByTangency(EdgeHelper.GetEdgesWithPrec(edgesWithNoSE), ctEndPts[i], out IList<IList<ITrimmedCurve>> splittedChains, out IList<Pair<Point3D, Point3D>> splittedCtEndPts);
                                        }
                                        else
                                        {
                                            fail = true;
                                        }
                                    }
                                }

                                if (fail)
                                {
                                    isClosed = false;
                                    break;
                                }
                            }
                        }
                    }
                }
                return isClosed;
            }
        }

        /// <summary>
        /// Builds the surface swept by ruledSurfaceDirectrix when translated by extend: the curve
        /// is extruded along the segment from its start point to start plus extend. Returns false
        /// if the extrusion fails or yields anything but exactly one face. The surface is read as a
        /// plane or cylinder when the face supports those types, otherwise as the generic surface,
        /// and is cloned before the temporary body is disposed at the end of the using block.
        /// </summary>
        public static bool TryCreateRuledSurface(ITrimmedCurve ruledSurfaceDirectrix, Vector extend, out ISurface surface)
        {
            while (true)
            {
                surface = null;

                // Offset the start point of the curve to build a line segment to be used as a path
                Point3D a = ruledSurfaceDirectrix.StartPoint;
                // Component-wise point plus vector; extend sets both the direction and the length
                // of the path.
                Point3D aPrime = new Point3D( a.X + extend.X, a.Y + extend.Y, a.Z + extend.Z);
                ITrimmedCurve ln = new LineSegment(a, aPrime);

                // Extrude the curve along the offset path
                ICollection<ITrimmedCurve> trajectory = CollectionHelper.Create(ln);
                ICollection<ITrimmedCurve> profile = CollectionHelper.Create(ruledSurfaceDirectrix);
                CopyTracker tracker = new CopyTracker(TrackerOptions.TrackEdges);
                bool createNaked = false;
                // createNaked is false here, while SweptCurveSurface passes true; the fifth
                // argument is true in both calls.
                using (ISolidBody body = DefaultModeler.Modeler.CreateModel().ExtrudeSketch( trajectory, profile, tracker, createNaked, true, null ))
                {
                    if ( body == null || body.IsDeleted )
                    {
                        return false;
                    }
                    IFace face;
                    if (!body.Faces.TryGetSingleMember(out face))
                    {
                        return false;
                    }
                    // Clone surface being careful on the exact type being returned.
                    if (face.GetSurface<IPlane>() != null)
                    {
                        surface = face.GetSurface<IPlane>();
                    }
                    else if (face.GetSurface<ICylinder>() != null)
                    {
                        surface = face.GetSurface<ICylinder>();
                    }
                    else
                    {
                        surface = face.Surface;
                    }
                    // Cloning happens inside the using block, while the face and body still exist.
                    surface = surface.Clone();
                }
                return true;
            }
        }

        /// <summary>
        /// This method will return the surface for the open shell of the swept curve.
        /// Input is a curve and trajectory that will be used for performing the sweep
        /// </summary>
        public static ISurface SweptCurveSurface(ITrimmedCurve trimCurve, ITrimmedCurve trajectory)
        {
            while (true)
            {
                ISolidBody solid = null;
                try
                {
                    ICollection<ITrimmedCurve> profile = CollectionHelper.Create(trimCurve);

                    ISurface sweepSurface = null;
                    // Only a planar profile is extruded; a non-planar curve returns null without
                    // creating a body.
                    if (TrimmedCurve.IsPlanarSet(profile, out IPlane plane))
                    {
                        CopyTracker tracker = new CopyTracker(TrackerOptions.TrackEdges);
                        bool createNaked = true;
                        solid = DefaultModeler.Modeler.CreateModel().ExtrudeSketch(CollectionHelper.Create(trajectory), profile, tracker, createNaked, true, null );
                        if (solid != null && !solid.IsDeleted)
                        {
                            // The first face of the result supplies the surface; it is cloned
                            // below, and the solid is disposed in the finally block on every path,
                            // including exceptions.
                            sweepSurface = solid.Faces.GetFirstMember().Surface;
                        }
                    }

                    if (sweepSurface != null)
                    {
                        sweepSurface = sweepSurface.Clone();
                    }
                    return sweepSurface;
                }
                finally
                {
                    if (solid != null)
                    {
                        solid.Dispose();
                    }
                }
            }
        }

        /// <summary>
        /// Interpolates a grid of points with BSplineMath and wraps the result as a modeler
        /// B-spline surface; returns null when interpolation fails. The ranges are applied only
        /// when both are given; a single range is ignored.
        /// </summary>
        public static ISurface CreateSplineSurface(Point3D[,] points, bool periodicU, bool periodicV, Interval? rangeU, Interval? rangeV)
        {
            while (true)
            {
                NurbsData dataU;
                NurbsData dataV;
                Point3D[,] cPts;
                if (!BSplineMath.InterpolateSplineSurface(points, new Pair<bool,bool>(periodicU, periodicV), out dataU, out dataV, out cPts))
                {
                    return null;
                }
                var newPts = new List<double>();
                // Control points are flattened row by row, each as X, Y, Z. Example: a 2 by 3
                // control grid yields 18 values, with row 0's three points first.
                for (int row = 0; row < cPts.GetLength(0); row++)
                {
                    for (int col = 0; col < cPts.GetLength(1); col++)
                    {
                        newPts.Add(cPts[row, col].X);
                        newPts.Add(cPts[row, col].Y);
                        newPts.Add(cPts[row, col].Z);
                    }
                }

                ISurface surface = null;
                if (rangeU.HasValue && rangeV.HasValue)
                {
                    // The point counts in each direction are the control grid dimensions, and both
                    // knot vectors pass through ExpandKnotVector; the two calls differ only in the
                    // trailing ranges.
                    surface = DefaultModeler.Modeler.CreateBSplineSurface(dataU.Order, dataV.Order, cPts.GetLength(0), cPts.GetLength(1),
                        dataU.IsClosed, dataV.IsClosed, dataU.IsPeriodic, dataV.IsPeriodic,
                        Knot.ExpandKnotVector(dataU.Knots), Knot.ExpandKnotVector(dataV.Knots), newPts, null, rangeU.Value, rangeV.Value);
                }
                else
                {
                    surface = DefaultModeler.Modeler.CreateBSplineSurface(dataU.Order, dataV.Order, cPts.GetLength(0), cPts.GetLength(1),
                        dataU.IsClosed, dataV.IsClosed, dataU.IsPeriodic, dataV.IsPeriodic,
                        Knot.ExpandKnotVector(dataU.Knots), Knot.ExpandKnotVector(dataV.Knots), newPts, null);
                }

                return surface;
            }
        }

        /// <summary>
        /// Convenience overload without parameter ranges.
        /// </summary>
        public static ISurface CreateSplineSurface(Point3D[,] points, bool periodicU, bool periodicV)
        {
            return CreateSplineSurface(points, periodicU, periodicV, null, null);
        }

        /// <summary>
        /// Determines the orientation of a body by finding the "direction" of the area fillup
        /// </summary>
        /// <param name="body"></param>
        /// <returns>true if body is reversed</returns>
        /// <remarks>
        /// This method uses the normal directions of the faces relative to the centroid of the body,
        /// weighted by face area, to determine the orientation, irrespective of surface type.
        /// </remarks>
        public static bool IsReversedBody(ISolidBody body)
        {
            while (true)
            {
                double vol;
                Point3D centroid;
                // A centroid is needed for the sign test; if mass properties fail on the body,
                // they are computed on a reversed copy, which is disposed afterwards. Both
                // attempts failing yields false.
                if (!MassProperties.TryGetVolumeOrAreaAndCenterOfMass(body, out vol, out centroid))
                {
                    using (ISolidBody copyBody = body.Copy())
                    {
                        copyBody.Reverse();
                        if (!MassProperties.TryGetVolumeOrAreaAndCenterOfMass(copyBody, out vol, out centroid ) )
                        {
                            return false;
                        }
                    }
                }

                // fill sums, over all faces, area-weighted dot products of centroid-to-surface
                // vectors with surface normals; for a convex body around its centroid with outward
                // normals it comes out positive.
                double fill = 0.0;
                foreach (IFace bodyFace in body.Faces)
                {
                    double localFill = 0.0;
                    bool isClosedFace = IsClosedFace(bodyFace);
                    // svals divides the sample sum later; it stays 1 unless a closed grid curve is
                    // sampled.
                    int svals = 1;      // number of samples taken on the face
                    if (isClosedFace)
                    {
                        IList<double> ts;
                        ITrimmedCurve trimmedCurve;
                        // krange 0 samples a V grid curve and krange 1 a U grid curve; both add to
                        // localFill, which is divided by 6 only once, so a face with both curves
                        // closed carries up to 12 samples over 6.
                        for (byte krange = 0; krange != 2; krange++)
                        {
                            UorV isocline = (krange == 0) ? UorV.V : UorV.U;

                            if (!bodyFace.GetUVgridCurve(isocline, out ts, out trimmedCurve).Equals(SurfaceHelper.uvGridRes.Error)
                                && trimmedCurve != null && TrimmedCurve.IsClosed( trimmedCurve, Accuracy.LengthAccuracy ))
                            {
                                if (!Accuracy.LengthIsZero(trimmedCurve.Interval.Span))
                                {
                                    // Six equally spaced proportions, 0 to 5/6, cover a closed
                                    // curve without repeating its start point.
                                    svals = 6;
                                    for (int j = 0; j < svals; j++)
                                    {
                                        double pci = trimmedCurve.Interval.Start + j * trimmedCurve.Interval.Span / svals; // uniformly distributed sampling
                                        // Subtracting the start and dividing by the span turns
                                        // the parameter into the uniform proportion j/6.
                                        pci = (pci - trimmedCurve.Interval.Start) / trimmedCurve.Interval.Span; // scaled for proportion evaluation
                                        Point3D p = trimmedCurve.EvalProportion(pci).Point;
                                        // The curve point is projected back onto the face so the
                                        // normal is evaluated at a point on the face.
                                        Point3D fp = bodyFace.ProjectPoint(p).Point;
                                        Vector sp = new Vector(centroid, fp); // sample point relative to the centroid

                                        Direction normal = FaceGeometry.Normal(bodyFace, fp);
                                        double sample = Vector.Dot(sp, normal);
                                        // Each sample is weighted by its own distance from the
                                        // centroid before it is added to the sum.
                                        localFill += sample * sp.Magnitude;
                                    }
                                }
                            }
                        }
                    }

                    // When no closed grid curve was sampled, or the samples cancel out, one sample
                    // at the face mid point with the face's own normal replaces them.
                    if (Accuracy.LengthIsZero(localFill))
                    {
                        Point3D fp = FaceGeometry.MidPoint(bodyFace);
                        Vector sp = new Vector(centroid, fp);
                        Direction normal = FaceGeometry.Normal(bodyFace);
                        localFill = Vector.Dot(sp, normal);
                    }
                    // Example: a face of area 12 whose six samples sum to 3 adds 3*12/6 = 6 to
                    // fill.
                    localFill *= bodyFace.Area / svals;
                    fill += localFill;
                }
                // Only a strictly negative total reports a reversed body; zero counts as not
                // reversed.
                if (fill < 0)
                {
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Calculates the perpendicular distance from an infinite plane to the corners of a box.  The maximum distance is returned.
        /// </summary>
        public static double GetHalfExtendDistanceForSheet(IPlane plane, Box box)
        {
            // An empty box gives the default without projecting any corners.
            if (box.IsEmpty)
            {
                return globalDefaultHalfExtent;
            }

            double res = globalDefaultHalfExtent;
            foreach (Point3D point in box.WalkCorners)
            {
                ParamUV uv = plane.ProjectPoint(point).Param;
                // Each corner is projected into the plane's (u,v) coordinates and the larger
                // absolute coordinate is padded. Example: a corner projecting to (200, -80) gives
                // 1.5*200 = 300, which exceeds the default 225.
                res = Math.Max(res, paddingFactor * Math.Max(Math.Abs(uv.U), Math.Abs(uv.V)));
            }
            return res;
        }

        /// <summary>
        /// Calculated the half extend distance of a cylinder given a bounding box of the target body
        /// </summary>
        public static double GetHalfExtendDistanceForSheet(ICylinder cylinder, Box box)
        {
            if (box.IsEmpty)
            {
                return globalDefaultHalfExtent;
            }

            ILine axis = cylinder.Axis;
            double res = globalDefaultHalfExtent;
            foreach (Point3D point in box.WalkCorners)
            {
                // Distance between the cylinder origin and the corner's projection onto the axis;
                // corners on either side of the origin count.
                double distance = (cylinder.Axis.ProjectPoint(point).Point - cylinder.Origin).Magnitude;
                res = Math.Max(res, paddingFactor * distance);
            }
            return res;
        }

        /// <summary>
        /// Calculated the half extend distance of a cone given a bounding box of the target body
        /// </summary>
        public static double GetHalfExtendDistanceForSheet(ICone cone, Box box)
        {
            if (box.IsEmpty)
            {
                return globalDefaultHalfExtent;
            }

            double res = globalDefaultHalfExtent;
            ILine axis = cone.Axis;
            foreach (Point3D point in box.WalkCorners)
            {
                // Signed distance along the axis direction from the cone origin; only corners on
                // the positive side can raise the result, so corners behind the origin leave the
                // default.
                double dot = Vector.Dot(axis.ProjectPoint(point).Point - cone.Origin, axis.Direction);
                if (dot > 0)
                {
                    res = Math.Max(res, paddingFactor * dot);
                }
            }
            return res;
        }

        /// <summary>
        /// Calculated the half extend distance of a surface type given a bounding box of the target body
        /// </summary>
        public static double GetHalfExtendDistanceForSheet(ISurface surface, Box box)
        {
            // Dispatches on the runtime surface type, testing plane, then cylinder, then cone.
            if (surface == null) return globalDefaultHalfExtent;

            if (surface is IPlane plane)
                return GetHalfExtendDistanceForSheet(plane, box);
            if (surface is ICylinder cylinder)
                return GetHalfExtendDistanceForSheet(cylinder, box);
            if (surface is ICone cone)
                return GetHalfExtendDistanceForSheet(cone, box);

            return globalDefaultHalfExtent;
        }

        /// <summary>
        /// Returns a plane parallel to supportPlane, placed one radius from the cylinder's axis
        /// origin along the plane's normal, the normal first flipped toward the outside as judged
        /// by IsOutsideDir. Returns null unless both the face geometry and faceGeom.Surface are
        /// cylinders.
        /// </summary>
        public static IPlane ShiftedSupportPlane(IFaceGeometry faceGeom, IPlane supportPlane)
        {
            while (true)
            {
                // only cylinders are handled
                ICylinder faceCylinder = faceGeom.Face.GetGeometry<ICylinder>();
                ICylinder srfCylinder = faceGeom.Surface as ICylinder;
                if (faceCylinder == null || srfCylinder == null)
                {
                    return null;
                }

                Point3D pt = srfCylinder.Axis.Origin;
                double radius = srfCylinder.Radius;
                Direction dir = supportPlane.Direction;
                bool isOutside = IsOutsideDir(dir, faceGeom);
                if (!isOutside)
                {
                    dir = -dir;
                }
                // Keeping DirX and negating DirY reverses the new plane's normal, matching the
                // flipped dir used for its origin.
                return new Plane(new Point3D(pt.X + dir.X * radius, pt.Y + dir.Y * radius, pt.Z + dir.Z * radius),
                    supportPlane.DirX, isOutside ? supportPlane.DirY : -supportPlane.DirY);
            }
        }

        // returns true when the area-weighted normals of the other faces of the body point against the direction.
        public static bool IsOutsideDir(Direction dir, IFaceGeometry faceGeom)
        {
            bool isOutside = false;
            IFace face = faceGeom.Face;
            IBodyWithFaces body = face.Body;
            double brFillUp = 0;
            {
                foreach (IFace bodyFace in body.Faces)
                {
                    if (!bodyFace.Equals(face))
                    {
                        Direction normal = FaceGeometry.Normal(bodyFace);
                        double fillUp = Vector.Dot(dir, normal);
                        brFillUp += fillUp * bodyFace.Area;
                    }
                }
            }
            if (brFillUp < 0)
            {
                isOutside = true;
            }
            return isOutside;
        }

        // test the point using the 2 given surfaces and return true if the point evalution are the same
        private static bool TestPoint(ISurface suface1, ISurface surface2, ParamUV uv)
        {
            // Both surfaces are evaluated at the same (u,v), so only surfaces that share a
            // parameterization can pass; the points are compared with Point3D's == operator.
            Point3D p1 = suface1.Evaluate(uv).Point;
            Point3D p2 = surface2.Evaluate(uv).Point;
            return p1 == p2;
        }

        /// <summary>
        /// Determines if two faces are occupying the same space.
        /// </summary>
        /// <param name="face1">first face</param>
        /// <param name="face2">second face</param>
        /// <returns>true if the surfaces of the faces coincide</returns>
        public static bool CoincidentSurfaces(IFace face1, IFace face2)
        {
            return CoincidentSurfaces(face1.Surface, face2.Surface);
        }

        /// <summary>
        /// Determines if two surfaces occupy the same space. Analytic surfaces are compared by their geometry;
        /// when a B-spline surface is involved, four fixed points of the parameter range are evaluated on both
        /// surfaces and compared.
        /// <param name="surface1">first surface</param>
        /// <param name="surface2">second surface</param>
        /// </summary>
        public static bool CoincidentSurfaces(ISurface surface1, ISurface surface2)
        {
            while (true)
            {
                // If neither surface is a B-spline, the modeler's geometry comparison decides;
                // Same, SameReversed and Translation are accepted and any other outcome gives
                // false.
                if (surface1.SurfaceType != SurfaceType.BSpline &&
                    surface2.SurfaceType != SurfaceType.BSpline)
                {
                        GeometryComparison comparison = surface1.CompareGeometry(surface2);

                        return comparison == GeometryComparison.Same ||
                            comparison == GeometryComparison.SameReversed || 
                            comparison == GeometryComparison.Translation;
                }

                // The test grid comes from surface1's parameter ranges only; surface2 is evaluated
                // at the same parameters.
                BoxUV bounds = new BoxUV( surface1.ParameterizationU.Range, surface1.ParameterizationV.Range);

                
                // test point u = 0.3738 v = 0.4591
                if (!TestPoint(surface1, surface2, bounds[0.3738, 0.4591]))
                {
                    return false;
                }

                // test point u = 0.3697 v = 0.7183
                if (!TestPoint(surface1, surface2, bounds[0.3697, 0.7183]))
                {
                    return false;
                }
                

                // test point u = 0.7529 v = 0.3238
                if (!TestPoint(surface1, surface2, bounds[0.7529, 0.3238]))
                {
                    return false;
                }

                // test point u = 0.6836 v = 0.7164
                if (!TestPoint(surface1, surface2, bounds[0.6836, 0.7164]))
                {
                    return false;
                }

                return true;

            }
        }

        /// <summary>
        /// Find the "UV" bounding box of a list of points, relative to a plane. 
        /// </summary>
        private static BoxUV FindUVBox(int numPoints, double[,] pointsMatrix, IPlane targetPlane)
        {
            while (true)
            {
                // The sentinels are replaced by the first point; with numPoints 0 the box is built
                // with each start above its end.
                double minU = 1E+30;
                double maxU = -1E+30;
                double minV = 1E+30;
                double maxV = -1E+30;
                double uu;
                double vv;
                Point3D pln_orig = targetPlane.Origin;
                Direction pln_dirX = targetPlane.DirX;
                Direction pln_dirY = targetPlane.DirY;
                for (int pts = 0; pts < numPoints; pts++)
                {
                    uu = 0.0;
                    vv = 0.0;
                    // u and v are dot products of the offset from the plane origin with the
                    // plane's X and Y directions. Example: origin (0,0,0) with axes along X and Y
                    // maps the point (3,4,5) to u 3 and v 4.
                    for (int crd = 0; crd < 3; crd++)
                    {
                        double dd = pointsMatrix[pts, crd] - pln_orig[crd];
                        uu += dd * pln_dirX[crd];
                        vv += dd * pln_dirY[crd];
                    }
                    minU = Math.Min(uu, minU);
                    minV = Math.Min(vv, minV);
                    maxU = Math.Max(uu, maxU);
                    maxV = Math.Max(vv, maxV);
                }
                return new BoxUV(new Interval(minU, maxU), new Interval(minV, maxV));
            }
        }

        /// <summary>
        /// Find the least square plane that matches the given face list.
        /// </summary>
        /// <param name="faceList">The faces to compare</param>
        /// <param name="bestPlane">Output - The least square plane</param>
        /// <param name="planeBox">Output - The uv bounds of the plane</param>
        /// <param name="planeDeviation">Output- The deviation between the input surface's and the planes uv space</param>
        /// <returns>true on success, false otherwise</returns>
        public static bool LeastSquarePlane(IList<IFace> faceList, out IPlane bestPlane, out BoxUV planeBox, out double planeDeviation)
        {
            while (true)
            {
                bestPlane = null;
                planeDeviation = 0.0;
                planeBox = default(BoxUV);

                int numFaces = faceList.Count;

                // Each face contributes a 3 by 3 grid over its own BoxUV, at fractions 0, 0.5 and
                // 1 of each interval, so two faces give 18 rows for the fit.
                int res = 3;        // number of surface evaluations per coordinate
                int numPointsPerFace = res * res;
                int totalNumPoints = numFaces * numPointsPerFace;
                int numCoords = 3;
                double[,] pointsMatrix = new double[totalNumPoints, numCoords];
                int kount = 0;
                foreach (IFace bodyFace in faceList)
                {
                    ISurface surface = bodyFace.Surface;
                    var boxUV = bodyFace.BoxUV;
                    Interval uInterval = boxUV.IntervalU;
                    Interval vInterval = boxUV.IntervalV;
                    double uStart = uInterval.Start, uEnd = uInterval.End,
                           vStart = vInterval.Start, vEnd = vInterval.End;
                    for (int j = 0; j < res; j++)
                    {
                        double jFr = (double)j / (res - 1);
                        // Linear blend between the start and end of the interval; with res 3, jFr
                        // takes the values 0, 0.5 and 1.
                        double u = (1 - jFr) * uStart + jFr * uEnd;
                        for (int k = 0; k < res; k++)
                        {
                            double kFr = (double)k / (res - 1);
                            double v = (1 - kFr) * vStart + kFr * vEnd;
                            ParamUV uv = new ParamUV(u, v);
                            Point3D point = surface.Evaluate(uv).Point;
                            pointsMatrix[kount, 0] = point.X;
                            pointsMatrix[kount, 1] = point.Y;
                            pointsMatrix[kount, 2] = point.Z;
                            kount++;
                        }
                    }
                }
                // The fit may fail or return no plane; both give false, with planeBox left at its
                // default.
                if (!LeastSquares.LeastSquaresPlane(totalNumPoints, pointsMatrix, out bestPlane, out planeDeviation))
                {
                    return false;
                }
                if (bestPlane == null)
                {
                    return false;
                }
                // The UV box reports where the sampled points lie in the fitted plane's own
                // coordinates.
                planeBox = FindUVBox(totalNumPoints, pointsMatrix, bestPlane);
                return true;
            }
        }

        /// <summary>
        /// Passes a list of cylinder faces and finds the least squares cylinder.
        /// Method returns true when the output cylinder succeeds.
        /// </summary>
        public static bool BestAverageCylinder(IList<IFace> faceList, out ICylinder bestCylinder,
            out BoxUV cylinderBox, out double cylinderDeviation)
        {
            while (true)
            {
                bestCylinder = null;
                cylinderDeviation = 0.0;
                cylinderBox = default(BoxUV);

                int numFaces = faceList.Count;

                // The first pass uses two points per face: the face's own axis evaluated at the
                // start and end of the face's V interval.
                int numPointsPerFace = 2;       // axial endpoints on each face
                int totalNumPoints = numFaces * numPointsPerFace;
                int numCoords = 3;

                // First find the general location of the cylinder axis by finding the least squares line through its axes
                double[,] pointsMatrix = new double[totalNumPoints, numCoords];
                int kount = 0;
                foreach (IFace bodyFace in faceList)
                {
                    ISurface surface = bodyFace.Surface;
                    ICylinder cylinder = surface as ICylinder;
                    ICone cone = surface as ICone;
                    // Any face that is neither cylinder nor cone fails the whole fit.
                    if (cylinder == null && cone == null)
                    {
                        return false;
                    }

                    var boxUV = bodyFace.BoxUV;
                    Interval uInterval = boxUV.IntervalU;
                    Interval vInterval = boxUV.IntervalV;
                    double uStart = uInterval.Start, uEnd = uInterval.End,
                           vStart = vInterval.Start, vEnd = vInterval.End;
                    ILine axis = null;
                    if (cone != null)
                    {
                        axis = cone.Axis;
                    }
                    // The cylinder check follows the cone check, so if a surface answers to both
                    // casts the cylinder axis is used.
                    if (cylinder != null)
                    {
                        axis = cylinder.Axis;
                    }

                    Point3D point;
                    point = axis.Evaluate(vStart).Point;
                    pointsMatrix[kount, 0] = point.X;
                    pointsMatrix[kount, 1] = point.Y;
                    pointsMatrix[kount, 2] = point.Z;
                    kount++;
                    point = axis.Evaluate(vEnd).Point;
                    pointsMatrix[kount, 0] = point.X;
                    pointsMatrix[kount, 1] = point.Y;
                    pointsMatrix[kount, 2] = point.Z;
                    kount++;
                }
                double[] origin = new double[numCoords];
                double[] directionVec = new double[numCoords];
                ILine bestLine = null;
                // The fitted axis is the least-squares line through the axis end points of all
                // faces.
                if (LeastSquares.LeastSquaresLine(totalNumPoints, numCoords, pointsMatrix, out origin, out directionVec))
                {
                    Point3D pt = new Point3D(origin[0], origin[1], origin[2]);
                    Direction dir = new Direction(directionVec[0], directionVec[1], directionVec[2]);
                    bestLine = new Line(pt, dir);
                }
                else
                {
                    return false;
                }
                if (bestLine == null)
                {
                    return false;
                }

                // Next, find the radial limits of the cylindrical faces upon a second pass
                double rMin = 1E+12, rMax = 0.0, rAvg = 0.0;
                int res = 3;        // number of surface evaluations per direction
                foreach (IFace bodyFace in faceList)
                {
                    ISurface surface = bodyFace.Surface;
                    ICylinder cylinder = surface as ICylinder;
                    ICone cone = surface as ICone;
                    if (cylinder == null && cone == null)
                    {
                        return false;
                    }

                    var boxUV = bodyFace.BoxUV;
                    Interval uInterval = boxUV.IntervalU;
                    Interval vInterval = boxUV.IntervalV;
                    double uStart = uInterval.Start, uEnd = uInterval.End,
                           vStart = vInterval.Start, vEnd = vInterval.End;
                    ILine axis = null;
                    if (cone != null)
                    {
                        axis = cone.Axis;
                    }
                    if (cylinder != null)
                    {
                        axis = cylinder.Axis;
                    }
                    for (int j = 0; j < res; j++)
                    {
                        double jFr = (double)j / (res - 1);
                        double u = (1 - jFr) * uStart + jFr * uEnd;
                        for (int k = 0; k < res; k++)
                        {
                            double kFr = (double)k / (res - 1);
                            double v = (1 - kFr) * vStart + kFr * vEnd;
                            ParamUV uv = new ParamUV(u, v);
                            Point3D point = surface.Evaluate(uv).Point;
                            // Radii are measured to each face's own axis, not to the fitted line,
                            // and are averaged over numFaces*9 samples.
                            double dist = (axis.ProjectPoint(point).Point - point).Magnitude;
                            if (dist < rMin)
                            {
                                rMin = dist;
                            }
                            if (dist > rMax)
                            {
                                rMax = dist;
                            }
                            rAvg += dist;
                        }
                    }
                }
                rAvg /= (numFaces * res * res);     // the average radius of all the evaluated faces
                // Example: sample distances ranging from 4.9 to 5.1 with mean 5.0 give rAvg 5.0
                // and a deviation of 0.2.
                if (rAvg < rMin || rAvg > rMax)
                {
                    return false;
                }

                // Store the cylinder deviation and construct the best cylinder
                cylinderDeviation = rMax - rMin;
                // The result takes the fitted axis's origin and direction with the average radius.
                Cylinder res_cyl = new Cylinder(bestLine.Origin, bestLine.Direction, rAvg);
                ICylinder retCyl = res_cyl;
                bestCylinder = res_cyl;

                if (retCyl == null)
                {
                    return false;
                }

                return true;
            }
        }

        /// <summary>
        /// Fits one cone to cone faces whose axes are parallel within UIAccuracy.AngularThreshold
        /// of the first face's axis; any non-cone face or non-parallel axis gives false. The axis
        /// is the average of the unit axis directions flipped into the first face's orientation,
        /// placed through the average of the face origins projected onto a plane normal to it.
        /// Radius and half angle are averaged.
        /// </summary>
        public static bool BestAverageCone(IList<IFace> faceList, out ICone bestCone)
        {
            while (true)
            {
                bestCone = null;
                var numFaces = faceList.Count;
                IList<Direction> faceAxes = new List<Direction>();
                IList<Point3D> faceOrigins = new List<Point3D>();
                foreach (var bodyFace in faceList)
                {
                    if (!(bodyFace.Surface is ICone cone))
                    {
                        return false;
                    }
                    ILine axis = null;
                    if (cone != null)
                    {
                        axis = cone.Axis;
                    }
                    faceAxes.Add(axis.Direction);
                    faceOrigins.Add(axis.Origin);
                }
                double ang = UIAccuracy.AngularThreshold;
                Vector rDir = Vector.Zero;
                Direction refDir = faceAxes.GetFirstMember();
                Point3D refPt = faceOrigins.GetFirstMember();
                foreach (var axisDir in faceAxes)
                {
                    if (!refDir.IsParallelTo(axisDir, ang))
                    {
                        return false;
                    }
                    // Anti-parallel axes are subtracted so opposite orientations add up instead of
                    // cancelling.
                    if (Vector.Dot(refDir, axisDir) > 0)
                    {
                        rDir += axisDir.UnitVector;
                    }
                    else
                    {
                        rDir -= axisDir.UnitVector;
                    }
                }
                rDir /= numFaces;
                var avgAxis = rDir.Direction;

                // average the axis origins projected onto a plane normal to the average axis
                double xSum = 0.0;
                double ySum = 0.0;
                double zSum = 0.0;
                // The plane passes through the first origin with the average axis as normal;
                // projecting each origin removes its offset along the axis before averaging.
                Plane plane = new Plane(refPt, avgAxis);
                foreach (Point3D bodyOrg in faceOrigins)
                {
                    xSum += plane.ProjectPoint(bodyOrg).Point.X;
                    ySum += plane.ProjectPoint(bodyOrg).Point.Y;
                    zSum += plane.ProjectPoint(bodyOrg).Point.Z;
                }
                ILine rAxis = new Line(new Point3D(xSum / numFaces, ySum / numFaces, zSum / numFaces), avgAxis);
                if (rAxis == null)
                {
                    return false;
                }

                double res_radius = 0.0, res_halfang = 0.0;
                foreach (var bodyFace in faceList)
                {
                    if (!(bodyFace.Surface is ICone cone))
                    {
                        return false;
                    }
                    {
                        double r = cone.Radius;
                        ILine axis = cone.Axis;
                        if (axis.Origin == rAxis.Origin)
                        {
                            res_radius += r;
                        }
                        else
                        {
                            // Adds to each cone's radius its origin's parameter on the common axis
                            // times tan(half angle). Example: radius 2, origin at parameter 1 and
                            // tan(half angle) 0.5 contribute 2.5.
                            res_radius += (r + rAxis.ProjectPoint(axis.Origin).Param * Math.Tan(cone.HalfAngle));
                        }
                        //Account for reversed normal faces
                        if (Vector.Dot(rAxis.Direction, axis.Direction) < 0.0)
                        {
                            // A cone whose axis opposes the common axis contributes its half angle
                            // with negative sign. Example: half angles 0.2 and 0.4 on aligned axes
                            // average to 0.3.
                            res_halfang -= cone.HalfAngle;
                        }
                        else
                        {
                            res_halfang += cone.HalfAngle;
                        }
                    }
                }
                res_radius /= numFaces;
                res_halfang /= numFaces;
                Cone res_cone = new Cone(rAxis.Origin, rAxis.Direction, res_radius, res_halfang);
                ICone retCone = res_cone;
                bestCone = res_cone;

                if (retCone == null)
                {
                    return false;
                }
                return true;
            }
        }

        /// <summary>
        /// This is a heuristic to make sure we are not projecting partial curves at corners because we cannot match full distances
        /// </summary>        
        public static ICollection<ITrimmedCurve> FilterCurvesAfterGeodesicOffseting(ICollection<ITrimmedCurve> offsetCurves, ICollection<IEdge> sourceEdges, IFace face, double distance)
        {
            while (true)
            {
                // Works in two passes: first drop offset curves whose ends sit too close to the
                // source edges, then trim or extend pairs of curves whose chain end points nearly
                // meet. The result holds the simplified survivors, some replaced by trimmed or
                // extended versions.
                IList<ITrimmedCurve> occlussionedCurveList = new List<ITrimmedCurve>();
                foreach (ITrimmedCurve newCurve in offsetCurves)
                {
                    double? veryCloseDistance = null;
                    IPlane neighborPlane = null;
                    Pair<Point3D, Point3D> cPoints = default(Pair<Point3D, Point3D>);
                    // Only the two end points of each offset curve are tested against every source
                    // edge.
                    foreach (Point3D point in Walk.Over(newCurve.StartPoint, newCurve.EndPoint))
                    {
                        foreach (IEdge edge in sourceEdges)
                        {
                            ICurveEvaluation eval = edge.ProjectPoint(point);
                            double distanceFromEval = Point3D.GetDistanceOfTwoPoints(eval.Point, point);
                            // The stored nearest projection is replaced when CompareLength reports
                            // the stored distance as the larger one.
                            if (veryCloseDistance == null || Accuracy.CompareLength(veryCloseDistance.Value, distanceFromEval) == 1)
                            {
                                // Projections where the offset direction is within 60 degrees of
                                // the edge tangent (absolute cosine above 0.5) are ignored, so the
                                // plane built from the tangent is never close to containing the
                                // offset direction.
                                if (Math.Abs(Vector.Dot((point - eval.Point).Direction, eval.Tangent)) <= 0.5)  // avoid parallel clash later
                                {
                                    neighborPlane = new Plane(eval.Point, eval.Tangent);
                                    cPoints = new Pair<Point3D, Point3D>(eval.Point, point);
                                    veryCloseDistance = distanceFromEval;
                                }
                            }
                        }
                    }
                    bool keep = true;
                    if (veryCloseDistance != null)
                    {
                        // An end point lying on a source edge means the offset collapsed there,
                        // and the curve is dropped.
                        if (Accuracy.LengthIsZero(veryCloseDistance.Value))
                        {
                            keep = false;
                        }
                        else if (neighborPlane != null)
                        {
                            IList<ITrimmedCurve> curveList = new List<ITrimmedCurve>();
                            // A sheet built from the face's surface is cut by the plane normal to
                            // the edge tangent at the nearest point; the section curve through
                            // that point gives the distance measured on the surface.
                            using (ISolidBody planar = DefaultModeler.Modeler.CreateModel().CreateSheet(face.Surface))
                            {
                                if (planar.Faces.TryGetSingleMember(out IFace aFace))
                                {
                                    foreach (IIntersectionCurve curve in aFace.IntersectSurface(neighborPlane).IntersectionCurves)
                                    {
                                        if (curve.Curve.ContainsPoint(cPoints.First))
                                        {
                                            curveList.Add(curve.Curve);
                                        }
                                    }
                                    // Only a single section curve is measured. Example: with
                                    // distance 3 the threshold is 3/1.5 = 2, so an arc of 1.8
                                    // between edge point and offset point drops the curve.
                                    if (curveList.Count == 1)
                                    {
                                        double s1 = curveList[0].ProjectPoint(cPoints.First).Param;
                                        double s2 = curveList[0].ProjectPoint(cPoints.Second).Param;
                                        if (TrimmedCurve.Create(curveList[0].Curve, Interval.CreatePositive(s1, s2)).Length < distance / paddingFactor)
                                        {
                                            keep = false;
                                        }
                                    }
                                }
                            }
                        }
                    }

                    if (keep)
                    {
                        ITrimmedCurve simplifiedCurve;
                        CurveType curveType;
                        // The out value is stored whatever TrySimplifyGeometry returns.
                        CurveSimplifyHelper.TrySimplifyGeometry(newCurve, out simplifiedCurve, out curveType);
                        occlussionedCurveList.Add(simplifiedCurve);
                    }
                }

                IList<IList<ITrimmedCurve>> curveChains = null;
                IList<Pair<Point3D, Point3D>> chainEndPts = null;
                EdgeHelper.TryAssortByChains(occlussionedCurveList, out curveChains, out chainEndPts);
                // map of original curve to new curve
                IDictionary<ITrimmedCurve, ITrimmedCurve> mapCurves = new Dictionary<ITrimmedCurve, ITrimmedCurve>();
                foreach (ITrimmedCurve curve in occlussionedCurveList)
                {
                    mapCurves.Add(curve, curve);
                }

                IList<Pair<ITrimmedCurve, Point3D>> endPointList = new List<Pair<ITrimmedCurve, Point3D>>();
                // Each chain contributes its first curve with the chain start and its last curve
                // with the chain end; a one-curve chain contributes the same curve twice.
                for (int i = 0; i < curveChains.Count; i++)
                {
                    ITrimmedCurve curve1 = curveChains[i].GetFirstMember();
                    endPointList.Add(new Pair<ITrimmedCurve, Point3D>(curve1, chainEndPts[i].First));
                    curve1 = curveChains[i].GetLastMember();
                    endPointList.Add(new Pair<ITrimmedCurve, Point3D>(curve1, chainEndPts[i].Second));
                }
                for (int i = 0; i < endPointList.Count; i++)
                {
                    // look for the closest end point of another curve and check if it's within 10% to filter partial spurs
                    double? closestDistance = null;
                    int closestIndex = -1;
                    // Only later entries are compared and entries of the same curve are skipped,
                    // so each pair of distinct curve ends is considered once, from its earlier
                    // entry.
                    for (int j = i + 1; j < endPointList.Count; j++)
                    {
                        if (endPointList[i].First != endPointList[j].First)
                        {
                            double endPointDistance = Point3D.GetDistanceOfTwoPoints(endPointList[i].Second, endPointList[j].Second);
                            if (null == closestDistance || Accuracy.CompareLength(closestDistance.Value, endPointDistance) == 1)
                            {
                                closestIndex = j;
                                closestDistance = endPointDistance;
                            }
                        }
                    }
                    if (closestIndex != -1)
                    {
                        ITrimmedCurve[] olapCurves = new ITrimmedCurve[] { endPointList[i].First, endPointList[closestIndex].First };
                        double smallestCurveLength = Math.Min(olapCurves[0].Length, olapCurves[1].Length);
                        // Example: curves of length 20 and 50 give a limit of 2, so end points 1.5
                        // apart qualify.
                        if (Accuracy.CompareLength(closestDistance.Value, smallestCurveLength / 10) != 1)    // within 10%
                        {
                            ITrimmedCurve[] cutTrimmedCurves = new ITrimmedCurve[2];
                            cutTrimmedCurves[0] = mapCurves[olapCurves[0]];
                            cutTrimmedCurves[1] = mapCurves[olapCurves[1]];
                            // The current, possibly already modified, curves from mapCurves are
                            // intersected as full curve geometries, not just their trimmed parts.
                            ICollection<ICurveCurveIntPoint> intPts = TrimHelper.IntersectCurves(cutTrimmedCurves[0].Curve, cutTrimmedCurves[1].Curve);
                            if (intPts.Count > 0)
                            {
                                closestDistance = null;
                                ICurveCurveIntPoint intPt = null;
                                foreach (ICurveCurveIntPoint p in intPts)
                                {
                                    double dist2Pt = Point3D.GetDistanceOfTwoPoints(p.Point, endPointList[i].Second);
                                    // An intersection counts only if it lies within 10% of each
                                    // curve's length from that curve's end point; among those, the
                                    // one with the smallest summed distance wins.
                                    if (Accuracy.CompareLength(dist2Pt, olapCurves[0].Length / 10) != 1)
                                    {
                                        double dist2Pt2 = Point3D.GetDistanceOfTwoPoints(p.Point, endPointList[closestIndex].Second);
                                        if (Accuracy.CompareLength(dist2Pt2, olapCurves[1].Length / 10) != 1)
                                        {
                                            if (null == closestDistance || Accuracy.CompareLength(closestDistance.Value, dist2Pt + dist2Pt2) == 1)
                                            {
                                                closestDistance = dist2Pt + dist2Pt2;
                                                intPt = p;
                                            }
                                        }
                                    }
                                }

                                if (intPt != null)
                                {
                                    for (int j = 0; j < 2; j++)
                                    {
                                        double param = j == 0 ? intPt.First.Param : intPt.Second.Param;
                                        Interval interval = cutTrimmedCurves[j].Interval;
                                        // If the intersection parameter is nearer the interval
                                        // start than the interval midpoint, it becomes the new
                                        // start; otherwise it becomes the new end.
                                        if (Interval.IsParamCloserToStart(cutTrimmedCurves[j].Parameterization, interval, param, interval[0.5]))
                                        {
                                            interval = new Interval(param, interval.End);
                                        }
                                        else
                                        {
                                            interval = new Interval(interval.Start, param);
                                        }
                                        mapCurves[olapCurves[j]] = new TrimmedCurve(cutTrimmedCurves[j].Curve, interval);
                                    }
                                }
                            }
                            else
                            {
                                // Without an intersection, the first curve is extended toward the
                                // other curve's end point, at its start if its start is the chain
                                // end point, else at its end; a failed extension leaves the curve
                                // unchanged.
                                bool extendStart = olapCurves[0].StartPoint == endPointList[i].Second;
                                ITrimmedCurve extendedCurve = TryExtendFaceCurveToPoint(cutTrimmedCurves[0], face, extendStart, endPointList[closestIndex].Second);
                                if (extendedCurve != null)
                                {
                                    mapCurves[olapCurves[0]] = extendedCurve;
                                }
                            }
                        }
                    }
                }
                // Values are returned, so curves dropped in the first pass are absent and trimmed
                // or extended curves stand in for their sources.
                return mapCurves.Values;
            }
        }

        /// <summary>
        /// Given a trimmed curve that lies on the given face we extend the curve with a spline in the parameter space of the face,
        /// starting at the curve's end point along the curve's tangent. The extension is calculated at the start or the end of the curve
        /// as given by the extendStart flag; its length is extendRatio times the smaller parameter span of the face.
        /// The original and the new curve are merged into the returned curve.
        /// </summary>
        private static ITrimmedCurve TryExtendFaceCurve(ITrimmedCurve trimmedCurve, IFace face, bool extendStart, double extendRatio)
        {
            while (true)
            {
                ParamUV endUV;
                Direction endTangent;
                if (extendStart)
                {
                    ICurveEvaluation start = trimmedCurve.EvalProportion(0);
                    endUV = face.ProjectPoint(start.Point).Param;
                    // At the start the tangent is negated so the extension runs outward, away from
                    // the rest of the curve.
                    endTangent = -start.Tangent;
                }
                else
                {
                    ICurveEvaluation end = trimmedCurve.EvalProportion(1);
                    endUV = face.ProjectPoint(end.Point).Param;
                    endTangent = end.Tangent;
                }

                // Express the tangent in the (u,v) parameter space of the face
                ISurfaceMathEvaluation eval = face.EvaluateMath(endUV);
                // E, F and G are the first fundamental form at the end point; a and b are the
                // tangent's components along the two partial derivatives.
                double E = Vector.Dot(eval.UDerivative, eval.UDerivative);
                double F = Vector.Dot(eval.UDerivative, eval.VDerivative);
                double G = Vector.Dot(eval.VDerivative, eval.VDerivative);
                double a = Vector.Dot(endTangent, eval.UDerivative);
                double b = Vector.Dot(endTangent, eval.VDerivative);
                double det = E * G - F * F;
                // Solves [E F; F G][du dv] = [a b] by Cramer's rule. Example: derivatives (2,0,0)
                // and (0,1,0) with tangent (1,0,0) give E 4, F 0, G 1, a 2, b 0, so du 0.5 and dv
                // 0.
                double du = (G * a - F * b) / det;
                double dv = (E * b - F * a) / det;

                double arcLength = Math.Min(face.BoxUV.IntervalU.Span, face.BoxUV.IntervalV.Span) * extendRatio;
                // The (du,dv) step is scaled but not normalised, so the extension's parameter
                // length is arcLength times the length of (du,dv).
                ParamUV extUV = new ParamUV(endUV.U + arcLength * du, endUV.V + arcLength * dv);
                ITrimmedCurve newCurve = DefaultModeler.Modeler.CreateSplineUV(ListHelper.Create(endUV, extUV), face.Surface);
                if (newCurve == null)
                    return null;

                IList<double> mapParams;
                ITrimmedCurve mergedCurve = DefaultModeler.Modeler.MergeTrimmedCurvesSmooth( ListHelper.Create(trimmedCurve, newCurve), Accuracy.LengthAccuracy, out mapParams );
                if (mergedCurve == null)
                    return null;

                bool direction = false;
                // If the original's far end no longer matches the merged curve's corresponding
                // end, the merge has reversed the pair, and the result is reversed to restore the
                // original direction.
                if (extendStart && trimmedCurve.EndPoint != mergedCurve.EndPoint)
                    direction = true;
                if (!extendStart && trimmedCurve.StartPoint != mergedCurve.StartPoint)
                    direction = true;
                return direction ? TrimmedCurve.ReverseTrimmedCurve(mergedCurve) : mergedCurve;
            }
        }

        /// <summary>
        /// Given a trimmed curve that lies on the given face we extend the curve with a spline which starts at the curve's endpoint with the slope of the curve and ends at the target point projected on the face
        /// The extension is calculated at the start or the end of the curve as given by the extendStart flag 
        /// This will return the full extended curve, result is calculated in a paramiterized state and then a merge is used to connect old and new curves.
        /// </summary>
        public static ITrimmedCurve TryExtendFaceCurveToPoint(ITrimmedCurve trimmedCurve, 
            IFace face, 
            bool extendStart, 
            Point3D targetPoint)
        {
            while (true)
            {
                // First step: Get the end point of the curve that we want to extend as well as its tangent vector
                ParamUV endUV;
                Direction endTangent;
                if (extendStart)
                {
                    ICurveEvaluation start = trimmedCurve.EvalProportion(0);
                    endUV = face.ProjectPoint(start.Point).Param;
                    // As in TryExtendFaceCurve, the tangent is negated at the start so it points
                    // out of the curve.
                    endTangent = -start.Tangent;
                }
                else
                {
                    ICurveEvaluation end = trimmedCurve.EvalProportion(1);
                    endUV = face.ProjectPoint(end.Point).Param;
                    endTangent = end.Tangent;
                }

                // Express the tangent in the (u,v) parameter space of the face by solving
                // [E F; F G] * [du dv] = [a b]
                ISurfaceMathEvaluation eval = face.EvaluateMath(endUV);

                double E = Vector.Dot(eval.UDerivative, eval.UDerivative);
                double F = Vector.Dot(eval.UDerivative, eval.VDerivative);
                double G = Vector.Dot(eval.VDerivative, eval.VDerivative);
                double a = Vector.Dot(endTangent, eval.UDerivative);
                double b = Vector.Dot(endTangent, eval.VDerivative);
                double du = (G * a - F * b) / (E * G - F * F);
                double dv = (E * b - F * a) / (E * G - F * F);

                // Parameter space is treated as the XY plane here; the Direction keeps only the
                // heading of (du,dv), and the spline below scales it by the UV distance.
                Direction dir = new Direction(du, dv, 0);

                // Second step: Get the point that we want to extend the original curve to.
                ParamUV targetUV = face.ProjectPoint(targetPoint).Param;

                // Third step: create a spline from endUV to targetUV, starting along the tangent direction
                // scaled by the distance between the two points

                // First compute the length of the spline
                var points = ListHelper.Create( new Point3D(endUV.U, endUV.V, 0), new Point3D(targetUV.U, targetUV.V, 0));
                // Example: endUV (0,0) and targetUV (3,4) give dist 5, so the spline starts with a
                // tangent of 5 times the unit heading.
                double dist = Point3D.GetDistanceOfTwoPoints(points[0], points[1]);

                // Now create the curve
                ISpline splineCrv = SplineCurve.InterpolateCubic(points, dist*dir, null, false);
                // A failed interpolation, a UV mapping that does not yield exactly one curve, or
                // failure of both merge attempts returns null.
                if (splineCrv == null)
                    return null;

                // Now let's take this spline and put it into the uv space of the face
                if (DefaultModeler.Modeler.CreateSplineUV(splineCrv.GetBSplineData(), face.Surface).TryGetSingleMember(out ITrimmedCurve outCrv))
                {
                    // And merge it into our final solution
                    IList<double> mapParams;
                    ITrimmedCurve mergedCurve = DefaultModeler.Modeler.MergeTrimmedCurvesSmooth(ListHelper.Create(trimmedCurve, outCrv), Accuracy.LengthAccuracy, out mapParams);
                    if (mergedCurve == null)
                    {
                        // as an alternative try to merge the curves in 3D
                        ISpline sp1 = trimmedCurve.GetGeometry<ISpline>() ?? ((ISketchModeler)DefaultModeler.Modeler).ConvertToSpline(trimmedCurve, false, Accuracy.LengthAccuracy);
                        ISpline sp2 = outCrv.GetGeometry<ISpline>() ?? ((ISketchModeler)DefaultModeler.Modeler).ConvertToSpline(outCrv, false, Accuracy.LengthAccuracy);
                        if (sp1 != null && sp2 != null)
                        {
                            ISpline mergedSplineCurve = ((ISketchModeler)DefaultModeler.Modeler).CombineSplines(sp1, sp2, true);
                            if (mergedSplineCurve != null)
                            {
                                mergedCurve = TrimmedCurve.Create(mergedSplineCurve);
                            }
                        }

                        if (mergedCurve == null)
                        {
                            return null;
                        }
                    }

                    // keep the direction of the original curve
                    bool direction = false;
                    // When extending the start the original end must remain the merged end, and
                    // when extending the end the original start must remain the merged start;
                    // otherwise the merged curve is reversed.
                    if (extendStart && trimmedCurve.EndPoint != mergedCurve.EndPoint)
                        direction = true;
                    if (!extendStart && trimmedCurve.StartPoint != mergedCurve.StartPoint)
                        direction = true;
                    return direction ? TrimmedCurve.ReverseTrimmedCurve(mergedCurve) : mergedCurve;

                }
                else
                {
                    return null;
                }
            }
        }
    }
}
