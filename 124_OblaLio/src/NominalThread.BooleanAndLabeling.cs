/*
 * Supplies the thread-specific parts of a nominal body: it refuses direct geometry edits, passes
 * the size choice and thread types through to the definition, and holds the static helpers used to
 * build and label thread topology. The geometric helpers test whether a body lies between the
 * thread and threaded surfaces, and clip segments to one side of the axis. The Boolean helpers
 * subtract the threaded body from swept sheets and keep the surviving copies. Face categories are
 * recorded first and then passed on to derived faces through a FaceReplacementTracker. Edges and
 * faces are then grouped by index, ordered by distance along three directions and numbered with a
 * shared running fragment index, and each reused nominal item is removed from the old-item lists.
 */
using System;
using System.Collections.Generic;
using OblaLio.Collections;
using Geo = OblaLio.Geometry;
using Mod = OblaLio.Modeler;

namespace OblaLio
{
    /// <summary>
    /// Defines a nominal body which appears as a thread on a cylindrical form or as an internal thread cavity
    /// within a cylinder.
    /// </summary>
    public partial class NominalThread : NominalBody, INominalThread, INominalThreadMaster
    {
        /// <summary>
        /// Overrides the default behavior in <see cref="Evaluation.IsDirectGeometryModificationAllowed()" />
        /// </summary>
        public override bool IsDirectGeometryModificationAllowed()
        {
            // Thread geometry is never open to direct modification, whatever the state of the
            // thread.
            return false;
        }

        /// <summary>
        ///  Overrides the default behavior in <see cref="Evaluation.IsDirectGeometryModificationAllowed(out string)" />
        /// </summary>
        public override bool IsDirectGeometryModificationAllowed(out string message)
        {
            // The out overload gives the same refusal and supplies a localized reason from the
            // resources, so a caller can show why the edit was blocked.
            message = Properties.Resources.ThreadGeometryModificationNotAllowed;
            return false;
        }

        /// <summary>
        /// The definition typed as <see cref="NominalThreadDef"/>.
        /// </summary>
        private NominalThreadDef NominalThreadDef =>
            (NominalThreadDef)this.Definition;

        /// <summary>
        /// see <see cref="INominalThread.ThreadType"/>
        /// </summary>
        public NominalThreadType ThreadType => this.SizeChoice?.Type ?? NominalThreadType.Unknown;

        /// <summary>
        /// The SizeChoice for the thread, typed as <typeparamref name="TNominalThreadSizeChoice"/>
        /// </summary>
        public TNominalThreadSizeChoice GetSizeChoice<TNominalThreadSizeChoice>()
            where TNominalThreadSizeChoice : class, INominalThreadSizeChoice
            => this.Definition.SizeChoice as TNominalThreadSizeChoice;

        /// <summary>
        /// see <see cref="INominalThread.SizeChoice"/>
        /// </summary>
        public INominalThreadSizeChoice SizeChoice
        {
            // Reads and writes go straight to the definition, so the thread keeps no copy of its
            // own, and ThreadType and GetSizeChoice reflect a new value as soon as it is set.
            get => this.Definition.SizeChoice;
            set => this.Definition.SizeChoice = value;
        }

        /// <summary>
        /// see <see cref="INominalThread.EffectiveThreadType"/>
        /// </summary>
        public NominalThreadType EffectiveThreadType => this.Definition.EffectiveThreadType;

