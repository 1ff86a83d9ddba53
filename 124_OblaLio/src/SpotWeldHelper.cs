/*
 * Decides where spot welds go and which faces they join. GetSpotWeldGeometry walks each guide edge
 * chain and places weld points at fractions of the chain's length. It moves each point into its
 * guide face and casts rays from it. TryFindMatingFaces and TryFindMatingFaceByRays collect the
 * faces those rays meet, and TryCalculateWeldPair turns each base point and its mates into a pair
 * stored in a SpotWeldGeometry. The candidate map from TryGetFaceStructs holds each face's body
 * and inflated bounding box; it is built once, shared by every ray search, and must contain each
 * search's base face. Separately, the lowest-common-evaluation methods compare instance paths to
 * find the deepest instance several evaluations share, and GetOccurrenceInInputSpace re-expresses
 * an occurrence below a chosen instance.
 */
namespace OblaLio
{
    using System;
    using System.Collections.Generic;
    using OblaLio.Geometry;
    using static OblaLio.AttributeHelper;
    using OblaLio.Collections;
    using OblaLio.Modeler;
    using OblaLio.SheetMetal;

/// <summary>
/// Every member is static and all working state lives in locals and out parameters, so calls don't
/// depend on each other's order.
/// </summary>
public class SpotWeldHelper
    {


        // The given ICollection must contain at least one IEvaluation.
        // The bool ("did succeed") is for error handling. The commonEval should
        // always be non-null upon success.
        public static bool TryGetLowestCommonEvaluationInDocument(IEvalContext evalContext, ICollection<IEvaluation> input, out IEvaluation commonEval)
        {
            commonEval = null;
            // A null or empty input gives false with commonEval left null.
            if (input == null || input.Count < 1)
            {
                return false;
            }

            // TryGetLowestCommonEval compares these paths from their front element and shortens
            // them in place as it goes.
            var paths = new List<IList<IInstance>>();
            // Stays true while every evaluation so far has a usable path; the first evaluation
            // without one decides the result alone and ends the loop.
            bool pathAmbiguous = true;
            foreach (IEvaluation e in input)
            {
                IList<IInstance> path = Occurrence.GetPathToMaster(e);
                // An evaluation with an empty path is under no instance, so its own part becomes
                // the answer for the whole set and later evaluations are not looked at.
                if (path.Count == 0)
                {
                    commonEval = e.GetParent<IPart>();
                    pathAmbiguous = false;
                    break;
                }
                List<IInstance> newPath = new List<IInstance>();
                // Only the leading run of instances whose source belongs to evalContext is kept;
                // the first instance from another context ends the run, so a path [A, B, C] where
                // B's source is in another context becomes [A].
                foreach (IInstance i in path)
                {
                    if (i.Source.Context != evalContext)
                    {
                        break;
                    }
                    newPath.Add(i);
                }
                // If even the first instance comes from another context, the model space of e is
                // used for the whole set, again ending the loop.
                if (newPath.Count == 0)
                {
                    commonEval = Part.GetModelSpace(e);
                    pathAmbiguous = false;
                    break;
                }

                // These are freshly built lists, so shortening them later leaves the lists
                // returned by Occurrence untouched.
                paths.Add(newPath);
            }
            // A result chosen inside the loop is final; it is false only if that part or model
            // space came back null.
            if (!pathAmbiguous)
                return commonEval != null;

            // Every path reaching here holds at least one instance, which TryGetLowestCommonEval
            // needs on its first pass.
            return TryGetLowestCommonEval(paths, out commonEval);
        }

        // Strips the instances that all paths share from the front of each path.
        // The last shared instance is the lowest common eval; if the paths share
        // no instance at all, the part containing the first path's first instance is used.
        public static bool TryGetLowestCommonEval(IList<IList<IInstance>> paths, out IEvaluation commonEval)
        {
            // Precondition: paths holds at least one list and the first list is non-empty on the
            // first pass, since paths[0] is indexed and firstPathElement is dereferenced without
            // checks; both callers in this class only add non-empty paths.
            commonEval = null;
            IInstance firstPathElement = null;
            bool stillIterating = true;
            // Example: [A, B, C] and [A, B, D] lose A, then B, leaving [C] and [D]; the third pass
            // finds C and D differ and returns B. With [A, X] and [B, Y] the first pass already
            // differs, and A's part is returned.
            while (stillIterating)
            {
                bool sameElement = false;
                if (paths[0].Count > 0)
                {
                    sameElement = true;
                    firstPathElement = paths[0][0];
                    foreach (IList<IInstance> path in paths)
                    {
                        // A path used up before the others, or one with a different head, ends the
                        // shared prefix; heads are compared by reference.
                        if (path.Count == 0 || path[0] != firstPathElement)
                        {
                            sameElement = false;
                            break;
                        }
                    }
                }
                if (sameElement)
                {
                    foreach (IList<IInstance> path in paths)
                    {
                        path.RemoveAt(0);
                    }

                    commonEval = firstPathElement;
                    // Stops once the first path is used up: [A] and [A, B] give A after one pass.
                    stillIterating = paths[0].Count > 0;
                }
                else
                {
                    // A mismatch after at least one shared instance keeps the last shared one.
                    if (commonEval != null)
                    {
                        break;
                    }
                    // first iteration, and they are not all the same instance
                    // revert to old non-instanced behavior
                    commonEval = firstPathElement.GetParent<IPart>();
                    break;
                }
            }
            return commonEval != null;
        }
        /// <summary>
        /// Works like TryGetLowestCommonEvaluationInDocument without the context filter: each path
        /// is kept whole and the lists from Occurrence go straight to TryGetLowestCommonEval, which
        /// shortens them in place.
        /// </summary>
        public static bool TryGetLowestCommonEvaluation(ICollection<IEvaluation> input, out IEvaluation commonEval)
        {
            commonEval = null;
            if (input == null || input.Count < 1)
            {
                return false;
            }

            var paths = new List<IList<IInstance>>();
            bool pathAmbiguous = true;
            foreach (IEvaluation e in input)
            {
                IList<IInstance> path = Occurrence.GetPathToMaster(e);
                // An evaluation with no instance path picks its own part and ends the search, as
                // in the document-scoped version.
                if (path.Count == 0)
                {
                    commonEval = e.GetParent<IPart>();
                    pathAmbiguous = false;
                    break;
                }
                paths.Add(path);
            }
            if (!pathAmbiguous)
                return commonEval != null;

            return TryGetLowestCommonEval(paths, out commonEval);
        }
        /// <summary>
        /// Merges base faces, mating faces and, when given, the spot weld being edited into one set
        /// and finds the deepest instance they share; no faces and no weld give an empty set and so
        /// false.
        /// </summary>
        public static bool TryGetCommonEvaluation(IList<INominalFace> baseFaces, IList<INominalFace> matingFaces, ISpotWeld editedSpotWeld, out IEvaluation lce)
        {
            var combined = new List<IEvaluation>();
            combined.AddRange(ListHelper.ConvertAll<INominalFace, IEvaluation>(baseFaces));
            combined.AddRange(ListHelper.ConvertAll<INominalFace, IEvaluation>(matingFaces));
            if (editedSpotWeld != null)
                combined.Add(editedSpotWeld);
            return TryGetLowestCommonEvaluation(combined, out lce);
        }

