/*
 * Works out the route along which a sketch profile is extruded and shows a dimension along it
 * whose typed value fixes the extrusion length. UpdateDimension picks the route: in auto or sheet
 * metal profile mode it takes a selected curve, or a model edge found from the faces touching the
 * profile, and otherwise a default line along the section plane normal through the first vertex.
 * The route is wrapped in a CurveParameterGeometry that starts at its interval start. When a value
 * is typed, ValueSet locks the dimension, after which TargetPoint and SweepCurve measure the
 * locked length along the route and UpdateDimension leaves it unchanged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Collections;
using OblaLio.Sketch;
using OblaLio.Geometry;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// A dimension for auto-extrude.
    /// </summary>

    partial class AutoExtrudeDimension : UIDimension
    {
        /// <summary>
        /// Detaches the ValueSet handler added in the constructor and drops the geometry and curve
        /// references before the base class disposes.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                this.Geometry = null;
                SetValue -= ValueSet;
                this.sweepCurve = null;
            }
            base.Dispose(disposing);
        }

        public override Point3D TargetPoint
        {
            get
            {
                for (; ; )
                {
                    if (this.sweepCurve != null)
                    {
                        // When locked, the point is found by asking the geometry for the parameter
                        // at the locked length, measured from the interval start toward the end
                        // point; unlocked, the whole route's end is the target, and with no route
                        // the base point is used. The setter ignores assignments.
                        return this.isLocked ? this.sweepCurve.Evaluate(((AlongCurveGeometry)this.Geometry).GetParamForLength(this.sweepCurve, new Point3D?(this.sweepCurve.EndPoint), this.sweepCurve.Interval.Start, this.lockedValue).First).Point : this.sweepCurve.EndPoint;
                    }
                    return base.BasePoint;
                }
            }
            set
            {
            }
        }

        private bool SheetMetalProfileMode
        {
            get
            {
                return this.Handler.FlatOrProfileMode == Commands.SmtSketchCurveModificationCommand.SmtFlatOrProfileMode.FlatFromProfile;
            }
        }

        /// <summary>
        /// Nothing changes while the dimension is locked or while the undo manager is rolling, so a
        /// typed length is kept and undo does not rebuild the route; an empty vertex list clears
        /// both route and geometry.
        /// </summary>
        public void UpdateDimension()
        {
            for (; ; )
            {
                if (this.isLocked)
                {
                    break;
                }
                
                if (UndoManagerBase.Instance.IsRolling)
                {
                    break;
                }
                if (this.Handler.Vertices.Count == 0)
                {
                    this.sweepCurve = null;
                    this.Geometry = null;
                    break;
                }

                ITrimmedCurve trimmedCurve = null;
                if (this.Handler.ExtrudeMode == SketchExtrudeMode.Auto || this.SheetMetalProfileMode)
                {
                    trimmedCurve = GetSweepEdgeFromSelection(this.Handler, out this.edge);

                    // In sheet metal profile mode a route is kept only when its edge borders a
                    // sheet face; a curve with no edge is dropped as well, so the default line is
                    // used instead.
                    if (this.SheetMetalProfileMode && (this.edge == null || !this.edge.Faces.Any(new Func<INominalFace, bool>(SheetMetal.SheetMetalHelper.IsSheetFace))))
                    {
                        trimmedCurve = null;
                    }
                }
                if (trimmedCurve == null)
                {
                    trimmedCurve = this.DefaultSweepCurve;
                    // Marks the route as the generated default, so ValueSet can rebuild it to the
                    // typed height.
                    this.emptySweepCurve = true;
                }
                else
                {
                    this.emptySweepCurve = false;
                }
                this.sweepCurve = trimmedCurve;
                // The default curve is itself null when the handler has no section plane, which
                // leaves the dimension without geometry.
                if (trimmedCurve == null)
                {
                    this.Geometry = null;
                    break;
                }
                this.UpdateDimensionGeometryAndPlane();
                break;
            }
        }

        /// <summary>
        /// A line through the first vertex along the section plane normal, trimmed to the default
        /// height; null when there is no section plane.
        /// </summary>
        public ITrimmedCurve DefaultSweepCurve
        {
            get
            {
                ITrimmedCurve route;
                for (; ; )
                {
                    if (this.Handler.SectionPlane == null)
                    {
                        route = null;
                        break;
                    }
                    double defaultExtrusionHeight = this.DefaultExtrusionHeight;
                    route = TrimmedCurve.Create(new Line(this.Handler.Vertices[0], this.Handler.SectionPlane.DirZ), this.GetDefaultInterval(defaultExtrusionHeight));
                    break;
                }
                return route;
            }
        }

        private Interval GetDefaultInterval(double height)
        {
            // The sheet metal profile route starts at the vertex and runs one way, while the other
            // runs symmetrically through it: for height 10 the intervals are 0 to 10 and -5 to 5.
            return this.SheetMetalProfileMode ? new Interval(0.0, height) : new Interval(-height / 2.0, height / 2.0);
        }

        private void UpdateDimensionGeometryAndPlane()
        {
            this.Geometry = new CurveParameterGeometry(this.sweepCurve, this.sweepCurve.Interval.Start);
        }

        /// <summary>
        /// A typed value first resizes a default route so it spans that height (20 gives -10 to 10
        /// outside sheet metal profile mode), then locks the dimension to the value; with no route
        /// the value is ignored and nothing locks.
        /// </summary>
        private void ValueSet(object sender, DimensionChangedEventArgs e)
        {
            for (; ; )
            {
                if (this.sweepCurve == null)
                {
                    break;
                }
                if (this.emptySweepCurve)
                {
                    if (this.Handler.SectionPlane == null)
                    {
                        break;
                    }
                    double newValue = e.NewValue;

                    this.sweepCurve = TrimmedCurve.Create(new Line(this.Handler.Vertices[0], this.Handler.SectionPlane.DirZ), this.GetDefaultInterval(newValue));
                    this.UpdateDimensionGeometryAndPlane();
                }
                this.isLocked = true;
                this.lockedValue = e.NewValue;
                break;
            }
        }

        public SketchHandler Handler
        {
            get
            {
                return this.handler;
            }
        }

        public ITrimmedCurve SweepCurve
        {
            get
            {
                ITrimmedCurve result;
                for (; ; )
                {
                    if (this.sweepCurve == null)
                    {
                        result = null;
                        break;
                    }
                    if (!this.isLocked)
                    {
                        result = this.sweepCurve;
                        break;
                    }
                    // Trims the route to run from its interval start to the parameter at the
                    // locked length, using the same lookup as TargetPoint.
                    result = TrimmedCurve.Create(this.sweepCurve.Curve, Interval.CreatePositive(this.sweepCurve.Interval.Start, ((AlongCurveGeometry)this.Geometry).GetParamForLength(this.sweepCurve, new Point3D?(this.sweepCurve.EndPoint), this.sweepCurve.Interval.Start, this.lockedValue).First));
                    break;
                }
                return result;
            }
        }

        public AutoExtrudeDimension(SketchHandler handler) : this(handler, default(double?))
        {
        }

        /// <summary>
        /// A dimension of the handler's window; initialValue, when given, is the default height
        /// outside sheet metal profile mode. The sweep curve is found at once and the dimension
        /// locks to a typed value (ValueSet).
        /// </summary>
        public AutoExtrudeDimension(SketchHandler handler, double? initialValue)
            : base(handler.Window.RootUIObject, (IUIDimensionGeometry)null)
        {
            // Handler and initialValue have to be stored before UpdateDimension runs, since it
            // reads Handler and the default height.
            this.handler = handler;
            this.initialValue = initialValue;
            SetValue += ValueSet;
            UpdateDimension();
        }

        public INominalEdge Edge
        {
            get
            {
                return this.edge;
            }
        }

        /// <summary>
        /// A given initial value is used only outside sheet metal profile mode; otherwise the
        /// height comes from the grid.
        /// </summary>
        private double DefaultExtrusionHeight
        {
            get
            {
                if (!this.initialValue.HasValue || this.SheetMetalProfileMode)
                {
                    return GetDefaultExtrusionHeight(this.Handler.CurrentContext);
                }
                return this.initialValue.Value;
            }
        }

        private static double GetDefaultExtrusionHeight(IInteractionContext context)
        {
            // Ten minor grid steps of the active view, so a grid of 0.5 gives a height of 5.
            return context.ActiveGraphics.MinorGridSizeInSceneSpace * 10.0;
        }

        /// <summary>
        /// Collects the faces of the section curves preselected around the first vertex, then
        /// prefers a single secondary selection: a curve that leaves the section plane is returned
        /// as the route, and a line lying in the plane gives a full circle around it through the
        /// first vertex's projection. Any other case falls back to GetSweepEdge over the collected
        /// faces. The edge output is the selected edge, or the edge found under a selected point on
        /// a section curve, or whatever GetSweepEdge reports.
        /// </summary>
        public static ITrimmedCurve GetSweepEdgeFromSelection(SketchHandler handler, out INominalEdge edge)
        {
            for (; ; )
            {
                Set<INominalFace> sideFaces = new Set<INominalFace>();
                using (IEnumerator<Point3D> enumerator = Walk.Over<Point3D>(handler.Vertices[0]).GetEnumerator())
                {
                    while (enumerator.MoveNext())
                    {
                        Point3D start = enumerator.Current;
                        using (IEnumerator<Pair<IEvaluation, ITrimmedCurve>> curveEnumerator = handler.WalkPreselectedCurves(start).GetEnumerator())
                        {
                            while (curveEnumerator.MoveNext())
                            {
                                Pair<IEvaluation, ITrimmedCurve> preselected = curveEnumerator.Current;
                                ISectionCurve sectionCurve = preselected.First as ISectionCurve;
                                if (sectionCurve != null)
                                {
                                    sideFaces.Add(sectionCurve.Face);
                                }
                            }
                        }
                    }
                }
                IEvaluation selected;
                if (!CollectionHelper.TryGetSingleMember<IEvaluation>(handler.CurrentContext.SecondarySelection, out selected))
                {
                    return GetSweepEdge(sideFaces, handler.Vertices, handler.SectionPlane, out edge);
                }
                edge = (selected as INominalEdge);
                ICurvePoint curvePoint = selected as ICurvePoint;
                if (edge == null && curvePoint != null)
                {
                    ISectionCurve pointSectionCurve = curvePoint.Parent as ISectionCurve;
                    if (pointSectionCurve != null)
                    {
                        edge = Commands.BodyUpdateHelper.GetEdgeAtPoint(pointSectionCurve.Face, Walk.Over<Point3D>(curvePoint.Point), handler.SectionPlane);
                    }
                }
                ITrimmedCurve selectedCurve;
                if (CollectionHelper.TryGetSingleMember<ITrimmedCurve>(Commands.ToolPlaneFactory.GetCurvesFromObjectRespectingSectioning(handler.CurrentContext, selected), out selectedCurve))
                {
                    if (!handler.SectionPlane.ContainsCurve(selectedCurve))
                    {
                        return selectedCurve;
                    }
                    ILine line = selectedCurve.GetGeometry<ILine>();
                    if (line != null)
                    {
                        // The circle's centre is the first vertex projected onto the line, its
                        // axis is the line's direction and its radius is the default extrusion
                        // height.
                        return TrimmedCurve.Create(new Circle(line.ProjectPoint(handler.Vertices[0]).Point, line.Direction, GetDefaultExtrusionHeight(handler.CurrentContext)));
                    }
                }
                return GetSweepEdge(sideFaces, handler.Vertices, handler.SectionPlane, out edge);
            }
            return GetSweepEdge(new Set<INominalFace>(), handler.Vertices, handler.SectionPlane, out edge);
        }

        /// <summary>
        /// Lower scores are preferred: 0 for lines, 1 for circles and ellipses, 2 for any other
        /// curve.
        /// </summary>
        private static int GetEdgeScore(ITrimmedCurve edge)
        {
            if (!edge.IsGeometry<ILine>() && !edge.IsGeometry<ICircle>() && !edge.IsGeometry<IEllipse>())
            {
                return 2;
            }
            if (edge.IsGeometry<ILine>())
            {
                return 0;
            }
            return 1;
        }

        /// <summary>
        /// For each face that is not deleted, looks for edges that leave the section plane: first
        /// the edge at the profile vertices, otherwise face edges reached from a point on the face
        /// by a step parallel to the plane. A face with none of these gives a segment along the
        /// plane normal instead. The best scored edge wins and is reported through the edge output;
        /// failing that, the shortest segment is returned with a null edge, and null when nothing
        /// is found.
        /// </summary>
        public static ITrimmedCurve GetSweepEdge(IEnumerable<INominalFace> sideFaces, IEnumerable<Point3D> vertices, IPlane plane, out INominalEdge edge)
        {
            for (; ;)
            {
                List<INominalEdge> edges = new List<INominalEdge>();
                List<ITrimmedCurve> verticalCurves = new List<ITrimmedCurve>();
                using (IEnumerator<INominalFace> enumerator = sideFaces.GetEnumerator())
                {
                    while (enumerator.MoveNext())
                    {
                        INominalFace nominalFace = enumerator.Current;
                        if (!nominalFace.IsDeleted)
                        {
                            INominalEdge edgeAtPoint = Commands.BodyUpdateHelper.GetEdgeAtPoint(nominalFace, vertices, plane);
                            if (edgeAtPoint != null && !plane.ContainsCurve(edgeAtPoint.TrimmedCurve))
                            {
                                edges.Add(edgeAtPoint);
                            }
                            else
                            {
                                // The face's first vertex that lies on it is used as the reference
                                // point, and the face's (0, 0) proportion point only when no
                                // vertex lies on it.
                                Point3D facePoint = nominalFace.ModelerFace.EvalProportion(0.0, 0.0).Point;
                                using (IEnumerator<Point3D> vertexEnumerator = vertices.GetEnumerator())
                                {
                                    while (vertexEnumerator.MoveNext())
                                    {
                                        Point3D vertex = vertexEnumerator.Current;
                                        if (nominalFace.ModelerFace.ContainsPoint(vertex))
                                        {
                                            facePoint = vertex;
                                            break;
                                        }
                                    }
                                }
                                bool foundEdge = false;
                                foreach (INominalEdge nominalEdge in nominalFace.Edges)
                                {
                                    // Keeps an edge when the step from the reference point to its
                                    // nearest point runs parallel to the section plane, and the
                                    // edge itself does not lie in the plane.
                                    Direction direction = (nominalEdge.TrimmedCurve.ProjectPoint(facePoint).Point - facePoint).Direction;
                                    if (direction.IsPerpendicularTo(plane.DirZ) && !plane.ContainsCurve(nominalEdge.TrimmedCurve))
                                    {
                                        foundEdge = true;
                                        edges.Add(nominalEdge);
                                    }
                                }
                                if (!foundEdge)
                                {
                                    ITrimmedCurve trimmedCurve = IdentifyVerticalCurves(nominalFace, plane, facePoint);
                                    if (trimmedCurve != null)
                                    {
                                        verticalCurves.Add(trimmedCurve);
                                    }
                                }
                            }
                        }
                    }
                }
                if (edges.Count > 0)
                {
                    // The bubble sort swaps only on a strict greater result, so edges with equal
                    // scores keep the order in which they were found.
                    BubbleSort<INominalEdge>(edges, (INominalEdge a, INominalEdge b) => GetEdgeScore(a.ModelerEdge).CompareTo(GetEdgeScore(b.ModelerEdge)));
                    edge = edges[0];
                    return TrimmedCurve.Create(edges[0].ModelerEdge.Curve, edges[0].ModelerEdge.Interval);
                }
                if (verticalCurves.Count > 0)
                {
                    // Lengths that differ by less than the length accuracy count as equal;
                    // otherwise the shortest segment sorts first.
                    verticalCurves.Sort((ITrimmedCurve a, ITrimmedCurve b) => (!Accuracy.LengthIsZero(a.Length - b.Length)) ? a.Length.CompareTo(b.Length) : 0);
                    edge = null;
                    return verticalCurves[0];
                }
                break;
            }
            edge = null;
            return null;
        }

        /// <summary>
        /// Swaps a neighbouring pair only when the comparison returns exactly 1; comparisons that
        /// return other positive numbers leave the pair in place.
        /// </summary>
        public static void BubbleSort<T>(IList<T> list, Comparison<T> comparer)
        {
            for (int i = list.Count - 1; i >= 0; i--)
            {
                for (int j = 1; j <= i; j++)
                {
                    if (comparer(list[j - 1], list[j]) == 1)
                    {
                        T value = list[j - 1];
                        list[j - 1] = list[j];
                        list[j] = value;
                    }
                }
            }
        }

        /// <summary>
        /// Intersects a line through the reference point along the plane normal with each face edge
        /// and splits the hit parameters by sign; a hit at the reference point itself is dropped as
        /// neither positive nor negative.
        /// </summary>
        private static ITrimmedCurve IdentifyVerticalCurves(INominalFace face, IPlane plane, Point3D facePoint)
        {
            ILine line = new Line(facePoint, plane.DirZ);
            List<double> positiveParams = new List<double>();
            List<double> negativeParams = new List<double>();
            foreach (INominalEdge nominalEdge in face.Edges)
            {
                Point3D intersection;
                if (nominalEdge.ModelerEdge.Curve.TryIntersectLine(nominalEdge.ModelerEdge.Interval, line, 1.1 * Accuracy.LengthAccuracy, out intersection))
                {
                    double param = line.ProjectPoint(intersection).Param;
                    if (Accuracy.LengthIsNegative(param))
                    {
                        negativeParams.Add(param);
                    }
                    else
                    {
                        if (Accuracy.LengthIsPositive(param))
                        {
                            positiveParams.Add(param);
                        }
                    }
                }
            }
            positiveParams.Sort();
            // After sorting and reversing, index 0 of the negative list is the value nearest zero.
            // That makes the lower end the nearest hit below.
            negativeParams.Sort();
            negativeParams.Reverse();
            // For hits at -3, -1, 2 and 5 the segment runs from parameter -1 to 2; with hits on
            // only one side it runs from the reference point to the nearest hit, and with no hits
            // there is no segment.
            if (positiveParams.Count > 0 && negativeParams.Count > 0)
            {
                return LineSegment.Create(line.Evaluate(negativeParams[0]).Point, line.Evaluate(positiveParams[0]).Point);
            }
            if (positiveParams.Count > 0)
            {
                return LineSegment.Create(facePoint, line.Evaluate(positiveParams[0]).Point);
            }
            if (negativeParams.Count > 0)
            {
                return LineSegment.Create(line.Evaluate(negativeParams[0]).Point, facePoint);
            }
            return null;
        }

        /// <summary>
        /// The model edge behind the route; null for the default line, a generated circle or a
        /// normal segment.
        /// </summary>
        private INominalEdge edge;

        /// <summary>
        /// True while sweepCurve is the generated default line rather than a curve from the model
        /// or the selection.
        /// </summary>
        private bool emptySweepCurve;

        private ITrimmedCurve sweepCurve;

        private readonly SketchHandler handler;

        /// <summary>
        /// Set once by ValueSet and never cleared here; while true, UpdateDimension keeps the
        /// current route.
        /// </summary>
        private bool isLocked;

        private double lockedValue;

        private readonly double? initialValue;
    }
}
