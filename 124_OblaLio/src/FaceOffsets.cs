/*
 * Finds faces of a solid that lie a set distance apart, and measures or checks the offset between
 * two faces or two surfaces. FindFacePairs orders faces by area, tests each larger face against
 * every smaller one through CheckFacePair, and, unless the offset side is Normal, marks faces that
 * join the pair's loops as holes. CheckFacePair runs cheap box, normal and area filters first,
 * then FacesAreOffset. FacesAreOffset settles plane and cylinder pairs exactly, or samples four
 * normal lines through OffsetApplies, GetSecondFaceNormalLine and GetLineAndDistance, sorting each
 * hit into a plain offset or a draft result. The only shared state is the constant offset
 * tolerance.
 */
using System;
using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;
using Line = OblaLio.Geometry.Line;
using SurfaceType = OblaLio.Geometry.SurfaceType;

namespace OblaLio
{
    public static class FaceOffsets
    {
        /// <summary>
        /// Used only through OffsetTolerance and AreEqualOffsets. It does not govern the pair
        /// search, which uses the tolerances on FacePairSearchCriteria instead.
        /// </summary>
        private const double offsetTolerance
            = 0.001; // tolerance for the difference between two valid offsets for a pair of faces

        /// <summary>
        /// Searches every face of the body. Faces from the same body are not skipped, since false
        /// is passed for ingnoreSameBodyFaces. The internal cast means the body must also implement
        /// IBodyWithFacesInternal.
        /// </summary>
        public static ICollection<KeyValuePair<IFace, IFace>> FindFacePairs(ISolidBody body,
            FacePairSearchCriteria searchCriteria,
            out ICollection<IFace> holeFaces,
            out IList<IFace> unPairedFaces)
        {
            return FindFacePairs(CollectionHelper.ToArray(((IBodyWithFacesInternal)body).Faces), searchCriteria, false,
                out holeFaces,
                out unPairedFaces);
        }

        /// <summary>
        /// Finds pairs of faces that are offset apart from each other
        /// </summary>
        /// <param name="faces">The faces.</param>
        /// <param name="searchCriteria">The search criteria.</param>
        /// <param name="holeFaces">The hole faces.</param>
        /// <param name="unPairedFaces">The unpaired faces.</param>
        /// <returns></returns>
        public static ICollection<KeyValuePair<IFace, IFace>> FindFacePairs(ICollection<IFace> faces,
            FacePairSearchCriteria searchCriteria,
            bool ingnoreSameBodyFaces,
            out ICollection<IFace> holeFaces,
            out IList<IFace> unPairedFaces)
        {
            // Both outputs are set before any early return, so callers always get non-null
            // collections. holeFaces stays the shared empty default unless the full search runs.
            holeFaces = EmptyCollection<IFace>.Default;
            unPairedFaces = new List<IFace>();

            List<KeyValuePair<IFace, IFace>> pairs = new List<KeyValuePair<IFace, IFace>>();
            // Without an offset distance the boxes can't be inflated, so no pairs are searched.
            // The result is then empty and both outputs are empty.
            if (!searchCriteria.OffsetDistance.HasValue)
                return pairs;

            List<Triple<IFace, double, Box>> items =
                new List<Triple<IFace, double, Box>>();

            double dist = searchCriteria.OffsetDistance.Value;
            foreach (IFace face in faces)
            {
                // Inflating each box by a little over half the offset lets faces that lie one
                // offset apart keep intersecting boxes, which is the first test in CheckFacePair.
                Box box = face.GetBoundingBox(Matrix.Identity).Inflate(0.51 * dist);
                double area = face.Area;
                items.Add(new Triple<IFace, double, Box>(face, area, box));
            }
            // Sorts by descending area: for areas 5 and 3, result = 3 - 5 = -2, so -1 is returned
            // and the 5 comes first. Areas closer than LengthAccuracySquared compare as equal, so
            // their order is not fixed.
            items.Sort((item1, item2) =>
            {
                double result = item2.Second - item1.Second;
                if (Math.Abs(result) < Accuracy.LengthAccuracySquared)
                {
                    return 0;
                }

                return result > 0 ? 1 : -1;
            });

            Triple<IFace, double, Box>[] itemsArray = items.ToArray();

            // Holes are tracked by sorted index, so a face marked as a hole is skipped both as the
            // outer face and as a partner in later rounds.
            Set<int> faceIndexesToBeMarkedAsHoles = new Set<int>();
            // A face can end up in several pairs, because the inner loop does not stop at its
            // first match. This set keeps a face that was paired from an earlier round out of the
            // unpaired list.
            Set<IFace> pairedFaces = new Set<IFace>();

            int nbFaces = itemsArray.Length;
            if (nbFaces == 0)
                return pairs;

            List<IFace> faceList = new List<IFace>();
            for (int i = 0; i < nbFaces; i++)
            {
                IFace face = itemsArray[i].First;
                faceList.Add(face);
            }

            // Builds loop data once for all faces, so the repeated IsHoleFace calls below use this
            // cached data rather than walking the model again.
            FaceLoopData faceLoopData = new FaceLoopData(faceList);

            // The last index is never the outer face; it is handled after the loop. A single face
            // therefore skips this loop and is judged only by that final check.
            for (int i = 0; i < nbFaces - 1; i++)
            {
                if (!faceIndexesToBeMarkedAsHoles.Contains(i))
                {
                    Triple<IFace, double, Box> item1 = itemsArray[i];

                    bool foundPairing = false;
                    for (int j = i + 1; j < nbFaces; j++)
                    {
                        // The abort check runs on every inner iteration, so a long quadratic
                        // search can be cut short; it throws rather than returning partial pairs.
                        if (DefaultModeler.Modeler.IsAborted())
                        {
                            throw new CommandInterruptedException(Properties.Resources.UserTermination);
                        }

                        if (!faceIndexesToBeMarkedAsHoles.Contains(j))
                        {
                            Triple<IFace, double, Box> item2 = itemsArray[j];
                            // Each larger face comes first and each smaller face second, using the
                            // area and box cached when the items were built.
                            if (CheckFacePair(item1.First, item2.First, item1.Second, item2.Second, item1.Third,
                                item2.Third,
                                searchCriteria))
                            {
                                foundPairing = true;
                                KeyValuePair<IFace, IFace> pair = new KeyValuePair<IFace, IFace>(item1.First, item2.First);
                                pairedFaces.Add(item1.First);
                                pairedFaces.Add(item2.First);
                                pairs.Add(pair);

                                // Hole marking is skipped when the offset side is Normal.
                                // Otherwise every face from index j to the end is tested against
                                // this pair, and any match drops out of later rounds.
                                if (searchCriteria.OffsetSide != FaceOffsetSide.Normal)
                                {
                                    for (int k = j; k < nbFaces; k++)
                                    {
                                        if (IsHoleFace(itemsArray[k].First, item1.First, item2.First,
                                            faceLoopData))
                                        {
                                            faceIndexesToBeMarkedAsHoles.Add(k);
                                        }
                                    }
                                }
                            }
                        }
                    }


                    // A face counts as unpaired only if it found no partner in its own round and
                    // no larger face paired with it earlier.
                    bool isUnpaired = !foundPairing && !pairedFaces.Contains(item1.First);
                    if (isUnpaired)
                        unPairedFaces.Add(item1.First);
                }
            }

            // The smallest face never runs as item1, so it is reported as unpaired only when no
            // earlier face paired with it and it was not marked as a hole.
            if (!pairedFaces.Contains(itemsArray[nbFaces - 1].First)
                && !faceIndexesToBeMarkedAsHoles.Contains(nbFaces - 1))
                unPairedFaces.Add(itemsArray[nbFaces - 1].First);

            // Hole faces come out in the set's enumeration order, which need not follow the area
            // order.
            holeFaces = new List<IFace>(faceIndexesToBeMarkedAsHoles.Count);
            foreach (int index in faceIndexesToBeMarkedAsHoles)
            {
                holeFaces.Add(itemsArray[index].First);
            }

            return pairs;
        }