        /// <summary>
        /// Drops instances from the front of input's path up to and including targetSpaceEval, then
        /// asks Occurrence for input's master along what is left. For example, path [A, B, C] with
        /// target B leaves [C]. When the path is non-empty, targetSpaceEval must be on it, because
        /// the loop removes items until it meets that instance by reference.
        /// </summary>
        public static TEvaluation GetOccurrenceInInputSpace<TEvaluation>(TEvaluation input, IEvaluation targetSpaceEval) where TEvaluation : class, IEvaluation
        {

            IList<IInstance> path = Occurrence.GetPathToMaster(input);
            if (path != null && path.Count > 0)
            {
                while (!ReferenceEquals(path[0], targetSpaceEval))
                {
                    path.RemoveAt(0);
                }
                path.RemoveAt(0);
            }
            // With a null or empty path nothing is removed and that path is passed on unchanged.
            return Occurrence.GetEquivalentOccurrence(path, Occurrence.GetMaster(input));

        }
        /// <summary>
        /// Builds the candidate map shared by all ray searches: each face's owning body and its
        /// world-space bounding box (identity transform) inflated by twice the linear threshold, so
        /// the cheap box test passes rays that only graze a face. Always returns true; a face
        /// listed twice keeps only its last entry.
        /// </summary>
        public static bool TryGetFaceStructs(ICollection<INominalFace> faces, out IDictionary<INominalFace, MateFaceCandidate> matingCandidates)
        {
            matingCandidates = new Dictionary<INominalFace, MateFaceCandidate>();
            foreach (INominalFace nf in faces)
            {
                INominalBody p = nf.GetParent<INominalBody>();
                Box box = nf.GetBoundingBox(Matrix.Identity);
                box = box.Inflate(2 * UIAccuracy.LinearThreshold);
                matingCandidates[nf] = new MateFaceCandidate(nf, p, box);
            }
            return true;
        }

