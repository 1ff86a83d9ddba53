/*
 * Regenerates a nominal thread's geometry and also clips iso-arc polylines to an angular wedge
 * around an axis. UpdateGeometry first checks whether the thread, its threaded body or its size
 * choice has changed. If so, it tries each stored candidate edge or face through the
 * DoUpdateGeometry overloads, which find the paired face or edge, build new geometry inside a
 * modeler transaction and merge it into the form body. DoInsertNewGeometry then labels the new
 * faces and edges and deletes the old nominal children. The outcome, success or failure, is always
 * written back through NominalThreadDef.RecordUpdateResults so the next update can compare states.
 * The static clipping helpers flatten a polyline onto a plane normal to the axis, split each
 * segment where it crosses the two boundary rays, and keep only the pieces that PointIsClipped
 * rejects.
 */
using ElroNia;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;
using System.Collections.Generic;
using System;

namespace OblaLio
{
    public partial class NominalThread : NominalBody, INominalThread, IHasLinkedVisibility, INominalThreadMaster, INominalBodyMaster
    {
        /// <summary>
        /// Splits the polyline into runs that lie outside the wedge swept clockwise, viewed along
        /// the axis, from startDir to endDir. The tests run on copies projected into the
        /// axis-normal plane, but the output is built from the original 3D points. The boundary
        /// rays are 10×radius long from the axis origin, so only crossings within that distance
        /// split a segment.
        /// </summary>
        private static void CutIsoArcFromPolylineRendering(Matrix viewTransform, Point3D[] polyline, ILine axis, double radius, Direction startDir, Direction endDir, out IList<Point3D[]> polylines)
        {
            // With fewer than two points there is no segment to clip, so the shared empty list is
            // returned.
            if (polyline == null || polyline.Length < 2)
            {
                polylines = EmptyList<Point3D[]>.Default;
                return;
            }
            LazyList<Point3D[]> clippedPolylines = new LazyList<Point3D[]>();
            LazyList<Point3D> currentPolyline = new LazyList<Point3D>();
            // Plane through the axis origin with the axis direction as its normal; projecting into
            // it removes the axial component, so crossings can be tested in 2D.
            IPlane axisPerpPlane = new Plane(axis.Origin, axis.Direction);
            LineSegment startSegment = new LineSegment(axis.Origin, axis.Origin + 10 * radius * startDir.UnitVector);
            LineSegment endSegment = new LineSegment(axis.Origin, axis.Origin + 10 * radius * endDir.UnitVector);

            // prevPoint is in the plane
            Point3D prevPoint = axisPerpPlane.ProjectPoint(polyline[0]).Point;

            // Reused for every segment and cleared each time, instead of being allocated per
            // segment.
            LazyList<double> segCurveIPParams = new LazyList<double>();

            for (int i = 1; i < polyline.Length; i++)
            {
                // point is in the plane
                Point3D point = axisPerpPlane.ProjectPoint(polyline[i]).Point; 
                // The original segment runs parallel to the axis, so it projects to a single point
                // and cannot be intersected. That one point decides the whole segment. prevPoint
                // is already equal to point, so it needs no update.
                if (point == prevPoint)
                {
                    if (!PointIsClipped(axis, radius, startDir, endDir, point))
                    {
                        AddToPolyline(ref clippedPolylines, ref currentPolyline, polyline[i - 1], polyline[i]);
                    }
                    continue;
                }
                LineSegment currentSegment = new LineSegment(prevPoint, point);
                var intPointsStart = CurvesHelper.IntersectLineCurves(currentSegment, startSegment);
                var intPointsEnd = CurvesHelper.IntersectLineCurves(currentSegment, endSegment);
                int startIntCount = intPointsStart.Count;
                int endIntCount = intPointsEnd.Count;

                // With no boundary crossing, the segment lies wholly on one side of the wedge
                // edges, so its midpoint stands for the whole segment.
                if (startIntCount < 1 && endIntCount < 1)
                {
                    Point3D midSegPoint = currentSegment.MidPoint;
                    if (!PointIsClipped(axis, radius, startDir, endDir, midSegPoint))
                    {
                        AddToPolyline(ref clippedPolylines, ref currentPolyline, polyline[i - 1], polyline[i]);
                    }
                    prevPoint = point;
                    continue;
                }

                // The unprojected segment; sub-ranges found on the projected segment are carried
                // over to it as proportions.
                LineSegment realSegment = new LineSegment(polyline[i - 1], polyline[i]);

                // gather all of the internal parameterization on the curve, sort them
                segCurveIPParams.Clear();
                // The interval ends are included so the sorted parameters split the full segment.
                // Example: for interval [0,1] with one crossing at 0.4, the list is 0, 0.4, 1, and
                // the midpoints 0.2 and 0.7 are tested.
                segCurveIPParams.Add(currentSegment.Interval[0]);
                segCurveIPParams.Add(currentSegment.Interval[1]);
                // First refers to currentSegment, the first curve passed to IntersectLineCurves,
                // so these parameters are on the projected segment.
                foreach (var param in Walk.Over<ICurveCurveIntPoint>(intPointsStart, intPointsEnd))
                    segCurveIPParams.Add(param.First.Param);
                segCurveIPParams.Sort(Comparer<double>.Default);

                // go through our sorted internal parameterization
                for (int j = 1; j < segCurveIPParams.Count; j++)
                {
                    // Each sub-range between two neighbouring crossings lies wholly on one side,
                    // so its midpoint decides whether the piece is kept.
                    double interiorPoint = (segCurveIPParams[j - 1] + segCurveIPParams[j]) / 2;
                    Point3D evaluatedPoint = currentSegment.Evaluate(interiorPoint).Point;

                    if (!PointIsClipped(axis, radius, startDir, endDir, evaluatedPoint))
                    {
                        // The parameters are turned into fractions of the projected interval,
                        // because realSegment has its own length and interval; the same fraction
                        // gives the matching 3D point.
                        double tp1 = NominalThreadHelper.GetProportionWithDegeneracyCheck(currentSegment.Interval, segCurveIPParams[j - 1]);
                        double tp2 = NominalThreadHelper.GetProportionWithDegeneracyCheck(currentSegment.Interval, segCurveIPParams[j]);
                        // we're good. add to polylines
                        AddToPolyline(ref clippedPolylines, ref currentPolyline, realSegment.EvalProportion(tp1).Point, realSegment.EvalProportion(tp2).Point);
                    }
                }
                // prevPoint only advances after a real, non-degenerate segment has been processed.
                prevPoint = point;
            }

            // Flushes the run still being built; earlier runs were flushed by AddToPolyline
            // whenever the chain broke.
            if (currentPolyline.Count > 0)
                clippedPolylines.Add(currentPolyline.ToArray());
            polylines = clippedPolylines.List;
        }

