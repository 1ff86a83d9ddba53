/*
 * Replaces the surfaces of a set of faces on a solid body and computes new geometry for the edges
 * and vertices the caller did not supply. GetLaminarEdgeReplacements does the main work: laminar
 * edges are remapped through their UV curves, edges between two replaced faces are rebuilt from
 * the intersection of the new surfaces, and edges already lying on a new surface keep their curve.
 * ReplaceFaceGeometry hands this together with the caller's edge geometry to the body and, on
 * success, splits the replaced faces at surface discontinuities. CreateFaceCopy reuses the same
 * computation to build a trimmed sheet from one replacement.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using OblaLio.Collections;
using OblaLio.Geometry;

namespace OblaLio.Modeler
{
    public static class ReplaceFaceHelper
    {
        /// <summary>
        /// Edges listed in edges are excluded from automatic remapping. When the body rejects the
        /// replacement, this returns false before fillet data is touched or any split is made.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2202:Do not dispose objects multiple times")]
        public static bool ReplaceFaceGeometry(ISolidBody body,
            ICollection<IFaceGeometryReplacement> faces, ICollection<IEdgeGeometry> edges, ITracker tracker,
            IModelerStatus status)
        {
            Set<IEdge> edgesChanged = new Set<IEdge>();
            foreach (IEdgeGeometry geometry in edges)
                edgesChanged.Add(geometry.Edge);

            ICollection<IEdge> edgesAddedToReplacements;
            IList<IFaceGeometry> final;
            ICollection<IVertexGeometry> vertexGeometries;
            ICollection<IEdgeGeometry> edgeReplacements = GetLaminarEdgeReplacements(edgesChanged, faces, out final, out edgesAddedToReplacements, out vertexGeometries);

            edgeReplacements = CompoundCollection<IEdgeGeometry>.Create(edges, edgeReplacements);

            bool res = ((IBodyWithFacesInternal)body).ReplaceFaceGeometry(final, edgeReplacements, vertexGeometries, null, null, tracker, status);
            if (!res)
                return false;
            
            foreach (IFaceGeometry geom in final)
            {
                geom.Face.FilletInfo = null;
            }

            // Runs after the replacement because the discontinuities are read from the faces' new
            // surfaces.
            SplitAtDiscontinuities(final, tracker);
            return true;
        }

        /// <summary>
        /// Uses a FIFO work list seeded with the replaced faces. Each face is split at every U and
        /// V discontinuity, at a point on that parameter line taken at the middle of the face's UV
        /// box in the other direction. Fragments reported by the SplitTracker go back on the list
        /// so they are checked too. Faces deleted by an earlier split are skipped.
        /// </summary>
        private static void SplitAtDiscontinuities(IList<IFaceGeometry> final, ITracker tracker)
        {
            List<IFace> workList = new List<IFace>();
            foreach (IFaceGeometry face in final)
                workList.Add(face.Face);

            while (workList.Count > 0)
            {
                IFace face = workList[0];
                workList.RemoveAt(0);
                if (face.IsDeleted)
                    continue;

                BoxUV bounds = face.BoxUV;
                foreach (double param in ((IHasSurface)face).DiscontinuitiesU)
                {
                    SplitTracker splitTracker = new SplitTracker(TrackerOptions.TrackFaces);
                    // The compound tracker forwards the split to the caller's tracker, while the
                    // local SplitTracker records the fragments of this one split.
                    CompoundTracker innerTracker = new CompoundTracker(tracker, splitTracker);
                    face.Split(((IHasSurface)face).Evaluate(new ParamUV(param, bounds.IntervalV[0.5])).Point, true, innerTracker);

                    if (splitTracker.FaceFragmentToOriginal.Count > 0)
                        workList.AddRange(splitTracker.FaceFragmentToOriginal.Keys);
                }

                foreach (double param in ((IHasSurface)face).DiscontinuitiesV)
                {
                    SplitTracker splitTracker = new SplitTracker(TrackerOptions.TrackFaces);
                    CompoundTracker innerTracker = new CompoundTracker(tracker, splitTracker);
                    face.Split(((IHasSurface)face).Evaluate(new ParamUV(bounds.IntervalU[0.5], param)).Point, false, innerTracker);

                    if (splitTracker.FaceFragmentToOriginal.Count > 0)
                        workList.AddRange(splitTracker.FaceFragmentToOriginal.Keys);

                }
            }
            
        }

        /// <summary>
        /// Passing no changed edges makes every edge of the face a candidate. Edges that got a
        /// replacement are swapped for their new curve, and the rest are kept as they are.
        /// </summary>
        public static ISolidBody CreateFaceCopy(IFaceGeometryReplacement face)
        {
            ICollection<IEdge> edgesAddedToReplacements;
            IList<IFaceGeometry> final;
            ICollection<IVertexGeometry> vertexGeometries;
            ICollection<IEdgeGeometry> replacements = GetLaminarEdgeReplacements(EmptyCollection<IEdge>.Default,
                CollectionHelper.Create(face), out final, out edgesAddedToReplacements, out vertexGeometries);

            List<ITrimmedCurve> edges = new List<ITrimmedCurve>();
            foreach (IEdge edge in face.Face.Edges)
            {
                if (!edgesAddedToReplacements.Contains(edge))
                    edges.Add((ITrimmedCurve) edge);
            }

            foreach (IEdgeGeometry replacement in replacements)
            {
                edges.Add(TrimmedCurve.Create(replacement.Curve));
            }

            return DefaultModeler.Modeler.CreateModel().CreateTrimmedSheet(face.Surface, edges, Accuracy.LengthAccuracy);
        }
        
        /// <summary>
        /// Fills one face geometry per replacement in enumeration order, the set of edges given
        /// replacements, and the vertex geometry. Edges in edgesChanged are left to the caller.
        /// </summary>
        private static ICollection<IEdgeGeometry> GetLaminarEdgeReplacements(ICollection<IEdge> edgesChanged, ICollection<IFaceGeometryReplacement> facesBeingReplaced, out IList<IFaceGeometry> finalGeometries, out ICollection<IEdge> edgesAddedToReplacements, out ICollection<IVertexGeometry> vertexGeometries)
        {
            List<IEdgeGeometry> edgeReplacements = new List<IEdgeGeometry>();
            edgesAddedToReplacements = new Set<IEdge>();

            // strategy: map laminar edges onto the new surface
            // deal with all the rest via intersection

            finalGeometries = new IFaceGeometry[facesBeingReplaced.Count];
            int index = 0;

            // Used to check whether a neighbour face is also being replaced. A face listed twice
            // makes Dictionary.Add throw.
            Dictionary<IFace, IFaceGeometryReplacement> fastAccess = new Dictionary<IFace, IFaceGeometryReplacement>();
            foreach (IFaceGeometryReplacement replacement in facesBeingReplaced)
                fastAccess.Add(replacement.Face, replacement);

            Set<IEdge> onSurfaceEdges = new Set<IEdge>();
            MultiValueDictionary<IVertex, IVertexGeometry> vertices = new MultiValueDictionary<IVertex, IVertexGeometry>();
            foreach (IFaceGeometryReplacement replacement in facesBeingReplaced)
            {
                List<IEdge> needToProlongEdges = new List<IEdge>();
                bool modelerSurface = replacement.Surface is IModelerSurface;
                bool allEdgesMapped = true;

                // loop edges on face
                bool unchangedFaceDefinition = GeometryComparisonHelper.CoincidentForms(replacement.Face, replacement.Surface);
                // An edge shared by two replaced faces is handled once, because the second face
                // skips it through edgesAddedToReplacements.
                foreach (IEdge edge in replacement.Face.Edges)
                {
                    if (edgesChanged.Contains(edge))
                        continue;
                    if (edgesAddedToReplacements.Contains(edge))
                        continue;

                    switch (edge.Type)
                    {
                        // A laminar edge is remapped only when the face's form is unchanged or the
                        // new surface does not already contain it. Either way it skips the
                        // intersection step.
                        case EdgeType.Laminar:
                            if (unchangedFaceDefinition || !SurfaceContainsEdge(replacement.Surface, edge))
                                needToProlongEdges.Add(edge);
                            continue;
                    }

                    // for a modeler surface we should intersect neighbor faces to provide a laminar edge here
                    if (modelerSurface && !TryGetIntersectionEdge(replacement, fastAccess, edgesAddedToReplacements, edge, edgeReplacements))
                    {
                        // Reached only for a modeler surface when no intersection edge was built.
                        // An edge already on the new surface keeps its curve; any other marks the
                        // face as not fully mapped. Non-laminar edges on other surfaces get no
                        // replacement here.
                        if (!SurfaceContainsEdge(replacement.Surface, edge))
                        {
                            allEdgesMapped = false;
                            continue;
                        }

                        onSurfaceEdges.Add(edge);

                    }
                }

                // The replacement's extend flag is used only when some edge could not be mapped.
                if (allEdgesMapped)
                {
                    finalGeometries[index++] = new FaceGeometry(replacement.Face, replacement.Surface,
                        replacement.IsReversed, false);
                }
                else // extend the curves down to the surface (so the face definitely contains the edge and that the edge doesn't stick out)
                {
                    finalGeometries[index++] = new FaceGeometry(replacement.Face, replacement.Surface,
                        replacement.IsReversed, replacement.ExtendFlag);
                }

                if (needToProlongEdges.Count == 0)
                    continue;

                // prolong edges here
                Func<Point3D, Point3D> mapping;
                Func<ParamUV, ParamUV> paramMapping;
                // Without a usable mapping, this face's laminar edges get no replacement.
                if (!TryGetMapping(replacement, out mapping, out paramMapping))
                    continue;

                foreach (IEdge edge in needToProlongEdges)
                {
                    EdgeGeometry replacementEdge = GetReplacementLaminarEdge(edge, replacement, mapping, paramMapping);
                    if (replacementEdge == null)
                        continue;
                    // Both ends record their mapped positions; the vertex pass below decides which
                    // of these are used.
                    AddVertex(edge.Start, replacement, mapping, paramMapping, vertices);
                    AddVertex(edge.End, replacement, mapping, paramMapping, vertices);

                    edgeReplacements.Add(replacementEdge);
                    edgesAddedToReplacements.Add(edge);
                }
            }

            foreach (IEdge edge in onSurfaceEdges)
            {
                edgeReplacements.Add(new EdgeGeometry(edge, edge.Curve, false, true));
                edgesAddedToReplacements.Add(edge);
                AddVertex(edge.Start, null, null, null, vertices);
                AddVertex(edge.End, null, null, null, vertices);
            }

            // any vertex whose edges were all replaced and whose geometries agree goes to the geometry collection
            vertexGeometries = new List<IVertexGeometry>();
            // Example: a vertex whose two edges were both replaced and recorded at the same point
            // yields its first recorded geometry. If one edge was not replaced, or the points
            // differ, the vertex is left out.
            foreach (var item in vertices)
            {
                bool allEdges = true;
                foreach (IEdge edge in item.Key.Edges)
                {
                    if (edgesAddedToReplacements.Contains(edge))
                        continue;
                    allEdges = false;
                    break;
                }

                if (!allEdges)
                    continue;

                Point3D temp;
                if (CollectionHelper.TryGetCommonValue(item.Value, geom => geom.Point, out temp))
                    vertexGeometries.Add(CollectionHelper.GetFirstMember(item.Value));
            }
            return edgeReplacements;
        }

        /// <summary>
        /// Point mapping takes priority. Next, the parameter mapping is applied to the vertex's UV
        /// on the old face, which needs geom. With no face geometry, the position is kept.
        /// Otherwise the vertex is projected onto the old face and the new surface is evaluated at
        /// that UV. The flag is true when the point is unchanged.
        /// </summary>
        private static void AddVertex(IVertex vertex, IFaceGeometry geom, Func<Point3D, Point3D> mapping, Func<ParamUV, ParamUV> paramMapping, MultiValueDictionary<IVertex, IVertexGeometry> dict)
        {
            if (vertex == null)
                return;

            Point3D point;
            if (mapping != null)
            {
                point = mapping(vertex.Position);
            }
            else if (paramMapping != null)
            {
                point = geom.Surface.Evaluate(paramMapping(geom.Face.ProjectPointToSurface(vertex.Position).Param))
                    .Point;
            }
            else if (geom == null)
            {
                point = vertex.Position;
            }
            else
            {
                point = geom.Surface.Evaluate(geom.Face.ProjectPointToSurface(vertex.Position).Param).Point;
            }

            VertexGeometry vertGeom = new VertexGeometry(vertex, point, point == vertex.Position);
            dict.Add(vertex, vertGeom);
        }

        /// <summary>
        /// The adjacent face must also be in the replacement set. Returning false when the new
        /// surface already contains the edge lets the caller keep the edge's curve. Several
        /// intersection curves are joined into one spline, and a failed join gives false.
        /// </summary>
        private static bool TryGetIntersectionEdge(IFaceGeometryReplacement geometry, Dictionary<IFace, IFaceGeometryReplacement> faces, ICollection<IEdge> edgesAddedToReplacements, IEdge edge, ICollection<IEdgeGeometry> edgeReplacements)
        {
            IFace neighbor = geometry.Face.GetAdjacentFace(edge);
            IFaceGeometryReplacement neighborGeom;
            if (neighbor == null || !faces.TryGetValue(neighbor, out neighborGeom))
                return false;

            if (SurfaceContainsEdge(geometry.Surface, edge))
                return false;

            ICollection<SurfaceIntersectionCurve> curves = DefaultModeler.Modeler.Intersect(geometry.Surface, neighborGeom.Surface).IntersectionCurves;
            ITrimmedCurve combineCurve = null;

            foreach (var item in curves)
            {
                // A single intersection curve is used as it is; conversion to splines happens only
                // when another curve must be joined.
                if (combineCurve == null)
                {
                    combineCurve = item.Curve;
                    continue;
                }

                ISpline firstSpline;
                if (!combineCurve.IsGeometry<ISpline>())
                {
                    firstSpline = ((ISketchModeler) DefaultModeler.Modeler).ConvertToSpline(combineCurve, false, Accuracy.LengthAccuracy);
                }
                else
                {
                    firstSpline = (ISpline)combineCurve.Curve;
                }
                
                ISpline secondSpline;
                if (!item.Curve.IsGeometry<ISpline>())
                {
                    secondSpline = ((ISketchModeler)DefaultModeler.Modeler).ConvertToSpline(item.Curve, false, Accuracy.LengthAccuracy);
                }
                else
                {
                    secondSpline = (ISpline)item.Curve.Curve;
                }

                ISpline finalSpline = ((ISketchModeler) DefaultModeler.Modeler).CombineSplines(firstSpline, secondSpline, true);
                if (finalSpline == null)
                    return false;

                combineCurve = TrimmedCurve.Create(finalSpline);
            }

            // With no intersection curve, a smooth edge is mapped onto both new surfaces. It is
            // accepted only if both mappings succeed and the two results coincide or lie within
            // the edge precision, or LengthAccuracy when it has none. The copy on this face is
            // kept.
            if (combineCurve == null && edge.IsSmooth)
            {
                // there are cases where two surfaces made to match don't need intersection at all
                // in such cases we can pass the edge through if they're close enough

                Func<Point3D, Point3D> mapping;
                Func<ParamUV, ParamUV> paramMapping;
                if (!TryGetMapping(geometry, out mapping, out paramMapping))
                    return false;

                 EdgeGeometry first = GetReplacementLaminarEdge(edge, geometry, mapping, paramMapping);

                if (!TryGetMapping(neighborGeom, out mapping, out paramMapping))
                    return false;

                EdgeGeometry second = GetReplacementLaminarEdge(edge, neighborGeom, mapping, paramMapping);

                if (first == null || second == null)
                    return false;

                double tolerance = (edge.HasPrecision ? edge.Precision : Accuracy.LengthAccuracy);
                if (!GeometryComparisonHelper.CoincidentForms(first.Curve, second.Curve))
                {
                    if (!EdgesAreCloseEnough(first.Curve, second.Curve, tolerance))
                        return false;
                }

                edgeReplacements.Add(first);
                edgesAddedToReplacements.Add(edge);
                return true;
            }

            if (combineCurve == null)
                return false;

            // orient the curve along the edge
            ICurve curve = combineCurve.Curve;
            // A negative dot product of the tangents at parameter 0 reverses the curve, so that it
            // runs the same way as the edge.
            if (Accuracy.LengthIsNegative(Vector.Dot(((IHasCurve)edge).Evaluate(0).Tangent,
                ((IHasCurve)curve).Evaluate(0).Tangent)))
            {
                curve = curve.Reverse;
            }

            EdgeGeometry replacementEdge = new EdgeGeometry(edge, curve, false);
            edgeReplacements.Add(replacementEdge);
            edgesAddedToReplacements.Add(edge);
            return true;
        }

        /// <summary>
        /// The parameter mapping is always returned. A point mapping is taken only when the U or V
        /// parameterization type differs, and then the method fails if neither mapping exists. With
        /// matching types it succeeds even with both null, so the UV values are rescaled or kept.
        /// </summary>
        private static bool TryGetMapping(IFaceGeometryReplacement geometry, out Func<Point3D, Point3D> mapping, out Func<ParamUV, ParamUV> paramMapping)
        {
            mapping = null;
            paramMapping = geometry.ParamMapping;
            if (geometry.Surface.ParameterizationU.Type != geometry.Face.ParameterizationU.Type ||
                geometry.Surface.ParameterizationV.Type != geometry.Face.ParameterizationV.Type)
            {
                mapping = geometry.PointMapping;
                if (mapping == null && paramMapping == null)
                    return false;
            }

            return true;
        }

        /// <summary>
        /// The edge's UV control points, stored as interleaved U,V pairs, are moved into the new
        /// surface's parameter space, and a UV spline is built on that surface. The result is null
        /// if there is no UV curve or the build does not give exactly one curve.
        /// </summary>
        private static EdgeGeometry GetReplacementLaminarEdge(IEdge edge, IFaceGeometry geometry, Func<Point3D, Point3D> mapping, Func<ParamUV, ParamUV> paramMapping)
        {
            BSplineData bsplineUV = edge.GetPCurve(geometry.Face);
            if (bsplineUV == null)
                return null;

            ISurface surface = geometry.Surface;

            // Find a surface that maps the existing UV space to the new surface
            if (geometry.Face.Surface is IPlane && geometry.Surface is IPlane)
            {
                IPlane old = geometry.Face.Surface as IPlane;
                IPlane @new = geometry.Surface as IPlane;

                // The normal flips when exactly one of the replacement and the face is reversed.
                // Each branch builds a plane at the new origin whose axes follow the old plane's
                // axes, so old UV keeps its orientation. If no branch matches, the new plane is
                // used.
                Direction normal = geometry.IsReversed ^ geometry.Face.IsReversed ? -@new.DirZ : @new.DirZ;
                if (old.DirX.IsOppositeTo(@new.DirX))
                {
                    surface = new Plane(@new.Origin, -@new.DirX, Vector.Cross(normal, -@new.DirX).Direction);
                }
                else if (old.DirY.IsOppositeTo(@new.DirY))
                {
                    surface = new Plane(@new.Origin, Vector.Cross(-@new.DirY, normal).Direction, -@new.DirY);
                }
                else if (old.DirX.IsParallelTo(@new.DirY))
                {
                    Direction dir = old.DirX.IsOppositeTo(@new.DirY) ? -@new.DirY : @new.DirY;
                    surface = new Plane(@new.Origin, dir, Vector.Cross(normal, dir).Direction);
                }
                else if (old.DirY.IsParallelTo(@new.DirX))
                {
                    Direction dir = old.DirY.IsOppositeTo(@new.DirX) ? -@new.DirX : @new.DirX;
                    surface = new Plane(@new.Origin, Vector.Cross(dir, normal).Direction, dir);
                }

                // Adding the old origin's UV on the chosen plane makes UV measured from the old
                // origin land at the same places.
                ParamUV offset = surface.ProjectPoint(old.Origin).Param;
                for (int i = 0; i < bsplineUV.VertexArray.Length; i += 2)
                {
                    bsplineUV.VertexArray[i] += offset.U;
                    bsplineUV.VertexArray[i + 1] += offset.V;
                }
            }

            if (paramMapping != null)
            {
                for (int i = 0; i < bsplineUV.VertexArray.Length; i += 2)
                {
                    ParamUV param = new ParamUV(bsplineUV.VertexArray[i], bsplineUV.VertexArray[i + 1]);
                    param = paramMapping(param);
                    bsplineUV.VertexArray[i] = param.U;
                    bsplineUV.VertexArray[i + 1] = param.V;
                }
            }
            else if (mapping != null)
            {
                for (int i = 0; i < bsplineUV.VertexArray.Length; i += 2)
                {
                    Point3D point = geometry.Face.Evaluate(new ParamUV(bsplineUV.VertexArray[i], bsplineUV.VertexArray[i + 1])).Point;
                    point = mapping(point);
                    ParamUV param = surface.ProjectPoint(point).Param;

                    bsplineUV.VertexArray[i] = param.U;
                    bsplineUV.VertexArray[i + 1] = param.V;
                }
            }
            else if (!geometry.Face.IsAnalytic)
            {
                Interval origU = geometry.Face.ParameterizationU.Range;
                Interval origV = geometry.Face.ParameterizationV.Range;

                Interval newU = surface.ParameterizationU.Range;
                Interval newV = surface.ParameterizationV.Range;

                for (int i = 0; i < bsplineUV.VertexArray.Length; i += 2)
                {
                    bsplineUV.VertexArray[i] = (bsplineUV.VertexArray[i] - origU.Start)/origU.Span*newU.Span + newU.Start;
                    bsplineUV.VertexArray[i + 1] = (bsplineUV.VertexArray[i + 1] - origV.Start)/origV.Span*newV.Span +
                                                   newV.Start;
                }
            }

            ITrimmedCurve curve;
            if (!CollectionHelper.TryGetSingleMember(DefaultModeler.Modeler.CreateSplineUV(bsplineUV, surface), out curve))
                return null;

            ISpline spline = curve.GetGeometry<ISpline>();
            ICurve geom;
            // The simplified curve replaces the spline only when it is not itself a spline, so an
            // edge reducible to an analytic form is stored in that form.
            if (spline != null)
            {
                Interval range = new Interval();
                ICurve splineConvert = spline.GetModelerCurve().Simplify(-1, ref range);
                if (splineConvert != null && !(splineConvert is ISpline))
                    geom = splineConvert;
                else
                    geom = spline;
            }
            else
                geom = curve.Curve;

            // The reversed flag is set when the new curve's tangent at parameter 0 points against
            // the edge's.
            return new EdgeGeometry(edge, geom,
                Accuracy.LengthIsNegative(Vector.Dot(((IHasCurve)edge).Evaluate(0).Tangent,
                    ((IHasCurve)geom).Evaluate(0).Tangent)));
        }

        /// <summary>
        /// Distances are compared squared. Example: an edge precision of 0.001 gives a limit of
        /// 0.000001. One sample point beyond the limit gives false.
        /// </summary>
        private static bool SurfaceContainsEdge(ISurface surf, IEdge edge)
        {
            double precision = Accuracy.LengthAccuracySquared;
            if (edge.HasPrecision)
            {
                precision = edge.Precision;
                precision *= precision;
            }

            foreach (ICurveEvaluation item in CurveSimplifyHelper.GetTestPointsForSimplification(edge))
            {
                var point = item.Point;
                Vector diff = surf.ProjectPoint(point).Point - point;
                if (diff.MagnitudeSquared > precision)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Both directions are checked, so a short curve lying on part of a longer one still fails.
        /// </summary>
        private static bool EdgesAreCloseEnough(ICurve curve1, ICurve curve2, double tolerance)
        {
            Point3D[] curveOnePoints = curve1.GetPolyline(curve1.Parameterization.Range, PolylineAccuracy.Standard);
            Point3D[] curveTwoPoints = curve2.GetPolyline(curve2.Parameterization.Range, PolylineAccuracy.Standard);

            var tol2 = tolerance*tolerance;

            foreach (var item in curveOnePoints)
            {
                if ((curve2.ProjectPoint(item).Point - item).MagnitudeSquared > tol2)
                {
                    return false;
                }
            }

            foreach (var item in curveTwoPoints)
            {
                if ((curve1.ProjectPoint(item).Point - item).MagnitudeSquared > tol2)
                {
                    return false;
                }
            }

            return true;
        }
    }
}
