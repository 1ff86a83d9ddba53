/*
 * Loft set members that turn user-selected edges and sketch curves into guide curves, realign
 * section points to those guides, align tangent take-off vectors where section curves join, and
 * test whether the whole set lies in one plane. TrySetGuidesFromSecondarySelection drives the
 * guide path. PrepareGuides filters the selection and records each curve's precision and
 * transform, then SetGuideCurves groups the curves into connected chains and rebuilds the guides
 * list. Only after that are hard section points shifted by CorrectSectionPointsByGuides and soft
 * section points repositioned by CorrectSoftSectionPointsByGuides. Both correction methods read
 * GuideCurves and act only on loft sets built from standalone curves, and guidesPrecision
 * accumulates the largest guide precision seen.
 */
using System;
using System.Collections.Generic;
using System.Collections;

using OblaLio;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Collections;

namespace OblaLio.Commands
{
    public partial class LoftSet : ILoftSet
    {
        /// <summary>
        /// Makes the tangent take-off vectors agree at each joint between consecutive curves of a
        /// single connected section chain. Returns false when the curves do not form exactly one
        /// chain, and true when there is nothing to align or once every joint has been processed.
        /// At each joint, the end vector of whichever curve is closer to parallel with both curves'
        /// middle vectors is copied onto the other curve's end at that joint.
        /// </summary>
        public bool AlignTakeOffsOnMultipleEntitiesProfile(int secNum, IDictionary<ITrimmedCurve, LoftEdgeTakeOffVectors> takeOffsD)
        {
            if (takeOffsD == null || takeOffsD.Count == 0)
                return true;

            //If section consised of multiply closed profiles, they must be aligned
            IList<IList<ITrimmedCurve>> chains;
            IList<Pair<Point3D, Point3D>> chainsConnectingPoints;
            // GetEdgesWithPrec prepares the keys for chaining; if they cannot be ordered into
            // chains, alignment ends with false.
            if (!EdgeHelper.TryAssortByChains(EdgeHelper.GetEdgesWithPrec(takeOffsD.Keys), out chains, out chainsConnectingPoints))
                return false;
            
            // Several chains, or a chain without exactly one pair of connecting points, is not
            // aligned here.
            if (chains.Count != 1 || chainsConnectingPoints.Count != 1)
                return false;

            if (chains[0].Count <= 1)//case of one closed curve (circle for instance), no need to align
                return true;

            // Each pass handles the joint between curve i and curve i+1, so a chain of n curves
            // has n-1 joints. For a closed loop, the joint between the last curve and the first is
            // not visited.
            for (int i = 0; i < chains[0].Count - 1; i++)
            {
                ITrimmedCurve cura = chains[0][i];
                Point3D pcommon;
                LoftEdgeTakeOffVectors.TakeOffLocation cloca = LoftEdgeTakeOffVectors.TakeOffLocation.middle, 
                    cnextloca = LoftEdgeTakeOffVectors.TakeOffLocation.middle, cloc, cnextloc;
                bool pf = false;
                // Tries the start, then the end of curve i, and takes the first one that is not a
                // chain connecting point and coincides with an end of curve i+1. cloca and
                // cnextloca then name the matching ends on the two curves.
                for (byte startEnd = 0; startEnd < 2; startEnd++)//check start/end curve points
                {
                    pcommon = startEnd == 0 ? cura.StartPoint : cura.EndPoint;
                    if (pcommon.Equals(chainsConnectingPoints[0].First) ||
                        pcommon.Equals(chainsConnectingPoints[0].Second))
                        continue;

                    cloca = startEnd == 0 ?
                        LoftEdgeTakeOffVectors.TakeOffLocation.start :
                        LoftEdgeTakeOffVectors.TakeOffLocation.end;

                    if (pcommon.Equals(chains[0][i + 1].StartPoint))
                        cnextloca = LoftEdgeTakeOffVectors.TakeOffLocation.start;
                    else if (pcommon.Equals(chains[0][i + 1].EndPoint))
                        cnextloca = LoftEdgeTakeOffVectors.TakeOffLocation.end;
                    else
                        continue;

                    pf = true;
                    break;
                }

                // Pairs with no shared end, or with a curve missing from the dictionary, are left
                // unchanged.
                if (!pf ||
                    !takeOffsD.TryGetValue(chains[0][i], out LoftEdgeTakeOffVectors vectors) ||
                    !takeOffsD.TryGetValue(chains[0][i+1], out LoftEdgeTakeOffVectors nextVectors))
                    continue;

                // A squared cross-product magnitude is zero for parallel vectors and grows with
                // the angle between them and with their lengths. So d1 scores how far curve i's
                // joint vector leans from both middle vectors, and d2 scores the same for curve
                // i+1. For example, if curve i's joint vector is parallel to both middles, d1 is 0
                // and that vector wins.
                double d1 = Vector.Cross(vectors.GetAtLocation(cloca), vectors.AtMiddle).MagnitudeSquared +
                    Vector.Cross(vectors.GetAtLocation(cloca), nextVectors.AtMiddle).MagnitudeSquared,
                    d2 = Vector.Cross(nextVectors.GetAtLocation(cnextloca), vectors.AtMiddle).MagnitudeSquared +
                    Vector.Cross(nextVectors.GetAtLocation(cnextloca), nextVectors.AtMiddle).MagnitudeSquared;

                LoftEdgeTakeOffVectors fov, sov;
                // On a tie, the vector of curve i is kept and copied to curve i+1.
                if (d1 <= d2)
                {
                    fov = vectors;
                    sov = nextVectors;
                    cloc = cloca;
                    cnextloc = cnextloca;
                }
                else
                {
                    fov = nextVectors;
                    sov = vectors;
                    cloc = cnextloca;
                    cnextloc = cloca;
                }
                // Only the losing curve's vector at the joint is overwritten; its other end and
                // its middle are untouched.
                sov.SetAtLocation(cnextloc, fov.GetAtLocation(cloc));
            }
            return true;
        }