        /// <summary>
        /// Returns true when testPoint's radial direction lies within the clockwise range from
        /// startDir to endDir, viewed along the axis. Points on the axis, points exactly on either
        /// boundary direction, and any failed angle computation count as not clipped. Example: if
        /// endDir is 90° clockwise from startDir, a point at 45° is clipped and one at 180° is
        /// kept.
        /// </summary>
        private static bool PointIsClipped(ILine axis, double radius, Direction startDir, Direction endDir, Point3D testPoint)
        {
            // project the test point directly onto the line to get the direction
            Direction dirToTestPoint = (testPoint - axis.ProjectPoint(testPoint).Point).Direction;
            // A point on the axis line has no radial direction, so it cannot be placed in the
            // wedge.
            if (dirToTestPoint.IsZero)
                return false;

            if (dirToTestPoint == startDir)
                return false;

            if (dirToTestPoint == endDir)
                return false;

            double angle0;
            if (!Vector.TryGetAngleClockwiseViewedInDir(startDir, dirToTestPoint, axis.Direction, out angle0))
                return false;

            double arcAngle;
            if (!Vector.TryGetAngleClockwiseViewedInDir(startDir, endDir, axis.Direction, out arcAngle))
                return false;
            // The wedge is the angle range from 0 at startDir to arcAngle at endDir, so the test
            // point's own clockwise angle from startDir is checked against it.
            Interval includedRange = new Interval(0, arcAngle);
            return includedRange.Contains(angle0);
        }

