/*
 * Builds an interactive pull handle for filleting between two selected entities. It picks two
 * supports from the selection, computes one or more preview arcs (guide curves) between them, and
 * places a draggable arrow track on a line through the handle location. Three routes are possible:
 * a sharp edge between two face groups, a selected edge plus a face, or the two closest faces of
 * two groups; each fills firstEntity, secondEntity and candidateGuideCurves. Rendering draws the
 * arrow, an inverted-colour guide curve and, while dragging, a distance label. SwitchPossibilities
 * cycles through the candidate curves and re-places the track.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Numeric;

#pragma warning disable 618

namespace OblaLio.UserInterface
{
    /// <summary>
    /// PullEntityEntityHandle using the handleEdge in PullEntityEntityFilletHandle
    /// </summary>
    class PullEntityEntityFilletHandle : TrackTransformHandle, IPossiblyNonParameterizableHandle
    {
        /// <summary>
        /// Divisor applied to the drag displacement in GetScaledTranslation, so the drawn arrow
        /// moves a tenth as far as the cursor: a 50-unit drag shifts it by 5.
        /// </summary>
        private readonly short sensitivity = 10;

        /// <summary>
        /// Faces taken straight from the selection. RenderGuideCurve needs at least one and uses
        /// the first face's body for its colour, and SetLocationAndTrack uses them for the fallback
        /// location and direction.
        /// </summary>
        private IList<INominalFace> faces;
        /// <summary>
        /// Edges from the selection; only the first is used, for the edge-plus-face guide curve and
        /// as a fallback track direction.
        /// </summary>
        private IList<INominalEdge> edges;
        /// <summary>
        /// Selected faces split into smoothly connected groups. Only groups 0 and 1 are ever
        /// examined, and with fewer than two groups the sharp-edge and face-to-face routes are
        /// unavailable.
        /// </summary>
        private IList<IList<INominalFace>> tangentFaceGroups;
        /// <summary>
        /// Non-smooth edge shared by a face of group 0 and a face of group 1, or null. When set, it
        /// drives both the guide curve and the track placement.
        /// </summary>
        private INominalEdge handleEdge;
        /// <summary>
        /// Set from the handle edge in SetLocationAndTrack; it decides whether the track points
        /// along or against the summed face normals.
        /// </summary>
        private bool concave;

        /// <summary>
        /// All guide curves offered to the user. guideCurve is expected to be one of them so
        /// SwitchPossibilities can find its index and step to the next.
        /// </summary>
        private IList<ITrimmedCurve> candidateGuideCurves;

        /// <summary>
        /// Supports reported through FirstSupport and SecondSupport; depending on the route they
        /// are two faces or an edge and a face.
        /// </summary>
        private IEvaluation firstEntity;
        private IEvaluation secondEntity;

        /// <summary>
        /// Currently shown preview curve, usually an Arc; it stays null when no route produced a
        /// curve.
        /// </summary>
        private ITrimmedCurve guideCurve;
        
        /// <summary>
        /// When true, StartRadius reports the guide arc's radius so the drag label starts from it.
        /// It is cleared on the sharp-edge route and when the face-to-face route reports a start
        /// radius of zero.
        /// </summary>
        private bool quickFeedback = true;

        /// <summary>
        /// The supports come from the selection: its edges, and its faces grouped into smoothly
        /// connected sets. The handle is then placed on the guide curve found for them.
        /// </summary>
        public PullEntityEntityFilletHandle(IInteractionWindow window, Point3D location, ICollection<IEvaluation> selection)
            : base(window, location)
        {
            faces = new List<INominalFace>(selection.Filter<INominalFace>());
            edges = new List<INominalEdge>(selection.Filter<INominalEdge>());
            tangentFaceGroups = NominalFaceHelper.GetSmoothConnectedGroups(selection);
            candidateGuideCurves = new List<ITrimmedCurve>();
            // TryFindHandleEdge reads the groups built above and may set both supports.
            // CreateGuideCurves relies on its result, and SetLocationAndTrack needs both
            // handleEdge and the chosen guideCurve, so these three calls must stay in this order.
            handleEdge = TryFindHandleEdge();
            CreateGuideCurves();
            SetLocationAndTrack();
        }

        public ITrimmedCurve GuideCurve
        {
            get { return guideCurve; }
        }

        public IEvaluation FirstSupport
        {
            get { return firstEntity; }
        }

        public IEvaluation SecondSupport
        {
            get { return secondEntity; }
        }

        /// <summary>
        /// Reported as true regardless of the handle's state.
        /// </summary>
        public bool InvalidForParameter => true;

        /// <summary>
        /// Searches every face pair across the first two groups for a shared edge whose modeler
        /// edge is not smooth, returning the first one found and recording its two faces as
        /// supports. With fewer than two groups, or when every shared edge is smooth, it returns
        /// null and leaves the supports untouched. Each shared edge is cast to IDesignEdge, so the
        /// connectivity helper's edges must be design edges.
        /// </summary>
        INominalEdge TryFindHandleEdge()
        {
            while (true)
            {
                if (tangentFaceGroups.Count < 2)
                {
                    return null;
                }
                IList<INominalFace> NominalFaces = tangentFaceGroups[0];
                IList<INominalFace> secondFaces = tangentFaceGroups[1];
                foreach (INominalFace face in NominalFaces)
                {
                    foreach (INominalFace face2 in secondFaces)
                    {
                        ICollection<INominalEdge> commonEdges = ConnectivityHelper.GetCommonEdges(face, face2);
                        if ((commonEdges != null) && (commonEdges.Count != 0))
                        {
                            foreach (INominalEdge edge in commonEdges)
                            {
                                // Only a non-smooth shared edge qualifies; smooth ones are passed
                                // over and the search continues with the next edge or face pair.
                                if (((IDesignEdge) edge).ModelerEdge.IsSmooth == false)
                                {
                                    this.firstEntity = face;
                                    this.secondEntity = face2;
                                    INominalEdge local = edge;
                                    return local;
                                }
                            }
                        }
                    }
                }
                return null;
            }
        }

        /// <summary>
        /// The radius of the fillet created based on this handle.
        /// </summary>
        public double StartRadius
        {
            get
            {
                // Returns 0 whenever quickFeedback is off or the guide curve is not an Arc, for
                // example a LineSegment from the face-to-face fallback, so the drag label then
                // starts from zero.
                if (!quickFeedback)
                    return 0;
                Arc arc = GuideCurve as Arc;
                if (arc != null)
                    return arc.Radius;
                return 0;
            }
        }

        /// <summary>
        /// Picks a route from what the selection supplied and fills guideCurve,
        /// candidateGuideCurves and the supports. Routes are tried in order: a sharp handle edge,
        /// then the first selected edge with the first face of group 0, then the two closest faces
        /// of groups 0 and 1. The edge-and-face route returns early only when it yields a curve;
        /// otherwise control reaches the final return without trying the face-to-face route, since
        /// that route sits in the else branch.
        /// </summary>
        void CreateGuideCurves()
        {
            while (true)
            {
                if (handleEdge != null)
                {
                    this.guideCurve = CreateGuideCurve(handleEdge);
                    if (guideCurve != null)
                        this.candidateGuideCurves.Add(this.guideCurve);
                    // On the sharp-edge route the drag label starts from zero, even though
                    // guideCurve is an arc.
                    quickFeedback = false;
                    return;
                }

                if ((edges.Count > 0) && (tangentFaceGroups.Count > 0))
                {
                    // The supports are set before the curve is built, so they stay set even if
                    // CreateGuideCurve returns null.
                    firstEntity = edges[0];
                    secondEntity = tangentFaceGroups[0][0];
                    this.guideCurve = CreateGuideCurve(edges[0], tangentFaceGroups[0][0]);
                    if (guideCurve != null)
                    {
                        this.candidateGuideCurves.Add(this.guideCurve);
                        return;
                    }
                }
                else if (tangentFaceGroups.Count > 1)
                {
                    INominalFace first;
                    INominalFace second;
                    double? startRadius = null;
                    // This overload replaces candidateGuideCurves with a new list of its own; the
                    // first entry becomes the shown curve.
                    CreateGuideCurves(tangentFaceGroups, out first, out second, out candidateGuideCurves,
                        out startRadius);
                    firstEntity = first;
                    secondEntity = second;

                    if (candidateGuideCurves.Count > 0)
                        this.guideCurve = candidateGuideCurves[0];
                    // The helper reports a start radius of 0 when neither axis point lies off the
                    // origin, or when an open body gets all four arc variants; either case turns
                    // quickFeedback off, so StartRadius reads 0.
                    if (startRadius.HasValue && startRadius.Value == 0)
                        quickFeedback = false;
                }
                return;
            }
        }

        /// <summary>
        /// guideCurve from a selected edge.
        /// </summary>
        /// <param name="handleEdge"></param>
        /// <returns></returns>
        static ITrimmedCurve CreateGuideCurve(INominalEdge handleEdge)
        {
            while (true)
            {
                double radius = ((ITrimmedCurve) ((IDesignEdge) handleEdge).ModelerEdge).Length;
                ICurve curve = ((IDesignEdge) handleEdge).ModelerEdge.Curve;
                var targetCircle = curve as ICircle;
                var targetEllipse = curve as IEllipse;
                if (targetCircle != null) //circle,8/20/2013
                    radius = ((IHasRadius) targetCircle).Radius/2;
                else if (targetEllipse != null)
                    radius = targetEllipse.MinorRadius/2; //Ellipse,8/20/2013

                foreach (INominalFace adjaceFace in handleEdge.Faces)
                {
                    FilletFace filletFace = null;
                    if (FilletFace.GetFilletFace(((IDesignFace) adjaceFace).ModelerFace, out filletFace)) //fillet,8/20/2013
                    {
                        // A constant fillet with a nonzero radius caps the value directly.
                        // Otherwise the average of the blend's point radii is used, provided their
                        // sum is nonzero.
                        if (filletFace.IsConstant && !Accuracy.LengthIsZero(filletFace.Radius))
                            radius = Math.Min(radius, filletFace.Radius);
                        else
                        {
                            // For blend points of radius 2, 4 and 6 with NumberOfFilletPoints at
                            // 3, the sum is 12 and the mean 4 becomes the cap if it is smaller.
                            double radiusSum = 0;
                            foreach (IFilletPoint radiusPoint in filletFace.BlendRadius.FilletPoints)
                            {
                                radiusSum += radiusPoint.Radius;
                            }
                            if (!Accuracy.LengthIsZero(radiusSum))
                                radius = Math.Min(radius,
                                    radiusSum/filletFace.BlendRadius.NumberOfFilletPoints);
                        }
                    }
                    // Every edge of each adjacent face can lower the cap to its own length, so
                    // short neighbouring edges limit the preview.
                    foreach (INominalEdge adjaceEdge in adjaceFace.Edges) //min radius,8/20/2013
                    {
                        double adjaceRadius = ((ITrimmedCurve) ((IDesignEdge) adjaceEdge).ModelerEdge).Length;
                        if (radius > adjaceRadius)
                            radius = adjaceRadius;
                    }
                }

                // Example: a straight edge of length 40 between faces whose shortest edge is 12,
                // with no fillet faces, gives a cap of 12 and an arc radius of 6.
                return Fillet3DHelper.CreatePreviewArc(handleEdge,
                    ((ITrimmedCurve) ((IDesignEdge) handleEdge).ModelerEdge).MidPoint, radius/2);
            }
        }

        /// <summary>
        /// guideCurve from a selected edge and a adjacent tangent face.
        /// </summary>
        /// <param name="nomEdge"></param>
        /// <param name="nomFace"></param>
        /// <returns></returns>
        static ITrimmedCurve CreateGuideCurve(INominalEdge nomEdge, INominalFace nomFace)
        {
            while (true)
            {
                /* get the guide curve */
                IEdge edge = ((IDesignEdge) nomEdge).ModelerEdge;
                IFace face = ((IDesignFace) nomFace).ModelerFace;
                Point3D mid = FaceGeometry.MidPoint(face);
                ICurveEvaluation ceval = ((ITrimmedCurve) edge).ProjectPointToCurve(mid);
                Point3D mid2 = ceval.Point;
                ISurfaceEvaluation seval = ((IHasSurface) face).ProjectPoint(mid2);
                if (seval == null)
                    return null;

                var plane1 = new Plane(seval.Point, seval.Normal);
                // The edge tangent must be perpendicular to the face normal, so it lies in the
                // face's tangent plane; otherwise no arc is produced.
                if (ceval.Tangent.IsPerpendicularTo(plane1.Direction) == false)
                    return null;

                var plane2 = new Plane(mid2, ceval.Tangent, plane1.Direction);

                mid = seval.Point;
                Direction turn = Direction.Cross(plane1.Direction, plane2.Direction);
                // The section plane passes midway between the face point and the edge point, with
                // the normal turn, the cross product of the two plane normals.
                var plane3 = new Plane(Point3D.GetMidPoint(mid, mid2), turn);

                var axisLine1 = plane3.Intersect(plane1) as Line;
                var axisLine2 = plane3.Intersect(plane2) as Line;
                if ((axisLine2 == null) || (axisLine1 == null))
                    return null;

                Point3D pnt1, pnt2;
                double distance = -1f;

                // Only a Less comparison, meaning the two axis lines come close enough, yields a
                // centre; any other outcome returns null.
                if (Line.TryGetShortestDistance(axisLine1, axisLine2, out pnt1, out pnt2, out distance) == GeometryComparison.Less)
                {
                    var center = Point3D.GetMidPoint(pnt1, pnt2); //circle center
                    Point3D menderPnt = axisLine1.ProjectPoint(mid).Point;
                    Point3D otherPnt = axisLine2.ProjectPoint(mid2).Point;
                    var otherRadius = Point3D.GetDistanceOfTwoPoints(center, otherPnt); //circle radius
                    Direction startDirec = (otherPnt - center).Direction;
                    Direction axiollineDirec = axisLine1.Direction;
                    // The sweep axis is flipped if needed so it points from the centre toward the
                    // face midpoint, keeping the arc on the face side.
                    Direction guideCurveDirec = (FaceGeometry.MidPoint(face) - center).Direction;
                    if (Vector.Dot(axiollineDirec, guideCurveDirec) < 0)
                        axiollineDirec = -axiollineDirec;
                    if (Accuracy.LengthIsZero(otherRadius) || startDirec.IsZero || axiollineDirec.IsZero)
                        return null;

                    return Fillet3DHelper.CreatePreviewArc(center, startDirec, otherRadius, axiollineDirec);
                }
                return null;
            }
        }

        /// <summary>
        /// multi guideCurves from two tangent face groups.
        /// </summary>
        /// <param name="tangentFaceGroups"></param>
        /// <param name="firstFace"></param>
        /// <param name="secondFace"></param>
        /// <param name="guideCurves"></param>
        /// <param name="startRadius"></param>
        /// <returns></returns>
        static bool CreateGuideCurves(IList<IList<INominalFace>> tangentFaceGroups, out INominalFace firstFace,
            out INominalFace secondFace, out IList<ITrimmedCurve> guideCurves, out double? startRadius)
        {
            while (true)
            {
                guideCurves = new List<ITrimmedCurve>();
                startRadius = null;
                firstFace = null;
                secondFace = null;

                /* gets the closest pair of faces between the groups */
                Point3D closestPnt1;
                Point3D closestPnt2;
                GetClosestFaces(tangentFaceGroups, out firstFace, out secondFace, out closestPnt1, out closestPnt2);
                IPlane tangentPlane1 = null;
                IPlane tangentPlane2 = null;
                IPlane section = null;
                Point3D origin;
                ILine axisLine1 = null;
                ILine axisLine2 = null;
                // This fails on a missing or parallel normal at the closest points, or on axis
                // lines that do not nearly meet.
                if (GetRefDataForGuideCurve(firstFace, secondFace, ref closestPnt1, ref closestPnt2, out tangentPlane1,
                        out tangentPlane2, out section, out origin, out axisLine1, out axisLine2) == false)
                {
                    if (Point3D.GetDistanceOfTwoPoints(closestPnt1, closestPnt2) > 0.000001)
                        guideCurves.Add(new LineSegment(closestPnt1, closestPnt2));
                    return true;
                }

                // isClosed comes from the first face's body only; differentBodies compares the
                // parents of the two faces.
                bool isClosed = firstFace.Parent.Form.Body.IsClosedBody;
                bool differentBodies = (firstFace.Parent != secondFace.Parent);

                /* make the arc the smaller of the current rad or 10% of the area of the face */
                var newRadius = Math.Sqrt(Math.Abs(((IDesignFace) firstFace).ModelerFace.Area));
                newRadius /= 10.0;
                var radius = newRadius;

                Direction axisDirection1 = axisLine1.Direction;
                Direction axisDirection2 = axisLine2.Direction;
                Point3D axisLine1Pnt = axisLine1.ProjectPoint(closestPnt1).Point;
                Point3D axisLine2Pnt = axisLine2.ProjectPoint(closestPnt2).Point;
                double distance1 = Point3D.GetDistanceOfTwoPoints(origin, axisLine1Pnt);
                double distance2 = Point3D.GetDistanceOfTwoPoints(origin, axisLine2Pnt);
                // Whichever axis point lies farther from the origin, and more than 1e-4 from it,
                // orients its own axis toward itself. The other axis is flipped if needed so that
                // the two in-section directions Cross(axis, face normal) point opposite ways. That
                // distance becomes the radius for the single-arc result.
                if (distance1 >= distance2 && distance1 > 0.0001)
                {
                    axisDirection1 = (axisLine1Pnt - origin).Direction;
                    axisDirection2 = axisLine2.Direction;
                    var toFace1 = Direction.Cross(axisDirection1, tangentPlane1.Direction);
                    var toFace2 = Direction.Cross(axisDirection2, tangentPlane2.Direction);
                    if (!toFace1.IsOppositeTo(toFace2))
                        axisDirection2 = -axisDirection2;
                    radius = distance1;
                }
                else if (distance2 >= distance1 && distance2 > 0.0001)
                {
                    axisDirection2 = (axisLine2Pnt - origin).Direction;
                    axisDirection1 = axisLine1.Direction;
                    var toFace1 = Direction.Cross(axisDirection1, tangentPlane1.Direction);
                    var toFace2 = Direction.Cross(axisDirection2, tangentPlane2.Direction);
                    if (!toFace1.IsOppositeTo(toFace2))
                        axisDirection1 = -axisDirection1;
                    radius = distance2;
                }
                else
                {
                    // With both axis points at the origin, each axis is oriented toward its face's
                    // midpoint by the sign of the projection parameter, and startRadius is
                    // reported as 0.
                    if (
                        axisLine1.ProjectPoint(FaceGeometry.MidPoint(((IDesignFace) firstFace).ModelerFace)).Param <
                        0)
                    {
                        axisDirection1 = -axisDirection1;
                    }
                    if (
                        axisLine2.ProjectPoint(FaceGeometry.MidPoint(((IDesignFace) secondFace).ModelerFace)).Param <
                        0)
                    {
                        axisDirection2 = -axisDirection2;
                    }

                    // For a closed body whose faces come from different bodies, both axes are also
                    // aligned with the averaged tangent-plane normal.
                    if (isClosed && differentBodies)
                    {
                        Direction average = (tangentPlane1.Direction + tangentPlane2.Direction).Direction;
                        if (Vector.Dot(axisDirection1, average) < 0)
                            axisDirection1 = -axisDirection1;
                        if (Vector.Dot(axisDirection2, average) < 0)
                            axisDirection2 = -axisDirection2;
                    }
                    startRadius = 0;
                }
                ITrimmedCurve arc = null;
                // Open bodies test where each face meets the other face's tangent plane and the
                // section plane, to decide how many sign variants to offer.
                if (!isClosed)
                {
                    ISurfaceSurfaceIntersection intersection11 =
                        ((IDesignFace) firstFace).ModelerFace.IntersectSurface(tangentPlane2);
                    ISurfaceSurfaceIntersection intersection22 =
                        ((IDesignFace) secondFace).ModelerFace.IntersectSurface(tangentPlane1);
                    var count1 = intersection11.IntersectionCurves.Count;
                    var count2 = intersection22.IntersectionCurves.Count;
                    if (count1 != 0 && count2 != 0)
                    {
                        ISurfaceSurfaceIntersection intersection1 =
                            ((IDesignFace) firstFace).ModelerFace.IntersectSurface(section);
                        ISurfaceSurfaceIntersection intersection2 =
                            ((IDesignFace) secondFace).ModelerFace.IntersectSurface(section);
                        if (intersection1.IntersectionCurves.Count != 0 &&
                            intersection2.IntersectionCurves.Count != 0)
                        {
                            var surface1 =
                                CollectionHelper.GetFirstMember(intersection1.IntersectionCurves);
                            var surface2 =
                                CollectionHelper.GetFirstMember(intersection2.IntersectionCurves);

                            double distance11 = Point3D.GetDistanceOfTwoPoints(surface1.Curve.StartPoint, origin);
                            double distance12 = Point3D.GetDistanceOfTwoPoints(surface1.Curve.EndPoint, origin);
                            // A section curve that starts within 1e-4 or ends within 1e-3 of the
                            // origin discards that face's count, so that side offers no variant.
                            if (distance11 < 0.0001 || distance12 < 0.001)
                                count1 = 0;

                            distance11 = Point3D.GetDistanceOfTwoPoints(surface2.Curve.StartPoint, origin);
                            distance12 = Point3D.GetDistanceOfTwoPoints(surface2.Curve.EndPoint, origin);
                            if (distance11 < 0.0001 || distance12 < 0.001)
                                count2 = 0;
                        }
                    }

                    // Both counts nonzero gives four arcs covering every sign combination of the
                    // two axes, in the order (+,+), (-,+), (-,-), (+,-). With count1 alone only
                    // the first axis flips, and with count2 alone only the second. All of these
                    // use the area-based radius.
                    if ((count1 != 0) && (count2 != 0))
                    {
                        radius = newRadius;

                        arc = Fillet3DHelper.CreatePreviewArc(origin, axisDirection1, radius, axisDirection2);
                        guideCurves.Add(arc);

                        arc = Fillet3DHelper.CreatePreviewArc(origin, -axisDirection1, radius, axisDirection2);
                        guideCurves.Add(arc);

                        arc = Fillet3DHelper.CreatePreviewArc(origin, -axisDirection1, radius, -axisDirection2);
                        guideCurves.Add(arc);

                        arc = Fillet3DHelper.CreatePreviewArc(origin, axisDirection1, radius, -axisDirection2);
                        guideCurves.Add(arc);

                        startRadius = 0;
                    }
                    else if (count1 != 0)
                    {
                        radius = newRadius;
                        arc = Fillet3DHelper.CreatePreviewArc(origin, axisDirection1, radius, axisDirection2);
                        guideCurves.Add(arc);

                        arc = Fillet3DHelper.CreatePreviewArc(origin, -axisDirection1, radius, axisDirection2);
                        guideCurves.Add(arc);
                    }
                    else if (count2 != 0)
                    {
                        radius = newRadius;
                        arc = Fillet3DHelper.CreatePreviewArc(origin, axisDirection1, radius, axisDirection2);
                        guideCurves.Add(arc);

                        arc = Fillet3DHelper.CreatePreviewArc(origin, axisDirection1, radius, -axisDirection2);
                        guideCurves.Add(arc);
                    }
                    // When no variant was produced, the open-body case falls through to the single
                    // arc below.
                    if (guideCurves.Count != 0)
                    {
                        return true;
                    }
                }

                // Single arc with the current radius, either the area-based default or the farther
                // axis distance; a null arc leaves the list empty.
                arc = Fillet3DHelper.CreatePreviewArc(origin, axisDirection1, radius, axisDirection2);
                if (arc != null)
                    guideCurves.Add(arc);
                return true;
            }
        }

        /// <summary>
        /// Draws the guide curve three pixels wide in the inverse of the first face's body colour,
        /// or of pure green when that body is null. Nothing is drawn while dragging, or when there
        /// is no curve or no selected face. Example: a body colour of (200, 50, 50) is drawn as
        /// (55, 205, 205).
        /// </summary>
        private void RenderGuideCurve(IGraphics render, double pixelSize)
        {
            while (true)
            {
                if ((guideCurve == null) || IsDragging || (faces.Count == 0))
                    return;

                INominalBody inb = faces[0].Parent;
                Color? drawColour = inb != null
                    ? AppearanceHelper.GetColor(this.CurrentContext.ConvertToWindow<INominalBody>(inb),
                        base.Window.VisualOverrides)
                    : Color.FromArgb(0xff, 0, 0xff, 0);
                drawColour = Color.FromArgb(0xff, 0xff - drawColour.Value.R, 0xff - drawColour.Value.G,
                    0xff - drawColour.Value.B);
                render.DrawPolyline(guideCurve.GetPolyline(PolylineAccuracy.Poser), false, drawColour.Value, 3);
                return;
            }
        }

        private Vector GetScaledTranslation(Point3D newLocation)
        {
            // The displacement from StartLocation keeps its direction, but its length is divided
            // by sensitivity.
            var deltaPull = newLocation - this.StartLocation;
            deltaPull = (deltaPull.Direction * (deltaPull.Magnitude / sensitivity));

            return deltaPull;
        }

        /// <summary>
        /// Without a track it defers to the base. Otherwise the arrow starts at Location moved by
        /// the scaled drag and extends by a pixel-scaled length along Direction. A zero-length ray
        /// becomes a point curve, so a curve is still returned.
        /// </summary>
        protected override ITrimmedCurve GetLineChain(IGraphics render, double pixelSize, double scale,
            out double? hitRadius)
        {
            if (Track == null)
                return base.GetLineChain(render, pixelSize, scale, out hitRadius);

            double lineLength = PullToolHelper.GetLineLength(render, pixelSize);
            Point3D origin = Matrix.CreateTranslation(GetScaledTranslation(DragLocation))*Location;
            Vector scaledRayDir = lineLength*Direction;
            hitRadius = null;
            Point3D point = origin;
            Point3D point2 = origin + scaledRayDir;
            if (!scaledRayDir.IsLength(0))
            {
                ITrimmedCurve curve = new LineSegment(point, point2);
                return curve;
            }
            return TrimmedCurve.Create(new PointGeometryCurve(origin));
        }

        /// <summary>
        /// Draws the arrow from GetLineChain and the guide curve. While dragging it also draws the
        /// snap manager and a distance label reading DragValue plus StartRadius: a drag of 3 on a
        /// quick-feedback arc of radius 2 shows 5. Every path returns false.
        /// </summary>
        public override bool Render(IGraphics render, double pixelSize, bool highLight)
        {
            while (true)
            {
                Color handleColor = PullToolHelper.GetHandleColor(true, highLight);
                double lineLenth = PullToolHelper.GetLineLength(render, pixelSize);
                CursorHintFlags flags = CursorHintFlags.ArrowDownMask | CursorHintFlags.ArrowUpMask;
                double? hitRadius = null;
                ITrimmedCurve ray = GetLineChain(render, pixelSize, 1, out hitRadius);
                if (ray == null)
                {
                    return false;
                }
                PullToolHelper.DrawArrow(render, ray.StartPoint, ray.EndPoint, this.Direction, lineLenth,
                    handleColor, flags);

                RenderGuideCurve(render, pixelSize);
                if (!IsDragging)
                {
                    return false;
                }
                render.DrawSnapManager();
                double runningValue = (DragValue + StartRadius);
                SnapAnnotation.RenderDistance(render, Units, runningValue, Location);

                return false;
            }
        }

        /// <summary>
        /// Positions the dimension text from both the handle's local location and its world
        /// location, which is Location mapped through Transformation.
        /// </summary>
        protected override Rectangle GetTextRectangle(IGraphics renderer, Matrix transformToWindow, string text)
        {
            Point3D localLocation = Location;
            Point3D worldLocation = Transformation*Location;
            return LengthDimensionHelper.GetTextBoxLocation(this.CurrentContext.ActiveGraphics,
                ((IHasUnits) this.CurrentContext).Units, localLocation,
                worldLocation,
                Direction, text, DimensionAppearance.Length);
        }

        public override void GoToValueInDrag(double value)
        {
            // Typed values during a drag are applied relative to the start, through the base
            // GoToRelativeValue.
            GoToRelativeValue(value);
        }

        public override void SetLocationFromValue(double value)
        {
        }

        protected override bool SuppressHandleSelection(bool primaryView)
        {
            // Selection of the handle is suppressed when the base asks for it, when the
            // LegacyBehavior check with 1.18 holds, or when the check with 1.185 holds and only
            // then in the primary view.
            return (base.SuppressHandleSelection(primaryView) || LegacyBehavior.IsLegacy(1.18) ||
                    ((LegacyBehavior.IsCurrent(1.185) && primaryView)));
        }

        /// <summary>
        /// Builds the reference frame for the face-to-face guide curves: tangent planes at the two
        /// closest points, a section plane midway between them whose normal is the cross product of
        /// the face normals, and the two lines where that section meets the tangent planes. Those
        /// lines are re-based at origin, the midpoint of their closest approach, so both pass
        /// through one centre. Returns false with origin left undefined when a normal line is
        /// missing, the normals are parallel, an intersection is not a Line, or the lines do not
        /// come close.
        /// </summary>
        static bool GetRefDataForGuideCurve(INominalFace firstFace, INominalFace secondFace, ref Point3D closestPnt1,
            ref Point3D closestPnt2, out IPlane tangentPlane1, out IPlane tangentPlane2, out IPlane section,
            out Point3D origin, out ILine axisLine1, out ILine axisLine2)
        {
            while (true)
            {
                tangentPlane1 = null;
                tangentPlane2 = null;
                section = null;
                origin = Point3D.UnDefined;
                axisLine1 = null;
                axisLine2 = null;
                ILine NormalLine1 = FaceGeometry.NormalLine(((IDesignFace) firstFace).ModelerFace, closestPnt1);
                ILine NormalLine2 = FaceGeometry.NormalLine(((IDesignFace) secondFace).ModelerFace, closestPnt2);
                if ((NormalLine1 == null) || (NormalLine2 == null))
                {
                    return false;
                }

                // Parallel normals would give a zero cross product and no usable section plane, so
                // they are rejected here.
                if (NormalLine1.Direction.IsParallelTo(NormalLine2.Direction))
                {
                    return false;
                }
                tangentPlane1 = new Plane(NormalLine1.Origin, NormalLine1.Direction);
                tangentPlane2 = new Plane(NormalLine2.Origin, NormalLine2.Direction);

                Direction turn = Direction.Cross(tangentPlane1.Direction, tangentPlane2.Direction);
                section = new Plane(Point3D.GetMidPoint(closestPnt1, closestPnt2), turn);

                axisLine1 = section.Intersect(tangentPlane1) as Line;
                axisLine2 = section.Intersect(tangentPlane2) as Line;
                if ((axisLine1 == null) || (axisLine2 == null))
                {
                    return false;
                }
                double distance = -1f;
                if (Line.TryGetShortestDistance(axisLine1, axisLine2, out Point3D u, out Point3D v, out distance) == GeometryComparison.Less)
                {
                    origin = Point3D.GetMidPoint(u, v);
                    axisLine1 = new Line(origin, axisLine1.Direction);
                    axisLine2 = new Line(origin, axisLine2.Direction);
                    return true;
                }

                return false;
            }
        }

        /// <summary>
        /// Scans every face pair between groups 0 and 1 and keeps the pair with the smallest
        /// estimated distance, along with the points realising it. A pair must be closer than 1e10
        /// to be chosen; if none is, the faces stay null and both points stay at the origin. Groups
        /// 0 and 1 must exist, which the caller ensures by requiring more than one group.
        /// </summary>
        static void GetClosestFaces(IList<IList<INominalFace>> tangentFaceGroups, out INominalFace firstFace,
    out INominalFace secondFace, out Point3D closestPnt1, out Point3D closestPnt2)
        {
            while (true)
            {
                firstFace = null;
                secondFace = null;
                closestPnt1 = Point3D.Origin;
                closestPnt2 = Point3D.Origin;
                double inf = 1e10;
                double distance;
                foreach (var face1 in tangentFaceGroups[0])
                {
                    foreach (INominalFace face2 in tangentFaceGroups[1])
                    {
                        FindShortestDistance(face1, face2, out Point3D pnt1, out Point3D pnt2, out distance);
                        if (distance < inf)
                        {
                            firstFace = face1;
                            secondFace = face2;
                            closestPnt1 = pnt1;
                            closestPnt2 = pnt2;
                            inf = distance;
                        }
                    }
                }
                return;
            }
        }
        /// <summary>
        /// Estimates the closest points of two faces by alternating projection. Starting from both
        /// face midpoints, it projects the point on face 1 onto face 2 and back, at most ten times.
        /// It stops early when the faces touch, when a projection fails, or when one round changes
        /// the distance by less than 10 percent. Example: a round taking the distance from 10 to
        /// 9.5 gives ratio 0.05 and stops, while 10 to 8 gives 0.2 and continues.
        /// </summary>
        static void FindShortestDistance(INominalFace face1, INominalFace face2, out Point3D pnt1, out Point3D pnt2,
            out double distance)
        {
            while (true)
            {
                IFace modelFace1 = ((IDesignFace) face1).ModelerFace;
                IFace modelFace2 = ((IDesignFace) face2).ModelerFace;
                pnt1 = FaceGeometry.MidPoint(modelFace1);
                pnt2 = FaceGeometry.MidPoint(modelFace2);
                distance = Point3D.GetDistanceOfTwoPoints(pnt1, pnt2);
                const int maxIterations = 10;
                const double maxConvergence = 0.1;
                for (int i = 0; i < maxIterations; ++i)
                {
                    ISurfaceEvaluation seval = ((IHasSurface) modelFace2).ProjectPoint(pnt1);
                    if (seval == null) break;
                    pnt2 = seval.Point;
                    distance = Point3D.GetDistanceOfTwoPoints(pnt1, pnt2);
                    if (Accuracy.LengthIsZero(distance)) return;

                    seval = ((IHasSurface) modelFace1).ProjectPoint(pnt2);
                    if (seval == null) break;
                    pnt1 = seval.Point;

                    double newDistance = Point3D.GetDistanceOfTwoPoints(pnt1, pnt2);
                    if (Accuracy.LengthIsZero(newDistance))
                    {
                        distance = newDistance;
                        return;
                    }

                    // distance is nonzero here because a zero value already returned above, so the
                    // ratio never divides by zero.
                    double ratio = (distance - newDistance)/distance;
                    // Setting i to maxIterations ends the loop after this round, while the next
                    // line still stores the newest distance.
                    if (-maxConvergence < ratio && ratio < maxConvergence) i = maxIterations;
                    distance = newDistance;
                }
                return;
            }
        }

        public int SwithchIndex
        {
            // Position of the shown curve among the candidates, or -1 when it is null or not in
            // the list.
            get { return candidateGuideCurves.IndexOf(guideCurve); }
        }

        public int SwitchCount
        {
            get { return candidateGuideCurves.Count; }
        }

        /// <summary>
        /// Advances to the next candidate, wrapping from the last to the first (with three curves,
        /// index 2 becomes 0), then re-places the track and refreshes the window. Returns false
        /// without change when the current curve is not found, which includes an empty list.
        /// </summary>
        public bool SwitchPossibilities()
        {
            while (true)
            {
                int index = candidateGuideCurves.IndexOf(this.guideCurve);
                int count = candidateGuideCurves.Count;
                if ((0 <= index) && (index < count))
                {
                    ++index;
                    index %= count;
                    this.guideCurve = candidateGuideCurves[index];
                    SetLocationAndTrack();
                    base.Window.UpdateScenes();
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Places the handle and its track line. With a handle edge, the location is the edge
        /// midpoint and the track follows the sum of the two adjacent face normals there, negated
        /// for a convex edge. Otherwise, or when that sum cancels, an arc guide curve puts the
        /// handle at the arc midpoint pointing toward its centre. Failing that, the handle sits at
        /// the centre of the selected faces' bounding box, and the direction comes from the first
        /// face's normal or the first edge's mid tangent when edges exist, or from the first two
        /// faces' combined normal; the Z axis is the default.
        /// </summary>
        void SetLocationAndTrack()
        {
            while (true)
            {
                bool guideDirValidate = false;

                Direction raddir = Direction.DirZ;

                if (handleEdge != null)
                {
                    concave = ((IDesignEdge) handleEdge).ModelerEdge.IsConcave;
                    this.Location = ((ITrimmedCurve) ((IDesignEdge) handleEdge).ModelerEdge).MidPoint;
                    var firstFace = ConnectivityHelper.GetAdjacentFace(handleEdge, 0);
                    var secondFace = ConnectivityHelper.GetAdjacentFace(handleEdge, 1);
                    Direction normalFirst = FaceGeometry.Normal(((IDesignFace) firstFace).ModelerFace, Location);
                    Direction normalSecond = FaceGeometry.Normal(((IDesignFace) secondFace).ModelerFace, Location);
                    // Opposite normals sum to zero, which leaves guideDirValidate false and sends
                    // control to the fallbacks below.
                    var normal = normalFirst + normalSecond;

                    raddir = normal.Direction;

                    if (!concave)
                        raddir = -raddir;

                    if (!raddir.IsZero)
                        guideDirValidate = true;
                }

                if (!guideDirValidate)
                {
                    //track to fillet center
                    if (guideCurve is Arc)
                    {
                        var arc = guideCurve as Arc;
                        this.Location = arc.MidPoint;
                        Vector rad = arc.Origin - Location;
                        raddir = rad.Direction;
                    }
                    else
                    {
                        var box = Box.Empty;
                        foreach (var face in faces)
                        {
                            box = Box.Unite(box, face.GetBoundingBox(Matrix.Identity));
                        }

                        Location = box.Center;
                        if (edges.Count != 0)
                        {
                            if (faces.Count > 0)
                                raddir = FaceGeometry.Normal(((IDesignFace) faces[0]).ModelerFace);
                            else
                                raddir = EdgeHelper.Tangent(((IDesignEdge) edges[0]).ModelerEdge, 0.5);
                        }
                        else if (faces.Count > 1)
                        {
                            Direction norm1 = FaceGeometry.Normal(((IDesignFace) faces[0]).ModelerFace);
                            Direction norm2 = FaceGeometry.Normal(((IDesignFace) faces[1]).ModelerFace);
                            raddir = (norm1 + norm2).Direction;
                            // Exactly opposite normals cancel, so a direction perpendicular to the
                            // second normal is used instead.
                            if (raddir.IsZero)
                                raddir = norm2.ArbitraryPerpendicular;
                        }
                    }
                }

                // The track line passes through Location along raddir, so both must be settled
                // before this call.
                SetTrack(TrimmedCurve.Create(new Line(Location, raddir)), true);
                return;
            }
        }
    }
}
