/*
 * Moves selected control points of sketch curves and of model faces by a geometry mapping,
 * optionally producing copies instead of editing in place. Face points are handled by the static
 * TransformFaceControlPoints, which rewrites each face's NURBS control net and replaces the face
 * geometry on its body. Curve points go through TransformControlPoints, which builds one
 * DragControlPointsCommand per sketch curve container, hands it the mapping through Update, and
 * executes it. The session then drives Prepare, Apply and Complete in turn. Apply rebuilds each
 * spline and submits all edits as one sketch curve modification, and its resultPoints feed the
 * caller's new selection.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Sketch;
using OblaLio.Geometry;
using OblaLio.UserInterface;
using OblaLio.Collections;
using OblaLio.Modeler;

namespace OblaLio.Commands
{
    /// <summary>
    /// Command that drags curve control points.
    /// Also transforms control points on faces.
    /// </summary>
    public class DragControlPointsCommand : ContextCommand, ICommand, ICommandReplayable
    {
        /// <summary>
        /// Nothing is computed here; the drag context and the per-curve grouping are only built
        /// later in Prepare. inFirstDrag starts true so the first DynamicEvaluate call in Apply is
        /// told it is the initial drag.
        /// </summary>
        public DragControlPointsCommand(IRootContext rootContext, IInteractionContext context, ICollection<ICurveControlPoint> controlPoints)
            : base(rootContext)
        {
            this.context = context;
            this.controlPoints = controlPoints;
            curvesToClean = new List<IEvaluation>();
            inFirstDrag = true;
        }

        /// <summary>
        /// Custom transform face's control points.
        /// Add control point on face.
        /// </summary>
        public static void TransformFaceControlPoints(IInteractionContext context, IDictionary<IEvaluation, IOccurrence> masterToOcc, IGeometryMapping transMasterToMaster, bool copy, ICollection<IEvaluation> newSelection)
        {
            // masterToOcc is grouped by owning face, so each face's control net is rebuilt once
            // however many of its points were picked.
            var faceMap = DragCurvesCommand.GetGroupedByParent<INominalFace>(masterToOcc);
            MultiValueDictionary<INominalBody, NominalFaceGeometry> faceReplacements = new MultiValueDictionary<INominalBody, NominalFaceGeometry>();
            var map = new Dictionary<INominalFace, Set<Pair<int, int>>>();
            bool faceReplaced = false;
            foreach (var faceGroup in faceMap)
            {
                // Entries that are not face control points are dropped, and a face with none left
                // is skipped entirely.
                var controlPoints = new List<IFaceControlPoint>((IEnumerable<IFaceControlPoint>)Walk.Filter<IFaceControlPoint>((IEnumerable)faceGroup.Value));
                if (controlPoints.Count == 0)
                    continue;
                var master = Occurrence.GetMaster<INominalFace>(faceGroup.Key);
                IFace modelerFace = ((IDesignFace)master).ModelerFace;
                // A face that is not already NURBS is converted in place first, so GetNurbsData
                // below always has a control net to edit.
                if (!modelerFace.IsNurbs)
                {
                    using (var tracker = new BodyTracker(master.Parent, new INominalBody[0]))
                        modelerFace.ConvertToSplineInPlace((ITracker)tracker);
                }
                var nurbsData = modelerFace.GetNurbsData(false);
                UpdateNurbsDataFromNewCtrlPoints(transMasterToMaster, controlPoints, nurbsData);
                // The surface is rebuilt from the edited data; if the modeler returns null, the
                // face is left untouched and gets no map entry.
                ISurface nurbsSurface = DefaultModeler.Modeler.CreateBSplineSurface(nurbsData.uK, nurbsData.vK, nurbsData.uN, nurbsData.vN, nurbsData.uClosed, nurbsData.vClosed, nurbsData.uPeriodic, nurbsData.vPeriodic, nurbsData.uKnotsList, nurbsData.vKnotsList, nurbsData.controlsList, nurbsData.weightsList);
                if (nurbsSurface != null)
                {
                    Set<Pair<int, int>> adjustedCps = new Set<Pair<int, int>>();
                    map.Add(faceGroup.Key, adjustedCps);
                    // Degree raising is only considered when the original face had no
                    // discontinuities but the rebuilt surface, with a uK or vK of 2, now has some
                    // in that direction.
                    if (modelerFace.DiscontinuitiesU.Count == 0 && modelerFace.DiscontinuitiesV.Count == 0)
                    {
                        bool raisedU = nurbsData.uK == 2 && nurbsSurface.DiscontinuitiesU.Count > 0;
                        bool raisedV = nurbsData.vK == 2 && nurbsSurface.DiscontinuitiesV.Count > 0;
                        if (raisedU || raisedV)
                        {
                            BSplineMath.RaiseDegreeOneSurface(nurbsData, raisedU, raisedV);
                            // Periodicity conditions are reapplied after the raise, before the
                            // surface is created again from the altered data.
                            BSplineMath.SetPeriodicityConditions(nurbsData);
                            nurbsSurface = DefaultModeler.Modeler.CreateBSplineSurface(nurbsData.uK, nurbsData.vK, nurbsData.uN, nurbsData.vN, nurbsData.uClosed, nurbsData.vClosed, nurbsData.uPeriodic, nurbsData.vPeriodic, nurbsData.uKnotsList, nurbsData.vKnotsList, nurbsData.controlsList, nurbsData.weightsList);
                            faceReplaced = true;
                            // Raising the degree inserts control points, so each selected point's
                            // absolute index is shifted to where it now sits in the new net.
                            foreach (var controlPoint in controlPoints)
                            {
                                int u = controlPoint.AbsoluteIndex.First;
                                if (raisedU)
                                {
                                    // The shift is tested against nurbsData.uN as it stands after
                                    // RaiseDegreeOneSurface has run. Index 0 stays put, interior
                                    // indices move up by one, and the index equal to uN - 3 moves
                                    // up by two. For example, with uN = 10, u = 3 becomes 4, u = 7
                                    // becomes 9, and u = 0 stays 0.
                                    if (u > 0 && u < nurbsData.uN - 3)
                                        ++u;
                                    else if (u == nurbsData.uN - 3)
                                        u += 2;
                                }
                                int v = controlPoint.AbsoluteIndex.Second;
                                if (raisedV)
                                {
                                    if (v > 0 && v < nurbsData.vN - 3)
                                        ++v;
                                    else if (v == nurbsData.vN - 3)
                                        v += 2;
                                }
                                adjustedCps.Add(new Pair<int, int>(u, v));
                            }
                        }
                    }
                    // A surface that is not an IModelerSurface cannot be checked and is accepted.
                    // A self-intersecting one is rejected, so that face is neither copied nor
                    // replaced.
                    var modelerSurface = nurbsSurface as IModelerSurface;
                    if (modelerSurface == null || !modelerSurface.CheckSelfIntersection())
                    {
                        // When no degree raise happened, the set is still empty, and the original
                        // absolute indices are used. Assigning map[faceGroup.Key] is needed
                        // because a new set object replaces the one added earlier.
                        if (adjustedCps.Count == 0)
                        {
                            adjustedCps = new Set<Pair<int, int>>();
                            foreach (var controlPoint in controlPoints)
                                adjustedCps.Add(controlPoint.AbsoluteIndex);
                            map[faceGroup.Key] = adjustedCps;
                        }
                        // The identity parameter function keeps surface parameters unchanged
                        // between the old and the new face geometry.
                        NominalFaceGeometry faceGeom = new NominalFaceGeometry(master, nurbsSurface, master.IsReversed, (Func<ParamUV, ParamUV>)(p => p));
                        if (copy)
                        {
                            // In copy mode, the new geometry becomes a separate solid instead of
                            // replacing the face, and a null result aborts the command.
                            ISolidBody solidBody = ReplaceFaceHelper.CreateFaceCopy(faceGeom.GetFaceGeometry());
                            if (solidBody == null)
                                throw CommandException.Create(Properties.Resources.FailedToReplaceFaceGeometryException);
                            // The new body's first face supplies the control points. Those whose
                            // absolute index matches an adjusted index are selected through the
                            // equivalent occurrence of the original face.
                            foreach (var faceControlPoint in FaceControlPoint.GetFaceControlPoints(CollectionHelper.GetFirstMember<INominalFace>((IEnumerable<INominalFace>)NominalBody.CreateComplete(master.Parent, solidBody).Faces)))
                            {
                                if (adjustedCps.Contains(faceControlPoint.AbsoluteIndex))
                                    newSelection.Add((IEvaluation)Occurrence.GetEquivalentOccurrence<IFaceControlPoint>((IEvaluation)faceGroup.Key, faceControlPoint));
                            }
                            continue;
                        }
                        else
                        {
                            // Replacements are gathered per body, so each body's faces are all
                            // replaced in one call after the loop.
                            faceReplacements.Add(master.Parent, faceGeom);
                        }
                    }
                }
            }
            // Copies were already created and selected inside the loop, so nothing below applies
            // to them.
            if (copy)
                return;

            ModificationOptions copyWithGeometry = context.ModificationOptions;
            foreach (var pair in faceReplacements)
            {
                // The parent's current bodies are recorded here, so that bodies which appear only
                // because of the replacement can be found afterwards.
                var added = new Set<INominalBody>((ICollection<INominalBody>)pair.Key.Parent.Bodies);
                BodyAppearanceHelper appearanceHelper = new BodyAppearanceHelper(pair.Key);
                ICollection<INominalBody> replacedBodies;
                // A failed result is still reported to the status queue before the exception is
                // thrown.
                var result = FaceRelationship.ReplaceFaceGeometry(pair.Key, pair.Value, true, copyWithGeometry, out replacedBodies);
                Session.Current.StatusQueue.ReportStatus(result);
                if (!result.Success)
                    throw CommandException.Create(Properties.Resources.FailedToReplaceFaceGeometryException);
                appearanceHelper.Apply(replacedBodies);
                // Any body that is new since the snapshot and not among the replaced bodies also
                // receives the original appearance. Adding it to the set keeps a later pair from
                // applying the appearance to it again.
                foreach (INominalBody nominalBody in pair.Key.Parent.Bodies)
                {
                    if (!added.Contains(nominalBody))
                    {
                        if (!replacedBodies.Contains(nominalBody))
                            appearanceHelper.Apply(nominalBody);
                        added.Add(nominalBody);
                    }
                }
            }

            // Reselection is only needed when a degree raise renumbered control points. The old
            // selection then no longer points at the moved points.
            if (faceReplaced)
            {
                foreach (var faceIndices in map)
                {
                    // Faces deleted by the replacement are skipped, and indices that no longer
                    // resolve to a control point are ignored.
                    if (((IDeleteStateProvider)faceIndices.Key).IsDeleted)
                        continue;

                    foreach (var pair in faceIndices.Value)
                    {
                        var controlPoint = FaceControlPoint.GetFaceControlPoint(faceIndices.Key, FaceControlPoint.GetRelativeIndex(faceIndices.Key, pair));
                        if (controlPoint != null)
                            newSelection.Add((IEvaluation)controlPoint);
                    }
                }
            }
        }

        /// <summary>
        /// Update nurbsDataFromNewCtrlPoints.
        /// </summary>
        private static void UpdateNurbsDataFromNewCtrlPoints(IGeometryMapping transMasterToMaster, List<IFaceControlPoint> controlPoints, NurbsSurfaceData data)
        {
            // Each selected point's mapped position is written at its absolute index, keeping the
            // weight already stored there.
            ControlPoint[,] newPoints = data.ControlPoints;
            foreach (IFaceControlPoint controlPoint in controlPoints)
            {
                Pair<int, int> absoluteIndex = controlPoint.AbsoluteIndex;
                Point3D point3d = transMasterToMaster.Map(((IControlPoint)controlPoint).Point);
                newPoints[absoluteIndex.First, absoluteIndex.Second] = new ControlPoint(point3d, newPoints[absoluteIndex.First, absoluteIndex.Second].Weight);
            }
            // For a periodic direction, the seam rows are rebuilt whenever the row next to either
            // side of the seam has changed, so the surface stays smooth across the seam.
            if (FaceControlPoint.HideFaceSeams)
            {
                ControlPoint[,] originalPoints = data.ControlPoints;
                if (data.uPeriodic)
                {
                    for (int index = 0; index < data.vN; ++index)
                    {
                        ControlPoint controlPoint1 = newPoints[1, index];
                        ControlPoint controlPoint2 = newPoints[data.uN - 2, index];
                        if (!(controlPoint1.Position == originalPoints[1, index].Position) || !(controlPoint2.Position == originalPoints[data.uN - 2, index].Position))
                        {
                            // t is the original distance from seam row 0 to row 1, divided by the
                            // original distance between rows 1 and uN - 2. For example, if rows 1
                            // and uN - 2 were 4 apart and row 0 was 1 from row 1, t = 0.25. A zero
                            // span falls back to the midpoint.
                            double span = (originalPoints[data.uN - 2, index].Position - originalPoints[1, index].Position).Magnitude;
                            double t = span == 0.0 ? 0.5 : (originalPoints[0, index].Position - originalPoints[1, index].Position).Magnitude / span;
                            Point3D position = controlPoint1.Position + (controlPoint2.Position - controlPoint1.Position) * t;
                            // Row 0 and row uN - 1 get the same interpolated position, so both
                            // copies of the seam stay coincident.
                            newPoints[0, index] = new ControlPoint(position, newPoints[0, index].Weight);
                            newPoints[data.uN - 1, index] = new ControlPoint(position, newPoints[data.uN - 1, index].Weight);
                        }
                    }
                }
                if (data.vPeriodic)
                {
                    for (int index = 0; index < data.uN; ++index)
                    {
                        ControlPoint controlPoint1 = newPoints[index, 1];
                        ControlPoint controlPoint2 = newPoints[index, data.vN - 2];
                        if (!(controlPoint1.Position == originalPoints[index, 1].Position) || !(controlPoint2.Position == originalPoints[index, data.vN - 2].Position))
                        {
                            double span = (originalPoints[index, data.vN - 2].Position - originalPoints[index, 1].Position).Magnitude;
                            double t = span == 0.0 ? 0.5 : (originalPoints[index, 0].Position - originalPoints[index, 1].Position).Magnitude / span;
                            Point3D position = controlPoint1.Position + (controlPoint2.Position - controlPoint1.Position) * t;
                            newPoints[index, 0] = new ControlPoint(position, newPoints[index, 0].Weight);
                            newPoints[index, data.vN - 1] = new ControlPoint(position, newPoints[index, data.vN - 1].Weight);
                        }
                    }
                }
                // When both directions are periodic, the four corner points are set to where the
                // two diagonals through the corner's neighbours intersect. If the lines do not
                // intersect cleanly, the corners keep their values.
                if (data.uPeriodic && data.vPeriodic)
                {
                    ControlPoint controlPoint1 = newPoints[0, 1];
                    ControlPoint controlPoint2 = newPoints[1, 0];
                    ControlPoint controlPoint3 = newPoints[data.uN - 1, data.vN - 2];
                    ControlPoint controlPoint4 = newPoints[data.uN - 2, data.vN - 1];
                    LineSegment lineSegment1 = LineSegment.Create(controlPoint1.Position, controlPoint3.Position);
                    LineSegment lineSegment2 = LineSegment.Create(controlPoint2.Position, controlPoint4.Position);
                    Point3D point;
                    if (CurvesHelper.TryIntersectLines(lineSegment1.Line, lineSegment2.Line, out point) == LineIntersection.OK)
                    {
                        newPoints[0, 0] = new ControlPoint(point, newPoints[0, 0].Weight);
                        newPoints[0, data.vN - 1] = new ControlPoint(point, newPoints[0, data.vN - 1].Weight);
                        newPoints[data.uN - 1, 0] = new ControlPoint(point, newPoints[data.uN - 1, 0].Weight);
                        newPoints[data.uN - 1, data.vN - 1] = new ControlPoint(point, newPoints[data.uN - 1, data.vN - 1].Weight);
                    }
                }
            }
            data.ControlPoints = newPoints;
            // Weights that all equal 1 within 1E-15 are discarded, so the surface is treated as
            // non-rational. Any other weight keeps the whole list.
            if (data.weightsList != null)
            {
                bool isRational = false;
                foreach (double weight in data.weightsList)
                {
                    if (Accuracy.CompareWithTolerance(weight, 1.0, 1E-15, 1E-15) != 0)
                    {
                        isRational = true;
                        break;
                    }
                }
                if (!isRational)
                    data.weightsList = null;
            }
            BSplineMath.SetPeriodicityConditions(data);
        }

        /// <summary>
        /// Only curve control points are collected per container. Each non-empty group is run as
        /// its own executed command, so every container's edit is committed separately.
        /// </summary>
        public static void TransformControlPoints(IRootContext rootContext, IInteractionContext context, IDictionary<IEvaluation, IOccurrence> masterToOcc, IGeometryMapping transMasterToMaster, bool copy, ICollection<IEvaluation> newSelection)
        {
            var masterMap = DragCurvesCommand.GetGroupedByParent<ISketchCurveContainer>(masterToOcc);
            foreach (var master in masterMap)
            {
                List<ICurveControlPoint> controlPoints = new List<ICurveControlPoint>();
                foreach (var evaluation in master.Value)
                {
                    ICurveControlPoint controlPoint = evaluation as ICurveControlPoint;
                    if (controlPoint != null)
                        controlPoints.Add(controlPoint);
                }
                if (controlPoints.Count == 0)
                    continue;
                var command = new DragControlPointsCommand(rootContext, context, controlPoints);
                // Update has to run before ExecuteCommand, because Apply reads the transform and
                // the copy flag.
                command.Update(transMasterToMaster, copy);
                Session.Current.ExecuteCommand(command);
                // Only copies need to be reselected. When the container is an occurrence, each
                // result point is mapped back into that occurrence, and a null newSelection just
                // skips selection.
                if (copy)
                {
                    var occ = master.Key as ISketchCurveContainerOcc;
                    foreach (var result in command.resultPoints)
                    {
                        if (newSelection != null)
                        {
                            if (occ != null)
                                newSelection.Add(occ.GetEquivalentOccurrence<ICurveControlPoint>(result));
                            else
                                newSelection.Add(result);
                        }
                    }
                }
            }
        }
        #region implementation.

        private readonly ICollection<ICurveControlPoint> controlPoints;

        private readonly IInteractionContext context;

        private IGeometryMapping transform;

        private SketchDragContext dragContext;

        private bool copy;

        private readonly IList<IEvaluation> curvesToClean;

        private bool inFirstDrag;

        /// <summary>
        /// Filled by Prepare. Apply edits one spline per key, using the selected points listed
        /// under it.
        /// </summary>
        readonly MultiValueDictionary<ISketchCurve, ICurveControlPoint> groupedByCurve = new MultiValueDictionary<ISketchCurve, ICurveControlPoint>();

        /// <summary>
        /// See <see cref="ICommand.Name"/>.
        /// </summary>
        public string Name
        {
            get { return Properties.Resources.DragCurveCommandName; }
        }

        /// <summary>
        /// Update the transformation being applied to the control points.
        /// </summary>
        /// <param name="newMatrix">New matrix to be applied.</param>
        /// <param name="copy">Copy the curves.</param>
        public void Update(IGeometryMapping newMatrix, bool copy)
        {
            // Both values are read later by Apply: the mapping moves each point, and the copy flag
            // is passed to the modification command.
            transform = newMatrix;
            this.copy = copy;
        }

        /// <summary>
        /// Initialize the command's internal state.
        /// </summary>
        public void Prepare()
        {
            // initialize drag context
            foreach (ICurveControlPoint controlPoint in controlPoints)
            {
                groupedByCurve.Add(controlPoint.Parent, controlPoint);
            }
            // A set is used so that a container holding several dragged curves contributes its
            // curve list only once.
            Set<ISketchCurveContainer> containers = new Set<ISketchCurveContainer>();
            foreach (ISketchCurve curve in groupedByCurve.Keys)
                containers.Add(curve.Parent);
            IList<ISketchCurve>[] lists = new IList<ISketchCurve>[containers.Count];
            int i = 0;
            foreach (ISketchCurveContainer container in containers)
            {
                lists[i++] = container.SketchCurves;
            }
            // The drag context spans every curve in the affected containers, not only the dragged
            // ones, so connected curves can follow the drag.
            dragContext = new SketchDragContext(CompoundList<ISketchCurve>.Create(lists), context.SketchingPlane);
        }

        /// <summary>
        /// Resulting control points after Apply is called.
        /// </summary>
        private readonly Set<ICurveControlPoint> resultPoints = new Set<ICurveControlPoint>();

        /// <summary>
        /// Apply the command.
        /// </summary>
        public void Apply()
        {
            // resultPoints is cleared first, so it describes only the latest Apply.
            resultPoints.Clear();

            ModifiedCurveTable results = new ModifiedCurveTable();
            foreach (KeyValuePair<ISketchCurve, ICollection<ICurveControlPoint>> entry in groupedByCurve)
            {
                ISketchCurve curve = entry.Key;
                ICollection<ICurveControlPoint> points = entry.Value;

                // modify the curve control points
                ITrimmedCurve trimmedCurve = curve.TrimmedCurve;
                ISpline spline = trimmedCurve.GetGeometry<ISpline>();
                // Curves whose geometry is not a spline have no control net and are left
                // unchanged.
                if (spline == null)
                    continue;

                spline.GetNurbsData(out NurbsData data, out IList<ControlPoint> cps);
                Set<int> moveCps = new Set<int>();
                // Moved points are written into a copy of the list, so cps still holds the
                // original positions for the closed-curve comparison below.
                List<ControlPoint> newCps = new List<ControlPoint>(cps);
                foreach (ICurveControlPoint controlPoint in points)
                {
                    moveCps.Add(controlPoint.Index);
                    newCps[controlPoint.Index] = new ControlPoint(transform.Map(newCps[controlPoint.Index].Position), newCps[controlPoint.Index].Weight);
                }

                //ensure closed periodic splines stay consistent
                List<Pair<int, int>> pairs = new List<Pair<int, int>>();
                // For a closed curve, the first and last points are paired, as is each of the
                // first Degree points with its wrapped partner. For example, with 8 points and
                // degree 3 the pairs are (0,7), (0,5), (1,6) and (2,7).
                if (TrimmedCurve.IsClosed(trimmedCurve))
                {
                    pairs.Add(new Pair<int, int>(0, cps.Count - 1));
                    for (int i = 0; i < data.Degree; i++)
                        pairs.Add(new Pair<int, int>(i, cps.Count - data.Degree + i));
                }
                foreach (var pair in pairs)
                {
                    int cpI = pair.First;
                    int cpJ = pair.Second;
                    // Partners are linked only if they coincided before the move. The moved one is
                    // copied onto the other, and if both moved, the lower index wins.
                    if (cps[cpI] == cps[cpJ])
                    {
                        if (moveCps.Contains(cpI))
                        {
                            newCps[cpJ] = newCps[cpI];
                        }
                        else if (moveCps.Contains(cpJ))
                        {
                            newCps[cpI] = newCps[cpJ];
                        }
                    }
                }

                // The new spline keeps the original knot data and the original trimming interval;
                // only the control points change.
                ISpline newSpline = SplineCurve.Create(new BSplineData(data, newCps));
                ITrimmedCurve result = TrimmedCurve.Create(newSpline, curve.TrimmedCurve.Interval);
                ICollection<ISketchCurve> curveCollection = CollectionHelper.Create(curve);
                // The lambda asks for the curve to be replaced by the rebuilt one with a zero drag
                // vector, letting connected geometry adjust through the drag context.
                SketchDragHelper.DragHelperEntryPoint entryPoint = () => SketchDragHelper.DragMultipleCurvesAndPoints(
                    curveCollection, EmptyCollection<ICurvePoint>.Default, context.ModificationOptions.MaintainConnectivity,
                    false, SketchDragHelper.GetReplaceOperation, result, Vector.Zero, dragContext);

                CurveDraggingOperationList operations = new CurveDraggingOperationList();
                // Mirror selections are passed in, so mirrored counterparts can be included in the
                // operations.
                operations.BuildOperations(entryPoint, dragContext, context.BucketSelections[SelectionBucket.SketchMirror], Walk.Filter<IEvaluation>(curveCollection));
                if (!operations.IsEmpty)
                {
                    ModifiedCurveTable modified = operations.ApplyCurrentOperations(null, context.BucketSelections[SelectionBucket.SketchMirror], Matrix.Identity, false, context.ModificationOptions.MaintainConnectivity, context.ModificationOptions.SplineProfileOptions, dragContext);

                    IEvaluation eval = curve;
                    if (DCMSketchCurveProxyHelper.IsDCubedEntity(eval))
                    {
                        List<IEvaluation> dragPoints = new List<IEvaluation>();
                        for (int i = 0; i < points.Count; i++)
                            dragPoints.Add(points.GetMemberByIndex(i));
                        DCMSketchCurveProxyHelper.GetTransformToDCMPlane(eval);

                        // Only a Matrix transform takes this path, and only its translation part
                        // is passed on.
                        if (transform is Matrix matrix)
                        {
                            Matrix translation = Matrix.CreateTranslation(matrix.Translation);

                            if (((IEvaluation)DCMDragHelper.GetDCMContainerFromSelections(dragPoints))?.Parent != null)
                            {
                                DCMDragHelper.DynamicEvaluate(ref modified, translation, inFirstDrag, dragPoints, out IList<IEvaluation> out1);
                                // After the first evaluation, the flag is cleared for all later
                                // curves and Apply calls. Evaluated entities are kept for cleanup
                                // in Complete.
                                inFirstDrag = false;
                                foreach (IEvaluation evaluation in out1)
                                    curvesToClean.Add(evaluation);
                            }
                        }
                    }

                    // Replacements from every curve are merged, so a single modification command
                    // commits them all below.
                    foreach (KeyValuePair<ISketchCurve, ICollection<ITrimmedCurve>> pair in modified)
                        results.AddRange(pair.Key, pair.Value);
                }
            }

            if (context.BucketSelections.TryGetValue(SelectionBucket.SketchMirror, out ICollection<IEvaluation> mirror))
                SketchMirrorHelper.Filter(results, mirror, context.SketchingPlane, null);

            SketchCurveModificationCommand command = new SketchCurveModificationCommand(Context, "", SketchCommandType.Other, copy, results, null );
            Session.Current.ExecuteCommand(command);

            // Without copy, the original points are reported for every curve the command changed.
            // With copy, the points at the same indices on each copied curve are reported, and
            // indices with no point are dropped.
            foreach (var pair in groupedByCurve)
            {
                if (!copy)
                {
                    if (command.ChangedOrCreatedCurves.Contains(pair.Key))
                        resultPoints.AddRange(pair.Value);
                }
                else
                {
                    foreach (ISketchCurve curve in command.CurveCopyResults.GetValues(pair.Key))
                    {
                        foreach (ICurveControlPoint value in pair.Value)
                        {
                            ICurveControlPoint result = curve.GetControlPoint(value.Index);
                            if (result != null)
                                resultPoints.Add(result);
                        }
                    }
                }
            }

        }

        /// <summary>
        /// Called after all commands are applied and the updating has finished.
        /// </summary>
        public void Complete()
        {
            // Releases the entities gathered by the dynamic evaluations in Apply, once all
            // updating has finished.
            DCMDragHelper.CleanUpAfterDrag(curvesToClean);
        }
        /// <summary>
        /// Do any cleanup, such as deleting unused temporary objects created
        /// by the command.
        /// </summary>
        /// <param name="succeeded">Did the command succeed?</param>
        public void Finally(bool succeeded)
        {

        }

        /// <summary>
        /// See <see cref="ICommandReplayable.StartExecutableCommand"/>.
        /// </summary>
        public IHasExecutableCommand StartExecutableCommand()
        {
            // Both replay methods return a fresh initializer, and the command keeps no state for
            // replay.
            return new DragControlPointCommandInitializer();
        }

        /// <summary>
        /// See <see cref="ICommandReplayable.GetExecutableCommand"/>.
        /// </summary>
        public IHasExecutableCommand GetExecutableCommand()
        {
            return new DragControlPointCommandInitializer();
        }

        /// <summary>
        /// Reports that it is not added to the pre-script, and its Execute returns false.
        /// </summary>
        private class DragControlPointCommandInitializer : ScripterBase, ISketchCommandInitializer, IHasExecutableCommand
        {
            public bool AddToPreScript
            {
                get { return false; }
            }
            public bool Execute()
            {
                return false;
            }
        }
        #endregion
    }
}