        /// <summary>
        /// Turns a secondary selection into guides. Returns false for an exact LoftSetForCurves
        /// instance, since a subclass passes this type test. Also returns false when no usable
        /// guide survives PrepareGuides, though the self-intersecting guides and their numbers are
        /// still reported. Once guides are prepared it returns true even if SetGuideCurves fails,
        /// and the point corrections run only when guides were actually set.
        /// </summary>
        public bool TrySetGuidesFromSecondarySelection(ICollection<IEvaluation> pullerGuideObjects, 
            out Set<IEvaluation> selfIntersectingGuides, out string guideNumsStr, out IList<ITrimmedCurve> multiCurvesGuides)
        {
            multiCurvesGuides = null;
            guideNumsStr = string.Empty;
            selfIntersectingGuides = null;
            if (GetType().Equals(typeof(LoftSetForCurves)))
                return false;

            IDictionary<ITrimmedCurve, Pair<double, Matrix>> guidesToSetWithPrecision;
            if (!PrepareGuides(pullerGuideObjects, out guidesToSetWithPrecision,
                out selfIntersectingGuides, out guideNumsStr))
                return false;

            if (guidesToSetWithPrecision.Count > 0 && SetGuideCurves(guidesToSetWithPrecision, out multiCurvesGuides))
            {
                // Runs before the soft-point correction, which takes insertion indices from the
                // point order of a section that this shift may already have rotated.
                CorrectSectionPointsByGuides();
                CorrectSoftSectionPointsByGuides();
            }
            return true;
        }