        #region Labeling
        /// <summary>
        /// Returns true when the body is not bracketed by the two surfaces. A sample point on the
        /// body is sent out radially from the axis, and the nearest hits of that ray on each side
        /// are compared. Returns false when the point lies on a surface, or when the nearest hit
        /// below comes from one surface and the nearest hit above from the other. Degenerate input
        /// yields true: no edges and no faces, a point on the axis, no hits on either surface, or
        /// no hit on one side.
        /// </summary>
        private static bool BodyNotBetweenSurfaces(Mod.ISolidBody body, Geo.ISurface threadedSurface,
            Geo.ISurface threadSurface, Geo.ILine outwardAxisLine, Geo.Box threadedBodyBox)
        {
            Geo.Point3D positionOnBody;
            var edges = ((Mod.IBodyWithEdgesInternal)body).Edges;
            if (edges.Count > 0)
            {
                // The sample is taken at 40 percent along the first edge, an interior point rather
                // than an end vertex.
                positionOnBody = ((Geo.ITrimmedCurve)edges.GetFirstMember()).EvalProportion(0.4).Point;
            }
            else
            {
                var faces = ((Mod.IBodyWithFacesInternal)body).Faces;
                if (faces.Count < 1)
                {
                    return true;
                }

                // A body without edges falls back to the midpoint of its first face.
                positionOnBody = Mod.FaceGeometry.MidPoint(faces.GetFirstMember());
            }

            // A point on the axis has no radial direction, so the ray could not be built and the
            // body is treated as not between.
            var axisPosition = outwardAxisLine.ProjectPoint(positionOnBody).Point;
            if (axisPosition == positionOnBody)
            {
                return true;
            }

            // The ray runs from the sample point away from the axis foot, i.e. radially outward;
            // the box trimming below then bounds it on both sides of the point.
            var lineToAxis = new Geo.Line(positionOnBody, (positionOnBody - axisPosition).Direction);
            // The box is grown by 10 percent of its longest edge to give a margin around the
            // threaded body; e.g. a longest edge of 20 inflates it by 2.
            var lineTrimmedToBox =
                NominalThreadGeometryHelper.ProjectLineToBox(threadedBodyBox.Inflate(0.1 * threadedBodyBox.MaxEdgeLength),
                    lineToAxis);

            var portions = Mod.DefaultModeler.Modeler.Intersect(threadSurface, lineTrimmedToBox);
            var thrdPortions = Mod.DefaultModeler.Modeler.Intersect(threadedSurface, lineTrimmedToBox);

            // Both hit lists are checked for null and for Count.
            if ((portions == null) || (portions.Count < 1) || (thrdPortions == null) || (thrdPortions.Count < 1))
            {
                return true;
            }

            // Hits are ordered by their parameter on the trimmed line, and the sample point's own
            // parameter divides them into below and above.
            var positionParam = lineTrimmedToBox.ProjectPointToCurve(positionOnBody).Param;
            Collections.Pair<Geo.ISurface, Geo.ISurfaceCurveIntPoint> firstPort = new Collections.Pair<Geo.ISurface, Geo.ISurfaceCurveIntPoint>();
            Collections.Pair<Geo.ISurface, Geo.ISurfaceCurveIntPoint> secondPort = new Collections.Pair<Geo.ISurface, Geo.ISurfaceCurveIntPoint>();

            // Hits from both surfaces are walked as one sequence, each tagged with its source
            // surface so the final comparison can tell them apart.
            foreach (var portPair in Collections.Walk.Over(NominalThread.SurfaceAndHits(threadSurface, portions), NominalThread.SurfaceAndHits(threadedSurface, thrdPortions)))
            {
                var hit = portPair.Second;
                // A hit at the sample point means the body touches a surface, which counts as
                // between.
                if (hit.Point == positionOnBody || Geo.Accuracy.EqualLengths(hit.Second.Param, positionParam))
                {
                    return false;
                }
                else if (hit.Second.Param < positionParam)
                {
                    // firstPort keeps the closest hit below the sample point, i.e. the largest
                    // parameter still less than it.
                    if (firstPort.Second == null)
                    {
                        firstPort = portPair;
                    }
                    else if (hit.Second.Param > firstPort.Second.Second.Param)
                    {
                        firstPort = portPair;
                    }
                }
                else if (hit.Second.Param > positionParam)
                {
                    // secondPort keeps the closest hit above the sample point, i.e. the smallest
                    // parameter greater than it.
                    if (secondPort.Second == null)
                    {
                        secondPort = portPair;

                    }
                    else if (hit.Second.Param < secondPort.Second.Second.Param)
                    {
                        secondPort = portPair;
                    }
                }
            }

            // Without a hit on each side the point is not enclosed.
            if (secondPort.Second == null || firstPort.Second == null)
            {
                return true;
            }
            else
            {
                // Two neighbours from the same surface mean the point sits outside the gap between
                // the surfaces. E.g. with the point at 3, hits at 2 on the thread surface and 5 on
                // the threaded surface give false, while hits at 2 and 5 both on the thread
                // surface give true. Surfaces are compared by reference.
                return secondPort.First == firstPort.First;
            }
        }

        /// <summary>
        /// Lazily pairs each hit with its surface; hits is only enumerated when the result is.
        /// </summary>
        private static IEnumerable<Collections.Pair<Geo.ISurface, Geo.ISurfaceCurveIntPoint>> SurfaceAndHits(Geo.ISurface surface,
            IEnumerable<Geo.ISurfaceCurveIntPoint> hits)
        {
            foreach (var hit in hits)
            {
                yield return new Collections.Pair<Geo.ISurface, Geo.ISurfaceCurveIntPoint>(surface, hit);
            }
        }

