/*
 * Reshapes faces so that they take on the surfaces of nearby reference faces, and provides two
 * small geometric helpers used with pulls. ShapeByTool walks each extruded face and pairs each of
 * its edges with a reference face. It looks first on the affected body and then on other bodies of
 * the same part. It collects new surfaces for the extrusion's side faces and applies them in one
 * batch, with one retry on reported failure. When a design context is given, it then pushes the
 * new surfaces back onto ruled reference faces of the affected body. ShapeSideFaces does a similar
 * side-face swap between two closed manifold bodies, CreateTrimmedLine builds a segment between
 * two points, and IsPotentialVolume tests whether a set of design faces could bound a volume.
 */
using System;
using System.Collections.Generic;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.UserInterface;
using OblaLio.Collections;

namespace OblaLio.Commands
{
    public partial class PullHelper
    {
        /// <summary>
        /// exceptFace never receives new geometry in the first batch. shapeModelerSurface decides
        /// whether ruled reference faces may serve as target surfaces. context filters the searched
        /// bodies by visibility, and when it is null the second pass that rewrites the affected
        /// body is skipped.
        /// </summary>
        public static void ShapeByTool(UserInterface.IDesignContext context, ExtrudeInfo extrudeInfo, IFace exceptFace, bool shapeModelerSurface)
        {
            INominalBody affectedBody = extrudeInfo.AffectedBody;
            // With no live affected body there is nothing to match against, so the extrusion is
            // left untouched.
            if (NominalBody.IsNullOrDeleted(affectedBody))
            {
                return;
            }
            List<IFaceGeometry> faceGeometries = new List<IFaceGeometry>();
            // Own references, found on the affected body itself, take priority over everything
            // else. Their edges are skipped in the part-wide search and are looked up first when
            // reshaping.
            IDictionary<IEdge, IFace> ownReferenceFaces = new Dictionary<IEdge, IFace>();
            // Holds the part-wide reference for each edge. A later face replaces an earlier one
            // when its normal lines up at least as well with the pull direction.
            IDictionary<IEdge, IFace> referenceFaces = new Dictionary<IEdge, IFace>();
            // Maps each reference face to the faces reshaped onto it, each with a point. After a
            // successful first batch, this map drives reshaping of ruled reference faces.
            MultiValueDictionary<IFace, Pair<IFace, Geometry.Point3D>> reshapePairs = new MultiValueDictionary<IFace, Pair<IFace, Geometry.Point3D>>();
            ISolidBody solidBody = ((IBodyForm)affectedBody.Form).Body;
            IModelerStatus status;

            foreach (IFace extrudedFace in extrudeInfo.AllFaces)
            {
                if (((ITopology)(object)extrudedFace).IsDeleted)
                {
                    continue;
                }
                // Working copy of the face's edges. Matched edges are removed so that the scan of
                // body faces can stop early. Faces without edges are skipped entirely.
                ICollection<IEdge> unmatchedEdges = new List<IEdge>(extrudeInfo.FaceEdges(extrudedFace));
                if (unmatchedEdges.Count == 0)
                {
                    continue;
                }
                ISurface surface = ((IHasSurface)extrudedFace).Surface;
                SurfaceType surfaceType = ((IHasSurface)extrudedFace).SurfaceType;
                // First step: scan the affected solid body for faces of the same surface type that
                // lie on the extruded face's surface.
                foreach (IFace face in ((IBodyWithFacesInternal)(object)solidBody).Faces)
                {
                    if (((IHasSurface)face).SurfaceType == surfaceType && Geometry.GeometryComparisonHelper.CoincidentForms((IHasGeometry)(object)face, (IHasGeometry)(object)surface))
                    {
                        foreach (IEdge edge in face.Edges)
                        {
                            foreach (IEdge faceEdge in extrudeInfo.FaceEdges(extrudedFace))
                            {
                                // A body edge matches the first undeleted extruded-face edge whose
                                // midpoint it contains; the inner loop then breaks, so each body
                                // edge claims at most one face edge.
                                if (!((ITopology)(object)faceEdge).IsDeleted && ((ISpatial)edge).ContainsPoint(((ITrimmedCurve)faceEdge).MidPoint))
                                {
                                    // A distinct body edge is reported to the extrusion's tracker
                                    // as a copy pair with the extruded edge.
                                    if (edge != faceEdge)
                                    {
                                        ((ICopyEdgeTracker)(object)extrudeInfo.Tracker).OnCopyEdge(edge, faceEdge);
                                    }
                                    IFace firstMember = CollectionHelper.GetFirstMember<IFace>((IEnumerable<IFace>)edge.Faces);
                                    // If no adjacent face comes back, no own reference is
                                    // recorded, but the edge still counts as matched below.
                                    IFace adjacentFace = firstMember.GetAdjacentFace(edge);
                                    if (adjacentFace != null)
                                    {
                                        bool firstOnSurface = Geometry.GeometryComparisonHelper.CoincidentForms((IHasGeometry)(object)firstMember, (IHasGeometry)(object)surface);
                                        bool adjacentOnSurface = Geometry.GeometryComparisonHelper.CoincidentForms((IHasGeometry)(object)adjacentFace, (IHasGeometry)(object)surface);
                                        // Only when exactly one side of the body edge lies on the
                                        // extruded surface does the other side become the edge's
                                        // own reference, with its smooth edges stored. When both
                                        // sides or neither side lie on the surface, nothing is
                                        // recorded.
                                        if (firstOnSurface && !adjacentOnSurface)
                                        {
                                            ownReferenceFaces[faceEdge] = adjacentFace;
                                            extrudeInfo.StoreSmoothEdges(adjacentFace);
                                        }
                                        else if (!firstOnSurface && adjacentOnSurface)
                                        {
                                            ownReferenceFaces[faceEdge] = firstMember;
                                            extrudeInfo.StoreSmoothEdges(firstMember);
                                        }
                                    }
                                    // The edge is removed whether or not a reference was recorded,
                                    // so it is not searched again on later body faces.
                                    unmatchedEdges.Remove(faceEdge);
                                    break;
                                }
                            }
                        }
                        // Once every edge of the extruded face is matched, no further body faces
                        // need scanning.
                        if (unmatchedEdges.Count == 0)
                        {
                            break;
                        }
                    }
                }
                // These boxes prune the search. Another body must touch either the affected body
                // or the extrusion, a face must touch the extruded face, and an edge must touch
                // the candidate face.
                Geometry.Box bodyBox = ((IBounded)(object)solidBody).GetBoundingBox(Geometry.Matrix.Identity);
                Geometry.Box extrusionBox = ((IBounded)(object)extrudeInfo.Extrusion).GetBoundingBox(Geometry.Matrix.Identity);
                Geometry.Box faceBox = ((IBounded)(object)extrudedFace).GetBoundingBox(Geometry.Matrix.Identity);
                // Pull direction: the face normal, flipped when the height is negative. It ranks
                // competing references by how far their normals point along it.
                Geometry.Direction direction = FaceGeometry.Normal(extrudedFace);
                if (extrudeInfo.Height < 0.0)
                {
                    direction = -direction;
                }
                IPart parent = extrudeInfo.AffectedBody.Parent;
                IList<INominalBody> bodies = parent.Bodies;
                MultiValueDictionary<IEdge, IFace> candidateFaces = new MultiValueDictionary<IEdge, IFace>();
                foreach (INominalBody nominalBody in bodies)
                {
                    // With a context, bodies not visible in it are ignored. Without one, every
                    // body of the part is searched, the affected body included.
                    if (context != null && !IsVisibleInSpecificContext(context, nominalBody, parent))
                    {
                        continue;
                    }
                    ISolidBody otherSolidBody = ((IBodyForm)nominalBody.Form).Body;
                    Geometry.Box otherBodyBox = ((IBounded)otherSolidBody).GetBoundingBox(Geometry.Matrix.Identity);
                    // A body is skipped only when its box misses both the affected body's box and
                    // the extrusion's box.
                    if (Geometry.Box.Intersect(otherBodyBox, bodyBox).IsEmpty && Geometry.Box.Intersect(otherBodyBox, extrusionBox).IsEmpty)
                    {
                        continue;
                    }
                    foreach (IFace otherFace in ((IBodyWithFacesInternal)otherSolidBody).Faces)
                    {
                        // Faces on the extruded face's own surface never serve as references, and
                        // deleted faces or faces whose box misses the extruded face are skipped.
                        if (((ITopology)(object)otherFace).IsDeleted || Geometry.GeometryComparisonHelper.CoincidentForms((IHasGeometry)(object)otherFace, (IHasGeometry)(object)surface) || Geometry.Box.Intersect(((IBounded)(object)otherFace).GetBoundingBox(Geometry.Matrix.Identity), faceBox).IsEmpty)
                        {
                            continue;
                        }
                        foreach (IEdge faceEdge in extrudeInfo.FaceEdges(extrudedFace))
                        {
                            IFace existing;
                            if (((ITopology)(object)faceEdge).IsDeleted || ownReferenceFaces.TryGetValue(faceEdge, out existing))
                            {
                                continue;
                            }
                            // The existing reference is kept when its normal points further along
                            // the pull direction. For example, with direction (0,0,1), an existing
                            // normal (0,0,1) has dot 1 and beats a new normal (1,0,0) with dot 0.
                            // On a tie, the new face goes on to be tested.
                            if (referenceFaces.TryGetValue(faceEdge, out existing) && Geometry.Vector.Dot(direction, FaceGeometry.Normal(existing)) > Geometry.Vector.Dot(direction, FaceGeometry.Normal(otherFace)))
                            {
                                continue;
                            }
                            if (Geometry.Box.Intersect(((IBounded)(object)faceEdge).GetBoundingBox(Geometry.Matrix.Identity), ((IBounded)(object)otherFace).GetBoundingBox(Geometry.Matrix.Identity)).IsEmpty)
                            {
                                continue;
                            }
                            // A straight edge on a cylinder is accepted when its start, end and
                            // midpoint lie on the face. Other faces must contain the whole edge
                            // curve, rebuilt over the edge's interval. Faces that only pass the
                            // box tests become candidates.
                            if (((IHasSurface)otherFace).SurfaceType == SurfaceType.Cylinder && ((IHasGeometry)(object)faceEdge).IsGeometry<ILine>() && ((ISpatial)otherFace).ContainsPoint(((ITrimmedCurve)faceEdge).StartPoint) && ((ISpatial)otherFace).ContainsPoint(((ITrimmedCurve)faceEdge).EndPoint) && ((ISpatial)otherFace).ContainsPoint(((ITrimmedCurve)faceEdge).MidPoint))
                            {
                                referenceFaces[faceEdge] = otherFace;
                            }
                            else if (otherFace.ContainsCurve(new TrimmedCurve(((ITrimmedCurve)(object)faceEdge).Curve, ((ITrimmedCurve)(object)faceEdge).Interval), true))
                            {
                                referenceFaces[faceEdge] = otherFace;
                            }
                            else
                            {
                                candidateFaces.Add(faceEdge, otherFace);
                            }
                        }
                    }
                }
                // Fallback for edges that still have no reference. The first face that is a
                // candidate for the edge, appears among the faces common to the edge's vertices,
                // and passes IsValidReferenceFace becomes the reference, so the enumeration order
                // of common faces decides.
                foreach (IEdge faceEdge in extrudeInfo.FaceEdges(extrudedFace))
                {
                    IFace reference = null;
                    if (!ownReferenceFaces.TryGetValue(faceEdge, out reference) && !referenceFaces.TryGetValue(faceEdge, out reference) && candidateFaces.ContainsKey(faceEdge))
                    {
                        ICollection<IFace> values = candidateFaces.GetValues(faceEdge);
                        foreach (IFace commonFace in SearchCommonFacesOfEdgeVertices(extrudedFace, faceEdge))
                        {
                            if (values.Contains(commonFace) && IsValidReferenceFace(commonFace, faceEdge))
                            {
                                referenceFaces[faceEdge] = commonFace;
                                break;
                            }
                        }
                    }
                }
                // Third step: walk the extrusion's faces that lie on the extruded surface and
                // match their edges to extruded-face edges, so that the faces beside those edges
                // can be reshaped. The unmatched list is refilled for this scan.
                unmatchedEdges = new List<IEdge>(extrudeInfo.FaceEdges(extrudedFace));
                foreach (IFace face in ((IBodyWithFacesInternal)extrudeInfo.Extrusion).Faces)
                {
                    if (((IHasSurface)face).SurfaceType != surfaceType || !Geometry.GeometryComparisonHelper.CoincidentForms((IHasGeometry)(object)face, (IHasGeometry)(object)surface))
                    {
                        continue;
                    }
                    foreach (IEdge extrusionEdge in face.Edges)
                    {
                        foreach (IEdge faceEdge in extrudeInfo.FaceEdges(extrudedFace))
                        {
                            if (((ITopology)(object)faceEdge).IsDeleted)
                            {
                                continue;
                            }
                            Geometry.Point3D midPoint = extrusionEdge.MidPoint;
                            // The tolerance is the larger of the edge's vertex-aware precision and
                            // the global length accuracy. An extrusion edge matches when its
                            // midpoint lies that close to its projection onto the face edge.
                            double tolerance = Math.Max(EdgeHelper.PrecisionWithVertices(faceEdge), Geometry.Accuracy.LengthAccuracy);
                            if (!midPoint.IsInVicinity(((IHasCurve)faceEdge).ProjectPoint(midPoint).Point, tolerance))
                            {
                                continue;
                            }
                            IFace firstMember = CollectionHelper.GetFirstMember<IFace>((IEnumerable<IFace>)extrusionEdge.Faces);
                            IFace adjacentFace = firstMember.GetAdjacentFace(extrusionEdge);
                            IFace reference;
                            // The own reference is tried first, then the part-wide one. When
                            // neither exists, reference stays null and the edge is only marked as
                            // matched.
                            if (!ownReferenceFaces.TryGetValue(faceEdge, out reference))
                            {
                                referenceFaces.TryGetValue(faceEdge, out reference);
                            }
                            if (reference != null)
                            {
                                IFace faceToReshape;
                                // The face to reshape is the side opposite the one on the extruded
                                // surface, checking firstMember first. If neither side lies on it,
                                // the edge is skipped without being marked, so another extrusion
                                // edge can still claim it.
                                if (adjacentFace != null && Geometry.GeometryComparisonHelper.CoincidentForms((IHasGeometry)(object)firstMember, (IHasGeometry)(object)surface))
                                {
                                    faceToReshape = adjacentFace;
                                }
                                else
                                {
                                    if (adjacentFace == null || !Geometry.GeometryComparisonHelper.CoincidentForms((IHasGeometry)(object)adjacentFace, (IHasGeometry)(object)surface))
                                    {
                                        continue;
                                    }
                                    faceToReshape = firstMember;
                                }
                                // Ruled references are skipped unless shapeModelerSurface is set,
                                // and so are faces already lying on the reference. Either way, the
                                // edge stays unmatched.
                                if ((!shapeModelerSurface && ((IHasSurface)reference).SurfaceType == SurfaceType.RuledSurface) || Geometry.GeometryComparisonHelper.CoincidentForms((IHasGeometry)(object)faceToReshape, (IHasGeometry)(object)reference))
                                {
                                    continue;
                                }
                                ISurfaceEvaluation referenceEvaluation = ((IHasSurface)reference).ProjectPointToSurface(midPoint);
                                ISurfaceEvaluation faceEvaluation = ((IHasSurface)faceToReshape).ProjectPointToSurface(midPoint);
                                double normalDot = Geometry.Vector.Dot(referenceEvaluation.Normal, faceEvaluation.Normal);
                                // Normals taken at the projections of the extrusion edge midpoint
                                // must not be nearly perpendicular: an absolute dot below 0.17
                                // skips the pair. The sign of the dot decides orientation.
                                if (Math.Abs(normalDot) < 0.17)
                                {
                                    continue;
                                }
                                bool reversed = normalDot < 0.0;
                                if (faceToReshape != exceptFace)
                                {
                                    // The sense flag is the face's reversal XOR opposed normals.
                                    // For example, a non-reversed face with dot -0.9 gets true,
                                    // while a reversed face with the same dot gets false.
                                    faceGeometries.Add(new FaceGeometry(faceToReshape, ((IHasSurface)reference).Surface, faceToReshape.IsReversed != reversed));
                                    // The stored point is the midpoint of the first reference edge
                                    // that does not lie on the reshaped face. If every such
                                    // midpoint lies on it, the extrusion edge midpoint is kept
                                    // instead.
                                    foreach (IEdge referenceEdge in reference.Edges)
                                    {
                                        Geometry.Point3D edgeMidPoint = referenceEdge.MidPoint;
                                        if (!((ISpatial)faceToReshape).ContainsPoint(edgeMidPoint))
                                        {
                                            midPoint = edgeMidPoint;
                                            break;
                                        }
                                    }
                                    reshapePairs.Add(reference, new Pair<IFace, Geometry.Point3D>(faceToReshape, midPoint));
                                }
                            }
                            // Reached also when reference is null or the face is exceptFace. The
                            // break lets each extrusion edge match at most one face edge.
                            unmatchedEdges.Remove(faceEdge);
                            break;
                        }
                    }
                    if (unmatchedEdges.Count == 0)
                    {
                        break;
                    }
                }
            }
            // The status collects the faces the modeler rejects. The same object is reused by the
            // retry.
            status = new ModelerStatus(false);
            OblaLio.Collections.Set<IFace> droppedFaces = new OblaLio.Collections.Set<IFace>();
            bool replaced = ((IBodyWithFacesInternal)extrudeInfo.Extrusion).ReplaceFaceGeometry((System.Collections.Generic.ICollection<IFaceGeometry>)faceGeometries, EmptyCollection<IEdgeGeometry>.Default, (System.Collections.Generic.ICollection<IVertexGeometry>)null, (ReplaceGeometryHints)(object)null, (RepairOptions)null, (ITracker)null, status);
            // If the batch replacement fails, the faces reported in status are dropped and the
            // rest is retried once. Dropped faces go into droppedFaces so the second pass leaves them out.
            if (!replaced && status.Faces.Count > 0)
            {
                bool dropped = false;
                // Removals go through the modifier rather than directly on the list that is being
                // enumerated.
                using (CollectionModifier<IFaceGeometry> modifier = CollectionHelper.GetModifier<IFaceGeometry>((System.Collections.Generic.ICollection<IFaceGeometry>)faceGeometries))
                {
                    foreach (IFaceGeometry faceGeometry in faceGeometries)
                    {
                        if (status.Faces.Contains(faceGeometry.Face))
                        {
                            dropped = true;
                            modifier.Remove(faceGeometry);
                            droppedFaces.Add(faceGeometry.Face);
                        }
                    }
                }
                // The retry runs only if something was dropped and something remains; otherwise
                // replaced stays false.
                if (dropped && faceGeometries.Count > 0)
                {
                    replaced = ((IBodyWithFacesInternal)extrudeInfo.Extrusion).ReplaceFaceGeometry((System.Collections.Generic.ICollection<IFaceGeometry>)faceGeometries, EmptyCollection<IEdgeGeometry>.Default, (System.Collections.Generic.ICollection<IVertexGeometry>)null, (ReplaceGeometryHints)(object)null, (RepairOptions)null, (ITracker)null, status);
                }
            }
            // Runs only with a design context and after the extrusion was reshaped. The cleared
            // list is reused for reshaping the affected body's ruled reference faces.
            if (replaced && context != null)
            {
                faceGeometries.Clear();
                foreach (IFace key in reshapePairs.Keys)
                {
                    // Only undeleted, ruled, non-rotational reference faces that belong to the
                    // affected solid body are reshaped.
                    if (((ITopology)key).IsDeleted || ((IHasSurface)key).SurfaceType != SurfaceType.RuledSurface || key.Body != solidBody || key.IsRotational)
                        continue;
                    foreach (Pair<IFace, Geometry.Point3D> pair in reshapePairs.GetValues(key))
                    {
                        // The first qualifying pair wins, and its face must not have been dropped.
                        // That face must still exist, be ruled, and not already coincide with the
                        // key. The key takes that face's surface with the stored point and
                        // FixEdgesVertices set, and the break keeps it to one geometry per key.
                        if (!droppedFaces.Contains(pair.First))
                        {
                            IFace first = pair.First;
                            Geometry.Point3D second = pair.Second;
                            if (!((ITopology)first).IsDeleted && ((IHasSurface)first).SurfaceType == SurfaceType.RuledSurface && !Geometry.GeometryComparisonHelper.CoincidentForms((IHasGeometry)key, (IHasGeometry)first))
                            {
                                faceGeometries.Add(new FaceGeometry(key, ((IHasSurface)first).Surface, second, false)
                                {
                                    FixEdgesVertices = true
                                });
                                break;
                            }
                        }
                    }
                }
                // This replacement tracks changes on the affected body with no other bodies, and
                // passes no status, so it has no retry.
                BodyTracker bodyTracker = new BodyTracker(affectedBody, Array.Empty<INominalBody>());
                replaced = ((IBodyWithFacesInternal)solidBody).ReplaceFaceGeometry((System.Collections.Generic.ICollection<IFaceGeometry>)faceGeometries, EmptyCollection<IEdgeGeometry>.Default, (System.Collections.Generic.ICollection<IVertexGeometry>)null, (ReplaceGeometryHints)(object)null, (RepairOptions)null, (ITracker)(object)bodyTracker, (IModelerStatus)null);
            }
        }