        /// <summary>
        /// Appends one kept segment. If the current run does not end at startPnt, the chain is
        /// broken: the run is flushed to clippedPolylines and a new one begins.
        /// </summary>
        private static void AddToPolyline(ref LazyList<Point3D[]> clippedPolylines, ref LazyList<Point3D> currentPolyline, Point3D startPnt, Point3D endPnt)
        {
            int count = currentPolyline.Count;
            if (count > 0 && currentPolyline[count - 1] != startPnt)
            {
                clippedPolylines.Add(currentPolyline.ToArray());
                currentPolyline.Clear();
                // Resetting count makes a new run always take its end point, even for a
                // zero-length segment, so it starts with two entries. A zero-length segment added
                // to an existing run contributes only its start point.
                count = 0; // new line in polyline
            }
            currentPolyline.Add(startPnt);
            if (count == 0 || endPnt != startPnt)
                currentPolyline.Add(endPnt);
        }

        /// <summary>
        /// Builds a triangle with its apex at the start of the axis as projected onto the body's
        /// bounding box. Its two legs have the box diameter as their length and run along startDir
        /// and endDir. It fails, with default outputs, when the form body or its box is empty.
        /// </summary>
        private bool TryCreateIsoArcClippingSegments(ILine axis, Direction startDir, Direction endDir, out LineSegment seg1, out LineSegment seg2, out LineSegment seg3, out ITrimmedCurve trajectory)
        {
            ISolidBody body = Form.Body;
            if (body == null || body.IsEmpty)
                return TryGetHelper.Failed<LineSegment, LineSegment, LineSegment, ITrimmedCurve>(out seg1, out seg2, out seg3, out trajectory);
            Box boundingBox = body.GetBoundingBox(Matrix.Identity);
            if (boundingBox.IsEmpty)
                return TryGetHelper.Failed<LineSegment, LineSegment, LineSegment, ITrimmedCurve>(out seg1, out seg2, out seg3, out trajectory);
            double diameter = boundingBox.Diameter;
            trajectory = NominalThreadGeometryHelper.ProjectLineToBox(boundingBox, axis);
            Point3D startpoint = trajectory.StartPoint;
            Point3D startPoint = startpoint + diameter * startDir.UnitVector;
            Point3D endPoint = startpoint + diameter * endDir.UnitVector;
            seg1 = new LineSegment(startpoint, startPoint);
            seg2 = new LineSegment(startPoint, endPoint);
            seg3 = new LineSegment(endPoint, startpoint);
            return true;
        }

        /// <summary>
        /// Makes a trimmed sheet from the three triangle edges in the plane at the trajectory
        /// start, normal to the axis, then extrudes it along the trajectory. It returns null if the
        /// segments or the sheet cannot be made. The sheet is disposed by the using block, while
        /// the extruded body goes to the caller.
        /// </summary>
        private ISolidBody CreateIsoArcClippingBody(ILine axis, Direction startDir, Direction endDir)
        {
            ITrimmedCurve trajectory;
            LineSegment seg1, seg2, seg3;
            if (!TryCreateIsoArcClippingSegments(axis, startDir, endDir, out seg1, out seg2, out seg3, out trajectory))
                return null;
            IPlane ipplane = new Plane(trajectory.StartPoint, axis.Direction);
            IModel clippingModel = DefaultModeler.Modeler.CreateModel();
            using (ISolidBody clippingSheetBody = clippingModel.CreateTrimmedSheet(ipplane, new ITrimmedCurve[] { seg1, seg2, seg3 }, Accuracy.LengthAccuracy))
            {
                if (clippingSheetBody == null)
                    return null;
                return clippingModel.ExtrudeSketch(new ITrimmedCurve[] { trajectory }, clippingSheetBody, null, false, 1E-08, true, null);
            }
        }

        #region Linked Visibility