        /// <summary>
        /// Returns the side of the point measured along directionToKeep from the axis origin: 1 on
        /// the kept side, -1 on the other, and 0 when the point is within length accuracy of the
        /// plane through the origin.
        /// </summary>
        private static int GetSign(Geo.ILine outwardAxisLine, Geo.Direction directionToKeep, Geo.Point3D point)
        {
            var dot = Geo.Vector.Dot(directionToKeep, point - outwardAxisLine.Origin);
            if (Geo.Accuracy.LengthIsZero(dot))
            {
                return 0;
            }
            else if (dot < 0)
            {
                return -1;
            }
            else
            {
                return 1;
            }
        }

        /// <summary>
        /// Clips a LineSegment if its ends are on either side of the given line. 
        /// </summary>
        /// <param name="outwardAxisLine">The line in the direction which is clipped.</param>
        /// <param name="directionToKeep">A direction which indicates which side of the line to keep.</param>
        /// <param name="lineSegment">The segment.</param>
        /// <returns>The segment clipped to be on just one side of the line all along its length. If the endpoint is
        /// on the line, it is left alone. That is, if the whole segment is on the line, it is returned as-is.</returns>
        private static Geo.LineSegment CheckForSelfIntersection(Geo.ILine outwardAxisLine, Geo.Direction directionToKeep, Geo.LineSegment lineSegment)
        {
            if (lineSegment == null)
            {
                return null;
            }
            else if (outwardAxisLine == null)
            {
                // Without an axis there is nothing to clip against.
                return lineSegment;
            }

            var startSide = NominalThread.GetSign(outwardAxisLine, directionToKeep, lineSegment.StartPoint);
            var endSide = NominalThread.GetSign(outwardAxisLine, directionToKeep, lineSegment.EndPoint);
            // No clipping is needed when both ends are on the kept side or on the line, or when
            // both are on the far side. Only segments with ends on mixed sides go on.
            if (startSide >= 0 && endSide >= 0)
            {
                return lineSegment;
            }
            else if (startSide < 0 && endSide < 0)
            {
                return lineSegment;
            }

            Geo.LineSegment clippedLine = lineSegment;
            // theirParam is the crossing's parameter on the segment's own line. If the lines do
            // not intersect cleanly, the segment is returned unchanged.
            if (Geo.CurvesHelper.TryIntersectLines(outwardAxisLine, lineSegment.Line, out var _, out double theirParam) ==
                Geo.LineIntersection.OK)
            {
                // A crossing outside the segment's interval also leaves it unchanged.
                if (lineSegment.Interval.Contains(theirParam))
                {
                    var endPoint = lineSegment.Evaluate(theirParam).Point;
                    // With the end on the far side, the start part is kept; e.g. start sign 1, end
                    // sign -1 and a crossing at parameter t give a segment from the start to the
                    // point at t. A crossing that coincides with the start would give a
                    // zero-length segment, so it is skipped.
                    if (endSide < 0)
                    {
                        if (endPoint != lineSegment.StartPoint)
                        {
                            clippedLine = new Geo.LineSegment(lineSegment.StartPoint, endPoint);
                        }
                    }
                    else if (startSide < 0 && endPoint != lineSegment.EndPoint)
                    {
                        // With the start on the far side, the part from the crossing to the end is
                        // kept, unless the crossing is the end point itself.
                        clippedLine = new Geo.LineSegment(endPoint, lineSegment.EndPoint);
                    }
                }
            }

            // Makes a new segment point the same way as the original by swapping its ends when its
            // direction opposes it.
            if (clippedLine != lineSegment && Geo.Vector.Dot(lineSegment.Direction, clippedLine.Direction) < 0)
            {
                clippedLine = new Geo.LineSegment(clippedLine.EndPoint, clippedLine.StartPoint);
            }

            return clippedLine;
        }

