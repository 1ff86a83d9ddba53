/*
 * Computes and manages the take-off vectors that set how the loft leaves its first and last
 * sections, and rebuilds guide splines so they pass through those sections. CreateTakeOffVectors
 * runs over the two end sections only. For each section curve it picks the matching curve on the
 * adjacent section with TryGetNeighborSectionCurve, then calls BuildTakeOffVector once per
 * take-off location. The results are stored in the startTakeOffs and endTakeOffs dictionaries,
 * which BuildTakeOffsByGuide and SetDefaultTakeOffs also fill or reset. The two
 * TryApproximateGuide methods snap guide spline points onto the end sections and reinterpolate the
 * spline, and DoDispose releases the bodies the sections created.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;

namespace OblaLio.Commands
{
    public partial class LoftSet : OblaLio.Modeler.ILoftSet
    {
        #region ILoftSet members

        /// <summary>
        /// Calculates take-off vectors at the tangent edge.
        /// Take-off vector is calculated at the start point, the middle point and the end point of the tangent curve
        /// if the tangent edge is simple (has one tangent curve) and follows these steps:
        /// Take off vector direction is:
        /// 1) A point, corresponding to the linking point of the neighbor section if this section is periodic
        /// If not, then
        /// 2) (Face tangency) A direction perpendicular to the tangency face normal and the line tangent to the tangency curve
        /// 3) (No face tangency) A tangent to the linked edge if any,
        /// 4) or a tangent to the tangency curve otherwise
        /// Take off vector magnitude is averaged Euclidian distance between all the section's points
        /// and those of the next section measured along the tangent edge
        /// </summary>
        /// <returns>true if there are some take off vectors</returns>
        public virtual bool CreateTakeOffVectors()
        {
            // A periodic loft has no open end sections, so no take-off vectors are produced.
            if (Periodic)
            {
                return false;
            }
            // An end section needs an adjacent section to aim at, so at least two sections are
            // required.
            if (SectionsCount < 2)
            {
                return false;
            }
            for (int secNum = 0; secNum < SectionsCount; secNum++)
            {
                // Only the first and the last section get take-off vectors; inner sections are
                // skipped.
                if (secNum != 0 && secNum != SectionsCount - 1)
                {
                    continue;
                }
                // Stays null when no curve of this section finds a neighbor, and that null then
                // replaces any earlier start or end dictionary.
                IDictionary<ITrimmedCurve, LoftEdgeTakeOffVectors> takeOffs = null;
                // The first section looks at section 1 and the last section looks at the one
                // before it; with exactly two sections they point at each other.
                int neighborSecNum = secNum < SectionsCount - 1 ? secNum + 1 : secNum - 1;
                foreach (ITrimmedCurve secTcurve in this[secNum].Curves)
                {
                    ITrimmedCurve neighborTcuve;
                    // A curve with no counterpart on the adjacent section gets no entry at all.
                    if (!TryGetNeighborSectionCurve(secNum, secTcurve, neighborSecNum, out neighborTcuve))
                    {
                        continue;
                    }
                    LoftEdgeTakeOffVectors tVects = new LoftEdgeTakeOffVectors();
                    Vector takeOffV;
                    // These two are passed by ref, so the edge and face found at the first
                    // location are reused for the middle and end locations of the same curve.
                    IEdge tangencyEdge = null;
                    IFace tangencyFace = null;
                    // Iterates every declared take-off location, so each curve is tried at start,
                    // middle and end.
                    foreach (LoftEdgeTakeOffVectors.TakeOffLocation location in
                             (LoftEdgeTakeOffVectors.TakeOffLocation[])
                             Enum.GetValues(typeof(LoftEdgeTakeOffVectors.TakeOffLocation)))
                    {
                        if (!BuildTakeOffVector(secTcurve, neighborTcuve, secNum, location,
                                ref tangencyEdge, ref tangencyFace, out takeOffV))
                        {
                            continue;
                        }

                        // A location whose vector could not be built is left at whatever
                        // LoftEdgeTakeOffVectors holds by default.
                        tVects.SetAtLocation(location, takeOffV);
                    }
                    if (takeOffs == null)
                    {
                        takeOffs = new Dictionary<ITrimmedCurve, LoftEdgeTakeOffVectors>();
                    }
                    // The curve is added even when none of its locations produced a vector.
                    takeOffs.Add(secTcurve, tVects);
                }
                if (secNum == 0)
                {
                    startTakeOffs = takeOffs;
                }
                else
                {
                    //secNum == SectionsCount - 1
                    endTakeOffs = takeOffs;
                }
            }
            // Because && binds tighter than ||, this is true when either dictionary exists and is
            // non-empty.
            if (StartTakeOffs != null && (StartTakeOffs.Count > 0) ||
                EndTakeOffs != null && (EndTakeOffs.Count > 0))
            {
                return true;
            }
            return false;
        }


        /// <summary>
        /// Tries to find in different points the neighbor section curve which has the majority of section points
        /// </summary>
        /// <param name="secNum">Section number of the initial curve</param>
        /// <param name="secTcurve">Initial section curve</param>
        /// <param name="neighborSecNum">Section number of the neighbor linking curve</param>
        /// <param name="neighborSecTcurve">A neighbor section curve if found</param>
        /// <returns>True is found</returns>
        private bool TryGetNeighborSectionCurve(int secNum, ITrimmedCurve secTcurve, int neighborSecNum, out ITrimmedCurve neighborSecTcurve)
        {
            // Chooses the neighbor curve by counting section points shared by index: point i of
            // this section lies on secTcurve and point i of the neighbor section lies on the
            // candidate curve. For example, if points 1 and 2 lie on secTcurve, a neighbor curve
            // holding neighbor points 1 and 2 scores 2 and beats one holding only point 1.
            neighborSecTcurve = null;
            List<int> secLinkPointNums = new List<int>();
            // Records the indices of this section's blend points that lie on the given curve.
            for (int ptNum = 0; ptNum < Sections[secNum].Points.Count; ptNum++)
            {
                BlendPoint secPoint = Sections[secNum].Points[ptNum];
                if (secTcurve.ContainsPoint(secPoint.Point))
                {
                    secLinkPointNums.Add(ptNum);
                }
            }
            Dictionary<ITrimmedCurve, int> secToNeighborSecCloseMatchPointsCounts = new Dictionary<ITrimmedCurve, int>();
            foreach (ITrimmedCurve neighborTcurve in Sections[neighborSecNum].Curves)
            {
                int matchPointCount = 0;
                for (int ptNum = 0; ptNum < secLinkPointNums.Count; ptNum++)
                {
                    int secPointNum = secLinkPointNums[ptNum];
                    // Neighbor sections with fewer points than this index cannot match it, so the
                    // index is skipped instead of overrunning the list.
                    if (Sections[neighborSecNum].PointsCount <= secPointNum)
                    {
                        continue;
                    }
                    BlendPoint neighborPoint = Sections[neighborSecNum].Points[secPointNum];
                    if (neighborTcurve.ContainsPoint(neighborPoint.Point))
                    {
                        matchPointCount++;
                    }
                }
                secToNeighborSecCloseMatchPointsCounts.Add(neighborTcurve, matchPointCount);
            }
            // Starting from int.MinValue means even a curve with zero matches can be chosen; the
            // result is null only when the neighbor section has no curves.
            int maxMatchPointCount = int.MinValue;
            foreach (ITrimmedCurve tCurve in secToNeighborSecCloseMatchPointsCounts.Keys)
            {
                int matchPointCount = secToNeighborSecCloseMatchPointsCounts[tCurve];
                // Only a strictly larger count replaces the current choice, so the first curve
                // seen keeps a tie.
                if (matchPointCount <= maxMatchPointCount)
                {
                    continue;
                }
                maxMatchPointCount = matchPointCount;
                neighborSecTcurve = tCurve;
            }
            return neighborSecTcurve != null;
        }

        /// <summary>
        /// In the case of planar sections the sections' order can be rearranged. 
        /// This method takes in account this fact
        /// </summary>
        public bool ResetRearrangingSections()
        {
            // Sections made of standalone curves are not rearranged here.
            if (IsOfStandaloneCurves)
            {
                return false;
            }
            // Requires at least one section, since both ends are read straight away.
            IUILoftSection firstSection = Sections[0];
            IUILoftSection lastSection = Sections[SectionsCount - 1];
            // Sections whose nominal face is deleted are gathered here and dropped once the
            // reordering is finished.
            var excludedSections = new OblaLio.Collections.Set<IUILoftSection>();
            //If the last section is removed, then it's temporarily excluded from the loft-build
            if (lastSection.NominalFace.IsDeleted)
            {
                excludedSections.Add(lastSection);
            }
            // The loop reverses the list. With [A,B,C,D]: A goes to index 3 giving [B,C,D,A], B to
            // index 2 giving [C,D,B,A], C to index 1 giving [D,C,B,A], and the loop stops when D,
            // the old last section, is at the front.
            int newIndex = Sections.Count - 1;
            // Compares against the original last section, so the loop ends when that section
            // reaches index 0.
            while (firstSection != lastSection)
            {
                //If the first section is removed, then it's temporarily excluded from the loft-build
                if (firstSection.NominalFace.IsDeleted)
                {
                    excludedSections.Add(firstSection);
                }
                //Rearranging
                Sections.RemoveAt(0);
                Sections.Insert(newIndex, firstSection);
                //Loop count
                firstSection = Sections[0];
                newIndex--;
            }
            //Sections reorganized

            bool geomChanged; //Just object initialization
            //Reseting the excluded sections
            foreach (IUILoftSection deletedSection in excludedSections)
            {
                // Removal happens after the reordering so that the indices used while rotating
                // stay valid.
                Sections.Remove(deletedSection);
            }
            //Resetting all the sections
            for (int i = 0; i < loftSections.Count; i++)
            {
                // Each remaining section is rebuilt from its nominal face so that its cached
                // geometry matches the new order; the geometry-changed flag is not used.
                Sections[i] = new LoftSection(Sections[i].NominalFace, out geomChanged);
            }
            return true;
        }

        /// <summary>
        /// Rebuilds the given guide's spline so that it meets the first and last sections exactly.
        /// Its start is projected onto the first section's standalone curves and its end onto the
        /// last section's. The nearest spline points are replaced by the hits and the spline is
        /// reinterpolated. Returns false when the guide is not a spline, either end misses, the
        /// result cannot be trimmed, or the result intersects itself.
        /// </summary>
        public bool TryApproximateGuideAtVerges(int guideN, out ITrimmedCurve approximatedGuide)
        {
            approximatedGuide = null;
            ITrimmedCurve origGuideTcurve = GuideCurves[guideN].First.GuideTcurve;
            ISpline origSpline = origGuideTcurve.GetGeometry<ISpline>();
            if (origSpline == null)
            {
                return false;
            }
            // Tolerance is relative to curve length. For example, a 200-unit guide starts at 0.1,
            // which a 50-unit section curve then lowers to 0.025.
            const double sectionPrecisionScale = 0.0005;
            double precision = sectionPrecisionScale * origGuideTcurve.Length;
            Dictionary<int, Point3D> sectionNumToPointOnGuideAtBorder = new Dictionary<int, Point3D>();
            for (int secNum = 0; secNum < SectionsCount; secNum++)
            {
                ILoftSection section = this[secNum];
                bool secTransformed = false;
                Matrix inveseTransform = null;
                // A non-identity section transform is inverted and applied to the section curve's
                // end points.
                if (!section.SectionTransform.Equals(Matrix.Identity))
                {
                    secTransformed = true;
                    inveseTransform = section.SectionTransform.Inverse;
                }
                Point3D pointOnGuideAtBorder = Point3D.UnDefined;
                for (int curveN = 0; section.StandaloneCurves != null && curveN < section.StandaloneCurves.Count; curveN++)
                {
                    ITrimmedCurve origSectionCurve = section.StandaloneCurves[curveN].First;
                    Point3D origSectionCurveStartPoint = origSectionCurve.StartPoint;
                    Point3D origSectionCurveEndPoint = origSectionCurve.EndPoint;
                    if (secTransformed)
                    {
                        origSectionCurveStartPoint = inveseTransform * origSectionCurveStartPoint;
                        origSectionCurveEndPoint = inveseTransform * origSectionCurveEndPoint;
                    }
                    // Only the first and last sections have a guide reference point; for inner
                    // sections it stays undefined.
                    Point3D guideTcurveRefPoint = secNum == 0
                        ? origGuideTcurve.StartPoint
                        : (SectionsCount - 1 == secNum
                            ? origGuideTcurve.EndPoint
                            : Point3D.UnDefined);

                    // The tolerance narrows to the shortest section curve seen, but never goes
                    // below the section's own precision. It is kept across sections and is also
                    // used for the snapping step.
                    precision = Math.Min(precision, sectionPrecisionScale * origSectionCurve.Length);
                    precision = Math.Max(precision, section.SectionPrecision);
                    // The first standalone curve whose projection lies within tolerance of the
                    // guide end wins, and the search stops there.
                    pointOnGuideAtBorder = origSectionCurve.ProjectPoint(guideTcurveRefPoint).Point;
                    if ((pointOnGuideAtBorder - guideTcurveRefPoint).Magnitude < precision)
                    {
                        break;
                    }
                    // Reset so that a miss on the last curve tried does not leave a stale point
                    // behind.
                    pointOnGuideAtBorder = Point3D.UnDefined;
                }
                if (pointOnGuideAtBorder.IsSet)
                {
                    sectionNumToPointOnGuideAtBorder.Add(secNum, pointOnGuideAtBorder);
                }
            }

            // Both ends must be anchored; a guide touching only one end section is not
            // approximated.
            if (!sectionNumToPointOnGuideAtBorder.ContainsKey(0) ||
                !sectionNumToPointOnGuideAtBorder.ContainsKey(SectionsCount - 1))
            {
                return false;
            }

            //Computing the closest spline points to the found points on the guide edge profiles
            //and replacing the closest spline points by those found points
            SplineOptions origGuideSplineOptions = origSpline.GetSplineOptions();
            IList<Point3D> origGuidePoints = origSpline.GetPoints();

            IList<Point3D> approximatedGuidePoints = new List<Point3D>(origGuidePoints);
            // Tracks spline points already replaced, so two border points can never claim the same
            // spline point.
            var takenGuidePointsNos = new OblaLio.Collections.Set<int>();
            foreach (int secNum in sectionNumToPointOnGuideAtBorder.Keys)
            {
                Point3D borderPoint = sectionNumToPointOnGuideAtBorder[secNum];
                int minDistanceIndex = -1;
                double minDistance = double.PositiveInfinity;
                // A linear search over every spline point for the closest unclaimed one; squared
                // distances keep the comparison cheap.
                for (int index = 0; index < origGuidePoints.Count; index++)
                {
                    if (takenGuidePointsNos.Contains(index))
                    {
                        continue;
                    }
                    double distance =
                        (origGuidePoints[index] - borderPoint).MagnitudeSquared;
                    if (distance >= minDistance)
                    {
                        continue;
                    }
                    minDistance = distance;
                    minDistanceIndex = index;
                }
                // The closest point must lie within the tolerance; otherwise the spline is left
                // unchanged at that end.
                if (minDistanceIndex < 0 ||
                    Math.Sqrt(minDistance) >= precision)
                {
                    continue;
                }
                takenGuidePointsNos.Add(minDistanceIndex);
                // The replacement keeps the point's index, so the order of the points along the
                // spline is kept.
                approximatedGuidePoints.RemoveAt(minDistanceIndex);
                approximatedGuidePoints.Insert(minDistanceIndex, borderPoint);
            }

            //Trying to interpolate using the precalculated data about the closest spline points

            var startTangent = origGuideSplineOptions.StartTangency != SplineTangency.None
                ? (Vector?)origGuideSplineOptions.StartTangent
                : null;
            // The original end tangents are kept only where the original spline constrained them;
            // otherwise null lets the interpolation choose.
            var endTangent = origGuideSplineOptions.EndTangency != SplineTangency.None
                ? (Vector?)origGuideSplineOptions.EndTangent
                : null;
            // Cubic interpolation through the adjusted points, keeping the original periodicity.
            ISpline approximatedGuideSpline = SplineCurve.InterpolateCubic(
                approximatedGuidePoints,
                startTangent, endTangent,
                origGuideSplineOptions.Periodic);
            approximatedGuide = TrimmedCurve.Create(approximatedGuideSpline);
            if (approximatedGuide == null)
            {
                return false;
            }
            //aby curves check
            ISpline spline = approximatedGuide.GetGeometry<ISpline>();
            if (spline != null)
            {
                var interval = spline.GetInterval();
                int selfInterCnt = spline.FindSelfIntersections(interval).Count;
                // A self-intersecting result is rejected, and approximatedGuide still holds it.
                if (selfInterCnt != 0)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Does the same snapping and reinterpolation as TryApproximateGuideAtVerges, with
        /// different border points. They come from the guide's stored relationship to each section
        /// profile rather than from projection. Each entry must hold both a guide point and a
        /// profile point, and the profile point is used as the target.
        /// </summary>
        public bool TryApproximateGuideAtProfiles(Guide guide, out ITrimmedCurve approximatedGuide)
        {
            approximatedGuide = null;
            ITrimmedCurve origGuideTcurve = guide.AdjustedGuideTcurve;
            ISpline origSpline = origGuideTcurve.GetGeometry<ISpline>();
            if (origSpline == null)
            {
                return false;
            }
            const double scale = 0.0005;
            // For example, a 300-unit adjusted guide gives a tolerance of 0.15; here it is never
            // narrowed by section curves.
            double precision = scale * origGuideTcurve.Length;
            Dictionary<int, Point3D> sectionNumToPointOnGuideAtBorder = new Dictionary<int, Point3D>();
            IDictionary<int, Hashtable> guideAtProfiles = guide.RelationshipToProfiles;
            for (int secNum = 0; secNum < SectionsCount; secNum++)
            {
                ILoftSection section = this[secNum];
                bool secTransformed = false;
                if (!section.SectionTransform.Equals(Matrix.Identity))
                {
                    secTransformed = true;
                    Matrix inveseTransform = section.SectionTransform.Inverse;
                }
                Hashtable profileDescr;
                // Sections with no stored relationship for this guide are skipped.
                if (guideAtProfiles == null ||
                   !guideAtProfiles.TryGetValue(secNum, out profileDescr))
                {
                    continue;
                }
                Point3D pointOnTheGuide = Point3D.Origin;
                Point3D pointOnSectionProfile = Point3D.Origin;
                int coordNumberCount = 0;
                if (profileDescr.ContainsKey("pointOnGuide"))
                {
                    pointOnTheGuide =
                        (Point3D)profileDescr["pointOnGuide"];
                    coordNumberCount++;
                }
                if (profileDescr.ContainsKey("pointOnProfile"))
                {
                    pointOnSectionProfile =
                        (Point3D)profileDescr["pointOnProfile"];
                    coordNumberCount++;
                }
                // Entries lacking either point are ignored, since the default origin would give a
                // meaningless distance.
                if (coordNumberCount < 2)
                {
                    continue;
                }

                // A stored distance takes precedence over the one computed from the two points.
                double distance = profileDescr.ContainsKey("distance")
                    ? (double)profileDescr["distance"]
                    : (pointOnTheGuide - pointOnSectionProfile).Magnitude;
                if (distance > precision)
                {
                    continue;
                }

                sectionNumToPointOnGuideAtBorder.Add(secNum, pointOnSectionProfile);
            }

            // As in the verge variant, both the first and the last section must supply a border
            // point.
            if (!sectionNumToPointOnGuideAtBorder.ContainsKey(0) ||
                !sectionNumToPointOnGuideAtBorder.ContainsKey(SectionsCount - 1))
            {
                return false;
            }

            //Computing the closest spline points to the found points on the guide edge profiles
            //and replacing the closest spline points by those found points
            SplineOptions origGuideSplineOptions = origSpline.GetSplineOptions();
            IList<Point3D> origGuidePoints = origSpline.GetPoints();

            IList<Point3D> approximatedGuidePoints = new List<Point3D>(origGuidePoints);
            var takenGuidePointsNos = new OblaLio.Collections.Set<int>();
            // Each border point claims the nearest spline point not yet taken, if it lies within
            // tolerance.
            foreach (int secNum in sectionNumToPointOnGuideAtBorder.Keys)
            {
                Point3D borderPoint = sectionNumToPointOnGuideAtBorder[secNum];
                int minDistanceIndex = -1;
                double minDistance = double.PositiveInfinity;
                for (int index = 0; index < origGuidePoints.Count; index++)
                {
                    if (takenGuidePointsNos.Contains(index))
                    {
                        continue;
                    }
                    double distance =
                        (origGuidePoints[index] - borderPoint).MagnitudeSquared;
                    if (distance >= minDistance)
                    {
                        continue;
                    }
                    minDistance = distance;
                    minDistanceIndex = index;
                }
                if (minDistanceIndex < 0 ||
                    Math.Sqrt(minDistance) >= precision)
                {
                    continue;
                }
                takenGuidePointsNos.Add(minDistanceIndex);
                approximatedGuidePoints.RemoveAt(minDistanceIndex);
                // The replaced point keeps its index, so the spline still runs through its points
                // in the same order.
                approximatedGuidePoints.Insert(minDistanceIndex, borderPoint);
            }

            //Trying to interpolate using the precalculated data about the closest spline points

            var startTangent = origGuideSplineOptions.StartTangency != SplineTangency.None
                ? (Vector?)origGuideSplineOptions.StartTangent
                : null;
            var endTangent = origGuideSplineOptions.EndTangency != SplineTangency.None
                ? (Vector?)origGuideSplineOptions.EndTangent
                : null;
            // Reinterpolates with the original end tangents and periodicity.
            ISpline approximatedGuideSpline = SplineCurve.InterpolateCubic(
                approximatedGuidePoints,
                startTangent, endTangent,
                origGuideSplineOptions.Periodic);
            approximatedGuide = TrimmedCurve.Create(approximatedGuideSpline);
            if (approximatedGuide == null)
            {
                return false;
            }
            //aby curves check
            ISpline spline = approximatedGuide.GetGeometry<ISpline>();
            if (spline != null)
            {
                var interval = spline.GetInterval();
                int selfInterCnt = spline.FindSelfIntersections(interval).Count;
                // Curves that cross themselves are refused, though approximatedGuide is left set.
                if (selfInterCnt != 0)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Disposes only the face bodies whose pair flag is set and that are not already deleted.
        /// It then clears that section's face pair and writes it back through the property.
        /// </summary>
        public void DoDispose()
        {
            for (int i = 0; Sections != null && i < Sections.Count; i++)
            {
                // Sections of other ILoftSection types carry no disposable face and are skipped.
                LoftSection section = Sections[i] as LoftSection;
                if (section == null)
                {
                    continue;
                }
                if (section.SectionFace.First != null)
                {
                    if (section.SectionFace.Second && //If the face was modified or created
                        section.SectionFace.First.Body != null) //and if it has a body
                    {
                        if (!section.SectionFace.First.Body.IsDeleted) //If it hasn't been deleted before
                        {
                            //Dispose the face's body
                            section.SectionFace.First.Body.Dispose();
                            //And clear all the section information
                            Pair<IFace, bool> sectionFace = section.SectionFace;
                            sectionFace.First = null;
                            sectionFace.Second = false;
                            // The cleared pair is assigned back to the section rather than changed
                            // in place.
                            section.SectionFace = sectionFace;
                        }
                    }
                }
            }
            //Remove all the temporary bodies
            foreach (ISolidBody tempBody in temporaryBodies)
            {
                // Temporary bodies already deleted elsewhere are skipped.
                if (!tempBody.IsDeleted)
                {
                    tempBody.Dispose();
                }
            }
        }
        #endregion

        #region ILoftEdgeTakeOffVectors Members

        /// <summary>
        /// Keyed by the first section's curves; null until take-offs are created or built from a
        /// guide.
        /// </summary>
        public IDictionary<ITrimmedCurve, LoftEdgeTakeOffVectors> StartTakeOffs
        {
            get { return startTakeOffs; }
        }
        /// <summary>
        /// Keyed by the last section's curves, filled the same way as StartTakeOffs.
        /// </summary>
        public IDictionary<ITrimmedCurve, LoftEdgeTakeOffVectors> EndTakeOffs
        {
            get { return endTakeOffs; }
        }
        /// <summary>
        /// Resets every stored take-off set to its defaults while keeping the dictionaries and
        /// their keys.
        /// </summary>
        public void SetDefaultTakeOffs()
        {
            if (startTakeOffs != null)
            {
                foreach (var startTo in startTakeOffs.Values)
                {
                    startTo.SetDefaults();
                }
            }
            if (endTakeOffs != null)
            {
                foreach (var endTo in endTakeOffs.Values)
                {
                    endTo.SetDefaults();
                }
            }
        }
        #endregion

        /// <summary>
        /// Calculates take-off vectors at the tangent edge.
        /// Take-off vector is calculated at the start point, the middle point and the end point of the tangent curve
        /// if the tangent edge is simple (has one tangent curve) and follows these steps:
        /// Take off vector direction is:
        /// 1) A point, corresponding to the linking point of the neighbor section if this section is periodic
        /// If not, then
        /// 2) (Face tangency) A direction perpendicular to the tangency face normal and the line tangent to the tangency curve
        /// 3) (No face tangency) A tangent to the linked edge if any,
        /// 4) or a tangent to the tangency curve otherwise
        /// Take off vector magnitude is averaged Euclidian distance between all the section's points
        /// and those of the next section measured along the tangent edge
        /// </summary>
        private bool BuildTakeOffVector(ITrimmedCurve secTcurve, ITrimmedCurve neighborTcurve, int secNum,
            LoftEdgeTakeOffVectors.TakeOffLocation location,
            ref IEdge tangencyEdge, ref IFace tangencyFace, out Vector takeOffV)
        {
            //no take off vectors
            takeOffV = Vector.Zero;
            // Both curves are needed: the neighbor curve supplies the far end of the chord and the
            // loft centre used to pick a face.
            if (secTcurve == null ||
                neighborTcurve == null)
            {
                return false;
            }
            Point3D secPoint, neighborPoint;
            bool allowTangentTakeOffVectors = false;
            // Tangent directions are only used when take-off vectors are enabled and their default
            // is tangent.
            if (UseTakeOffVects != null && UseTakeOffVects.UseThem)
            {
                allowTangentTakeOffVectors = UseTakeOffVects.DefaultAreTangent;
            }
            // Picks the matching point on both curves for this location, for example both start
            // points.
            switch (location)
            {
                case LoftEdgeTakeOffVectors.TakeOffLocation.start:
                    secPoint = secTcurve.StartPoint;
                    neighborPoint = neighborTcurve.StartPoint;
                    break;
                case LoftEdgeTakeOffVectors.TakeOffLocation.middle:
                    secPoint = secTcurve.MidPoint;
                    neighborPoint = neighborTcurve.MidPoint;
                    break;
                case LoftEdgeTakeOffVectors.TakeOffLocation.end:
                    secPoint = secTcurve.EndPoint;
                    neighborPoint = neighborTcurve.EndPoint;
                    break;
                default:
                    return false;
            }
			//Looking which section point is in vicinity of the neighbor-section's projecting point
            int sectionPointMatchNum = int.MinValue;
            // If the chosen point coincides with a blend point, the neighbor point is replaced by
            // the blend point with the same index on the adjacent section. The vector then follows
            // the section linking instead of the raw curve ends.
            for (int ptNum = 0; ptNum < Sections[secNum].Points.Count; ptNum++)
            {
                BlendPoint secPoint2 = Sections[secNum].Points[ptNum];
                if (secPoint.IsInVicinity(secPoint2.Point, Sections[secNum].SectionPrecision))
                {
                    sectionPointMatchNum = ptNum;
                    break;
                }
            }
            if (!int.MinValue.Equals(sectionPointMatchNum))//in case if the section is periodic
            {
                int neighborSecNum = secNum < SectionsCount - 1 ? secNum + 1 : secNum - 1;
                if (sectionPointMatchNum < Sections[neighborSecNum].Points.Count)
                {
                    neighborPoint = Sections[neighborSecNum].Points[sectionPointMatchNum].Point;
                }
            }
            // The chord length always sets the final magnitude. From (0,0,0) to (6,8,0) it is 10,
            // so a tangent direction (0,0,1) later gives (0,0,10).
            takeOffV = new Vector(secPoint, neighborPoint);
            // Without tangent take-offs or any nominal geometry, the chord itself is the take-off
            // vector.
            if (!allowTangentTakeOffVectors || 
                (Sections[secNum].NominalFace == null && Sections[secNum].AdjacentNomBody == null))
            {
                return true;
            }
            //Tangent vector
            Direction takeOffDir = Direction.Zero;
            // The body edge geometrically equal to the section curve is searched only once per
            // curve, because the result is carried back through the ref parameter.
            if (tangencyEdge == null && Sections[secNum].AdjacentNomBody != null)
            {
                foreach (INominalEdge nomEdge in Sections[secNum].AdjacentNomBody.Edges)
                {
                    IEdge edge = nomEdge.ModelerEdge;
                    if (secTcurve.Equals(edge))
                    {
                        tangencyEdge = edge;
                        break;
                    }
                }
            }
            // A curve that lies on no body edge keeps the chord vector.
            if (tangencyEdge == null)
            {
                return true;
            }
            var origCEval = secTcurve.ProjectPoint(secPoint);
            // The tangent is reversed for a negative interval so that it follows the curve's
            // trimmed direction.
            Direction tangent = secTcurve.Interval.IsNegative(Accuracy.LengthAccuracy)
                ? -origCEval.Tangent
                : origCEval.Tangent;
            ICollection<IFace> edgeFaces;
            if (tangencyFace == null)
            {
                edgeFaces = tangencyEdge.Faces;
            }
            else
            {
                // Once a face has been chosen, later locations of the same curve consider that
                // face alone.
                edgeFaces = CollectionHelper.Create(tangencyFace);
            }
            double minAngleToCenter = double.PositiveInfinity;
            foreach (IFace edgeFace in edgeFaces)
            {
                Direction n = edgeFace.Normal(edgeFace.ProjectPoint(secPoint).Point);
                // Tangent cross normal lies in the face's tangent plane and across the edge. It is
                // flipped below so that it points away from the face's parametric centre, that is,
                // off the face.
                Direction ortho = Direction.Cross(tangent, n);
                Vector dirToInsideSecPoint = new Vector(secPoint, edgeFace.EvalProportion(0.5, 0.5).Point);
                if (Vector.Dot(ortho, dirToInsideSecPoint) > 0)
                {
                    ortho = -ortho;
                }
                // With one adjacent face there is nothing to choose, and the face is cached for
                // the next locations.
                if (edgeFaces.Count == 1)
                {
                    takeOffDir = ortho;
                    if (tangencyFace != null)
                    {
                        break;
                    }
                    tangencyFace = edgeFace;
                    break;
                }
                //Choose the alternative with the minimum angle between the take-off vector and the vector to the
                //midpoint of the loft
                Point3D faceCenterOfMass = edgeFace.GetCenterOfMass();
                Point3D center = neighborTcurve.MidPoint;
                var dirToCenter = new Vector(faceCenterOfMass, center);
                double ang;
                // Faces where the angle cannot be computed are skipped.
                if (!Vector.TryGetAngleBetween(ortho, dirToCenter, out ang))
                {
                    continue;
                }
                ang = Math.Abs(ang);
                if (ang >= minAngleToCenter)
                {
                    continue;
                }
                minAngleToCenter = ang;
                takeOffDir = ortho;

                tangencyFace = edgeFace;
            }
            // At the ends of the curve, a neighboring edge of the face that starts or ends at this
            // point overrides the direction with its outgoing tangent, so the take-off follows
            // that edge.
            if (!location.Equals(LoftEdgeTakeOffVectors.TakeOffLocation.middle))
            {
                Direction correctedDirection = Direction.Zero;
                foreach (IEdge edge in tangencyFace.Edges)
                {
                    if (edge.Equals(tangencyEdge))
                    {
                        continue;
                    }
                    // The vicinity tolerance comes from the edge's own precision including its
                    // vertices.
                    double precEps = EdgeHelper.PrecisionWithVertices(edge);
                    if (secPoint.IsInVicinity(edge.StartVertexPoint, precEps))
                    {
                        correctedDirection = edge.StartTangentOut();
                        break;
                    }
                    if (secPoint.IsInVicinity(edge.EndVertexPoint, precEps))
                    {
                        correctedDirection = edge.EndTangentOut();
                        break;
                    }
                }
                if (!correctedDirection.IsZero)
                {
                    takeOffDir = correctedDirection;
                }
            }
            // Keeps the chord length but replaces its direction.
            takeOffV = takeOffV.Magnitude * takeOffDir;
            return true;
        }


        /// <summary>
        /// To be used only in 2D shape loft extrusions
        /// </summary>
        public bool BuildTakeOffsByGuide(int secNum)
        {
            // Without guide curves no take-off can be derived.
            if (GuideCurves == null ||
                GuideCurves.Count == 0)
            {
                return false;
            }
            // Section 0 looks forward to section 1 and every other section looks back one place;
            // at least two sections are needed.
            int neighborSecNum = secNum == 0 ? secNum + 1 : secNum - 1;
            Point3D secToplsmCenter = Sections[secNum].CenterOfMass;
            Point3D neighborSecPlsmCenter = Sections[neighborSecNum].CenterOfMass;

            //Decide whether the extrusion is going forward or backward
            int multiplier = neighborSecNum < secNum ? -1 : 1;
            Vector toNeighborSecPlsmCenter = new Vector(secToplsmCenter, neighborSecPlsmCenter);
            double toNeighborSecPlsmCenterDist = toNeighborSecPlsmCenter.Magnitude;

            LoftEdgeTakeOffVectors tangVects;
            foreach (LoftEdgeTakeOffVectors.TakeOffLocation location in
                (LoftEdgeTakeOffVectors.TakeOffLocation[])
                Enum.GetValues(typeof(LoftEdgeTakeOffVectors.TakeOffLocation)))
            {
                // Only the start and end locations are built; the middle location is left as it
                // was.
                if (!location.Equals(LoftEdgeTakeOffVectors.TakeOffLocation.start) &&
                    !location.Equals(LoftEdgeTakeOffVectors.TakeOffLocation.end))
                {
                    continue;
                }
                //Trying to build the start/end point vector
                for (int curveNum = 0; curveNum < GuideCurves.Count; curveNum++)
                {
                    ITrimmedCurve guideTcurve = GuideCurves[curveNum].First.GuideTcurve;
                    // Only the section's first curve is used, both as the anchor and as the
                    // dictionary key.
                    ITrimmedCurve origTcurve =
                        CollectionHelper.GetFirstMember(Sections[secNum].Curves);
                    Point3D origPoint = location.Equals(LoftEdgeTakeOffVectors.TakeOffLocation.start)
                        ? origTcurve.StartPoint
                        : origTcurve.EndPoint;
                    // Only guides that start or end at this point of the section curve contribute.
                    if (!origPoint.IsInVicinity(guideTcurve.StartPoint, Accuracy.LengthAccuracy) &&
                        !origPoint.IsInVicinity(guideTcurve.EndPoint, Accuracy.LengthAccuracy))
                    {
                        continue;
                    }
                    //Computing the tangent
                    int multipleVox = 1;
                    Direction tangent = guideTcurve.ProjectPoint(origPoint).Tangent;
                    // The guide tangent is oriented toward the neighbor section's centre of mass
                    // before the multiplier is applied.
                    if (Vector.Dot(tangent, toNeighborSecPlsmCenter) < 0)
                    {
                        tangent = -tangent;
                    }

                    // The dot products with the unit axes take the tangent's components, so the
                    // vector is tangent × centre distance × multiplier. For example, a distance of
                    // 5 on the last section gives length 5, pointing away from the previous
                    // section.
                    double xVect = multiplier * toNeighborSecPlsmCenterDist * Vector.Dot(tangent,
                        new Direction(1, 0, 0));
                    double yVect = multiplier * toNeighborSecPlsmCenterDist * Vector.Dot(tangent,
                        new Direction(0, 1, 0));
                    double zVect = multiplier * toNeighborSecPlsmCenterDist * Vector.Dot(tangent,
                        new Direction(0, 0, 1));
                    Vector tangentV = new Vector(xVect, yVect, zVect);
                    // Vectors for inner sections are computed but stored in neither dictionary.
                    if (secNum == 0)
                    {
                        // The dictionary is created lazily on first use and reused by later
                        // locations and calls.
                        if (StartTakeOffs == null)
                        {
                            startTakeOffs = new Dictionary<ITrimmedCurve, LoftEdgeTakeOffVectors>();
                        }
                        if (!StartTakeOffs.TryGetValue(origTcurve, out tangVects))
                        {
                            tangVects = new LoftEdgeTakeOffVectors();
                            StartTakeOffs.Add(origTcurve, tangVects);
                        }
                        tangVects.SetAtLocation(location, tangentV);
                    }
                    else if (secNum == (SectionsCount - 1))
                    {
                        // The end dictionary is created lazily in the same way as the start one.
                        if (EndTakeOffs == null)
                        {
                            endTakeOffs = new Dictionary<ITrimmedCurve, LoftEdgeTakeOffVectors>();
                        }
                        if (!EndTakeOffs.TryGetValue(origTcurve, out tangVects))
                        {
                            tangVects = new LoftEdgeTakeOffVectors();
                            EndTakeOffs.Add(origTcurve, tangVects);
                        }
                        tangVects.SetAtLocation(location, tangentV);
                    }
                    // Always true, so the first guide that touches the point sets the vector and
                    // the rest are not tried.
                    if (multipleVox != 0)
                    {
                        break;
                    }
                }
            }
            // Returns true whenever guides exist, even if no guide touched the section.
            return true;
        }
    }
}