        /// <summary>
        /// Visibility follows a parent, and the parent used is the threaded body rather than the
        /// usual one.
        /// </summary>
        VisibilityLinkageType IHasLinkedVisibility.LinkedVisibilityType
        {
            get { return VisibilityLinkageType.Parent; }
        }

        bool IHasLinkedVisibility.HasSpecialVisibilityParent
        {
            get { return true; }
        }

        IHasVisibility IHasLinkedVisibility.SpecialVisibilityParent
        {
            get { return ThreadedBody; }
        }
        #endregion

        #region Update Support

        /// <summary>
        /// Wraps the edge as reference geometry and registers it with the thread definition as a
        /// candidate for later updates.
        /// </summary>
        private void AddThreadGeometryCandidate(INominalEdge nomEdge)
        {
            var refGeo = new ThreadReferenceGeometry(nomEdge);
            NominalThreadDef.AddThreadGeometryCandidate(refGeo);
        }
        /// <summary>
        /// isEnd is stored with the face so the face overload of DoUpdateGeometry can receive it
        /// again.
        /// </summary>
        private void AddThreadGeometryCandidate(INominalFace nomFace, bool isEnd)
        {
            var refGeo = new ThreadReferenceGeometry(nomFace, isEnd);
            NominalThreadDef.AddThreadGeometryCandidate(refGeo);
        }

        /// <summary>
        /// Compares a master's current update state with the last recorded one and returns the new
        /// states through the out parameters. A null or deleted master counts as out of date, with
        /// empty states. An empty recorded state means the last update failed, so the master is
        /// also treated as out of date.
        /// </summary>
        private static bool IsOutOfDateWith(INominalBodyMaster refNomBodyMaster, ObjectId lastUpdateState, ChangeState lastChangeState,
                                     out ObjectId newUpdateState, out ChangeState newChangeState)
        {
            if (refNomBodyMaster == null || refNomBodyMaster.IsDeleted)
            {
                newUpdateState = ObjectId.Empty;
                newChangeState = null;
                return true;
            }
            newUpdateState = refNomBodyMaster.Definition.UpdateState;
            newChangeState = refNomBodyMaster.Definition.ChangeState;

            if (lastUpdateState == ObjectId.Empty)
                return true; // -> the last update did not work

            if (newUpdateState == lastUpdateState)
                return false; // -> no changes

            // The body may be out of date because its body was changed by something like a
            // translation.  For our purposes, we don't care about simply transformed bodies,
            // since our coordinates are relative.  Here we handle the case where the design body's
            // update state is out of date but no actual change occurred.
            if (lastChangeState != null)
            {
                Matrix matrix;
                if (ReferenceEquals(lastChangeState, newChangeState))
                    return false; // -> no changes
                if (refNomBodyMaster.TryGetTransformChange(lastChangeState, out matrix) && matrix.IsIdentity)
                    return false; // not really out of date -> no changes
            }
            return true; // The body is really out of date
        }