        /// <summary>
        /// Rebuilds guides from the given curves. Each connected chain becomes one Guide, started
        /// by its first non-composite curve with that curve's precision and transform, and later
        /// curves of the chain are appended to AllTcurvesInGuide. The list is emptied first, so it
        /// ends empty when the input is empty or cannot be chained. Composite curves are returned
        /// in multiCurveGuideNums instead of joining a guide.
        /// </summary>
        public bool SetGuideCurves(IDictionary<ITrimmedCurve, Pair<double, Matrix>> guidesToSetWithPrecision, 
            out IList<ITrimmedCurve> multiCurveGuideNums)
        {
            multiCurveGuideNums = null;
            if (guides == null)
                guides = new List<Pair<Guide, int>>();
            else
                guides.Clear();

            if (guidesToSetWithPrecision == null || guidesToSetWithPrecision.Count == 0)
                return false;

            IList<IList<ITrimmedCurve>> chains;
            IList<Pair<Point3D, Point3D>> chainsConnectingPoints;
            if (!EdgeHelper.TryAssortByChains(guidesToSetWithPrecision.Keys, out chains, out chainsConnectingPoints))
                return false;

            // gn counts created guides, so it matches the position in guides even when a chain
            // yields no guide because all its curves are composite.
            int gn = 0;

            for (int i = 0; i < chains.Count; i++)
            {

                IList<ITrimmedCurve> guide = chains[i];
                Guide currGuide = null;
                for (int k = 0; k < guide.Count; k++)
                {
                    ITrimmedCurve tCurve = guide[k], trimmedMaster;

                    if (tCurve.GetGeometry<ICompositeCurve>() != null)
                    {
                        if (multiCurveGuideNums == null)
                            multiCurveGuideNums = new List<ITrimmedCurve>();
                        multiCurveGuideNums.Add(tCurve);
                        continue;
                    }


                    // A transformed edge is stored in the guide as its master curve, while the
                    // precision lookup below still uses the curve as given, since that is the
                    // dictionary key.
                    TransformedEdge te = tCurve as TransformedEdge;
                    if (te != null)
                        trimmedMaster = te.Master;
                    else
                        trimmedMaster = tCurve;

                    // Only the first curve's transform is kept in the Guide; later curves
                    // contribute just their precision.
                    Pair<double, Matrix> prcAndTran = guidesToSetWithPrecision[tCurve];
                    if (currGuide == null)
                    {
                        currGuide = new Guide(trimmedMaster, prcAndTran.First, prcAndTran.Second); ;

                        guides.Add(new Pair<Guide, int>(currGuide, gn));
                        gn++;
                    }
                    else
                        currGuide.AllTcurvesInGuide.Add(trimmedMaster);

                    // guidesPrecision is only ever raised here, so it holds the largest precision
                    // of all guide curves, and clearing guides does not reset it.
                    if (prcAndTran.First > this.guidesPrecision)
                        this.guidesPrecision = prcAndTran.First;
                }
            }
            return true;
        }

        /// <summary>
        /// Filters guide objects into curves with their precision and transform. A non-deleted
        /// design edge gives its modeler edge, a transform when that edge is a TransformedEdge, and
        /// a precision taken from its vertices. A non-deleted sketch curve gives its trimmed curve,
        /// an occurrence's transform from master, and the default length accuracy. Other objects
        /// are ignored, and the method returns true only if at least one curve passes the
        /// self-intersection check.
        /// </summary>
        private bool PrepareGuides(ICollection<IEvaluation> guideObjects, out IDictionary<ITrimmedCurve, Pair<double, Matrix>> guidesToSetWithPrecision,
            out Set<IEvaluation> selfIntersectingGuides, out string guideNumsStr)
        {
            guideNumsStr = string.Empty;
            if (guideObjects == null || guideObjects.Count == 0)
            {
                // Empty input yields empty outputs and false.
                guidesToSetWithPrecision = EmptyDictionary<ITrimmedCurve, Pair<double, Matrix>>.Default;
                selfIntersectingGuides = new Set<IEvaluation>(EmptyDictionary<IEvaluation, byte>.Default.Keys); ;
                return false;
            }

            ITrimmedCurve curve;
            Matrix transform;
            double precision;

            guidesToSetWithPrecision = new Dictionary<ITrimmedCurve, Pair<double, Matrix>>();
            int guideNum = 0;
            selfIntersectingGuides = new Set<IEvaluation>();

            foreach (IEvaluation obj in guideObjects)
            {
                curve = null;
                transform = Matrix.Identity;
                precision = Accuracy.LengthAccuracy;
                INominalEdge designEdge = obj as INominalEdge;
                if (designEdge != null && !designEdge.IsDeleted)
                {
                    TransformedEdge te = designEdge.ModelerEdge as TransformedEdge;
                    if (te != null)
                        transform = te.Transform;

                    curve = designEdge.ModelerEdge;
                    precision = EdgeHelper.PrecisionWithVertices((IEdge)curve);
                }
                if (curve == null)
                {
                    Sketch.ISketchCurve sketchCurve = obj as Sketch.ISketchCurve;
                    if (sketchCurve != null && !sketchCurve.IsDeleted)
                    {
                        Sketch.ISketchCurveOcc occ = sketchCurve as Sketch.ISketchCurveOcc;
                        if (occ != null)
                            transform = occ.TransformFromMaster;

                        curve = sketchCurve.TrimmedCurve;
                    }
                }
                if (curve != null)
                {
                    // Numbers are 1-based and count only objects that produced a curve. For
                    // example, with three usable curves where the second and third self-intersect,
                    // guideNumsStr becomes "2,3".
                    guideNum++;
                    ISpline spline;
                    bool isGuideIntersect = false;
                    // Only spline geometry is checked for self-intersection; other curves are
                    // accepted as they are. The loop runs at most once, because both of its paths
                    // end in break.
                    spline = curve.GetGeometry<ISpline>();
                    while (spline != null)
                    {
                        Interval interval = spline.GetInterval();
                        ICollection<double> selfIntPointsList = spline.FindSelfIntersections(interval);
                        if (selfIntPointsList.Count == 0)
                            break;
                        selfIntersectingGuides.Add(obj);
                        if (!string.IsNullOrEmpty(guideNumsStr))
                           guideNumsStr = guideNumsStr + ',';
                        guideNumsStr = guideNumsStr + guideNum.ToString();
                        isGuideIntersect = true;
                        break;
                    }

                    if (!isGuideIntersect)
                        guidesToSetWithPrecision.Add(curve, new Pair<double, Matrix>(precision, transform));
                }
            }
            return guidesToSetWithPrecision.Count > 0;
        }

