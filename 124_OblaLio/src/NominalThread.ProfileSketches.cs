/*
 * Builds the 2D profile sketches for a nominal thread and decides which of the solid bodies cut
 * from them to keep. The two sketch builders put a thread segment and its closing segments into a
 * curve dictionary, tagging each one as thread face, end face or temporary closing face. A blind
 * inner thread can be updated more than once: GetNextThreadUpdateStep checks the faces of the
 * trimmed bodies and returns the next step, moving the shared start point for depth when needed.
 * FilterInvalidThreadSheets then uses those tags and the geometry to remove and dispose of bodies
 * that are not valid thread sheets.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;
using LineSegment = OblaLio.Geometry.LineSegment;

namespace OblaLio
    {
        public partial class NominalThread
        {
            /// <summary>
            /// Yields every loop of every face of every body in the order of the lists. A loop
            /// reached twice is yielded twice.
            /// </summary>
            private static IEnumerable<ILoop> WalkLoops(IList<ISolidBody> trimmedTempBodies)
            {
                foreach (var body in trimmedTempBodies)
                {
                    foreach (var face in body.Faces)
                    {
                        foreach (var loop in face.Loops)
                        {
                            yield return loop;
                        }    
                    }
                }
            }
    
            /// <summary>
            /// Yields the loops of the given faces, each loop only once, even when several faces in
            /// the sequence share it.
            /// </summary>
            private static IEnumerable<ILoop> WalkLoops(IEnumerable<IFace> faces)
                {
                    var done = new Set<ILoop>();
                    foreach (var face in faces)
                    {
                        foreach (var loop in face.Loops)
                        {
                            if (done.Contains(loop))
                                continue;
                            yield return loop;
                            // The loop is added only after the yield, so a consumer that stops
                            // early leaves that last loop unrecorded. This does not matter,
                            // because the set lives only for one enumeration.
                            done.Add(loop);
                        }
                    }
                }
            /// <summary>
            /// Decides the next update step for a thread and may move currentStartPointForDepth.
            /// Only blind inner threads that have a start point, and that use the new start-point
            /// estimation algorithm, go beyond Done. From InitialUpdate the result is Done unless
            /// an end face ends up among the farthest sub-loops (AsFullToComputeStartPosition) or
            /// the start point moves (WithAdjustedStartPosition). From AsFullToComputeStartPosition
            /// the result is always WithAdjustedStartPosition. The ref point is written only when
            /// the result is not Done.
            /// </summary>
            private NominalThreadUpdateStep GetNextThreadUpdateStep(IList<ISolidBody> trimmedTempBodies, 
                IFace modelerFace, bool isInner, OblaLio.Geometry.Direction outwardAxisDir, Point3D? lastStartPointForDepth, IDictionary<IFace, NominalThreadFaceUpdateCategory> testFaceDict, 
                NominalThreadUpdateStep step, ref Point3D? currentStartPointForDepth)
            {
                if (IsBlind == false)
                    return NominalThreadUpdateStep.Done;
                if (isInner == false)
                    return NominalThreadUpdateStep.Done;
                if (currentStartPointForDepth is null)
                    return NominalThreadUpdateStep.Done;
                if (NominalThreadHelper.UseNewStartPointEstimationAlgorithm(this) == false)
                    return NominalThreadUpdateStep.Done;
                NominalThreadUpdateStep nextStep;
                // InitialUpdate starts as Done and may be raised by the face scan below. The two
                // final steps, and any unknown step, end here without scanning faces.
                switch (step)
                {
                    case NominalThreadUpdateStep.BlindThreadUpdateAsFullToComputeStartPosition:
                        nextStep = NominalThreadUpdateStep.BlindThreadUpdateWithAdjustedStartPosition;
                        break;
                    case NominalThreadUpdateStep.InitialUpdate:
                        nextStep = NominalThreadUpdateStep.Done;
                        break;
                    case NominalThreadUpdateStep.BlindThreadUpdateWithAdjustedStartPosition:
                        return NominalThreadUpdateStep.Done;
                    case NominalThreadUpdateStep.Done:
                        return NominalThreadUpdateStep.Done;
                    default:
                        return NominalThreadUpdateStep.Done;
                }
                
                // The walk begins at the first face tagged as a thread face. If there is none,
                // null is passed as the seed, and null faces are skipped inside the loop.
                var seedThreadFace = GetSeedThreadFace(trimmedTempBodies, testFaceDict);
                var newStartPointForDepth = currentStartPointForDepth;
                var currentStartPoint = currentStartPointForDepth.Value;
                // Carried across all walked faces, so the start point only ever moves to the most
                // negative distance found. For example, candidates at -2 and then -5 end at -5,
                // while a later -3 is ignored.
                var smallestDistanceToStartPointOnLine = 0.0;
                foreach (var face in Walk.Over(seedThreadFace, modelerFace))
                {
                    if (face is null || face.IsDeleted)
                        continue;
                    var coincidentFaces = FaceHelper.GetCoincidentFaces(WalkFaces(trimmedTempBodies), face);
                    // Collects the edges whose neighbour faces all belong to the coincident group,
                    // meaning edges inside that group rather than on its border. Edges with one
                    // face or none are never included.
                    var halfLoopEdges = new Set<IEdge>();
                    foreach (var edge in WalkEdges(trimmedTempBodies))
                    {
                        if (halfLoopEdges.Contains(edge))
                            continue;
                        var neighbors = edge.Faces;
                        if (neighbors.Count <= 1)
                            continue;
                        var isFullFace = true;
                        foreach (var neighbor in neighbors)
                        {
                            if (coincidentFaces.Contains(neighbor))
                                continue;
                            isFullFace = false;
                            break;
                        }
                        if (isFullFace)
                            halfLoopEdges.Add(edge);
                    }
                    IList<IList<IEdge>> subLoops;
                    // The loops of the coincident faces are cut into sub-loops at the internal
                    // edges. Each sub-loop is then measured on its own.
                    EdgeHelper.SubdivideLoops(WalkLoops(coincidentFaces), halfLoopEdges, out subLoops);
                    var distToStartPointOnLineForEachSubLoop = new double?[subLoops.Count];
                    double? firstSmallestDistToStartPointOnLine = null;
                    for (int iSubLoop = 0, iCount = subLoops.Count; iSubLoop < iCount; iSubLoop++)
                    {
                        if (BoundedSpatialHelper.TryGetExtremePoint(subLoops[iSubLoop].Convert((IEdge edge) => edge as IBoundedSpatial), 
                            outwardAxisDir, Direction.Zero, Direction.Zero, out var extremePointAlongLineForSubLoop))
                        {
                            // Signed distance along the outward axis from the current start point
                            // to the sub-loop's farthest point in the outward direction. Negative
                            // values lie behind the start point.
                            var distToStartPointOnLineForSubLoop = Vector.Dot(extremePointAlongLineForSubLoop - currentStartPoint, outwardAxisDir);
                            distToStartPointOnLineForEachSubLoop[iSubLoop] = distToStartPointOnLineForSubLoop;
                            // Because the comparison is greater-than, this ends up holding the
                            // largest distance of all sub-loops, despite its name. For example,
                            // distances 1, 4 and 3 leave 4.
                            if ((firstSmallestDistToStartPointOnLine is null) || (distToStartPointOnLineForSubLoop > firstSmallestDistToStartPointOnLine))
                                firstSmallestDistToStartPointOnLine = distToStartPointOnLineForSubLoop;
                        }
                        else
                            distToStartPointOnLineForEachSubLoop[iSubLoop] = null;
                    }
                    // If no sub-loop gave an extreme point, this face adds nothing and the walk
                    // goes on to the next face.
                    if (firstSmallestDistToStartPointOnLine is null)
                        continue;
                    var facesForSubLoopsWithMinDist = new Set<IFace>();
                    for (int iSubLoop = 0, iCount = subLoops.Count; iSubLoop < iCount; iSubLoop++)
                    {
                        var distValue = distToStartPointOnLineForEachSubLoop[iSubLoop];
                        if (distValue == null)
                            continue;
                        // Only sub-loops whose distance matches the kept value within length
                        // tolerance go on, so several sub-loops can qualify when they tie.
                        if (Accuracy.EqualLengths((double)distValue, (double)firstSmallestDistToStartPointOnLine) == false)
                            continue;
                        var subLoop = subLoops[iSubLoop];
                        foreach (var edge in subLoop)
                        {
                            facesForSubLoopsWithMinDist.AddRange(edge.Faces);
                        }
                        if (BoundedSpatialHelper.TryGetExtremePoint((subLoop).Convert((IEdge edge) => edge as IBoundedSpatial),
                            -outwardAxisDir, Direction.Zero, Direction.Zero, out var extremOtherSideOfExtremumOnLine))
                        {
                            // Distance of the sub-loop's opposite extreme, the point farthest
                            // against the outward axis. It moves the start point only when it is
                            // non-zero and below every value seen so far, which starts at 0. The
                            // new point is that extreme projected onto the axis line through the
                            // current start point.
                            var distOtherOnLine = Vector.Dot(extremOtherSideOfExtremumOnLine - currentStartPoint, outwardAxisDir);
                            if ((!Accuracy.LengthIsZero(distOtherOnLine)) && (distOtherOnLine < smallestDistanceToStartPointOnLine))
                            {
                                newStartPointForDepth = new Line(currentStartPoint, outwardAxisDir).ProjectPoint(extremOtherSideOfExtremumOnLine).Point;
                                smallestDistanceToStartPointOnLine = distOtherOnLine;
                            }
                        }
                    }
                    // An end face that borders a farthest sub-loop during the initial update
                    // requests a full-length pass first, so that the start position can be
                    // computed from it.
                    foreach (var thisSubLoopFace in facesForSubLoopsWithMinDist)
                    {
                        NominalThreadFaceUpdateCategory category;
                        if (testFaceDict.TryGetValue(thisSubLoopFace, out category) == false)
                            continue;
                        if (category.IsThreadFace == false)
                            continue;
                        if (category.ThreadFaceType != NominalThreadFaceType.EndFace)
                            continue;
                        if (step != NominalThreadUpdateStep.InitialUpdate)
                            continue;
                        nextStep = NominalThreadUpdateStep.BlindThreadUpdateAsFullToComputeStartPosition;
                    }
                }
                // Compares the nullable points by value. Any change of the start point forces at
                // least an adjusted-start update when no other step was chosen.
                var startPointChanged = newStartPointForDepth != currentStartPointForDepth;
                if (nextStep == NominalThreadUpdateStep.Done && startPointChanged)
                    nextStep = NominalThreadUpdateStep.BlindThreadUpdateWithAdjustedStartPosition;
                if (nextStep != NominalThreadUpdateStep.Done)
                    currentStartPointForDepth = newStartPointForDepth;
                return nextStep;
            }
            
            /// <summary>
            /// Returns the first face, in body and face order, that the dictionary tags as a thread
            /// face of type ThreadFace. Returns null when no face qualifies.
            /// </summary>
            private static IFace GetSeedThreadFace(IList<ISolidBody> trimmedTempBodies, IDictionary<IFace, NominalThreadFaceUpdateCategory> testFaceDict)
            {
                foreach (var item in trimmedTempBodies)
                {
                    foreach (var face in item.Faces)
                    {
                        if (testFaceDict.TryGetValue(face, out var category) == false)
                            continue;
                        if (category.IsThreadFace == false)
                            continue;
                        if (category.ThreadFaceType != NominalThreadFaceType.ThreadFace)
                            continue;
                        return face;
                    }
                }
                return null;
            }
            
            /// <summary>
            /// Builds a closed profile for a through-all thread. The thread segment is placed at
            /// the radial distance of the face's innermost point along the axis, moved by the size
            /// choice's signed offset, and runs threadedBodySize to either side of that point. The
            /// other segments close the profile. Fails, with every out value defaulted, when no
            /// extreme point exists, the offset cannot be computed or the offset is zero.
            /// </summary>
            private bool TryCreateThroughAllThreadProfileSketch(INominalFace threadedNomFace,  ILine outwardAxisLine, 
                OblaLio.Geometry.Direction xDir, IEdge modelerEdge, IFace modelerFace, OblaLio.Geometry.Direction outwardAxisDir, OblaLio.Geometry.Direction outwardThreadedTangentDir, Point3D edgeMidPnt, bool isInner, double threadedBodySize, 
                OblaLio.Geometry.Direction outwardThreadTangentDir, INominalThreadSizeChoice sizeChoice, INominalThreadSizeChoiceFallbackData oldSizeChoiceFallbackData, IPlane sheetPlane, LittleDictionary<ITrimmedCurve, NominalThreadFaceUpdateCategory> curveDict, 
                out double signedOffset, out INominalThreadSizeChoiceFallbackData sizeChoiceFallbackData, out Point3D threadMidPnt, out bool closedLoop)
            {
                if (!BoundedSpatialHelper.TryGetExtremePoint(modelerFace, -outwardAxisLine.Direction, out var extremeOnOutwardAxisPoint3d))
                    return TryGetHelper.Failed(out signedOffset, out sizeChoiceFallbackData, out threadMidPnt, out closedLoop);
                var extremeOnOutwardAxisPoint3dProjected = outwardAxisLine.ProjectPoint(extremeOnOutwardAxisPoint3d).Point;
                var distExtremeOnOutwardAxisPoint3dToProjected = (extremeOnOutwardAxisPoint3d - extremeOnOutwardAxisPoint3dProjected).Magnitude;
                // The origin is put on the xDir side of the axis, at the same distance from the
                // axis as the extreme point. This makes the origin independent of where the
                // extreme point lies around the axis.
                var originPoint3d = extremeOnOutwardAxisPoint3dProjected + distExtremeOnOutwardAxisPoint3dToProjected * xDir;
                if (!sizeChoice.TryCalculateSignedOffset(threadedNomFace, outwardAxisLine, originPoint3d, xDir, isInner, oldSizeChoiceFallbackData, 
                    out signedOffset, out sizeChoiceFallbackData))
                    return TryGetHelper.Failed(out signedOffset, out sizeChoiceFallbackData, out threadMidPnt, out closedLoop);
                if (Accuracy.LengthIsZero(signedOffset))
                    return TryGetHelper.Failed(out signedOffset, out sizeChoiceFallbackData, out threadMidPnt, out closedLoop);
                threadMidPnt = originPoint3d + signedOffset * xDir.UnitVector;
                var threadStartPnt = threadMidPnt - threadedBodySize * outwardThreadedTangentDir;
                var threadEndPnt = threadMidPnt + threadedBodySize * outwardThreadTangentDir;
                // The segment may be adjusted by CheckForSelfIntersection, so the start and end
                // points are re-read from the returned curve. All following segments then join its
                // actual ends.
                var checkedCurve = CheckForSelfIntersection(outwardAxisLine, xDir, new LineSegment(threadStartPnt, threadEndPnt));
                threadStartPnt = checkedCurve.StartPoint;
                threadEndPnt = checkedCurve.EndPoint;
                
                // Converts the face type to a category, so that the thread segment is tagged as
                // the thread face.
                curveDict[checkedCurve] = (NominalThreadFaceUpdateCategory)NominalThreadFaceType.ThreadFace;
                if (isInner == false)
                {
                    LineSegment extendedCurve = null;
                    // When the thread end lies exactly on the axis, a closing segment back to the
                    // axis would have zero length. A short extension along the axis by the UI
                    // linear threshold is added instead, and the loop continues from its end.
                    if (outwardAxisLine.ProjectPoint(threadEndPnt).Point == threadEndPnt)
                    {
                        extendedCurve = new LineSegment(threadEndPnt, threadEndPnt + 
                                                                      UIAccuracy.LinearThreshold * outwardAxisLine.Direction);
                        threadEndPnt = extendedCurve.EndPoint;
                    }
                    if (extendedCurve is LineSegment)
                        curveDict[extendedCurve] = NominalThreadFaceUpdateCategory.TemporaryClosingFace;
                    // Outer threads are closed by three segments offset by threadedBodySize along
                    // xDir: end to offset end, offset end to offset start, and offset start back
                    // to start. Together with the thread segment they form a four-sided loop.
                    var sizeEndPoint = threadEndPnt + threadedBodySize * xDir.UnitVector;
                    var sizeStartPoint = threadStartPnt + threadedBodySize * xDir.UnitVector;
                    curveDict[new LineSegment(threadEndPnt, sizeEndPoint)] = NominalThreadFaceUpdateCategory.TemporaryClosingFace;
                    curveDict[new LineSegment(sizeEndPoint, sizeStartPoint)] = NominalThreadFaceUpdateCategory.TemporaryClosingFace;
                    curveDict[new LineSegment(sizeStartPoint, threadStartPnt)] = NominalThreadFaceUpdateCategory.TemporaryClosingFace;
                    closedLoop = true;
                }
                else
                {
                    // Inner threads are closed through the axis itself. The segments from each
                    // thread end to its projection are added only when that end is not already on
                    // the axis, which avoids zero-length segments.
                    var projectedThreadEndPnt = outwardAxisLine.ProjectPoint(threadEndPnt).Point;
                    var projectedThreadStartPnt = outwardAxisLine.ProjectPoint(threadStartPnt).Point;
                    if (threadEndPnt != projectedThreadEndPnt)
                        curveDict[new LineSegment(threadEndPnt, projectedThreadEndPnt)] = NominalThreadFaceUpdateCategory.TemporaryClosingFace;
                    curveDict[new LineSegment(projectedThreadEndPnt, projectedThreadStartPnt)] = NominalThreadFaceUpdateCategory.TemporaryClosingFace;
                    if (projectedThreadStartPnt != threadStartPnt)
                        curveDict[new LineSegment(projectedThreadStartPnt, threadStartPnt)] = NominalThreadFaceUpdateCategory.TemporaryClosingFace;
                    closedLoop = true;
                }
                return true;
            }
            
            /// <summary>
            /// Builds a closed profile for a blind thread. The depth plane lies Depth before
            /// startPointForDepth against the outward axis. Both the origin and the thread's far
            /// end are found where lines along the threaded tangent meet that plane, so the thread
            /// segment starts on the depth plane. The segment that closes the profile on that plane
            /// is tagged as the end face. Fails, with every out value defaulted, when either line
            /// does not meet the plane, or when the offset fails or is zero.
            /// </summary>
            private bool TryCreateBlindThreadProfileSketch(INominalFace threadedNomFace,  ILine outwardAxisLine, 
                OblaLio.Geometry.Direction xDir, IEdge modelerEdge, IFace modelerFace, OblaLio.Geometry.Direction outwardAxisDir, OblaLio.Geometry.Direction outwardThreadedTangentDir, Point3D edgeMidPnt, bool isInner, double threadedBodySize, 
                OblaLio.Geometry.Direction outwardThreadTangentDir, INominalThreadSizeChoice sizeChoice, INominalThreadSizeChoiceFallbackData oldSizeChoiceFallbackData, IPlane sheetPlane, Point3D startPointForDepth, LittleDictionary<ITrimmedCurve, NominalThreadFaceUpdateCategory> curveDict, 
                out double signedOffset, out INominalThreadSizeChoiceFallbackData sizeChoiceFallbackData, out Point3D threadMidPnt, out bool closedLoop)
            {
                // The plane's normal is the outward axis, so the only lines that cannot meet it
                // are those along the tangent parallel to the plane. The TryGetPointInPlane calls
                // handle that case.
                var closeToEdgePlane = new Plane(startPointForDepth - Depth.Value * outwardAxisDir, outwardAxisDir);
                var curveCloseToEdge = new Line(edgeMidPnt, outwardThreadedTangentDir);
                if (!closeToEdgePlane.TryGetPointInPlane(curveCloseToEdge, out var originPoint3d))
                    return TryGetHelper.Failed(out signedOffset, out sizeChoiceFallbackData, out threadMidPnt, out closedLoop);
                if (!sizeChoice.TryCalculateSignedOffset(threadedNomFace, outwardAxisLine, originPoint3d, xDir, isInner, oldSizeChoiceFallbackData, 
                    out signedOffset, out sizeChoiceFallbackData))
                    return TryGetHelper.Failed(out signedOffset, out sizeChoiceFallbackData, out threadMidPnt, out closedLoop);
                if (Accuracy.LengthIsZero(signedOffset))
                    return TryGetHelper.Failed(out signedOffset, out sizeChoiceFallbackData, out threadMidPnt, out closedLoop);
                threadMidPnt = originPoint3d + signedOffset * xDir.UnitVector;
                
                var curveFarFromEdge = new Line(threadMidPnt, outwardThreadedTangentDir);
                if (!closeToEdgePlane.TryGetPointInPlane(curveFarFromEdge, out var endPointFarFromEdge))
                    return TryGetHelper.Failed(out signedOffset, out sizeChoiceFallbackData, out threadMidPnt, out closedLoop);
                // The thread runs from the depth plane to threadedBodySize past the mid point,
                // along the outward thread tangent.
                var startPointMidThreadSize = threadMidPnt + threadedBodySize * outwardThreadTangentDir;
                var checkedCurve = CheckForSelfIntersection(outwardAxisLine, xDir, 
                    new LineSegment(endPointFarFromEdge, startPointMidThreadSize));
                endPointFarFromEdge = checkedCurve.StartPoint;
                startPointMidThreadSize = checkedCurve.EndPoint;
                
                curveDict[checkedCurve] = (NominalThreadFaceUpdateCategory)NominalThreadFaceType.ThreadFace;
                
                if (isInner == false)
                {
                    LineSegment extendedCurve = null;
                    // When the near end lies on the axis, a short extension along the axis is
                    // added, as in the through-all case. This keeps the following closing segment
                    // from having zero length.
                    if (outwardAxisLine.ProjectPoint(startPointMidThreadSize).Point == startPointMidThreadSize)
                    {
                        extendedCurve = new LineSegment(startPointMidThreadSize, startPointMidThreadSize + 
                                                                                UIAccuracy.LinearThreshold * outwardAxisLine.Direction);
                        startPointMidThreadSize = extendedCurve.EndPoint;
                    }
    
                    // For outer threads the end face runs along xDir from the far end on the depth
                    // plane. Its checked end is then joined to an offset copy of the near end, and
                    // back.
                    var endPointOffSizeOffset = endPointFarFromEdge + threadedBodySize * xDir;
                    var checkedCurve2 = CheckForSelfIntersection(outwardAxisLine, xDir, new LineSegment(endPointFarFromEdge, endPointOffSizeOffset));
                    curveDict[checkedCurve2] = (NominalThreadFaceUpdateCategory)NominalThreadFaceType.EndFace;
                    
                    var extendedOffSet = startPointMidThreadSize + threadedBodySize * xDir.UnitVector;
                    curveDict[new LineSegment(checkedCurve2.EndPoint, extendedOffSet)] = NominalThreadFaceUpdateCategory.TemporaryClosingFace;
                    curveDict[new LineSegment(extendedOffSet, startPointMidThreadSize)] = NominalThreadFaceUpdateCategory.TemporaryClosingFace;
                    if (extendedCurve is LineSegment)
                        curveDict[extendedCurve] = NominalThreadFaceUpdateCategory.TemporaryClosingFace;
                }
                else
                {
                    // For inner threads the end face runs from the axis to the far end. The near
                    // end is closed to the axis only when it is off the axis, and the axis is then
                    // followed back to the start of the end face.
                    var projectedEndPointFarFromEdge = outwardAxisLine.ProjectPoint(endPointFarFromEdge).Point;
                    var checkedCurve3 = CheckForSelfIntersection(outwardAxisLine, xDir, new LineSegment(projectedEndPointFarFromEdge, endPointFarFromEdge));
                    var projectedStartPointMidThreadSize = outwardAxisLine.ProjectPoint(startPointMidThreadSize).Point;
                    
                    if (checkedCurve.EndPoint != projectedStartPointMidThreadSize)
                        curveDict[new LineSegment(checkedCurve.EndPoint, projectedStartPointMidThreadSize)] = NominalThreadFaceUpdateCategory.TemporaryClosingFace;
                    curveDict[new LineSegment(projectedStartPointMidThreadSize, checkedCurve3.StartPoint)] = NominalThreadFaceUpdateCategory.TemporaryClosingFace;
                    curveDict[checkedCurve3] = (NominalThreadFaceUpdateCategory)NominalThreadFaceType.EndFace;
                }
                
                closedLoop = true;
                return true;
            }
            
            /// <summary>
            /// Calls to this method are compiled only when the conditional symbol "Debug" is
            /// defined. The name is case-sensitive, so "DEBUG" does not enable it.
            /// </summary>
            [Conditional("Debug")]
            private static void AssertCurveDictionaryValid(IPlane sheetPlane, LittleDictionary<ITrimmedCurve, NominalThreadFaceUpdateCategory> curveDict)
            {
                foreach (var curve in curveDict.Keys)
                {
                }
            }
            
            /// <summary>
            /// Removes and disposes of every body that ShouldFilterInvalidThreadSheet rejects, so
            /// the list owns the bodies it holds. The loop walks backwards so that RemoveAt does
            /// not shift indices that have not yet been visited.
            /// </summary>
            private static void FilterInvalidThreadSheets(IList<ISolidBody> trimmedTempBodies, IFace threadedFace, 
                ISurface threadSurface, ILine outwardAxisLine, IList<ICurve> boundaryEdgeCurves, IDictionary<IFace, NominalThreadFaceUpdateCategory> faceDict, 
                Box threadedBodyBox)
            {
                for (int i = trimmedTempBodies.Count - 1; i >= 0; i--)
                {
                    var trimmedTempBody = trimmedTempBodies[i];
                    if (ShouldFilterInvalidThreadSheet(trimmedTempBody, threadedFace, threadSurface, outwardAxisLine, boundaryEdgeCurves, 
                        faceDict, threadedBodyBox))
                    {
                        trimmedTempBodies.RemoveAt(i);
                        trimmedTempBody.Dispose();
                    }
                }
            }
            
            /// <summary>
            /// Rejects a body when it is null, when any of its edges has the same form as a
            /// boundary edge curve, or when any of its faces is tagged as a temporary closing face.
            /// It is also rejected when it has no thread face while a thread surface exists, or
            /// when its extent along the axis overlaps the threaded face's extent by less than the
            /// length accuracy.
            /// </summary>
            private static bool ShouldFilterInvalidThreadSheet(ISolidBody body, IFace threadedFace, ISurface threadSurface, 
                ILine outwardAxisLine, IList<ICurve> boundaryEdgeCurves, IDictionary<IFace, NominalThreadFaceUpdateCategory> faceDict, 
                Box threadedBodyBox)
            {
                if (body is null)
                    return true;
                foreach (var edge in body.Edges)
                {
                    foreach (var boundaryEdgeCurve in boundaryEdgeCurves)
                    {
                        // Comparing curve types first skips the costlier coincidence test for
                        // pairs that cannot match.
                        if (TrimmedCurve.GetCurveType(boundaryEdgeCurve) != TrimmedCurve.GetCurveType(edge))
                            continue;
                        
                        if (GeometryComparisonHelper.CoincidentForms(boundaryEdgeCurve, edge))
                            return true;
                    }
                }

                bool hasThreadFace = false;
                foreach (var face in body.Faces)
                {
                    if (faceDict.TryGetValue(face, out var thisFaceInfo) == false)
                        continue;
                    
                    // A temporary closing face on the body means it was cut from the helper part
                    // of the profile rather than from the thread, so the body is dropped.
                    if (thisFaceInfo.IsTemporaryClosingFace)
                        return true;
                    if (thisFaceInfo.ThreadFaceType is NominalThreadFaceType.ThreadFace)
                        hasThreadFace = true;
                }

                if (hasThreadFace == false && threadSurface is object)
                    return true;

                // The overlap test runs only when both extents along the axis can be computed. If
                // either cannot, the body passes this test.
                if (BoundedSpatialHelper.TryGetExtremesAlongLine(threadedFace, outwardAxisLine, out var faceExtremesAlongLine) &&
                    BoundedSpatialHelper.TryGetExtremesAlongLine(body, outwardAxisLine, out var bodyExtremesAlongLine))
                {
                    var extremesAlongLineIntersection = Interval.Intersect(faceExtremesAlongLine, bodyExtremesAlongLine,
                        Accuracy.LengthAccuracy);
                    if (extremesAlongLineIntersection.IsEmpty || extremesAlongLineIntersection.Span < Accuracy.LengthAccuracy)
                        return true;
                }
                
                return false;
            }
        }
}