        /// <summary>
        /// Regenerates thread geometry only when something it depends on has changed. Candidates
        /// are tried in order until one succeeds, and the update results are always recorded, so
        /// the stored states stay current either way.
        /// </summary>
        public void UpdateGeometry(bool abortOnError)
        {
            LogThreadFirstEncountered();

            INominalBody refNomBody = ThreadedBody;
            Matrix ignoredTransform;
            INominalBodyMaster refNomBodyMaster = (refNomBody == null) ? null : refNomBody.GetMaster(out ignoredTransform);

            ObjectId newThreadedBodyUpdateState;
            ChangeState newThreadedBodyChangeState;
            ObjectId newUpdateState;
            ChangeState newChangeState;

            // The thread is checked against its own master state as well as the threaded body's,
            // because a change in either one invalidates the geometry.
            bool isThreadOutOfDate = NominalThread.IsOutOfDateWith(this, NominalThreadDef.LastUpdateState, NominalThreadDef.LastChangeState,
                        out newUpdateState, out newChangeState);
            bool isThreadedBodyOutOfDate = NominalThread.IsOutOfDateWith(refNomBodyMaster,
                                  NominalThreadDef.LastThreadedBodyUpdateState, NominalThreadDef.LastThreadedBodyChangeState,
                                  out newThreadedBodyUpdateState, out newThreadedBodyChangeState);

            INominalThreadSizeChoiceFallbackData fallbackData = NominalThreadDef.SizeChoiceFallbackData;
            // A changed size choice forces an update even when both bodies are unchanged.
            bool isSizeChoiceChanged = SizeChoice != null && SizeChoice.HasChanged(fallbackData);

            // If the thread and threaded body are up to date, don't bother trying to update
            if (!isThreadOutOfDate && !isThreadedBodyOutOfDate && !isSizeChoiceChanged)
            {
                // We are going to mark our state as up-to-date, but make sure all of our tracked
                // states are also up-to-date.  Obviously the thread is up to date since we're going
                // to record new states for it. 
                NominalThreadDef.RecordUpdateResults(IsSatisfied, newThreadedBodyUpdateState, newThreadedBodyChangeState, EffectiveThreadType,
                                      EffectiveOffset, Definition.StartPointForDepth, fallbackData,
                                      NominalThreadDef.LastSeedThreadedEdge, NominalThreadDef.LastSeedThreadedFace);
                return;
            }

            // Defaults used if the candidate list is empty; the failure branch below replaces them
            // with the prior values anyway.
            bool isSatisfied = false;
            double offset = EffectiveOffset;
            Point3D? newStartPointForDepth = null;
            INominalThreadSizeChoiceFallbackData updatedFallbackData = fallbackData;
            INominalEdge lastSeedEdge = null;
            INominalFace lastSeedFace = null;
            IMoniker<INominalEdge> lastSeedEdgeMoniker;
            IMoniker<INominalFace> lastSeedFaceMoniker;

            foreach (var threadGeometryCandidate in ThreadGeometryCandidates)
            {
                // If we're successful in updating, we set isSatified.  Otherwise, we loop
                // through until we find something that works.  If we never satisfy with
                // some geometry, we fall back to using our prior last seed edges or faces.
                IGeometric threadGeo = threadGeometryCandidate.Key;
                // Edge candidates go through the edge overload, which also reports the paired
                // face. Face candidates pass their stored end flag and get the paired edge back.
                // On failure the out values are reset by TryGetHelper.Failed.
                if (threadGeo is INominalEdge)
                {
                    lastSeedEdge = (INominalEdge)threadGeo;
                    isSatisfied = DoUpdateGeometry(lastSeedEdge, out offset, out newStartPointForDepth,
                                                 out updatedFallbackData, out lastSeedFace);
                }
                else if (threadGeo is INominalFace)
                {
                    lastSeedFace = (INominalFace)threadGeo;
                    isSatisfied = DoUpdateGeometry(lastSeedFace, threadGeometryCandidate.Value.Value, out offset, out newStartPointForDepth,
                                                 out updatedFallbackData, out lastSeedEdge);
                }

                if (isSatisfied)
                    break;
            }

            if (!isSatisfied)
            {
                // We didn't succeed, so we'll record the current/prior parameters
                // in the idea that this thread might be used in a different place where this
                // thread is good.
                offset = EffectiveOffset;
                updatedFallbackData = fallbackData;
                newStartPointForDepth = Definition.StartPointForDepth;
                lastSeedEdgeMoniker = Definition.LastSeedThreadedEdge;
                lastSeedFaceMoniker = Definition.LastSeedThreadedFace;
            }
            else
            {
                // A successful attempt may leave one seed unset; the previously recorded moniker
                // is kept in that case.
                lastSeedEdgeMoniker = (lastSeedEdge == null) ? Definition.LastSeedThreadedEdge : lastSeedEdge.Moniker;
                lastSeedFaceMoniker = (lastSeedFace == null) ? Definition.LastSeedThreadedFace : lastSeedFace.Moniker;
            }

            // Make sure to record these, even if we weren't successful.
            NominalThreadDef.RecordUpdateResults(isSatisfied, newThreadedBodyUpdateState, newThreadedBodyChangeState, EffectiveThreadType,
                                  offset, newStartPointForDepth, updatedFallbackData,
                                  lastSeedEdgeMoniker, lastSeedFaceMoniker);
        }