        /// <summary>
        /// Builds Boolean options for the target. A null target gets the defaults, a closed target
        /// under ACIS gets clip-and-keep-tool, and any other target gets settings that accept open
        /// bodies, tuned per modeler.
        /// </summary>
        private static Mod.BooleanOptions GetBooleanOptions(Mod.ISolidBody targetBody)
        {
            Mod.BooleanOptions booleanOptions = new Mod.BooleanOptions();

            if (targetBody == null)
            {
                return booleanOptions;
            }

            // Under ACIS a closed target needs only this flag, and none of the open-body settings
            // below are applied.
            if (Mod.DefaultModeler.IsAcis && targetBody.IsClosedBody)
            {
                booleanOptions.ClosedToolClipTargetKeepTool = true;
                return booleanOptions;
            }

            // OpenBody and IntersectOpenClosed follow whether the target is open; the other
            // settings apply to open and closed targets alike.
            var open = !targetBody.IsClosedBody;
            booleanOptions.AcceptOpenBody = true;
            booleanOptions.DoBooleanOnlyIfIntersect = false;
            booleanOptions.NeedsClosedBody = false;
            booleanOptions.SplitBody = false;
            booleanOptions.OpenBody = open;
            booleanOptions.IntersectOpenClosed = open;

            // Parasolid intersects instead, while other modelers have SplitBody switched back on
            // after it was cleared above.
            if (Mod.DefaultModeler.IsParasolid)
            {
                booleanOptions.IntersectBody = true;
            }
            else
            {
                booleanOptions.SplitBody = true;
            }

            return booleanOptions;
        }

