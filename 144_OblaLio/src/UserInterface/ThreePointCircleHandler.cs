/*
 * Drives interactive sketching of a circle, or an arc when SegmentMode is on, from three picks;
 * each pick is either a free point or a spot on an existing curve, held as an associated
 * ParamPoint. Each cursor update in ProcessPoint or TryConvertCursorRayFallback clears the cached
 * circle and indicators, so the next read of Circle or TangentIndicators rebuilds them through
 * GetCurve and GetTangentIndicators. GetCurves turns that circle into the preview, trimmed by
 * GetCurveInterval in segment mode. Create checks the preview against a circle or arc through the
 * three vertices and then runs a sketch command, handing anything else to the base handler. A
 * nested diameter dimension turns a typed value into a target point and moves the associated picks
 * so the circle takes that size.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Linq;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.Numeric;
using OblaLio.Properties;
using OblaLio.Sketch;
using OblaLio.UserInterface.Snap;

namespace OblaLio.UserInterface
{
    internal sealed class ThreePointCircleHandler : SketchHandler
    {
        /// <summary>
        /// The indices of the associated points: the first and second tangent picks and the third point.
        /// </summary>
        public enum CreatePointType
        {
            Tangent1 = 0,
            Tangent2 = 1,
            Third = 2
        }

        /// <summary>
        /// The base receives 3, matching the three vertices that Create needs before it builds
        /// anything itself; the snap provider is given this handler so it can read the handler's
        /// state.
        /// </summary>
        public ThreePointCircleHandler(IInteractionWindow window)
            : base(window, 3)
        {
            snapProvider = new ThreePointCircleSnapProvider(this);
        }

        protected override bool AbortOnSectionChange
        {
            get { return true; }
        }

        /// <summary>
        /// Lazy cache behind TangentIndicators, with one slot per pick; ProcessPoint,
        /// TryConvertCursorRayFallback and Cleanup reset it to null so it is rebuilt for the
        /// current cursor.
        /// </summary>
        IHasOrigin[] tangentIndicators;
        /// <summary>
        /// Lazy cache behind Circle; ProcessPoint and TryConvertCursorRayFallback reset it, while
        /// Cleanup leaves it as it is.
        /// </summary>
        ICircle circle;
        private readonly ThreePointCircleSnapProvider snapProvider;
        /// <summary>
        /// When true, GetCurves trims the preview with GetCurveInterval and Create builds a
        /// ThreePointArcCommand instead of a ThreePointCircleCommand.
        /// </summary>
        private bool segmentMode;

        public bool SegmentMode
        {
            get { return segmentMode; }
            set { segmentMode = value; }
        }

        /// <summary>
        /// Builds the sketch curves for the current picks. This handler's own path runs only when
        /// the preview is one non-null curve and three vertices exist. The preview must also equal
        /// a circle through the vertices or, in segment mode, an arc made by ArcFactory from the
        /// vertices in order 0, 2, 1 or in order 1, 2, 0. Every other case, including fewer than
        /// three vertices, is handed to base.Create.
        /// </summary>
        protected override IEnumerable<ISketchCurve> Create(bool complete)
        {
            IList<ITrimmedCurve> curves = GetCurves();
            bool reorder = false;

            bool confirmNeeded;

            if ((curves.Count == 1) && (curves[0] != null) && Vertices.Count == 3)
            {
                if (SegmentMode)
                {
                    // Order the vertices of the arc to match the curve's direction.
                    ITrimmedCurve arcA = ArcFactory.CreateThreePointArc(Vertices[0], Vertices[2], Vertices[1]);

                    // The first ordering failed, so reorder is set and the reversed ordering is
                    // tried; the flag tells the command below to receive its picks in the same
                    // order that matched here.
                    if (!TrimmedCurve.AreEqual(curves[0], arcA))
                    {
                        reorder = true;
                        
                        ITrimmedCurve arcB = ArcFactory.CreateThreePointArc(Vertices[1], Vertices[2], Vertices[0]);

                        // Neither ordering reproduces the preview, so the base handler builds it.
                        if (!TrimmedCurve.AreEqual(curves[0], arcB))
                        {
                            return base.Create(complete);
                        }
                    }
                }
                else
                {
                    // This local circle hides the cached field and is rebuilt from the raw
                    // vertices alone. A preview shaped by curve picks passes only if it also runs
                    // through all three vertices.
                    ICircle circle = CircleFactory.CreateCircle(Vertices[0], Vertices[1], Vertices[2]);
                    ITrimmedCurve trimmedCircle = circle != null ? TrimmedCurve.Create(circle) : null;

                    if (!TrimmedCurve.AreEqual(curves[0], trimmedCircle))
                    {
                        return base.Create(complete);
                    }
                }
            }
            else
            {
                return base.Create(complete);
            }

            // confirmNeeded stays true only if each of the three selection points has an
            // approximate point within LengthAccuracy of its vertex. The first miss clears it and
            // stops the loop. When it holds, the commands below receive the SelectionPoints
            // themselves rather than bare coordinates.
            confirmNeeded = true;

            // verify all selections are points then do the big boy
            for (int i = 0; i < Vertices.Count; i++)
                if (SelectionPoints[i].ApproximatePoint != null && Point3D.GetDistanceOfTwoPoints(SelectionPoints[i].ApproximatePoint.Value, Vertices[i]) <= Accuracy.LengthAccuracy)
                    continue;
                else
                {
                    confirmNeeded = false;
                    break;

                }
            // This initial table is replaced straight away by the result of
            // PreProcessCreateForSketchCommands.
            ModifiedCurveTable modify = new ModifiedCurveTable();
            ICollection<ITrimmedCurve> complexCurves;
            ICollection<ITrimmedCurve> createdCurves;
            ICollection<IEvaluation> driver;

            // Pre-processing fills complexCurves, createdCurves and driver; driver is passed on
            // unchanged to PostProcessCreateForSketchCommands at the end.
            modify = PreProcessCreateForSketchCommands(out complexCurves, out createdCurves, out driver);

            // A null table from pre-processing, or an empty preview list, ends the creation with
            // an empty result.
            if (modify == null || curves.IsEmpty())
                return EmptyCollection<ISketchCurve>.Default;

            ICollection<ISketchCurve> results = new Collection<ISketchCurve>();

            // The general modification command is used when pre-processing produced complex or
            // created curves, or when the extrude mode is Auto or SheetMetal; only otherwise does
            // the dedicated arc or circle command run.
            if (complexCurves.Count > 0 || createdCurves.Count > 0 || ExtrudeMode == SketchExtrudeMode.Auto
                || ExtrudeMode == SketchExtrudeMode.SheetMetal)
            {
                SketchCurveModificationCommand command = Create(modify, complexCurves, createdCurves);
                // A complete create runs the command in stages with the undo option, wrapping it
                // in SetSketchCurveConstructionCommand when IsConstruction is set. An incomplete
                // one only applies it through ApplyCommand.
                if (complete)
                {
                    GetValue<bool> undoOpt = null;
                    undoOpt = GetUndoAction();
                    if (IsConstruction)
                        Session.Current.ExecuteCommandInStages(new SetSketchCurveConstructionCommand(command), undoOpt);
                    else
                        Session.Current.ExecuteCommandInStages(command, undoOpt);
                }
                else
                    Session.Current.ApplyCommand(command);
                // The modification command reports its curves through ChangedOrCreatedCurves,
                // whereas the dedicated commands below use CreatedOrModifiedCurves.
                results = command.ChangedOrCreatedCurves;
            }
            else if (SegmentMode)
            {
                // Create the new arc.
                ThreePointArcCommand threePointArcCommand;
                if (confirmNeeded)
                {
                    // to be sure that snapped points are not affected by floating points mistakes
                    List<SelectionPoint> selectionPoints = new List<SelectionPoint>();
                    // The order 0, 2, 1, or 1, 2, 0 when reorder is set, repeats the ordering that
                    // matched the preview above, so the command builds the arc the user saw.
                    if (!reorder)
                    {
                        selectionPoints.Add(SelectionPoints[0]);
                        selectionPoints.Add(SelectionPoints[2]);
                        selectionPoints.Add(SelectionPoints[1]);
                    }
                    else
                    {
                        selectionPoints.Add(SelectionPoints[1]);
                        selectionPoints.Add(SelectionPoints[2]);
                        selectionPoints.Add(SelectionPoints[0]);
                    }
                    threePointArcCommand = new ThreePointArcCommand(Window.RootContext, CurrentContext, selectionPoints);
                }
                else
                {
                    // to decrease number of changing selectionPoints to points
                    List<Point3D> vertices = new List<Point3D>();
                    // Same ordering rule as the selection-point branch, applied to the raw vertex
                    // coordinates.
                    if (!reorder)
                    {
                        vertices.Add(Vertices[0]);
                        vertices.Add(Vertices[2]);
                        vertices.Add(Vertices[1]);
                    }
                    else
                    {
                        vertices.Add(Vertices[1]);
                        vertices.Add(Vertices[2]);
                        vertices.Add(Vertices[0]);
                    }
                    threePointArcCommand = new ThreePointArcCommand(Window.RootContext, CurrentContext, vertices);
                }

                Session.Current.ExecuteCommand(threePointArcCommand);
                results = threePointArcCommand.CreatedOrModifiedCurves;
            }
            else
            {
                // Create the new circle.
                ThreePointCircleCommand command;
                // A full circle has no direction to match, so the picks are passed in their
                // original order.
                if(confirmNeeded)
                    command = new ThreePointCircleCommand(Window.RootContext, CurrentContext, SelectionPoints);
                else
                    command = new ThreePointCircleCommand(Window.RootContext, CurrentContext, Vertices);

                Session.Current.ExecuteCommand(command);
                results = command.CreatedOrModifiedCurves;
            }


            // Post-processing receives the created results together with the original preview
            // curves and the driver from pre-processing.
            return PostProcessCreateForSketchCommands(complete, results, curves, driver);
        }

        /// <summary>
        /// Built on first read by GetCurve and kept until the next cursor update clears it. It is
        /// null while there are no vertices or while no construction succeeds.
        /// </summary>
        public ICircle Circle
        {
            get { return circle ?? (circle = GetCurve()); }
        }

        /// <summary>
        /// Built on first read from Circle. Because GetTangentIndicators always returns a
        /// three-slot array, this property never yields null, although individual slots may be
        /// null.
        /// </summary>
        public IHasOrigin[] TangentIndicators
        {
            get { return tangentIndicators ?? (tangentIndicators = GetTangentIndicators(Circle)); }
        }

        /// <summary>
        /// Works out one marker per pick on a candidate circle. A slot holds a Line along the
        /// tangent where the circle touches the picked curve with parallel tangents, a
        /// PointGeometryCurve where it crosses the curve, or null. With no circle, only state 0
        /// with a curve under the first pick gets a marker: a line along that curve at the pick.
        /// </summary>
        private IHasOrigin[] GetTangentIndicators(ICircle circleForIndicators)
        {
            IHasOrigin[] tangentIndicatorsT = new IHasOrigin[3];
            if (circleForIndicators == null)
            {
                if (CurrentState == 0)
                {
                    if (GetAssociatedParamPoint(0) != null)
                    {
                        tangentIndicatorsT[0] = new Line(GetAssociatedParamPoint(0).Point, GetAssociatedParamPoint(0).Tangent);
                    }
                }
                return tangentIndicatorsT;
            }

            // We compute the circle greedily, and don't check to see if a constraint can't be solved, i.e. if there is
            // an intersection between two tangent vectors. In that case, we shouldn't do much. BUG 20791.
            if (!Accuracy.LengthIsPositive(circleForIndicators.Radius) || double.IsNaN(circleForIndicators.Radius) || double.IsNaN(circleForIndicators.Origin.X))
            {
                return tangentIndicatorsT;
            }

            // Slot i is filled only for picks that have an associated curve. Picks without one get
            // a point marker at their vertex when the next iteration runs.
            for (int i = 0; i < Vertices.Count; ++i)
            {
                //SimilarCurveSnapInstance can snap to a circle with unsolvable constraints. DEV 36794
                //Don't put indicators on that circle
                if (i > 0 && tangentIndicatorsT[i - 1] == null)
                {
                    // Back-fills the previous slot with a point at its vertex. For example, with
                    // three free points: i = 1 fills slot 0 with vertex 0, and i = 2 fills slot 1
                    // with vertex 1. Slot 2 is never back-filled, because no later iteration
                    // reaches it.
                    tangentIndicatorsT[i - 1] = new PointGeometryCurve(Vertices[i - 1]);
                }

                if (GetAssociatedParamPoint(i) == null)
                {
                    continue;
                }

                ICurveCurveIntPoint maxPerpendicularInt = null;
                // The circle is intersected with the curve behind pick i. The first intersection
                // with parallel tangents, a touching contact, wins at once.
                foreach (ICurveCurveIntPoint iccip in TrimHelper.IntersectCurves(TrimmedCurve.Create(circleForIndicators),
                    GetAssociatedParamPoint(i).TrimmedCurveOwner))
                {
                    if (iccip.First.Tangent.IsParallelTo(iccip.Second.Tangent))
                    {
                        maxPerpendicularInt = iccip;
                        break;
                    }
                    // Without a touching contact, the intersection nearest the pick point is kept;
                    // a later one replaces it only when it is closer by more than the length
                    // tolerance.
                    if (maxPerpendicularInt == null || Accuracy.LengthIsNegative((iccip.Point - GetAssociatedParamPoint(i).Point).Magnitude -
                        (maxPerpendicularInt.Point - GetAssociatedParamPoint(i).Point).Magnitude))
                    {
                        maxPerpendicularInt = iccip;
                    }
                }

                if (maxPerpendicularInt != null)
                {
                    // A touching contact becomes a tangent line at that point and a crossing
                    // becomes a point marker; Render draws the two kinds differently.
                    tangentIndicatorsT[i] = maxPerpendicularInt.First.Tangent.IsParallelTo(maxPerpendicularInt.Second.Tangent)
                        ? (IHasOrigin)new Line(maxPerpendicularInt.Point, maxPerpendicularInt.First.Tangent)
                        : new PointGeometryCurve(maxPerpendicularInt.Point);
                }
            }

            return tangentIndicatorsT;
        }

        /// <summary>
        /// Turns the picks into a parameter interval on the circle for the segment-mode preview.
        /// The start comes from indicator 0's origin or StartVertex. The second parameter comes
        /// from indicator 1 or vertex 1 and is clamped against the first. The end comes from
        /// indicator 2 or vertex 2 when one exists.
        /// </summary>
        private Interval GetCurveInterval(ICurve curve)
        {
            if (TangentIndicators.Length < 2)
            {
                return Interval.Empty;
            }

            Point3D vertex;
            if (TangentIndicators[0] != null)
            {
                vertex = TangentIndicators[0].Origin;
            }
            else
            {
                vertex = StartVertex;
            }

            double angle1 = curve.ProjectPoint(vertex).Param;

            Point3D vertex2;
            if (TangentIndicators[1] != null)
            {
                vertex2 = TangentIndicators[1].Origin;
            }
            else
            {
                vertex2 = Vertices[1];
            }
            // ClampMin is applied against angle1 so the later parameters are measured relative to
            // the start.
            double angle2 = curve.ProjectPoint(vertex2).Param.ClampMin(angle1);
            Point3D vertex3;

            if (TangentIndicators.Length == 3 && TangentIndicators[2] != null)
            {
                vertex3 = TangentIndicators[2].Origin;
            }
            else if (Vertices.Count == 3)
            {
                vertex3 = Vertices[2];
            }
            else
            {
                // Approximate segment mode, if the arc end is ambiguous
                if (angle1.EqualAngles(angle2))
                {
                    return new Interval(0, 2 * Math.PI);
                }
                return new Interval(angle1, angle2);
            }

            double angle3 = curve.ProjectPoint(vertex3).Param.ClampMin(angle1);
            // When the third parameter comes before the second by more than the angle tolerance,
            // the ends are swapped and re-clamped, so the interval starts from the former third
            // parameter.
            if (Accuracy.AngleIsNegative(angle3 - angle2))
            {
                Variables.Swap(ref angle3, ref angle1);
                angle1 = angle1.ClampMin(0);
                angle3 = angle3.ClampMin(angle1);
            }

            // Let's not allow a null angle displacement arc
            if (angle1.EqualAngles(angle3))
            {
                // For example, if the start and end parameters both come out as 1.2 rad, the
                // interval becomes 0 to 2π, a full turn, instead of an empty arc.
                return new Interval(0, 2 * Math.PI);
            }

            return new Interval(angle1, angle3);
        }

        /// <summary>
        /// Tries the most constrained construction first and falls back step by step. In the
        /// two-point stage (one vertex, or the end vertex equal to vertex 1), it uses curve-tangent
        /// fillets or tangent circles, and with no curve picks a circle on StartVertex–EndVertex as
        /// diameter. In the three-point stage it mixes curve picks and vertices, ending with a
        /// plain circle through vertex 0, vertex 1 and the end vertex.
        /// </summary>
        public ICircle GetCurve()
        {
            ICircle curve = null;

            if (Vertices.Count == 0)
            {
                // Nothing is selected.
                return null;
            }
            else if (Vertices.Count == 1 || EndVertex == Vertices[1])
            {
                // We've selected two points (one of them is the cursor point) so we can draw a circle.
                if (GetAssociatedParamPoint(0) != null && GetAssociatedParamPoint(1) != null)
                {
                    curve = GetCurve(GetAssociatedParamPoint(0), GetAssociatedParamPoint(1));
                    if (curve != null)
                    {
                        return curve;
                    }
                }

                if (GetAssociatedParamPoint(0) != null)
                {
                    // The first pick lies on a curve and the second is free. The contact point
                    // follows the cursor's projection onto that curve; if that yields no circle,
                    // the diameter circle from the cursor to the pick point is used.
                    return GetCurve(EndVertex, GetAssociatedParamPoint(0), true) ??
                           GetCurve(EndVertex, GetAssociatedParamPoint(0).Point);
                }

                if (GetAssociatedParamPoint(1) != null)
                {
                    // The second pick lies on a curve. The tangent is taken at the picked
                    // parameter itself rather than at a projection, because followPoint is false.
                    curve = GetCurve(StartVertex, GetAssociatedParamPoint(1), false);
                    if (curve != null)
                    {
                        return curve;
                    }
                }

                curve = GetCurve(StartVertex, EndVertex);
            }
            else if (Vertices.Count != 0)
            {
                if (GetAssociatedParamPoint(0) != null && GetAssociatedParamPoint(1) != null && GetAssociatedParamPoint(2) != null)
                {
                    curve = GetCurve(GetAssociatedParamPoint(0), GetAssociatedParamPoint(1), GetAssociatedParamPoint(2));
                    if (curve != null)
                    {
                        return curve;
                    }
                }

                if (GetAssociatedParamPoint(0) != null && GetAssociatedParamPoint(1) != null)
                {
                    // Both of the first two picks are curves. It tries a circle through the end
                    // vertex that touches both, then the two-curve fillet, and finally a plain
                    // circle through the end vertex and both pick points.
                    return GetCurve(new ParamPoint(TrimmedCurve.Create(new PointGeometryCurve(EndVertex)), 0),
                                    GetAssociatedParamPoint(0), GetAssociatedParamPoint(1)) ??
                           GetCurve(GetAssociatedParamPoint(0), GetAssociatedParamPoint(1)) ??
                           CircleFactory.CreateCircle(EndVertex, GetAssociatedParamPoint(1).Point, GetAssociatedParamPoint(0).Point);
                }

                if (GetAssociatedParamPoint(0) != null && GetAssociatedParamPoint(2) != null)
                {
                    // A fixed vertex is wrapped as a point curve at parameter 0, so it can go into
                    // the same three-curve solver as the picked curves.
                    curve = GetCurve(new ParamPoint(TrimmedCurve.Create(new PointGeometryCurve(Vertices[1])), 0),
                                    GetAssociatedParamPoint(0), GetAssociatedParamPoint(2));
                    if (curve != null)
                    {
                        return curve;
                    }
                }

                if (GetAssociatedParamPoint(1) != null && GetAssociatedParamPoint(2) != null)
                {
                    curve = GetCurve(new ParamPoint(TrimmedCurve.Create(new PointGeometryCurve(Vertices[0])), 0),
                                    GetAssociatedParamPoint(1), GetAssociatedParamPoint(2));
                    if (curve != null)
                    {
                        return curve;
                    }
                }

                if (GetAssociatedParamPoint(2) != null)
                {
                    // Only the third pick is a curve, so the circle must pass through the first
                    // two vertices and meet that curve.
                    curve = GetCurve(Vertices[0], Vertices[1], GetAssociatedParamPoint(2));
                    if (curve != null)
                    {
                        return curve;
                    }
                }

                if (GetAssociatedParamPoint(1) != null)
                {
                    // Only the second pick is a curve. It tries the two-points-plus-curve solver
                    // first, then a circle touching that curve at its picked parameter and passing
                    // through vertex 0.
                    return GetCurve(Vertices[0], EndVertex, GetAssociatedParamPoint(1)) ??
                           GetCurve(Vertices[0], GetAssociatedParamPoint(1), false);
                }

                if (GetAssociatedParamPoint(0) != null)
                {
                    return GetCurve(Vertices[1], EndVertex, GetAssociatedParamPoint(0)) ??
                           GetCurve(Vertices[1], GetAssociatedParamPoint(0), false);
                }

                curve = CircleFactory.CreateCircle(Vertices[0], Vertices[1], EndVertex);
            }

            return curve;
        }

        /// <summary>
        /// Solves for a circle from three curve evaluations. All three owning curves must lie in
        /// one plane, which is then passed to FilletHelper.ThreePointCircle. Returns null when they
        /// are not planar or when the helper reports failure.
        /// </summary>
        private static ICircle GetCurve(ITrimmedCurveEvaluation curve1, ITrimmedCurveEvaluation curve2,
            ITrimmedCurveEvaluation curve3)
        {
            IPlane plane;
            if (!TrimmedCurve.IsPlanarSet(Walk.Over(curve1.TrimmedCurveOwner, curve2.TrimmedCurveOwner, curve3.TrimmedCurveOwner), out plane))
            {
                return null;
            }

            ITrimmedCurve circleCurve;
            if (FilletHelper.ThreePointCircle(plane, curve1, curve2, curve3, out circleCurve))
            {
                return circleCurve.GetGeometry<ICircle>();
            }
            return null;
        }

        /// <summary>
        /// Same planarity gate as the three-curve overload, with both points turned into point
        /// curves, for a circle through two points that involves one picked curve.
        /// </summary>
        private static ICircle GetCurve(Point3D point1, Point3D point2, ParamPoint curve1)
        {
            IPlane plane;
            if (!TrimmedCurve.IsPlanarSet(Walk.Over(curve1.TrimmedCurveOwner, TrimmedCurve.Create(new PointGeometryCurve(point1)),
                TrimmedCurve.Create(new PointGeometryCurve(point2))), out plane))
            {
                return null;
            }

            ICircle circleCurve;
            if (FilletHelper.ThreePointCircle(plane, point1, point2, curve1, out circleCurve))
            {
                return circleCurve;
            }
            return null;
        }

        /// <summary>
        /// Fillet between two picked curves in their common plane. It returns null when they are
        /// not planar, when both evaluations sit at the same point, or when the fillet fails. The
        /// fillet's curve is cast directly to ICircle.
        /// </summary>
        private static ICircle GetCurve(ITrimmedCurveEvaluation curve1, ITrimmedCurveEvaluation curve2)
        {
            IPlane plane;
            if (!TrimmedCurve.IsPlanarSet(Walk.Over(curve1.TrimmedCurveOwner, curve2.TrimmedCurveOwner), out plane))
            {
                return null;
            }

            if (curve1.Point == curve2.Point)
            {
                return null;
            }

            ITrimmedCurve circleCurve;
            if (FilletHelper.Fillet(plane, curve1, curve2, out circleCurve))
            {
                return (ICircle)circleCurve.Curve;
            }
            return null;
        }

        /// <summary>
        /// Circle through point1 and tangent to the picked curve. With followPoint, the contact
        /// point is point1's projection onto the curve, so it slides as the cursor moves; otherwise
        /// the contact point stays at the picked parameter. It returns null when point1 is the pick
        /// point itself.
        /// </summary>
        private static ICircle GetCurve(Point3D point1, ParamPoint curve1, bool followPoint)
        {
            if (curve1.Point == point1)
            {
                return null;
            }

            ICurveEvaluation projection;
            if (followPoint)
            {
                projection = curve1.Curve.ProjectPoint(point1);
            }
            else
            {
                projection = curve1;
            }

            return CircleFactory.CreateTangentCircle(projection.Point, point1, projection.Tangent);
        }

        /// <summary>
        /// Circle with point1–point2 as its diameter. For example, (0,0,0) and (4,0,0) give a
        /// radius vector of (2,0,0), a centre at (2,0,0) and a radius of 2. Coincident points
        /// return null. The orientation uses the sketching plane's normal, or the screen Z
        /// direction when there is no sketching plane.
        /// </summary>
        private ICircle GetCurve(Point3D point1, Point3D point2)
        {
            Vector vector = point2 - point1;
            Vector radiusVector = 0.5*vector;

            if (radiusVector == Vector.Zero)
            {
                return null;
            }

            IPlane plane = CurrentContext.SketchingPlane;

            if (plane != null)
            {
                return new Circle(point1 + radiusVector, -vector.Direction, Vector.Cross(plane.DirZ, vector).Direction, radiusVector.Magnitude);
            }

            return new Circle(point1 + radiusVector, -vector.Direction,
                              Vector.Cross(CurrentContext.ActiveGraphics.ScreenDirZ, vector).Direction,
                              radiusVector.Magnitude);
        }

        protected override string CreationCommandName
        {
            get { return Resources.SketchCircleCommand; }
        }

        protected override SketchCommandType CreationCommandType
        {
            get { return SketchCommandType.Circle; }
        }

        /// <summary>
        /// The preview is empty while no mouse operation is active or no circle can be built.
        /// Otherwise it is the whole circle, or in segment mode the arc cut out by
        /// GetCurveInterval.
        /// </summary>
        protected override IList<ITrimmedCurve> GetCurves()
        {
            if (MouseOperation == MouseOperation.None)
            {
                return EmptyList<ITrimmedCurve>.Default;
            }

            if (Circle == null)
            {
                return EmptyList<ITrimmedCurve>.Default;
            }

            if (segmentMode)
            {
                return ListHelper.Create<ITrimmedCurve>(TrimmedCurve.Create(Circle, GetCurveInterval(Circle)));
            }

            return ListHelper.Create(TrimmedCurve.Create(Circle));
        }

        /// <summary>
        /// Rejects a pick whose tangent is zero, and one whose best evaluation near the point is
        /// anything other than a ParamPoint. It also rejects a curve that coincides with a curve
        /// already chosen for any earlier pick, so each pick uses a different curve.
        /// </summary>
        protected override bool IsCurveValid(ParamPoint point)
        {
            if (point.Tangent.IsZero)
            {
                return false;
            }

            ITrimmedCurveEvaluation curve = TrimmedCurveEvaluationHelper.GetBestEvaluation(point.TrimmedCurveOwner, point.Point);

            if (curve != null && !(curve is ParamPoint))
            {
                return false;
            }

            for (int i = 0; i < CurrentState; i++)
            {
                ParamPoint paramPoint = GetAssociatedParamPoint(i);
                if (paramPoint != null &&
                    GeometryComparisonHelper.CoincidentForms(paramPoint.TrimmedCurveOwner, point.TrimmedCurveOwner))
                {
                    // This curve is the same as a previous one we've already chosen.
                    return false;
                }
            }

            return true;
        }

        protected override Point3D ProcessPoint(Point3D cursorPoint, out bool isValidPickpoint)
        {
            // The base call is made for its validity flag. Its returned point is not used, because
            // the snap point or the raw cursor is returned instead.
            base.ProcessPoint(cursorPoint, out isValidPickpoint);
            // Since we've just processed the cursor point, the indicators will update on the next call, so reset them.

            Point3D result;
            if (!DisableSnap && CurrentContext.SnapManager.ActiveInstance != null)
            {
                result = CurrentContext.SnapManager.ActiveInstance.SnapPoint;
                SimilarCurveSnapInstance similarCurve = CurrentContext.SnapManager.ActiveInstance as SimilarCurveSnapInstance;

                // When snapping to a similar curve, markers are worked out on that curve's circle.
                // Each associated pick is then moved to the projection of its marker origin, so
                // the picks sit where the snapped circle meets their curves.
                if (similarCurve != null)
                {
                    ICircle baseCircle = similarCurve.OurCurve.GetGeometry<ICircle>();
                    if (baseCircle != null)
                    {
                        IHasOrigin[] tangents = GetTangentIndicators(baseCircle);
                        for (int i = 0; i < tangents.Length; i++)
                        {
                            if (tangents[i] != null && GetAssociatedParamPoint(i) != null)
                            {
                                ParamPoint baseASSOC = GetAssociatedParamPoint(i);
                                baseASSOC = baseASSOC.Clone(baseASSOC.Curve.ProjectPoint(tangents[i].Origin).Param);
                                AssociatedCurves[i] = new Pair<IEvaluation, ParamPoint>(AssociatedCurves[i].First, baseASSOC);
                            }
                        }
                    }
                }
            }
            else
            {
                result = cursorPoint;
            }
            // Clearing both caches here makes the next read of Circle and TangentIndicators
            // reflect the updated point and the re-projected picks.
            circle = null;
            tangentIndicators = null;
            return result;
        }

        protected override Point3D? TryConvertCursorRayFallback(ILine ray)
        {
            // The ray fallback moves the cursor too, so the cached circle and indicators are
            // dropped for the same reason as in ProcessPoint.
            circle = null;
            tangentIndicators = null;
            return base.TryConvertCursorRayFallback(ray);
        }

        protected override void Cleanup()
        {
            // With the mouse operation set to None, GetCurves returns an empty list until a new
            // operation begins.
            mouseOperation = MouseOperation.None;
            tangentIndicators = null;
            base.Cleanup();
        }

        /// <summary>
        /// Draws the snap state, then one marker per non-null indicator: a sprite in the layer
        /// colour for point markers, and a tangent arrow for line markers. The auto-extrude preview
        /// is added only during a mouse operation once at least one vertex exists. Always returns
        /// true.
        /// </summary>
        public override bool Render(IGraphics render, double pixelSize, bool highLight)
        {
            render.DrawSnapManager();

            if (TangentIndicators != null)
            {
                // Draw the vertex indicators.
                foreach (IHasOrigin o in TangentIndicators)
                {
                    if (o != null)
                    {
                        ILine l = o as ILine;
                        if (l == null)
                        {
                            // Need to put indicator at origin of point curve because the indicator consumes any mouse
                            // operations performed over it.
                            Color color = PresentationHelper.GetLayerColor(CurrentContext);
                            SnapAnnotation.RenderSprite(render, "OblaLio.Resources.BallSmallColored.png", o.Origin, Vector.Zero, color);
                        }
                        else
                        {
                            IndicatorHelper.DrawVertexTangentIndicator(render, l.Origin, l.Direction);
                        }
                    }
                }

            }

            if (MouseOperation != MouseOperation.None && Vertices.Count > 0)
            {
                Color color = PresentationHelper.GetLayerColor(CurrentContext);
                DrawAutoExtrudePreview(render, color);
            }

            return true;
        }

        public override ICollection<ISnapProvider> SnapProviders
        {
            // The handler's own snap provider is appended to the base providers on each read.
            get { return CompoundCollection<ISnapProvider>.Create(base.SnapProviders, new ISnapProvider[] { snapProvider }); }
        }

        /// <summary>
        /// Clears earlier sketch dimensions. After the first pick, it adds an auto-extrude
        /// dimension and the diameter dimension and moves focus on.
        /// </summary>
        protected override void InitializeCreationDimensions()
        {
            RemoveSketchDimensions();

            if (CurrentState > 0)
            {
                AutoExtrudeDimensions.Add(CreateAutoExtrudeDimension());

                CreationDimensions.Add(new ThreePointCircleDiameterDimension(this));
                Window.RootUIObject.AdvanceFocus();
            }
        }

        protected override bool CreatesClosedCurves
        {
            // Reports closed curves even when SegmentMode produces an arc.
            get { return true; }
        }

        /// <summary>
        /// A diameter dimension that gives us btp-less free form controll of a newly created circle. The behavior is to control the diameter.
        /// </summary>
        private class ThreePointCircleDiameterDimension : SketchDimension
        {
            /// <summary>
            /// Ties the dimension to the handler and replaces its geometry with
            /// ThreePointCircleDiameterGeometry, which reads the handler's picks and indicators.
            /// </summary>
            public ThreePointCircleDiameterDimension(ThreePointCircleHandler handler)
                : base(handler, handler.Window.RootUIObject, DiameterValueInfo.Instance, true)
            {
                Geometry = new ThreePointCircleDiameterGeometry(handler);
            }

            /// <summary>
            /// Informational dimensions (which don't have btps), are not attached to the line the initial
            /// click occurred over, thus their value can be changed without affecting the inital point.
            /// This is the behavior we want if the user starts dealing with circles, and then brings
            /// up an informational dimension.
            /// </summary>
            public override bool IsInformational
            {
                get
                {
                    // With && binding tighter than ||, this is true when the base flag is set,
                    // when a handler exists with fewer than two picks made, or when there is no
                    // sketching plane.
                    return base.IsInformational || Handler != null && Handler.CurrentState < 2 || CurrentContext.SketchingPlane == null;
                }
                set
                {
                    base.IsInformational = value;
                }
            }

            private class ThreePointCircleDiameterGeometry : IUIDimensionGeometry
            {
                /// <summary>
                /// The owning handler; the geometry reads its vertices and indicators and writes
                /// back into its AssociatedCurves.
                /// </summary>
                private readonly ThreePointCircleHandler handler;

                public ThreePointCircleDiameterGeometry(ThreePointCircleHandler handler)
                {
                    this.handler = handler;
                }

                /// <summary>
                /// Without a sketching plane there is no solution. Otherwise the handler's end
                /// vertex is the point the solution should land near.
                /// </summary>
                public ICollection<IHasGeometry> GetSolutionSet(IPlane sketchPlane, double value)
                {
                    if (sketchPlane == null)
                    {
                        return EmptyCollection<IHasGeometry>.Default;
                    }
                    return GetSolutionSet(handler.EndVertex, sketchPlane.DirZ, value);
                }

                /// <summary>
                /// Answers only in state 2, while the third point is moving. It works out the point
                /// the cursor should take so that the circle gets the typed size. Which of three
                /// constructions is used depends on whether indicators 0 and 1 are tangent lines.
                /// </summary>
                private ICollection<IHasGeometry> GetSolutionSet(Point3D targetPoint1, Direction dirZ, double value)
                {
                    if (handler.CurrentState != 2)
                    {
                        return EmptyCollection<IHasGeometry>.Default;
                    }
                    Point3D targetPoint;
                    ILine tangent1 = handler.TangentIndicators[0] as ILine;
                    ILine tangent2 = handler.TangentIndicators[1] as ILine;

                    if (tangent1 == null && tangent2 == null)
                    {
                        // We need to figure out on which side of the line the new circle is, and set its radius.
                        Point3D midPoint = handler.Vertices[0] + (handler.Vertices[1] - handler.Vertices[0])/2;
                        double magnitude = ((handler.Vertices[1] - handler.Vertices[0])/2).Magnitude;

                        double distance = Math.Sqrt(value*value - magnitude*magnitude);
                        
                        Direction direction = Vector.Cross(handler.Vertices[1] - handler.Vertices[0], dirZ).Direction;

                        if (direction.IsZero || double.IsNaN(distance) || double.IsNaN(value) || !Accuracy.LengthIsPositive(value))
                        {
                            return EmptyCollection<IHasGeometry>.Default;
                        }

                        // The value is used as the radius of both candidate circles.
                        ICircle circle = new Circle(midPoint + distance*direction, dirZ, value);
                        Circle otherCircle = new Circle(midPoint - distance * direction, dirZ, value);
                        
                        Point3D point1 = circle.ProjectPoint(targetPoint1).Point;
                        Point3D point2 = otherCircle.ProjectPoint(targetPoint1).Point;

                        double distance1 = (targetPoint1 - point1).MagnitudeSquared;
                        double distance2 = (targetPoint1 - point2).MagnitudeSquared;

                        // The candidate whose nearest point is closer to the end vertex is kept,
                        // so the circle stays on the side where the cursor is.
                        if (distance1 > distance2)
                        {
                            targetPoint = point2;
                        }
                        else
                        {
                            targetPoint = point1;
                        }
                    }
                    else if (tangent1 != null && tangent2 != null)
                    {
                        // When radius is known the center got many variations. We select one that closest radius calculated by user
                        IPlane plane;
                        if (!TrimmedCurve.IsPlanarSet(Walk.Over(TrimmedCurve.Create(tangent1), TrimmedCurve.Create(tangent2)), out plane))
                        {
                            return EmptyCollection<IHasGeometry>.Default;
                        }
                        ITrimmedCurve radiusCircle;
                        // Fillets the two curves at their indicator contact points with the typed
                        // value. Failure, or a result that is not a circle, gives no solution.
                        if (!FilletHelper.Fillet(plane, handler.GetAssociatedParamPoint(0).Clone(handler.TangentIndicators[0].Origin),
                            handler.GetAssociatedParamPoint(1).Clone(handler.TangentIndicators[1].Origin),
                            value, out radiusCircle, false))
                        {
                            return EmptyCollection<IHasGeometry>.Default;
                        }

                        ICircle circle = radiusCircle.GetGeometry<ICircle>();
                        if (circle == null)
                        {
                            return EmptyCollection<IHasGeometry>.Default;
                        }
                        targetPoint = circle.ProjectPoint(targetPoint1).Point;

                        Point3D intersection;
                        // For intersecting tangent lines, a target on the same side of the center as
                        // the line intersection point is mirrored through the center to the
                        // opposite branch.
                        if (CurvesHelper.TryIntersectLines(tangent1, tangent2, out intersection) != LineIntersection.LinesDoNotIntersect &&
                            Accuracy.LengthIsPositive(Vector.Dot(targetPoint - circle.Origin, intersection - circle.Origin)))
                        {
                            // we went to the branch of circle which is correspondent circle of intersection of tangent vectors (like alterer)
                            targetPoint -= (2 * (targetPoint - circle.Origin));
                        }

                        // After cursor point was calculated to give correct radius, vertice's vectors (indicators) should adjust
                        // to make new circle's geometry with new radius
                        IHasOrigin[] tangentIndicator = handler.GetTangentIndicators(circle);
                        if (tangentIndicator[0] != null)
                        {
                            ParamPoint point = handler.GetAssociatedParamPoint(0);
                            point = point.Clone(point.Curve.ProjectPoint(tangentIndicator[0].Origin).Param);
                            handler.AssociatedCurves[0] = new Pair<IEvaluation, ParamPoint>(handler.AssociatedCurves[0].First, point);
                        }

                        if (tangentIndicator[1] != null)
                        {
                            ParamPoint point = handler.GetAssociatedParamPoint(1);
                            point = point.Clone(point.Curve.ProjectPoint(tangentIndicator[1].Origin).Param);
                            handler.AssociatedCurves[1] = new Pair<IEvaluation, ParamPoint>(handler.AssociatedCurves[1].First, point);
                        }
                    }
                    else // mix of a line and a points
                    {
                        ITrimmedCurve result;
                        ParamPoint param;
                        Point3D point;
                        // One pick has a tangent line and the other vertex is a plain point; the
                        // first pick's line is used in preference to the second's.
                        if (handler.GetAssociatedParamPoint(0) != null && tangent1 != null)
                        {
                            param = handler.GetAssociatedParamPoint(0).Clone(tangent1.Origin);
                            point = handler.Vertices[1];
                        }
                        else if (tangent2 != null)
                        {
                            param = handler.GetAssociatedParamPoint(1).Clone(tangent2.Origin);
                            point = handler.Vertices[0];
                        }
                        else return EmptyCollection<IHasGeometry>.Default;

                        IPlane plane;
                        if (!TrimmedCurve.IsPlanarSet(Walk.Over(param.TrimmedCurveOwner,
                            TrimmedCurve.Create(new PointGeometryCurve(point))), out plane))
                        {
                            return EmptyCollection<IHasGeometry>.Default;
                        }

                        // Asks for a circle of the typed value through the point and meeting the
                        // pick's curve in their common plane.
                        if (!FilletHelper.ThreePointCircle(plane, param, point, value, out result))
                        {
                            return EmptyCollection<IHasGeometry>.Default;
                        }

                        ICircle circle = result.GetGeometry<ICircle>();
                        if (circle == null)
                        {
                            return EmptyCollection<IHasGeometry>.Default;
                        }

                        Point3D midPoint = (point + 0.5 * (param.Point - point));

                        // The target is the circle point straight out from the midpoint of the
                        // contact and fixed point. For example, contact (0,0), point (4,0), centre
                        // (2,3) and radius about 3.61 give midpoint (2,0) and a target of about
                        // (2,6.61).
                        targetPoint = circle.Origin + (circle.Origin - midPoint).Direction * circle.Radius;
                    }

                    return CollectionHelper.Create<IHasGeometry>(new PointGeometryCurve(targetPoint));
                }

                public IUIDimensionGeometryEvaluation Evaluate(Point3D targetPoint)
                {
                    // Each evaluation captures the handler's circle at this moment, and later
                    // calls read that captured circle.
                    return new Evaluation(this, targetPoint, handler.Circle);
                }

                public bool IsValidFor(Point3D targetPoint)
                {
                    return handler.Circle != null;
                }

                public bool EqualValues(double a, double b)
                {
                    return Accuracy.EqualLengths(a, b);
                }

                public ValueInfo ValueInfo
                {
                    get { return LengthValueInfo.Instance; }
                }

                public bool CoincidentWith(IUIDimensionGeometry other)
                {
                    // Coincidence is by reference only, so two geometries for the same handler are
                    // still distinct.
                    return other == this;
                }

                private class Evaluation : IUIDimensionGeometryEvaluation
                {
                    private readonly ThreePointCircleDiameterGeometry geometry;
                    private readonly Point3D targetPoint;
                    private readonly ICircle circle;

                    public Evaluation(ThreePointCircleDiameterGeometry geometry, Point3D targetPoint, ICircle circle)
                    {
                        this.geometry = geometry;
                        this.targetPoint = targetPoint;
                        this.circle = circle;
                    }

                    public double Value
                    {
                        get
                        {
                            // NaN while there is no circle; otherwise the radius, even though the
                            // dimension is labelled a diameter.
                            if (geometry.handler.TangentIndicators == null || circle == null)
                            {
                                return double.NaN;
                            }

                            return circle.Radius;
                        }
                    }

                    public ILine GetEndAnchorLine(Direction dirZ)
                    {
                        return null;
                    }

                    /// <summary>
                    /// The anchor runs from the centre toward the target point. When the target
                    /// sits on the centre, it falls back to the sketching plane's X direction, or
                    /// the screen plane's X direction without a plane.
                    /// </summary>
                    public ILine GetStartAnchorLine(Direction dirZ)
                    {
                        if (circle != null)
                        {
                            Direction direction = (targetPoint - circle.Origin).Direction;
                            if (direction.IsZero)
                            {
                                IPlane plane = geometry.handler.CurrentContext.SketchingPlane;
                                if (plane != null)
                                {
                                    direction = plane.DirX;
                                }
                                else
                                {
                                    direction = geometry.handler.CurrentContext.ActiveGraphics.ScreenPlane.DirX;
                                }
                            }
                            return new Line(circle.Origin, direction);
                        }
                        return null;
                    }

                    public Point3D StartPoint
                    {
                        get
                        {
                            // The dimension starts at the circle's centre, or at the target point
                            // when there is no circle.
                            return circle?.Origin ?? targetPoint;
                        }
                    }

                    public Point3D? BasePoint
                    {
                        get { return null; }
                    }

                    public Point3D TargePoint
                    {
                        get { return targetPoint; }
                    }

                    public IPlane GetPlane(Direction preferredDirZ)
                    {
                        return circle?.Plane;
                    }

                    /// <summary>
                    /// The base curve comes from the start and end anchor lines through
                    /// UIDimensionHelper; the end anchor is always null here.
                    /// </summary>
                    public ITrimmedCurve GetBaseCurve(double modelSpaceOffset, IPlane dimensionPlane, ILine startAnchorLine, ILine endAnchorLine)
                    {
                        return UIDimensionHelper.GetOffsetCurveLinear(modelSpaceOffset, startAnchorLine, endAnchorLine);
                    }
                }
            }
        }
    }
}