        /// <summary>
        /// Checks that the edge can carry a thread and gets its cylindrical face. After a
        /// successful rebuild it registers both the edge and the face as candidates, the face with
        /// the computed outward flag.
        /// </summary>
        private bool DoUpdateGeometry(INominalEdge nomEdge, out double signedOffset, out Point3D? newStartPointForDepth,
                                   out INominalThreadSizeChoiceFallbackData sizeChoiceFallbackData,
                                   out INominalFace newLastSeedFace)
        {
            INominalFace cylNomFaceIn;
            if (!NominalThreadGeometryHelper.CanThreadEdge(nomEdge, out cylNomFaceIn))
                return TryGetHelper.Failed<double, INominalThreadSizeChoiceFallbackData, Point3D?, INominalFace>(out signedOffset, out sizeChoiceFallbackData, out newStartPointForDepth, out newLastSeedFace);

            bool isThreadOut;
            if (!DoUpdateGeometry(nomEdge, cylNomFaceIn, out isThreadOut, out signedOffset, out newStartPointForDepth, out sizeChoiceFallbackData))
                return TryGetHelper.Failed<double, INominalThreadSizeChoiceFallbackData, Point3D?, INominalFace>(out signedOffset, out sizeChoiceFallbackData, out newStartPointForDepth, out newLastSeedFace);

            AddThreadGeometryCandidate(nomEdge);
            AddThreadGeometryCandidate(cylNomFaceIn, isThreadOut);
            newLastSeedFace = cylNomFaceIn;
            return true;
        }

        /// <summary>
        /// Mirror of the edge overload, starting from a face.
        /// </summary>
        private bool DoUpdateGeometry(INominalFace nomFace, bool isEnd, out double signedOffset, out Point3D? newStartPointForDepth,
                                   out INominalThreadSizeChoiceFallbackData sizeChoiceFallbackData,
                                   out INominalEdge newLastSeedEdge)
        {
            INominalEdge nomEdge;
            if (!NominalThreadGeometryHelper.CanThreadFace(nomFace, isEnd, out nomEdge))
                return TryGetHelper.Failed<double, INominalThreadSizeChoiceFallbackData, Point3D?, INominalEdge>(out signedOffset, out sizeChoiceFallbackData, out newStartPointForDepth, out newLastSeedEdge);

            // isEnd is overwritten here by the value the geometry build computes, so the flag
            // registered below is the new one, not the one passed in.
            if (!DoUpdateGeometry(nomEdge, nomFace, out isEnd, out signedOffset, out newStartPointForDepth, out sizeChoiceFallbackData))
                return TryGetHelper.Failed<double, INominalThreadSizeChoiceFallbackData, Point3D?, INominalEdge>(out signedOffset, out sizeChoiceFallbackData, out newStartPointForDepth, out newLastSeedEdge);

            AddThreadGeometryCandidate(nomFace, isEnd);
            AddThreadGeometryCandidate(nomEdge);
            newLastSeedEdge = nomEdge;
            return true;
        }

        /// <summary>
        /// The current child edges and faces are copied before anything changes, so they can be
        /// used when labeling the new geometry and deleted afterwards. The new geometry is built
        /// inside a transaction that is committed only on success; an early return leaves it
        /// uncommitted. newBody is disposed once it has been inserted.
        /// </summary>
        private bool DoUpdateGeometry(INominalEdge threadedNomEdge, INominalFace threadedNomFace, out bool isEnd, out double signedOffset, 
                                      out Point3D? newStartPointForDepth, out INominalThreadSizeChoiceFallbackData sizeChoiceFallbackData)
        {
            IDictionary<IFace, NominalThreadFaceUpdateCategory> faceDict;
            List<ICurve> sheetRootCurves;
            ILine outwardAxisLine;
            Direction xDir;
            ISolidBody newBody;
            FaceReplacementTracker tracker;

            List<INominalEdge> oldNomEdges = new List<INominalEdge>(GetChildren<INominalEdge>());
            List<INominalFace> oldNomFaces = new List<INominalFace>(GetChildren<INominalFace>());

            using (ModelerTransaction transaction = new ModelerTransaction())
            {
                if (!DoCreateNewGeometry(threadedNomEdge, threadedNomFace, out tracker, out faceDict, out sheetRootCurves, out outwardAxisLine,
                                              out xDir, out isEnd, out signedOffset, out newStartPointForDepth,
                                              out newBody, out sizeChoiceFallbackData))
                    return false;
                transaction.Commit();
            }

            using (newBody)
            {
                DoInsertNewGeometry(threadedNomEdge, threadedNomFace, tracker, faceDict, sheetRootCurves, outwardAxisLine, xDir,
                                                    oldNomEdges, oldNomFaces, signedOffset, newBody);
            }
            return true;
        }