        /// <summary>
        /// Returns false and leaves the source untouched unless both bodies are manifold and
        /// closed. Otherwise it returns the result of the face replacement on the source body.
        /// </summary>
        public static bool ShapeSideFaces(ISolidBody sourceBody, ISolidBody toolBody)
        {
            if (!((IBodyInternal)(object)sourceBody).IsManifold || !((IBodyWithFacesInternal)(object)sourceBody).IsClosedBody || !((IBodyInternal)(object)toolBody).IsManifold || !((IBodyWithFacesInternal)(object)toolBody).IsClosedBody)
            {
                return false;
            }
            // Every source face is compared with every tool face, so the cost grows with the
            // product of the face counts. Source faces with no coincident tool face never become
            // keys.
            MultiValueDictionary<IFace, IFace> coincidentToolFaces = new MultiValueDictionary<IFace, IFace>();
            foreach (IFace sourceFace in ((IBodyWithFacesInternal)(object)sourceBody).Faces)
            {
                foreach (IFace toolFace in ((IBodyWithFacesInternal)(object)toolBody).Faces)
                {
                    if (Geometry.GeometryComparisonHelper.CoincidentForms((IHasGeometry)(object)sourceFace, (IHasGeometry)(object)toolFace))
                    {
                        coincidentToolFaces.Add(sourceFace, toolFace);
                    }
                }
            }
            List<IFaceGeometry> faceGeometries = new List<IFaceGeometry>();
            Dictionary<IFace, IFace> matchedSideFaces = new Dictionary<IFace, IFace>();
            foreach (IFace key in coincidentToolFaces.Keys)
            {
                ICollection<IFace> values = coincidentToolFaces.GetValues(key);
                // Only sharp convex edges are used, and the side face is the neighbour across that
                // edge.
                foreach (IEdge edge in key.Edges)
                {
                    if (edge.Type != EdgeType.Convex || edge.IsSmooth)
                    {
                        continue;
                    }
                    IFace sideFace = EdgeHelper.GetNeighborFace((IEdge)(object)edge, (IFace)(object)key);
                    // Each side face receives at most one new geometry, even when it is reached
                    // from several coincident faces or edges.
                    if (sideFace == null || matchedSideFaces.ContainsKey(sideFace))
                    {
                        continue;
                    }
                    bool matched = false;
                    Geometry.Point3D midPoint = ((ITrimmedCurve)((ITrimmedCurve)(object)edge)).MidPoint;
                    foreach (IFace toolFace in values)
                    {
                        foreach (IEdge toolEdge in toolFace.Edges)
                        {
                            // The tool edge must also be sharp and convex and must contain the
                            // source edge's midpoint, so that its neighbour is the tool's matching
                            // side face.
                            if (toolEdge.Type != EdgeType.Convex || toolEdge.IsSmooth || !((ISpatial)((ISpatial)toolEdge)).ContainsPoint(midPoint))
                            {
                                continue;
                            }
                            IFace toolSideFace = EdgeHelper.GetNeighborFace((IEdge)(object)toolEdge, (IFace)(object)toolFace);
                            if (toolSideFace == null)
                            {
                                continue;
                            }
                            ISurfaceEvaluation toolEvaluation = ((IHasSurface)toolSideFace).ProjectPointToSurface(midPoint);
                            ISurfaceEvaluation sideEvaluation = ((IHasSurface)sideFace).ProjectPointToSurface(midPoint);
                            double normalDot = Geometry.Vector.Dot(toolEvaluation.Normal, sideEvaluation.Normal);
                            // Uses the same 0.17 threshold and sense rule as ShapeByTool. A side
                            // face with no qualifying tool edge keeps its geometry, and a match
                            // breaks out of both loops.
                            if (!(Math.Abs(normalDot) < 0.17))
                            {
                                matchedSideFaces.Add(sideFace, toolSideFace);
                                bool reversed = normalDot < 0.0;
                                faceGeometries.Add(new FaceGeometry(sideFace, ((IHasSurface)toolSideFace).Surface, sideFace.IsReversed != reversed));
                                matched = true;
                                break;
                            }
                        }
                        if (matched)
                        {
                            break;
                        }
                    }
                }
            }
            // All collected geometries are applied in one call without a retry, and the status is
            // not read afterwards.
            IModelerStatus status = new ModelerStatus(false);
            return ((IBodyWithFacesInternal)(object)sourceBody).ReplaceFaceGeometry((System.Collections.Generic.ICollection<IFaceGeometry>)faceGeometries, EmptyCollection<IEdgeGeometry>.Default, (System.Collections.Generic.ICollection<IVertexGeometry>)null, (ReplaceGeometryHints)(object)null, (RepairOptions)null, (ITracker)null, status);
        }

