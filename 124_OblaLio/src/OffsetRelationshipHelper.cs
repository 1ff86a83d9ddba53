/*
 * Answers questions about offset relationships between pairs of nominal faces, and finds such face
 * pairs from the geometry. The relationship queries get their candidates through
 * FaceRelationshipHelper and filter them by type, baseline or offset.
 * FindNearestOffsetFaceRelationship and FindNearestThicknessRelationship then pick one by
 * projecting a seed point onto the opposite face. The geometric search first samples normal lines
 * on a seed face with GetInternalSamplingPoints and then AddBoundarySamplingPoints. It casts rays
 * against those normals into the body and gathers per-face hit results in a dictionary that
 * ComputeValues and FindOffsetFace read to choose the opposite face. That dictionary is made anew
 * by each search and shared only by that search's private steps; the class itself keeps no state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;

namespace OblaLio
{
    public static class OffsetRelationshipHelper
    {
        /// <summary>
        /// Several names share a number with Outward, Inward or Same, so an alias compares equal to
        /// its original, a switch cannot list both as cases, and ToString on such a value may print
        /// either name.
        /// </summary>
        public enum FaceDirection
        {
            Outward,
            Inward,
            Same,
            // The thin-face helper's spellings: both faces outward, both inward, and the same face (identity) are
            // the directions above; an outward face against an inward one (either way round) is its own direction.
            OutOutFace = Outward,
            InInFace = Inward,
            CCIdentity = Same,
            OutInFace = 3,
            InOutFace = 4,
            // The center baseline's spellings: the far face lies against the first face's normal (Outward); a face centred between the two is its own direction (a new number after InOutFace).
            Negative = Outward,
            Centered = 5
        }

        /// <summary>
        /// Angular tolerance passed to IsSameAs when comparing NURBS normals in IsValidOffsetFace,
        /// and used in FindOffsetFace to group draft results whose angles lie this close to the
        /// smallest one.
        /// </summary>
        public const double OffsetAngularAccuracy = 0.035;

        /// <summary>
        /// Classifies the second face against the first: it takes the first face's normal line,
        /// projects its origin onto the second face's surface and reads the normal there, negated
        /// when the second face is reversed. Example: first normal +Z at the origin and second face
        /// at Z = 2 with normal −Z give a negative dot product and a positive dot with the +Z step
        /// to the projection, so the result is Inward; the same second face at Z = −2 gives
        /// Outward.
        /// </summary>
        public static FaceDirection GetFaceDirection(IOffsetRelationship relationship)
        {
            var reference = relationship.FirstFace;
            var target = relationship.SecondFace;

            var normal = FaceGeometry.NormalLine(reference.ModelerFace);
            var referenceDirection = normal.Direction;
            var testNormalPointAndNormalDirection = target.ModelerFace.ProjectPointToSurface(normal.Origin);
            var testNormalDirection = target.IsReversed ? -testNormalPointAndNormalDirection.Normal : testNormalPointAndNormalDirection.Normal;

            var dotProduct = Vector.Dot(referenceDirection, testNormalDirection);
            if (dotProduct < 0)
            {
                // The offset direction is not the same as the surface normals.
                // Test over/under using the reference normal location and
                // the computed direction for the test normal location. See if
                // they're in the same or opposite directions on both.

                var testNormalPointtoRefNormalPointDirection = (testNormalPointAndNormalDirection.Point - normal.Origin).Direction;
                if (Vector.Dot(referenceDirection, testNormalPointtoRefNormalPointDirection) > 0)
                    return FaceDirection.Inward;
                return FaceDirection.Outward;
            }
            // Normals pointing the same way give Same; an exact zero dot product, as with
            // perpendicular normals, falls through to Outward.
            if (dotProduct > 0)
                return FaceDirection.Same;
            return FaceDirection.Outward;
        }

        /// <summary>
        /// Returns the direction from the projection of the baseline normal's origin onto the other
        /// face back to that origin, that is from the non-baseline face toward the baseline face;
        /// with no baseline face it returns Direction.Zero.
        /// </summary>
        public static Direction DirectionPointToBaseline(IOffsetRelationship relationship)
        {
            var baselineFace = relationship.BaselineFace;
            if (null == baselineFace)
                return Direction.Zero;

            var nonBaselineFace = relationship.GetOtherFace(baselineFace);
            var normal = FaceGeometry.NormalLine(baselineFace.ModelerFace);
            var testNormalPointAndNormalDirection = nonBaselineFace.ModelerFace.ProjectPointToSurface(normal.Origin);
            
            return (normal.Origin - testNormalPointAndNormalDirection.Point).Direction;
        }

        /// <summary>
        /// Returns one offset relationship for nomFace, as FaceRelationshipHelper chooses it; part
        /// is passed through unchanged.
        /// </summary>
        public static IOffsetRelationship FindRelationship(INominalFace nomFace, IPart part = null)
        {
            return FaceRelationshipHelper.FindRelationship<IOffsetRelationship>(nomFace, part);
        }

        /// <summary>
        /// Picks, among the relationships of nomFace, the one whose opposite face lies closest to a
        /// seed point, which defaults to the face's parametric midpoint. A null face, no
        /// relationships or an EvaluationDeletedException give null; a single relationship is
        /// returned without any geometry test.
        /// </summary>
        public static IOffsetRelationship FindNearestOffsetFaceRelationship(INominalFace nomFace, Point3D? seedPoint = null)
        {
            if (nomFace == null)
                return null;
            try
            {
                var relationships = FindRelationships(nomFace);
                int count = relationships.Count;
                if (count == 0)
                    return null;
                if (count == 1)
                {
                    var rel = relationships.GetFirstMember();
                    return rel;
                }

                // A deleted face is not evaluated, so no default seed is made and the first
                // relationship is returned below.
                if (!seedPoint.HasValue)
                {
                    if (nomFace.IsDeleted == false)
                        seedPoint = nomFace.ModelerFace.EvalProportion(0.5, 0.5).Point;
                }

                if (!seedPoint.HasValue)
                    return relationships.GetFirstMember<IOffsetRelationship>();

                // Squared distances give the same ordering as real distances without a square
                // root. Relationships whose opposite face is null or deleted are skipped, so if
                // all are skipped the result is null.
                double distance = double.MaxValue;
                IOffsetRelationship bestRelationship = null;
                foreach (IOffsetRelationship rel in relationships)
                {
                    var oppositeFace = rel.FirstFace == nomFace ? rel.SecondFace : rel.FirstFace;
                    if (oppositeFace == null || oppositeFace.IsDeleted)
                        continue;

                    Point3D dPoint;

                    // Gap relationships project onto the opposite face's surface with
                    // ProjectPointToSurface; other types project onto the face itself with
                    // ProjectPoint.
                    if (rel.Type == OffsetRelationshipType.Gap)
                        dPoint = oppositeFace.ModelerFace.ProjectPointToSurface(seedPoint.Value).Point;
                    else
                        dPoint = oppositeFace.ModelerFace.ProjectPoint(seedPoint.Value).Point;

                    double d = (dPoint - seedPoint.Value).MagnitudeSquared;
                    if (distance > d)
                    {
                        distance = d;
                        bestRelationship = rel;
                    }
                }

                return bestRelationship;
            }
            catch (EvaluationDeletedException)
            {
                return null;
            }
        }

        /// <summary>
        /// Returns the face on the other side of the relationship chosen by
        /// FindNearestThicknessRelationship, or null when none is found.
        /// </summary>
        public static INominalFace FindNearestThicknessRelationshipFace(INominalFace nomFace, double? thickness = null, Point3D? seedPoint = null,
            IPart part = null)
        {
            var rel = FindNearestThicknessRelationship(nomFace, thickness, seedPoint, part);
            if (rel == null)
                return null;
            return rel.FirstFace == nomFace ? rel.SecondFace : rel.FirstFace;
        }

        /// <summary>
        /// With no candidates this returns null. With one candidate it returns it directly if the
        /// seed point or the thickness is missing; with both given it still runs the loop, so that
        /// candidate is measured.
        /// </summary>
        public static IOffsetRelationship FindNearestThicknessRelationship(INominalFace nomFace, double? thickness,
            Point3D? seedPoint, IPart part = null)
        {
            var relationships = FindThicknessRelationships(nomFace, thickness, part);

            if (relationships.Count == 0)
                return null;
            else if (relationships.Count == 1)
                if (!seedPoint.HasValue || !thickness.HasValue)
                    return relationships.GetFirstMember<IOffsetRelationship>();

            double distance = double.MaxValue;
            IOffsetRelationship bestRelationship = null;

            // Without a seed the face's parametric midpoint is used; unlike
            // FindNearestOffsetFaceRelationship, this method has no deleted-face check and no
            // exception handling.
            var seedPt = seedPoint.HasValue ? seedPoint.Value : nomFace.ModelerFace.EvalProportion(0.5, 0.5).Point;

            foreach (IOffsetRelationship rel in relationships)
            {
                var otherFace = rel.FirstFace == nomFace ? rel.SecondFace : rel.FirstFace;
                var projPoint = otherFace.ModelerFace.ProjectPoint(seedPt).Point;

                // The loop returns the first relationship whose projected distance is at most
                // thickness plus LengthAccuracy. Without a thickness it keeps the smallest
                // distance, and of equal distances the first wins because the comparison is
                // strict.
                double d = Math.Abs(Point3D.GetDistanceOfTwoPoints(projPoint, seedPt));
                if (thickness.HasValue && d - thickness.Value <= Accuracy.LengthAccuracy)
                    return rel;

                if (distance > d)
                {
                    distance = d;
                    bestRelationship = rel;
                }
            }

            return bestRelationship;
        }

        /// <summary>
        /// Collects the relationships of nomFace that count as thickness pairs, and when thickness
        /// is given only those whose absolute offset matches it under Accuracy.LengthIsZero. A null
        /// face or an EvaluationDeletedException yields the shared empty collection.
        /// </summary>
        public static ICollection<IOffsetRelationship> FindThicknessRelationships(INominalFace nomFace, double? thickness, IPart part = null)
        {
            if (nomFace == null)
                return EmptyCollection<IOffsetRelationship>.Default;
            try
            {
                Set<IOffsetRelationship> relationships = new Set<IOffsetRelationship>();
                foreach (IOffsetRelationship rel in FindRelationships(nomFace, part))
                {
                    // Gap relationships never qualify, and other non-thickness types qualify only
                    // when reversed. A thickness relationship must join two faces with the same
                    // Parent.
                    if(rel.Type == OffsetRelationshipType.Gap)
                        continue;
                    if ((rel.Type != OffsetRelationshipType.Thickness) && !rel.IsReversed)
                        continue;
                    if (rel.FirstFace == null || rel.SecondFace == null)
                        continue;
                    if (rel.Type == OffsetRelationshipType.Thickness && rel.FirstFace.Parent != rel.SecondFace.Parent)
                        continue;
                    // Example: with thickness 2, offsets of 2 and −2 both match, since the
                    // absolute offset is compared.
                    if (!thickness.HasValue || Accuracy.LengthIsZero(Math.Abs(rel.Offset) - thickness.Value))
                        relationships.Add(rel);
                }

                return relationships;
            }
            catch (EvaluationDeletedException)
            {
                return EmptyCollection<IOffsetRelationship>.Default;
            }
        }

        /// <summary>
        /// Delegates to FaceRelationshipHelper with IOffsetRelationship as the type filter; part is
        /// passed through unchanged.
        /// </summary>
        public static ICollection<IOffsetRelationship> FindRelationships(INominalFace nomFace, IPart part = null)
        {
            return FaceRelationshipHelper.FindRelationships<IOffsetRelationship>(nomFace, part);
        }

        /// <summary>
        /// Searches only the relationships found from nomFaceA and accepts the pair in either
        /// order. The first match wins, and null means no relationship found from nomFaceA joins
        /// the two faces.
        /// </summary>
        public static IOffsetRelationship FindRelationshipBetweenFaces(INominalFace nomFaceA, INominalFace nomFaceB)
        {
            foreach (var rel in FindRelationships(nomFaceA))
            {
                if (rel.FirstFace == nomFaceA && rel.SecondFace == nomFaceB ||
                    rel.FirstFace == nomFaceB && rel.SecondFace == nomFaceA)
                    return rel;
            }
            return null;
        }

        /// <summary>
        /// Measures the offset between the two modeler faces again with
        /// FaceOffsets.TryGetOffsetValue at FitTolerance and stores it with the old sign: a
        /// positive offset takes the measured value, any other offset takes its negation. Returns
        /// true only when the stored offset changed, and false when a face is missing, the
        /// measurement fails or the value is equal.
        /// </summary>
        public static bool UpdateOffsetFromFaces(IOffsetRelationship relationship)
        {
            IFace faceA = relationship.FirstFace.ModelerFace;
            IFace faceB = relationship.SecondFace.ModelerFace;

            // Get the thickness value
            double thick;
            if (faceA != null && faceB != null && FaceOffsets.TryGetOffsetValue(faceA, faceB, Accuracy.FitTolerance, out thick))
            {
                var oldThickness = relationship.Offset;

                relationship.Offset = relationship.Offset.LengthIsPositive() ? thick : -thick;
                if(false == oldThickness.EqualDoubles(relationship.Offset))
                    return true;
            }
            return false;
        }

        // Return true if relationship is valid, otherwise false
        public static bool IsBaselineValid(IOffsetRelationship relationship, MultiValueDictionary<INominalFace, INominalFace> unCoincidentSiblingFacePairs)
        {
            // With no baseline face the relationship counts as valid. unCoincidentSiblingFacePairs
            // lists pairs that are not tested again, whether a pair is stored under the baseline
            // face or under the sibling. Any other sibling whose form is not coincident with the
            // baseline face makes the relationship invalid.
            var baselineFace = relationship.BaselineFace;
            if (baselineFace != null)
            {
                var siblingFaces = FindSiblingOffsetFaces(baselineFace, relationship);
                if (siblingFaces != null)
                {
                    foreach (var siblingFace in siblingFaces)
                    {
                        // check if these faces have been checked and found to be non-coincident
                        if (unCoincidentSiblingFacePairs.ContainsKey(baselineFace) && unCoincidentSiblingFacePairs.GetValues(baselineFace).Contains(siblingFace))
                            continue;
                        if (unCoincidentSiblingFacePairs.ContainsKey(siblingFace) && unCoincidentSiblingFacePairs.GetValues(siblingFace).Contains(baselineFace))
                            continue;

                        // if not, check for coincidence
                        if (!GeometryComparisonHelper.CoincidentForms(baselineFace.ModelerFace, siblingFace.ModelerFace))
                        {
                            // if any sibling faces are not coincident, invalid
                            return false;
                        }
                    }
                }
            }

            return true;
        }

        public static bool IsMovableOffsetFace(INominalFace nomFace)
        {
            Argument.IsNotNull("nomFace", nomFace);

            var rel = FindRelationship(nomFace);
            // A face without an offset relationship is not movable.
            if (rel == null)
                return false;

            switch (rel.Baseline)
            {
                // If there is no baseline or the baseline is the center
                // then the face may move but its not in the baseline
                case OffsetRelationshipBaseline.None:
                case OffsetRelationshipBaseline.Center:
                    return true;

                // With a first or second baseline only the non-baseline face may move; a baseline
                // value outside the four cases handled falls through to false.
                case OffsetRelationshipBaseline.First:
                case OffsetRelationshipBaseline.Second:
                    return nomFace == rel.GetOtherFace(rel.BaselineFace);
            }

            return false;
        }

        /// <summary>
        /// Finds faces that share the opposite face f2 with nomFace through another relationship.
        /// The master of nomFace is used, so comparisons with BaselineFace see the master face. The
        /// results go into a Set, so a face reached through several relationships appears once.
        /// </summary>
        public static ICollection<INominalFace> FindSiblingOffsetFaces(INominalFace nomFace, IOffsetRelationship relationship)
        {
            nomFace = nomFace.GetMaster<INominalFace>();

            // remaining offset does not have a baseline
            if (relationship.Baseline == OffsetRelationshipBaseline.None)
                return EmptyCollection<INominalFace>.Default;

            var siblingFaces = (ICollection<INominalFace>) new Set<INominalFace>();
            INominalFace f2 = relationship.GetOtherFace(nomFace);

            // First: Get the sibling relationships.
            foreach (IOffsetRelationship rel2 in FindRelationships(f2))
            {
                if (rel2 == relationship)
                    continue;
                // Relationships from f2 whose other face resolves to null are skipped.
                INominalFace f3 = rel2.GetOtherFace(f2);
                if (f3 == null)
                    continue;

                // Second: Collect all sibling offset faces

                // Remaining offset is a midpoint / center offset
                if ((relationship.Baseline == OffsetRelationshipBaseline.Center) && (rel2.Baseline == OffsetRelationshipBaseline.Center)) // sibling of center offset must also be center
                {
                    siblingFaces.Add(f3);
                }
                else if (relationship.BaselineFace != null && rel2.BaselineFace != null && nomFace == relationship.BaselineFace) // ensures that baselines are checked for offset faces to be siblings
                {
                    siblingFaces.Add(f3);
                }
            }
            return siblingFaces;
        }

        /// <summary>
        /// Samples normal lines on a uniform grid of interior parameters and keeps only those whose
        /// origin lies on the trimmed face. The first pass uses n = 5, so u and v take 0.2, 0.4,
        /// 0.6 and 0.8, for 16 samples. If 10 or fewer fall inside, n grows by 3 (n = 8 gives 7 × 7
        /// = 49 samples) and the set is cleared, for at most 25 passes. If no pass yields more than
        /// 10 lines, the last clear leaves the result empty.
        /// </summary>
        public static ICollection<ILine> GetInternalSamplingPoints(IFace face)
        {
            ICollection<ILine> normalLines = new Set<ILine>();

            int n = 5;
            for (int remainingRetries = 25; remainingRetries > 0; remainingRetries--)
            {
                for (int i = 1; i < n; i++)
                {
                    double u = (double)i / n;
                    for (int j = 1; j < n; j++)
                    {
                        double v = (double)j / n;

                        // normal line on internal part of face
                        ILine normalLine1 = FaceGeometry.NormalLine(face, u, v);
                        if (normalLine1 != null && face.ContainsPoint(normalLine1.Origin))
                            normalLines.Add(normalLine1);
                    }
                }

                if (normalLines.Count > 10)
                    break;

                n = n + 3;

                // too few normal lines found, so try again with a finer sampling
                normalLines.Clear();
            }

            return normalLines;
        }

        /// <summary>
        /// Adds boundary samples to normalLines. Each edge of each outer loop gets two normals, at
        /// edge proportions 1/3 and 2/3. Each inner loop, treated as a hole, gets normals at the
        /// midpoints of its edges when a coarse interior sample falls inside it.
        /// </summary>
        private static void AddBoundarySamplingPoints(IFace face, ICollection<ILine> normalLines)
        {
            var loops = face.Loops;

            List<ILoop> holes = new List<ILoop>();
            foreach (var loop in loops)
            {
                if (!loop.IsOuter)
                {
                    holes.Add(loop);
                    continue;
                }

                // for 1/3 points on each loop edge, add normal lines
                foreach (var edge in loop.Edges)
                {
                    for (int count = 1; count < 3; count++)
                    {
                        double param = 0.3333333333333333 * count;
                        var normalLine1 = FaceGeometry.NormalLine(face, edge.EvalProportion(param).Point);

                        // if edge is on the given face, then add a normal line
                        if (normalLine1 != null)
                        {
                            normalLines.Add(normalLine1);
                        }
                    }
                }
            }

            // add normal lines at boundary areas when some points are inside holes
            Dictionary<ILoop, Box> holeToBoxMap = new Dictionary<ILoop, Box>();
            foreach (var hole in holes)
            {
                var bbox = hole.GetBoundingBox(Matrix.Identity);
                // Holes with an empty bounding box are never looked up.
                if (!bbox.IsEmpty)
                    holeToBoxMap.Add(hole, bbox.Inflate(Accuracy.FitTolerance)); // inflate the box to also catch points lying on the hole boundary
            }

            if (holeToBoxMap.Count > 0)
            {
                // A 4 × 4 grid at u and v from 0.2 to 0.8 is tested. A sample outside the trimmed
                // face is projected onto the face and matched first against each inflated box and
                // then against the hole loop itself. The grid stops early once every boxed hole
                // has been handled.
                for (int i = 1; i < 5; ++i)
                {
                    double u = 1.0 * i / 5;
                    for (int j = 1; j < 5; ++j)
                    {
                        double v = 1.0 * j / 5;
                        ILine normalLine = FaceGeometry.NormalLine(face, u, v);
                        if (normalLine == null)
                            continue;

                        // for normals inside holes, collect normals along the hole loop and remove the hole from consideration
                        if (face.ContainsPoint(normalLine.Origin) == false) // the sample point is not within
                        {
                            var projection = face.ProjectPoint(normalLine.Origin);

                            ILoop containingHole = null;
                            foreach (var kvp in holeToBoxMap)
                            {
                                var hole = kvp.Key;
                                var box = kvp.Value;
                                if (!box.Contains(projection.Point))
                                    continue;

                                if (!hole.ContainsPoint(projection.Point))
                                {
                                    continue;
                                }

                                foreach (var edge in hole.Edges)
                                {
                                    normalLine = FaceGeometry.NormalLine(face, edge.MidPoint);
                                    if (normalLine != null)
                                    {
                                        normalLines.Add(normalLine);
                                        containingHole = hole;
                                    }
                                }
                            }

                            // The last hole that produced normals for this sample is removed, so
                            // later samples inside it do not add its edge midpoints again.
                            if (containingHole != null)
                                holeToBoxMap.Remove(containingHole);
                        }

                        if (holeToBoxMap.Count == 0)
                            break;
                    }

                    if (holeToBoxMap.Count == 0)
                        break;
                }
            }
        }

        /// <summary>
        /// Runs FaceOffsets.OffsetApplies for one ray and merges its result into the per-face
        /// entry, which is created on the first hit. Returns true only when the combined result is
        /// not a draft and its hit count has reached thresholdCount, so a face can return false on
        /// early rays and true on later ones.
        /// </summary>
        private static bool CheckAddFace(IFace seed, SurfaceType seedType, IFace face, ILine normalLine1,
            FacePairSearchCriteria criteria, Dictionary<IFace, IFacePairSearchResult> faceToSearchResult, int thresholdCount)
        {
            IFacePairSearchResult searchResult;
            if (!FaceOffsets.OffsetApplies(
                seed,
                seedType,
                face,
                face.SurfaceType,
                criteria,
                normalLine1,
                out searchResult))
                return false;

            if (!faceToSearchResult.ContainsKey(face))
            {
                faceToSearchResult.Add(face, searchResult);
            }
            else
            {
                faceToSearchResult[face].Combine(searchResult);
            }

            var facePairSearchResult = faceToSearchResult[face];
            if (facePairSearchResult.IsDraft)
                return false;

            return facePairSearchResult.HitCount >= thresholdCount;
        }

        /// <summary>
        /// Filters the body's faces before any ray is cast and returns those for which
        /// OffsetApplies holds against the seed's normal line at parameters (0.5, 0.5). If there is
        /// no normal there, the result is an empty set.
        /// </summary>
        private static ICollection<IFace> GetCandidateFaces(IFace seedFace, FacePairSearchCriteria searchCriteria)
        {
            var seedType = seedFace.SurfaceType;
            Set<IFace> offsetCandidates = new Set<IFace>();

            // pre-processing
            // build filtered list of candidate faces
            // if face pair is not parallel, then a face is disregarded

            var normalLine = FaceGeometry.NormalLine(seedFace, 0.5, 0.5);
            if (normalLine == null)
                return offsetCandidates;

            IPlane seedPlane = seedType == SurfaceType.Plane ? seedFace.GetSurface<IPlane>() : null;

            ICylinder seedCylinder = seedType == SurfaceType.Cylinder ? seedFace.GetGeometry<ICylinder>() : null;

            // OffsetDistance takes priority over OffsetRangeHigh as the search reach.
            double? searchOffset = null;
            if (searchCriteria.OffsetDistance.HasValue)
                searchOffset = searchCriteria.OffsetDistance.Value;
            else
            if (searchCriteria.OffsetRangeHigh.HasValue)
                searchOffset = searchCriteria.OffsetRangeHigh.Value;

            ICollection<IFace> selection;
            // Example: with a search offset of 2 the seed's bounding box is passed to Inflate with
            // 3, and only non-adjacent faces meeting that box are considered. Without a search
            // offset every face of the body, adjacent ones included, is considered.
            if (searchOffset.HasValue)
            {
                // Only get faces that could possibly offset by the given distance
                // use an expanded bounding box around the seed face to get all possible candidates
                var bbox = seedFace.GetBoundingBox(Matrix.Identity);
                bbox = bbox.Inflate(1.5 * searchOffset.Value);
                selection = ((IBodyWithFacesInternal) seedFace.Body).GetNonAdjacentFaces(seedFace, bbox);
            }
            else
            {
                selection = ((IBodyWithFacesInternal) seedFace.Body).Faces;
            }

            foreach (IFace face in selection)
            {
                if (seedFace == face)
                    continue;

                var faceType = face.SurfaceType;

                // Only planes and cylinders are filtered by orientation here; other faces of the
                // seed's type go straight to OffsetApplies.
                if (seedType == faceType)
                {
                    // check parallel axes of offset distance; this filters the candiate faces before expensive ray traces are 
                    // performed to determine if the other face is near enough to offset
                    switch (seedType)
                    {
                        case SurfaceType.Plane:
                            var facePlane = face.GetSurface<IPlane>();
                            if (seedPlane == null || facePlane == null)
                                continue;

                            if (searchCriteria.MaxAngleDeviation.HasValue)
                            {
                                if (!seedPlane.DirZ.IsParallelTo(facePlane.DirZ, searchCriteria.MaxAngleDeviation.Value))
                                    continue;
                            }
                            else
                            {
                                if (!seedPlane.DirZ.IsParallelTo(facePlane.DirZ))
                                    continue;
                            }
                            break;

                        // With MaxAngleDeviation set, cylinder pairs skip both axis tests.
                        // Otherwise the axis directions must be parallel and the candidate's
                        // origin must lie on the seed's axis.
                        case SurfaceType.Cylinder:
                            var faceCylinder = face.GetGeometry<ICylinder>();
                            if (seedCylinder == null || faceCylinder == null)
                                continue;

                            // For cylinder have the radial face span but also the axis should be the same 
                            // ray trace cannot reliably distinguish between find a radial distance between faces on different axes.
                            if (searchCriteria.MaxAngleDeviation.HasValue)
                            {
                                break;
                            }

                            if (!seedCylinder.DirZ.IsParallelTo(faceCylinder.DirZ))
                                continue;
                            if (!seedCylinder.Axis.ContainsPoint(faceCylinder.Origin))
                                continue;
                            break;
                    }
                }
                else
                {
                    // Pairs involving a NURBS face always go on to OffsetApplies. Two analytic
                    // faces of different types pass only when OffsetRangeHigh is set and both are
                    // cylinders or spheres.
                    if (seedType != SurfaceType.Nurbs && faceType != SurfaceType.Nurbs)
                    {
                        // Analytic faces of different types: only allow radial offset inner outer pairs of cylinders and spheres
                        if (!searchCriteria.OffsetRangeHigh.HasValue || (seedType != SurfaceType.Cylinder && seedType != SurfaceType.Sphere) || (faceType != SurfaceType.Cylinder && faceType != SurfaceType.Sphere))
                            continue;
                    }
                }

                IFacePairSearchResult searchResult;
                if (
                    FaceOffsets.OffsetApplies(
                        seedFace,
                        seedType,
                        face,
                        faceType,
                        searchCriteria,
                        normalLine,
                        out searchResult))
                {
                    offsetCandidates.Add(face);
                }
            }

            return offsetCandidates;
        }

        /// <summary>
        /// Casts a ray from each sample origin against its normal. Hits on candidate faces, or on
        /// faces of the seed's surface type that meet at a hit edge, are fed into
        /// faceToSearchResult. It returns true as soon as a face that has just reached the
        /// threshold is also the one FindOffsetFace would pick from the results so far; otherwise
        /// it returns whether any face result was recorded.
        /// </summary>
        private static bool CollectOffsetFaces(IFace seedFace, ICollection<ILine> normalLines, FacePairSearchCriteria searchCriteria,
            Dictionary<IFace, IFacePairSearchResult> faceToSearchResult, int thresholdCount)
        {
            var body = seedFace.Body;

            var offsetCandidates = GetCandidateFaces(seedFace, searchCriteria);
            // With no candidates no ray is cast; for the empty dictionary that
            // RayTraceThicknessFace passes in, this means false.
            if (offsetCandidates.Count == 0)
                return faceToSearchResult.Keys.Count > 0;

            SurfaceType seedType = seedFace.SurfaceType;

            // build selection from normal lines 
            foreach (ILine normalLine1 in normalLines)
            {
                var ray = new Line(normalLine1.Origin, -normalLine1.Direction);
                // Only offsetCandidates are tested, with a pick tolerance of 1.5 × LengthAccuracy.
                var results = ((IBodyWithFacesInternal)body).SelectGeometry(ray, offsetCandidates, 1.5 * Accuracy.LengthAccuracy);
                foreach (ISelectedGeometry result in results)
                {
                    Vector vectorToHit = result.Point - ray.Origin;
                    // Hits at the ray origin, which lie on the seed face itself, are ignored, as
                    // are hits behind the origin.
                    if (vectorToHit.Magnitude < Accuracy.FitTolerance)
                        continue;

                    // Find the hit point; Ensure the hit point is interior to the refence face in the 2D or 3D sense
                    if (Vector.Dot(ray.Direction, vectorToHit) < 0)
                        continue;

                    var target = result.Target as IFace;

                    if (target != null)
                    {
                        if (target == seedFace)
                            continue; // we want just select the next face candidate whose points are different than these

                        if (!CheckAddFace(seedFace, seedType, target, normalLine1, searchCriteria, faceToSearchResult, thresholdCount))
                            continue;

                        bool offsetFound;
                        double minOffset, minAngleDev;
                        // The choice is worked out again after each qualifying hit, so the search
                        // can stop early instead of tracing every remaining normal.
                        ComputeValues(faceToSearchResult, thresholdCount,
                            out offsetFound, out minOffset, out minAngleDev);
                        IFace found = FindOffsetFace(faceToSearchResult, searchCriteria, thresholdCount,
                            offsetFound, minOffset, minAngleDev);
                        if (target != found)
                            continue;

                        return true;
                    }

                    // for edges check if other faces qualify
                    var edge = result.Target as IEdge;
                    if (edge != null)
                    {
                        // Faces reached through an edge must share the seed's surface type, which
                        // is stricter than the candidate filter applied to direct face hits.
                        foreach (var edgeFace in edge.Faces)
                        {
                            if (edgeFace == seedFace)
                                continue; 

                            if (edgeFace.SurfaceType != seedFace.SurfaceType)
                                continue;

                            if (!CheckAddFace(seedFace, seedType, edgeFace, normalLine1, searchCriteria, faceToSearchResult, thresholdCount))
                                continue;

                            bool offsetFound;
                            double minOffset, minAngleDev;
                            ComputeValues(faceToSearchResult, thresholdCount,
                                out offsetFound, out minOffset, out minAngleDev);
                            IFace found = FindOffsetFace(faceToSearchResult, searchCriteria, thresholdCount,
                                offsetFound, minOffset, minAngleDev);
                            if (edgeFace != found)
                                continue;

                            return true;
                        }
                    }
                }
            }

            return faceToSearchResult.Keys.Count > 0;
        }

        /// <summary>
        /// Accepts a hit on face when that face's normal at the hit point points the same way as
        /// inwardLine, the reversed seed normal, so the two faces face each other. The distance
        /// between the two normal origins must also exceed LengthAccuracy. That distance is
        /// returned; otherwise the method fails through TryGetHelper.Failed.
        /// </summary>
        private static bool IsValidOffsetFace(IFace face, Point3D selectionPoint, ILine inwardLine, out double distance)
        {
            var targetLine = FaceGeometry.NormalLine(face, selectionPoint);

            // For NURBS faces, allow a looser angular tolerance between the normals.
            if (face.SurfaceType == SurfaceType.Nurbs)
            {
                if (!inwardLine.Direction.IsSameAs(targetLine.Direction, OffsetAngularAccuracy))
                    return TryGetHelper.Failed(out distance);
            }
            else
            {
                if (!inwardLine.Direction.IsSameAs(targetLine.Direction))
                    return TryGetHelper.Failed(out distance);
            }

            distance = (inwardLine.Origin - targetLine.Origin).Magnitude;
            if (distance > Accuracy.LengthAccuracy)
                return true;
            else
            {
                return TryGetHelper.Failed(out distance);
            }
        }

        /// <summary>
        /// Returns the same interior and boundary sample lines that the ray searches use, so they
        /// can be inspected.
        /// </summary>
        public static ICollection<ILine> DebugGetNormalLines(IFace faceA)
        {
            ICollection<ILine> normalLines = GetInternalSamplingPoints(faceA);
            AddBoundarySamplingPoints(faceA, normalLines);
            return normalLines;
        }

        /// <summary>
        /// Tests whether faceB lies opposite faceA at one consistent distance by casting rays from
        /// faceA's sample points, against their normals, at faceB only. The first valid hit fixes
        /// the distance, and later hits count only when FaceOffsets.AreEqualOffsets matches it. On
        /// the DefaultModeler branch the modeler's own AreThicknessFaces decides, hitCount is just
        /// 1 or 0, and thicknessTol is used only there.
        /// </summary>
        public static Boolean AreThicknessFaces(IFace faceA, IFace faceB, double thicknessTol, out int hitCount)
        {
            // parasolid-specific workaround to fix bug 3646
            if (DefaultModeler.IsParasolid)
            {
                if (DefaultModeler.Modeler.AreThicknessFaces(faceA, faceB, thicknessTol))
                {
                    hitCount = 1;
                    return true;
                }
                else
                {
                    hitCount = 0;
                    return false;
                }
            }

            double requiredHitPercent = 0.25; // a quarter of the ray traces should hit the candidate other thickness face
            hitCount = 0;
            ICollection<ILine> normalLines = GetInternalSamplingPoints(faceA);
            AddBoundarySamplingPoints(faceA, normalLines);

            // With no sample lines the faces are accepted as thickness faces and hitCount stays 0.
            if (normalLines.Count == 0)
                return true;

            var body = faceA.Body;
            var selection = CollectionHelper.Create(faceB);

            // Truncation is followed by a strict comparison: with 30 sample lines minHitCount is
            // 7, and the eighth matching hit returns true.
            int minHitCount = (int)(normalLines.Count * requiredHitPercent);

            // build selection from normal lines
            double? thicknessSearchValue = null;

            foreach (ILine normalLine1 in normalLines)
            {
                var ray = new Line(normalLine1.Origin, -normalLine1.Direction);
                var results = ((IBodyWithFacesInternal)body).SelectGeometry(ray, selection, 1.5 * Accuracy.LengthAccuracy);
                foreach (ISelectedGeometry result in results)
                {
                    var face = result.Target as IFace;
                    // A face hit counts when its target is faceB. Hits on edges count through each
                    // adjacent face that is faceB.
                    if (face == faceB)
                    {
                        double distance;
                        if (!IsValidOffsetFace(face, result.Point, ray, out distance))
                            continue;

                        if (thicknessSearchValue == null)
                        {
                            thicknessSearchValue = distance;
                        }
                        else if (!FaceOffsets.AreEqualOffsets(distance, thicknessSearchValue.Value))
                        {
                            continue;
                        }

                        ++hitCount;
                        if (hitCount > minHitCount)
                            return true;
                    }

                    // Also check the faces adjacent to a hit edge
                    var edge = result.Target as IEdge;
                    if (edge != null)
                    {
                        foreach (var edgeFace in edge.Faces)
                        {
                            double distance;
                            if (!(edgeFace == faceB && IsValidOffsetFace(edgeFace, result.Point, ray, out distance)))
                                continue;

                            if (thicknessSearchValue == null)
                            {
                                thicknessSearchValue = distance;
                            }
                            else if (!FaceOffsets.AreEqualOffsets(distance, thicknessSearchValue.Value))
                            {
                                continue;
                            }

                            ++hitCount;
                            if (hitCount > minHitCount)
                                return true;
                        }
                    }
                }
            }

            return hitCount > minHitCount;
        }

        /// <summary>
        /// Returns the found face and its average offset, but returns null with offset 0 when the
        /// search finds nothing or only a draft face.
        /// </summary>
        public static IFace RayTraceThicknessFace(IFace seedFace, FacePairSearchCriteria searchCriteria, out double offset)
        {
            offset = 0.0;
            IFacePairSearchResult searchResult;
            IFace otherFace = RayTraceThicknessFace(seedFace, searchCriteria, out searchResult);
            if (otherFace == null || searchResult == null || searchResult.IsDraft)
                return null;

            offset = searchResult.AverageOffset;
            return otherFace;
        }

        /// <summary>
        /// Full search for the face opposite seedFace. It samples normals and collects per-face ray
        /// results with a threshold of half the sample count (25 lines give 12). It then picks the
        /// face through ComputeValues and FindOffsetFace and returns that face's combined result in
        /// searchResult, which stays null whenever null is returned.
        /// </summary>
        public static IFace RayTraceThicknessFace(IFace seedFace, FacePairSearchCriteria searchCriteria, out IFacePairSearchResult searchResult)
        {
            searchResult = null;
            ICollection<ILine> normalLines = GetInternalSamplingPoints(seedFace);
            AddBoundarySamplingPoints(seedFace, normalLines);

            if (normalLines.Count == 0)
                return null;

            var faceToSearchResult = new Dictionary<IFace, IFacePairSearchResult>();

            int thresholdCount = normalLines.Count / 2; // half of the normal lines must hit the "other" offset face

            if (CollectOffsetFaces(seedFace, normalLines, searchCriteria, faceToSearchResult, thresholdCount) == false)
                return null;

            // finalize value
            bool offsetFound;
            double minOffset, minAngleDev;
            ComputeValues(faceToSearchResult, thresholdCount, out offsetFound, out minOffset, out minAngleDev);

            IFace otherFace = FindOffsetFace(faceToSearchResult, searchCriteria, thresholdCount, offsetFound, minOffset, minAngleDev);
            if (otherFace == null)
                return null;

            searchResult = faceToSearchResult[otherFace];
            if (searchResult.IsDraft) // found a draft; check if there is a better face to offset than this one
            {
                // Each loop vertex of the seed face is traced toward the other face with a reach
                // of twice the largest offset seen so far, and each thickness
                // ComputeThicknessForDraftFaces reports is merged into the result.
                double maxOffset = 2 * searchResult.MaximumOffset;

                var surfaceType = otherFace.SurfaceType;

                // check if any loop vertex has a qualifying ray-trace to the other face
                foreach (var loop in seedFace.Loops)
                {
                    foreach (var vertex in loop.Vertices)
                    {
                        var normalLine = FaceGeometry.NormalLine(seedFace, vertex.Position);
                        if (normalLine == null)
                            continue;
                        double d;
                        if (FaceOffsets.ComputeThicknessForDraftFaces(new Line(normalLine.Origin, -normalLine.Direction), otherFace, surfaceType, maxOffset, out d))
                        {
                            // and then incorporate a qualifying draft face result
                            searchResult.Combine(new OffsetSearchResult(d));
                        }
                    }
                }
            }

            return otherFace;
        }

        /// <summary>
        /// Chooses the winning face from faceToSearchResult. With no non-draft offset and an angle
        /// deviation allowed, it takes the draft face with the most hits among those whose angle
        /// lies within OffsetAngularAccuracy of minAngleDev. Otherwise it takes the non-draft face
        /// with the most hits among those whose average offset equals minOffset. A face needs at
        /// least thresholdCount hits, the first one enumerated is kept on a tie in hit count, and
        /// null means no face qualified.
        /// </summary>
        private static IFace FindOffsetFace(Dictionary<IFace, IFacePairSearchResult> faceToSearchResult, FacePairSearchCriteria searchCriteria, int thresholdCount, bool offsetFound, double minOffset, double minAngleDev)
        {
            IFace refoundFace = null;
            if (offsetFound == false && searchCriteria.MaxAngleDeviation != null)
            {
                // find minimum angle deviation
                double maxHitCount = Double.MinValue;
                foreach (var kvp in faceToSearchResult)
                {
                    if (kvp.Value.IsDraft == false)
                        continue;

                    var ad = kvp.Value.Angle;
                    if (Math.Abs(minAngleDev - ad) > OffsetAngularAccuracy)
                        continue;

                    var face = kvp.Key;
                    var hitCount = faceToSearchResult[face].HitCount;
                    if (maxHitCount < hitCount && hitCount >= thresholdCount)
                    {
                        maxHitCount = hitCount;
                        refoundFace = face;
                    }
                }
            }
            else
            {
                double maxHitCount = Double.MinValue;
                foreach (var kvp in faceToSearchResult)
                {
                    if (kvp.Value.IsDraft == true)
                        continue;

                    var d = kvp.Value.AverageOffset;
                    if (!Accuracy.EqualLengths(minOffset, d))
                        continue;

                    var face = kvp.Key;
                    var hitCount = faceToSearchResult[face].HitCount;
                    if (maxHitCount < hitCount && hitCount >= thresholdCount)
                    {
                        maxHitCount = hitCount;
                        refoundFace = face;
                    }
                }
            }

            return refoundFace;
        }

        /// <summary>
        /// Scans the per-face results once. minOffset is the smallest average offset of any
        /// non-draft result, whatever its hit count, and minAngleDev is the smallest angle among
        /// draft results that reached thresholdCount. offsetFound is set when some non-draft result
        /// lowers minOffset. Because minOffset ignores the threshold, FindOffsetFace returns a
        /// non-draft face only if the face with the smallest offset has itself reached the
        /// threshold.
        /// </summary>
        private static void ComputeValues(
            Dictionary<IFace, IFacePairSearchResult> faceToSearchResult,
            int thresholdCount,
            out bool offsetFound,
            out double minOffset,
            out double minAngleDev)
        {
            offsetFound = false;
            minOffset = Double.MaxValue;
            minAngleDev = Double.MaxValue;

            foreach (var kvp in faceToSearchResult)
            {
                var searcher = kvp.Value;
                if (searcher.IsDraft)
                {
                    if (faceToSearchResult[kvp.Key].HitCount >= thresholdCount && minAngleDev > searcher.Angle)
                    {
                        minAngleDev = searcher.Angle;
                    }
                    continue;
                }

                var d = searcher.AverageOffset;
                if (minOffset > d)
                {
                    minOffset = d;
                    offsetFound = true;
                }
            }
        }

        /// <summary>
        /// For each face of nomEdge that has a thickness relationship near the edge's midpoint,
        /// returns the first other edge of that face whose start or end vertex point equals
        /// vertexPoint under ==. Returns null when no face or edge qualifies.
        /// </summary>
        public static INominalEdge GetNextEdge(INominalEdge nomEdge, Point3D vertexPoint)
        {
            var edgeMidPt = nomEdge.ModelerEdge.MidPoint;
            foreach(var face in nomEdge.Faces)
            {
                if (OffsetRelationshipHelper.FindNearestThicknessRelationshipFace(face, null, edgeMidPt) == null)
                    continue;

                foreach(var edge in face.Edges)
                {
                    if(edge != nomEdge)
                    {
                        var modelerEdge = edge.ModelerEdge;
                        if(modelerEdge.StartVertexPoint == vertexPoint || modelerEdge.EndVertexPoint == vertexPoint)
                        {
                            return edge;
                        }
                    }
                }
            }

            return null;
        }
    }
}