        /// <summary>
        /// Clears the existing thread geometry and merges newBody into the form body. It then
        /// classifies, separates and labels the resulting faces and edges using the tracker and
        /// faceDict, and deletes the old nominal children last.
        /// </summary>
        private void DoInsertNewGeometry(INominalEdge threadedNomEdge, INominalFace threadedNomFace, FaceReplacementTracker tracker, 
                                         IDictionary<IFace, NominalThreadFaceUpdateCategory> faceDict, List<ICurve> sheetRootCurves,
                                         ILine outwardAxisLine, Direction xDir,
                                         List<INominalEdge> oldNomEdges, List<INominalFace> oldNomFaces,
                                         double signedOffset, ISolidBody newBody)
        {
            NominalThreadGeometryHelper.CleanNominalBody(this);

            ISolidBody bodyClosestToRoot = Form.Body;
            if (OuterShellBody != null)
                ModelerHelper.CleanSolidBody(OuterShellBody);

            ISolidBody[] newBodyArr = new ISolidBody[] { newBody };

            // Because of short-circuiting, CombineDisjoint runs only on an empty body. If the body
            // is not empty, or the combine fails, the code falls through to the fuse branch.
            if (bodyClosestToRoot.IsEmpty && bodyClosestToRoot.CombineDisjoint(newBodyArr, true, tracker))
            {
                // After a disjoint combine, the body is split into manifold pieces and recombined.
                var separatedBodies = bodyClosestToRoot.SeparateManifold(new SeparateOptions());
                bodyClosestToRoot.CombineDisjoint(separatedBodies, true, tracker);
            }
            else
            {
                // if this fuse fails, we'll get a body overlap and we'll instead need to do a forced boolean.
                if (!bodyClosestToRoot.Fuse(newBodyArr, true, true, true, tracker))
                {
                    // This is mostly copied from the nominal body's solid body update.
                    if (newBody != null && !newBody.IsDeleted)
                    {
                        BooleanOperation operation;
                        // The boolean uses the default operation; disjoint handling is chosen from
                        // that operation.
                        operation = default(BooleanOperation);
                        BooleanOptions option = new BooleanOptions();
                        option.AllowNonManifold = true;
                        // An open result is accepted only when newBody itself is not closed.
                        option.AcceptOpenBody = !newBody.IsClosedBody;
                        option.AllowDisjoint = GetAllowDisjoint(operation);
                        option.DoBooleanOnlyIfIntersect = false;
                        foreach (ISolidBody solidBody in newBodyArr)
                        {
                            bodyClosestToRoot.Boolean(solidBody, operation, option, tracker);
                        }
                    }
                }
            }

            INominalBody threadedNomBody = threadedNomFace.Parent;

            // faceDict and the tracker are passed through every later step, so the order of
            // classifying, recording side faces, separating shell faces and labeling is kept as
            // written.
            ClassifyDerivedFaces(bodyClosestToRoot, tracker, faceDict);

            IDictionary<IEdge, OriginalOppositeFaces> edgeToSideFaces;
            RecordOriginalSideFaces(bodyClosestToRoot, threadedNomBody.Form.Body, tracker, out edgeToSideFaces);

            ISolidBody newShellBody;
            SeparateOuterShellFaces(bodyClosestToRoot, faceDict, tracker, out newShellBody);

            // A positive signed offset marks the thread as well formed for edge classification;
            // zero or negative does not.
            bool isWellFormed = signedOffset > 0;
            var edgeDict = NominalThreadGeometryHelper.ClassifyThreadEdges(bodyClosestToRoot, faceDict, sheetRootCurves, outwardAxisLine, 
                                                                           threadedNomFace, isWellFormed);

            LabelFaces(this, outwardAxisLine, xDir, bodyClosestToRoot, oldNomFaces, faceDict);
            LabelEdges(this, outwardAxisLine, xDir, bodyClosestToRoot, oldNomEdges, threadedNomBody, edgeDict, edgeToSideFaces);

            // Anything the face and edge labeling did not name gets a generic label here.
            NominalBody.LabelUnlabeledBodyGeometry(this, LabelOptions.LabelAll);

            // Shell faces that were separated out are merged into the outer shell body in the same
            // way: a disjoint combine plus manifold split when it is empty, otherwise a fuse.
            if (newShellBody != null)
            {
                ISolidBody solidShellBody = DemandOuterShellBody();
                if (solidShellBody.IsEmpty && solidShellBody.CombineDisjoint(new ISolidBody[] { newShellBody }, true, tracker))
                {
                    var separatedBodies = solidShellBody.SeparateManifold(new SeparateOptions());
                    solidShellBody.CombineDisjoint(separatedBodies, true, tracker);
                }
                else
                {
                    solidShellBody.Fuse(new ISolidBody[] { newShellBody }, true, true, true, tracker);
                }
            }
            RecordThreadedFaceBoxUVs(threadedNomBody, tracker, newShellBody);

            // Old children are deleted only after labeling, because LabelFaces and LabelEdges
            // received them as references.
            foreach (INominalFace oldNomFace in oldNomFaces)
                oldNomFace.Delete();
            foreach (INominalEdge oldNomEdge in oldNomEdges)
                oldNomEdge.Delete();
        }
        #endregion

