/*
 * Decides whether a face is a fillet (blend) and measures its radius. GetFilletInfo computes a
 * FilletInfo once per face and stores it on the face, or on the master of a TransformedFace.
 * CreateFilletInfo tries the triangular, cylinder, cone, torus, sphere, ruled and general-surface
 * recognizers in turn, and FinalCheck validates each candidate using spring fins, common lost
 * support or UV-grid curves. A FilletFace wraps a face whose info reported a fillet and answers
 * radius queries from that info, sampling the surface when the radius varies. The remaining static
 * helpers reuse the same info and spring-fin search to classify fins and edges, find support
 * faces, and recognize 2D vertex blends and fillet rings.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Geometry;
using OblaLio.Collections;

namespace OblaLio.Modeler
{
    /// <summary>
    /// Instances are created only by GetFilletFace, so a FilletFace wraps a face whose computed
    /// info reported IsFillet when it was built. The instance keeps just the face and reads
    /// everything else from that face's FilletInfo on demand.
    /// </summary>
    public class FilletFace
    {
        /// <summary>
        /// The wrapped face as passed to GetFilletFace; every instance property reads through it,
        /// so results follow whatever FilletInfo the face currently holds.
        /// </summary>
        private readonly IFace face;

        /// <summary>
        /// Tight tolerance of 2E-4. It compares the first two triangular-corner radii and is the
        /// mid-span absolute margin in MeasureSurfaceRadius; other call sites scale it by 0.1 or
        /// 0.01.
        /// </summary>
        private static double Tolerance
        {
            get { return 2E-4; }
        }

        /// <summary>
        /// Looser tolerance of 1E-2, used only when the first and third radius of a triangular
        /// corner face are compared.
        /// </summary>
        private static double MidTolerance
        {
            get { return 1E-2; }
        }

        private FilletFace(IFace face)
        {
            this.face = face;
        }

        public IFace Face
        {
            get { return face; }
        }

        /// <summary>
        /// True when the parameter direction the fillet runs along is periodic on the surface; for
        /// a corner, which runs along both U and V, either direction being periodic is enough.
        /// </summary>
        public bool IsPeriodic
        {
            get
            {
                bool isPeriodic = false;
                if (IsAlongU && Face.ParameterizationU.IsPeriodic)
                {
                    isPeriodic = true;
                }

                if (IsAlongV && Face.ParameterizationV.IsPeriodic)
                {
                    isPeriodic = true;
                }

                return isPeriodic;
            }
        }

        /// <summary>
        /// Same rule as IsPeriodic, but it asks whether the face's own range in that direction
        /// covers a full period instead of whether the parameterization is periodic at all.
        /// </summary>
        public bool IsFullPeriod
        {
            get
            {
                bool isFullPeriod = false;
                if (IsAlongU && Face.ParameterizationU.IsFullPeriod(Face.ParameterizationU.Range))
                {
                    isFullPeriod = true;
                }

                if (IsAlongV && Face.ParameterizationV.IsFullPeriod(Face.ParameterizationV.Range))
                {
                    isFullPeriod = true;
                }

                return isFullPeriod;
            }
        }

        public bool IsConstant
        {
            get { return Info.BlendRadius.IsConstant; }
        }

        /// <summary>
        /// Concave means a negative signed radius. The recognizers negate the radius for reversed
        /// faces, and the sampling methods give it a negative sign whenever the adjusted normal
        /// points toward the arc centre.
        /// </summary>
        public bool IsConcave
        {
            get { return Accuracy.LengthIsNegative(SignedRadius); }
        }

        /// <summary>
        /// Reads the info already stored on the wrapped face without computing it; GetFilletInfo is
        /// the method that creates and stores it.
        /// </summary>
        public IFilletInfo Info
        {
            get { return face.FilletInfo; }
        }

        public IBlendRadius BlendRadius
        {
            get { return Info.BlendRadius; }
        }

        /// <summary>
        /// Magnitude of SignedRadius, so a concave fillet with signed radius -3 reports 3.
        /// </summary>
        public double Radius
        {
            get { return Math.Abs(SignedRadius); }
        }

        /// <summary>
        /// For a variable radius the result is the mean of the fillet points' signed radii: points
        /// of -2 and -4 give -3. With no fillet points the sum stays 0 and the division is skipped,
        /// so 0 is returned.
        /// </summary>
        public double SignedRadius
        {
            get
            {
                if (BlendRadius.IsConstant)
                    return BlendRadius.SignedRadius;
                double radius = 0;
                double n = BlendRadius.NumberOfFilletPoints;
                foreach (IFilletPoint filletPoint in BlendRadius.FilletPoints)
                {
                    radius += filletPoint.SignedRadius;
                }

                if (n > 0)
                    radius /=  n;

                return radius;
            }
        }

        public bool IsAlongU
        {
            get { return Info.IsAlongU; }
        }

        public bool IsAlongV
        {
            get { return Info.IsAlongV; }
        }

        public bool IsFillet
        {
            get { return Info.IsFillet; }
        }

        public bool IsCorner
        {
            get { return Info.IsCorner; }
        }

        /// <summary>
        /// Null faces and planes are rejected before GetFilletInfo is reached, so no info is
        /// computed for them on this path. Every other face gets its info computed and stored as a
        /// side effect.
        /// </summary>
        public static bool IsFilletFace(IFace face)
        {
            if (face == null)
                return false;

            if (face.SurfaceType == SurfaceType.Plane)
                return false;

            return GetFilletInfo(face).IsFillet;
        }

        /// <summary>
        /// Unlike IsFilletFace, there is no null test, so face must be non-null. On success the
        /// wrapper holds the face as passed, even a TransformedFace whose info GetFilletInfo stored
        /// on its master.
        /// </summary>
        public static bool GetFilletFace(IFace face, out FilletFace filletFace)
        {
            if (GetFilletInfo(face).IsFillet)
            {
                filletFace = new FilletFace(face);
                return true;
            }

            filletFace = null;
            return false;
        }

        /// <summary>
        /// Computes the classification lazily and memoizes it on the face: the first call runs
        /// CreateFilletInfo and stores the result, and later calls return the stored object. A
        /// TransformedFace is replaced by its Master first, so transformed copies read the master's
        /// result.
        /// </summary>
        public static IFilletInfo GetFilletInfo(IFace face)
        {
            TransformedFace transformedFace = face as TransformedFace;
            if (transformedFace != null)
            {
                face = transformedFace.Master;
            }

            IFilletInfo info = face.FilletInfo;
            if (info == null)
            {
                FilletInfo createdInfo = CreateFilletInfo(face);
                // Storing the result, NonFillet included, means later calls for this face skip
                // recognition entirely.
                face.FilletInfo = createdInfo;
                info = createdInfo;
            }

            return info;
        }

        /// <summary>
        /// Runs the recognizers in a fixed order and returns the first definite answer. Each
        /// surface-specific recognizer returns null for faces of another surface kind, so the first
        /// matching kind decides. A NonFillet from the ruled-surface test is not final, and the
        /// general surface sampler still runs after it. Planes and system-generated surfaces never
        /// reach any recognizer.
        /// </summary>
        private static FilletInfo CreateFilletInfo(IFace face)
        {
            if (face.SurfaceType == SurfaceType.Plane || face.SurfaceType == SurfaceType.SystemGenerated)
            {
                return FilletInfo.NonFillet;
            }

            // A degenerate edge anywhere rejects the face, and a seam edge rejects it unless the
            // face is flagged as a native fillet. finCount counts fins over all loops, not
            // distinct edges.
            bool nativeFillet = face.NativeFillet;
            int finCount = 0;
            foreach (ILoop loop in face.Loops)
            {
                foreach (IFin fin in loop.Fins)
                {
                    IEdge edge = fin.Edge;
                    finCount++;
                    if (edge.IsDegenerate)
                        return FilletInfo.NonFillet;
                    if (!nativeFillet && EdgeHelper.EdgeIsSeam(edge))
                        return FilletInfo.NonFillet;
                }
            }

            // A face with zero or one fin is rejected before any geometric test.
            if (finCount < 2)
                return FilletInfo.NonFillet;

            FilletInfo filletInfo = null;
            // Three-fin Modeler faces are tried as corner blends first.
            // CreateInfoForTriangluarFace returns true only when it has reached a decision; on
            // false the general recognizers below still run.
            if (finCount == 3 && face.SurfaceType == SurfaceType.Modeler &&
                CreateInfoForTriangluarFace(face, finCount, ref filletInfo))
            {
                return filletInfo;
            }

            filletInfo = CreateInfoForCylinder(face);
            if (filletInfo != null)
            {
                return filletInfo;
            }

            filletInfo = CreateInfoForCone(face);
            if (filletInfo != null)
            {
                return filletInfo;
            }

            filletInfo = CreateInfoForTorus(face);
            if (filletInfo != null)
            {
                return filletInfo;
            }

            filletInfo = CreateInfoForSphere(face);
            if (filletInfo != null)
            {
                return filletInfo;
            }

            // A NonFillet from the ruled test, whether from a stride face or from its FinalCheck,
            // is not returned here, so the general-surface sampler still gets its chance.
            filletInfo = CreateInfoForRuledSurface(face);
            if (filletInfo != null && filletInfo != FilletInfo.NonFillet)
            {
                return filletInfo;
            }

            filletInfo = CreateInfoForModelerSurface(face);
            if (filletInfo != null)
            {
                return filletInfo;
            }
            
            return FilletInfo.NonFillet;
        }


        /// <summary>
        /// Decides whether a three-sided Modeler face is a corner blend whose three boundary curves
        /// are arcs of nearly one radius. It returns true with filletInfo set when the answer is
        /// definite, either NonFillet or an AlongUandV corner, and false to let CreateFilletInfo
        /// try the other recognizers. One scan over the edges classifies each neighbour, flags
        /// smooth spring candidates and records the radii of circular edges; later steps use those
        /// collections.
        /// </summary>
        private static bool CreateInfoForTriangluarFace(IFace face, int finCount, ref FilletInfo filletInfo)
        {
            if (face.SurfaceType != SurfaceType.Modeler)
                return false;

            bool nativeFillet = face.NativeFillet;
            BoxUV bb = face.BoxUV;
            int singularCount = 0;
            // notIgnoringSprings holds edges that cannot be discounted as circular springs,
            // secsMayBeSpring every smooth spring candidate, curveRadiusMap radii only for edges
            // MeasureCurveRadius accepted, and edgeAdjFaceMap the neighbour found across each
            // edge.
            List<IEdge> notIgnoringSprings = new List<IEdge>();
            List<IEdge> secsMayBeSpring = new List<IEdge>();
            IDictionary<IEdge, double> curveRadiusMap = new Dictionary<IEdge, double>();
            IDictionary<IEdge, IFace> edgeAdjFaceMap = new Dictionary<IEdge, IFace>();

            IList<IEdge> filletEdges = new List<IEdge>();
            foreach (IEdge edge in face.Edges)
            {
                IFace adjFace = face.GetAdjacentFace(edge);
                // Null means the neighbour's fillet status is unknown: there is no adjacent face,
                // or it is another three-edge Modeler face without stored info, which is left
                // unclassified here.
                bool? adjIsFillet = null;
                if (adjFace != null)
                {
                    edgeAdjFaceMap[edge] = adjFace;

                    // Info already stored on the neighbour is used as is. Otherwise a neighbour
                    // that is not itself a three-edge Modeler face has its info computed through
                    // GetFilletFace, which also stores it on that face.
                    if (adjFace.FilletInfo != null)
                    {
                        if (adjFace.FilletInfo.IsFillet)
                        {
                            filletEdges.Add(edge);
                            adjIsFillet = true;
                        }
                        else
                        {
                            adjIsFillet = false;
                        }
                    }
                    else if (adjFace.Edges.Count != 3 || adjFace.SurfaceType != SurfaceType.Modeler)
                    {
                        FilletFace adjFillet = null;
                        if (GetFilletFace(adjFace, out adjFillet) && adjFillet != null &&
                                    adjFillet.Info != null && adjFillet.Info.IsFillet)
                        {
                            filletEdges.Add(edge);
                            adjIsFillet = true;
                        }
                        else
                        {
                            adjIsFillet = false;
                        }
                    }
                }

                // The regular-smoothness test is used here; the relaxed test, which accepts
                // smoothness at one end only, is applied later to a single remaining edge.
                bool mayBeSpring = IsPossibleSpring(edge, true, out var reltParameterOnSpring);
                if (mayBeSpring)
                {
                    secsMayBeSpring.Add(edge);
                    // A smooth edge starting and ending at the same vertex makes this test decline
                    // with false, leaving the face to the other recognizers.
                    if (edge.Start == edge.End)
                    {
                        return false;
                    }
                }

                double radius = 0;
                bool circular = MeasureCurveRadius(edge, out radius);
                if (circular)
                {
                    curveRadiusMap[edge] = radius;
                }

                // An edge is discounted only when it is a smooth spring, circular, and its
                // neighbour is not known to be a non-fillet. A circular smooth edge beside an
                // unclassified neighbour is discounted; the same edge beside a known non-fillet is
                // kept.
                if (!mayBeSpring || !circular || (adjIsFillet.HasValue && !adjIsFillet.Value))
                {
                    notIgnoringSprings.Add(edge);
                }


                if (mayBeSpring && !circular)
                {
                    singularCount++;
                }
            }

            // Without any smooth spring candidate, a non-native three-sided face is decided
            // NonFillet; native fillets continue to the radius test.
            if (secsMayBeSpring.Count == 0 && !nativeFillet)
            {
                filletInfo = FilletInfo.NonFillet;
                return true;
            }

            // With exactly one non-discounted edge, if that edge fails the relaxed spring test or
            // is not circular, the face is kept only when some discounted edge borders a known
            // fillet that is not itself three-sided.
            if (notIgnoringSprings.Count == 1)
            {
                double relPar = 0;
                bool isPossibleSpring = IsPossibleSpring(notIgnoringSprings[0], false, out relPar);
                bool isCircular = curveRadiusMap.ContainsKey(notIgnoringSprings[0]);
                if (!isPossibleSpring || !isCircular)
                {
                    bool isInfoFillet = false;
                    foreach (IEdge edge in face.Edges)
                    {
                        if (!notIgnoringSprings.Contains(edge))
                        {
                            IFace adjFace = null;

                            if (edgeAdjFaceMap.TryGetValue(edge, out adjFace) && adjFace.Edges.Count == 3)
                            {
                                continue;
                            }
                            else if (filletEdges.Contains(edge))
                            {
                                isInfoFillet = true;
                                break;
                            }
                        }
                    }

                    if (!isInfoFillet)
                    {
                        filletInfo = FilletInfo.NonFillet;
                        return true;
                    }
                }
            }

            bool isParamReversed = ((face.IsReversed)) ? true : false;
            // sign is -1 for reversed faces, so the stored radius is negative there, as in the
            // cylinder, torus and sphere recognizers.
            int sign = isParamReversed ? -1 : +1;
            // The corner test needs exactly three circular edges. In the map's enumeration order,
            // the first two radii must agree within Tolerance and the first and third within the
            // looser MidTolerance; the first radius becomes the corner radius.
            List<double> radii = new List<double>(curveRadiusMap.Values);
            if((radii.Count == 3) && Accuracy.WithinTolerance(radii[0], radii[1], Tolerance, 1e-1 * Tolerance) &&
                Accuracy.WithinTolerance(radii[0], radii[2], MidTolerance, 1e-1 * Tolerance))
            {
                filletInfo = new FilletInfo(bb, radii[0] * sign, FilletType.AlongUandV);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Treats a partial cylinder as a constant-radius fillet along V, with the U span as the
        /// swept angle. It returns null for non-cylinders so CreateFilletInfo moves on, NonFillet
        /// for a full turn or an opening under one degree, and otherwise the FinalCheck result.
        /// Openings under twelve degrees face extra rejection tests.
        /// </summary>
        private static FilletInfo CreateInfoForCylinder(IFace face)
        {
            if (face.GetSurface<ICylinder>() is ICylinder cylinder)
            {
                BoxUV bb = face.BoxUV;
                int sign = (face.IsReversed) ? -1 : 1;
                double delta = bb.IntervalU.Span;

                // A swept angle of a full turn or more is rejected: a complete cylinder is not a
                // fillet.
                if (!Accuracy.AngleIsNegative(delta - Math.PI - Math.PI))
                {
                    return FilletInfo.NonFillet;
                }

                double angleDegree = AngleHelper.ToDegrees(delta);
                // Let's make sure the angle is more than a degree.
                if (angleDegree < 1.0)
                {
                    return FilletInfo.NonFillet;
                }

                // The full-round flag is computed before FinalCheck so that check sees it;
                // FinalCheck can still set it later for native fillets.
                bool fullRound = IsPossibleConicFullRound(face);
                FilletInfo curFilletInfo = new FilletInfo(bb, cylinder.Radius * sign, FilletType.AlongV, fullRound);
                curFilletInfo = FinalCheck(face, curFilletInfo, false);

                // The rejection tests run only for accepted fillets below twelve degrees. The
                // fillet is kept if either size test passes; otherwise it is rejected only when a
                // sharp spring edge meets its neighbours at more than 45 degrees.
                if (curFilletInfo.IsFillet && angleDegree < 12.0)
                {
                    // check the false positives
                    double h = Math.Sin(delta / 2.0);
                    // h equals R·sin²(δ/2). For R = 10 and δ = 0.1 rad, sin 0.05 ≈ 0.049979, so h
                    // ≈ 0.02498, above 1.5e-4, and the fillet is kept. For R = 1 and δ = 0.02, h ≈
                    // 1e-4, so the next test decides.
                    h = cylinder.Radius * h * h;

                    // the size of our holes will be larger than our accuracy (h > 1.5 micron)
                    if (h > 1.5e-4)
                    {
                        return curFilletInfo;
                    }

                    // if blend width / blend height > 10
                    if (delta * cylinder.Radius / bb.IntervalV.Span > 10.0)
                    {
                        // Kept by the width-to-height test, which divides the arc length δ·R by
                        // the V span: δ = 0.02, R = 1 and a V span of 0.001 give 20, above 10.
                        return curFilletInfo;
                    }

                    // get initial springs
                    IFin leftSpr, rightSpr;
                    bool finsFound;
                    // Reads the spring fins that TryFindSpringFins, reached through FinalCheck,
                    // cached on this info. If nothing is cached or no spring was found, the fillet
                    // is kept.
                    if (curFilletInfo.TryGetCachedSpringFins(face, out leftSpr, out rightSpr, out finsFound) && finsFound)
                    {
                        // measure the angle between faces
                        double angleLeftSide = 0.0, angleRightSide = 0.0;
                        double maxSideAngle = 0.0;

                        // Only one sharp spring with a measurable dihedral angle is used. The
                        // right spring is tried only when the left one is missing, smooth or
                        // unmeasurable.
                        if (leftSpr != null && !leftSpr.Edge.IsSmooth &&
                            EdgeHelper.TryGetAngleBetweenAdjacentFaces(leftSpr.Edge, true,
                                out angleLeftSide, out angleRightSide))
                        {
                            maxSideAngle = Math.Max(Math.Abs(angleLeftSide), Math.Abs(angleRightSide));
                        }
                        else if (rightSpr != null && !rightSpr.Edge.IsSmooth &&
                            EdgeHelper.TryGetAngleBetweenAdjacentFaces(rightSpr.Edge, true,
                                out angleLeftSide, out angleRightSide))
                        {
                            maxSideAngle = Math.Max(Math.Abs(angleLeftSide), Math.Abs(angleRightSide));
                        }

                        // A sharp spring whose face angles exceed π/4 (45 degrees) turns the
                        // narrow cylinder into a NonFillet.
                        if (maxSideAngle > Math.PI / 4)
                        {
                            return FilletInfo.NonFillet;
                        }
                    }
                }

                return curFilletInfo;
            }

            return null;
        }

        /// <summary>
        /// Recognizes cone patches. A zero half-angle cone becomes a constant fillet along V with
        /// the cone's radius, and a possible full round gets a zero-radius info. Any other cone of
        /// at least ten degrees becomes a variable fillet with two points, taken from the distances
        /// to the axis measured on its cross edges. Non-cones return null, and every built
        /// candidate passes through FinalCheck.
        /// </summary>
        private static FilletInfo CreateInfoForCone(IFace face)
        {
            if (face.GetSurface<ICone>() is ICone cone)
            {
                BoxUV bb = face.BoxUV;
                // Unlike the cylinder test, the span is made absolute before the full-turn check.
                double delta = Math.Abs(bb.IntervalU.Span);
                // Check complete round.
                if (!Accuracy.AngleIsNegative(delta - Math.PI - Math.PI))
                {
                    return FilletInfo.NonFillet;
                }

                int sign = (face.IsReversed) ? -1 : 1;
                bool rightCylinder = Accuracy.AngleIsZero(cone.HalfAngle);
                bool fullRound = IsPossibleConicFullRound(face);
                FilletInfo curFilletInfo = null;
                if (rightCylinder)
                {
                    curFilletInfo = new FilletInfo(bb, cone.Radius * sign, FilletType.AlongV, fullRound);
                }
                else if (fullRound)
                {
                    curFilletInfo = new FilletInfo(bb, 0.0, FilletType.AlongV, fullRound);
                }
                else
                {
                    // Non-Test for small angles.
                    if (AngleHelper.ToDegrees(delta) < 10)
                    {
                        return FilletInfo.NonFillet;
                    }
                    // Trackers for cross edges (slope of 1 or more): the smallest distance from
                    // the axis at an edge's lowest axial position, the largest at its highest, and
                    // the midpoint of the edge that produced each. isCrossEdgeSmooth records
                    // whether some along-edge is tangent to an analytic face or to a fillet
                    // Modeler face with more than three edges.
                    double maxDimTangentPlane = double.NegativeInfinity;
                    double minDimFilletCrossSection = double.PositiveInfinity;
                    Point3D minDimFilletCrossSectionPos = Point3D.UnDefined;
                    Point3D maxDimFilletCrossSectionPos = Point3D.UnDefined;
                    bool isCrossEdgeSmooth = false;
                    foreach (IEdge edge in face.Edges)
                    {
                        double slope = 0.0, minR = 0.0, maxR = 0.0;
                        if (!MeasureEdgeOnConicFace(edge, face, out slope, out minR, out maxR))
                        {
                            return FilletInfo.NonFillet;
                        }

                        // A slope below 1 marks an edge whose approximate travel around the axis
                        // is shorter than its slant length, so it runs mostly along the cone; such
                        // edges must be smooth or the face is rejected.
                        if (slope < 1.0)
                        {
                            // If Smooth fillet, must have one smooth edge.
                            if (!EdgeHelper.EdgeIsSmooth(edge))
                            {
                                return FilletInfo.NonFillet;
                            }

                            if (!isCrossEdgeSmooth)
                            {
                                IFace adjFace = EdgeHelper.GetNeighborFace(edge, face);
                                if (adjFace != null)
                                {
                                    SurfaceType adjFaceType = adjFace.SurfaceType;
                                    // Tangent with base Face is OK.
                                    if (adjFaceType == SurfaceType.Cone || adjFaceType == SurfaceType.Cylinder ||
                                       adjFaceType == SurfaceType.Sphere || adjFaceType == SurfaceType.Torus)
                                    {
                                        isCrossEdgeSmooth = true;
                                    }
                                    // Tangent with Loft-Bases or ruled Faces may be accepted.
                                    else if (adjFaceType == SurfaceType.Modeler && adjFace.Edges.Count > 3)
                                    {
                                        if (IsFilletFace(adjFace))
                                        {
                                            isCrossEdgeSmooth = true;
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            // maybe on the vertical plane
                            if (edge.StartVertexPoint.IsInVicinity(edge.EndVertexPoint, edge.Precision))
                                return FilletInfo.NonFillet;
                            // A closed cross edge has already rejected the face above; any other
                            // cross edge feeds its end radii and midpoint into the trackers.
                            if (minR < minDimFilletCrossSection)
                            {
                                minDimFilletCrossSection = minR;
                                minDimFilletCrossSectionPos = edge.MidPoint;
                            }

                            if (maxR > maxDimTangentPlane)
                            {
                                maxDimTangentPlane = maxR;
                                maxDimFilletCrossSectionPos = edge.MidPoint;
                            }
                        }
                    }

                    // Rejects the face when even the smallest cross radius exceeds the largest
                    // radius times the swept angle, and some along-edge is tangent to a suitable
                    // face. Example: δ = 0.5 rad and a largest radius of 8 give 4, so a smallest
                    // radius of 5 rejects.
                    if (minDimFilletCrossSection > maxDimTangentPlane * delta && isCrossEdgeSmooth)
                    {
                        return FilletInfo.NonFillet;
                    }

                    // Both midpoints are projected onto the face and their V parameters normalized
                    // to the box: V = 7 in an interval starting at 5 with span 4 gives proportion
                    // 0.5. These proportions place the two fillet points of the variable radius.
                    double parMid = face.ProjectPoint(maxDimFilletCrossSectionPos).Param.V;
                    parMid = (parMid - face.BoxUV.IntervalV.Start) / face.BoxUV.IntervalV.Span;

                    double par = face.ProjectPoint(minDimFilletCrossSectionPos).Param.V;
                    par = (par - face.BoxUV.IntervalV.Start) / face.BoxUV.IntervalV.Span;

                    List<IFilletPoint> pnts = new List<IFilletPoint>();
                    pnts.Add(new FilletPoint(face, false, parMid, maxDimTangentPlane));
                    pnts.Add(new FilletPoint(face, false, par, minDimFilletCrossSection));
                    curFilletInfo = new FilletInfo(bb, pnts, FilletType.AlongV);
                }

                return FinalCheck(face, curFilletInfo, false);
            }

            return null;
        }
        /// <summary>
        /// Measures how an edge winds around the cone axis. slope approximates the distance
        /// travelled around the axis, the accumulated angle times the mean end radius, divided by
        /// the slant length. minR and maxR are the distances from the axis at the lowest and
        /// highest axial positions. Returns false without a cone or a usable polyline, leaving
        /// slope at 10.
        /// </summary>
        private static bool MeasureEdgeOnConicFace(IEdge edge, IFace conicFace, out double slope, out double minR,
                                        out double maxR)
        {
            const double InfiniteSlopeValue = 100000.0;
            slope = 10.0;
            minR = 0.0;
            maxR = 0.0;

            ICone cone = conicFace.GetGeometry<ICone>();
            if (cone == null)
            {
                return false;
            }

            ILine axis = cone.Axis;
            ICircle circle = edge.GetCurve<ICircle>();
            if (circle != null)
            {
                // A circle whose direction is parallel to the axis lies across the cone. Its
                // radius serves as both end distances, and it gets the large InfiniteSlopeValue as
                // a pure cross edge.
                if (circle.Direction.IsParallelTo(axis.Direction))
                {
                    minR = circle.Radius;
                    maxR = circle.Radius;
                    slope = InfiniteSlopeValue;
                    return true;
                }
            }

            // At least two polyline points are needed to measure any rotation between samples.
            Point3D[] pnts = edge.GetPolyline(new PolylineAccuracy(7));
            if (pnts == null || pnts.Length < 2)
            {
                return false;
            }

            Direction firstSecantDir = Direction.Zero;
            double accumulatedAngle = 0.0;
            double minT = Double.PositiveInfinity;
            double maxT = Double.NegativeInfinity;
            for (int i = 0; i < pnts.Length; i++)
            {
                ICurveEvaluation result = axis.ProjectPoint(pnts[i]);
                double t = result.Param;
                if (t > maxT)
                {
                    maxT = t;
                    maxR = Point3D.GetDistanceOfTwoPoints(pnts[i], result.Point);
                }

                if (t < minT)
                {
                    minT = t;
                    minR = Point3D.GetDistanceOfTwoPoints(pnts[i], result.Point);
                }

                Direction curSecantDir = (pnts[i] - result.Point).Direction;
                // The first sample only seeds the previous radial direction. Each later step adds
                // the clockwise angle between consecutive radial directions, viewed along the
                // axis.
                if (firstSecantDir == Direction.Zero)
                {
                    firstSecantDir = curSecantDir;
                }
                else
                {
                    double angle = 0.0;
                    if (Vector.TryGetAngleClockwiseViewedInDir(firstSecantDir, curSecantDir, axis.Direction, out angle))
                    {
                        // Clockwise angles above π are taken as the shorter turn the other way, so
                        // 350° becomes -10° and small back-and-forth steps cancel instead of
                        // adding up toward a full turn.
                        if (angle > Math.PI)
                        {
                            angle -= Math.PI + Math.PI;
                        }

                        accumulatedAngle += angle;
                    }

                    firstSecantDir = curSecantDir;
                }
            }

            accumulatedAngle = Math.Abs(accumulatedAngle);
            // height is the slant length, the axial extent divided by cos(half-angle). Example: an
            // accumulated angle of 0.5 rad, minR 4, maxR 6 and height 10 give slope 0.5·0.5·10/10
            // = 0.25, an along-edge.
            double height = (maxT - minT) / Math.Cos(cone.HalfAngle);

            // Check Infinite slope.
            if (height < Accuracy.LengthAccuracy)
            {
                // A near-zero slant length would put almost nothing in the denominator, so such an
                // edge is treated as a pure cross edge.
                slope = InfiniteSlopeValue;
            }
            else
            {
                slope = 0.5 * accumulatedAngle * (minR + maxR) / height;
            }

            return true;
        }

        /// <summary>
        /// Tori are fillets along U with the minor radius, signed for reversed faces. A zero major
        /// radius makes the torus a corner along both directions. IsPossibleTorusFullRound adds
        /// only the full-round flag and does not change the type rule. Returns null for non-tori.
        /// </summary>
        private static FilletInfo CreateInfoForTorus(IFace face)
        {
            if (face.GetSurface<ITorus>() is ITorus torus)
            {
                BoxUV bb = face.BoxUV;
                int sign = (face.IsReversed) ? -1 : 1;
                FilletInfo curFilletInfo = null;
                // Check complete round.
                if (IsPossibleTorusFullRound(face))
                {
                    FilletType ft = Accuracy.LengthIsZero(torus.MajorRadius) ? FilletType.AlongUandV : FilletType.AlongU;
                    curFilletInfo = new FilletInfo(bb, torus.MinorRadius * sign, ft, true);
                }
                else if (Accuracy.LengthIsZero(torus.MajorRadius))
                {
                    curFilletInfo = new FilletInfo(bb, torus.MinorRadius * sign, FilletType.AlongUandV);
                }
                else
                {
                    curFilletInfo = new FilletInfo(bb, torus.MinorRadius * sign, FilletType.AlongU);
                }

                return FinalCheck(face, curFilletInfo, false);
            }

            return null;
        }

        /// <summary>
        /// A sphere patch is proposed as a corner along U and V with the sphere's radius.
        /// FinalCheck keeps it only when SpringCount finds a smooth edge and every edge has a
        /// non-coincident neighbour.
        /// </summary>
        private static FilletInfo CreateInfoForSphere(IFace face)
        {
            if (face.GetSurface<ISphere>() is ISphere sphere)
            {
                BoxUV bb = face.BoxUV;
                int sign = (face.IsReversed) ? -1 : 1;
                FilletInfo curFilletInfo = new FilletInfo(bb, sphere.Radius * sign, FilletType.AlongUandV);
                return FinalCheck( face, curFilletInfo, false);
            }
            return null;
        }

        /// <summary>
        /// Tests a ruled surface for a constant radius. It first finds a planar iso-parameter
        /// curve, then cuts the surface with planes of that orientation at five positions and
        /// measures each single intersection curve; U is tried before V. Returns null for non-ruled
        /// faces, NonFillet for stride faces, and otherwise FinalCheck with the radius flag set, so
        /// finding no constant radius ends in NonFillet.
        /// </summary>
        private static FilletInfo CreateInfoForRuledSurface(IFace face)
        {
            if (!face.IsRuledSurface)
            {
                return null;
            }

            // Stride blends are intended for beam blends, which never cross Ends of beams.
            if (face is IStrideFace)
            {
                return FilletInfo.NonFillet;
            }

            double curvature;
            BoxUV bb = face.BoxUV;
            int sign = (face.IsReversed) ? -1 : 1;
            bool nativeFillet = face.NativeFillet;

            FilletInfo filletInfo = null;
            for (int i = 0; i < 2; i++)
            {
                bool alongU = (i == 0) ? true : false;
                IPlane guidePlane = null;
                // Part 1 --> Find guide curve that can lie on a plane.

                foreach (double param in Walk.Over(0.0, 1.0, 0.5))
                {
                    // The iso curve at this proportion is considered only when the surface radius
                    // across it is measurable. For non-native faces, MeasureSurfaceRadius enforces
                    // its angle and normal checks.
                    if (MeasureSurfaceRadius(face, sign, bb, param, alongU, !nativeFillet, !nativeFillet, out var radius))
                    {
                        double cParam = (alongU) ? bb.IntervalU[param] : bb.IntervalV[param];
                        ITrimmedCurve tc = null;
                        if (alongU)
                        {
                            tc = face.GetUParamCurve(cParam);
                        }
                        else
                        {
                            tc = face.GetVParamCurve(cParam);
                        }

                        // The first planar iso curve ends the search, and its plane's orientation
                        // becomes the cutting orientation.
                        if (tc != null && TrimmedCurve.IsPlanarSet(new List<ITrimmedCurve> { tc }, out guidePlane))
                        {
                            break;
                        }
                    }
                }

                if (guidePlane != null)
                {
                    // Part 2 --> Make Ribs on the working plane and measure some radius values. Align
                    // the working plane along the rule Direction.
                    Direction normDir = new Direction(guidePlane.Direction.UnitVector);
                    List<double> samples = new List<double>();
                    foreach (double param in Walk.Over(0.0, 0.25, 0.5, 0.75, 1.0))
                    {
                        double paramUorV = (alongU) ? bb.IntervalU[param] : bb.IntervalU[0.5];
                        double paramVorU = (alongU) ? bb.IntervalV[0.5] : bb.IntervalV[param];
                        guidePlane = new Plane(face.Evaluate(new ParamUV(paramUorV, paramVorU)).Point, normDir);

                        // Check Only one linear curve.
                        if (CollectionHelper.TryGetSingleMember(((ITrimmedSurface)face).IntersectSurface(guidePlane).
                            IntersectionCurves, out var matchingCurve))
                        {
                            // A cut counts only when the intersection yields exactly one curve
                            // that MeasureCurveRadius accepts; the value stored in curvature is
                            // that radius.
                            bool hasRadius = MeasureCurveRadius(matchingCurve.Curve, out curvature);
                            if (hasRadius)
                            {
                                samples.Add(curvature);
                            }
                        }
                    }

                    // At least four of the five cuts must succeed, and the spread must stay within
                    // a tenth of the smallest radius: 5.0, 5.1, 5.2 and 5.0 spread 0.2, within
                    // 0.5, and average 5.075.
                    if (samples.Count > 3)
                    {
                        double averageRadii = samples[0];
                        double minR = averageRadii;
                        double maxR = averageRadii;

                        for (int r = 1; r < samples.Count; r++)
                        {
                            minR = Math.Min(samples[r], minR);
                            maxR = Math.Max(samples[r], maxR);
                            averageRadii += samples[r];
                        }

                        averageRadii /= samples.Count;

                        if ((maxR - minR) <= minR / 10)
                        {
                            // Sampling along U yields a fillet running along V and vice versa; the
                            // first direction that passes stops the loop.
                            filletInfo = new FilletInfo(bb, averageRadii * sign, (alongU) ? FilletType.AlongV : FilletType.AlongU);
                            break;
                        }
                    }
                }
            }

            return FinalCheck(face, filletInfo, true);
        }
        /// <summary>
        /// General recognizer. It samples iso sections at five positions in each direction, fits a
        /// least-squares circle to twelve points of each, and looks for sections with nearly equal
        /// radii (a constant fillet). Failing that, it keeps low-deviation sections and builds a
        /// variable fillet from the two end sections. Native fillets without any match become a
        /// zero-radius corner. The result, possibly null, goes through FinalCheck.
        /// </summary>
        private static FilletInfo CreateInfoForModelerSurface(IFace face)
        {
            // A face whose single neighbour has an equal form is rejected before any sampling.
            if (CollectionHelper.TryGetSingleMember(face.AdjacentFaces, out var adjFace))
            {
                if (GeometryComparisonHelper.EqualForms(face, adjFace))
                {
                    return FilletInfo.NonFillet;
                }
            }
            int sign = (face.IsReversed) ? -1 : 1;
            // Sampling uses a UV box tightened to the face, while the FilletInfo objects built
            // below store face.BoxUV.
            BoxUV bb = FaceGeometry.TryTightenUVbox(face, true);
            bool nativeFillet = face.NativeFillet;
            // N = 12 gives the proportions i/11, that is 0, 0.0909, … 1, with both ends included.
            int N = 12;
            double[] testedParameters = new double[N];
            for (int i = 0; i < N; i++)
            {
                testedParameters[i] = (((double)i) + 0.0) / ((double)(N - 1));
            }

            List<SectionArcInfo>[] allSectionArcs = new List<SectionArcInfo>[2];
            for (int f = 0; f < 2; f++)
            {
                // Find appropriate arcs.
                allSectionArcs[f] = new List<SectionArcInfo>();
                // Pass f = 0 builds sections running in U at five V proportions, and f = 1 builds
                // sections running in V at five U proportions. uTest holds the fixed parameter in
                // either case.
                UorV uv = (f == 0) ? UorV.U : UorV.V;
                foreach (double param in Walk.Over(0.0, 0.25, 0.5, 0.75, 1.0))
                {
                    double uTest = (uv == UorV.V) ? bb.IntervalU[param] : bb.IntervalV[param];
                    List<Point3D> testPoints = new List<Point3D>();
                    foreach (double test in testedParameters)
                    {
                        ISurfaceEvaluation surfaceEvaluation = null;
                        if (uv == UorV.U)
                        {
                            surfaceEvaluation =
                                face.Evaluate(new ParamUV(bb.IntervalU[test], uTest));
                        }
                        else
                        {
                            surfaceEvaluation =
                                face.Evaluate(new ParamUV(uTest, bb.IntervalV[test]));
                        }

                        if (surfaceEvaluation != null)
                            testPoints.Add(surfaceEvaluation.Point);
                    }

                    // Only complete sections are fitted: every one of the twelve evaluations must
                    // have produced a point.
                    if (testPoints.Count >= N)
                    {
                        // A section collapsed to a single point is skipped.
                        if (testPoints.TrueForAll(point => point == testPoints[0]))
                        {
                            continue;
                        }

                        IPlane planeAttempt = null;
                        // The points are fitted first to a plane and then to a circle in that
                        // plane; if either fit fails, the section is skipped.
                        if (!LeastSquares.LeastSquaresPlane(testPoints, out planeAttempt, out var maxResidual))
                        {
                            continue;
                        }

                        if (!LeastSquares.LeastSquaresCircle(testPoints, planeAttempt, out var arc, out var rOffset,
                            out maxResidual))
                        {
                            continue;
                        }

                        // The circle fit's largest residual must not exceed 1% of the radius: a
                        // residual of 0.04 on radius 5 is 0.8% and passes, while 0.06 is 1.2% and
                        // fails.
                        double maxOffset = maxResidual / arc.Radius;
                        const double RESIDUAL_DEVIATION_RATIO = 1E-2;
                        if (maxOffset > RESIDUAL_DEVIATION_RATIO)
                        {
                            continue;
                        }

                        ParamUV param3D;
                        if (uv == UorV.V)
                        {
                            param3D = new ParamUV(bb.IntervalU[param], bb.IntervalV[0.5]);
                        }
                        else
                        {
                            param3D = new ParamUV(bb.IntervalU[0.5], bb.IntervalV[param]);
                        }

                        // The normal and point are taken at the middle of this section, with the
                        // other parameter held at proportion 0.5.
                        ISurfaceEvaluation surfaceEvalAtProportion = face.Evaluate(param3D);

                        const double RadiusTolerance = 0.25;
                        // For non-native faces the surface normal must lie nearly in the arc's
                        // plane; a |DirZ·normal| above 0.25 skips the section.
                        if (!nativeFillet)
                        {
                            if (Math.Abs(Vector.Dot(arc.DirZ,surfaceEvalAtProportion.Normal)) > RadiusTolerance)
                            {
                                continue;
                            }
                        }

                        // Calculate Radius.
                        double signedRadius = (sign * Vector.Dot(surfaceEvalAtProportion.Normal, surfaceEvalAtProportion.Point - arc.Origin) > 0.0) ? 
                            arc.Radius : -arc.Radius;

                        // The signed radius computed above is positive when the normal, flipped
                        // for reversed faces, points away from the arc centre. The AngleSpan and
                        // Deviation read below come from this record.
                        allSectionArcs[f].Add(new SectionArcInfo(param, signedRadius, rOffset, maxResidual));
                    }
                }
            }

            // Check if the Fillet is rolling - Bug 103.
            double averageLength = face.GetBoundingBox(Matrix.Identity).Diameter;

            // Constant candidates are keyed by their largest/smallest radius ratio, so iteration
            // yields the most uniform one first, and a later direction with an identical ratio
            // replaces the earlier entry. Variable candidates keep every accepted section's
            // proportion and radius under its fillet type.
            SortedDictionary<double, Pair<FilletType, double>> feasibleArcCandidates =
                new SortedDictionary<double, Pair<FilletType, double>>();
            MultiValueDictionary<FilletType, Pair<double, double>> feasibleArcCandidatesByParameterization =
                new MultiValueDictionary<FilletType, Pair<double, double>>();
            for (int i = 0; i < allSectionArcs.Length; i++)
            {
                var arcs = allSectionArcs[i];
                // A direction needs at least three fitted sections. Sections made along U (i = 0)
                // describe a fillet running along V.
                if (arcs.Count >= 3)
                {
                    FilletType filletType = (i == 0) ? FilletType.AlongV : FilletType.AlongU;

                    // The direction qualifies when some arc spans more than 0.1π and no arc
                    // reaches 0.9π.
                    var filteredCollection = ListHelper.Filter(arcs, arc => arc.AngleSpan > 0.1 * Math.PI);
                    if (filteredCollection.Count > 0)
                    {
                        if (arcs.TrueForAll(arc => arc.AngleSpan < 0.9 * Math.PI))
                        {
                            // get index of Sections with biggest radii
                            arcs.Sort((arcA, arcB) => ((Math.Abs(arcA.Radius) >= Math.Abs(arcB.Radius)) ? +1 : -1));
                            // After the sort by absolute radius, ascending, the tail holds the
                            // largest radius and the head the smallest.
                            double largestRadii = ListHelper.GetTail(arcs).Radius;
                            double smallestRadii = ListHelper.GetHead(arcs).Radius;

                            // Check for a constant radius.
                            double expectedRadii = Math.Abs(largestRadii) / Math.Abs(smallestRadii);

                            // Example: radii 4.9, 5.0, 5.1 and 5.2 give 5.2/4.9 ≈ 1.061, below
                            // 1.08, so the radius counts as constant.
                            const double ConstantRadiusThreshold = 1.08;

                            const double LargeRadiusRatio = 0.85;

                            if ((expectedRadii < ConstantRadiusThreshold))
                            {
                                double averageRadii = 0;

                                // The average skips the smallest and the largest arc, and three
                                // arcs leave at least one in between. For the example, (5.0 +
                                // 5.1)/2 = 5.05, which then takes the sign of the largest radius.
                                for (int j = 1; j < arcs.Count - 1; j++)
                                    averageRadii += Math.Abs(arcs[j].Radius);

                                averageRadii = averageRadii / ((double)(arcs.Count - 2));

                                averageRadii = (largestRadii < 0) ? -averageRadii : averageRadii;
                                // CheckCrossEdges can still veto the candidate on four-edged faces
                                // with a smooth cross edge meeting a plane.
                                bool topologyTestPassed = CheckCrossEdges(face, filletType, averageRadii);
                                if (topologyTestPassed)
                                {
                                    feasibleArcCandidates[expectedRadii] =
                                        new Pair<FilletType, double>(filletType, averageRadii);
                                }
                            }
                            else
                            if (!(Math.Abs(smallestRadii) / averageLength > LargeRadiusRatio))
                            {
                                // if deviation is small ignore outliers
                                var flatFilletsFilteredByResidual = ListHelper.Filter(arcs,
                                    arc => arc.Deviation / Math.Abs(arc.Radius) < 0.005);
                                // Reached only when the smallest radius is at most 0.85 of the
                                // bounding-box diameter; a radius of 9 on a face of diameter 10
                                // (0.9) is dropped. Only sections whose deviation is below 0.5% of
                                // their radius become fillet points.
                                if (flatFilletsFilteredByResidual.Count > 0)
                                {
                                    foreach (var flatFillet in flatFilletsFilteredByResidual)
                                    {
                                        feasibleArcCandidatesByParameterization.Add(filletType,
                                            new Pair<double, double>(flatFillet.Proportion, flatFillet.Radius));
                                    }
                                }
                            }
                        }
                    }
                }
            }

            bool feasibleArcCandidatesFound = false;
            FilletInfo curFilletInfo = null;

            // The first entry, the one with the lowest radius ratio, becomes a constant-radius
            // fillet.
            if (feasibleArcCandidates.Count > 0)
            {
                foreach (KeyValuePair<double, Pair<FilletType, double>> pair in feasibleArcCandidates)
                {
                    feasibleArcCandidatesFound = true;
                    curFilletInfo = new FilletInfo(face.BoxUV, pair.Value.Second,
                        pair.Value.First);
                    break;
                }
            }
            else if (feasibleArcCandidatesByParameterization.KeyCount > 0)
            {
                // Only the first fillet type in the dictionary is used. Its points at proportions
                // 0 and 1 give the two ends, and an end with no section gets radius 0.
                foreach (
                    var feasibleArcCandidatesByParameterizationInfo in feasibleArcCandidatesByParameterization)
                {
                    IDictionary<double, double> parameterToRadius = new Dictionary<double, double>();
                    foreach (Pair<double, double> info in feasibleArcCandidatesByParameterizationInfo.Value)
                    {
                        parameterToRadius.Add(info.First, info.Second);
                    }

                    List<IFilletPoint> filletPnts = new List<IFilletPoint>();
                    double radius = parameterToRadius.ContainsKey(0.0) ? parameterToRadius[0.0] : 0.0;
                    filletPnts.Add(new FilletPoint(face,
                        feasibleArcCandidatesByParameterizationInfo.Key == FilletType.AlongU, 0.0, radius));
                    radius = parameterToRadius.ContainsKey(1.0) ? parameterToRadius[1.0] : 0;
                    filletPnts.Add(new FilletPoint(face,
                        feasibleArcCandidatesByParameterizationInfo.Key == FilletType.AlongU, 1.0, radius));

                    curFilletInfo = new FilletInfo(face.BoxUV, filletPnts,
                        feasibleArcCandidatesByParameterizationInfo.Key);
                    feasibleArcCandidatesFound = true;
                    break;
                }
            }
            else if (nativeFillet)
            {
                // Native fillets without fitted sections still become a zero-radius corner, which
                // FinalCheck then tests for springs.
                curFilletInfo = new FilletInfo(bb, 0.0, FilletType.AlongUandV);
            }
            
            // The found flag is set only when a candidate was built, so a null info on a Modeler
            // face goes on to the UV-grid checks inside FinalCheck.
            return FinalCheck(face, curFilletInfo, feasibleArcCandidatesFound);
        }

        /// <summary>
        /// Topology veto for a constant candidate. On a four-edged fillet along U or V, any fin
        /// crossing the fillet (infinite slope, or slope above 10 along the fillet direction) over
        /// a smooth edge whose partner face is a plane rejects it. Other fillet types and edge
        /// counts pass.
        /// </summary>
        private static bool
            CheckCrossEdges(IFace face, FilletType filletType, double
                radiusToUse)
        {
            if (face == null) return false;

            if (filletType != FilletType.AlongU && filletType != FilletType.AlongV) return true;
            if (face.Edges.Count != 4) return true;

            foreach (var loops in face.Loops)
            {
                foreach (var fin in loops.Fins)
                {
                    if (fin != null)
                    {
                        double slope = 0;
                        var status = FinHelper.DoGetFinSlope(fin, filletType == FilletType.AlongU, out slope);
                        if ((status == FinSlopeStatus.ErrorInfinite) ||
                            (status == FinSlopeStatus.NoError && slope > 10))
                        //its not aligned with edges to direction of fillet
                        {
                            IFin adjFin = null;
                            // Only smooth crossing edges are examined; a partner fin on a plane
                            // makes the candidate fail.
                            if (fin.Edge.IsSmooth)
                            {
                                var tmpFin = FinHelper.GetPartner(fin);
                                adjFin = tmpFin;
                                if (tmpFin != null && adjFin.Face.SurfaceType == SurfaceType.Plane)
                                    return false; //its not orthogonal, not good
                            }
                        }
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Validates a recognizer's candidate. A corner needs SpringCount above zero, and stride
        /// faces pass. Otherwise spring fins from TryFindSpringFins accept it, and native fillets
        /// may be upgraded to full round through FindCommonSupport. With no candidate or no
        /// springs, Modeler-type faces get the UV-grid checks, which may also build the info.
        /// Everything else is NonFillet. The returned object can be the caller's instance, modified
        /// in place.
        /// </summary>
        private static FilletInfo FinalCheck(IFace face, FilletInfo semiManufactured, bool checkByRadiiSucceeded)
        {
            if (face == null)
            {
                return FilletInfo.NonFillet;
            }

            FilletInfo curFilletInfo = semiManufactured;
            bool nativeFillet = face.NativeFillet;

            // A recognizer that measured radii but produced no candidate has already failed.
            if (curFilletInfo == null && checkByRadiiSucceeded)
            {
                return FilletInfo.NonFillet;
            }

            if (curFilletInfo != null)
            {
                if (curFilletInfo.IsAlongU && curFilletInfo.IsAlongV)
                {
                    // SpringCount is zero when the face has no smooth edge, has an edge without a
                    // neighbour, or coincides with a neighbour.
                    if (SpringCount(face) > 0)
                    {
                        return curFilletInfo;
                    }

                    return FilletInfo.NonFillet;
                }

                if (face is IStrideFace) 
                {
                    return curFilletInfo;
                }

                // Finding at least one spring is enough. When only one of the two was found, the
                // candidate is accepted without the native-fillet test.
                if (TryFindSpringFins(face, curFilletInfo, out IFin spr1, out IFin spr2))
                {
                    if (spr1 == null || spr2 == null)
                    {
                        return curFilletInfo;
                    }
                    // For a native fillet not yet full round whose lost-support fins share one
                    // surface, both springs must be among those fins and both must be smooth; the
                    // fillet is then flagged full round. A spring missing from the map keeps the
                    // candidate unchanged.
                    if (nativeFillet && !curFilletInfo.IsFullRound)
                    {
                        if (FindCommonSupport(face, out Dictionary<IFin, ISurface> finToSupp))
                        {
                            if (!finToSupp.ContainsKey(spr1))
                                return curFilletInfo;

                            if (!finToSupp.ContainsKey(spr2))
                                return curFilletInfo;

                            if (!spr1.Edge.IsSmooth)
                                return FilletInfo.NonFillet;

                            if (!spr2.Edge.IsSmooth)
                                return FilletInfo.NonFillet;
                            curFilletInfo.IsFullRound = true;
                        }
                    }
                    return curFilletInfo;
                }
            }

            // Reached with no candidate or when no spring was found; only Modeler-type surfaces
            // get the UV-grid checks.
            if (face.SurfaceType == SurfaceType.Modeler)
            {

                // maybe UV-Grid check can approve our semi-fixed Result.

                SurfaceHelper.uvGridRes result = CheckByUVGridSimple(face, ref curFilletInfo);
                
                bool fixed_result = false;
                // The simple check either defers to CheckByUVGrids, for non-IModelerSurface
                // geometry, or decides itself; any failed status ends in NonFillet.
                switch(result)
                {
                    case SurfaceHelper.uvGridRes.uvGrid_TO_BE_CHECKED: fixed_result = CheckByUVGrids(face, ref curFilletInfo);
                        break;
                    case SurfaceHelper.uvGridRes.uvGrid_CONDITION_MET_UPON_AND_SUCCEEDED: fixed_result = true;
                        break;
                    default:fixed_result=false;
                        break;
                }

                if (fixed_result)
                {
                    // If this is a flat transition surface, we want to change the fillet to be 'fullRound'.
                    if (!curFilletInfo.IsFullRound && IsPossibleImportedFullRound(face, curFilletInfo))
                    {
                        curFilletInfo.IsFullRound = true;
                    }

                    return curFilletInfo;
                }
            }

            return FilletInfo.NonFillet;
        }

        /// <summary>
        /// Fast UV-grid test on the iso curve that GetUVgridCurve reports as critical in the
        /// direction crossing the fillet; without info both directions are tried, V first. It
        /// succeeds when that open curve has a single grid parameter and both ends lie on edges
        /// whose neighbours are within five degrees of tangent to this face. Without info, a
        /// circular critical curve also builds a two-point info, and success then also requires
        /// IsPossibleImportedFullRound.
        /// </summary>
        private static SurfaceHelper.uvGridRes CheckByUVGridSimple(IFace face, ref FilletInfo filletInfo)
        {
            if (!face.IsGeometry<IModelerSurface>())
            {
                return SurfaceHelper.uvGridRes.uvGrid_TO_BE_CHECKED;
            }

            IList<UorV> uvToCheck = new List<UorV>();

            if (filletInfo == null)
            {
                uvToCheck.Add(UorV.V);
                uvToCheck.Add(UorV.U);
            }
            else
            {
                uvToCheck.Add(((filletInfo.IsAlongU) ? UorV.V : UorV.U));
            }

            // The status starts as failed and is raised only by the tangency test, so a face that
            // never reaches it reports failure.
            var result = SurfaceHelper.uvGridRes.uvGrid_CONDITION_MET_UPON_BUT_FAILED;

            foreach (UorV uv in uvToCheck)
            {
                ITrimmedCurve criticalCurve = null;
                IList<double> parameters = null;
                SurfaceHelper.uvGridRes fastResult = face.GetUVgridCurve(uv, out parameters, out criticalCurve);

                // Without existing info, only directions whose fast grid query itself succeeded
                // are examined.
                if (!(filletInfo != null) && !(fastResult.Equals(SurfaceHelper.uvGridRes.uvGrid_CONDITION_MET_UPON_AND_SUCCEEDED)))
                    continue;
                // The tangency test runs only for an open critical curve whose grid parameters all
                // equal the first one.
                if (criticalCurve != null && !TrimmedCurve.IsClosed(criticalCurve, Accuracy.LengthAccuracy))
                {
                    int differentParam = 0;
                    for (int i = 1; i < parameters.Count; i++)
                    {
                        if (!Accuracy.EqualDoubles(parameters[i], parameters[0]))
                        {
                            differentParam++;
                        }
                    }

                    if (differentParam == 0)
                    {
                        IEdge startF = null;
                        IEdge endT = null;
                        foreach (IEdge edge in face.Edges)
                        {
                            if ((startF == null) && (EdgeHelper.IsPointOnEdgeImplyingTolerance(edge, criticalCurve.StartPoint)))
                            {
                                startF = edge;
                                EdgeHelper.PrecisionWithVertices(edge);
                            }

                            if ((endT == null) && (EdgeHelper.IsPointOnEdgeImplyingTolerance(edge, criticalCurve.EndPoint)))
                            {
                                endT = edge;
                                EdgeHelper.PrecisionWithVertices(edge);
                            }

                            if (startF != null && endT != null)
                            {
                                break;
                            }
                        }

                        // tanVal is cos 5° ≈ 0.99619. A |dot| of the unit normals above it means
                        // the faces meet within five degrees of tangency, in either orientation.
                        const double tangentAngleDeg = 5.0;

                        // all normals at start and end points need to be close to tangent
                        if (startF != null && endT != null)
                        {
                            double tanVal = Math.Cos(AngleHelper.ToRadians(tangentAngleDeg));

                            IFace opposingFacePosition = null;
                            bool startIsTang = false;
                            // Only a manifold edge has a neighbour to compare; without one that
                            // end stays non-tangent and the test fails.
                            if (startF.Type == EdgeType.Manifold)
                            {
                                opposingFacePosition = EdgeHelper.GetNeighborFace(startF, face);
                            }

                            Direction secFaceNormal = FaceGeometry.Normal(face, criticalCurve.StartPoint);
                            if (opposingFacePosition != null)
                            {
                                Direction opposingNormal = FaceGeometry.Normal(opposingFacePosition,
                                    criticalCurve.StartPoint);
                                // check for tangency
                                if (Math.Abs(Vector.Dot(secFaceNormal, opposingNormal)) > tanVal)
                                {
                                    startIsTang = true;
                                }
                            }

                            IFace opposingFaceEnd = null;
                            bool endIsTang = false;
                            if (endT.Type == EdgeType.Manifold)
                            {
                                opposingFaceEnd = EdgeHelper.GetNeighborFace(endT, face);
                            }

                            secFaceNormal = FaceGeometry.Normal(face, criticalCurve.EndPoint);
                            if (opposingFaceEnd != null)
                            {
                                Direction opposingNormal =
                                    FaceGeometry.Normal(opposingFaceEnd, criticalCurve.EndPoint);
                                // check for tangency
                                if (Math.Abs(Vector.Dot(secFaceNormal, opposingNormal)) > tanVal)
                                {
                                    endIsTang = true;
                                }
                            }

                            if (startIsTang && endIsTang)
                            {
                                result = SurfaceHelper.uvGridRes.uvGrid_CONDITION_MET_UPON_AND_SUCCEEDED;
                            }
                        }
                    }

                    //if tangency is ok read fillet points and create FilletInfo
                    if ((result.Equals(SurfaceHelper.uvGridRes.uvGrid_CONDITION_MET_UPON_AND_SUCCEEDED)) &&
                        (filletInfo == null))
                    {
                        // A grid curve in U crosses a fillet running along V, hence the swapped
                        // type.
                        FilletType ft = (uv == UorV.U) ? FilletType.AlongV : FilletType.AlongU;

                        List<IFilletPoint> pnts = new List<IFilletPoint>();
                        ICircle circle = criticalCurve.GetCurve<ICircle>();
                        // The status is reset and raised again only if the new info passes
                        // IsPossibleImportedFullRound. A non-circular curve leaves it failed and
                        // the loop continues. The info stays assigned through the ref parameter
                        // even when the status is failed.
                        result = SurfaceHelper.uvGridRes.uvGrid_CONDITION_MET_UPON_BUT_FAILED;
                        if (circle != null)
                        {
                            for (int f = 0; f <= 1; f++)
                            {
                                double par = ((double)f);
                                double radius = circle.Radius;
                                IFilletPoint pnt = new FilletPoint(face, ft == FilletType.AlongU, par, radius);
                                pnts.Add(pnt);
                            }

                            filletInfo = new FilletInfo(face.BoxUV, pnts, ft);

                            if (IsPossibleImportedFullRound(face, filletInfo))
                            {
                                filletInfo.IsFullRound = true;
                                result = SurfaceHelper.uvGridRes.uvGrid_CONDITION_MET_UPON_AND_SUCCEEDED;
                            }
                            // exit
                            break;
                        }
                    }
                }
            }

            return result;
        }
        
        /// <summary>
        /// Thorough UV-grid test over the iso curves from MakeUVGrid. With existing info it runs
        /// one pass in the direction crossing the fillet. Without info it runs up to two passes, V
        /// then U, and the first direction that passes builds a two-point info from the first
        /// curve's radius. A pass needs every curve circular, exactly or by arc fit, and enough
        /// curves counted in lineCount and lwCnt.
        /// </summary>
        private static bool CheckByUVGrids(IFace face, ref FilletInfo filletInfo)
        {
            bool fixed_result = false;
            EditBlendHelper.MakeUVGrid(face, EmptyList<double>.Default, EmptyList<double>.Default, out IList<Pair<double, ITrimmedCurve>> resultsU, out IList<Pair<double, ITrimmedCurve>> resultsV);
            
            UorV? uvToCheckVsFilletInfo = null;
            byte count = 0;
            if (filletInfo != null)
            {
                // count becomes 1 here, so the do-while condition (count++ == 0) ends after a
                // single pass.
                uvToCheckVsFilletInfo = (((filletInfo != null) && (filletInfo.IsAlongU)) ? UorV.V : UorV.U);
                count++;
            }

            do
            {
                if (filletInfo == null)
                {
                    // first pass checks V, second pass checks U
                    uvToCheckVsFilletInfo = (uvToCheckVsFilletInfo == null) ? UorV.V : UorV.U;
                }

                IList<Pair<double, ITrimmedCurve>> criticalCurves = (uvToCheckVsFilletInfo == UorV.U)
                    ? resultsU
                    : resultsV;
                if (criticalCurves.Count == 0)
                {
                    count++;
                    continue;
                }

                int circularCount = 0;
                int lineCount = 0;
                int lwCnt = 0;

                // A non-circular curve may be refitted only when the face's edge and vertex
                // precision exceeds LengthAccuracy.
                double scaledAccuracy = face.GetEdgesVerticesPrecision();

                for (int i = 0; i < criticalCurves.Count; i++)
                {
                    bool startEndTangent = true;
                    ITrimmedCurve tc = criticalCurves[i].Second;
                    // A periodic curve ends the scan early; circularCount then falls short of the
                    // curve count and the pass fails.
                    if (TrimmedCurve.IsPeriodic(tc))
                        break;

                    if (tc.GetCurve<ICircle>() == null)
                    {
                        // A non-circle is accepted only when its polyline fits an arc or circle
                        // within the face precision. A fitted arc replaces the curve in the list,
                        // and the curve's ends no longer need to be tangent.
                        if (!Accuracy.LengthIsPositive(scaledAccuracy - Accuracy.LengthAccuracy) ||
                            !CurveSimplifyHelper.ArePointsMakeArcOrCircle(tc.GetPolyline(new PolylineAccuracy(1)), false, scaledAccuracy, out var arcFit, out var circleFit))
                        {
                            break;
                        }

                        if (arcFit != null)
                        {
                            criticalCurves[i] = new Pair<double, ITrimmedCurve>(criticalCurves[i].First, arcFit);
                        }
                        
                        lwCnt++;
                        //we do not want to accept weird curves
                        startEndTangent = false;
                    }

                    circularCount++;

                    bool isTangentToAnalyticFace;
                    // isPossible.First is the number of curve ends matched to edges, and
                    // isPossible.Second is the tangency of the last end tested.
                    Pair<int, bool> isPossible = IsTangentToNeighborFaces(face, tc, out isTangentToAnalyticFace);
                    if (!isTangentToAnalyticFace)
                    {
                        // For curves not flagged against analytic neighbours, lineCount counts
                        // those that were refitted, those whose last tested end was tangent, and
                        // those on a triangular face with at most one end matched.
                        if (!startEndTangent || isPossible.Second ||
                            (face.Edges.Count == 3 && isPossible.First <= 1))
                        {
                            lineCount++;
                        }
                    }
                }

                fixed_result = circularCount.Equals(criticalCurves.Count);
                if (fixed_result)
                {
                    // Pass rule: lineCount > 0 and lineCount + lwCnt of at least max(n − 2,
                    // ⌈n/2⌉). For n = 5 that is 3, for n = 2 it is 1, and for n = 6 it is 4.
                    if (lineCount == 0 ||
                        lineCount + lwCnt < Math.Max(criticalCurves.Count - 2, Math.Ceiling((double)criticalCurves.Count / 2)))
                        fixed_result = false;
                }

                
                if (fixed_result && (filletInfo == null))
                {
                    FilletType ft = (uvToCheckVsFilletInfo == UorV.V) ? FilletType.AlongU : FilletType.AlongV;
                    List<IFilletPoint> pnts = new List<IFilletPoint>();
                    for (int f = 0; f <= 1; f++)
                    {
                        double par = ((double)f);
                        // The radius is read from the first critical curve only. A refitted arc
                        // has replaced it in the list when one was found; otherwise the radius is
                        // sampled from the curve.
                        double radius;
                        MeasureCurveRadius(criticalCurves[0].Second, out radius);
                        IFilletPoint pnt = new FilletPoint(face, ft == FilletType.AlongU, par, radius);
                        pnts.Add(pnt);
                    }

                    filletInfo = new FilletInfo(face.BoxUV, pnts, ft);
                    fixed_result = true;
                    break;
                }
            } while (count++ == 0);

            return fixed_result;
        }

        /// <summary>
        /// Tests the two ends of a curve crossing the face, start first and then end, stopping at
        /// the first failure. Each end is matched to an edge, exactly or as the nearest within that
        /// edge's precision, and the face's normal is compared with the face across that edge. The
        /// out flag is set when an end is not tangent to a non-Modeler face, or when another
        /// non-Modeler neighbour meets the face at a clear angle. Returns the ends matched and the
        /// last tangency.
        /// </summary>
        private static Pair<int, bool> IsTangentToNeighborFaces(IFace face, ITrimmedCurve transversalTc, out bool isNonTangToAnalytical)
        {
            bool tangent;
            int testedPositions = 0;
            byte count = 0;
            isNonTangToAnalytical = false;
            List<IFace> neighbourFaces = new List<IFace>();
            do
            {
                tangent = false;

                Point3D pntToTest = (count == 0) ? transversalTc.StartPoint : transversalTc.EndPoint;
                Point3D commonPoint = pntToTest;
                IEdge edgeContainingPoint = null;
                foreach (IEdge curEdge in face.Edges)
                {
                    if (curEdge.ContainsPoint(pntToTest))
                    {
                        edgeContainingPoint = curEdge;
                        break;
                    }
                }

                if (edgeContainingPoint == null)
                {
                    double minDist = Double.PositiveInfinity;
                    foreach (IEdge curEdge in face.Edges)
                    {
                        Point3D thisCommonPoint = curEdge.ProjectPoint(pntToTest).Point;
                        Vector displacement = thisCommonPoint - pntToTest;
                        double distLocal = displacement.Magnitude;
                        // Edges farther than their own precision are ignored; among the rest the
                        // closest wins, and its foot point replaces the curve end.
                        if (!(distLocal > curEdge.Precision) && distLocal < minDist)
                        {
                            minDist = distLocal;
                            edgeContainingPoint = curEdge;
                            commonPoint = thisCommonPoint;
                        }
                    }
                }

                if (edgeContainingPoint == null)
                {
                    break;
                }

                testedPositions++;

                IFace adjacentFace = null;
                foreach (IFace possibleFace in edgeContainingPoint.Faces)
                {
                    if (!possibleFace.Equals(face))
                    {
                        adjacentFace = possibleFace;
                        break;
                    }
                }

                if (adjacentFace == null)
                {
                    break;
                }

                neighbourFaces.Add(adjacentFace);

                // Each normal is taken at the point projected onto its own face.
                Point3D paramPointInFace = face.ProjectPoint(commonPoint).Point;
                Point3D paramPointInOtherFace = adjacentFace.ProjectPoint(commonPoint).Point;

                Direction normalToFace = FaceGeometry.Normal(face, paramPointInFace);
                Direction normalInAdjFace = FaceGeometry.Normal(adjacentFace, paramPointInOtherFace);
                double angle;
                if (Vector.TryGetAngleBetween(normalToFace, normalInAdjFace, out angle))
                {
                    angle = Math.Abs(angle);

                    // Within the strict angular threshold the faces count as tangent outright.
                    if (Accuracy.BelowAngularThreshold(angle))
                    {
                        tangent = true;
                    }
                    else if (angle < 4 * UIAccuracy.AngularThreshold && edgeContainingPoint.Precision > Accuracy.LengthAccuracy)
                    {
                        // shift a probe point on both faces and check that both normals rotate enough
                        Vector tangentProbeOffset = -2 * edgeContainingPoint.Precision *
                                                    ((count == 0)
                                                        ? TrimmedCurve.StartTangentOut(transversalTc)
                                                        : TrimmedCurve.EndTangentOut(transversalTc));
                        // Up to four times the UI threshold, on an edge looser than
                        // LengthAccuracy, probe points 2×precision away are taken on opposite
                        // sides. If the normals of the two faces turn by at least the gap angle in
                        // total, the end counts as tangent.
                        Point3D shiftedPoint = new Point3D(
                            commonPoint.X + tangentProbeOffset.X,
                            commonPoint.Y + tangentProbeOffset.Y,
                            commonPoint.Z + tangentProbeOffset.Z
                        );
                        Direction faceNormal = face.ProjectPointToSurface(commonPoint).Normal;
                        Direction shiftedFaceNormal =
                            face.ProjectPointToSurface(shiftedPoint).Normal;

                        Point3D oppositeShiftedPoint = new Point3D(
                            commonPoint.X - tangentProbeOffset.X,
                            commonPoint.Y - tangentProbeOffset.Y,
                            commonPoint.Z - tangentProbeOffset.Z
                        );
                        Direction adjFaceNormal = adjacentFace.ProjectPointToSurface(commonPoint).Normal;
                        Direction shiftedAdjFaceNormal =
                            adjacentFace.ProjectPointToSurface(oppositeShiftedPoint).Normal;
                        double shiftedFaceRotationAngle, shiftedAdjFaceRotationAngle;
                        if (Vector.TryGetAngleBetween(faceNormal,
                                shiftedFaceNormal,
                                out shiftedFaceRotationAngle) &&
                            Vector.TryGetAngleBetween(adjFaceNormal,
                                shiftedAdjFaceNormal,
                                out shiftedAdjFaceRotationAngle) &&
                            (Math.Abs(shiftedFaceRotationAngle) + Math.Abs(shiftedAdjFaceRotationAngle)) >=
                            angle)
                        {
                            tangent = true;
                        }
                    }
                }

                // A non-tangent end next to a face that is not a Modeler surface sets the analytic
                // flag.
                if (!tangent)
                {
                    if (!adjacentFace.SurfaceType.Equals(SurfaceType.Modeler))
                    {
                        isNonTangToAnalytical = true;
                    }
                }

                if (!tangent)
                {
                    break;
                }
            } while (count++ == 0);


            // Neighbours not reached through the curve ends are scanned too, but only non-Modeler
            // ones can set the flag.
            foreach (IFace otherFace in face.AdjacentFaces)
            {
                if (!neighbourFaces.Contains(otherFace))
                {
                    if (!otherFace.SurfaceType.Equals(SurfaceType.Modeler))
                    {
                        int orthoCount = 0;
                        IEdge firstMember = CollectionHelper.GetFirstMember(face.GetCommonEdges(otherFace));
                        // At the start, middle and end of the first common edge, an angle between
                        // normals more than twice the UI threshold from both 0 and π, or an
                        // unmeasurable one, counts; all three counting flags the face.
                        for (int i = 0; i < 3; i++)
                        {
                            Point3D testPosition;

                            switch (i)
                            {
                                case 0:
                                    testPosition = firstMember.StartPoint;
                                    break;
                                case 1:
                                    testPosition = firstMember.MidPoint;
                                    break;
                                case 2:
                                    testPosition = firstMember.EndPoint;
                                    break;
                                default:
                                    testPosition = Point3D.UnDefined;
                                    break;
                            }

                            Direction normalToFace = FaceGeometry.Normal(face, testPosition);
                            Direction normalInAdjFace =
                                FaceGeometry.Normal(otherFace, testPosition);
                            double angle;
                            if (Vector.TryGetAngleBetween(normalToFace, normalInAdjFace, out angle))
                            {
                                if (Math.Abs(angle) > 2 * UIAccuracy.AngularThreshold
                                    && (Math.PI - angle) > 2 * UIAccuracy.AngularThreshold)
                                {
                                    orthoCount++;
                                }
                            }
                            else
                            {
                                orthoCount++;
                            }
                        }

                        if (orthoCount == 3)
                        {
                            isNonTangToAnalytical = true;
                            break;
                        }
                    }
                }
            }

            return new Pair<int, bool>(testedPositions, tangent);
        }

        /// <summary>
        /// Records, per fin, the surface given as LostSupport. Succeeds when at least two fins have
        /// one and all of them coincide with the first; any mismatch clears the map and fails. The
        /// map is non-null on every return.
        /// </summary>
        public static bool FindCommonSupport(IFace nativeFilletFace, out Dictionary<IFin, ISurface> finToSupp)
        {
            finToSupp = new Dictionary<IFin, ISurface>();
            if ((nativeFilletFace == null) || nativeFilletFace.IsDeleted)
            {
                return false;
            }

            ISurface finSurface = null;
            finToSupp = new Dictionary<IFin, ISurface>();
            foreach (ILoop topLoop in nativeFilletFace.Loops)
            {
                foreach (IFin fin in topLoop.Fins)
                {
                    ISurface finSupp = fin.LostSupport;
                    if ((finSupp != null))
                    {
                        finToSupp[fin] = finSupp;
                        if (finSurface == null)
                        {
                            finSurface = finSupp;
                        }
                        else if (!GeometryComparisonHelper.CoincidentForms(finSurface, finSupp))
                        {
                            finToSupp.Clear();
                            return false;
                        }
                    }
                }
            }

            return (finToSupp.Count >= 2);
        }

        /// <summary>
        /// Decides whether a non-native fillet spans between two planes meeting along a line, by
        /// comparing its distance from that line with its seam arc radius. It needs exactly two
        /// smooth straight edges bordering planes. Parallel or opposite planes are accepted
        /// outright, and the position of the face's normal line relative to the summed plane
        /// normals then decides whether the measurement runs.
        /// </summary>
        private static bool IsPossibleImportedFullRound(IFace nonanalyticFace, FilletInfo semiManufactured)
        {
            IFace face = nonanalyticFace;
            FilletInfo curFilletInfo = semiManufactured;
            // Native fillets, NonFillet, corners and fillets with more than two fillet points are
            // never upgraded here.
            if (face.NativeFillet || curFilletInfo == null || curFilletInfo == FilletInfo.NonFillet || curFilletInfo.IsCorner ||
                curFilletInfo.BlendRadius.FilletPoints.Count > 2)
            {
                return false;
            }

            Dictionary<IEdge, IPlane> smoothPlanarGuideEdges = new Dictionary<IEdge, IPlane>();
            //Find Edges lies on plane with Fillet
            foreach (IEdge edge in face.Edges)
            {
                //Check curve-type
                if ((edge.GetCurve<ILine>() != null) && edge.IsSmooth)
                {
                    //Check Adj Faces
                    IFace adjFace = EdgeHelper.GetNeighborFace(edge, face);
                    if (adjFace != null && !adjFace.Equals(face))
                    {
                        IPlane adjPlane = adjFace.GetSurface<IPlane>();
                        if (adjPlane != null)
                        {
                            smoothPlanarGuideEdges[edge] = adjPlane;
                        }
                    }
                }
            }

            // Exactly two planar guide edges are required; a fillet bordering one plane or three
            // is declined.
            if (smoothPlanarGuideEdges.Count != 2)
            {
                return false;
            }

            IList<IPlane> guidePlanes = new List<IPlane>(smoothPlanarGuideEdges.Values);
            ILine intersectionLine = guidePlanes[0].Intersect(guidePlanes[1]);
            // A null intersection line, as for parallel planes, is accepted as a full round.
            if (intersectionLine == null)
            {
                return true;
            }


            // Check Fillet and Intersection position.
            Direction planesDirs = (guidePlanes[0].Direction + guidePlanes[1].Direction).Direction;
            // Sum~0 --> Parallel.
            if (planesDirs.IsZero)
            {
                // Opposite plane normals sum to zero, which is also accepted.
                return true;
            }

            // dot compares the direction of the face's normal line with the summed normals; the
            // two fixed bounds split it into accept, reject and a middle band that needs the
            // measurement below.
            double dot = Math.Abs(Vector.Dot(FaceGeometry.NormalLine(face).Direction, planesDirs));
            if (dot < 0.258819)
            {
                return true;
            }

            //  preventing diagonal Blend to be identified as 2D vertex Blend.
            if (dot > .707107)
            {
                return false;
            }

            bool cylOrConeOrTorS = false;
            ISurface sfc = face.Surface;
            if (sfc is ICone || sfc is ICylinder || sfc is ITorus || sfc is ISphere)
            {
                cylOrConeOrTorS = true;
            }

            //Find the TrimmedCurve for U/V isoparametric Curve
            ITrimmedCurve criticalBlendCurve;
            IList<double> parameters;
            UorV uvNotAlongRadius;
            // For cylinders, cones, tori and spheres the grid direction follows the fillet
            // direction; other surfaces use the other direction.
            if (cylOrConeOrTorS)
            {
                uvNotAlongRadius = ((curFilletInfo.IsAlongV) ? UorV.V : UorV.U);
            }
            else
            {
                uvNotAlongRadius = ((curFilletInfo.IsAlongV) ? UorV.U : UorV.V);
            }

            if ((face.GetUVgridCurve(uvNotAlongRadius, out parameters, out criticalBlendCurve) ==
            SurfaceHelper.uvGridRes.uvGrid_CONDITION_MET_UPON_AND_SUCCEEDED) && (criticalBlendCurve != null))
            {
                Point3D first = criticalBlendCurve.StartPoint;
                Point3D second = criticalBlendCurve.EndPoint;
                // An arc through the critical curve's start, end and mid points gives the seam
                // radius; if no arc is produced, the method declines.
                Arc seamArc = ArcFactory.CreateThreePointArc(first, second, criticalBlendCurve.MidPoint) as Arc;
                if (seamArc == null) return false;
                double seamRadius = seamArc.Radius;
                Point3D seamFirstProj = intersectionLine.ProjectPoint(first).Point;
                Point3D seamSecondProj = intersectionLine.ProjectPoint(second).Point;
                double seamFirstDist = Point3D.GetDistanceOfTwoPoints(first, seamFirstProj);
                double seamSecondDist = Point3D.GetDistanceOfTwoPoints(second, seamSecondProj);
                // Both ends must lie at similar distances from the planes' intersection line.
                // Distances 9 and 11 average 10, and the first differs by 1, exactly the 10%
                // limit, which still passes.
                double averageDist = (seamFirstDist + seamSecondDist) / 2.0;
                if (Math.Abs(averageDist - seamFirstDist) > averageDist / 10.0)
                {
                    return false;
                }

                // sinTetha is π minus the angle between the plane normals, and factor =
                // averageDist·tan(sinTetha/2)/seamRadius. Perpendicular normals give π/2 and
                // tan(π/4) = 1, so averageDist 20 with seam radius 5 gives factor 4.
                double sinTetha = Math.PI -
                                  AngleHelper.GetAngle(guidePlanes[0].DirZ, guidePlanes[1].DirZ);
                double factor = averageDist * Math.Tan(sinTetha / 2.0) / seamRadius;
                // A factor between 3 and 200, or between 1/200 and 1/3, accepts; factor 4 from the
                // example lies in the first band, and a factor of 1 lies in neither.
                const double margin1 = 3;
                const double margin2 = 200;
                // Fillet contains 3 faces (middle face is small).
                if (factor > margin1 && factor < margin2)
                {
                    return true;
                }

                // Fillet contains 2 faces.
                if (factor > 1.0 / margin2 && factor < 1.0 / margin1)
                {
                    return true;
                }
            }

            return false;
        }

        // 2-step check.
        private static bool IsPossibleTorusFullRound(IFace torusFace)
        {
            if (torusFace == null || torusFace.IsDeleted)
                return false;

            var geometricTorus = torusFace.GetGeometry<ITorus>();
            if (geometricTorus == null)
            {
                return false;
            }
            double extentU = 0.0;

            // Check Parameterization
            double twoPi = (Math.PI * 2);

            var uvGrids = torusFace.BoxUV;
            var vIntrVal = uvGrids.IntervalV;
            extentU = Math.Abs(vIntrVal.Span);
            
            // Example: a V extent of 4 rad is not a full turn, and 4 − π is not negative, so it
            // passes; an extent of 3 rad fails.
            if (!Accuracy.EqualAngles(extentU, twoPi))
            {
                return !Accuracy.AngleIsNegative(extentU - Math.PI);
            }

            double middleUStart = vIntrVal.Low;
            double middleUEnd = vIntrVal.High;

            ISurfaceEvaluation eval = null;

            List<ISurfaceEvaluation> evals = new List<ISurfaceEvaluation>();

            foreach (ILoop loops in torusFace.Loops)
            {
                foreach (IVertex vert in loops.Vertices)
                {
                    eval = torusFace.ProjectPointToSurface(vert.Position);
                    if (eval != null)
                    {
                        evals.Add(eval);
                    }
                }
            }

            // Eval Loop will collect necessary evaluation points for middle loop.
            int evalLoopNumU = 10;
            // deltaParameter is 1/11, so the ten samples sit at proportions 1/11 to 10/11 and the
            // edge ends are not sampled.
            double deltaParameter = 1.0 / (evalLoopNumU + 1.0);
            ICurveEvaluation curveEval = null;
            foreach (IEdge edge in torusFace.Edges)
            {
                if (!edge.IsGeometry<ICircle>())
                {
                    double testParamOnEdge = 0.0;
                    for (int i = 0; i < evalLoopNumU; i++)
                    {
                        testParamOnEdge += deltaParameter;
                        curveEval = edge.EvalProportion(testParamOnEdge);
                        if (curveEval != null)
                        {
                            eval = torusFace.ProjectPointToSurface(curveEval.Point);
                            if (eval != null)
                            {
                                evals.Add(eval);
                            }
                        }
                    }
                }
            }

            if (evals.Count < 2)
            {
                return true;
            }

            double start = 0.0;
            double end = 0.0;

            // Each sample counts toward the V end it is nearer to. For V in [0, 2π], V = 1.0
            // raises start to 1, and V = 5.0 is 1.28 from the high end and raises end to 1.28; the
            // sum 2.28 is below π, so more samples are needed.
            foreach (ISurfaceEvaluation curEval in evals)
            {
                var uvParams = curEval.Param;
                var curVParam = uvParams.V;
                double distStart = Math.Abs(curVParam - middleUStart);
                double distEnd = Math.Abs(curVParam - middleUEnd);
                if (distStart < distEnd)
                {
                    start = Math.Max(start, distStart);
                }
                else if (distEnd < distStart)
                {
                    end = Math.Max(end, distEnd);
                }
                else
                {
                    return true;
                }

                if (!Accuracy.AngleIsNegative((start + end) - Math.PI))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Decides whether a cylinder or cone patch is a full round between planar supports. Half a
        /// turn or more is accepted outright, and less than 5° (cylinder) or 15° (cone) is
        /// rejected. Otherwise the supports found on both sides must all be planes and neither side
        /// may be empty. Native fillets are then judged by their lost-support fins, others by how
        /// the two support planes meet relative to the axis and the face.
        /// </summary>
        private static bool IsPossibleConicFullRound(IFace conicFace)
        {
            if (conicFace == null || conicFace.IsDeleted)
            {
                return false;
            }

            ICylinder cylinder = conicFace.GetGeometry<ICylinder>();
            ICone cone = conicFace.GetGeometry<ICone>();

            if ((cylinder == null) && (cone == null))
            {
                return false;
            }

            var uvGrids = conicFace.BoxUV;
            var uIntrVal = uvGrids.IntervalU;
            double extentU = Math.Abs(uIntrVal.Span);
            if (!Accuracy.AngleIsNegative(extentU - Math.PI))
            {
                return true;
            }


            double maxAngle = (cylinder != null) ? 5 : 15;
            if (AngleHelper.ToDegrees(extentU) < maxAngle)
            {
                return false;
            }

            Direction normalAxis = (cylinder != null) ? cylinder.Axis.Direction : cone.Axis.Direction;
            const double MinAlign = 0.176327;

            IList<IFace> topSupports = null;
            IList<IFace> bottomSupports = null;
            // Supports are searched with alongU false and MinAlign as the largest accepted fin
            // slope; only the two lists are examined afterwards.
            TryFindSupportFaces(conicFace, false, MinAlign, out topSupports, out bottomSupports);
            foreach (IFace far in topSupports)
            {
                if (far.SurfaceType != SurfaceType.Plane)
                {
                    return false;
                }
            }

            // Check each underlying surface is planar.

            foreach (IFace far in bottomSupports)
            {
                if (far.SurfaceType != SurfaceType.Plane)
                {
                    return false;
                }
            }

            if (topSupports.Count == 0 || bottomSupports.Count == 0)
            {
                return false;
            }

            // Native fillets are decided here from FindCommonSupport and the support lists,
            // without the plane-geometry tests below.
            if (conicFace.NativeFillet)
            {
                Dictionary<IFin, ISurface> finToSupp = null;
                if (!FindCommonSupport(conicFace, out finToSupp))
                {
                    return false;
                }

                foreach (IFin fin in finToSupp.Keys)
                {
                    bool finInTop = topSupports.Contains(fin.Face);
                    bool finInBottom = bottomSupports.Contains(fin.Face);
                    if (!finInTop && !finInBottom)
                    {
                        return false;
                    }
                }

                return true;
            }

            const double PossibleNativeFilletTestCosFor15Deg = 0.9659;
            const double PossibleNativeRadiiTestCosFor70Deg = 0.342;
            IPlane topPlane = topSupports[0].GetSurface<IPlane>();
            IPlane bottomPlane = bottomSupports[0].GetSurface<IPlane>();
            ILine intersectionLine = topPlane.Intersect(bottomPlane);
            // Support planes with no intersection line are accepted.
            if (intersectionLine == null) return true;
            // dot1 measures how the planes' intersection line aligns with the axis, and dot2 how
            // nearly parallel the two plane normals are.
            double dot1 =
                Math.Abs(Vector.Dot(intersectionLine.Direction,
                    normalAxis));
            double dot2 = Math.Abs(Vector.Dot(topPlane.Direction, bottomPlane.Direction));

            // For cylinders and zero-angle cones only nearly parallel planes qualify, and the face
            // must sit away from their intersection line. Its midpoint distance divided by the
            // larger support-midpoint distance must exceed 0.5: 6 against 10 gives 0.6 and passes.
            if (cylinder != null || Accuracy.AngleIsZero(cone.HalfAngle))
            {
                if (dot2 > PossibleNativeFilletTestCosFor15Deg)
                {
                    // if the round-line (span size) is very small with respect to the circumference 
                    // we can treat this as a native fillet
                    var fillMid = FaceGeometry.MidPoint(conicFace);
                    Point3D numerator = intersectionLine.ProjectPoint(fillMid).Point;
                    double distance = Point3D.GetDistanceOfTwoPoints(fillMid, numerator);

                    fillMid = FaceGeometry.MidPoint(topSupports[0]);
                    numerator = intersectionLine.ProjectPoint(fillMid).Point;
                    double denom = Point3D.GetDistanceOfTwoPoints(fillMid, numerator);

                    fillMid = FaceGeometry.MidPoint(bottomSupports[0]);
                    numerator = intersectionLine.ProjectPoint(fillMid).Point;
                    denom = Math.Max(denom, Point3D.GetDistanceOfTwoPoints(fillMid, numerator));
                    if ((distance / denom) > 0.5)
                    {
                        return true;
                    }
                }

                return false;
            }

            // For true cones the alignment of the intersection line with the axis decides first;
            // only the middle band goes on to the parallel-normals and distance tests.
            if (dot1 < PossibleNativeRadiiTestCosFor70Deg)
            {
                return true;
            }

            if (dot1 > PossibleNativeFilletTestCosFor15Deg)
            {
                return false;
            }

            if (dot2 < PossibleNativeFilletTestCosFor15Deg)
            {
                return false;
            }

            Point3D conicMid = FaceGeometry.MidPoint(conicFace);
            // The reference point is where the intersection line meets the plane through the face
            // midpoint across the axis; its distance must exceed the larger support-midpoint
            // distance.
            if ((new Plane(conicMid, cone.Axis.Direction)).TryGetPointInPlane(intersectionLine, out var refPos))
            {
                double distance = Point3D.GetDistanceOfTwoPoints(refPos, conicMid);
                var mid = FaceGeometry.MidPoint(topSupports[0]);
                double denom = Point3D.GetDistanceOfTwoPoints(mid, conicMid);
                mid = FaceGeometry.MidPoint(bottomSupports[0]);
                denom = Math.Max(denom, Point3D.GetDistanceOfTwoPoints(mid, conicMid));

                if ((distance / denom) > 1.0)
                {
                    return true;
                }
            }

            return false;
        }


        public bool TryGetRadiusAtMid(Point3D pnt, out double radius)
        {
            double parameter = 0;
            return TryGetRadiusAtMid(pnt, out radius, out parameter);
        }

        /// <summary>
        /// Converts a point to a proportion along the fillet direction by projecting it onto the
        /// surface, then measures the radius at that proportion.
        /// </summary>
        public bool TryGetRadiusAtMid(Point3D pnt, out double radius, out double proportion)
        {
            radius = 0;
            proportion = 0;
            if (face == null || face.IsDeleted)
                return false;
            var surfZero = face.ProjectPointToSurface(pnt);
            var bb = face.BoxUV;
            if (IsAlongU)
                proportion = bb.IntervalU.GetProportion(surfZero.Param.U);
            else
                proportion = bb.IntervalV.GetProportion(surfZero.Param.V);
            // For a full-period fillet, proportions outside [0, 1] are wrapped: 1.25 becomes 0.25
            // and −0.25 becomes 0.75.
            if (IsFullPeriod)
            {
                if (proportion > 1 || proportion < 0)
                {
                    proportion = proportion - Math.Floor(proportion);
                }
            }
            return TryGetRadiusAtMid(proportion, out radius);
        }

        /// <summary>
        /// Measures the cross radius at a proportion along the fillet. Values outside [0, 1] by
        /// more than DoubleAccuracy fail for non-periodic fillets and are clamped by
        /// AngleHelper.ClampMin for periodic ones. Sampling uses Info.BoxUV and skips the angle and
        /// normal checks.
        /// </summary>
        public bool TryGetRadiusAtMid(double proportion, out double radius)
        {
            radius = 0;
            if (face == null || face.IsDeleted)
                return false;
            if (proportion < -Accuracy.DoubleAccuracy ||
                proportion > 1 + Accuracy.DoubleAccuracy)
            {
                if (IsPeriodic)
                {
                    proportion =
                           AngleHelper.ClampMin(proportion, 0, 1, Accuracy.DoubleAccuracy);
                }
                else
                {
                    return false;
                }
            }

            int sign = (face.IsReversed) ? -1 : 1;
            // isAlongV is the negation of IsAlongU, so a corner, which has both flags set, is
            // sampled across V at a fixed U.
            return MeasureSurfaceRadius(((IHasSurface)face).Surface, sign, Info.BoxUV, proportion,
                !IsAlongU, false, false, out radius);
        }

        /// <summary>
        /// Radius for an edge that crosses fillets. Transformed edges and faces are resolved to
        /// their masters, and deleted or seam edges and deleted faces fail. When the edge smoothly
        /// joins two fillets that WithinTolerance accepts, the first constant non-corner radius
        /// wins; otherwise the radius is measured at the fillet ends meeting the edge.
        /// </summary>
        public static bool GetRadiusForCrossEdge(IEdge refEdge, IFace refFace, out double radius)
        {
            radius = 0.0;
            TransformedEdge tEdge = refEdge as TransformedEdge;
            if (tEdge != null)
            {
                refEdge = tEdge.Master;
            }

            TransformedFace tFace = refFace as TransformedFace;
            if (tFace != null)
            {
                refFace = tFace.Master;
            }

            if ((refEdge == null) || refEdge.IsDeleted || refEdge.IsSeam)
            {
                return false;
            }

            if ((refFace != null) && refFace.IsDeleted)
            {
                return false;
            }

            List<IFace> identityDetector = new List<IFace>(refEdge.Faces);
            // WithinTolerance computes both faces' infos through GetFilletInfo before their
            // FilletInfo properties are read below.
            if (identityDetector.Count == 2 && refEdge.IsSmooth && WithinTolerance(identityDetector[0], identityDetector[1], refEdge, false))
            {
                var info1 = identityDetector[0].FilletInfo;
                var info2 = identityDetector[1].FilletInfo;
                if(!info1.IsCorner && info1.BlendRadius.IsConstant)
                {
                    radius =  Math.Abs(info1.BlendRadius.SignedRadius);
                    return true;
                }

                if (!info2.IsCorner && info2.BlendRadius.IsConstant)
                {
                    radius = Math.Abs(info2.BlendRadius.SignedRadius);
                    return true;
                }
                //load information from faces else
                return MeasureRadiusForCrossEdge(refEdge, null, out radius); 
            }

            return MeasureRadiusForCrossEdge(refEdge, refFace, out radius);
        }

        /// <summary>
        /// Measures at the edge midpoint on each adjacent fillet face, or only on refFace when one
        /// is given, through MeasureSignedRadiusAtEnd, and combines the magnitudes. A result of
        /// zero fails.
        /// </summary>
        private static bool MeasureRadiusForCrossEdge(IEdge refEdge, IFace refFace, out double radius)
        {
            radius = 0.0;
            IEdge master = refEdge;
            TransformedEdge tEdge = refEdge as TransformedEdge;
            if (tEdge != null)
            {
                master = tEdge.Master;
            }

            IFace masterFace = refFace;
            TransformedFace tFace = refFace as TransformedFace;
            if (tFace != null)
            {
                masterFace = tFace.Master;
            }
            Point3D mid = master.MidPoint;
            foreach (IFace curFace in master.Faces)
            {
                if (masterFace == null || masterFace == curFace)
                {
                    FilletFace fFace = null;
                    if (FilletFace.GetFilletFace(curFace, out fFace))
                    {
                        double curRadius;
                        if (
                            fFace.MeasureSignedRadiusAtEnd(
                                curFace.ProjectPointToSurface(mid).Param,
                                out curRadius))
                        {
                            // The first magnitude becomes the radius and each later one is
                            // averaged with the running value, so 4 then 6 give 5.
                            radius = (radius > 0)
                                ? 0.5 * (radius + Math.Abs(curRadius))
                                : Math.Abs(curRadius);
                        }
                    }
                }
            }

            if (radius > 0)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Measures the radius at the fillet end nearest the given parameter. Non-corner fillets
        /// refuse parameters in the middle half of the along interval: on [0, 10],
        /// ScaleAboutMidValue(0.5) gives [2.5, 7.5], so U = 5 fails, while U = 9 is measured at
        /// proportion 1.
        /// </summary>
        private bool MeasureSignedRadiusAtEnd(ParamUV paramUV, out double radius)
        {
            radius = 0.0;
            BoxUV bb = this.Info.BoxUV;

            if (!Info.IsCorner)
            {
                if (Info.IsAlongU)
                {
                    var curintrv = bb.IntervalU;
                    var scaledIntervalU = curintrv.ScaleAboutMidValue(0.5);
                    if (scaledIntervalU.Contains(paramUV.U))
                    {
                        return false; //select at fillet ends
                    }
                }
                else if (Info.IsAlongV)
                {
                    var curintrv = bb.IntervalV;
                    var scaledIntervalV = curintrv.ScaleAboutMidValue(0.5);
                    if (scaledIntervalV.Contains(paramUV.V))
                    {
                        return false; //select at fillet ends
                    }
                }
            }
            double endProportion = 0;
            if (Info.IsAlongU)
            {
                endProportion = (paramUV.U < bb.IntervalU[0.5]) ? 0.0 : 1.0;
            }
            else
            {
                endProportion = (paramUV.V < bb.IntervalV[0.5]) ? 0.0 : 1.0;
            }

            return MeasureFilletFaceRadius(this, endProportion, true, false, out radius);
        }
        /// <summary>
        /// Builds a three-point arc across the fillet at a proportion along it, after measuring the
        /// radius with the angle and normal checks. The arc passes through the face points at cross
        /// proportions 0, 0.5 and 1.
        /// </summary>
        public static bool TryCreateCrossSection(FilletFace filletFace, double proportion, out ITrimmedCurve trCurve, out double radius)
        {
            trCurve = null;
            if (!MeasureFilletFaceRadius(filletFace, proportion, true, true, out radius))
            {
                return false;
            }
            IFace face = filletFace.Face;
            // For fillets along V, and for non-NURBS Modeler surfaces when the DefaultModeler flag
            // tested here holds, the first face parameter is varied across the fillet; otherwise
            // the second one is.
            if (filletFace.IsAlongV ||
                (DefaultModeler.IsAcis && face.SurfaceType == SurfaceType.Modeler && (!face.IsNurbs))
               )
            {
                Point3D start = face.EvalProportion(0, proportion).Point;
                Point3D mid = face.EvalProportion(0.5, proportion).Point;
                Point3D end = face.EvalProportion(1, proportion).Point;
                trCurve = ArcFactory.CreateThreePointArc(start, end, mid);
            }
            else
            {
                Point3D start = face.EvalProportion(proportion, 0).Point;
                Point3D mid = face.EvalProportion(proportion, 0.5).Point;
                Point3D end = face.EvalProportion(proportion, 1).Point;
                trCurve = ArcFactory.CreateThreePointArc(start, end, mid);
            }

            return true;
        }

        /// <summary>
        /// Constant fillets return their stored signed radius without sampling; variable ones are
        /// sampled across the fillet on the face's surface within Info.BoxUV.
        /// </summary>
        private static bool MeasureFilletFaceRadius(FilletFace filletFace, double proportion,
                                            bool checkAngle, bool checkNormal, out double radius)
        {
            radius = 0;
            if (filletFace == null)
                return false;

            if (filletFace.BlendRadius.IsConstant)
            {
                radius = filletFace.BlendRadius.SignedRadius;
                return true;
            }
            IFace face = filletFace.Face;
            ISurface surface = face.Surface;
            int sign = (face.IsReversed) ? -1 : 1;

            if (filletFace.IsAlongU)
            {
                if (!MeasureSurfaceRadius(surface, sign, filletFace.Info.BoxUV, proportion,
                                            false, checkAngle, checkNormal, out radius))
                    return false;
            }
            else
            {
                if (!MeasureSurfaceRadius(surface, sign, filletFace.Info.BoxUV, proportion,
                                            true, checkAngle, checkNormal, out radius))
                    return false;
            }

            return true;
        }

        /// <summary>
        /// Samples four surface points across the fillet at proportions 0, 1/3, 2/3 and 1, varying
        /// U when isAlongV and V otherwise, with the other parameter at the given proportion. It
        /// fits circles through consecutive triples, which must agree, and their mean, signed by
        /// the normal, is the radius. checkAngle rejects when the normals turn more than 0.9π in
        /// total, and checkNormal when a normal leaves a circle's plane too far.
        /// </summary>
        public static bool MeasureSurfaceRadius(IHasSurface surface, int sign, BoxUV boxUV,
                                            double proportion, bool isAlongV,
                                            bool checkAngle, bool checkNormal,
                                            out double radius)
        {
            var intervalU = boxUV.IntervalU;
            var intervalV = boxUV.IntervalV;

            // 4 points is enough.
            const int N = 4;
            ISurfaceEvaluation[] surfaceEvaluations = new ISurfaceEvaluation[N];
            radius = 0.0;
            double twoArcAngle = 0.0;
            // Only the exact proportions 0 and 1 count as ends; ends get the stricter normal limit
            // and the smaller absolute margin below.
            bool atMidSpan = (proportion != 0.0 && proportion != 1.0) ? true : false;
            for (int i = 0; i < N; i++)
            {
                double proM = ((double)i) / (N - 1.0);
                if (isAlongV)
                {
                    surfaceEvaluations[i] = surface.Evaluate(
                        new ParamUV(intervalU[proM], intervalV[proportion])
                       );
                }
                else
                {
                    surfaceEvaluations[i] = surface.Evaluate(
                        new ParamUV(intervalU[proportion], intervalV[proM])
                    );
                }

                if (checkAngle)
                {
                    if (i > 0)
                    {
                        twoArcAngle += AngleHelper.GetAngle(surfaceEvaluations[i - 1].Normal,
                            surfaceEvaluations[i].Normal);
                    }

                    if (twoArcAngle > 0.9 * Math.PI)
                    {
                        return false;
                    }
                }

                if (i >= 2)
                {
                    ICircle circ = CircleFactory.CreateCircle(surfaceEvaluations[i - 2].Point,
                                                       surfaceEvaluations[i - 1].Point,
                                                       surfaceEvaluations[i].Point);
                    // Collinear samples give no circle. The call then succeeds with radius 0 only
                    // if samples i and i−2 coincide.
                    if (circ == null)
                    {
                        return (surfaceEvaluations[i].Point == surfaceEvaluations[i - 2].Point);
                    }

                    if (checkNormal)
                    {
                        const double margin1 = 0.342;
                        const double margin2 = 0.25; 
                        double maxSin = (atMidSpan) ? margin1 : margin2;

                        // With unit vectors, |DirZ·normal| is the sine of the angle between the
                        // normal and the circle's plane; the limit is 0.342 at mid-span and 0.25
                        // at the ends.
                        if (Math.Abs(Vector.Dot(circ.DirZ, surfaceEvaluations[i].Normal)) > maxSin)
                        {
                            return false;
                        }
                    }

                    //Make sure normal is pointing outside the circle
                    double curRadius =
                        (sign *
                         Vector.Dot(surfaceEvaluations[i].Normal, surfaceEvaluations[i].Point - circ.Origin) > 0.0)
                            ? circ.Radius
                            : -circ.Radius;
                    if (i == 2)
                    {
                        radius = curRadius;
                    }
                    else
                    {
                        // The second circle's radius must match the first within the 0.15 and
                        // margin2 tolerances passed to Accuracy.WithinTolerance; the two are then
                        // averaged, so 5.0 and 5.02 give 5.01.
                        const double margin1 = 0.15;
                        double margin2 = (atMidSpan) ? Tolerance : Tolerance * 0.01;
                        if (!Accuracy.WithinTolerance(radius, curRadius, margin1, margin2))
                            return false;

                        radius = 0.5 * (radius + curRadius);
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// A circle's radius is taken as is, and a line has none. Any other curve is sampled at
        /// proportions 0, 1/3, 2/3 and 1, and the two circles through consecutive triples must
        /// differ by at most a tenth of the smaller, which minAngle and maxAngle hold: 5.0 and 5.4
        /// differ by 0.4, within 0.5, and give 5.2, while 5.0 and 5.6 fail.
        /// </summary>
        private static bool MeasureCurveRadius(ITrimmedCurve curve, out double radius)
        {
            radius = 0.0;
            var circle = curve.GetCurve<ICircle>();
            if (circle != null)
            {
                // priority
                radius = circle.Radius;
                return true;
            }

            if (curve.IsGeometry<ILine>())
            {
                return false;
            }

            //Sample points And Make circles
            int testNum = 4;
            IList<Point3D> testPnt = new List<Point3D>();
            for (int k = 0; k < testNum; k++)
            {
                double slice = (((double)k) + 0.0) / (((double)(testNum - 1)));
                testPnt.Add(curve.EvalProportion(slice).Point);
            }

            IList<double> allArcs = new List<double>();
            for (int i = 0; i < (testNum - 2); i++)
            {
                ICircle circ = CircleFactory.CreateCircle(testPnt[i], testPnt[i + 1], testPnt[i + 2]);
                if (circ != null)
                {
                    allArcs.Add(circ.Radius);
                }
            }
            // Make sure we have Arc(s).
            if (allArcs.Count <= 1)
            {
                // A single circle is not enough; both triples must produce one.
                return false;
            }

            radius = allArcs[0];
            double minAngle = radius;
            double maxAngle = radius;
            for (int i = 1; i < allArcs.Count; i++)
            {
                minAngle = Math.Min(allArcs[i], minAngle);
                maxAngle = Math.Max(allArcs[i], maxAngle);
                radius += allArcs[i];
            }

            radius /= allArcs.Count;
            // Maximum Allowed Variation = 10%.
            if ((maxAngle - minAngle) > minAngle / 10)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Signed radius at a proportion along a fillet face. It first looks for a non-straight
        /// edge whose middle, start and end all lie within 0.005 of that proportion along the
        /// fillet, and intersects the surface normal lines at its two ends. The meeting point
        /// serves as the arc centre, and its distance to the start point is the radius. Without
        /// such an edge the surface is sampled with the angle and normal checks.
        /// </summary>
        public static bool MeasureFilletFaceRadius(IFace face, double proportion, out double radius)
        {
            radius = 0.0;
            FilletFace fFace = null;
            if (!GetFilletFace(face, out fFace) || fFace == null)
                return false;

            int sign = (face.IsReversed) ? -1 : 1;
            bool alongU = fFace.IsAlongU;
            var bb = face.BoxUV;
            double margin = 0.005;
            int onZeroSideEnd = (proportion > 1.0 - margin) ? 1 : (proportion < margin) ? -1 : 0;

            foreach (IEdge edge in face.Edges)
            {
                if (!edge.IsGeometry<ILine>())
                {
                    ISurfaceEvaluation result;
                    double param = 0;
                    result = face.ProjectPointToSurface(edge.MidPoint);
                    if (result != null)
                    {
                        if (alongU)
                        {
                            param = bb.IntervalU.GetProportion(result.Param.U);
                        }
                        else
                        {
                            param = bb.IntervalV.GetProportion(result.Param.V);
                        }
                        if (Math.Abs(param - proportion) > margin) continue;

                        double relPosZeroE = proportion;
                        if (onZeroSideEnd == 1)
                        {
                            relPosZeroE = Math.Min(relPosZeroE, param);
                        }
                        else if (onZeroSideEnd == -1)
                        {
                            relPosZeroE = Math.Max(relPosZeroE, param);
                        }

                        result = face.ProjectPointToSurface(edge.StartPoint);
                        if (result != null)
                        {
                            if (alongU)
                            {
                                param = bb.IntervalU.GetProportion(result.Param.U);
                            }
                            else
                            {
                                param = bb.IntervalV.GetProportion(result.Param.V);
                            }

                            if (Math.Abs(param - proportion) > margin)
                                continue;

                            if (onZeroSideEnd == 1)
                            {
                                relPosZeroE = Math.Min(relPosZeroE, param);
                            }
                            else if (onZeroSideEnd == -1)
                            {
                                relPosZeroE = Math.Max(relPosZeroE, param);
                            }

                            ISurfaceEvaluation result2 = face.ProjectPointToSurface(edge.EndPoint);
                            if (result2 != null)
                            {
                                if (alongU)
                                {
                                    param = bb.IntervalU.GetProportion(result2.Param.U);
                                }
                                else
                                {
                                    param = bb.IntervalV.GetProportion(result2.Param.V);
                                }

                                if (Math.Abs(param - proportion) > margin)
                                    continue;

                                Line local = new Line(result.Point, result.Normal);
                                ILine otherLine = new Line(result2.Point, result2.Normal);
                                Point3D point, endIntersect;
                                double endDist;
                                var intersect = Line.TryGetShortestDistance(local, otherLine, out point, out endIntersect,
                                    out endDist);
                                // Only normal lines whose shortest distance is zero, as reported
                                // by TryGetShortestDistance, define a centre; otherwise the next
                                // edge is tried.
                                if (intersect == GeometryComparison.Distinct && Accuracy.LengthIsZero(endDist))
                                {
                                    radius = Point3D.GetDistanceOfTwoPoints(point, result.Point);
                                    Vector otherV = result.Point - point;
                                    double dot = Vector.Dot(result.Normal, otherV.Direction);
                                    // The radius is negative when the start normal, flipped for
                                    // reversed faces, points toward the centre.
                                    if (sign * dot < 0.0)
                                    {
                                        radius = -radius;
                                    }

                                    return true;
                                }
                            }
                        }
                    }
                }
            }

            return MeasureSurfaceRadius(face.Surface, sign, bb, proportion, !alongU, true, true, out radius);
        }

        /// <summary>
        /// Collects the faces across spring edges on either side of a possible round. An edge
        /// contributes when it is non-degenerate, has a distinct partner fin, has a fin slope of at
        /// most maxSlope in the given direction, and is a regularly smooth possible spring. On
        /// cylinders and cones, circle and ellipse edges are skipped. Succeeds when either list is
        /// non-empty, and both lists are non-null on every return.
        /// </summary>
        public static bool TryFindSupportFaces(IFace possibleRound, bool alongU, double maxSlope,
                                               out IList<IFace> leftSup, out IList<IFace> rightSup)
        {
            leftSup = new List<IFace>();
            rightSup = new List<IFace>();
            if (possibleRound == null || possibleRound.IsDeleted)
            {
                return false;
            }

            double calcSlope = 0.0;
            var bb = possibleRound.BoxUV;
            var mySurface = possibleRound.Surface;

            // Necessary for analytic curved faces
            bool isCurvedSurface = (mySurface is ICylinder || mySurface is ICone);
            foreach (IEdge edge in possibleRound.Edges)
            {
                if (!edge.IsDegenerate)
                {
                    // Fillets over analytic curved surfaces are always full round on one end, where the fillet
                    // curve is transverse to the path of the original face; ignore support faces for
                    // edges that curve in transverse planes.
                    if (!isCurvedSurface || (!edge.IsGeometry<ICircle>() && !edge.IsGeometry<IEllipse>()))
                    {
                        IFin fin = EdgeHelper.GetFin(edge, possibleRound);
                        IFin partner = FinHelper.GetPartner(fin);
                        if (fin != partner)
                        {
                            if (FinHelper.GetFinSlope(fin, alongU, out calcSlope))
                            {
                                if (!(calcSlope > maxSlope))
                                {
                                    if (IsPossibleSpring(edge, true, out _))
                                    {
                                        BoxUV ffBoxuv = fin.BoxUV;
                                        // The fin's box is clamped into the face's box using the
                                        // period for periodic directions and −0.1 otherwise.
                                        double spanParam = (mySurface.ParameterizationU.IsPeriodic) ? mySurface.ParameterizationU.Period : -0.1;

                                        Interval xFin =
                                            Interval.Clamp(ffBoxuv.IntervalU, bb.IntervalU, spanParam);

                                        spanParam = (mySurface.ParameterizationV.IsPeriodic) ? mySurface.ParameterizationV.Period : -0.1;

                                        Interval yFin =
                                            Interval.Clamp(ffBoxuv.IntervalV, bb.IntervalV, spanParam);

                                        // The partner face goes to leftSup when the fin's
                                        // cross-direction midpoint lies below the middle of the
                                        // face's box, and to rightSup otherwise.
                                        if (alongU)
                                        {
                                            if (yFin[0.5] < bb.IntervalV[0.5])
                                            {
                                                leftSup.Add(partner.Face);
                                            }
                                            else
                                            {
                                                rightSup.Add(partner.Face);
                                            }
                                        }
                                        else
                                        {
                                            if (xFin[0.5] < bb.IntervalU[0.5])
                                            {
                                                leftSup.Add(partner.Face);
                                            }
                                            else
                                            {
                                                rightSup.Add(partner.Face);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            return leftSup.Count != 0 || rightSup.Count != 0;
        }

        /// <summary>
        /// Checks whether two faces across an edge behave as one fillet. Both must be fillets, or
        /// both full rounds when forFullRound, and constant non-corner radii must agree within the
        /// 0.5 tolerance passed to Accuracy.WithinTolerance. The edge must also pass
        /// TestCircularFin on each face. Both infos are computed and stored as a side effect.
        /// </summary>
        public static bool WithinTolerance(IFace first,IFace second, IEdge edge, bool forFullRound)
        {
            if (
               (first == null) ||
               (second == null) ||
               (first.IsDeleted) ||
               (second.IsDeleted)
               )
            {
                return false;
            }

            IFilletInfo firstInfo = GetFilletInfo(first);
            IFilletInfo secondInfo = GetFilletInfo(second);

            if (!forFullRound)
            {
                if (!firstInfo.IsFillet || !secondInfo.IsFillet)
                {
                    return false;
                }
            }
            if (forFullRound)
            {
                if (!firstInfo.IsFullRound || !secondInfo.IsFullRound)
                {
                    return false;
                }
            }

            if (!firstInfo.IsCorner && !secondInfo.IsCorner &&
                firstInfo.BlendRadius.IsConstant && secondInfo.BlendRadius.IsConstant &&
                (!(Accuracy.WithinTolerance(Math.Abs(firstInfo.BlendRadius.SignedRadius), Math.Abs(secondInfo.BlendRadius.SignedRadius), 0.5))))
            {
                return false;
            }

            bool firstIsCircular = TestCircularFin(edge, first);
            bool secondIsCircular = TestCircularFin(edge, second);
            return firstIsCircular && secondIsCircular;
        }

        /// <summary>
        /// Checks that the edge's fin on this face spans the fillet's cross direction. Along U
        /// only, the fin's V range must cover the middle 80% of the box's V range, or its U extent
        /// must be at most 1% of the box's U span. Along V only, U and V swap with a 5% limit, and
        /// cones always fail. Corners pass.
        /// </summary>
        private static bool TestCircularFin(IEdge edge, IFace face)
        {
            IFin fn = EdgeHelper.GetFin(edge, face);
            IFilletInfo info = GetFilletInfo(face);
            BoxUV faceFilletBox = info.BoxUV;
            BoxUV fnBox = fn.BoxUV;

            var cone = face.GetSurface<ICone>();
            bool isCone = (cone != null) ? true : false;

            if ((info.IsAlongU) && (!info.IsAlongV))
            {
                var firstIntrVal = faceFilletBox.IntervalV;
                var SecondIntrVal = fnBox.IntervalV;
                // Example: a V range of [0, 10] scaled by 0.8 about its middle gives [1, 9].
                var thirdIntrVal = firstIntrVal.ScaleAboutMidValue(0.8);
                if (!SecondIntrVal.Contains(thirdIntrVal))
                {                   
                    var fourthIntrVal = faceFilletBox.IntervalU;
                    var fifthIntrVal = fnBox.IntervalU;
                    double wideSpan = fourthIntrVal.Span;
                    // Size of the fin > 1%.
                    if (fifthIntrVal.Span > (wideSpan * 0.01))
                    {
                        return false;
                    }
                }
            }
            else if ((!info.IsAlongU) && (info.IsAlongV))
            {
                var firstIntrVal = faceFilletBox.IntervalU;
                var SecondIntrVal = fnBox.IntervalU;
                var thirdIntrVal = firstIntrVal.ScaleAboutMidValue(0.8);

                if (!SecondIntrVal.Contains(thirdIntrVal))
                {
                    var fourthIntrVal = faceFilletBox.IntervalV;
                    var fifthIntrVal = fnBox.IntervalV;
                    double wideSpan = fourthIntrVal.Span;

                    // Size of the fin > 5%.
                    if (fifthIntrVal.Span > (wideSpan * 0.05))
                    {
                        return false;
                    }
                }

                if (isCone)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Recognizes a fillet between a face and an edge. One spring must be smooth, its neighbour
        /// must not be a fillet, and the boundary opposite it must be a sharp edge on a non-fillet
        /// face. Along the smooth spring the fillet must also keep one radius of distance from that
        /// edge.
        /// </summary>
        public static bool IsPossibleEdgeFaceBlend(IFace face, out IEdge supportEdge, out IFace supportFace)
        {
            supportEdge = null;
            supportFace = null;
            if (face == null || face.IsDeleted)
                return false;
            IFilletInfo info = GetFilletInfo(face);
            if (info == null || !info.IsFillet)
            {
                return false;
            }


            double signedRadius = -info.BlendRadius.SignedRadius;
            // Modeler faces must be four-sided; analytic faces with other edge counts continue.
            if (face.Edges.Count != 4)
            {
                if (face.SurfaceType == SurfaceType.Modeler)
                {
                    return
                        false;
                }
            }

            IFin alongSidFinOne = null;
            IFin alongSidFinTwo = null;
            IFin fnToCheck = null;
            IFin fnToCheckOpp = null;

            //first of all, check for consistent fillet springs on the 2 neighbouring edges 	
            bool springsFound = TryFindSpringFins(face, info, out alongSidFinOne, out alongSidFinTwo);
            // At most one spring may be smooth: a second smooth spring fails, and a sharp spring
            // is kept as the support-edge candidate.
            if (alongSidFinOne != null)
            {
                if (alongSidFinOne.Edge.IsSmooth)
                {
                    fnToCheck = alongSidFinOne;
                }
                else
                {
                    fnToCheckOpp = alongSidFinOne;
                }
            }

            if (alongSidFinTwo != null)
            {
                if (alongSidFinTwo.Edge.IsSmooth)
                {
                    if (fnToCheck != null)
                    {
                        return false;
                    }

                    fnToCheck = alongSidFinTwo;
                }
                else
                {
                    fnToCheckOpp = alongSidFinTwo;
                }
            }

            if (!springsFound || fnToCheck == null)
            {
                return false;
            }

            supportFace = EdgeHelper.GetNeighborFace(fnToCheck.Edge, face);
            if (supportFace == null)
            {
                return false;
            }


            if (IsFilletFace(supportFace))
            {
                return false; //ensure spring fin is valid
            }

            // Without a sharp spring, the edge two fins after the smooth spring, which is opposite
            // it in a four-fin loop, becomes the support edge.
            supportEdge = (fnToCheckOpp != null)
                ? fnToCheckOpp.Edge
                : fnToCheck.Next.Next.Edge;
            if (supportEdge.Faces.Count != 2)
            {
                return false;
            }

            if (supportEdge.IsSmooth)
            {
                return false;
            }

            if (IsFilletFace(EdgeHelper.GetNeighborFace(supportEdge, face)))
            {
                return false;
            }

            // Seven interior proportions from 0.2 to 0.8; the spring's ends are not tested.
            double[] testParams = new double[] { 0.2, 0.3, 0.4, 0.5, 0.6, 0.7, 0.8 };
            IEdge toTest = fnToCheck.Edge; //the edge we need to check if its the right one (fixed distance to other edge)
            foreach (double paramT in testParams)
            {
                Point3D testPoint = toTest.EvalProportion(paramT).Point;
                ILine normalLine = FaceGeometry.NormalLine(face, testPoint);
                if (normalLine == null)
                {
                    return false;
                }

                // The test point is offset along the face normal line by signedRadius, the negated
                // stored radius, and its distance to the nearest point of the support edge is
                // compared with the radius.
                Point3D secondPntInNormalDirection = normalLine.Origin + signedRadius * normalLine.Direction;
                Point3D thirdPntProj = supportEdge.ProjectPointToCurve(secondPntInNormalDirection).Point;
                double dist = Point3D.GetDistanceOfTwoPoints(thirdPntProj, secondPntInNormalDirection);

                double ratio = 0.02;
                // At seven points along the spring, the point one radius along the normal must
                // lie one radius from the support edge within 2%.
                if (!Accuracy.WithinTolerance(Math.Abs(signedRadius), dist, ratio))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Reports whether a side edge runs along the round face's fillet direction. Spring edges
        /// found by TryFindSpringFins take the fillet's directions directly, as do straight edges
        /// on cylindrical fillets. Other edges are judged by the spread of their start, end and
        /// middle parameters. Both outputs are reset first and stay false when the face is not a
        /// fillet.
        /// </summary>
        public static void EdgeIsAlongRound(IEdge sideEdge, IFace roundFace, ref bool edgeIsAlongU, ref bool edgeIsAlongV)
        {
            //may check if either end of edge are on the round
            edgeIsAlongU = false;
            edgeIsAlongV = false;

            FilletFace filletSupport;
            if (GetFilletFace(roundFace, out filletSupport))
            {
                IFilletInfo fFaceInfo = filletSupport.Info;
                IFin spr1, spr2;
                TryFindSpringFins(roundFace, fFaceInfo, out spr1, out spr2);

                if (spr1 != null && spr1.Edge == sideEdge)
                {
                    edgeIsAlongU = fFaceInfo.IsAlongU;
                    edgeIsAlongV = fFaceInfo.IsAlongV;
                    return;
                }

                if (spr2 != null && spr2.Edge == sideEdge)
                {
                    edgeIsAlongU = fFaceInfo.IsAlongU;
                    edgeIsAlongV = fFaceInfo.IsAlongV;
                    return;
                }

                if (fFaceInfo != null && fFaceInfo.IsFillet)
                {
                    bool filletIsAlongU = fFaceInfo.IsAlongU;
                    bool filletIsAlongV = fFaceInfo.IsAlongV;

                    if (roundFace.SurfaceType == SurfaceType.Cylinder && sideEdge.IsGeometry<ILine>())
                    {
                        if (filletIsAlongU)
                            edgeIsAlongU = true;
                        if (filletIsAlongV)
                            edgeIsAlongV = true;
                        return;
                    }

                    var edgeStartParam = roundFace.ProjectPointToSurface(sideEdge.StartPoint).Param;
                    var edgeEndParam = roundFace.ProjectPointToSurface(sideEdge.EndPoint).Param;
                    var edgeMiddleParam = roundFace.ProjectPointToSurface(sideEdge.MidPoint).Param;

                    // The spread is the largest difference among the three projected parameters;
                    // it must stay below 1% of the box span, so a V span of 2 allows 0.02.
                    double edgeParamUMaxDistFromStartEnd = Math.Max(Math.Max(Math.Abs(edgeStartParam.U - edgeEndParam.U), Math.Abs(edgeStartParam.U - edgeMiddleParam.U)), Math.Abs(edgeMiddleParam.U -edgeEndParam.U));
                    double edgeParamVMaxDistFromStartEnd = Math.Max(Math.Max(Math.Abs(edgeStartParam.V - edgeEndParam.V), Math.Abs(edgeStartParam.V - edgeMiddleParam.V)), Math.Abs(edgeMiddleParam.V - edgeEndParam.V));

                    var boxUV = roundFace.BoxUV;

                    double FilletUlength = Math.Abs(boxUV.IntervalU.Span)/100;
                    double FilletVlength = Math.Abs(boxUV.IntervalV.Span) / 100;

                    var Parameterisation = roundFace.Parameterization;
                    bool parInUIsPeriodic = Parameterisation.U.IsPeriodic;
                    bool parInVIsPeriodic = Parameterisation.V.IsPeriodic;

                    if (filletIsAlongU)
                    {
                        if (edgeParamVMaxDistFromStartEnd < FilletVlength)
                        {
                            edgeIsAlongU = true;
                        }
                        else if (parInVIsPeriodic)
                        {
                            // On a periodic direction, a spread within that margin of one full
                            // period also counts.
                            if (Math.Abs(edgeParamVMaxDistFromStartEnd - Parameterisation.V.Period) < FilletVlength)
                            {
                                edgeIsAlongU = true;
                            }
                        }
                    }

                    if (filletIsAlongV)
                    {
                        if (edgeParamUMaxDistFromStartEnd < FilletUlength)
                        {
                            edgeIsAlongV = true;
                            return;
                        }

                        if (parInUIsPeriodic)
                        {
                            if (Math.Abs(edgeParamUMaxDistFromStartEnd - Parameterisation.U.Period) < FilletUlength)
                                edgeIsAlongV = true;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Recognizes a fin crossing a fillet's end. The fin must be steep (slope of at least
        /// minCrossSlope, or infinite), the fins before and after it must run along the fillet with
        /// slope at most maxAlongSlope, and at least one of them must be a spring. Straight and
        /// closed edges, corners and fillets with a degenerate box never qualify.
        /// </summary>
        public static bool IsFilletCrossFin(IFin fin, double minCrossSlope, double maxAlongSlope)
        {
            if ((fin == null) || fin.IsDeleted || fin.Edge.IsGeometry<ILine>() ||
                (fin.Edge.Start == fin.Edge.End))
            {
                return false;
            }

            IFilletInfo myInfo = FilletFace.GetFilletInfo(fin.Face);
            if (myInfo == null || myInfo.IsCorner || (!myInfo.IsFillet && !myInfo.IsFullRound))
            {
                return false;
            }

            BoxUV myboundUV = myInfo.BoxUV;
            if (((myboundUV.IntervalU.Span<Accuracy.DoubleAccuracy)) || ((myboundUV.IntervalV.Span<Accuracy.DoubleAccuracy)))
            {
                return false;
            }
           
            double localSlope;
            if (IsFilletEndFin(fin, minCrossSlope, out localSlope) == false)
            {
                return false;
            }
            double prevSlopeSin, nextSlopeSin;
            if (!FilletFace.IsFilletSideFin(fin.Previous, maxAlongSlope, out prevSlopeSin) ||
                !FilletFace.IsFilletSideFin(fin.Next, maxAlongSlope, out nextSlopeSin))
            {
                return false;
            }

            bool previousIsSpring = IsFilletSpringFin(fin.Previous);
            bool nextIsSpring = IsFilletSpringFin(fin.Next);
            if (!previousIsSpring && !nextIsSpring)
            {
                return false;
            }

            // end-cuts are allowed on tangent edges
            if (FinHelper.GetPartner(fin) != null)
            {
                // With a partner fin and only one neighbouring spring, a sharp edge must have a
                // slope of at least 11.43 to count.
                if (!previousIsSpring || !nextIsSpring)
                {
                    if (!fin.Edge.IsSmooth && localSlope < 11.43)
                    {
                        return false;
                    }
                }
            }

            return true;
        }
        /// <summary>
        /// A spring fin lies on a fillet face and is a regularly smooth possible spring; unless the
        /// fillet is a corner, it must also run along the fillet with slope at most 1.
        /// </summary>
        public static bool IsFilletSpringFin(IFin fin)
        {
            FilletFace fFace = null;
            if ((fin == null) || !FilletFace.GetFilletFace(fin.Face, out fFace))
            {
                return false;
            }

            double slopeSinSpring;
            if (!IsPossibleSpring(fin.Edge, true, out slopeSinSpring))
            {
                return false;
            }

            if (fFace.IsAlongU && fFace.IsAlongV)
            {
                return true;
            }

            double slopeSinCrossSpring = 1.0;
            double slope;
            return IsFilletSideFin(fin, slopeSinCrossSpring, out slope);
        }

        /// <summary>
        /// Whether a fin runs along its fillet with slope at most expectMaxSlope. Corners have no
        /// sides, and circle edges on cones and cylinders are never sides. On tori, a circle whose
        /// direction is parallel to the torus direction is a side with slope 0, a perpendicular one
        /// is not, and neither is a circle of the minor radius that does not also equal the major
        /// radius. actualSlope stays Double.MinValue on early rejection.
        /// </summary>
        public static bool IsFilletSideFin(IFin fin, double expectMaxSlope, out double actualSlope)
        {
            actualSlope = Double.MinValue;
            FilletFace fFace = null;
            if ((fin == null) || !FilletFace.GetFilletFace(fin.Face, out fFace))
            {
                return false;
            }

            if (fFace.IsAlongU && fFace.IsAlongV)
            {
                return false;
            }

            IFace face = fin.Face;
            IEdge edge = fin.Edge;
            if ((face.SurfaceType == SurfaceType.Cone) && edge.IsGeometry<ICircle>())
            {
                return false;
            }

            if ((face.SurfaceType == SurfaceType.Cylinder) && edge.IsGeometry<ICircle>())
            {
                return false;
            }

            if (face.SurfaceType.Equals(SurfaceType.Torus))
            {
                var surf = face.GetSurface<ITorus>();
                ICircle circEdge = edge.GetGeometry<ICircle>();
                if (circEdge != null)
                {
                    Direction circEdgeDir = circEdge.Direction;
                    if (circEdgeDir.IsParallelTo(surf.Direction))
                    {
                        actualSlope = 0.0;
                        return true;
                    }

                    if (circEdgeDir.IsPerpendicularTo(surf.Direction))
                    {
                        return false;
                    }

                    if (
                        Accuracy.EqualLengths(circEdge.Radius, surf.MinorRadius) &&
                        !Accuracy.EqualLengths(circEdge.Radius, surf.MajorRadius)
                        )
                    {
                        return false;
                    }
                }
            }

            // Inspect One Side.
            if (!GetFilletFinSlope(fin, out actualSlope))
            {
                return false;
            }

            return (actualSlope <= expectMaxSlope);
        }

        /// <summary>
        /// Whether a fin crosses its non-corner fillet: its slope must be at least expectMinSlope,
        /// an infinite slope (ErrorInfinite) counts as crossing, and other slope errors fail.
        /// </summary>
        public static bool IsFilletEndFin(IFin fin, double expectMinSlope, out double actualSlope)
        {
            actualSlope = Double.MinValue;
            FilletFace fFace = null;
            if ((fin == null) || !FilletFace.GetFilletFace(fin.Face, out fFace))
            {
                return false;
            }

            if (fFace.IsCorner)
            { 
                return false;
            }
            var fs = DoGetFilletFinSlope(fin, out actualSlope);
            if (fs == FinSlopeStatus.ErrorInfinite)
            {
                return true;
            }

            if (fs != FinSlopeStatus.NoError)
            {
                return false;
            }

            return (actualSlope >= expectMinSlope);
        }
       
        private static bool GetFilletFinSlope(IFin fin, out double slope)
        {
            return (DoGetFilletFinSlope(fin, out slope) == FinSlopeStatus.NoError);
        }
        
        /// <summary>
        /// Slope status of a fin measured in its fillet's direction by FinHelper.DoGetFinSlope.
        /// Missing fins, non-fillet faces and corners report ErrorFailed with slope 0.
        /// </summary>
        public static FinSlopeStatus DoGetFilletFinSlope(IFin fin, out double slope)
        {
            FilletFace fFace = null;
            if (fin == null)
            {
                slope = 0.0;
                return FinSlopeStatus.ErrorFailed;
            }

            if (!FilletFace.GetFilletFace(fin.Face, out fFace))
            {
                slope = 0.0;
                return FinSlopeStatus.ErrorFailed;
            }

            if (fFace.IsAlongU && fFace.IsAlongV)
            {
                slope = 0.0;
                return FinSlopeStatus.ErrorFailed;
            }
            return FinHelper.DoGetFinSlope(fin, fFace.IsAlongU, out slope);
        }

        /// <summary>
        /// Ordering for slopes: a missing value sorts after every value, and values within
        /// EqualLengths compare equal.
        /// </summary>
        private static int Compare(double? value, double other)
        {
            if (!value.HasValue)
            {
                return 1;
            }

            if (Accuracy.EqualLengths(value.Value, other))
            {
                return 0;
            }

            return value.Value.CompareTo(other);
        }

        /// <summary>
        /// Same ordering for two optional values: two missing values are equal and a missing one
        /// sorts last. Compare(null, 0.3) is 1, so a fin without a measurable slope never replaces
        /// a flatter one.
        /// </summary>
        private static int Compare(double? first, double? second)
        {
            if (first == second)
            {
                return 0;
            }

            if (!first.HasValue)
            {
                return 1;
            }

            if (!second.HasValue)
            {
                return -1;
            }

            if (Accuracy.EqualLengths(first.Value, second.Value))
            {
                return 0;
            }

            return first.Value.CompareTo(second.Value);
        }

        /// <summary>
        /// Counts smooth edges, but any edge without an adjacent face, or whose neighbour coincides
        /// in form with this face, forces 0.
        /// </summary>
        private static int SpringCount(IFace face)
        {
            int springCount = 0;
            foreach (IEdge edge in face.Edges)
            {
                if (EdgeHelper.EdgeIsSmooth(edge))
                {
                    springCount++;
                }

                IFace adjFace = face.GetAdjacentFace(edge);
                if (adjFace == null)
                {
                    return 0;
                }

                if (GeometryComparisonHelper.CoincidentForms(face, adjFace))
                {
                    return 0;
                }
            }

            return springCount;
        }

        /// <summary>
        /// A spring candidate joins exactly two distinct faces, is smooth, and the two faces are
        /// not coincident in form. With mustBeRegularSmooth the whole edge must be smooth and the
        /// reported proportion is 0.5; otherwise smoothness at one end suffices and EdgeHelper
        /// supplies the proportion.
        /// </summary>
        public static bool IsPossibleSpring(IEdge edge, bool mustBeRegularSmooth, out double smoothAtProportion)
        {
            smoothAtProportion = 0.5;
            if (edge == null || edge.IsDeleted)
            {
                return false;
            }

            Set<IFace> edgeFaces = new Set<IFace>(edge.Faces);
            if (edgeFaces.Count != 2)
            {
                return false;
            }

            bool isSmooth;
            if (mustBeRegularSmooth)
            {
                isSmooth = EdgeHelper.EdgeIsSmooth(edge);
                smoothAtProportion = 0.5;
            }
            else
            {
                isSmooth = EdgeHelper.IsEdgeSmoothAtOneVergeAtLeast(edge, out smoothAtProportion);
            }

            if (!isSmooth)
            {
                return false;
            }

            IFace firstFace = CollectionHelper.GetFirstMember(edgeFaces);
            IFace lastFace = CollectionHelper.GetLastMember(edgeFaces);
            return !GeometryComparisonHelper.CoincidentForms(firstFace, lastFace);
        }

        /// <summary>
        /// Finds the two fins bounding the fillet across its direction; results are cached on a
        /// concrete FilletInfo and served from it later. For four or more edges it picks the two
        /// flattest fins along the fillet and drops those steeper than an aspect-scaled limit. If
        /// none remain, it takes fins lying in the border bands of the cross direction. Success
        /// means a chosen fin is a possible spring. The finally block copies the chosen fins to the
        /// outputs on every return.
        /// </summary>
        public static bool TryFindSpringFins(IFace face, IFilletInfo iFilletInfo, out IFin outLeftFin, out IFin outRightFin)
        {
            FilletInfo filletInfo = iFilletInfo as FilletInfo;
            IFin leftFin = null;
            IFin rightFin = null;
            try
            {
                // Corners have no springs; both outputs stay null and nothing is cached.
                if (iFilletInfo.IsAlongU && iFilletInfo.IsAlongV)
                {
                    return false;
                }

                SurfaceType surfaceType = face.SurfaceType;
                var parameterization = face.Parameterization;
                IParameterization parameterizationU = parameterization.U;
                IParameterization parameterizationV = parameterization.V;

                bool cachedFinsFound;
                if (filletInfo != null && filletInfo.HasCachedSpringFins &&
                    filletInfo.TryGetCachedSpringFins(face, out leftFin, out rightFin, out cachedFinsFound))
                {
                    return cachedFinsFound;
                }

                FaceNonDegenerateFinEnumerator finEnumerator = new FaceNonDegenerateFinEnumerator(face);
                IList<IFin> skipFins = new List<IFin>();
                foreach (IFin fin in finEnumerator.WalkFins)
                {
                    IEdge edge = fin.Edge;
                    // Fins that cannot be springs are skipped in both walks: on cylinders and
                    // cones every circle, ellipse or closed edge, and elsewhere only sharp circles
                    // and ellipses.
                    if (surfaceType == SurfaceType.Cylinder || surfaceType == SurfaceType.Cone)
                    {
                        if (edge.IsGeometry<ICircle>() || edge.IsGeometry<IEllipse>() || edge.Start == edge.End)
                        {
                            skipFins.Add(fin);
                        }
                    }
                    else if (edge.IsGeometry<ICircle>() || edge.IsGeometry<IEllipse>())
                    {
                        if (!edge.IsSmooth)
                        {
                            skipFins.Add(fin);
                        }
                    }
                }

                // A degenerate fin anywhere fails without caching.
                if (finEnumerator.DegenerateFound)
                {
                    return false;
                }

                finEnumerator.SkipFins = skipFins;
                BoxUV boxUV = face.BoxUV;
                bool alongU = iFilletInfo.IsAlongU;
                int faceEdgesCount = face.Edges.Count;
                if (faceEdgesCount >= 4)
                {
                    // pick the two fins with the smallest slope along the fillet
                    double? leftSlope = null;
                    double? rightSlope = null;
                    Interval? leftRange = null;
                    Interval? rightRange = null;
                    // The first two fins fill left and right. A later fin replaces the slot whose
                    // slope is currently larger or equal (left is checked first) when it is
                    // flatter, or equally flat and reaching further outward: a lower Low for left
                    // or a higher High for right.
                    VisitFinMethod pickFlattestFins = (fin, finBoxUV) =>
                    {
                        Interval finU = parameterizationU.Clamp(finBoxUV.IntervalU, boxUV.IntervalU);
                        Interval finV = parameterizationV.Clamp(finBoxUV.IntervalV, boxUV.IntervalV);
                        Interval crossRange = finU;
                        double? slope = null;
                        if (alongU)
                        {
                            if (!Accuracy.EqualAngles(finU.Span, 0.0))
                            {
                                slope = Math.Abs(finV.Span / finU.Span);
                            }
                            crossRange = finV;
                        }
                        else
                        {
                            if (!Accuracy.EqualAngles(finV.Span, 0.0))
                            {
                                slope = Math.Abs(finU.Span / finV.Span);
                            }
                            crossRange = finU;
                        }

                        if (leftFin == null)
                        {
                            leftFin = fin;
                            leftSlope = slope;
                            leftRange = crossRange;
                        }
                        else if (rightFin == null)
                        {
                            rightFin = fin;
                            rightSlope = slope;
                            rightRange = crossRange;
                        }
                        else
                        {
                            if (Compare(leftSlope, rightSlope) >= 0)
                            {
                                if ((Compare(slope, leftSlope) == 0 && crossRange.Low < leftRange.Value.Low) ||
                                    Compare(slope, leftSlope) < 0)
                                {
                                    leftSlope = slope;
                                    leftFin = fin;
                                    leftRange = crossRange;
                                    return;
                                }
                            }

                            if (Compare(rightSlope, leftSlope) >= 0)
                            {
                                if ((Compare(slope, rightSlope) == 0 && crossRange.High > rightRange.Value.High) ||
                                    Compare(slope, rightSlope) < 0)
                                {
                                    rightSlope = slope;
                                    rightFin = fin;
                                    rightRange = crossRange;
                                }
                            }
                        }
                    };
                    DefaultModeler.Modeler.WalkFinBoxUVs(finEnumerator.WalkFins, pickFlattestFins);

                    // The limit is 0.5 for four edges and 0.05 otherwise, scaled by the cross span
                    // over the along span. Along U with a U span of 2π and a V span of 1 on a
                    // four-edged face, it is 0.5/6.283 ≈ 0.0796.
                    double maxSlope = faceEdgesCount == 4 ? 0.5 : 0.05;
                    if (!boxUV.IsEmpty)
                    {
                        double aspectRatio = alongU
                            ? boxUV.IntervalV.Span / boxUV.IntervalU.Span
                            : boxUV.IntervalU.Span / boxUV.IntervalV.Span;
                        maxSlope = maxSlope * aspectRatio;
                    }

                    if (leftSlope.HasValue && leftSlope.Value > maxSlope)
                    {
                        leftFin = null;
                    }

                    if (rightSlope.HasValue && rightSlope.Value > maxSlope)
                    {
                        rightFin = null;
                    }
                }

                if (leftFin == null && rightFin == null)
                {
                    // fall back to fins lying at the borders of the cross direction
                    Interval crossInterval = alongU ? boxUV.IntervalV : boxUV.IntervalU;
                    // The border bands reach 5% beyond each end of the cross interval and 20%
                    // inward, so on [0, 10] they are [−0.5, 2] and [8, 10.5]. Candidate fins must
                    // overlap the middle half of the along interval.
                    Interval leftInterval = new Interval(crossInterval[-0.05], crossInterval[0.2]);
                    Interval rightInterval = new Interval(crossInterval[0.8], crossInterval[1.05]);
                    Interval fullAlongInterval = alongU ? boxUV.IntervalU : boxUV.IntervalV;
                    Interval alongInterval = fullAlongInterval.ScaleAboutMidValue(0.5);
                    double centerParameter = crossInterval[0.5];
                    VisitFinMethod pickBorderFins = (fin, finBoxUV) =>
                    {
                        Interval finU = parameterizationU.Clamp(finBoxUV.IntervalU, boxUV.IntervalU);
                        Interval finV = parameterizationV.Clamp(finBoxUV.IntervalV, boxUV.IntervalV);
                        // For four edges the last matching fin in each band wins. Otherwise the
                        // first fin lying wholly in each band is kept, and the walk stops once
                        // both are found.
                        if (faceEdgesCount == 4)
                        {
                            if (alongU)
                            {
                                if (Interval.Intersect(finU, alongInterval, parameterizationU.Epsilon).IsEmpty)
                                {
                                    return;
                                }

                                if (leftInterval.Contains(finV.Start) && finV[0.5] < centerParameter)
                                {
                                    leftFin = fin;
                                }
                                else if (finV[0.5] > centerParameter && rightInterval.Contains(finV.End))
                                {
                                    rightFin = fin;
                                }
                            }
                            else
                            {
                                if (Interval.Intersect(finV, alongInterval, parameterizationV.Epsilon).IsEmpty)
                                {
                                    return;
                                }

                                if (leftInterval.Contains(finU.Start) && finU[0.5] < centerParameter)
                                {
                                    leftFin = fin;
                                }
                                else if (finU[0.5] > centerParameter && rightInterval.Contains(finU.End))
                                {
                                    rightFin = fin;
                                }
                            }
                        }
                        else if (alongU)
                        {
                            if (Interval.Intersect(finU, alongInterval, parameterizationU.Epsilon).IsEmpty)
                            {
                                return;
                            }

                            if (leftFin == null && leftInterval.Contains(finV.Start) && leftInterval.Contains(finV.End))
                            {
                                leftFin = fin;
                            }
                            else if (rightFin == null && rightInterval.Contains(finV.Start) && rightInterval.Contains(finV.End))
                            {
                                rightFin = fin;
                            }
                        }
                        else
                        {
                            if (Interval.Intersect(finV, alongInterval, parameterizationV.Epsilon).IsEmpty)
                            {
                                return;
                            }

                            if (leftFin == null && leftInterval.Contains(finU.Start) && leftInterval.Contains(finU.End))
                            {
                                leftFin = fin;
                            }
                            else if (rightFin == null && rightInterval.Contains(finU.Start) && rightInterval.Contains(finU.End))
                            {
                                rightFin = fin;
                            }
                        }

                        if (faceEdgesCount != 4 && leftFin != null && rightFin != null)
                        {
                            finEnumerator.Stop();
                        }
                    };
                    DefaultModeler.Modeler.WalkFinBoxUVs(finEnumerator.WalkFins, pickBorderFins);
                }

                double springProportion;
                // leftFin is tested first; either fin being a possible spring means success, and
                // both chosen fins are cached together.
                if (leftFin != null && IsPossibleSpring(leftFin.Edge, true, out springProportion))
                {
                    if (filletInfo != null)
                    {
                        filletInfo.SetCachedSpringFins(leftFin, rightFin, true);
                    }
                    return true;
                }

                if (rightFin != null && IsPossibleSpring(rightFin.Edge, true, out springProportion))
                {
                    if (filletInfo != null)
                    {
                        filletInfo.SetCachedSpringFins(leftFin, rightFin, true);
                    }
                    return true;
                }

                if (filletInfo != null)
                {
                    filletInfo.SetCachedSpringFins(leftFin, rightFin, false);
                }
                return false;
            }
            finally
            {
                outLeftFin = leftFin;
                outRightFin = rightFin;
            }
        }

        public static bool IsVertexFillet2D(IEdge roundEdge)
        {
            IEdge adjEdge1, adjEdge2;
            double radius;
            IPlane tangenPlane;
            return IsVertexFillet2D(roundEdge, out adjEdge1, out adjEdge2, out radius, out tangenPlane);
        }

        /// <summary>
        /// Check if a round Edge is a 2D curve vertex Blend
        /// </summary>
        public static bool IsVertexFillet2D(IEdge roundEdge, out IEdge adjEdge1, out IEdge adjEdge2,
                                            out double radius, out IPlane tangenPlane)
        {
            adjEdge1 = null;
            adjEdge2 = null;
            radius = 0.0;
            tangenPlane = null;
            // A 2D vertex blend edge has one face and distinct ends. It must be a circular arc
            // with a parameter span of at most 0.9π, on an open solid body, with the face normal
            // parallel to the arc's plane normal. At each end there must be exactly one other
            // single-face edge whose outgoing tangent is opposite the arc's, and every remaining
            // edge at that vertex must be smooth.
            if (roundEdge == null || roundEdge.IsDeleted || roundEdge.Faces.Count != 1 ||
                roundEdge.Start == roundEdge.End)
            {
                return false;
            }

            //Check-1 - is circular
            var thisCircle = roundEdge.GetCurve<ICircle>();
            if (thisCircle == null)
            {
                return false;
            }

            // Check-2; smaller angle
            var edgeInterval = roundEdge.Interval;
            if (edgeInterval.Span > 0.9 * Math.PI)
            {
                return false;
            }

            // Radius and plane are set as soon as the edge is known to be circular, so later
            // rejections leave them set.
            tangenPlane = thisCircle.Plane;
            radius = thisCircle.Radius;
            //Check-3 body type
            ISolidBody agentBody = roundEdge.Body as ISolidBody;
            if (agentBody == null || agentBody.IsClosedBody)
            {
                return false;
            }

            Direction nVec = FaceGeometry.Normal(CollectionHelper.GetFirstMember(roundEdge.Faces), roundEdge.MidPoint);
            if (!nVec.IsParallelTo(tangenPlane.Direction))
            {
                return false;
            }

            foreach (IVertex consideredVertex in CollectionHelper.Create(roundEdge.Start, roundEdge.End))
            {
                IEdge anotherLocalEdge = null;
                foreach (IEdge roundingEdgeCandidate in consideredVertex.Edges)
                {
                    if (roundingEdgeCandidate == roundEdge)
                    {
                        continue;
                    }

                    if (roundingEdgeCandidate.Faces.Count == 1)
                    {
                        if (anotherLocalEdge != null)
                        {
                            return false;
                        }

                        anotherLocalEdge = roundingEdgeCandidate;
                    }
                    else if (!roundingEdgeCandidate.IsSmooth)
                    {
                        return false;
                    }
                }

                if (anotherLocalEdge == null)
                {
                    return false;
                }

                Direction localEdgeDir = (consideredVertex == anotherLocalEdge.Start)
                    ? EdgeHelper.StartTangentOut(anotherLocalEdge)
                    : EdgeHelper.EndTangentOut(anotherLocalEdge);
                Direction roundEdgeDir = (consideredVertex == roundEdge.Start)
                    ? EdgeHelper.StartTangentOut(roundEdge)
                    : EdgeHelper.EndTangentOut(roundEdge);

                if (!roundEdgeDir.IsOppositeTo(localEdgeDir))
                {
                    return false;
                }

                if (adjEdge1 == null)
                {
                    adjEdge1 = anotherLocalEdge;
                }
                else
                {
                    adjEdge2 = anotherLocalEdge;
                }
            }

            if (adjEdge2 == null)
            {
                return false;
            }

            // A neighbour that coincides in form with the arc's circle rejects the edge.
            if (GeometryComparisonHelper.CoincidentForms(thisCircle, adjEdge1.Curve) ||
                GeometryComparisonHelper.CoincidentForms(thisCircle, adjEdge2.Curve))
            {
                return false;
            }

            return true;
        }

        public static bool IsFillet2DVertex(IVertex vertex)
        {
            IEdge adjEdge1, adjEdge2;
            IPlane tangenPlane;
            return IsFillet2DVertex(vertex, out adjEdge1, out adjEdge2, out tangenPlane);
        }

        /// <summary>
        /// Whether a vertex joins exactly two single-face edges where a 2D fillet could sit. Every
        /// other edge at the vertex must be smooth, and the two outgoing tangents must not be
        /// parallel. The tangent plane passes through the vertex, normal to the cross product of
        /// the two tangents.
        /// </summary>
        public static bool IsFillet2DVertex(IVertex vertex, out IEdge adjEdge1, out IEdge adjEdge2,
                                            out IPlane tangenPlane)
        {
            adjEdge1 = null;
            adjEdge2 = null;
            tangenPlane = null;
            if (vertex == null || vertex.IsDeleted || vertex.Edges.Count < 2)
            {
                return false;
            }

            foreach (IEdge edge in vertex.Edges)
            {
                if (edge.Faces.Count != 1)
                {
                    if (edge.IsSmooth)
                    {
                        continue;
                    }

                    return false;
                }

                // A third single-face edge rejects the vertex.
                if (adjEdge2 != null)
                {
                    return false;
                }

                if (adjEdge1 == null)
                {
                    adjEdge1 = edge;
                }
                else
                {
                    adjEdge2 = edge;
                }
            }

            if (adjEdge2 == null)
            {
                return false;
            }

            Direction adjTangOut1 = (vertex == adjEdge1.Start)
                ? EdgeHelper.StartTangentOut(adjEdge1)
                : EdgeHelper.EndTangentOut(adjEdge1);
            Direction adjTangOut2 = (vertex == adjEdge2.Start)
                ? EdgeHelper.StartTangentOut(adjEdge2)
                : EdgeHelper.EndTangentOut(adjEdge2);
            if (adjTangOut1.IsParallelTo(adjTangOut2))
            {
                return false; //is a straight edge
            }

            tangenPlane = new Plane(vertex.Position, Direction.Cross(adjTangOut1, adjTangOut2));
            return true;
        }

        /// <summary>
        /// Concave when the sum of the two edges' outward normals, each taken in its face at the
        /// vertex, points against the sum of their outgoing tangents.
        /// </summary>
        public static bool IsConcaveFillet2DVertex(IVertex vertex, IEdge adjEdge1, IEdge adjEdge2)
        {
            Direction tangOutSum = (EdgeHelper.TangentOut(adjEdge1, vertex) + EdgeHelper.TangentOut(adjEdge2, vertex)).Direction;
            Direction outNormal1 = EdgeHelper.OutwardNormal(CollectionHelper.GetFirstMember(adjEdge1.Faces), adjEdge1, vertex.Position);
            Direction outNormal2 = EdgeHelper.OutwardNormal(CollectionHelper.GetFirstMember(adjEdge2.Faces), adjEdge2, vertex.Position);

            return Vector.Dot((outNormal1 + outNormal2).Direction, tangOutSum) < 0;
        }


        /// <summary>
        /// Whether a set of fillet faces forms one ring. Each face needs a single loop, and every
        /// edge exactly two faces. Edges between two members must have every fin pass as a fillet
        /// end fin with slope at least 10. The remaining edges must form exactly two closed loops
        /// with nothing left open, returned as loop1 and loop2.
        /// </summary>
        public static bool IsFilletLoop(ICollection<IFace> fillets, out IList<IEdge> loop1,
                                        out IList<IEdge> loop2)
        {
            loop1 = new List<IEdge>();
            loop2 = new List<IEdge>();
            if (fillets.Count < 2)
            {
                return false;
            }

            Set<IEdge> allMineHalfs = new Set<IEdge>();
            foreach (IFace filletCandidate in fillets)
            {
                if (filletCandidate.Loops.Count > 1)
                {
                    return false;
                }

                foreach (IEdge edge in filletCandidate.Edges)
                {
                    List<IFace> pairFace = new List<IFace>(edge.Faces);
                    if (pairFace.Count != 2)
                    {
                        return false;
                    }

                    // An edge between two members of the set is a joint inside the ring, so it is
                    // checked as an end fin and left out of the boundary loops.
                    if (fillets.Contains(pairFace[0]) && fillets.Contains(pairFace[1]))
                    {
                        foreach (IFin fn in edge.Fins)
                        {
                            double fSpSlope;
                            if (!IsFilletEndFin(fn, 10.0, out fSpSlope))
                            {
                                return false;
                            }
                        }
                        continue;
                    }
                    allMineHalfs.Add(edge);
                }
            }

            Set<IList<IEdge>> closedLoops = null;
            Set<IEdge> otherEdgesFormOpenLoops = null;
            // Fails unless TryGetClosedLoops succeeds with exactly two closed loops and no open
            // leftovers.
            if (!EdgeHelper.TryGetClosedLoops(allMineHalfs, out closedLoops, out otherEdgesFormOpenLoops) ||
                closedLoops.Count != 2 || otherEdgesFormOpenLoops.Count > 0)
            {
                return false;
            }

            loop1 = CollectionHelper.GetFirstMember(closedLoops);
            loop2 = CollectionHelper.GetLastMember(closedLoops);
            return true;
        }

    }
}
