/*
 * Projects curves along a direction onto solid bodies and imprints the results as face splits on
 * nominal faces. Work happens on master geometry: curves and the direction are mapped into master
 * space with the inverse occurrence transform, and projected edges are mapped back.
 * ProjectToSolidImpl does the projection and records each curve against the faces it lies on.
 * Project, or ProjectAndMerge, then turns that curve-to-face map into face splits, through an
 * offset and extended copy of the face when exactly one offset face is given.
 * GetDefaultProjectDirection chooses a direction from the nearest approach between a body and a
 * curve.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Nominal;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    public static class ProjectToSolidHelper
    {
        /// <summary>
        /// Projects onto a whole body occurrence. Returns without adding anything when the body has
        /// no faces. Projection runs against the master body, so the keys in tempCurvesToFaces are
        /// master-space edge curves; each one is moved back through targetTrans and its master
        /// faces are mapped to this occurrence's nominal faces before being added to the caller's
        /// map.
        /// </summary>
        public static void ProjectToSolid(ICollection<ITrimmedCurve> trimmedCurves, Direction dir, INominalBody targetNomBody, ImprintOptionsStruct imprintOptions, IMultiValueDictionary<ITrimmedCurve, INominalFace> projectedCurvesToNomFaces)
        {
            if (targetNomBody.Faces == null || targetNomBody.Faces.Count == 0)
                return;

            using (new SetPartition(Partition.ThroughDocument))
            {
                Matrix targetTrans = targetNomBody.GetTransformFromMaster();
                INominalBody targetNomBodyMater = targetNomBody.GetMaster<INominalBody>();

                var tempCurvesToFaces = new MultiValueDictionary<ITrimmedCurve, IFace>();
                ProjectToSolidImpl(trimmedCurves, dir, targetNomBodyMater.Form.Body, targetTrans,
                    false, imprintOptions, tempCurvesToFaces);

                foreach (var keyValuePair in tempCurvesToFaces)
                {
                    ITrimmedCurve trimCurveTmp = TrimmedCurve.Create(keyValuePair.Key, targetTrans);
                    projectedCurvesToNomFaces.AddRange(trimCurveTmp, targetNomBody.GetNominalFaces(keyValuePair.Value));
                }
            }
        }

        /// <summary>
        /// Projects onto a single face by building a temporary one-face body from the face's
        /// master, either as is or extended by offsetDist, and imprinting onto that copy. Every
        /// resulting curve is recorded against targetNomFace itself, not against faces of the
        /// temporary body, and is mapped back to occurrence space with targetTrans.
        /// </summary>
        public static void ProjectToSolid(ICollection<ITrimmedCurve> trimmedCurves, Direction dir, INominalFace targetNomFace, ImprintOptionsStruct imprintOptions, bool extendTargetFaces, double offsetDist, IMultiValueDictionary<ITrimmedCurve, INominalFace> projectedCurvesToNomFaces)
        {
            INominalFace targetNomFaceMaster = targetNomFace.GetMaster<INominalFace>();
            ISolidBody parentBodyMaster = targetNomFaceMaster.Parent.Form.Body;
            Matrix targetTrans = targetNomFace.GetTransformFromMaster();

            var tempCurvesToFaces = new MultiValueDictionary<ITrimmedCurve, IFace>();

            ISolidBody xyBody = null;
            // Each attempt builds a fresh copy and clears earlier results, so only the last
            // attempt's curves reach the output. The loop stops after a non-extended attempt, or
            // once offsetting yields a region outside the original face.
            foreach (var extendTargetFace in Walk.Over(extendTargetFaces, false))
            {
                try
                {
                    List<ITrimmedCurve> originalBoundary = new List<ITrimmedCurve>();
                    xyBody = CreateProjectionTargetBody(parentBodyMaster, ((IDesignFace)targetNomFaceMaster).ModelerFace, extendTargetFace, offsetDist, originalBoundary);

                    tempCurvesToFaces.Clear();
                    ProjectToSolidImpl(trimmedCurves, dir, xyBody, targetTrans, true, imprintOptions, tempCurvesToFaces);

                    if (!extendTargetFace)
                        break;
                    if (HasNewFaceCreatedWithOffseting(targetNomFaceMaster, originalBoundary, xyBody, tempCurvesToFaces.Keys))
                        break;
                }
                finally
                {
                    // The copy is disposed after every attempt; only the curves copied into
                    // tempCurvesToFaces outlive it.
                    if (xyBody != null)
                        xyBody.Dispose();
                }
            }

            foreach (ITrimmedCurve trimmedCurve in tempCurvesToFaces.Keys)
            {
                ITrimmedCurve trimCurveTmp = TrimmedCurve.Create(trimmedCurve, targetTrans);
                projectedCurvesToNomFaces.Add(trimCurveTmp, targetNomFace);
            }
        }

        /// <summary>
        /// Returns a new body holding a copy of initialFace, and the caller owns it and must
        /// dispose of it. With extension on, and only when the copy is an open body with exactly
        /// one face, the outer loop is simplified and pushed outward by offsetDist. The loop body
        /// runs at most once, because every path through it ends in break.
        /// </summary>
        public static ISolidBody CreateProjectionTargetBody(ISolidBody initialBody, IFace initialFace, bool extendTargetFaces, double offsetDist, IList<ITrimmedCurve> originalBoundary)
        {
            ISolidBody xyBody = initialBody.CopyFaces(new[] { initialFace }, null);

            while (extendTargetFaces)
            {
                IFace xyFace;
                if (xyBody == null || xyBody.IsClosedBody || !xyBody.Faces.TryGetSingleMember(out xyFace))
                    break;

                // Only the first outer loop is extended; inner loops, the holes, keep their edges.
                var boundary = new List<IEdge>();
                foreach (ILoop loop in xyFace.Loops)
                {
                    if (loop.IsOuter)
                    {
                        boundary.AddRange(loop.Edges);
                        break;
                    }
                }

                // Merging removes edges that lie between smooth neighbours, so the extension works
                // on fewer, longer edges; edges deleted by the merge are then filtered out.
                xyBody.DeleteMergeableEdges(boundary, null);
                boundary = new List<IEdge>(boundary.Filter(edge => !edge.IsDeleted));

                foreach (IEdge e in boundary)
                {
                    // The boundary is copied before Extend, so originalBoundary describes the face
                    // as it was before extension. HasNewFaceCreatedWithOffseting uses it to tell
                    // old area from new.
                    originalBoundary.Add(TrimmedCurve.Copy(e));
                }
                xyBody.Extend(boundary, offsetDist, null, null);
                break;
            }

            return xyBody;

        }

        /// <summary>
        /// Maps occurrence-space curves into master space and splits off point curves, which the
        /// modeler's curve projection does not take. With a null or empty input the input itself is
        /// returned and pointCurves stays empty. With an identity transform the input curve objects
        /// are reused as they are.
        /// </summary>
        public static ICollection<ITrimmedCurve> TransformCurvesToMaster(ICollection<ITrimmedCurve> trimCurves, Matrix transFromMaster, out ICollection<ITrimmedCurve> pointCurves)
        {
            pointCurves = new List<ITrimmedCurve>();
            if (trimCurves == null || trimCurves.Count < 1)
                return trimCurves;

            Matrix inverse = transFromMaster.Inverse;
            var curves = new List<ITrimmedCurve>(trimCurves.Count);
            foreach (ITrimmedCurve trimCurve in trimCurves)
            {
                ITrimmedCurve trimCurveTmp = transFromMaster.IsIdentity ? trimCurve : TrimmedCurve.Create(trimCurve, inverse);
                if (trimCurveTmp.Curve is IPointCurve)
                    pointCurves.Add(trimCurveTmp);
                else
                    curves.Add(trimCurveTmp);
            }
            return curves;
        }

        private static IDisposable CreateTransactionIfNeeded(bool modifyBody)
        {
            if (!modifyBody)
                return new Transaction();
            return null;
        }

        /// <summary>
        /// Flattens composite curves one level: a curve with sub-curves is replaced by those
        /// sub-curves in order, and any other curve is kept as it is. For example, a four-sided
        /// polygon curve becomes four entries.
        /// </summary>
        public static IList<ITrimmedCurve> SeparatePolygonSubCurves(ICollection<ITrimmedCurve> curveList)
        {
            var subCurveStructure = new List<ITrimmedCurve>();
            foreach (ITrimmedCurve trimCurve in curveList)
            {
                if (trimCurve.SubCurves != null && trimCurve.SubCurves.Any())
                {
                    subCurveStructure.AddRange(trimCurve.SubCurves);
                }
                else
                {
                    subCurveStructure.Add(trimCurve);
                }
            }
            return subCurveStructure;
        }

        /// <summary>
        /// Projects or wraps curves onto targetBody and adds each surviving projected edge to
        /// curvesToFaces, keyed by an edge curve in the body's own space. Point curves take a
        /// separate ray-cast path. The modeler's partition for the body is set for the whole run so
        /// that edits land in the body's own partition.
        /// </summary>
        public static void ProjectToSolidImpl(ICollection<ITrimmedCurve> trimmedCurves, Direction dir, ISolidBody targetBody, Matrix transFromMaster, bool modifyBody, ImprintOptionsStruct imprintOptions, IMultiValueDictionary<ITrimmedCurve, IFace> curvesToFaces)
        {
            if (trimmedCurves == null || trimmedCurves.Count < 1)
                return;

            ICollection<ITrimmedCurve> pointCurves;
            var curves = TransformCurvesToMaster(SeparatePolygonSubCurves(trimmedCurves), transFromMaster, out pointCurves);
            // The direction must be in the same space as the curves, so it gets the same inverse
            // transform.
            Direction trans2dmaster = transFromMaster.Inverse * dir;

            using (new SetPartition(DefaultModeler.Modeler.GetPartition(targetBody)))
            {
                using (new Transaction())
                {
                    foreach (ITrimmedCurve pointTrimCurve in pointCurves)
                    {
                        Point3D pt;
                        ICollection<IFace> faces;
                        // A point projects to the nearest hit along its ray; when several faces
                        // touch that hit, the new point curve is recorded against all of them.
                        if (ProjectPointToSolid(((IPointCurve)pointTrimCurve.Curve).Origin, trans2dmaster, targetBody, out pt, out faces))
                        {
                            curvesToFaces.AddRange(
                            TrimmedCurve.Create(new PointGeometryCurve(pt)), faces);
                        }
                    }

                    // Imprinting splits faces of targetBody. The tracker remembers which original
                    // face each split piece came from, so results can be reported against faces
                    // that existed before projection.
                    FaceReplacementTracker tracker = new FaceReplacementTracker(targetBody.Faces);

                    ICollection<IEdge> edges = null;
                    if (imprintOptions.WrapOntoBody)
                    {
                        using (ProgressTrackerTask task = new ProgressTrackerTask("Wrap", 16,
                            ProgressTrackerTask.Options.PopupNoDelay))
                        {
                            Point3D startPoint = Point3D.UnDefined;
                            Point3D endPoint = Point3D.UnDefined;
                            edges = DefaultModeler.Modeler.GetWrappedCurves(curves, trans2dmaster, targetBody, imprintOptions,
                                ref startPoint, ref endPoint, tracker, task);
                        }
                    }
                    else
                    {
                        edges = DefaultModeler.Modeler.GetProjectedCurves(curves, trans2dmaster, targetBody, imprintOptions, tracker);
                    }

                    // No edges means nothing was imprinted; any point-curve results already added
                    // stay in curvesToFaces.
                    if (edges == null || edges.Count < 1)
                        return;

                    var allOriFaces = new Set<IFace>();
                    foreach (IEdge edge in edges)
                    {
                        if (edge != null && !edge.IsDeleted)
                        {
                            allOriFaces.Clear();
                            foreach (IFace face in edge.Faces)
                            {
                                IList<IFace> oriFaces;
                                // A face made by splitting is replaced by the faces it came from;
                                // a face that was not replaced is used directly. A Set is used so
                                // that two split pieces of one original face add it only once.
                                if (tracker.TryGetOriginalItems(face, out oriFaces))
                                    allOriFaces.AddRange(oriFaces);
                                else
                                    allOriFaces.Add(face);
                            }

                            var trims = TrimmedCurve.Create(edge, Matrix.Identity);
                            curvesToFaces.AddRange(trims, allOriFaces);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Casts a ray from point along dir and returns the nearest intersection with the body's
        /// faces, together with every face touched at that distance. The ray is clipped to the part
        /// that crosses the body's bounding box, and if it misses the box the method returns false
        /// at once with projectedPoint left as the input point.
        /// </summary>
        public static bool ProjectPointToSolid(Point3D point, Direction dir, ISolidBody targetBody, out Point3D projectedPoint, out ICollection<IFace> facesContainsProjection)
        {
            // projection point
            projectedPoint = point;
            facesContainsProjection = new Set<IFace>();

            ILine line = new Line(point, dir);
            Box box = targetBody.GetBoundingBox(Matrix.Identity);

            double min, max;
            if (!box.Intersect(line, out min, out max))
                return false;

            Interval bounds = Interval.CreatePositive(min, max);
            // Line parameters are taken from the box intersection and widened by Inflate(0.1), so
            // hits on faces lying on the box itself are not lost at the ends.
            ITrimmedCurve trimmedCurve = TrimmedCurve.Create(line, bounds.Inflate(0.1));

            double? minDistanceSquare = null;
            foreach (IFace face in targetBody.Faces)
            {
                foreach (ISurfaceCurveIntPoint intPt in face.IntersectCurve(trimmedCurve))
                {
                    double distSqr = (intPt.Point - point).MagnitudeSquared;
                    // Keeps the hit nearest to the point; faces with an equally near hit are also
                    // collected. Faces from earlier, farther hits are dropped from the set.
                    if (!minDistanceSquare.HasValue || distSqr < minDistanceSquare.Value)
                    {
                        // A hit that is nearer, but only by a length-squared amount that Accuracy
                        // treats as zero, is a tie. It keeps the faces already collected and adds
                        // its own, instead of replacing them.
                        if (!minDistanceSquare.HasValue || !Accuracy.LengthSquaredIsZero(distSqr - minDistanceSquare.Value))
                            facesContainsProjection.Clear();
                        projectedPoint = intPt.Point;
                        minDistanceSquare = distSqr;

                        facesContainsProjection.Add(face);
                    }
                    else if (Accuracy.LengthSquaredIsZero(distSqr - minDistanceSquare.Value))
                    {
                        facesContainsProjection.Add(face);
                    }
                }
            }
            // True only when at least one face intersection was found.
            return minDistanceSquare.HasValue;
        }

        /// <summary>
        /// Splits a nominal face with projected curves after closing small gaps between their ends.
        /// Endpoints are chained into loops: gaps within tolLength are accepted, and gaps larger
        /// than LengthAccuracy are closed by moving one curve's endpoint onto the other's. Moved
        /// curves are rebuilt as splines on the face surface before splitting.
        /// </summary>
        public static void SplitFaceWithCurves(INominalFace nomFace, ICollection<ITrimmedCurve> splitCurves, double imprintTol, INominalBodyTracker nomBodyTracker)
        {
            double tol = Accuracy.LengthAccuracy;
            IList<ITrimmedCurve> curves = new List<ITrimmedCurve>(splitCurves);
            int numOfCurves = curves.Count;

            IDictionary<ITrimmedCurve, Point3D> firstPointMap = new Dictionary<ITrimmedCurve, Point3D>();
            IDictionary<ITrimmedCurve, Point3D> endPointMap = new Dictionary<ITrimmedCurve, Point3D>();

            // The gap tolerance is the larger of the sketch tolerance and imprintTol; for example,
            // 0.01 and 0.05 give 0.05.
            double tolLength = UIAccuracy.SketchTolerance;
            if (tolLength < imprintTol)
                tolLength = imprintTol;

            IDictionary<int, bool> visitedArr = new Dictionary<int, bool>();

            // Each endpoint is identified by curveIndex * 2 + end, where end is 0 for start and 1
            // for end. Endpoint 7 is therefore the end point of curve 3.
            Point3D[,] ptArr = new Point3D[numOfCurves, 2];
            for (int i = 0; i < numOfCurves; ++i)
            {
                ptArr[i, 0] = curves[i].StartPoint;
                ptArr[i, 1] = curves[i].EndPoint;
                visitedArr.Add(i, false);
            }

            // connect the overlapped points to a loop
            for (int i = 0; i < numOfCurves; ++i)
            {
                // Each unvisited curve starts a chain with both of its ends on the stack, so the
                // chain can grow in both directions.
                if (visitedArr[i])
                    continue;
                Stack<int> fstStack = new Stack<int>();
                fstStack.Push(i * 2);
                fstStack.Push(i * 2 + 1);
                while (fstStack.Count > 0)
                {
                    int ptsIndex1 = fstStack.Pop();
                    int curveIndex1 = ptsIndex1 / 2;
                    int pointIndex = ptsIndex1 % 2;
                    double minDis = -1.0;
                    int ptsIndex2 = -1;
                    for (int j = 0; j < numOfCurves; ++j)
                    {
                        if (curveIndex1 != j && !visitedArr[j])
                        {
                            for (int k = 0; k < 2; ++k)
                            {
                                // Finds the nearest endpoint of any other unvisited curve to the
                                // popped endpoint.
                                double dis = Point3D.GetDistanceOfTwoPoints(ptArr[curveIndex1, pointIndex], ptArr[j, k]);
                                if ((minDis < 0.0) || (dis < minDis))
                                {
                                    minDis = dis;
                                    ptsIndex2 = j * 2 + k;
                                }
                            }
                        }
                    }
                    // The chain stops at this end if no candidate is left or the nearest one is
                    // farther than tolLength.
                    if (ptsIndex2 == -1 || minDis > tolLength)
                        continue;
                    int curveIndex2 = ptsIndex2 / 2;
                    int pointIndex2 = ptsIndex2 % 2;
                    // The matched curve is entered at one end, so its opposite end is pushed to
                    // continue the chain; for example, matching endpoint 6 (start of curve 3)
                    // pushes 7.
                    fstStack.Push(pointIndex2 == 0 ? ptsIndex2 + 1 : ptsIndex2 - 1);
                    visitedArr[curveIndex2] = true;
                    // A gap above LengthAccuracy but within tolLength is closed by snapping. When
                    // the popped curve is a line, its own endpoint moves onto the neighbour;
                    // otherwise the neighbour's endpoint moves onto the popped curve.
                    if (!ptArr[curveIndex1, pointIndex].IsInVicinity(ptArr[curveIndex2, pointIndex2], tol))
                    {
                        // set a optimized point for the curve with smaller tolerance
                        if (curves[curveIndex1].IsGeometry<ILine>())
                        {
                            if (pointIndex == 0)
                                firstPointMap.Add(curves[curveIndex1], ptArr[curveIndex2, pointIndex2]);
                            else
                                endPointMap.Add(curves[curveIndex1], ptArr[curveIndex2, pointIndex2]);
                        }
                        else
                        {
                            if (pointIndex2 == 0)
                                firstPointMap.Add(curves[curveIndex2], ptArr[curveIndex1, pointIndex]);
                            else
                                endPointMap.Add(curves[curveIndex2], ptArr[curveIndex1, pointIndex]);
                        }
                    }
                }
            }

            ISurface s = ((IDesignFace)nomFace).ModelerFace.Surface;

            // convert line curves to spline curves
            IList<ITrimmedCurve> newCurves = new List<ITrimmedCurve>();
            // Curves that were not snapped are passed through unchanged.
            foreach (ITrimmedCurve curve in curves)
            {
                if (!firstPointMap.ContainsKey(curve) && !endPointMap.ContainsKey(curve))
                {
                    newCurves.Add(curve);
                }
                else
                {
                    Point3D pt;
                    // Snapped curves are sampled as a polyline, their end samples are replaced
                    // with the snapped points, and the samples are projected to surface UV so that
                    // the rebuilt spline lies on the face. If spline creation returns null, the
                    // unsnapped curve is used.
                    Point3D[] pts = curve.GetPolyline(PolylineAccuracy.Line);
                    if (firstPointMap.TryGetValue(curve, out pt))
                    {
                        pts[0] = pt;
                    }
                    if (endPointMap.TryGetValue(curve, out pt))
                    {
                        pts[pts.Length - 1] = pt;
                    }

                    var ptsUV = new List<ParamUV>();
                    for (int l = 0; l < pts.Length; ++l)
                        ptsUV.Add(s.ProjectPoint(pts[l]).Param);
                    ITrimmedCurve spCurve = DefaultModeler.Modeler.CreateSplineUV(ptsUV, s);
                    if (spCurve != null)
                        newCurves.Add(spCurve);
                    else
                        newCurves.Add(curve);
                }
            }

            ICollection<INominalFace> newfaces;
            ICollection<INominalEdge> newEdges;

            // try SplitFaceWithConnectedCurves first
            // if there still problem then go back to the old way
            if (!SplitFaceHelper.SplitFaceWithConnectedCurves(nomFace, newCurves, tolLength, nomBodyTracker, out newfaces, out newEdges))
            {
                // Fallback split. Its resulting faces are collected here but not used further by
                // this method.
                newfaces = new List<INominalFace>();
                SplitFaceHelper.SplitFaceWithCurves(nomFace, newCurves, newfaces as List<INominalFace>, nomBodyTracker);
            }
        }

        /// <summary>
        /// Decides whether projected curves reach into the area that extension added to a one-face
        /// offset body, and trims that body to just those regions. It returns false when the body
        /// does not have exactly one face. Otherwise it splits that face with the original boundary
        /// plus the projected curves, deletes the other faces, and returns true when any face is
        /// left. The body is changed in place.
        /// </summary>
        public static bool HasNewFaceCreatedWithOffseting(INominalFace nomOriFace, ICollection<ITrimmedCurve> outerLoopCurves, ISolidBody offsetBody, ICollection<ITrimmedCurve> projectedCurves)
        {
            IFace face0;
            if (!offsetBody.Faces.TryGetSingleMember(out face0))
                return false;

            var curves = new List<ITrimmedCurve>();
            curves.AddRange(outerLoopCurves);
            curves.AddRange(projectedCurves);

            ICollection<IFace> newFaces;
            // The split returns the edges it created; they are copied into a list so faces can be
            // tested against them.
            IList<IEdge> splitEdges = new List<IEdge>(SplitFaceHelper.SplitFacesWithCurves(new List<IFace>() { face0 }, curves, null, out newFaces).Values);

            ICollection<IFace> deleteFaces = new List<IFace>();
            foreach (IFace face in newFaces)
            {
                if (face.IsDeleted)
                    continue;
                bool isOriginalFace = true;
                bool isProjectedRegion = false;
                foreach (IEdge edge in face.Edges)
                {
                    // A face is kept only when every edge it has came from the split, and at least
                    // one edge midpoint lies outside the original face, that is, in the extended
                    // strip.
                    if (!splitEdges.Contains(edge))
                    {
                        isOriginalFace = false;
                    }
                    if (!((IDesignFace)nomOriFace).ModelerFace.ContainsPoint(edge.MidPoint))
                    {
                        isProjectedRegion = true;
                    }
                }
                if (isOriginalFace && isProjectedRegion)
                    continue;
                deleteFaces.Add(face);
            }

            offsetBody.DeleteFaces(deleteFaces, null, null);
            return offsetBody.Faces.Count > 0;
        }

        /// <summary>
        /// Inverts the curve-to-faces map into face-to-curves, dropping duplicate curves per face,
        /// and then splits faces. With zero or several offset faces, each non-deleted face's master
        /// is split by its curves moved to master space. With exactly one offset face, the face is
        /// split and any part of the projection that falls beyond it is added as new body material.
        /// </summary>
        public static void Project(IMultiValueDictionary<ITrimmedCurve, INominalFace> projectedCurvesToNomFaces, IDictionary<INominalFace, double> offsetFacesInfo, double imprintTol, INominalBodyTracker nomBodyTracker)
        {
            IMultiValueDictionary<INominalFace, ITrimmedCurve> sketchCurvesOnNominalFace = new MultiValueDictionary<INominalFace, ITrimmedCurve>();
            foreach (KeyValuePair<ITrimmedCurve, ICollection<INominalFace>> keyValuePair in projectedCurvesToNomFaces)
            {
                ITrimmedCurve curve = keyValuePair.Key;
                foreach (INominalFace face in keyValuePair.Value)
                {
                    if (!sketchCurvesOnNominalFace.ContainsKey(face) || !sketchCurvesOnNominalFace.GetValues(face).Contains(curve))
                        sketchCurvesOnNominalFace.Add(face, curve);
                }
            }

            // if project to multiple faces
            if (offsetFacesInfo.Count != 1)
            {
                foreach (KeyValuePair<INominalFace, ICollection<ITrimmedCurve>> keyValuePair in sketchCurvesOnNominalFace)
                {
                    INominalFace nomFace = keyValuePair.Key;
                    if (nomFace.IsDeleted)
                        continue;
                    // Curves arrive in occurrence space, and the split works on the master face,
                    // so each curve is mapped through the inverse transform.
                    Matrix m = nomFace.GetTransformFromMaster().Inverse;
                    ICollection<ITrimmedCurve> splitCurves = new List<ITrimmedCurve>();
                    foreach (ITrimmedCurve curve in keyValuePair.Value)
                    {
                        splitCurves.Add(TrimmedCurve.Create(curve, m));
                    }
                    SplitFaceWithCurves(nomFace.GetMaster<INominalFace>(), splitCurves, imprintTol, nomBodyTracker);
                }
            }
            else
            {
                foreach (KeyValuePair<INominalFace, double> offsetFaceInfo in offsetFacesInfo)
                {
                    INominalFace connectedSaveFace = offsetFaceInfo.Key;
                    INominalBody nomTargetBody = connectedSaveFace.Parent;
                    INominalFace nomTargetFaceMaster = connectedSaveFace.GetMaster<INominalFace>();
                    INominalBody parentMasterNomTargetBody = nomTargetBody.GetMaster<INominalBody>();
                    ISolidBody parentMasterTargetBody = parentMasterNomTargetBody.Form.Body;

                    double offsetDist = offsetFaceInfo.Value;

                    List<ITrimmedCurve> originalBoundary = new List<ITrimmedCurve>();

                    // The extended copy is built from master geometry with extension always on,
                    // using the offset distance stored for this face.
                    ISolidBody xyBody = CreateProjectionTargetBody(parentMasterTargetBody, ((IDesignFace)nomTargetFaceMaster).ModelerFace, true, offsetDist, originalBoundary);

                    Matrix m = offsetFaceInfo.Key.GetTransformFromMaster().Inverse;
                    ICollection<ITrimmedCurve> splitCurves = new List<ITrimmedCurve>();
                    // all given projected curves , connectedSaveFace, this face may cotains the split curves.
                    foreach (ITrimmedCurve curve in sketchCurvesOnNominalFace.GetValues(connectedSaveFace))
                    {
                        splitCurves.Add(TrimmedCurve.Create(curve, m));
                    }
                    INominalBody producedCopy = null;
                    // If the curves reach past the face, the trimmed copy becomes a new nominal
                    // body beside the target master, with its appearance set. Otherwise the copy
                    // is no longer needed and is disposed.
                    if (HasNewFaceCreatedWithOffseting(connectedSaveFace, originalBoundary, xyBody, splitCurves))
                    {
                        producedCopy = NominalBody.Create(parentMasterNomTargetBody.Parent, xyBody);
                        BodyAppearanceHelper bah = new BodyAppearanceHelper(producedCopy);
                        NominalBody.UpdateFillStyle(producedCopy);
                        bah.Apply(producedCopy);
                    }
                    else if (!xyBody.IsDeleted)
                    {
                        xyBody.Dispose();
                    }

    #region splitting faces

                    ICollection<INominalFace> newFaces;
                    // The target master face is split whether or not a copy was produced.
                    SplitFaceHelper.SplitFaceWithCurves(nomTargetFaceMaster, splitCurves, nomBodyTracker, out newFaces);

    #endregion

                    if (producedCopy != null)
                    {
                        ISolidBody producedCopyMasterBody = producedCopy.Form.Body;

                        // use Fuse to unite two bodies and solids
                        var tracker = new BodyTracker(nomTargetBody, producedCopy);
                        // Unites the new regions with the target body. If the first fuse fails,
                        // the copy is reversed and the fuse is tried once more; the result of that
                        // second try is not checked.
                        if (!nomTargetBody.Form.Body.Fuse(new[] { producedCopyMasterBody }, false, false, true, tracker, null))
                        { // if cannot fuse, reverse and do it again
                            producedCopyMasterBody.Reverse(tracker);
                            nomTargetBody.Form.Body.Fuse(new[] { producedCopyMasterBody }, false, false, true, tracker, null);
                        }
                    }
                }
            }
        }

        private static void MergeProjectedCurves(IMultiValueDictionary<ITrimmedCurve, INominalFace> multiValueDictionary)
        {
            // IGeo 11-9650 Merging projected curves causes cross faces
            if (multiValueDictionary.KeyCount != 2)
                return;

            // Runs only when the map holds exactly two curves. Candidates are open spline curves
            // that map to exactly one face, grouped by that face.
            ICollection<ITrimmedCurve> curves = multiValueDictionary.Keys.Filter(curve => curve.IsGeometry<ISpline>()
                    && !TrimmedCurve.IsClosed(curve) && multiValueDictionary.GetValues(curve).Count == 1);

            IMultiValueDictionary<INominalFace, ITrimmedCurve> faceSketchCurveDictionary = new MultiValueDictionary<INominalFace, ITrimmedCurve>();
            foreach (ITrimmedCurve curve in curves)
            {
                INominalFace nomFace = multiValueDictionary.GetValues(curve).GetFirstMember();
                faceSketchCurveDictionary.Add(nomFace, curve);
            }

            foreach (var keyValuePair in faceSketchCurveDictionary)
            {
                IList<double> parts;
                // When a face's curves merge into one smooth curve, they are replaced in the map
                // by the merged curve; if the merge returns null, the map is left unchanged for
                // that face.
                ITrimmedCurve mergedCurve = DefaultModeler.Modeler.MergeTrimmedCurvesSmooth(new List<ITrimmedCurve>(keyValuePair.Value), Accuracy.LengthAccuracy, out parts);
                if (mergedCurve != null)
                {
                    foreach (ITrimmedCurve curve in keyValuePair.Value)
                    {
                        multiValueDictionary.RemoveKey(curve);
                    }
                    multiValueDictionary.Add(mergedCurve, keyValuePair.Key);
                }
            }
        }

        public static void ProjectAndMerge(IMultiValueDictionary<ITrimmedCurve, INominalFace> projectedCurvesToNomFaces, IDictionary<INominalFace, double> offsetFacesInfo)
        {
            // Curve merging runs only on the ACIS modeler; splitting then uses LengthAccuracy as
            // the imprint tolerance and no body tracker.
            if (DefaultModeler.IsAcis)
                MergeProjectedCurves(projectedCurvesToNomFaces);
            Project(projectedCurvesToNomFaces, offsetFacesInfo, Accuracy.LengthAccuracy, null);
        }

        /// <summary>
        /// Finds where the body comes nearest to the curve and derives a projection direction
        /// there, in occurrence space. largestDist holds the best distance from earlier calls: a
        /// distance equal to it or farther returns false and leaves direction alone, so calling
        /// across several bodies keeps the nearest. Once a nearer span is found, largestDist is
        /// updated and the method returns true, even if direction is still zero.
        /// </summary>
        public static bool GetDefaultProjectDirection(INominalBody nomBody, ITrimmedCurve trimmedCurve, bool skipEdges, ref double? largestDist, ref Direction direction)
        {
            Matrix transFromMaster = nomBody.GetTransformFromMaster();
            ITrimmedCurve masterCurve = TrimmedCurve.Create(trimmedCurve, transFromMaster.Inverse);
            ISolidBody nomBodyMasterSolidBody = nomBody.GetMaster<INominalBody>().Form.Body;

            Point3D pt1, pt2;
            double distance;
            // The span is computed in master space: pt1 is the near point on the body and pt2 is
            // the near point on the curve.
            if (!DefaultModeler.Modeler.TryGetClosestSpan(nomBodyMasterSolidBody, masterCurve, out pt1, out pt2, out distance))
                return false;

            if (largestDist.HasValue && distance >= largestDist.Value)
                return false;
            largestDist = distance;

            if (!skipEdges)
            {
                foreach (IEdge edge in nomBodyMasterSolidBody.Edges)
                {
                    // At the first edge through pt1, an edge with a single face uses that face's
                    // normal. Any other edge uses the direction from the curve point towards the
                    // body point.
                    if (edge.ContainsPoint(pt1))
                    {
                        IFace face;
                        if (edge.Faces.TryGetSingleMember(out face))
                        {
                            direction = transFromMaster * FaceGeometry.Normal(face, pt1);
                            break;
                        }
                        direction = transFromMaster * (pt1 - pt2).Direction;
                        break;
                    }
                }
            }

            // Directions found so far, including one passed in by the caller, are kept; only a
            // zero direction falls through to these fallbacks.
            if (direction.IsZero)
            {
                // try to find from intersected faces
                Direction tangent = transFromMaster * masterCurve.ProjectPointToCurve(pt2).Tangent;
                double tangency = 0.0;
                foreach (IFace face in nomBodyMasterSolidBody.Faces)
                {
                    if (face.ContainsPoint(pt1))
                    {
                        Direction pt1FaceNormalDir = transFromMaster * FaceGeometry.Normal(face, pt1);
                        double tangencyTmp = Math.Abs(Vector.Dot(tangent, pt1FaceNormalDir));
                        // Among faces through pt1, the normal most perpendicular to the curve
                        // tangent wins, because the smaller |dot| is kept. With a tangent of
                        // (1,0,0), normals (0,0,1) and (0.6,0,0.8) give 0 and 0.6, so (0,0,1) is
                        // chosen.
                        if (direction.IsZero || tangency > tangencyTmp)
                        {
                            direction = pt1FaceNormalDir;
                            tangency = tangencyTmp;
                        }
                    }
                }
            }

            // A point curve has no meaningful tangent, so the curve-to-body direction is used for
            // it instead.
            if (direction.IsZero && masterCurve.Curve is IPointCurve)
            {
                direction = transFromMaster * (pt1 - pt2).Direction;
            }

            return true;
        }
    }
}