        /// <summary>
        /// Uses the cached loop data from FindFacePairs. A face with more than one loop of its own
        /// is never a hole. Otherwise it is a hole when it touches an inner loop of offsetFace1 and
        /// also an inner loop of offsetFace2, like a wall running through a plate. It is also a
        /// hole when it meets an outer loop of offsetFace1 and passes the fold-back test along
        /// every one of its edges.
        /// </summary>
        public static bool IsHoleFace(IFace face, IFace offsetFace1, IFace offsetFace2, FaceLoopData faceLoopData)
        {
            if (faceLoopData.GetLoopCount(face) > 1)
                return false;

            IList<ILoop> adjLoops = faceLoopData.GetAdjLoops(face);

            if (adjLoops == null || adjLoops.Count == 0)
                return false;

            foreach (ILoop loop in adjLoops)
            {
                IFace loopFace = faceLoopData.GetFace(loop);
                // Only loops that belong to the first offset face start a check. The second offset
                // face is reached only as the partner inside that check.
                if (loopFace == offsetFace1)
                {
                    IFace oppFace = offsetFace2;
                    if (!faceLoopData.IsOuter(loop))
                    {
                        foreach (ILoop otherLoop in adjLoops)
                        {
                            // Searches the other adjacent loops for an inner loop owned by the
                            // opposite offset face. Finding one means the face spans both faces'
                            // inner boundaries.
                            if (otherLoop != loop && otherLoop.Face == oppFace && !faceLoopData.IsOuter(otherLoop))
                                return true;
                        }
                    }
                    else
                    {
                        // check for a face folded back onto itself (first example in HELP-9393)
                        bool foldback = true;
                        // The flag stays set only while each edge midpoint projects onto itself on
                        // both offset faces. A midpoint off either face, or with projection
                        // directions that point the same way, clears it.
                        foreach (IEdge edge in faceLoopData.GetEdges(face))
                        {
                            Point3D p = edge.MidPoint;
                            Point3D ptOnOffsetFaceLoop = loopFace.ProjectPointToSurface(p).Point;
                            Point3D ptOnOppFaceLoop = oppFace.ProjectPointToSurface(p).Point;
                            if ((ptOnOffsetFaceLoop != p || ptOnOppFaceLoop != p)
                                || (Vector.Dot((ptOnOffsetFaceLoop - p).Direction, (ptOnOppFaceLoop - p).Direction)
                                    > 0.0))
                            {
                                foldback = false;
                                break;
                            }
                        }

                        if (foldback)
                            return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Determines whether a face of interest is a hole face based on its relation to the two faces that are offset from each other.
        /// </summary>
        /// <param name="face">The face of interest.</param>
        /// <param name="offsetFace1">The first offset face.</param>
        /// <param name="offsetFace2">The second offset face.</param>
        /// <returns></returns>
        public static bool IsHoleFace(IFace face, IFace offsetFace1, IFace offsetFace2)
        {
            // to avoid IModelerFace.HasAdjacentFace(IFace, IEdge)'s cost of O(NbOfFaces), let's work in O(NbOfEdges) for O(NbOfLoops)

            if (face.Loops.Count > 1)
                return false;

            // Each edge leads to the loop on its far side. Edges with no adjacent loop, such as
            // free boundary edges, are skipped.
            foreach (IEdge edge in face.Edges)
            {
                ILoop loop = face.GetAdjacentLoop(edge);
                if (loop == null)
                    continue;
                IFace loopFace = loop.Face;
                if (loopFace == offsetFace1)
                {
                    IFace oppFace = offsetFace2;
                    if (!loop.IsOuter)
                    {
                        // Looks through the other edges for one whose neighbouring loop is an
                        // inner loop of the opposite offset face. The edge that led here is
                        // skipped.
                        foreach (IEdge otherEdge in face.Edges)
                        {
                            if (otherEdge == edge)
                                continue;
                            ILoop otherLoop = face.GetAdjacentLoop(otherEdge);
                            if (otherLoop == null)
                                continue;
                            if (otherLoop.Face == oppFace && !otherLoop.IsOuter)
                                return true;
                        }
                    }
                    else
                    {
                        // check for a face folded back onto itself (first example in HELP-9393)
                        bool foldback = true;
                        // Same fold-back rule as in the cached overload: every edge midpoint must
                        // project onto itself on both offset faces for the face to count as a
                        // hole.
                        foreach (IEdge faceEdge in face.Edges)
                        {
                            Point3D p = faceEdge.MidPoint;
                            Point3D ptOnOffsetFaceLoop = loopFace.ProjectPointToSurface(p).Point;
                            Point3D ptOnOppFaceLoop = oppFace.ProjectPointToSurface(p).Point;
                            if ((ptOnOffsetFaceLoop != p || ptOnOppFaceLoop != p)
                                || (Vector.Dot((ptOnOffsetFaceLoop - p).Direction, (ptOnOppFaceLoop - p).Direction)
                                    > 0.0))
                            {
                                foldback = false;
                                break;
                            }
                        }

                        if (foldback)
                            return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Gets the bounding boxes, inflated by the given offset.
        /// </summary>
        /// <param name="faces">The faces.</param>
        /// <param name="offset">The offset.</param>
        /// <returns></returns>
        public static Box[] GetBoundingBoxes(IFace[] faces, double offset)
        {
            Box[] boxes = new Box[faces.Length];
            for (int i = 0; i < faces.Length; i++)
            {
                boxes[i] = faces[i].GetBoundingBox(Matrix.Identity).Inflate(0.51 * offset);
            }

            return boxes;
        }

        /// <summary>
        /// Same as the array overload, but each nominal face must be an IDesignFace so that its
        /// modeler face can be boxed.
        /// </summary>
        public static Box[] GetBoundingBoxes(IList<INominalFace> faces, double offset)
        {
            Box[] boxes = new Box[faces.Count];
            for (int i = 0; i < faces.Count; i++)
            {
                boxes[i] = ((IDesignFace)faces[i]).ModelerFace.GetBoundingBox(Matrix.Identity).Inflate(0.51 * offset);
            }

            return boxes;
        }

        /// <summary>
        /// Tests run from cheapest to most costly. The box overlap test is skipped when the offset
        /// is missing or zero. Planar faces whose effective normals point the same way are
        /// rejected. Near-zero areas are rejected when an overlap is required. Plane pairs that
        /// overlap too little must pass a ray trace. FacesAreOffset decides the rest.
        /// </summary>
        public static bool CheckFacePair(IFace face1, IFace face2, double a1, double a2, Box box1, Box box2,
            FacePairSearchCriteria searchCriteria)
        {
            if (searchCriteria.OffsetDistance != null && !Accuracy.LengthIsZero(searchCriteria.OffsetDistance.Value))
            {
                if (Box.Intersect(box1, box2).IsEmpty)
                    return false;
            }

            IPlane plane1 = face1.GetSurface<IPlane>();
            IPlane plane2 = face2.GetSurface<IPlane>();
            if (plane1 != null && plane2 != null)
            {
                // Effective normals agree when the faces share a reversal state and their planes
                // share a direction, or when they differ in both. For example, two unreversed
                // planes that both face +Z point the same way and can't be an offset pair.
                bool sameDir = face1.IsReversed == face2.IsReversed;
                if ((sameDir && plane1.DirZ.IsSameAs(plane2.DirZ)) || (!sameDir && plane1.DirZ.IsOppositeTo(plane2.DirZ)))
                {
                    return false;
                }
            }

            if (searchCriteria.MinPlanarOverlap != null)
            {
                if (a1 < Accuracy.LengthAccuracySquared)
                {
                    return false;
                }

                if (a2 < Accuracy.LengthAccuracySquared)
                {
                    return false;
                }

                if (plane1 != null && plane2 != null)
                {
                    // NOTE: this is an optimization - at least one condition for the faces to be offset are that they are
                    // planar and the smaller one be mostly overlapped by the larger face.

                    double r = a1 < a2 ? a1 / a2 : a2 / a1;
                    // For areas 2 and 10, r = 0.2. With a minimum overlap of 0.5, the pair is kept
                    // only if a ray traced from the smaller face's thickness direction hits the
                    // larger face.
                    if (r < searchCriteria.MinPlanarOverlap.GetValueOrDefault() &&
                        searchCriteria.MinPlanarOverlap != null)
                    {
                        IFace smallerface = a1 < a2 ? face1 : face2;
                        IFace largerface = face1 == smallerface ? face2 : face1;
                        double thickness;
                        if (OffsetRelationshipHelper.RayTraceThicknessFace(smallerface, searchCriteria,
                            out thickness) != largerface)
                            return false;
                    }
                }
            }

            // Passes both areas so that FacesAreOffset samples from the smaller face.
            if (!FacesAreOffset(face1, face2, a1, a2, searchCriteria))
                return false;

            return true; // the faces are offset apart from each other
        }

        /// <summary>
        /// Measures one sample distance and then checks it in both face orders with side Any. A
        /// pair is accepted if either order passes at that distance and within offsetTol on closed
        /// surfaces.
        /// </summary>
        public static bool TryGetOffsetValue(IFace first, IFace second, double offsetTol, out double offset)
        {
            offset = 0;
            double dist = GetSampleOffset(first, second);
            // GetSampleOffset returns magnitudes or 0, so this rejects only distances below zero
            // by more than the length accuracy.
            if (!Accuracy.LengthIsPositive(dist) && !Accuracy.LengthIsZero(dist))
                return false;

            FacePairSearchCriteria criteria = new FacePairSearchCriteria(FaceOffsetSide.Any, dist);
            criteria.OffsetDistanceTolerance = offsetTol;
            if (FacesAreOffset(first, second, criteria) || FacesAreOffset(second, first, criteria))
            {
                offset = dist;
                return true;
            }

            return false;
        }

        /// <summary>
        /// Returns an unsigned gap. It starts from the normal line of the first face and projects
        /// that point onto the second face. If the connecting direction is not along that normal,
        /// it projects back onto the first face and out again once, which pulls both points closer
        /// to a common normal. It returns 0 when the first projection lands on the starting point.
        /// </summary>
        public static double GetSampleOffset(IFace first, IFace second)
        {
            // NOTE: sometimes there seems to be precision errors - if we get the exact normal line for the two faces different parameters are giving
            // different offset distances ... that is because projecting to second surface isn't reciprocal ... first.ProjectPointToSurface(second.GetPoint(t1, p2).ProjectPointToSurface(first).Point != t1, p2, it depends
            // if their normals are exactly equal, I think precision issues can happen there

            if (DefaultModeler.IsAcis)
            {
                double offset;
                // When DefaultModeler.IsAcis is true and both faces are coaxial cylinders, the
                // radius difference is returned and no projection is needed.
                if (GetSampleOffsetCylinders(first, second, out offset))
                {
                    return offset;
                }
            }

            ILine firstNormal = FaceGeometry.NormalLine(first);
            Point3D firstPoint = firstNormal.Origin;
            Point3D secondPoint = second.ProjectPointToSurface(firstPoint).Point;

            Direction dirAlignment = (secondPoint - firstPoint).Direction;
            if (dirAlignment.IsZero)
            {
                return 0;
            }

            // Parallel to the first normal means the two points already lie on a common normal, so
            // their distance is the offset.
            if (firstNormal.Direction.IsParallelTo((secondPoint - firstPoint).Direction))
            {
                return (firstPoint - secondPoint).Magnitude;
            }

            Point3D previousFirstPoint = firstPoint;
            firstPoint = first.ProjectPointToSurface(secondPoint).Point;
            if (previousFirstPoint != firstPoint)
            {
                secondPoint = second.ProjectPointToSurface(firstPoint).Point;
            }

            return (firstPoint - secondPoint).Magnitude;
        }

        public static double OffsetTolerance
        {
            get { return offsetTolerance; }
        }

        /// <summary>
        /// Compares two measured offsets, passing both DoubleAccuracy and the 0.001 offsetTolerance
        /// to Accuracy.WithinTolerance.
        /// </summary>
        public static bool AreEqualOffsets(double distanceA, double distanceB)
        {
            return Accuracy.WithinTolerance(distanceA, distanceB,
                Accuracy.DoubleAccuracy, OffsetTolerance);
        }

        /// <summary>
        /// Checks if the given <paramref name="faceA"/> and given <paramref name="faceB"/> are offset from each other according to the given <paramref name="searchCriteria"/>,
        /// with the help of their respective areas
        /// </summary>
        /// <param name="faceA">the first face, can't be null</param>
        /// <param name="faceB">the second face, can't be null</param>
        /// <param name="areaA">the area of the first face</param>
        /// <param name="areaB">the area of the second face</param>
        /// <param name="searchCriteria"></param>
        /// <returns></returns>
        public static bool FacesAreOffset(IFace faceA, IFace faceB, double areaA, double areaB,
            FacePairSearchCriteria searchCriteria)
        {
            IFace firstToEvaluate = null;
            IFace secondToEvaluate = null;
            if (areaA > areaB)
            {
                firstToEvaluate = faceB;
                secondToEvaluate = faceA;
            }
            else
            {
                firstToEvaluate = faceA;
                secondToEvaluate = faceB;
            }

            return FacesAreOffset(firstToEvaluate, secondToEvaluate, searchCriteria);
        }

        /// <summary>
        /// Surface types are read only when an offset distance is given. Plane-plane and
        /// cylinder-cylinder pairs then get exact tests. A plane or cylinder paired with a
        /// different type fails unless one side is a ClosedSurface. Any other pair, and every pair
        /// searched without a distance, must pass the normal-line test at all four sample points.
        /// </summary>
        public static bool FacesAreOffset(IFace first, IFace second, FacePairSearchCriteria searchCriteria)
        {
            bool firstReversed = first.IsReversed;

            SurfaceType? surfaceType1 = null;
            SurfaceType? surfaceType2 = null;

            if (searchCriteria.OffsetDistance.HasValue)
            {
                surfaceType1 = first.SurfaceType;
                surfaceType2 = second.SurfaceType;

                // A plane with a cylinder takes this branch first and returns false, because
                // neither side is a ClosedSurface.
                if ((surfaceType1 == SurfaceType.Plane) || (surfaceType2 == SurfaceType.Plane))
                {
                    if (surfaceType1 == surfaceType2)
                        return PlanesAreOffset(first.Surface, firstReversed, second.Surface, second.IsReversed,
                            searchCriteria.OffsetDistance.Value, searchCriteria.OffsetSide);

                    if ((surfaceType1 != SurfaceType.ClosedSurface)
                        && (surfaceType2 != SurfaceType.ClosedSurface))
                        return false;
                }

                if ((surfaceType1 == SurfaceType.Cylinder)
                    || (surfaceType2 == SurfaceType.Cylinder))
                {
                    if (surfaceType1 == surfaceType2)
                        return ((CylindersAreOffset(first.GetSurface<ICylinder>(), firstReversed,
                            second.GetSurface<ICylinder>(), second.IsReversed, searchCriteria.OffsetDistance.Value,
                            searchCriteria.OffsetSide)));

                    if ((surfaceType1 != SurfaceType.ClosedSurface)
                        && (surfaceType2 != SurfaceType.ClosedSurface))
                        return false;
                }
            }

            // These four fixed (U, V) proportions set where the normal lines are sampled. The
            // first failure ends the test, and all four must pass.
            if (!OffsetApplies(first, surfaceType1, second, surfaceType2, searchCriteria, 0.3738, 0.4591))
            {
                return false;
            }

            if (!OffsetApplies(first, surfaceType1, second, surfaceType2, searchCriteria, 0.3697, 0.7183))
            {
                return false;
            }

            if (!OffsetApplies(first, surfaceType1, second, surfaceType2, searchCriteria, 0.7529, 0.3238))
            {
                return false;
            }

            if (!OffsetApplies(first, surfaceType1, second, surfaceType2, searchCriteria, 0.6836, 0.7164))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Checks whether the given planes are offset apart from each other by the given offset distance.
        /// </summary>
        /// <param name="first">The first face plane.</param>
        /// <param name="second">The second face plane.</param>
        /// <param name="offset">The offset distance.</param>
        /// <returns></returns>
        private static bool PlanesAreOffset(ISurface first, bool firstIsReversed, ISurface second,
            bool secondIsReversed, double offset, FaceOffsetSide offsetSide)
        {
            IPlane firstPlane = first as IPlane;
            if (firstPlane == null) return false;

            IPlane secondPlane = second as IPlane;
            if (secondPlane == null) return false;

            Direction normal1 = firstPlane.DirZ;
            if (!normal1.IsParallelTo(secondPlane.DirZ))
                return false;
            // The parallel test above ignores orientation, so flipping here affects only the side
            // rule; the distance below takes its absolute value.
            if (firstIsReversed)
                normal1 = -normal1;
            Direction normal2 = secondPlane.DirZ;
            if (secondIsReversed)
                normal2 = -normal2;

            switch (offsetSide)
            {
                case FaceOffsetSide.Normal:
                    if (Vector.Dot(normal1, normal2) < 0)
                        return false;
                    break;
                case FaceOffsetSide.OppositeToNormal:
                    if (Vector.Dot(normal1, normal2) > 0)
                        return false;
                    break;
            }

            return (Accuracy.EqualLengths(offset,
                Math.Abs(Vector.Dot(firstPlane.Origin - secondPlane.Origin, normal1))));
        }

        /// <summary>
        /// The axes must coincide. The side rule compares reversal flags: equal flags mean the
        /// normals agree (Normal), and differing flags mean they oppose. For example, radii 10 and
        /// 7 match an offset of 3 whichever cylinder comes first.
        /// </summary>
        private static bool CylindersAreOffset(ICylinder firstCylinder, bool firstIsReversed,
            ICylinder secondCylinder, bool secondIsReversed, double offset,
            FaceOffsetSide offsetSide)
        {
            if (firstCylinder == null || secondCylinder == null)
                return false;

            if (!GeometryComparisonHelper.CoincidentForms(firstCylinder.Axis, secondCylinder.Axis))
                return false;

            switch (offsetSide)
            {
                case FaceOffsetSide.Normal:
                    if (firstIsReversed != secondIsReversed)
                        return false;
                    break;
                case FaceOffsetSide.OppositeToNormal:
                    if (firstIsReversed == secondIsReversed)
                        return false;
                    break;
            }

            return
                (Accuracy.EqualLengths(offset, Math.Abs(secondCylinder.Radius - firstCylinder.Radius)));
        }

        /// <summary>
        /// Builds the first face's normal line at the given fraction of its parameter range and
        /// runs the full normal-line test on it. The kind of search result is dropped, so only pass
        /// or fail is returned.
        /// </summary>
        public static bool OffsetApplies(
            IFace first,
            SurfaceType? surfaceType1,
            IFace second,
            SurfaceType? surfaceType2,
            FacePairSearchCriteria criteria,
            double proportionU,
            double proportionV
            )
        {
            ILine normalLine = FaceGeometry.NormalLine(first, proportionU, proportionV);
            if (normalLine == null)
                return false;

            IFacePairSearchResult searchResult;
            return OffsetApplies(first, surfaceType1, second, surfaceType2, criteria, normalLine, out searchResult);
        }

        /// <summary>
        /// Returns true when a line of length maxThickness from normalLine1 meets otherFace. The
        /// thickness out of ComputeThickness is then valid; otherwise it is double.MaxValue.
        /// </summary>
        public static bool ComputeThicknessForDraftFaces(ILine normalLine1, IFace otherFace, SurfaceType surfaceType2,
            double maxThickness, out double actualThickness)
        {
            return GetLineAndDistance(normalLine1, maxThickness, otherFace, surfaceType2, out actualThickness) != null;
        }

        /// <summary>
        /// Finds a normal line on otherFace to pair with firstLine. Below FitTolerance it takes the
        /// nearest normal line at firstLine's origin. Otherwise it intersects a segment of the
        /// given length along firstLine with the surface and uses the first hit's normal. dist is
        /// ComputeThickness of the two lines, or double.MaxValue with a null result when nothing is
        /// found.
        /// </summary>
        private static ILine GetLineAndDistance(ILine firstLine, double length, IFace otherFace,
            SurfaceType? surfaceType2, out double dist)
        {
            ILine normalLine2;
            if (length < Accuracy.FitTolerance)
            {
                normalLine2 = FaceGeometry.NormalLine(otherFace, firstLine.Origin);
                if (normalLine2 == null)
                {
                    dist = double.MaxValue;
                    return null;
                }
            }
            else
            {
                Point3D otherPoint = firstLine.Origin + length * firstLine.Direction;
                ICollection<ISurfaceCurveIntPoint> collection;
                // Planes are intersected directly through IPlane, and other surfaces through the
                // modeler. Both yield intersection points with a surface evaluation as First.
                if (surfaceType2 == SurfaceType.Plane)
                {
                    IPlane plane = otherFace.GetSurface<IPlane>();
                    if (plane == null)
                    {
                        dist = double.MaxValue;
                        return null;
                    }

                    LineSegment line = new LineSegment(firstLine.Origin, otherPoint);
                    collection = plane.IntersectLineOrCircle(line.Line);
                }
                else
                    collection = DefaultModeler.Modeler.Intersect(otherFace.Surface, new LineSegment(firstLine.Origin,
                        otherPoint));

                if (collection == null || collection.Count == 0)
                {
                    dist = double.MaxValue;
                    return null;
                }

                // When the segment crosses the surface several times, only the first member of the
                // collection is used.
                ISurfaceCurveIntPoint point = CollectionHelper.GetFirstMember(collection);
                Direction normalDir = point.First.Normal;

                // If the normal is flipped we need to flip the normal's direction
                // so the normalLine2 matches the direction of the original surface.
                if (otherFace.IsReversed)
                    normalDir = -normalDir;

                normalLine2 = new Line(point.Point, normalDir);
            }

            dist = ComputeThickness(firstLine, normalLine2);
            return normalLine2;
        }

        /// <summary>
        /// Picks how far to cast the ray from the first face. It is the exact offset if one is
        /// given. Against a cylinder or torus it is the distance from the ray origin to the axis,
        /// clamped to the range; for example, 12 with a range of 2 to 10 gives 10. Otherwise it is
        /// the top of the range. Without an exact offset, the range values must be set.
        /// </summary>
        private static double GetLineLength(ILine firstLine, IFace second, SurfaceType? surfaceType2,
            FacePairSearchCriteria criteria)
        {
            if (criteria.OffsetDistance.HasValue)
            {
                return criteria.OffsetDistance.Value;
            }

            if (surfaceType2.HasValue && surfaceType2 == SurfaceType.Cylinder ||
                surfaceType2 == SurfaceType.Torus)
            {
                // Using the projection to the cylinder/torus'  axis is not accurate enough and could throw the project off course
                // borking the search for other draft surface combinations
                // NOTE: For example "Prong_Sleeve.scdoc" model's first small revolve face of interest had a return line 
                // that just missed the large cylinder where the original line from the point towards the surface normal,
                // radiused by 32mm reversed actually ran into the brim of the large cylinder 
                // NOTE: before this point, faces that ended of the restricted range of the DFOI tool for offset distance
                // were handled and those that clearly could not be draft relationships were accounted for
                IHasAxis axisProvider = second.GetGeometry<IHasAxisGeometry>();
                if (axisProvider != null)
                {
                    double r = (axisProvider.Axis.ProjectPoint(firstLine.Origin).Point - firstLine.Origin).Magnitude;

                    if (r < criteria.OffsetRangeLow.Value)
                        r = criteria.OffsetRangeLow.Value;
                    if (r > criteria.OffsetRangeHigh.Value)
                        r = criteria.OffsetRangeHigh.Value;

                    return r;
                }
            }

            return criteria.OffsetRangeHigh.Value;
        }

        private static ILine GetSecondFaceNormalLine(ILine firstLine,
            IFace second,
            SurfaceType? surfaceType2,
            FacePairSearchCriteria criteria,
            out double dist)
        {
            // With a target distance or range, the ray is cast toward the requested side. For Any,
            // both sides are tried and the hit with the smaller thickness wins. If only one side
            // hits, that one is used; if neither hits, null comes back from the negative side.
            if ((criteria.OffsetDistance != null) || (criteria.OffsetRangeLow != null))
            {
                double length = GetLineLength(firstLine, second, surfaceType2, criteria);

                if (criteria.OffsetSide == FaceOffsetSide.Normal)
                {
                    return GetLineAndDistance(firstLine, length, second, surfaceType2, out dist);
                }
                else if (criteria.OffsetSide == FaceOffsetSide.OppositeToNormal)
                {
                    return GetLineAndDistance(firstLine, -length, second, surfaceType2, out dist);
                }
                double dist1;
                ILine normalLine2a = GetLineAndDistance(firstLine, length, second, surfaceType2, out dist1);
                double dist2;
                ILine normalLine2b = GetLineAndDistance(firstLine, -length, second, surfaceType2, out dist2);
                if (normalLine2a != null && normalLine2b != null)
                {
                    if (dist1 < dist2)
                    {
                        dist = dist1;
                        return normalLine2a;
                    }

                    dist = dist2;
                    return normalLine2b;
                }

                if (normalLine2a != null)
                {
                    dist = dist1;
                    return normalLine2a;
                }

                dist = dist2;
                return normalLine2b;
            }

            // With no distance criteria, the nearest normal line on the second face is used, and
            // dist is the straight distance between the two line origins.
            ILine normalLine2 = FaceGeometry.NormalLine(second, firstLine.Origin);
            if (normalLine2 == null)
            {
                dist = double.MaxValue;
                return null;
            }

            dist = (firstLine.Origin - normalLine2.Origin).Magnitude;
            return normalLine2;
        }

        /// <summary>
        /// Returns the point's distance from the surface axis, or false with r = -1 when the
        /// surface has no axis.
        /// </summary>
        private static bool TryGetRadius(ISurface surface, Point3D ptOnSurface, out double r)
        {
            r = -1;
            IHasAxis item = surface as IHasAxis;
            if (item == null)
                return false;

            // Projecting a point that's on a surface that already has an axis cannot throw an error
            Point3D ptOnAxis = item.Axis.ProjectPoint(ptOnSurface).Point;
            r = (ptOnAxis - ptOnSurface).Magnitude;

            return true;
        }

        /// <summary>
        /// Casts from the first face's normal line to the second face and measures the thickness.
        /// It rejects the pair on radius, distance, angle or side tests. A pass gives an
        /// OffsetSearchResult when the normals are almost parallel or antiparallel, and a
        /// DraftSearchResult otherwise, if the surface types allow a draft and the draft thickness
        /// is in range.
        /// </summary>
        public static bool OffsetApplies(
            IFace first,
            SurfaceType? surfaceType1,
            IFace second,
            SurfaceType? surfaceType2,
            FacePairSearchCriteria criteria,
            ILine normalLine,
            out IFacePairSearchResult searchResult
        )
        {
            searchResult = null;

            double dist;
            ILine normalLine2 = GetSecondFaceNormalLine(normalLine, second, surfaceType2, criteria, out dist);
            if (normalLine2 == null)
                return false;

            if (surfaceType1.HasValue)
            {
                if (surfaceType1 == SurfaceType.Cylinder || surfaceType1 == SurfaceType.Torus)
                {
                    double r1;
                    if (TryGetRadius(first.Surface, normalLine.Origin, out r1))
                    {
                        if (surfaceType2.HasValue)
                        {
                            if (surfaceType2 == SurfaceType.Cylinder || surfaceType2 == SurfaceType.Torus)
                            {
                                double r2;
                                if (TryGetRadius(second.Surface, normalLine2.Origin, out r2))
                                {
                                    // When both faces are cylinders or tori, a measured gap larger
                                    // than both radii can't be a wall between them. For example,
                                    // radii 5 and 8 with dist 9 are rejected.
                                    if (Math.Max(r1, r2) < dist)
                                        return false;
                                }
                            }
                        }
                    }
                }
            }

            double distanceTolerance;
            // ClosedSurface faces get the looser tolerance from the criteria, while other faces
            // must match to LengthAccuracy.
            if ((surfaceType1.HasValue && surfaceType1.Value == SurfaceType.ClosedSurface) || (
                    surfaceType2.HasValue &&
                    surfaceType2.Value == SurfaceType.ClosedSurface))
                distanceTolerance = criteria.OffsetDistanceTolerance;
            else
                distanceTolerance = Accuracy.LengthAccuracy;

            if (criteria.OffsetDistance != null &&
                (dist > criteria.OffsetDistance + distanceTolerance
                 || dist < criteria.OffsetDistance - distanceTolerance)
            )
            {
                return false;
            }

            if (criteria.OffsetRangeHigh != null && criteria.OffsetRangeLow != null &&
                (dist > criteria.OffsetRangeHigh + distanceTolerance
                 || dist < criteria.OffsetRangeLow - distanceTolerance)
            )
            {
                return false;
            }

            // This tol sets the default angle limit and also decides later between an offset and a
            // draft result. A MaxAngleDeviation in the criteria replaces only the limit t, not
            // this tol.
            const double closedSurfaceTolerance = 0.035;
            double tol =
                ((first.SurfaceType == SurfaceType.ClosedSurface) || (second.SurfaceType == SurfaceType.ClosedSurface))
                    ? closedSurfaceTolerance
                    : UIAccuracy.AngularThreshold;
            double t = (criteria.MaxAngleDeviation != null ? criteria.MaxAngleDeviation.Value : tol);
            double ang;
            if (!Vector.TryGetAngleBetween(normalLine.Direction, normalLine2.Direction, out ang))
                return false;

            // ang is between 0 and pi. Normal needs the normals to agree within t,
            // OppositeToNormal needs them to oppose within t, and Any, like the default case,
            // accepts whichever is closer.
            switch (criteria.OffsetSide)
            {
                case FaceOffsetSide.Normal:
                    if (ang > t)
                        return false;
                    break;
                case FaceOffsetSide.OppositeToNormal:
                    if (Math.PI - ang > t)
                        return false;
                    break;
                case FaceOffsetSide.Any:
                    if (ang > Math.PI * 0.5)
                    {
                        if (Math.PI - ang > t)
                            return false;
                    }
                    else
                    {
                        if (ang > t)
                            return false;
                    }

                    break;
                default:
                    if (ang > Math.PI * 0.5)
                    {
                        if (Math.PI - ang > t)
                            return false;
                    }
                    else
                    {
                        if (ang > t)
                            return false;
                    }

                    break;
            }

            // The split uses tol, not t. With tol 0.035, a MaxAngleDeviation of 0.1 and ang 0.05,
            // the side test passes but the pair is handled as a draft candidate.
            if ((ang <= tol) || ((Math.PI - ang) <= tol))
            {
                searchResult = new OffsetSearchResult(dist);
            }
            else
            {
                if (!FacePairSearchCriteria.CanHaveDraftRelation(first.SurfaceType, second.SurfaceType))
                    return false;

                double distance = -1;
                if (!CheckDistanceBetweenDraftFaces(criteria, normalLine, normalLine2, distanceTolerance, out distance))
                    return false;
                searchResult = new DraftSearchResult(ang, distance, distance);
            }

            return true;
        }

        /// <summary>
        /// The distance between origins is scaled by |cos| over sqrt((|cos|+1)/2), which is |cos|
        /// divided by the cosine of half the angle. Parallel lines give the plain distance. For
        /// |cos| = 0.5, 0.5 / 0.866 gives about 0.577 of the distance.
        /// </summary>
        public static double ComputeThickness(ILine normalLine1, ILine normalLine2)
        {
            double dot = Math.Abs(Vector.Dot(normalLine1.Direction, normalLine2.Direction));

            double thickness = (normalLine2.Origin - normalLine1.Origin).Magnitude * dot /
                               Math.Sqrt(0.5 * (dot + 1));
            return thickness;
        }

        private static bool CheckDistanceBetweenDraftFaces(FacePairSearchCriteria criteria, ILine normalLine1,
            ILine normalLine2, double distTol, out double dist)
        {
            // dist stays -1 when false is returned because no upper range is set.
            dist = -1;
            // Drafts distance can only be computed properly  using rayline normals - not mere normals 
            // since normals at both ends of the face with different normal directions means that they 
            // cannot be parallel to each other 
            if (criteria.OffsetRangeHigh == null)
                return false; // A DFOI scenario for checking distance between draft faces
            dist = ComputeThickness(normalLine1, normalLine2);
            return dist <= criteria.OffsetRangeHigh + distTol;
        }

        /// <summary>
        /// Tries the plane, cylinder and general-surface measurements in that order, and the first
        /// that succeeds sets the offset. Unlike the face-based tests, all three give a signed
        /// value.
        /// </summary>
        public static bool TryGetOffsetValue(ISurface firstSurface,
            ISurface secondSurface, out double offset)
        {
            return (TryGetPlaneOffset(firstSurface, secondSurface, out offset)
                    || TryGetCylinderOffset(firstSurface,
                        secondSurface, out offset)
                    || TryGetSurfaceOffset(firstSurface,
                        secondSurface,
                        out offset)
                );
        }

        private static bool TryGetPlaneOffset(ISurface firstSurface,
            ISurface secondSurface, out double offset)
        {
            offset = 0;
            IPlane firstPlane = firstSurface as IPlane;
            if (firstPlane == null)
                return false;

            IPlane secondPlane = secondSurface as IPlane;
            if (secondPlane == null)
                return false;

            Direction normal1 = firstPlane.DirZ;
            if (!normal1.IsParallelTo(secondPlane.DirZ))
                return false;

            // The offset is signed along the first normal. For example, a first origin at z = 5, a
            // second at z = 0 and normal +Z give +5, while swapping them gives -5.
            offset = Vector.Dot(firstPlane.Origin - secondPlane.Origin, normal1);
            return true;
        }

        private static bool TryGetCylinderOffset(ISurface firstSurface,
            ISurface secondSurface, out double offset)
        {
            offset = 0;

            ICylinder firstCylinder = firstSurface as ICylinder;
            if (firstCylinder == null)
                return false;

            ICylinder secondCylinder = secondSurface as ICylinder;
            if (secondCylinder == null)
                return false;

            // The cylinders count as coaxial when their axes are parallel and their origins match
            // or are joined along the axis.
            if (!firstCylinder.DirZ.IsParallelTo(secondCylinder.DirZ))
                return false;

            Direction dirBtwnOrigins = (secondCylinder.Origin - firstCylinder.Origin).Direction;
            if (!dirBtwnOrigins.IsZero && !dirBtwnOrigins.IsParallelTo(firstCylinder.DirZ))
                return false;

            // Signed as second radius minus first, so radii 7 then 10 give +3.
            offset = secondCylinder.Radius - firstCylinder.Radius;
            return true;
        }

        private static bool TryGetSurfaceOffset(ISurface firstSurface,
            ISurface secondSurface, out double offset)
        {
            // The first measurement is taken at the midpoint of both parameter ranges. The offset
            // is then confirmed at four fixed parameter points, all of which must pass.
            Interval intervalU = firstSurface.ParameterizationU.Range;
            Interval intervalV = firstSurface.ParameterizationV.Range;
            ISurfaceEvaluation surfaceEvaluation =
                firstSurface.Evaluate(new ParamUV((intervalU.Start + intervalU.End) / 2,
                    (intervalV.Start + intervalV.End) / 2));

            ILine fNormalLine = new Line(surfaceEvaluation.Point, surfaceEvaluation.Normal);
            Point3D fFirstPoint = surfaceEvaluation.Point;

            Point3D sSecondPoint = secondSurface.ProjectPoint(fFirstPoint).Point;
            Direction dirAlignment = (sSecondPoint - fFirstPoint).Direction;
            // Surfaces that touch at the midpoint sample report no offset rather than an offset of
            // 0.
            if (dirAlignment.IsZero)
            {
                offset = 0;
                return false;
            }

            if (!fNormalLine.Direction.IsParallelTo((sSecondPoint - fFirstPoint).Direction))
            {
                Point3D previousFirstPoint = fFirstPoint;
                fFirstPoint = firstSurface.ProjectPoint(sSecondPoint).Point;
                if (previousFirstPoint != fFirstPoint)
                    sSecondPoint = secondSurface.ProjectPoint(fFirstPoint).Point;
            }

            // Signs the distance by the first surface's normal: it is positive when the second
            // surface lies behind the first along that normal. OffsetApplies steps backward along
            // the normal by this amount, so the two agree.
            double dot = Vector.Dot((fFirstPoint - sSecondPoint).Direction, fNormalLine.Direction);
            offset = (fFirstPoint - sSecondPoint).Magnitude * dot;

            return OffsetApplies(firstSurface, secondSurface, offset, 0.3738, 0.4591) &&
                   OffsetApplies(firstSurface, secondSurface, offset, 0.3697, 0.7183) &&
                   OffsetApplies(firstSurface, secondSurface, offset, 0.7529, 0.3238) &&
                   OffsetApplies(firstSurface, secondSurface, offset, 0.6836, 0.7164);
        }

        /// <summary>
        /// Evaluates the first surface at parameter (proportionU, proportionV), moves back by
        /// offset along its normal, and requires that point to lie on the second surface with an
        /// opposite normal. A near-zero offset requires only that the point lie on both surfaces.
        /// </summary>
        private static bool OffsetApplies(ISurface firstSurface,
            ISurface secondSurface, double offset, double proportionU, double proportionV)
        {
            ISurfaceEvaluation firstEval =
                firstSurface.Evaluate(new ParamUV(proportionU, proportionV));
            if (UIAccuracy.BelowLinearThreshold(offset))
            {
                return (firstEval.Point == secondSurface.ProjectPoint(firstEval.Point).Point);
            }

            ILine fNormalLine = new Line(firstEval.Point, firstEval.Normal);

            Point3D secondPoint = fNormalLine.Origin - offset * fNormalLine.Direction;
            ILine lNormalLine = new Line(secondPoint,
                secondSurface.ProjectPoint(secondPoint).Normal);

            if (secondPoint != lNormalLine.Origin)
                return false;

            if (!fNormalLine.Direction.IsOppositeTo(lNormalLine.Direction))
                return false;

            return true;
        }

        /// <summary>
        /// Gives the unsigned radius difference of two cylinders whose axes coincide, and returns
        /// false for any other pair.
        /// </summary>
        private static bool GetSampleOffsetCylinders(IFace firstFace, IFace secondFace, out double offset)
        {
            offset = 0;
            ICylinder firstCylinder = firstFace.GetSurface<ICylinder>();
            if (firstCylinder == null)
                return false;

            ICylinder secondCylinder = secondFace.GetSurface<ICylinder>();
            if (secondCylinder == null)
                return false;

            if (!Line.Coincident(firstCylinder.Axis, secondCylinder.Axis))
                return false;

            offset = Math.Abs(secondCylinder.Radius - firstCylinder.Radius);

            return true;
        }

        /// <summary>
        /// Checks if given pair of faces are a valid pair of offset faces by applying the given offset to the body.
        /// </summary>
        /// <param name="body"></param>
        /// <param name="firstFace"></param>
        /// <param name="secondFace"></param>
        /// <param name="offset"></param>
        /// <param name="oppositeNormal"></param>
        /// <returns></returns>
        public static bool IsValidOffsetPair(
            ISolidBody body,
            IFace firstFace,
            IFace secondFace,
            double offset,
            bool oppositeNormal)
        {
            // Each face is copied into its own body, so the thickening and union below never
            // change the original body.
            ISolidBody fbody = ((ISolidBodyInternal)body).CopyFaces(CollectionHelper.Create(firstFace), null);
            ISolidBody sbody = ((ISolidBodyInternal)body).CopyFaces(CollectionHelper.Create(secondFace), null);

            // An offset below the linear threshold is raised to LinearThreshold, so zero or tiny
            // offsets still give a solid to thicken.
            double off = UIAccuracy.BelowLinearThreshold(offset) ? UIAccuracy.LinearThreshold : offset;
            // The IsDeleted guards let both copies be disposed on every exit path, including a
            // copy that was already deleted.
            if (fbody == null || sbody == null)
            {
                if (fbody != null && !fbody.IsDeleted)
                    fbody.Dispose();
                if (sbody != null && !sbody.IsDeleted)
                    sbody.Dispose();
                return false;
            }

            // Both copies are thickened by the same amount toward the same side. If either
            // thickening fails, the pair is rejected.
            if (!((IBodyWithFacesInternal)fbody).Thicken(off, oppositeNormal, null,
                new ModelerStatus(false), true, true) ||
                !((IBodyWithFacesInternal)sbody).Thicken(off, oppositeNormal, null,
                    new ModelerStatus(false), true, true))
            {
                if (fbody != null && !fbody.IsDeleted)
                    fbody.Dispose();
                if (sbody != null && !sbody.IsDeleted)
                    sbody.Dispose();
                return false;
            }

            // The union allows non-manifold results, so two slabs that only touch can still merge.
            BooleanOperation op = BooleanOperation.Unite;
            BooleanOptions options = new BooleanOptions();
            options.AllowNonManifold = true;
            // Checking for closed body for cases of not perfectly overlapped faces e.g. thickened faces with a circular edge
            // but a span difference of 1 nanometer
            bool isValid = fbody.Boolean(sbody, op, options, null, new ModelerStatus(false)) &&
                            ((IBodyWithFacesInternal)fbody).IsClosedBody;

            if (fbody != null && !fbody.IsDeleted)
                fbody.Dispose();
            if (sbody != null && !sbody.IsDeleted)
                sbody.Dispose();

            return isValid;
        }
    }
}