        /// <summary>
        /// Moves the soft points of each section to where its curves meet the guides. It records
        /// each guide meeting point found for every soft point, then takes the first other section
        /// that has no soft points. In that section it finds the point nearest the guide curves'
        /// ends and reinserts the soft point, now placed at the meeting point, at that index.
        /// Returns false when there are no guides, when the set is not of standalone curves, or
        /// when some section has no all-hard counterpart; in that last case, sections already
        /// processed stay changed.
        /// </summary>
        public virtual bool CorrectSoftSectionPointsByGuides()
        {
            if (GuideCurves == null || GuideCurves.Count == 0)
                return false;

            if (!isOfStandaloneCurves)
                return false;

            for (int i = 0; i < SectionsCount; i++)
            {
                List<Hashtable> pointsConnToGuides = new List<Hashtable>();
                for (int pi = 0; pi < PointsCount; pi++)
                {
                    if (!Sections[i].Points[pi].Type.Equals(BlendPointType.Soft))
                        continue;
                    
                    foreach (ITrimmedCurve sectCurve in Sections[i].Curves)
                    {
                        for(int j = 0; j < GuideCurves.Count; j++)
                        {
                            IList<ITrimmedCurve> guideCurves = GuideCurves[j].First.AllTcurvesInGuide;
                            for (int k = 0; k < guideCurves.Count; k++)
                            {
                                ITrimmedCurve curve = guideCurves[k];
                                Point3D p = Point3D.UnDefined;
                                // A guide end lying inside the section curve is the meeting point,
                                // but an end equal to the section curve's own start or end gives
                                // no point. When the guide start lies on the section curve, its
                                // end is not examined. Otherwise a meeting point is used only when
                                // the two curves intersect in exactly one place.
                                if (sectCurve.ContainsPoint(curve.StartPoint))
                                {
                                    if (!curve.StartPoint.Equals(sectCurve.StartPoint) &&
                                        !curve.StartPoint.Equals(sectCurve.EndPoint))
                                        p = curve.StartPoint;
                                }

                                else if (sectCurve.ContainsPoint(curve.EndPoint))
                                {
                                    if (!curve.EndPoint.Equals(sectCurve.StartPoint) &&
                                        !curve.EndPoint.Equals(sectCurve.EndPoint))
                                        p = curve.EndPoint;
                                }
                                else
                                {
                                    ICurveCurveIntPoint curvCurvIntPoint;
                                    if (sectCurve.IntersectCurves(curve).TryGetSingleMember<ICurveCurveIntPoint>(out curvCurvIntPoint))
                                        p = curvCurvIntPoint.First.Point;
                                }


                                // The point found depends on the section curve and the guide, not
                                // on pi, so a soft point gets one record per meeting. The break
                                // ends only the search through this guide's curves.
                                if (p.IsSet)
                                {
                                    Hashtable ht = new Hashtable();
                                    ht.Add("pointNum", pi);
                                    ht.Add("guideNum", j);
                                    ht.Add("point", p);
                                    ht.Add("curve", sectCurve);
                                    ht.Add("blendPoint", Sections[i].Points[pi]);

                                    pointsConnToGuides.Add(ht);

                                    break;
                                }
                            }

                        }
                    }
                }
                // copySectNum stays equal to i when no other section is entirely hard.
                int copySectNum = i;
                for (int j = 0; j < SectionsCount; j++)
                {
                    if (j == i)
                        continue;

                    bool isHard = true;
                    for (int pi = 0; pi < PointsCount; pi++)
                    {
                        if (Sections[j].Points[pi].Type.Equals(BlendPointType.Soft))
                        {
                            isHard = false;
                            break;
                        }
                    }
                    if (isHard)
                    {
                        copySectNum = j;
                        break;
                    }
                }

                if (copySectNum == i)
                    return false;

                for (int j = 0; j < pointsConnToGuides.Count; j++)
                {
                    int pointNum = (int)pointsConnToGuides[j]["pointNum"];
                    int guideNum = (int)pointsConnToGuides[j]["guideNum"];
                    ITrimmedCurve sCurve = (ITrimmedCurve)pointsConnToGuides[j]["curve"];
                    int min = 0;
                    // Starts at the largest double so that the first distance found always wins.
                    double mindist = Accuracy.MaxDouble;
                    for(int pi = 0; pi < PointsCount; pi++)
                    {
                        Point3D cp = Sections[copySectNum].Points[pi].Point;

                        IList<ITrimmedCurve> guideCurves = GuideCurves[guideNum].First.AllTcurvesInGuide;
                        for (int gi = 0; gi < guideCurves.Count; gi++)
                        {
	                        ITrimmedCurve curve = guideCurves[gi];
                            
                            // d becomes the distance from cp to the nearer guide-curve end that
                            // does not lie on the record's section curve. If both ends lie on it,
                            // d stays at mindist.
                            double d = mindist;
                            
                            if(!sCurve.ContainsPoint(curve.StartPoint))
                                d = Math.Min(d, (curve.StartPoint - cp).Magnitude);
                            if (!sCurve.ContainsPoint(curve.EndPoint))
                                d = Math.Min(d, (curve.EndPoint - cp).Magnitude);

                            // Only a decrease larger than the length accuracy updates the best
                            // index. Ties therefore keep the lower index, and min stays 0 if
                            // nothing improves.
                            if (Accuracy.LengthIsPositive(d - mindist) || Accuracy.LengthIsZero(d - mindist))
                                continue;

                            mindist = d;
                            min = pi;
                        }
                    }

                    // Removal fails for a soft point that an earlier record already moved, so each
                    // soft point is reinserted only once, from its first record.
                    if (!Sections[i].Points.Remove((BlendPoint)pointsConnToGuides[j]["blendPoint"]))
                        continue;
                    BlendPoint sp = new BlendPoint((Point3D)pointsConnToGuides[j]["point"], BlendPointType.Soft);

                    // The new soft point sits at the guide meeting point and takes the index of
                    // the nearest point in the all-hard section.
                    Sections[i].Points.Insert(min, sp);
                 }
            }
            return true;
        }