        /// <summary>
        /// Subtracts the threaded body from each grouped swept sheet and collects the surviving
        /// pieces in trimmedTempBodies. The tracker is passed through so face replacements are
        /// recorded.
        /// </summary>
        private static void BooleanWithTargetBody(Mod.ISolidBody threadedBody,
            ICollection<Mod.ISolidBody> groupedSweptSheets, FaceReplacementTracker tracker,
            IList<Mod.ISolidBody> trimmedTempBodies)
        {
            foreach (var groupedSheet in groupedSweptSheets)
            {
                var operation = Mod.BooleanOperation.Subtract;
                // The options are derived from the threaded body rather than the sheet, and
                // rebuilt for each sheet.
                Mod.BooleanOptions options = NominalThread.GetBooleanOptions(threadedBody);
                options.AllowDisjoint = NominalBody.GetAllowDisjoint(operation);
                // Each sheet's work runs in its own modeler transaction. continue leaves the using
                // block, so the transaction is disposed for skipped sheets too.
                using (new ModelerTransaction())
                {
                    if (groupedSheet.IsEmpty)
                    {
                        continue;
                    }
                    var edges = ((Mod.IBodyWithEdgesInternal)groupedSheet).Edges;
                    var faces = ((Mod.IBodyWithFacesInternal)groupedSheet).Faces;

                    // A sheet with neither edges nor faces has nothing to take part in the
                    // Boolean.
                    if (edges.Count < 1 && faces.Count < 1)
                    {
                        continue;
                    }

                    if (groupedSheet.Boolean(threadedBody, operation, options, tracker, null))
                    {
                        // The Boolean can delete or empty the sheet, so only a sheet that is still
                        // live and non-empty is kept.
                        if (!groupedSheet.IsDeleted && !groupedSheet.IsEmpty)
                        {
                            // Copies are made in the nominal-edges partition, and the sheet itself
                            // is not added.
                            using (new Mod.SetPartition(Mod.Partition.NominalEdges))
                            {
                                var copy = groupedSheet.Copy(tracker);
                                // Both the separated pieces and the copy itself are added, pieces
                                // first.
                                var copyWithBodies = copy.SeparateDisjoint(false);
                                foreach (var body in copyWithBodies)
                                {
                                    trimmedTempBodies.Add(body);
                                }

                                trimmedTempBodies.Add(copy);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Maps each edge of the thread body to the first face on that edge that traces back
        /// through the tracker to a live face of the threaded body. The face currently being walked
        /// is excluded.
        /// </summary>
        private static void RecordOriginalSideFaces(Mod.ISolidBody threadBody, Mod.ISolidBody threadedBody, FaceReplacementTracker tracker,
            out IDictionary<Mod.IEdge, OriginalOppositeFaces> edgeToOriginalSideFaceDict)
        {
            edgeToOriginalSideFaceDict = new Dictionary<Mod.IEdge, OriginalOppositeFaces>();
            var facesBuf = new Collections.LazyList<Mod.IFace>();
            foreach (var thFace in ((Mod.IBodyWithFacesInternal)threadBody).Faces)
            {
                foreach (var loop in thFace.Loops)
                {
                    foreach (var fin in loop.Fins)
                    {
                        var edge = fin.Edge;
                        // An edge reached again from another fin is already mapped and is skipped.
                        // Edges without a match stay out of the dictionary and are tried again
                        // from their other fins.
                        if (edgeToOriginalSideFaceDict.ContainsKey(edge))
                        {
                            continue;
                        }

                        // facesBuf is reused across edges, so it is cleared before each one.
                        facesBuf.Clear();
                        foreach (var possibleOpposite in fin.Edge.Faces)
                        {
                            if (possibleOpposite != thFace)
                            {
                                var originalOpposite = NominalThread.GetOriginalFaceInBody(tracker, possibleOpposite, threadedBody);
                                if (originalOpposite != null)
                                {
                                    facesBuf.Add(originalOpposite);
                                }
                            }
                        }

                        if (facesBuf.Count == 0)
                        {
                            continue;
                        }

                        // Only the first match is stored, even when several faces trace back.
                        edgeToOriginalSideFaceDict[edge] = new OriginalOppositeFaces(facesBuf[0]);
                    }
                }
            }
        }

        /// <summary>
        /// Resolves a face to its counterpart in threadedBody. It returns the face itself when the
        /// face is live and already belongs there, otherwise the first live original from the
        /// tracker that does, otherwise null.
        /// </summary>
        private static Mod.IFace GetOriginalFaceInBody(FaceReplacementTracker tracker, Mod.IFace sideFace,
            Mod.ISolidBody threadedBody)
        {
            if (sideFace == null)
            {
                return null;
            }
            if (!sideFace.IsDeleted && sideFace.Body == threadedBody)
            {
                return sideFace;
            }

            foreach (var originalFace in tracker.OriginalItems(sideFace))
            {
                if (!originalFace.IsDeleted && originalFace.Body == threadedBody)
                {
                    return originalFace;
                }
            }

            return null;
        }

        /// <summary>
        /// Moves every face of threadBody that has no category into a new body, returned as
        /// newShellBody. newShellBody is null when every face is categorized.
        /// </summary>
        private static void SeparateOuterShellFaces(Mod.ISolidBody threadBody,
            IDictionary<Mod.IFace, NominalThreadFaceUpdateCategory> faceDict, Mod.ITracker tracker,
            out Mod.ISolidBody newShellBody)
        {
            var faces = new Collections.LazyList<Mod.IFace>();
            foreach (Mod.IFace face in ((Mod.IBodyWithFacesInternal)threadBody).Faces)
            {
                if (!faceDict.ContainsKey(face))
                {
                    faces.Add(face);
                }
            }

            if (faces.Count < 1)
            {
                newShellBody = null;
                return;
            }

            // The faces are copied before they are deleted; in the other order there would be
            // nothing left to copy.
            newShellBody = ((Mod.ISolidBodyInternal)threadBody).CopyFaces(faces.List, tracker);
            ((Mod.IBodyWithFacesInternal)threadBody).DeleteFaces(faces.List, tracker, null);
        }

        private static void ClassifyDerivedFaces(
            IEnumerable<Mod.ISolidBody> threadBodies,
            FaceReplacementTracker tracker,
            IDictionary<Mod.IFace, NominalThreadFaceUpdateCategory> faceDict)
        {
            // A null collection is ignored.
            if (threadBodies == null)
            {
                return;
            }

            foreach (var threadBody in threadBodies)
            {
                NominalThread.ClassifyDerivedFaces(threadBody, tracker, faceDict);
            }
        }

        /// <summary>
        /// Gives uncategorized faces the category of the faces they were derived from, as recorded
        /// by the tracker. A face with one categorized original takes that category. A face with
        /// several originals takes the least category among those that have one, so where one
        /// compares less than another, the lesser wins. Faces with no tracked originals, or whose
        /// originals are all uncategorized, stay out of faceDict.
        /// </summary>
        private static void ClassifyDerivedFaces(
            Mod.ISolidBody threadBody,
            FaceReplacementTracker tracker,
            IDictionary<Mod.IFace, NominalThreadFaceUpdateCategory> faceDict)
        {
            foreach (var face in ((Mod.IBodyWithFacesInternal)threadBody).Faces)
            {
                if (!faceDict.ContainsKey(face))
                {
                    if (tracker.TryGetOriginalItems(face, out var origList))
                    {
                        if (origList.Count >= 1)
                        {
                            // A single original without a category falls through, because the
                            // multi-original branch needs a count above one.
                            if (origList.Count == 1 && faceDict.TryGetValue(origList[0], out var catOfOriginal))
                            {
                                faceDict[face] = catOfOriginal;
                            }
                            else if (origList.Count > 1)
                            {
                                NominalThreadFaceUpdateCategory? firstCat = null;
                                foreach (var orig in origList)
                                {
                                    if (faceDict.TryGetValue(orig, out var otherCat))
                                    {
                                        if (firstCat == null)
                                        {
                                            firstCat = otherCat;
                                        }
                                        else if ((firstCat != otherCat) && otherCat < firstCat)
                                        {
                                            firstCat = otherCat;
                                        }
                                    }
                                }

                                if (firstCat != null)
                                {
                                    faceDict[face] = firstCat.Value;
                                }

                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Picks, among the edge's categorized faces, the one with the lowest LabelingPriority
        /// value; on a tie the first face met wins. Returns null for a null edge or when no face on
        /// it is categorized.
        /// </summary>
        private static Mod.IFace GetPrimaryFaceForLabeling(Mod.IEdge edge, IDictionary<Mod.IFace, NominalThreadFaceUpdateCategory> faceDict)
        {
            if (edge == null)
            {
                return null;
            }

            Mod.IFace best = null;
            int priority = -1;
            foreach (var face in edge.Faces)
            {
                if (faceDict.TryGetValue(face, out var faceCat))
                {
                    var faceCatPriority = faceCat.LabelingPriority;
                    if (best == null || faceCatPriority < priority)
                    {
                        best = face;
                        priority = faceCatPriority;
                    }
                }
            }

            return best;
        }

        /// <summary>
        /// Collects monikers for the design faces on both sides of an edge: those from the thread's
        /// own form, plus the recorded opposite face from the threaded body's form. Any face whose
        /// design face cannot be obtained is silently left out, so the list can be shorter than the
        /// face count.
        /// </summary>
        private static ICollection<IMoniker<IDesignFace>> GetSideFaceMonikers(Mod.IEdge edge,
            INominalThread nomThread, INominalBody threadedNomBody,
            IDictionary<Mod.IEdge, OriginalOppositeFaces> edgeToOriginalSideFaceDict)
        {
            var sideFaces = new Collections.LazyList<IMoniker<IDesignFace>>();
            if (edge == null)
            {
                return sideFaces.List;
            }

            foreach (var face in edge.Faces)
            {
                try
                {
                    IDesignFace designFace = nomThread.Form.GetDesignFace(face);
                    sideFaces.Add(designFace.Moniker);
                }
                catch (Exception) { }
            }
            if (edgeToOriginalSideFaceDict.TryGetValue(edge, out var oppositeFaces))
            {
                try
                {
                    IDesignFace designFace = threadedNomBody.Form.GetDesignFace(oppositeFaces.OppositeFace);
                    sideFaces.Add(designFace.Moniker);
                }
                catch (Exception) { }
            }
            return sideFaces.List;
        }

        /// <summary>
        /// Labels the categorized edges of threadBody. Edges are grouped by an index built from
        /// their type and side-face monikers. A group of one is labeled with that index directly,
        /// and larger groups are ordered spatially and numbered by the EdgeLabeler. Edges absent
        /// from edgeDict are not labeled.
        /// </summary>
        private static void LabelEdges(INominalThreadMaster nomThread, Geo.ILine outwardAxisLine, Geo.Direction xDir, Mod.ISolidBody threadBody,
            IList<INominalEdge> oldNomEdges, INominalBody threadedNomBody, IDictionary<Mod.IEdge, NominalThreadEdgeType> edgeDict,
            IDictionary<Mod.IEdge, OriginalOppositeFaces> edgeToOriginalSideFaceDict)
        {
            Collections.MultiValueDictionary<NominalThreadEdgeIndex, Mod.IEdge> edgeDictByThreadEdgeIndex =
                new Collections.MultiValueDictionary<NominalThreadEdgeIndex, Mod.IEdge>();

            IEnumerable<Mod.IEdge> edges = ((Mod.IBodyWithEdgesInternal)threadBody).Edges;
            foreach (var edge in edges)
            {
                if (edgeDict.TryGetValue(edge, out NominalThreadEdgeType edgeType))
                {
                    var sideFaceMonikers = NominalThread.GetSideFaceMonikers(edge, nomThread, threadedNomBody, edgeToOriginalSideFaceDict);
                    // The trailing 0 is the fragment number, and edges whose indexes compare equal
                    // fall into the same group.
                    var index = new NominalThreadEdgeIndex(edgeType, sideFaceMonikers, 0);
                    edgeDictByThreadEdgeIndex.Add(index, edge);
                }
            }

            var labeler = new EdgeLabeler(nomThread, oldNomEdges);
            Collections.LazyList<GetDistanceMethod<Mod.IEdge>> distFuncs = new Collections.LazyList<GetDistanceMethod<Mod.IEdge>>();
            foreach (var threadEdgeCategory in edgeDictByThreadEdgeIndex.Keys)
            {
                var edgeSet = edgeDictByThreadEdgeIndex.GetValues(threadEdgeCategory);
                if (edgeSet != null && edgeSet.Count >= 1)
                {
                    if (edgeSet.Count == 1)
                    {
                        var firstEdge = edgeSet.GetFirstMember();
                        NominalThread.DoLabelEdge(nomThread, firstEdge, threadEdgeCategory, oldNomEdges);
                    }
                    else
                    {
                        // One labeler instance serves every group, so its base index is set before
                        // each group, and the fragment index restarts at 0 for each group.
                        labeler.BasicIndex = threadEdgeCategory;
                        int index = 0;
                        // fragments are sorted in this order: (1) distance from tip, (2) distance around, (3) distance lengthwise.
                        if (distFuncs.Count == 0)
                        {
                            // The three distance methods are built once, on the first multi-edge
                            // group, and shared by later groups.
                            distFuncs.Add(new DistanceAlongDirection<Mod.IEdge>(-outwardAxisLine.Direction).GetDistance);
                            distFuncs.Add(new DistanceAlongDirection<Mod.IEdge>(-xDir).GetDistance);
                            distFuncs.Add(new DistanceAlongDirection<Mod.IEdge>(
                                Geo.Direction.Cross(outwardAxisLine.Direction, xDir)).GetDistance);
                        }
                        NominalThread.SortAndLabelFragments(edgeSet, distFuncs.List, labeler.DoLabel, ref index);
                    }
                }
            }
        }

        /// <summary>
        /// Gets the nominal edge for the index through DemandEdge and binds the modeler edge to it.
        /// It then removes the nominal edge from oldNomEdges, so that list ends up holding only old
        /// edges that were not reused.
        /// </summary>
        private static void DoLabelEdge(INominalThread nomThread, Mod.IEdge edge, NominalThreadEdgeIndex edgeIndex,
            IList<INominalEdge> oldNomEdges)
        {
            var nomEdge = nomThread.DemandEdge(edgeIndex);
            nomThread.LabelEdge(edge, nomEdge);
            oldNomEdges.Remove(nomEdge);
            nomEdge.SetModified();
        }

        /// <summary>
        /// Labels categorized faces in the same way as edges, but groups them by thread face type
        /// alone. Faces whose category has no ThreadFaceType are skipped.
        /// </summary>
        private static void LabelFaces(INominalThreadMaster nomThread, Geo.ILine outwardAxisLine, Geo.Direction xDir, Mod.ISolidBody threadBody,
            IList<INominalFace> oldNomFaces,
            IDictionary<Mod.IFace, NominalThreadFaceUpdateCategory> faceDict)
        {
            Collections.MultiValueDictionary<NominalThreadFaceType, Mod.IFace> faceSetsByType =
                new Collections.MultiValueDictionary<NominalThreadFaceType, Mod.IFace>();

            IEnumerable<Mod.IFace> faces = ((Mod.IBodyWithFacesInternal)threadBody).Faces;
            foreach (var face in faces)
            {
                if (faceDict.TryGetValue(face, out NominalThreadFaceUpdateCategory faceCategory))
                {
                    var faceType = faceCategory.ThreadFaceType;
                    if (faceType != null)
                    {
                        faceSetsByType.Add(faceType.Value, face);
                    }
                }
            }

            // ThreadFace is only the starting type; each group's type replaces it before use.
            var labeler = new FaceLabeler(nomThread, oldNomFaces, NominalThreadFaceType.ThreadFace);
            Collections.LazyList<GetDistanceMethod<Mod.IFace>> distFuncs = new Collections.LazyList<GetDistanceMethod<Mod.IFace>>();
            foreach (var threadFaceCategory in faceSetsByType.Keys)
            {
                var faceSet = faceSetsByType.GetValues(threadFaceCategory);
                if (faceSet != null && faceSet.Count >= 1)
                {
                    if (faceSet.Count == 1)
                    {
                        var firstFace = faceSet.GetFirstMember();
                        // A lone face of its type gets fragment number 0.
                        NominalThread.DoLabelFace(nomThread, firstFace, new NominalThreadFaceIndex(threadFaceCategory, 0), oldNomFaces);
                    }
                    else
                    {
                        labeler.Type = threadFaceCategory;
                        int index = 0;
                        // fragments are sorted in this order: (1) distance from tip, (2) distance around, (3) distance lengthwise.
                        if (distFuncs.Count == 0)
                        {
                            distFuncs.Add(new DistanceAlongDirection<Mod.IFace>(-outwardAxisLine.Direction).GetDistance);
                            distFuncs.Add(new DistanceAlongDirection<Mod.IFace>(-xDir).GetDistance);
                            distFuncs.Add(new DistanceAlongDirection<Mod.IFace>(
                                Geo.Direction.Cross(outwardAxisLine.Direction, xDir)).GetDistance);
                        }
                        NominalThread.SortAndLabelFragments(faceSet, distFuncs.List, labeler.DoLabel, ref index);
                    }
                }
            }
        }

        /// <summary>
        /// Face counterpart of DoLabelEdge; removing each reused face from oldNomFaces leaves only
        /// unreused faces there.
        /// </summary>
        private static void DoLabelFace(INominalThread nomThread, Mod.IFace face, NominalThreadFaceIndex faceIndex,
            IList<INominalFace> oldNomFaces)
        {
            var nomFace = nomThread.DemandFace(faceIndex);
            nomThread.LabelFace(face, nomFace);
            oldNomFaces.Remove(nomFace);
            nomFace.SetModified();
        }
        /// <summary>
        /// Sorts the items by the first method, then sorts any items which are overlapping by the next, and so forth. When doing a label,
        /// labels each item as it goes. NOTE: The sorts are stable.
        /// </summary>
        private static void SortAndLabelFragments<TBoundedSpatial>(ICollection<TBoundedSpatial> itemsToLabel, IList<GetDistanceMethod<TBoundedSpatial>> distanceMethods,
            LabelMethod<TBoundedSpatial> labelMethod, ref int fragmentIndex)
                where TBoundedSpatial : class, Geo.IBoundedSpatial
        {
            // fragmentIndex is passed by reference, so numbering carries on across groups and
            // recursive calls.
            var numItems = itemsToLabel.Count;
            if (numItems < 1)
            {
                return;
            }
            if (numItems == 1)
            {
                labelMethod(itemsToLabel.GetFirstMember(), ref fragmentIndex);
                return;
            }

            // With no ordering methods left, the remaining ties are labeled in the collection's
            // own order.
            if (distanceMethods == null || distanceMethods.Count <= 0)
            {
                foreach (var fragment in itemsToLabel)
                {
                    labelMethod(fragment, ref fragmentIndex);
                }
                return;
            }

            var distFunc = distanceMethods[0];
            // Create and sort pairs.
            List<BoundedSpatialAndExtremeDist<TBoundedSpatial>> pairs = new List<BoundedSpatialAndExtremeDist<TBoundedSpatial>>(numItems);
            foreach (TBoundedSpatial item in itemsToLabel)
            {
                // Each item is paired with its distance under the first method; the sweep below
                // relies on the pairs being ascending by that distance.
                pairs.Add(new BoundedSpatialAndExtremeDist<TBoundedSpatial>(item, distFunc(item)));
            }
            pairs.Sort();

            // Iterate over the sorted list.
            int lastItemGroupIndex = 0;
            // iPair runs one past the end so the final group is flushed. A group spans items
            // within LengthAccuracy of its first member, not of its neighbour. With distances 1, 1
            // and 2, at iPair 2 the first two items form a group that is sorted again by the next
            // method, and at iPair 3 the lone item at 2 is labeled.
            for (int iPair = 1; iPair <= numItems; iPair++)
            {
                if ((iPair == numItems) || (pairs[iPair].DistanceAlong > pairs[lastItemGroupIndex].DistanceAlong + Geo.Accuracy.LengthAccuracy))
                {
                    // A one-item group needs no further sorting.
                    if (iPair == lastItemGroupIndex + 1)
                    {
                        var lastBg = pairs[lastItemGroupIndex].BoundedGeometric;
                        labelMethod(lastBg, ref fragmentIndex);
                    }
                    else
                    {
                        // Resort only the instances in which items are overlapping.
                        NominalThread.SortAndLabelFragments(new Collections.ConvertingCollection<
                            BoundedSpatialAndExtremeDist<TBoundedSpatial>,
                            TBoundedSpatial>(BoundedSpatialAndExtremeDist<TBoundedSpatial>.GetBoundedGeometric,
                            BoundedSpatialAndExtremeDist<TBoundedSpatial>.GetBoundedGeometricAndExtreneDist
                            , new Collections.SubList<BoundedSpatialAndExtremeDist<TBoundedSpatial>>(pairs,
                            lastItemGroupIndex, iPair - lastItemGroupIndex)),
                                new Collections.SubList<GetDistanceMethod<TBoundedSpatial>>(distanceMethods, 1, distanceMethods.Count - 1),
                                    labelMethod, ref fragmentIndex);
                    }

                    // The next group starts at the item that broke the tolerance.
                    lastItemGroupIndex = iPair;
                }
            }
        }
        #endregion
    }
}