        /// <summary>
        /// Returns null when the two points are closer than the length accuracy.
        /// </summary>
        public static ITrimmedCurve CreateTrimmedLine(Geometry.Point3D point1, Geometry.Point3D point2)
        {
            Geometry.Vector vector = point2 - point1;
            if (vector.Magnitude < Geometry.Accuracy.LengthAccuracy)
            {
                return null;
            }
            ILine line = new Line(point1, vector.Direction);
            // The parameter of point2 on the line from point1 ends the interval, and the reversal
            // keeps it positive. For example, from the origin to (3,4,0) the magnitude is 5; if
            // the parameter measures distance along the unit direction, the interval is [0,5].
            double param = ((IHasCurve)(object)line).ProjectPoint(point2).Param;
            if (param < 0.0)
            {
                line = line.Reverse;
                param = 0.0 - param;
            }
            return TrimmedCurve.Create((ICurve)(object)line, new Geometry.Interval(0.0, param));
        }

        /// <summary>
        /// An empty set can never bound a volume.
        /// </summary>
        public static bool IsPotentialVolume(System.Collections.Generic.ICollection<INominalFace> nomFaces)
        {
            IList<int> adjacentCounts = new List<int>();
            if (nomFaces.Count == 0)
            {
                return false;
            }
            // A single plane never qualifies. A curved face qualifies when it is periodic in U or
            // V and its UV box spans the full period, closing on itself. For example, a span of 2π
            // against a period of 2π gives a difference of 0, so the result is true, while a span
            // of π gives false.
            if (nomFaces.Count == 1)
            {
                INominalFace firstMember = CollectionHelper.GetFirstMember<INominalFace>(nomFaces);
                if (((IHasSurface)((IDesignFace)firstMember).ModelerFace).SurfaceType == SurfaceType.Plane)
                {
                    return false;
                }
                bool isClosed = false;
                bool flag2 = false;
                if (((IHasSurface)((IDesignFace)firstMember).ModelerFace).ParameterizationU.IsPeriodic && Geometry.Accuracy.LengthIsZero(((ITrimmedSurface)((IDesignFace)firstMember).ModelerFace).BoxUV.IntervalU.Span - ((IHasSurface)((IDesignFace)firstMember).ModelerFace).ParameterizationU.Range.Span))
                {
                    isClosed = true;
                }
                if (((IHasSurface)((IDesignFace)firstMember).ModelerFace).ParameterizationV.IsPeriodic && Geometry.Accuracy.LengthIsZero(((ITrimmedSurface)((IDesignFace)firstMember).ModelerFace).BoxUV.IntervalV.Span - ((IHasSurface)((IDesignFace)firstMember).ModelerFace).ParameterizationV.Range.Span))
                {
                    isClosed = true;
                }
                if (isClosed || flag2)
                {
                    return true;
                }
                return false;
            }
            // The flag stays null until the first face is read, and a non-planar first face sets
            // it to false. While it is true, each later face is compared with the first face's
            // plane.
            bool? allOnOnePlane = null;
            IPlane plane = null;
            foreach (INominalFace nomFace in nomFaces)
            {
                // A face with no adjacent faces ends the test with false at once, before the
                // remaining faces are read.
                if (nomFace.AdjacentFaces.Count == 0)
                {
                    return false;
                }
                if (!allOnOnePlane.HasValue)
                {
                    plane = ((IHasSurface)((IDesignFace)nomFace).ModelerFace).GetSurface<IPlane>();
                    allOnOnePlane = plane != null;
                }
                else if (allOnOnePlane.Value)
                {
                    allOnOnePlane = Geometry.GeometryComparisonHelper.CoincidentForms((IGeometry)(object)plane, (IGeometry)(object)((IHasSurface)((IDesignFace)nomFace).ModelerFace).GetSurface<IPlane>());
                }
                int adjacentCount = 0;
                // Counts how many of this face's neighbours are other members of the set; the
                // inner break counts each neighbour entry once.
                foreach (INominalFace adjacentFace in nomFace.AdjacentFaces)
                {
                    foreach (INominalFace member in nomFaces)
                    {
                        if (member != nomFace && adjacentFace == member)
                        {
                            adjacentCount++;
                            break;
                        }
                    }
                }
                adjacentCounts.Add(adjacentCount);
            }
            // Faces that all lie on one plane cannot bound a volume.
            if (allOnOnePlane.HasValue && allOnOnePlane.Value)
            {
                return false;
            }
            // Every face needs at least two neighbours within the set. Three faces meeting at a
            // box corner each count 2 and return true, while two faces sharing one edge each count
            // 1 and return false.
            for (int i = 0; i < adjacentCounts.Count; i++)
            {
                if (adjacentCounts[i] < 2)
                {
                    return false;
                }
            }
            return true;
        }
    }
}