        /// <summary>
        /// Rotates the point order of every section after the first so that the points touching
        /// each guide keep the same index across sections. It records, per guide and section, the
        /// index of the first point lying on that guide, then applies the guides' common index
        /// change between consecutive sections through ShiftPoints. Returns false if there are no
        /// guides, if the set is not of standalone curves, if the last guide misses a section, or
        /// if the guides disagree on a shift.
        /// </summary>
        public virtual bool CorrectSectionPointsByGuides()
        {
            if (GuideCurves == null || GuideCurves.Count == 0)
                return false;

            if (!isOfStandaloneCurves)
                return false;

            // gNumOnSectNums[g][s] holds the index of the first point of section s lying on guide
            // g. A section with no such point adds int.MinValue and ends that guide's list, so
            // lists may be shorter than SectionsCount.
            List<List<int>> gNumOnSectNums = new List<List<int>>();
            bool isInProfile = false;
            for (int i = 0; i < GuideCurves.Count; i++)
            {
                List<int> gn = new List<int>();
                for (int j = 0; j < SectionsCount; j++)
                {
                    isInProfile = false;
                    for (int k = 0; k < PointsCount; k++)
                    {
                        Point3D p = Sections[j].Points[k].Point;

                        IList<ITrimmedCurve> guideCurves = GuideCurves[i].First.AllTcurvesInGuide;
                        for (int curv = 0; !isInProfile && curv < guideCurves.Count; curv++)
                        {
                            if (guideCurves[curv].ContainsPoint(p))
                                isInProfile = true;
                        }

                        if (isInProfile)
                        {
                            gn.Add(k);
                            break;
                        }
                    }
                    if (!isInProfile)
                    {
                        gn.Add(int.MinValue);
                        break;
                    }
                }
                gNumOnSectNums.Add(gn);
            }

            // isInProfile reflects only the last section examined for the last guide.
            if (!isInProfile)
                return false;

            bool Ok = true;
            int totalShiftValue = 0;
            for (int i = 1; i < SectionsCount; i++)
            {
                int firstShiftValue = 0, currentShiftValue;
                bool checkWithOtherGuides = true;
                for (int j = 0; j < GuideCurves.Count; j++)
                {
                    List<int> gn = gNumOnSectNums[j];

                    // A missing or unmatched entry counts as no shift. For example, a guide
                    // touching point 2 in section 0 and point 3 in section 1 gives a shift of 1.
                    if (gn.Count <= i || (gn[i - 1].Equals(int.MinValue) || gn[i].Equals(int.MinValue)))
                        currentShiftValue = 0;
                    else
                        currentShiftValue = gn[i] - gn[i - 1];

                    // Every guide must agree with the first guide's shift. For the last section
                    // the shift may also wrap by PointsCount, for example a first shift of -1 with 4
                    // points accepts 3.
                    if (j == 0)
                        firstShiftValue = currentShiftValue;
                    else if (i < SectionsCount - 1 && currentShiftValue != firstShiftValue ||
                        i == SectionsCount - 1 && currentShiftValue != firstShiftValue &&
                        (firstShiftValue < 0 && currentShiftValue != firstShiftValue + PointsCount ||
                        firstShiftValue >= 0 && currentShiftValue != firstShiftValue - PointsCount))
                    {
                        checkWithOtherGuides = false;
                        break;
                    }
                }
                // Sections before i have already been shifted and stay shifted when this stops.
                if (!checkWithOtherGuides)
                {
                    Ok = false;
                    break;
                }
                // The shifts add up, since the previous section has already been shifted. A negative
                // total is passed as the equivalent non-negative cyclic shift, so its direction is kept.
                totalShiftValue += firstShiftValue;
                // For example, with 4 points a total of -1 becomes 3, and a total of 5 becomes 1.
                Ok &= ShiftPoints(Sections[i], ((totalShiftValue % PointsCount) + PointsCount) % PointsCount);
            }
            return Ok;
        }

