/*
 * Places the hard and soft blend points that a loft needs on the standalone curves of each loft
 * section, for the outer profile or, when asked, the inner one.
 * PlaceSectionPointsOnStandaloneCurves drives the work. It first chains every section's curves end
 * to end through OrientStandaloneCurves. It then walks the sections in order, putting a hard point
 * at each curve joint and at the profile ends, taking a closed profile's seam from the previous
 * section, and flipping a section when that matches the previous one better. Sections of closed
 * multicurve profiles go to PlaceSectionPointsOnClosedStandaloneProfiles, and
 * EqualizePointsNumberOnStandaloneCurves then adds soft points so neighbouring sections end up
 * with matching point counts.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;
using Point = OblaLio.Modeler.BlendPoint;

namespace OblaLio.Commands
{
    /// <summary>
    /// Set of arguments required for lofting
    /// </summary>
    public partial class LoftSet : ILoftSet
    {
        /// <summary>
        /// Returns false when no intersection is found for an inner circle's seam, or passes on the
        /// closed-profile result; otherwise true. Sections run in order because each one after the
        /// first reads the points already stored on the section before it. Example: three open
        /// curves with distinct verges give four points, namely the two verges at the ends and the
        /// end points of curves 0 and 1 between them.
        /// </summary>
        private bool PlaceSectionPointsOnStandaloneCurves(bool isForInner)
        {
            // A curves-only loft set without sections has nothing to place and counts as success.
            if (this.GetType().Equals(typeof(LoftSetForCurves)) && loftSections == null)
            {
                return true;
            }
            // Holds the previous section's point count; it is set at the end of each pass and read
            // only from the second section on.
            int pn = int.MinValue; //points count on previous section 
            // Curves must run end to end from the first verge before joints are read from their
            // end points below.
            if (!OrientStandaloneCurves(isForInner))
            {
                return false;
            }

            for (int secNum = 0; secNum < loftSections.Count; secNum++)
            {
                //place points to standalone curve
                IUILoftSection lSec = loftSections[secNum];
                double prec = lSec.SectionPrecision;
                IList<Pair<ITrimmedCurve, object>> sCurves;
                // True when the outer chain's two verges coincide, that is, when the profile
                // closes on itself; the test uses the outer verges even when inner curves are
                // processed.
                bool starEqualsEndStandalone = (lSec.VergesStandaloneCurves.First.IsInVicinity(lSec.VergesStandaloneCurves.Second, lSec.SectionPrecision));
                //define points count
                int ptc = 0;
                // For inner profiles, each standalone curve equal to an edge of the nominal face
                // contributes the one fin of that edge lying on that face; Fins is created on
                // first use and only appended to.
                if (isForInner)
                {
                    //addding fins
                    IFace innerFace = lSec.NominalFace == null? null: ((IDesignFace)lSec.NominalFace).ModelerFace;
                    for (int i = 0; innerFace != null && i < lSec.StandaloneCurves.Count; i++)
                    {
                        Pair<ITrimmedCurve, object> currEdge = lSec.StandaloneCurves[i]; 
                        ITrimmedCurve cref = currEdge.First;
                        foreach (INominalEdge ned in lSec.NominalFace.Edges)
                        {
                            IEdge ed = ((IDesignEdge)ned).ModelerEdge;
                            if (ed.Equals(cref))
                            {
                                foreach (IFin fin in ed.Fins)
                                {
                                    if (fin.Face == innerFace)
                                    {
                                        if (lSec.Fins == null)
                                        {
                                            lSec.Fins = new List<IFin>();
                                        }
                                        lSec.Fins.Add(fin);
                                        break;
                                    }
                                }
                            }
                        }
                    }
                    sCurves = lSec.StandaloneCurvesInner;
                }
                else
                {
                    sCurves = lSec.StandaloneCurves;
                }
                // Point count is one seam point for a single periodic curve, one per joint plus
                // both ends for an open chain (n curves give n + 1), and one per joint for a
                // closed chain (n curves give n).
                if (sCurves.Count == 1 && TrimmedCurve.IsPeriodic(sCurves[0].First))
                {
                    ptc = 1;
                }
                else
                {
                    if (!starEqualsEndStandalone)
                    {
                        ptc = sCurves.Count + 1;
                    }
                    else
                    {
                        ptc = sCurves.Count;
                    }
                }
                Point3D[] points = new Point3D[ptc];
                if (isForInner)
                {
                    Pair<ITrimmedCurve, object> fPair = lSec.StandaloneCurvesInner[0];
                    ITrimmedCurve thinStandaloneCurve = fPair.First;
                    ICircle scircle = thinStandaloneCurve.GetCurve<ICircle>();
                    // On later sections a closed inner circle takes its seam from the previous
                    // section rather than from the verge, so that neighbouring seams line up.
                    if (secNum != 0 && scircle != null && TrimmedCurve.IsClosed(thinStandaloneCurve))
                    {
                        Point3D p1 = loftSections[secNum - 1].PointsInner[0].Point;
                        Point3D ps11 = loftSections[secNum - 1].CenterOfMass;
                        // Direction from the previous centre of mass to the previous section's
                        // seam point.
                        Direction dirg = new Direction(ps11, p1);
                        Point3D ps12 = lSec.CenterOfMass;
                        // Axis from the previous to the current centre of mass, or the circle
                        // normal when the two centres coincide.
                        Direction dirc = !ps11.Equals(ps12) ? new Direction(ps11, ps12) : scircle.Direction;
                        // dirg × (dirc × dirg) is the part of dirc perpendicular to dirg, so the
                        // cut plane holds both the previous seam direction and the axis; it is
                        // zero when the two are parallel, and then no cut is made.
                        Direction extrdir = Direction.Cross(dirg, Direction.Cross(dirc, dirg));
                        ICollection<ISurfaceCurveIntPoint> ip = EmptyCollection<ISurfaceCurveIntPoint>.Default;
                        if (!extrdir.Equals(Direction.Zero))
                        {
                            IPlane cutPlane = new Plane(ps11, dirg, extrdir);
                            fPair = lSec.StandaloneCurvesInner[0];
                            ip = cutPlane.IntersectLineOrCircle(fPair.First.Curve);
                        }
                        // A missing cut or an empty intersection aborts the whole placement, not
                        // just this section.
                        if (ip == null || ip.Count == 0)
                        {
                            return false;
                        }
                        // Hits on the far side of the current centre from the previous seam
                        // direction are skipped; when several qualify, the last one wins.
                        foreach (ISurfaceCurveIntPoint pnt in ip)
                        {
                            if (Vector.Dot(new Direction(ps12, pnt.Point), dirg) < 0)
                            {
                                continue;
                            }
                            points[0] = pnt.Point;
                        }
                    }
                    else
                    {
                        // Otherwise the inner verges seed the ends; for a closed chain of more
                        // than one curve, the last point is the start of the last curve, which
                        // after orientation is the last joint.
                        points[0] = lSec.VergesStandaloneCurvesInner.First;
                        if (!starEqualsEndStandalone)
                        {
                            points[ptc - 1] = lSec.VergesStandaloneCurvesInner.Second;
                        }
                        else if (ptc > 1)
                        {
                            points[ptc - 1] = sCurves[ptc - 1].First.StartPoint;
                        }
                    }
                }
                else
                {
                    // Open outer profiles, and closed ones when the set is not of multicurve
                    // closed profiles, are handled here; the remaining case hands every section to
                    // the closed-profile routine.
                    if (!starEqualsEndStandalone || !isOfMulticurveClosedProfiles)
                    {
                        if (!starEqualsEndStandalone)
                        {
                            points[0] = lSec.VergesStandaloneCurves.First;
                            // For an open chain the two verges are the two end points.
                            points[(ptc - 1)] = lSec.VergesStandaloneCurves.Second;
                        }
                        else
                        {
                            ITrimmedCurve fThinStandaloneCurve = CollectionHelper.GetFirstMember(lSec.Curves);
                            ICircle cc = fThinStandaloneCurve.GetCurve<ICircle>();
                            // The first verge stays the seam for the first section, for
                            // curves-only loft sets, for a first curve that is not closed, and for
                            // a non-circular curve whose centre matches the previous section's.
                            if (secNum == 0 || GetType().Equals(typeof(LoftSetForCurves)))
                            {
                                points[0] = lSec.VergesStandaloneCurves.First;
                            }
                            else if (!TrimmedCurve.IsClosed(fThinStandaloneCurve) || (cc == null && loftSections[secNum - 1].CenterOfMass.Equals(lSec.CenterOfMass)))
                            {
                                points[0] = lSec.VergesStandaloneCurves.First;
                            }
                            else
                            {
                                // Otherwise the seam comes from cutting the first standalone curve
                                // with a plane through the previous centre that holds the previous
                                // seam direction, as in the inner case.
                                Point3D p1 = loftSections[secNum - 1].Points[0].Point;
                                Point3D ps11 = loftSections[secNum - 1].CenterOfMass;
                                Direction dir = new Direction(ps11, p1);
                                Point3D ps12 = lSec.CenterOfMass;
                                // extrdir is normal to both dir and the axis, so the plane spanned
                                // by dir and dir × extrdir contains the axis; cc.Direction is
                                // reached only for circles, since a non-circle with coinciding
                                // centres took the verge above.
                                Direction extrdir = Direction.Cross(!ps11.Equals(ps12) ? new Direction(ps11, ps12) : cc.Direction, dir);
                                if (!extrdir.IsZero)
                                {
                                    IPlane pl = new Plane(ps11, dir, Direction.Cross(dir, extrdir));
                                    ICollection<ISurfaceCurveIntPoint> ip;
                                    // A circle is intersected with the unbounded plane directly.
                                    if (cc != null)
                                    {
                                        ip = pl.IntersectLineOrCircle(lSec.StandaloneCurves[0].First.Curve);
                                    }
                                    else
                                    {
                                        // Other curves are intersected with a bounded planar patch
                                        // covering the curve's bounding box, inflated by a quarter
                                        // of its diameter (1 for a diameter of 4) and projected
                                        // into the plane's UV parameters.
                                        double? minU = null, maxU = null, minV = null, maxV = null;
                                        Box curveBox = lSec.StandaloneCurves[0].First.GetBoundingBox(Matrix.Identity);
                                        curveBox = curveBox.Inflate(0.25 * curveBox.Diameter);
                                        foreach (Point3D pnt in curveBox.Corners)
                                        {
                                            ParamUV paramUV = pl.ProjectPoint(pnt).Param;
                                            if (!minU.HasValue || paramUV.U < minU.Value)
                                                minU = paramUV.U;
                                            if (!minV.HasValue || paramUV.V < minV.Value)
                                                minV = paramUV.V;
                                            if (!maxU.HasValue || paramUV.U > maxU.Value)
                                                maxU = paramUV.U;
                                            if (!maxV.HasValue || paramUV.V > maxV.Value)
                                                maxV = paramUV.V;
                                        }
                                        ip = EmptyCollection<ISurfaceCurveIntPoint>.Default;
                                        // The patch is built only when both UV ranges, scaled by
                                        // 0.01, still count as positive lengths; otherwise ip
                                        // stays empty.
                                        if (minU.HasValue && maxU.HasValue && minV.HasValue && maxV.HasValue && Accuracy.LengthIsPositive(0.01 * (maxU.Value - minU.Value)) && Accuracy.LengthIsPositive(0.01 * (maxV.Value - minV.Value)))
                                        {
                                            // The temporary sheet body is disposed by the using
                                            // block once its face has been intersected.
                                            using (ISolidBody patch = DefaultModeler.Modeler.CreatePatchSheet(pl, minU.Value, maxU.Value, minV.Value, maxV.Value))
                                            {
                                                IFace iFace;
                                                // Only a patch with exactly one face is intersected.
                                                if (patch != null && CollectionHelper.TryGetSingleMember(((IBodyWithFacesInternal)patch).Faces, out iFace))
                                                {
                                                    ip = ((ITrimmedSurface)iFace).IntersectCurve(lSec.StandaloneCurves[0].First);
                                                }
                                            }
                                        }
                                    }
                                    // Hits are chosen by the same side test as for inner circles.
                                    if (ip != null && ip.Count > 0)
                                    {
                                        foreach (ISurfaceCurveIntPoint pnt in ip)
                                        {
                                            if (Vector.Dot(new Direction(ps12, pnt.Point), dir) < 0)
                                            {
                                                continue;
                                            }
                                            points[0] = pnt.Point;
                                        }
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        // Returns at once for the whole set; the closed-profile routine processes
                        // every section itself, so the flip check and equalizing below are not
                        // run.
                        return PlaceSectionPointsOnClosedStandaloneProfiles();
                    }
                }

                //calculate the distance between cut points of ThinStandaloneCurves and PreviousSection.Points,
                //     if it is bigger than between ThinStandaloneCurve.EndPoint and PreviousSection.Points,
                //     swap ThinStandaloneCurve.StartPoint with ThinStandaloneCurve.EndPoint
                double dst11 = 0.0, dst12 = 0.0;
                // Only the previous section's end points are read; points2 is filled at indices 0
                // and pn - 1 (step pn - 1, or 1 when pn is 1). dst11 sums the distances of
                // matching ends and dst12 those of crossed ends; for a single point, only index 0
                // is compared with the previous first and last points.
                if (secNum > 0)
                {
                    Point3D[] points2 = new Point3D[pn];
                    for (int i = 0; i < pn; i += Math.Max(pn - 1, 1))
                    {
                        points2[i] = isForInner ? loftSections[secNum - 1].PointsInner[i].Point : loftSections[secNum - 1].Points[i].Point;
                    }
                    for (int i = 0; i < ptc; i += Math.Max(ptc - 1, 1))
                    {
                        int i2 = i == 0 ? 0 : pn - 1;
                        dst11 = dst11 + (points[i] - points2[i2]).Magnitude;
                        i2 = i == 0 ? pn - 1 : 0;
                        dst12 = dst12 + (points[i] - points2[i2]).Magnitude;
                    }
                    // A flip needs dst12 to be smaller than dst11 beyond length tolerance; the end
                    // points then swap and every curve is reversed in place, while the list order
                    // of the curves is kept.
                    if (Accuracy.LengthIsNegative(dst12 - dst11))
                    {
                        Point3D p2 = points[0];
                        points[0] = points[ptc - 1];
                        points[ptc - 1] = p2;
                        for (int trcrvnm = 0; trcrvnm < sCurves.Count; trcrvnm++)
                        {
                            Pair<ITrimmedCurve, object> trcrv = sCurves[trcrvnm];
                            trcrv = new Pair<ITrimmedCurve, object>(TrimmedCurve.ReverseTrimmedCurve(trcrv.First), trcrv.Second);
                            sCurves[trcrvnm] = trcrv;
                        }
                    }
                }
                // Interior point i is the end of curve i - 1, or its start when that end coincides
                // with the point before or with the last point; ends are already set. Every point
                // is stored as a hard blend point.
                for (int i = 0; i < ptc; i++)
                {
                    if (i > 0 && i < ptc - 1)
                    {
                        Pair<ITrimmedCurve, object> ThinStandaloneCurve;
                        ThinStandaloneCurve = sCurves[i - 1];
                        ITrimmedCurve p1 = ThinStandaloneCurve.First;
                        if ((!(p1.EndPoint.IsInVicinity(points[i - 1], prec)) && (!(p1.EndPoint.IsInVicinity(points[ptc - 1], prec)))))
                        {
                            points[i] = p1.EndPoint;
                        }
                        else
                        {
                            points[i] = p1.StartPoint;
                        }
                    }
                    //add the points to the section
                    Point bp = new Point(points[i], BlendPointType.Hard);
                    if (isForInner)
                    {
                        lSec.PointsInner.Add(bp);
                    }
                    else
                    {
                        lSec.Points.Add(bp);
                    }
                }
                pn = ptc;
            }
            // Runs only after every section has its hard points, because it compares point counts
            // between sections; its result is not used.
            EqualizePointsNumberOnStandaloneCurves(isForInner);
            return true;
        }

        /// <summary>
        /// Starting at the first verge, any curve whose start is not within SectionPrecision of the
        /// current reference point is reversed, and the reference moves to that curve's end. Only
        /// directions change, never list order, so a chain forms only when the list is already in
        /// joint order. Returns true in every case.
        /// </summary>
        private bool OrientStandaloneCurves(bool isForInner)
        {
            if (this.GetType().Equals(typeof(LoftSetForCurves)) && loftSections == null)
            {
                return true;
            }
            for (int secNum = 0; secNum < loftSections.Count; secNum++)
            {
                //place points to standalone curve
                IUILoftSection lSec = loftSections[secNum];
                double prec = lSec.SectionPrecision;
                IList<Pair<ITrimmedCurve, object>> sCurves;
                Point3D refPoint;
                if (isForInner)
                {
                    sCurves = lSec.StandaloneCurvesInner;
                    refPoint = lSec.VergesStandaloneCurvesInner.First;
                }
                else
                {
                    sCurves = lSec.StandaloneCurves;
                    refPoint = lSec.VergesStandaloneCurves.First;
                }
                for (int i = 0; i < sCurves.Count; i++)
                {
                    if (!refPoint.IsInVicinity(sCurves[i].First.StartPoint, prec))
                    {
                        Pair<ITrimmedCurve, object> trcrv = sCurves[i];
                        trcrv = new Pair<ITrimmedCurve, object>(TrimmedCurve.ReverseTrimmedCurve(trcrv.First), trcrv.Second);
                        sCurves[i] = trcrv;
                    }
                    refPoint = sCurves[i].First.EndPoint;
                }
            }
            return true;
        }

        /// <summary>
        /// Treats each section as a closed face. It finds the section face, adds soft points from a
        /// neighbouring section's edge layout (or through addSoftPoints when that reports false),
        /// then adds hard points. A missing face or a failed hard-point step stops the loop and
        /// makes the result false. The identity transform places points where the edges lie.
        /// </summary>
        private bool PlaceSectionPointsOnClosedStandaloneProfiles()
        {
            bool error = false;
            for (int secNum = 0; !error && secNum < loftSections.Count; secNum++)
            {
                IUILoftSection lSec = loftSections[secNum];
                IFace sectionFace = lSec.FindSectionFace().First;
                if (sectionFace == null)
                {
                    error = true;
                    continue;
                }

                Matrix transform = Matrix.Identity;
                // A true result, including a face that already has pointsCount edges, skips the
                // addSoftPoints fallback.
                if (!addSoftPointsLogicalOnClosedProfile(transform, secNum, sectionFace))
                {
                    addSoftPoints(transform, lSec, sectionFace);
                }
                if (!addHardPoints(transform, lSec, sectionFace))
                {
                    error = true;
                }
            }

            return !error;
        }

        /// <summary>
        /// Returns true when no soft points are needed or at least one was added. It returns false
        /// when the face has more edges than pointsCount, when no usable neighbour is found, or
        /// when no face edge matched more than one neighbour edge.
        /// </summary>
        private bool addSoftPointsLogicalOnClosedProfile(Matrix transform, int secNum, IFace face)
        {
            bool found = false;
            int pointsLeft = pointsCount - face.Edges.Count;
            if (pointsLeft == 0)
            {
                return true;
            }
            if (pointsLeft > 0)
            {
                IUILoftSection lSec = loftSections[secNum];
                // The next section, wrapping around to the first.
                int neighboringSecNum = ((secNum + 1) < SectionsCount ? secNum + 1 : 0);
                IUILoftSection neighboringSec = loftSections[neighboringSecNum];

                // Looks for a neighbour with at least PointsCount edges (nominal face edges, or
                // its curves when it has no nominal face) within 10 × (PointsCount² + 2) steps; if
                // none qualifies, the last candidate is used. Traced, the candidates are secNum+1
                // (checked twice), −1, +2, +3, −3, +4, +5, −5 and so on, each wrapped once around
                // the list.
                int neighboringFaceOffst = 0;
                //taking not neighboring section near enough!
                for (int i = 0; i < 10 * (PointsCount * PointsCount + 2); i++)
                {
                    int neighbrFacEdgeCount = 0;
                    if (neighboringSec.NominalFace != null)
                    {
                        neighbrFacEdgeCount = neighboringSec.NominalFace.Edges.Count;
                    }
                    else
                    {
                        neighbrFacEdgeCount = neighboringSec.Curves.Count;
                    }
                    if (neighbrFacEdgeCount >= PointsCount)
                    {
                        break;
                    }

                    if (neighboringFaceOffst % 2 == 0 || neighboringFaceOffst < 0)
                    {
                        neighboringFaceOffst = Math.Abs(neighboringFaceOffst);
                        neighboringFaceOffst++;
                        neighboringSecNum = ((secNum + neighboringFaceOffst) < SectionsCount ? secNum + neighboringFaceOffst : (secNum + neighboringFaceOffst - SectionsCount));
                    }
                    else
                    {
                        neighboringFaceOffst = -Math.Abs(neighboringFaceOffst);
                        int temp = secNum + neighboringFaceOffst;
                        if (temp >= 0)
                        {
                            neighboringSecNum = temp;
                        }
                        else
                        {
                            neighboringSecNum = SectionsCount + temp;
                        }
                    }
                    // An offset larger than the section count is still outside the list after one
                    // wrap, and the search gives up without adding points.
                    if (neighboringSecNum < 0 || neighboringSecNum > loftSections.Count - 1)
                    {
                        //can not find supporting section;
                        return found;
                    }
                    neighboringSec = loftSections[neighboringSecNum];
                }

                double smallestDistance = double.MaxValue;
                double biggestDistance = double.MinValue;
                IFace neighboringFace;
                if (neighboringSec.NominalFace != null)
                {
                    neighboringFace = ((IDesignFace)neighboringSec.NominalFace).ModelerFace;
                }
                else
                {
                    var fAndOr = neighboringSec.FindSectionFace();
                    neighboringFace = fAndOr.First;
                }
                // A transformed face is replaced by its master face, whose edges are then compared
                // with this face's edges.
                TransformedFace tf = neighboringFace as TransformedFace;
                if (tf != null)
                {
                    neighboringFace = tf.Master;
                }
                if (neighboringFace == null)
                {
                    return false;
                }
                ICollection<IEdge> supportArray = neighboringFace.Edges;
                foreach (IEdge sarr in supportArray)
                {
                    Point3D spsMidPoint = sarr.MidPoint;
                    foreach (IEdge ee in face.Edges)
                    {
                        Point3D spMidPoint = ee.MidPoint;
                        double itDis = (spsMidPoint - spMidPoint).MagnitudeSquared;
                        if (itDis < smallestDistance)
                            smallestDistance = itDis;
                        if (itDis > biggestDistance)
                            biggestDistance = itDis;
                    }
                }

                // Each neighbour edge is matched to this face's edge with the nearest midpoint.
                // The first neighbour edge matched to a face edge goes into edgConn, and each
                // further one raises that edge's count in patEdgPnts, starting at 1. Example: if
                // three neighbour edges match edge e, edgConn holds one and patEdgPnts[e] is 2.
                IEdge fitEdge = null;
                IEdge fPatterEdge = null;
                Dictionary<IEdge, IEdge> edgConn = new Dictionary<IEdge, IEdge>();
                Dictionary<IEdge, int> patEdgPnts = new Dictionary<IEdge, int>();
                foreach (IEdge sarr in supportArray)
                {
                    double itDis = double.MaxValue;
                    Point3D spsMidPoint = sarr.MidPoint;
                    Point3D sssmidpnt = sarr.StartPoint;
                    Point3D fspssmidpnt = sarr.EndPoint;
                    foreach (IEdge ee in face.Edges)
                    {
                        Point3D spMidPoint = ee.MidPoint;
                        Point3D ssmidpnt = ee.StartPoint;
                        Point3D fspsmidpnt = ee.EndPoint;
                        double itdis1 = (spsMidPoint - spMidPoint).MagnitudeSquared;
                        if (itdis1 < itDis)
                        {
                            itDis = itdis1;
                            fitEdge = sarr;
                            fPatterEdge = ee;
                        }
                    }
                    if (!edgConn.ContainsKey(fPatterEdge))
                    {
                        edgConn.Add(fPatterEdge, fitEdge);
                    }
                    else
                    {
                        if (!patEdgPnts.ContainsKey(fPatterEdge))
                        {
                            patEdgPnts.Add(fPatterEdge, 1);
                        }
                        else
                        {
                            int pep;
                            if (patEdgPnts.TryGetValue(fPatterEdge, out pep))
                            {
                                patEdgPnts.Remove(fPatterEdge);
                                patEdgPnts.Add(fPatterEdge, ++pep);
                            }
                        }
                    }
                }
                // Each counted edge gets that many soft points at proportions (i + 1)/(n + 1)
                // until pointsLeft runs out; with n = 2 they sit at 1/3 and 2/3. Each point also
                // stores the parameter found by projecting it back onto the edge.
                foreach (IEdge key in patEdgPnts.Keys)
                {
                    int ptsAdNum;
                    if (patEdgPnts.TryGetValue(key, out ptsAdNum))
                    {
                        for (int i = 0; i < ptsAdNum && pointsLeft > 0; i++, pointsLeft--)
                        {
                            Point3D ppnt = transform * key.EvalProportion(((double)(i + 1)) / (((double)ptsAdNum) + 1)).Point;
                            Point bp = new Point(ppnt, BlendPointType.Soft);
                            bp.Param = key.ProjectPointToCurve(ppnt).Param;
                            lSec.Points.Add(bp);
                            if (!found)
                            {
                                found = true;
                            }
                        }
                        if (pointsLeft <= 0)
                        {
                            break;
                        }
                    }
                }
            }
            return found;
        }

        /// <summary>
        /// Sections are compared by their standalone curve counts; when all are equal nothing is
        /// added. Otherwise the first section with the most curves is the start, and sections are
        /// visited outward from it. Each visited section gets soft points up to the point count of
        /// the section visited just before it. Returns true in every case.
        /// </summary>
        private bool EqualizePointsNumberOnStandaloneCurves(bool isForInner)
        {
            int maxPointsCount = int.MinValue;
            int maxPointsSection = int.MinValue;
            bool allSectionsAreCompleted = true;
            for (int secNum = 0; secNum < loftSections.Count; secNum++)
            {
                IUILoftSection lSec = loftSections[secNum];
                int tmpMx = isForInner ? lSec.StandaloneCurvesInner.Count : lSec.StandaloneCurves.Count;
                // Each count is compared with the running maximum, which still equals the first
                // count while all counts so far match, so the flag stays true only when every
                // section has the same number of curves.
                if (allSectionsAreCompleted && secNum > 0 && tmpMx != maxPointsCount)
                {
                    allSectionsAreCompleted = false;
                }
                if (tmpMx > maxPointsCount)
                {
                    maxPointsCount = tmpMx;
                    maxPointsSection = secNum;
                }
            }

            if (allSectionsAreCompleted)
            {
                return true;
            }

            for (int secNum = 1; secNum < loftSections.Count; secNum++)
            {
                // Sections are visited forward from the start to the last one, then backward from
                // the one before the start down to 0, each paired with its already visited
                // neighbour ssn − sign. Example with five sections and the start at 2: 3 after 2,
                // 4 after 3, 1 after 2, 0 after 1.
                int ssn = maxPointsSection + secNum;
                int sign = 1;
                if (ssn >= loftSections.Count)
                {
                    ssn = maxPointsSection - (ssn - loftSections.Count) - 1;
                    sign = -1;
                }
                IUILoftSection refersec = loftSections[ssn];
                IUILoftSection previouscs = loftSections[ssn - sign];
                //add points
                IList<Pair<ITrimmedCurve, object>> nfc, pfc;
                if (isForInner)
                {
                    nfc = refersec.StandaloneCurvesInner;
                    pfc = previouscs.StandaloneCurvesInner;
                }
                else
                {
                    nfc = refersec.StandaloneCurves;
                    pfc = previouscs.StandaloneCurves;
                }
                if ((isForInner ? refersec.PointsInner.Count : refersec.Points.Count) != (isForInner ? previouscs.PointsInner.Count : previouscs.Points.Count))
                {
                    // Only a section with fewer points than its neighbour gains points; a negative
                    // difference skips the loop below.
                    int diffPointCount = (isForInner ? previouscs.PointsInner.Count : previouscs.Points.Count) - (isForInner ? refersec.PointsInner.Count : refersec.Points.Count);
                    List<ITrimmedCurve> sortedcurves = new List<ITrimmedCurve>();

                    // Distinct curves are sorted by length, shortest first, each placed after any
                    // curve of equal length.
                    for (int i = 0; i < nfc.Count; i++)
                    {
                        ITrimmedCurve ccc = nfc[i].First;
                        if (!sortedcurves.Contains(ccc))
                        {
                            int j = 0;
                            for (; j < sortedcurves.Count && (ccc.Length >= sortedcurves[j].Length); j++)
                            { }
                            sortedcurves.Insert(j, ccc);
                        }
                    }
                    int i2 = sortedcurves.Count - 1;

                    // Points go to the longest curves first. A curve keeps taking points while its
                    // pieces stay longer than the next shorter curve and points are still missing;
                    // the shortest curve takes all that remain. Example: for lengths 10 and 3 with
                    // 4 missing, 10/2 and 10/3 exceed 3 but 10/4 does not, so the 10 gets 3 points
                    // and the 3 gets 1.
                    while (diffPointCount > 0)
                    {
                        ITrimmedCurve pckdsrtrcrv = sortedcurves[i2];
                        int ptsAdded = 0;

                        if (i2 < 1)
                        {
                            ptsAdded = diffPointCount;
                        }
                        else
                        {
                            ptsAdded = 1;
                            for (; pckdsrtrcrv.Length / (ptsAdded + 1) > sortedcurves[i2 - 1].Length && ptsAdded < diffPointCount; ptsAdded++) ;
                        }
                        for (int ii = 1; ii <= ptsAdded; ii++)
                        {
                            // prm / Span reduces to ii/(ptsAdded + 1), so the new soft points
                            // split the curve into equal proportions; they are appended after the
                            // section's existing points.
                            double prm = ((double)(ii * pckdsrtrcrv.Interval.Span)) / ((double)(ptsAdded + 1));
                            Point bp = new Point(pckdsrtrcrv.EvalProportion(prm / pckdsrtrcrv.Interval.Span).Point, BlendPointType.Soft);
                            if (isForInner)
                            {
                                refersec.PointsInner.Add(bp);
                            }
                            else
                            {
                                refersec.Points.Add(bp);
                            }
                        }
                        diffPointCount -= ptsAdded;
                        i2--;
                    }
                }
            }
            return true;
        }
    }
}