        /// <summary>
        /// Rebuilds the map from the threaded body's nominal faces to UV boxes. For each outer
        /// shell face, it finds the original faces the tracker links to it that still belong to the
        /// threaded body's form. The map is cleared first, so with no threaded body or no new shell
        /// body it ends up empty.
        /// </summary>
        private void RecordThreadedFaceBoxUVs(INominalBody threadedNomBody, FaceReplacementTracker tracker, ISolidBody newShellBody)
        {
            ThreadedFaces.Clear();
            if (threadedNomBody != null && newShellBody != null)
            {
                INominalForm nomForm = threadedNomBody.Form;
                foreach (IFace currentFace in OuterShellBody.Faces)
                {
                    ICollection<IFace> trackedOldFaces = tracker.OriginalItems(currentFace);
                    if (trackedOldFaces == null)
                        continue;

                    foreach (IFace oldFace in trackedOldFaces)
                    {
                        // Only live faces on the threaded body's own form body are mapped; tracked
                        // faces from other bodies are skipped.
                        if (oldFace == null || oldFace.IsDeleted || oldFace.Body != nomForm.Body)
                            continue;

                        INominalFace nomFaceCurrent = nomForm.GetDesignFace(oldFace);

                        if (nomFaceCurrent != null)
                        {
                            IFace currentModFace = nomFaceCurrent.ModelerFace;
                            BoxUV boxUVCurrent = MapBoxUV(currentFace, currentFace.BoxUV, currentModFace);
                            // If several shell faces derive from the same nominal face, the last
                            // one processed sets its entry.
                            ThreadedFaces[nomFaceCurrent] = boxUVCurrent;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Maps a UV box on fromFace onto toFace, passing fromFace's surface and its full UV box to
        /// the general overload.
        /// </summary>
        public static BoxUV MapBoxUV(IFace fromFace, BoxUV fromFaceTestBoxUV, IFace toFace)
        {
            return MapBoxUV(fromFace.Surface, fromFace.BoxUV, fromFaceTestBoxUV, toFace);
        }
    }
}