        /// <summary>
        /// Reports whether all section curves, including inner ones when present, and all guide
        /// curves lie in one plane, and returns that plane. The curves are gathered into a set, so
        /// a curve shared by a section and a guide counts once. The result depends on whether
        /// IsPlanarSet produced a plane, not on its return value, and a set not of standalone
        /// curves gives false.
        /// </summary>
        public bool IsPlanarLoftSet(out IPlane loftSetPlane)
        {
            loftSetPlane = null;
            if (!IsOfStandaloneCurves)
                return false;

            Set<ITrimmedCurve> tCurves = new Set<ITrimmedCurve>();
            for (int i = 0; i < Sections.Count; i++)
            {
                ILoftSection sec = Sections[i];
                ICollection<ITrimmedCurve> tCurvesOfSection = new List<ITrimmedCurve>();
                foreach (Pair<ITrimmedCurve, object> elem in sec.StandaloneCurves)
                    tCurvesOfSection.Add(elem.First);

                tCurves.AddRange(tCurvesOfSection);

                if (IsWithInnerStandaloneCurves)
                {
                    tCurvesOfSection = new List<ITrimmedCurve>();
                    foreach (Pair<ITrimmedCurve, object> elem in sec.StandaloneCurvesInner)
                        tCurvesOfSection.Add(elem.First);

                    tCurves.AddRange(tCurvesOfSection);
                }
            }

            for (int i = 0; (GuideCurves != null) && (i < GuideCurves.Count); i++)
            {
                IList<ITrimmedCurve> curvesOfGuides = GuideCurves[i].First.AllTcurvesInGuide;
                tCurves.AddRange(curvesOfGuides);
            }

            TrimmedCurve.IsPlanarSet(tCurves, out loftSetPlane);
            if (loftSetPlane == null)
                return false;

            return true;
        }
    }
}