        /// <summary>
        /// True when mateCandidate has a thickness-type offset relationship whose other face is
        /// baseFace, by reference. Relationships of other types, and ones that are not face
        /// relationships, are ignored.
        /// </summary>
        private static bool IsMateCandidateOffsetFromBase(INominalFace baseFace, INominalFace mateCandidate)
        {
            foreach (IOffsetRelationship offsetRel in OffsetRelationshipHelper.FindRelationships(mateCandidate, null))
            {
                if (offsetRel.Type != OffsetRelationshipType.Thickness)
                    continue;
                IFaceRelationship faceRel = offsetRel as IFaceRelationship;
                if (faceRel != null)
                {
                    if (faceRel.GetOtherFace(mateCandidate) == baseFace)
                        return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Intersects each ray with candidate faces and returns the usable hits as
        /// SelectedMatePoints whose ParamAlong is the hit's parameter along the ray.
        /// disallowSelfWeld picks which candidates are examined: when true, only faces on bodies
        /// other than the base face's body; when false, only faces of that same body. Returns false
        /// at once for a negative range or a null ray set or base face. isEdgeHit reports whether
        /// any hit came from the edge-based fallback.
        /// </summary>
        public static bool TryFindMatingFaceByRays(ICollection<ILine> rays, INominalFace excludedBaseFace, double searchRange, bool disallowSelfWeld, bool explicitMating, IDictionary<INominalFace, MateFaceCandidate> matingCandidates, bool edgeOffsetIsZero, Direction? edgeTangentAtBasePoint, BuildVersion.MajorReleaseVersions createdInVersion, out List<SelectedMatePoint> foundMates, out bool isEdgeHit)
        {
            foundMates = new List<SelectedMatePoint>();
            isEdgeHit = false;
            if (Accuracy.LengthIsNegative(searchRange))
                return false;
            if (rays == null || excludedBaseFace == null)
                return false;

            // Adjacent faces only matter when self welds are allowed; otherwise the empty set
            // makes every adjacency check below false.
            ICollection<INominalFace> adjacentFaces = EmptyCollection<INominalFace>.Default;
            if (!disallowSelfWeld)
                adjacentFaces = excludedBaseFace.AdjacentFaces;

            INominalBody baseFaceParent = null;
            // The base face is read with the indexer, so it must be a key of matingCandidates.
            if (excludedBaseFace != null)
            {
                MateFaceCandidate excludedStruct = matingCandidates[excludedBaseFace];
                baseFaceParent = excludedStruct.Parent;
            }

            // Ends up holding the origin of the last ray processed; the along-face search below
            // uses it and only runs when there is exactly one ray.
            Point3D originPoint = Point3D.Origin;
            // Counts mates on faces that are thickness partners of the base face; if every mate
            // found is such a partner, the along-face search still runs.
            int numMatesAmongBaseBodys = 0;
            foreach (ILine line in rays)
            {
                originPoint = line.Origin;
                // Faces are intersected with the ray trimmed to [0, searchRange]; a ray that
                // yields no trimmed curve is skipped.
                ITrimmedCurve searchInterval = TrimmedCurve.Create(line, Interval.CreatePositive(0, searchRange));
                if (searchInterval == null)
                    continue;
                foreach (KeyValuePair<INominalFace, MateFaceCandidate> kvp in matingCandidates)
                {
                    INominalFace aFace = kvp.Key;
                    MateFaceCandidate aStruct = kvp.Value;
                    INominalBody aBody = aStruct.Parent;

                    // A single deleted candidate makes the whole search return false, even if
                    // mates were already collected.
                    if (aFace.IsDeleted)
                        return false;

                    if (ReferenceEquals(aFace, excludedBaseFace))
                        continue;

                    bool eqParents = ReferenceEquals(aBody, baseFaceParent);
                    // With disallowSelfWeld true this skips faces of the base body; with it false
                    // it skips faces of every other body, so one call only ever sees one of the
                    // two groups.
                    if (disallowSelfWeld == eqParents)
                        continue;
                    MateFaceCandidate candidate = kvp.Value;
                    Box faceBox = candidate.InflatedBoundingBox;
                    if (faceBox.IsEmpty)
                        continue;

                    double ignore1, ignore2;
                    // A ray that misses the inflated box can't hit the face, so the exact
                    // intersection is skipped.
                    if (!faceBox.Intersect(line, out ignore1, out ignore2))
                        continue;

                    bool isAdjacentFace = adjacentFaces.Contains(aFace);
                    // With a zero edge offset the ray starts on the base face's guide edge, so
                    // faces bordering the base face on the same body are left out.
                    if (edgeOffsetIsZero && isAdjacentFace && eqParents)
                        continue;

                    bool foundMateThisIteration = false;

                    IFace faceModeler = aFace.ModelerFace;
                    bool aFaceIsBaseFaceMate = false;
                    // Only checked when self welds are allowed, because otherwise same-body faces
                    // never get this far.
                    if (!disallowSelfWeld && eqParents && IsMateCandidateOffsetFromBase(excludedBaseFace, aFace))
                        aFaceIsBaseFaceMate = true;

                    ICollection<ISurfaceCurveIntPoint> ixnPoints = faceModeler.IntersectCurve(searchInterval);
                    if (ixnPoints != null && ixnPoints.Count > 0)
                    {
                        foreach (ISurfaceCurveIntPoint p in ixnPoints)
                        {
                            double param = p.Second.Param;
                            // Keeps hits whose ray parameter lies in [0, searchRange], with a
                            // tolerance on the negative side.
                            if (Accuracy.LengthIsNegative(param))
                                continue;
                            if (param > searchRange)
                                continue;
                            // Projecting the hit gives the surface parameters and normal stored
                            // with the mate.
                            ISurfaceEvaluation eval = faceModeler.ProjectPointToSurface(p.First.Point);
                            if (eval == null)
                                continue;
                            Point3D pointOnSurface = eval.Point;
                            // A hit on the underlying surface but outside the face's boundary is
                            // not a mate.
                            if (faceModeler.ContainsPoint(pointOnSurface))
                            {
                                foundMateThisIteration = true;
                                // Both dots are absolute values, so only the angle between the
                                // mate normal and the given direction or the ray matters, not the
                                // normal's sense; -1 marks that no direction was passed in.
                                double dotBaseWithMateNormal = edgeTangentAtBasePoint != null ? Math.Abs(Vector.Dot(edgeTangentAtBasePoint.Value, eval.Normal)) : -1;
                                double dotSearchWithMateNormal = Math.Abs(Vector.Dot(line.Direction, eval.Normal));

                                SelectedMatePoint mateAlongThis = new SelectedMatePoint(
                                    false,
                                    param,
                                    aFace,
                                    eval,
                                    aBody,
                                    dotBaseWithMateNormal,
                                    dotSearchWithMateNormal);

                                foundMates.Add(mateAlongThis);
                                if (aFaceIsBaseFaceMate)
                                    ++numMatesAmongBaseBodys;
                            }
                        }
                    }

                    // A face hit directly gets no edge-based fallback.
                    if (foundMateThisIteration)
                        continue;

                    #region try cross section base and mate

                    // Fallback for rays that miss the face interior. The ray is moved into the
                    // face master's frame, geometry is selected on the master face, the ray is
                    // intersected with each selected edge, and results are mapped back onto the
                    // world ray.
                    double? closestOnSectionCurve = null;

                    INominalFace csFace = Occurrence.GetMaster(aFace);
                    Matrix mw = TransformOcc.GetTransformFromMaster(aFace);
                    // The inverse of the master-to-world transform takes the world ray into the
                    // frame where the master face and its body are defined.
                    ILine transformedLine = line.CreateTransformedCopy(mw.Inverse);
                    ITrimmedCurve transformedSearchInterval = TrimmedCurve.Create(searchInterval, mw.Inverse);
                    IFace csModelerFace = csFace.ModelerFace;

                    // Selection is limited to this one face; only edge targets are used below.
                    IEnumerable<ISelectedGeometry> selectedList = ((IBodyWithFacesInternal)csFace.Parent.Form.Body).SelectGeometry(transformedLine, new IFace[] { csModelerFace }, Accuracy.LengthAccuracy, false);
                    foreach (ISelectedGeometry hit in selectedList)
                    {
                        IEdge edge = hit.Target as IEdge;
                        if (edge == null)
                            continue;

                        bool isCurveEndpoint = false;
                        ILine edgeLine = edge.GetCurve<ILine>();
                        // A straight edge parallel to the ray can overlap it along a stretch, so
                        // for such edges only intersections at the edge's end points count.
                        if (edgeLine != null)
                            isCurveEndpoint = transformedLine.Direction.IsParallelTo(edgeLine.Direction);

                        ICollection<ICurveCurveIntPoint> ixnWithCurve = TrimHelper.IntersectCurves(transformedSearchInterval, edge);
                        if (ixnWithCurve == null || ixnWithCurve.Count <= 0)
                            continue;

                        foreach (ICurveCurveIntPoint i in ixnWithCurve)
                        {
                            if (isCurveEndpoint && i.First.Point != edge.StartPoint && i.First.Point != edge.EndPoint)
                                continue;

                            if (!csModelerFace.ContainsPoint(i.First.Point))
                                continue;

                            // The master-space point is mapped back by mw and projected onto the
                            // world ray for its parameter; the ray point at that parameter is then
                            // projected onto the world face.
                            double intPointParamAlongBase = line.ProjectPoint(mw * i.First.Point).Param;
                            var surfaceEval = faceModeler.ProjectPointToSurface(line.Evaluate(intPointParamAlongBase).Point);
                            if (surfaceEval != null)
                            {
                                // Any such hit marks the whole result as an edge hit, which
                                // TryFindMatingFaces treats as weaker than a clean direct hit.
                                isEdgeHit = true;
                                double dotBaseWithMateNormal = edgeTangentAtBasePoint != null ? Math.Abs(Vector.Dot(edgeTangentAtBasePoint.Value, surfaceEval.Normal)) : -1;
                                double dotSearchWithMateNormal = Math.Abs(Vector.Dot(line.Direction, surfaceEval.Normal));

                                SelectedMatePoint mate = new SelectedMatePoint(
                                    true,
                                    intPointParamAlongBase,
                                    aFace,
                                    surfaceEval,
                                    aBody,
                                    dotBaseWithMateNormal,
                                    dotSearchWithMateNormal);

                                foundMates.Add(mate);
                                foundMateThisIteration = true;
                                if (aFaceIsBaseFaceMate)
                                    ++numMatesAmongBaseBodys;
                                // closestOnSectionCurve follows the chosen edge parameter across
                                // all edges of this face; the first hit starts it.
                                if (closestOnSectionCurve == null)
                                {
                                    closestOnSectionCurve = intPointParamAlongBase;
                                    continue;
                                }

                                // if disallowing self mating, then we only care about the closest in the
                                // direction we are going
                                //
                                // if allowing self mating, then we only care about the closest inter bodies 
                                if ((disallowSelfWeld && closestOnSectionCurve.Value > intPointParamAlongBase) ||
                                    (!disallowSelfWeld && !isAdjacentFace && ((Accuracy.LengthIsZero(closestOnSectionCurve.Value) && Accuracy.LengthIsPositive(intPointParamAlongBase)) ||
                                    (!Accuracy.LengthIsZero(closestOnSectionCurve.Value) && Accuracy.LengthIsPositive(intPointParamAlongBase) && closestOnSectionCurve.Value > intPointParamAlongBase))))
                                {
                                    // With self welds allowed and a non-adjacent face, a current 0
                                    // is replaced by 3, 3 is replaced by 2, but 3 is not replaced
                                    // by 0; with self welds disallowed the smaller value always
                                    // wins.
                                    closestOnSectionCurve = intPointParamAlongBase;
                                }
                            }
                        }
                    }
                    // its entirely possible that the projection of a mating face's edge onto the 
                    // search ray direction overlaps the the base face
                    if (closestOnSectionCurve != null && !Accuracy.LengthIsNegative(closestOnSectionCurve.Value) && closestOnSectionCurve.Value < searchRange)
                    {
                        // When the chosen parameter lies in [0, searchRange), one more mate is
                        // recorded at it, on top of the per-edge mates already added.
                        ISurfaceEvaluation surfaceEval = faceModeler.ProjectPointToSurface(line.Evaluate(closestOnSectionCurve.Value).Point);
                        if (surfaceEval != null)
                        {
                            double dotBaseWithMateNormal = edgeTangentAtBasePoint != null ? Math.Abs(Vector.Dot(edgeTangentAtBasePoint.Value, surfaceEval.Normal)) : -1;
                            double dotSearchWithMateNormal = Math.Abs(Vector.Dot(line.Direction, surfaceEval.Normal));

                            SelectedMatePoint mate = new SelectedMatePoint(
                                true,
                                closestOnSectionCurve.Value,
                                aFace,
                                surfaceEval,
                                aBody,
                                dotBaseWithMateNormal,
                                dotSearchWithMateNormal);

                            foundMates.Add(mate);
                            if (aFaceIsBaseFaceMate)
                                ++numMatesAmongBaseBodys;
                        }
                    }
                    #endregion
                }
            }

            // Only content created in V21 or later gets the along-face search.
            if (createdInVersion >= BuildVersion.MajorReleaseVersions.V21)
            {
                // try to allow a mate along the length of the base face. A case where this is valid 
                // is lets say there is a thin wall 5mm thick, created via folding or some such. run a weld in the middle
                // of the thin wall parallel to the walls direction. Lets say the two surfaces that form the 5 are connected by
                // some complicated topology. one or more of the rays will go through the wall and allow a spot weld to be created
                // along it. however, there is a valid situation (beyond the 21R1 release) where no ray may go through the
                // the wall. so the effort is to allow one more search along the base face itself.

                if (rays.Count == 1 && (foundMates.Count < 1 || foundMates.Count > 0 && foundMates.Count == numMatesAmongBaseBodys))
                {
                    // Runs only for a single-ray call with nothing found, or with only
                    // thickness-partner mates, and only with a zero edge offset and a given
                    // direction. From GetSpotWeldGeometry that direction is the cross product of
                    // the base normal and the search direction, so the plane through the ray
                    // origin contains both of them.
                    if (edgeOffsetIsZero && edgeTangentAtBasePoint != null)
                    {
                        IPlane planeAlong = new Plane(originPoint, edgeTangentAtBasePoint.Value);
                        foreach (KeyValuePair<INominalFace, MateFaceCandidate> kvp in matingCandidates)
                        {
                            INominalFace aFace = kvp.Key;
                            MateFaceCandidate aStruct = kvp.Value;
                            INominalBody aBody = aStruct.Parent;
                            if (aFace.IsDeleted)
                                return false;

                            if (ReferenceEquals(aFace, excludedBaseFace))
                                continue;

                            bool eqParents = ReferenceEquals(aBody, baseFaceParent);
                            if (disallowSelfWeld == eqParents)
                                continue;

                            bool isAdjacent = adjacentFaces.Contains(aFace);
                            if (edgeOffsetIsZero && isAdjacent && eqParents)
                                continue;

                            IFace faceModeler = aFace.ModelerFace;

                            // if the base and mate are coincident, the weld point really needs to be offset slightly so that there is
                            // material between the two evaluation points.
                            double minOffsetDist = SpotWeldDefaults.AllowableDistance;
                            double thickness;
                            // A sheet-metal face uses a minimum derived from its thickness instead
                            // of the default.
                            if (SheetMetalHelper.TryGetSheetMetalThickness(aFace, out thickness))
                                minOffsetDist = SpotWeldDefaults.SheetMetalSlitAllowableDistance(thickness);

                            foreach (INominalEdge candEdge in aFace.Edges)
                            {
                                // Each edge of the candidate face that crosses the plane gives
                                // candidate points; their straight-line distance from the ray
                                // origin, not a ray parameter, becomes ParamAlong.
                                ICollection<ISurfaceCurveIntPoint> ixns = OblaLio.Modeler.DefaultModeler.Modeler.Intersect(planeAlong, candEdge.ModelerEdge);
                                if (ixns == null || ixns.Count < 1)
                                    continue;

                                foreach (ISurfaceCurveIntPoint ixnPt in ixns)
                                {

                                    Point3D ptAlongBaseFace = ixnPt.Point;
                                    Vector matePtToBase = planeAlong.Origin - ptAlongBaseFace;
                                    double dist = matePtToBase.Magnitude;
                                    // Points beyond searchRange or closer than the minimum offset
                                    // are dropped; with a range of 10 and a minimum of 0.5, a
                                    // crossing 0.2 away is skipped.
                                    if (dist > searchRange)
                                        continue;
                                    if (dist < minOffsetDist)
                                        continue;

                                    var surfaceEval = faceModeler.ProjectPointToSurface(ixnPt.Point);
                                    if (surfaceEval == null)
                                        continue;

                                    double dotBaseWithMateNormal = edgeTangentAtBasePoint != null ? Math.Abs(Vector.Dot(edgeTangentAtBasePoint.Value, surfaceEval.Normal)) : -1;
                                    // With no ray here, the search dot uses the direction from
                                    // this point back to the ray origin.
                                    double dotSearchWithMateNormal = Math.Abs(Vector.Dot(matePtToBase.Direction, surfaceEval.Normal));

                                    foundMates.Add(new SelectedMatePoint(false, dist, aFace,surfaceEval, aBody, dotBaseWithMateNormal, dotSearchWithMateNormal));
                                }
                            }
                        }
                    }
                }
            }

            // Nothing collected by any of the three searches means false.
            if (foundMates.Count < 1)
                return false;

            if (foundMates.Count > 1)
            {
                // Sorting uses SelectedMatePoint's own ordering, and the filters below keep or
                // drop mates in that order.
                foundMates.Sort();

                double? closestIntPoint = null;
                Set<INominalBody> alreadyEncounteredBodies = new Set<INominalBody>();
                // Removals go through the modifier rather than through the list being enumerated.
                using (CollectionModifier<SelectedMatePoint> modifier = CollectionHelper.GetModifier(foundMates))
                {
                    foreach (SelectedMatePoint mate in foundMates)
                    {
                        // Without explicit mating only the first mate seen on each body is kept;
                        // later mates on that body are dropped before the distance check and don't
                        // move closestIntPoint.
                        if (!explicitMating)
                        {
                            INominalBody matePartBody = mate.Parent;
                            if (alreadyEncounteredBodies.Contains(matePartBody))
                            {
                                modifier.Remove(mate); // only dump less accurate intersections with this body
                                continue;
                            }

                            alreadyEncounteredBodies.Add(matePartBody);
                        }

                        if (closestIntPoint == null)
                        {
                            closestIntPoint = mate.ParamAlong;
                            continue;
                        }

                        // A mate at the same distance as the last kept distance is dropped, and a
                        // new distance becomes the reference. For example, distances 2, 2 and 5 on
                        // three bodies keep the first 2 and the 5.
                        if (Accuracy.EqualLengths(closestIntPoint.Value, mate.ParamAlong))
                        {
                            modifier.Remove(mate); // same distance, but a different face
                        }
                        else
                        {
                            closestIntPoint = mate.ParamAlong;
                        }
                    }
                }
            }
            // The count after filtering decides the result.
            return foundMates.Count > 0;
        }

        /// <summary>
        /// Lays out weld points along each guide edge chain and finds mates for each point. Bad
        /// input, a deleted edge or face, a failed evaluation or a missing reference point gives
        /// InvalidSpotWeldData.Instance rather than partial geometry. Points are placed by
        /// proportion of each chain's length, using either a fixed count (useNumPoints) or a fixed
        /// spacing (increment). Reference points come from the first chain or point that yields
        /// them, and the reported spacing and count become null when chains disagree.
        /// </summary>
        public static ISpotWeldGeometry GetSpotWeldGeometry(IList<NominalEdgeChain> edgeChains, IDictionary<INominalEdge, INominalFace> guideEdgeMap, IList<INominalFace> baseFaces, IList<INominalFace> matingFaces, bool useNumPoints, double startOffset, double endOffset, double edgeOffset, int? numWeldPoints, double? increment, double searchRange, bool explicitMatingAllowed, BuildVersion.MajorReleaseVersions createdInVersion)
        {
            if (Accuracy.LengthIsNegative(startOffset) || Accuracy.LengthIsNegative(endOffset) || Accuracy.LengthIsNegative(edgeOffset))
                return InvalidSpotWeldData.Instance;

            if (edgeChains == null || guideEdgeMap == null || baseFaces == null)
                return InvalidSpotWeldData.Instance;

            // Exactly one spacing mode must be usable: a count of at least 1 with useNumPoints, or
            // a positive increment without it.
            if (useNumPoints && numWeldPoints == null)
                return InvalidSpotWeldData.Instance;
            if (!useNumPoints && increment == null)
                return InvalidSpotWeldData.Instance;

            if (useNumPoints && numWeldPoints.Value < 1)
                return InvalidSpotWeldData.Instance;
            if (!useNumPoints && !Accuracy.LengthIsPositive(increment.Value))
                return InvalidSpotWeldData.Instance;

            if (Accuracy.LengthIsNegative(searchRange))
                return InvalidSpotWeldData.Instance;

            // mostInclusivePairs gets each point's first-pass pair: the combined search before
            // V21, otherwise the pass that looks only at other bodies. explicitPairs gets the
            // same-body pass, which is only used if no point found a mate on another body.
            List<Pair<SpotWeldPoint, SpotWeldPoint[]>> mostInclusivePairs = new List<Pair<SpotWeldPoint, SpotWeldPoint[]>>();
            List<Pair<SpotWeldPoint, SpotWeldPoint[]>> explicitPairs = new List<Pair<SpotWeldPoint, SpotWeldPoint[]>>();
            // Stays true until some point finds a mate on another body; from then on later points
            // skip the same-body pass.
            bool didAttemptExplicitOnFirstPass = true;

            // Content created before V21 runs the combined search once per point and bypasses the
            // two-list logic.
            bool willBailOnEdgeCollisions = createdInVersion < BuildVersion.MajorReleaseVersions.V21;
            // Reference points for the result. Each is set once, by the first chain or point that
            // reaches it, and all must be set by the end or the result is invalid.
            Point3D? startPoint = null;
            Point3D? startPointOnBaseSurface = null;
            Point3D? startPointOnMateSurface = null;
            Point3D? greatestMateLengthOnMateSurface = null;
            double? greatestMateLength = null;
            Point3D? mateOfFirstAllowableDistanceOnBaseSurface = null;
            Point3D? mateOfFirstAllowableDistanceOnMateSurface = null;

            Point3D? endPointOnBaseSurface = null;
            Point3D? endPointOnMateSurface = null;

            Point3D? midLengthOnBaseSurface = null;
            Point3D? midLengthPointOnMateSurface = null;

            Point3D? endPoint = null;
            Direction? startTangent = null;
            Direction? endTangent = null;
            Direction? firstPointTangent = null;
            Direction? startMateNormal = null;

            // Spacing and count in real length units, as reported to callers. The didSet flags
            // stop a value nulled by disagreeing chains from being set again, while the initial
            // values keep the first chain's numbers.
            double? startingPointInc = null;
            double? initialStartingPointInc = null;
            bool didSetStartingPointInc = false;
            int? initialNumPoints = null;
            int? numPoints = null;
            bool didSetNumPoints = false;

            if (edgeChains.Count == 0)
                return InvalidSpotWeldData.Instance;


            IDictionary<INominalFace, MateFaceCandidate> matingCandidates;
            // Base faces are included so every base face is a key when the ray search looks up its
            // body.
            if (!TryGetFaceStructs(ListHelper.Concatenate(matingFaces, baseFaces), out matingCandidates))
                return InvalidSpotWeldData.Instance;

            // A zero edge offset puts each search start on the guide edge itself, which changes
            // which faces the search skips and enables the along-face search.
            bool edgeOffsetIsZero = Accuracy.LengthIsZero(edgeOffset);

            foreach (NominalEdgeChain chain in edgeChains)
            {
                if (chain.Edges.Count == 0)
                    continue;

                bool isClosedChain = chain.IsClosed;
                // An open chain of one edge counts as closed when that edge's curve is periodic,
                // so closed-chain spacing keeps a point from landing twice where the curve meets
                // itself.
                if (!isClosedChain && chain.Edges.Count == 1)
                {
                    if (chain.FirstNominalEdge.IsDeleted)
                        return InvalidSpotWeldData.Instance;
                    isClosedChain = TrimmedCurve.IsPeriodic(chain.Edges[0].TrimmedCurve);
                }

                List<ITrimmedCurve> modelerTrimmedCurves = new List<ITrimmedCurve>();
                foreach (INominalEdge edge in chain.Edges)
                {
                    if (edge.IsDeleted)
                        return InvalidSpotWeldData.Instance;
                    // Each edge's curve and interval are copied into a new trimmed curve, reversed
                    // when the edge is reversed.
                    var trimmedCurve = TrimmedCurve.Create(edge.TrimmedCurve.Curve, edge.TrimmedCurve.Interval);
                    if (edge.IsReversed)
                        trimmedCurve = TrimmedCurve.ReverseTrimmedCurve(trimmedCurve);

                    modelerTrimmedCurves.Add(trimmedCurve);
                }
                bool singleEdgeChainOrLoop = chain.Edges.Count == 1;

                bool? onlyReversed;
                // Joins the edge curves into the single curve that all point proportions refer to.
                // When onlyReversed is true, proportion 0 lies at the far end of the last edge in
                // the list, which the edge lookup below relies on.
                ITrimmedCurve outwardVector = BaseCompositeCurveHelper<CompositeCurve>.CreateSingleTrimmedCurve(modelerTrimmedCurves, true, out onlyReversed);
                if (outwardVector == null || !onlyReversed.HasValue)
                    return InvalidSpotWeldData.Instance;

                // Proportions of the joined curve: the whole is 1 and the offsets are fractions of
                // it; a length of 100 with offsets 10 and 20 gives 0.1 and 0.2, leaving 0.7 for
                // the welds.
                double remainingLength = 1.0;
                double startOffsetInc = 0;
                double endOffsetInc = 0;

                // Offsets that use up the whole length, or more, make the geometry invalid.
                if (Accuracy.LengthIsPositive(outwardVector.Length - (startOffset + endOffset)))
                {
                    startOffsetInc = startOffset / outwardVector.Length;
                    endOffsetInc = endOffset / outwardVector.Length;
                }
                else
                {
                    return InvalidSpotWeldData.Instance;
                }

                remainingLength -= startOffsetInc + endOffsetInc;

                double modifiedStartingPointInc = 0;
                int modifiedNumPoints = 0;
                // In count mode an open chain puts points at both ends of the remaining span, so n
                // points give n − 1 gaps; a closed chain uses n gaps so the last point doesn't
                // land on the first. With 0.7 left and 5 points that is 0.175 open or 0.14 closed;
                // a single point gets spacing 0 and sits at the start offset.
                if (useNumPoints)
                {
                    modifiedNumPoints = numWeldPoints.Value;
                    if (modifiedNumPoints > 1)
                    {
                        modifiedStartingPointInc = (isClosedChain ? remainingLength / modifiedNumPoints : remainingLength / (modifiedNumPoints - 1));
                    }
                }
                else
                {
                    // Spacing mode converts the increment to a fraction of the length, so 15 on a
                    // length of 100 gives 0.15.
                    modifiedStartingPointInc = increment.Value / outwardVector.Length;
                    // add one to the number of points the spot weld gets to produce if the remaining length has a remainder.
                    // However, this extra point just gives users the sense they should expect a weld at the end of the
                    // remaining length. And toward that end, we shouldn't give another weld point if the closed chain will put
                    // that point at the very start of the chain.
                    double remainder = remainingLength % modifiedStartingPointInc;
                    // Open chains always get the extra point: 0.7 with 0.15 gives 4 + 1 = 5 points
                    // at 0.1, 0.25, 0.4, 0.55 and 0.7. A closed chain drops it when the span
                    // divides evenly; the remainder is compared with both 0 and the spacing
                    // because floating-point remainder can land just below a full step.
                    int numPtsWillHaveRemainder = 1;
                    if (isClosedChain)
                    {
                        if (Accuracy.EqualDoubles(remainder, 0) || Accuracy.EqualDoubles(remainder, modifiedStartingPointInc))
                        {
                            numPtsWillHaveRemainder = 0;
                        }
                    }
                    modifiedNumPoints = (int)(remainingLength / modifiedStartingPointInc) + numPtsWillHaveRemainder;
                }

                // we always want to use real lengths in the public interface
                // we want UIs to be able to display this information, which would not be possible if we did not do this
                if (startingPointInc == null && !didSetStartingPointInc)
                {
                    // The first chain fixes the reported spacing, converted back to a length (0.15
                    // × 100 = 15); a later chain whose spacing length differs sets it to null, and
                    // didSetStartingPointInc keeps it null.
                    startingPointInc = modifiedStartingPointInc * outwardVector.Length;
                    didSetStartingPointInc = true;
                    initialStartingPointInc = startingPointInc;
                }
                else if (startingPointInc != null && !Accuracy.EqualDoubles(startingPointInc.Value, modifiedStartingPointInc * outwardVector.Length))
                {
                    startingPointInc = null;
                }
                if (numPoints == null && !didSetNumPoints)
                {
                    // The point count follows the same rule.
                    numPoints = modifiedNumPoints;
                    didSetNumPoints = true;
                    initialNumPoints = numPoints;
                }
                else if (numPoints != null && numPoints.Value != modifiedNumPoints)
                {
                    numPoints = null;
                }

                // Guards the computed count; in spacing mode even an increment longer than the
                // remaining span still gives one point.
                if (modifiedNumPoints < 1)
                    return InvalidSpotWeldData.Instance;

                // Start, end and end tangents of the joined curve come from the first chain only.
                if (startPoint == null)
                    startPoint = outwardVector.StartPoint;

                if (endPoint == null)
                    endPoint = outwardVector.EndPoint;

                if (startTangent == null)
                    startTangent = outwardVector.EvalProportion(0).Tangent;

                if (endTangent == null)
                    endTangent = outwardVector.EvalProportion(1).Tangent;

                if (endPointOnBaseSurface == null)
                {
                    // Proportion 1 minus the end offset, the end of the weld span: 0.8 in the
                    // example above.
                    ICurveEvaluation eval = outwardVector.EvalProportion(startOffsetInc + remainingLength);
                    endPointOnBaseSurface = eval.Point;
                }

                // Index of the point reported as the middle: 5 points give index 2, and 4 points
                // also give index 2.
                int halfwayPoint = modifiedNumPoints / 2;
                for (int i = 0; i < modifiedNumPoints; ++i)
                {
                    // Proportion of point i along the joined curve; a value past 1 beyond
                    // tolerance means the points ran off the curve, and the whole result is
                    // invalid.
                    double paramT = startOffsetInc + (i * modifiedStartingPointInc);
                    if (paramT > 1.0 + Accuracy.LengthAccuracy)
                        return InvalidSpotWeldData.Instance;

                    ICurveEvaluation curveEval = outwardVector.EvalProportion(paramT);

                    INominalFace edgeFace = null;
                    int testIdx = -1;

                    // Finds which edge of the chain carries this point, to look up its guide face.
                    if (singleEdgeChainOrLoop)
                    {
                        testIdx = 0;
                    }
                    else
                    {
                        int idx = 0;
                        double lenSum = 0;
                        // Length from the start of the edge list; when onlyReversed is true the
                        // proportion is counted from the other end. For example, edges of 30 and
                        // 70 with tLen 50 give index 1, while tLen exactly 30 stays on edge 0, so
                        // a point on a joint belongs to the earlier edge.
                        double tLen = (onlyReversed.Value ? 1 - paramT : paramT) * outwardVector.Length;
                        foreach (ITrimmedCurve c in modelerTrimmedCurves)
                        {
                            lenSum += c.Length;
                            if (!Accuracy.LengthIsPositive(tLen - lenSum))
                            {
                                break;
                            }
                            ++idx;
                        }
                        testIdx = idx;
                    }

                    // An index past the last edge, from a tLen longer than all edges together,
                    // makes the result invalid.
                    if (testIdx < 0 || testIdx >= chain.Edges.Count)
                        return InvalidSpotWeldData.Instance;

                    INominalEdge edge = chain.Edges[testIdx];
                    // Every edge carrying a weld point needs a guide face in guideEdgeMap.
                    if (guideEdgeMap.ContainsKey(edge))
                    {
                        edgeFace = guideEdgeMap[edge];
                    }

                    if (edgeFace == null || edgeFace.IsDeleted)
                        return InvalidSpotWeldData.Instance;

                    Point3D pointOnBasePoint = curveEval.Point;
                    if (startPointOnBaseSurface == null)
                        startPointOnBaseSurface = pointOnBasePoint;

                    // i == 1 only exists with two or more points; with a single point the fallback
                    // after the loop uses the start point instead.
                    if (i == 1 && mateOfFirstAllowableDistanceOnBaseSurface == null)
                        mateOfFirstAllowableDistanceOnBaseSurface = pointOnBasePoint;

                    if (i == halfwayPoint && midLengthOnBaseSurface == null)
                        midLengthOnBaseSurface = pointOnBasePoint;

                    if (firstPointTangent == null)
                        firstPointTangent = curveEval.Tangent;

                    Direction curveTangent = curveEval.Tangent;

                    IFace baseSurface = edgeFace.ModelerFace;

                    // A point whose projection onto the guide face fails is skipped and adds no
                    // pair.
                    ISurfaceEvaluation baseSurfaceEval = baseSurface.ProjectPointToSurface(pointOnBasePoint);
                    if (baseSurfaceEval != null)
                    {
                        Direction surfaceNormal = baseSurfaceEval.Normal;
                        if (curveTangent.IsZero || surfaceNormal.IsZero)
                            return InvalidSpotWeldData.Instance;

                        // note that IDesignEdge.IsReversed is encapsulated in the direction of this normal,
                        // unlike above where we explicitly used the reversed information
                        Direction edgeFaceInwardNormal = -EdgeHelper.OutwardNormal(baseSurface, edge.ModelerEdge, pointOnBasePoint);
                        if (edgeFaceInwardNormal.IsZero)
                            return InvalidSpotWeldData.Instance;

                        if (startMateNormal == null)
                            startMateNormal = edgeFaceInwardNormal;

                        // Moves the weld point edgeOffset into the face and projects it back onto
                        // the same base surface; the OnMateSurface reference points below record
                        // these offset points.
                        Point3D offsetPointWithBase = pointOnBasePoint + (edgeFaceInwardNormal * edgeOffset);
                        ISurfaceEvaluation mateTestEval = baseSurface.ProjectPointToSurface(offsetPointWithBase);
                        if (mateTestEval != null)
                        {
                            Point3D surfaceProjectedPt = mateTestEval.Point;

                            if (i == modifiedNumPoints - 1 && endPointOnMateSurface == null)
                                endPointOnMateSurface = surfaceProjectedPt;

                            if (i == halfwayPoint && midLengthPointOnMateSurface == null)
                                midLengthPointOnMateSurface = surfaceProjectedPt;

                            // Tracks the offset point farthest in a straight line from the first
                            // offset point, with the first point counting as length 0.
                            double lenFromStart = 0;
                            if (startPointOnMateSurface == null)
                            {
                                startPointOnMateSurface = surfaceProjectedPt;
                            }
                            else
                            {
                                lenFromStart = (startPointOnMateSurface.Value - surfaceProjectedPt).Magnitude;
                            }

                            if (greatestMateLengthOnMateSurface == null || lenFromStart > greatestMateLength.Value)
                            {
                                greatestMateLength = lenFromStart;
                                greatestMateLengthOnMateSurface = surfaceProjectedPt;
                            }

                            if (i == 1 && mateOfFirstAllowableDistanceOnMateSurface == null)
                                mateOfFirstAllowableDistanceOnMateSurface = surfaceProjectedPt;

                            // Rays search back toward and past the guide edge, opposite the inward
                            // normal.
                            Direction searchRayDir = -edgeFaceInwardNormal;
                            Direction? rayOnBasePerp = null;
                            // A direction is passed to the ray search only with a zero edge
                            // offset; it enables the along-face search and fills each mate's dot
                            // values, which are -1 otherwise.
                            if (edgeOffsetIsZero)
                                rayOnBasePerp = Direction.Cross(baseSurfaceEval.Normal, searchRayDir);

                            // An offset point that falls off the face after projection gets no
                            // rays and no pair.
                            if (baseSurface.ContainsPoint(surfaceProjectedPt))
                            {
                                ILine[] rays = null;
                                // TryFindMatingFaces only searches when it gets exactly three
                                // rays, treating the first two as search rays and the third as the
                                // guide ray.
                                if (!SpotWeldPoint.GetSearchRays(surfaceProjectedPt, mateTestEval.Normal, searchRayDir, out rays))
                                    return InvalidSpotWeldData.Instance;

                                if (willBailOnEdgeCollisions)
                                {
                                    List<SelectedMatePoint> foundMates;
                                    // The search result isn't checked, so a point with no mates
                                    // still gets a pair whose mate array is null.
                                    TryFindMatingFaces(rays, edgeFace, searchRange, explicitMatingAllowed, matingCandidates, edgeOffsetIsZero, rayOnBasePerp, createdInVersion, out foundMates);
                                    Pair<SpotWeldPoint, SpotWeldPoint[]> mateInfo;
                                    TryCalculateWeldPair(foundMates, surfaceProjectedPt, mateTestEval, edgeFace, searchRayDir, out mateInfo);
                                    mostInclusivePairs.Add(mateInfo);
                                }
                                else
                                {
                                    List<SelectedMatePoint> explicitMatingFoundMates;
                                    // First pass: faces on other bodies only.
                                    TryFindMatingFaces(rays, edgeFace, searchRange, true, explicitMatingAllowed, matingCandidates, edgeOffsetIsZero, rayOnBasePerp, createdInVersion, out explicitMatingFoundMates);
                                    if (explicitMatingFoundMates != null && explicitMatingFoundMates.Count > 0)
                                        didAttemptExplicitOnFirstPass = false;

                                    Pair<SpotWeldPoint, SpotWeldPoint[]> explicitWeldPair;
                                    TryCalculateWeldPair(explicitMatingFoundMates, surfaceProjectedPt, mateTestEval, edgeFace, searchRayDir, out explicitWeldPair);
                                    mostInclusivePairs.Add(explicitWeldPair);

                                    // Until some point has found a mate on another body, each
                                    // point also runs the same-body pass; those pairs only replace
                                    // the first-pass list if no point ever finds such a mate.
                                    if (didAttemptExplicitOnFirstPass)
                                    {
                                        List<SelectedMatePoint> mostInclusiveMates;
                                        TryFindMatingFaces(rays, edgeFace, searchRange, false, explicitMatingAllowed, matingCandidates, edgeOffsetIsZero, rayOnBasePerp, createdInVersion, out mostInclusiveMates);
                                        Pair<SpotWeldPoint, SpotWeldPoint[]> mostInclusivePair;
                                        TryCalculateWeldPair(mostInclusiveMates, surfaceProjectedPt, mateTestEval, edgeFace, searchRayDir, out mostInclusivePair);
                                        explicitPairs.Add(mostInclusivePair);
                                    }
                                }
                            }
                        }
                    }
                }
            }


            // No point produced a pair, for instance because every offset point fell off its face.
            if (mostInclusivePairs.Count == 0)
                return InvalidSpotWeldData.Instance;

            if (!willBailOnEdgeCollisions)
            {
                // If no point found a mate on another body, the same-body results are used
                // instead; that list then holds a pair for every point, since the flag never
                // turned false.
                if (didAttemptExplicitOnFirstPass)
                    mostInclusivePairs = explicitPairs;

                if (mostInclusivePairs.Count == 0)
                    return InvalidSpotWeldData.Instance;
            }

            // Fallbacks for a single point or missing midpoint data use the start points, and the
            // greatest-length point falls back to the end point.
            if (mateOfFirstAllowableDistanceOnBaseSurface == null)
                mateOfFirstAllowableDistanceOnBaseSurface = startPointOnBaseSurface;

            if (mateOfFirstAllowableDistanceOnMateSurface == null)
                mateOfFirstAllowableDistanceOnMateSurface = startPointOnMateSurface;

            if (midLengthPointOnMateSurface == null)
                midLengthPointOnMateSurface = startPointOnMateSurface;

            if (midLengthOnBaseSurface == null)
                midLengthOnBaseSurface = startPointOnBaseSurface;

            if (greatestMateLengthOnMateSurface == null)
                greatestMateLengthOnMateSurface = endPointOnMateSurface;

            // Any reference still unset, such as when no offset point was ever computed, makes the
            // result invalid rather than partly filled.
            if (startPoint == null || startPointOnBaseSurface == null || startPointOnMateSurface == null || greatestMateLengthOnMateSurface == null || midLengthOnBaseSurface == null || midLengthPointOnMateSurface == null || mateOfFirstAllowableDistanceOnBaseSurface == null || mateOfFirstAllowableDistanceOnMateSurface == null || endPointOnBaseSurface == null || endPointOnMateSurface == null || endPoint == null || startTangent == null || endTangent == null || firstPointTangent == null || startMateNormal == null)
                return InvalidSpotWeldData.Instance;

            return new SpotWeldGeometry(mostInclusivePairs.ToArray(),
                                        startPoint.Value,
                                        startPointOnBaseSurface.Value,
                                        endPoint.Value,
                                        endPointOnBaseSurface.Value,
                                        midLengthOnBaseSurface.Value,
                                        midLengthPointOnMateSurface.Value,
                                        startPointOnMateSurface.Value,
                                        greatestMateLengthOnMateSurface.Value,
                                        startPointOnMateSurface.Value,
                                        mateOfFirstAllowableDistanceOnMateSurface.Value,
                                        endTangent.Value,
                                        startTangent.Value,
                                        firstPointTangent.Value,
                                        startMateNormal.Value,
                                        startingPointInc,
                                        numPoints,
                                        initialStartingPointInc,
                                        initialNumPoints);
        }

        /// <summary>
        /// Tries the two search rays first and falls back to the guide ray. Search-ray mates
        /// without edge hits win outright. Otherwise, if only one side found mates, that side is
        /// used; if both did, the guide ray wins unless its mates are edge hits too. With no mates
        /// from either side, mates is null and the result false. Only the guide-ray call passes a
        /// single ray, so only it can reach the along-face search in TryFindMatingFaceByRays.
        /// </summary>
        private static bool TryFindMatingFaces(ILine[] rays, INominalFace baseFace, double searchRange, bool disAllowSelfWeld, bool explicitMating, IDictionary<INominalFace, MateFaceCandidate> matingCandidates, bool edgeOffsetIsZero, Direction? edgeTangentAtBasePoint, BuildVersion.MajorReleaseVersions createdInVersion, out List<SelectedMatePoint> mates)
        {
            mates = null;
            // Anything but exactly three rays gives false with mates null.
            if (rays == null || rays.Length != 3)
            {
                return false;
            }

            ILine[] spotWeldRays = new ILine[] { rays[0], rays[1] };

            List<SelectedMatePoint> foundMates;
            bool didFindMates = false;
            bool isEdgeCollision = false;
            didFindMates = TryFindMatingFaceByRays(spotWeldRays, baseFace, searchRange, disAllowSelfWeld, explicitMating, matingCandidates, edgeOffsetIsZero, edgeTangentAtBasePoint, createdInVersion, out foundMates, out isEdgeCollision);

            if (didFindMates && !isEdgeCollision)
            {
                mates = foundMates;
                return true;
            }

            // the search rays found nothing or only edge collisions, so try the guide ray as well
            bool pickSearchRays = false;
            bool gotEdgeCase = false;
            ILine[] guideRay = new ILine[] { rays[2] };

            List<SelectedMatePoint> guideRayFoundMates;
            bool guideRayIsEdgeCase;
            if (TryFindMatingFaceByRays(guideRay, baseFace, searchRange, disAllowSelfWeld, explicitMating, matingCandidates, edgeOffsetIsZero, edgeTangentAtBasePoint, createdInVersion, out guideRayFoundMates, out guideRayIsEdgeCase))
            {
                if (!didFindMates)
                {
                    // since we didn't get anything from the search rays, use the guide ray regardless
                    pickSearchRays = false;
                    gotEdgeCase = true;
                }
                else if (didFindMates && isEdgeCollision)
                {
                    // if both were edge cases, keep the search rays
                    gotEdgeCase = true;
                    pickSearchRays = guideRayIsEdgeCase;
                }
            }
            else if (didFindMates)
            {
                pickSearchRays = true;
                gotEdgeCase = true;
            }

            if (gotEdgeCase)
            {
                if (pickSearchRays)
                    mates = foundMates;
                else
                    mates = guideRayFoundMates;

                return true;
            }

            return false;
        }

        /// <summary>
        /// Searches other bodies first and falls back to the base face's own body only when that
        /// finds nothing usable, so a mate on another body always takes precedence.
        /// </summary>
        private static bool TryFindMatingFaces(ILine[] rays, INominalFace baseFace, double searchRange, bool explicitMating, IDictionary<INominalFace, MateFaceCandidate> matingCandidates, bool edgeOffsetIsZero, Direction? edgeTangentAtBasePoint, BuildVersion.MajorReleaseVersions createdInVersion, out List<SelectedMatePoint> mates)
        {
            if (TryFindMatingFaces(rays, baseFace, searchRange, true, explicitMating, matingCandidates, edgeOffsetIsZero, edgeTangentAtBasePoint, createdInVersion, out mates))
                return true;

            return TryFindMatingFaces(rays, baseFace, searchRange, false, explicitMating, matingCandidates, edgeOffsetIsZero, edgeTangentAtBasePoint, createdInVersion, out mates);
        }

        /// <summary>
        /// Builds the base weld point at finalPointOnSurface, pointing toward the first mate, or
        /// Direction.Zero with no mates, plus one mate weld point per mate pointing back at the
        /// base. Always returns true; with null or empty mates the array in the pair is null.
        /// </summary>
        private static bool TryCalculateWeldPair(List<SelectedMatePoint> mates, Point3D finalPointOnSurface, ISurfaceEvaluation evalAtSurface, INominalFace baseFace, Direction goingAwayFromEdgeDir, out Pair<SpotWeldPoint, SpotWeldPoint[]> pair)
        {
            ISurfaceEvaluation surfaceEval = null;
            bool hasMates = mates != null && mates.Count > 0;
            if (hasMates)
            {
                surfaceEval = mates[0].MateEvaluation;
            }

            Direction dirAlongPath = Direction.Zero;
            Direction dirAgainstPath = Direction.Zero;
            if (surfaceEval != null)
            {
                Vector baseToMateVec = surfaceEval.Point - finalPointOnSurface;
                dirAlongPath = baseToMateVec.Direction;
                dirAgainstPath = -dirAlongPath;
            }

            ParamUV paramUV = evalAtSurface.Param;
            SpotWeldPoint baseFaceSpotWeld = new SpotWeldPoint(finalPointOnSurface, paramUV, baseFace, dirAlongPath, evalAtSurface.Normal, goingAwayFromEdgeDir);
            SpotWeldPoint[] mateFaceSpotWelds = null;
            if (hasMates)
            {
                List<SpotWeldPoint> mateFaceSpotWeldsList = new List<SpotWeldPoint>();
                foreach (SelectedMatePoint mate in mates)
                {
                    // Each mate's direction runs from that mate toward the base point, so mates
                    // lying in different directions from the base get different directions.
                    dirAgainstPath = (finalPointOnSurface - mate.MateEvaluation.Point).Direction;
                    mateFaceSpotWeldsList.Add(new SpotWeldPoint(mate.MateEvaluation.Point, mate.MateEvaluation.Param, mate.MateFace, dirAgainstPath, mate.MateEvaluation.Normal, Direction.Zero));
                }
                mateFaceSpotWelds = mateFaceSpotWeldsList.ToArray();
            }

            pair = new Pair<SpotWeldPoint, SpotWeldPoint[]>(baseFaceSpotWeld, mateFaceSpotWelds);
            return true;
        }
    }

}
