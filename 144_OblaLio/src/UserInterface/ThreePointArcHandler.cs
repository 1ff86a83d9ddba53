/*
 * Implements an interactive sketch tool that builds a circular arc from three picks: a start
 * point, an end point, then a point that sets the arc's bulge. While two points exist it previews
 * a line segment between them, and once a third exists it previews the arc through all three. At
 * the first and second picks it records tangent directions of preselected curves under the cursor.
 * When the third pick begins, it uses those tangents to warp the cursor onto a tangent-arc
 * midpoint, pulled back inside the visible view if needed. The finished arc is created either by a
 * curve-modification command or by a dedicated arc command, and the snap providers read the
 * recorded points and tangents back through the tool interface.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.Numeric;
using OblaLio.Properties;
using OblaLio.Sketch;
using OblaLio.UserInterface.Snap;

namespace OblaLio.UserInterface
{
    internal class ThreePointArcHandler : SketchHandler, IThreePointArcLikeTool
    {
        /// <summary>
        /// Directions recorded in ProcessPoint while the start point is being picked (state 0);
        /// null until that first happens.
        /// </summary>
        private Direction[] startCurveTangents;
        /// <summary>
        /// Directions recorded while the end point is being picked (state 1); at a curve's end
        /// point the outward end tangent is reversed.
        /// </summary>
        private Direction[] endCurveTangents;

        /// <summary>
        /// Each snap provider receives this handler and reads Start, End, the tangents and
        /// EnableSnap through IThreePointArcLikeTool.
        /// </summary>
        private readonly ThreePointArcTangentNeighborSnapProvider snapProvider;
        private readonly ThreePointArcSnapRadiusProvider radiusSnapProvider;
        private readonly ThreePointArcSnapCursorTangentProvider cursorTangentSnapProvider;

        /// <summary>
        /// Midpoint of the tangent arc chosen in StateTransition, paired with the tangent line it
        /// came from; Render shows the tangent indicator only while the third vertex sits exactly
        /// on that midpoint.
        /// </summary>
        private Pair<Point3D, Line> initialTangentSnap;

        public ThreePointArcHandler(IInteractionWindow window)
            : base(window, 3)
        {
            snapProvider = new ThreePointArcTangentNeighborSnapProvider(this);
            radiusSnapProvider = new ThreePointArcSnapRadiusProvider(this);
            cursorTangentSnapProvider = new ThreePointArcSnapCursorTangentProvider(this);
        }

        #region Overrides of SketchHandler
        protected override string CreationCommandName => Resources.SketchThreePointArcCommandName;
        protected override SketchCommandType CreationCommandType => SketchCommandType.ThreePointArc;
        /// <summary>
        /// Two distinct vertices give a preview segment; equal vertices, or three vertices for
        /// which the factory returns no arc, give an empty list.
        /// </summary>
        protected override IList<ITrimmedCurve> GetCurves()
        {
            if (this.Vertices.Count == 2 && this.Vertices[0] != this.Vertices[1])
                return new[] { new LineSegment(this.Vertices[0], this.Vertices[1]) };
            if (this.Vertices.Count == 3)
            {
                ITrimmedCurve arc = ArcFactory.CreateThreePointArc(this.Vertices[0], this.Vertices[1], this.Vertices[2]);
                if (arc != null)
                    return new[] { arc };
            }
            return EmptyList<ITrimmedCurve>.Default;
        }

        protected override IEnumerable<ISketchCurve> Create(bool complete)
        {
            ICollection<IEvaluation> evals;
            ICollection<ITrimmedCurve> modified2d, modified3d;
            ModifiedCurveTable modifiedCurveTable = new ModifiedCurveTable();
            // The preprocessing result replaces the table created above; a null result or an empty
            // curve list abandons creation with nothing returned.
            modifiedCurveTable = PreProcessCreateForSketchCommands(out modified2d, out modified3d, out evals);

            IList<ITrimmedCurve> newCurves = this.GetCurves();
            if (modifiedCurveTable == null || CollectionHelper.IsEmpty(newCurves))
                return EmptyCollection<ISketchCurve>.Default;

            ICollection<ISketchCurve> curves = new System.Collections.ObjectModel.Collection<ISketchCurve>();
            {
                // Neighbouring curves being modified, or the auto and sheet-metal extrude modes,
                // send creation through the generic modification command; otherwise a dedicated
                // ThreePointArcCommand is used.
                if (modified2d.Count > 0 || modified3d.Count > 0 ||
                   this.ExtrudeMode == SketchExtrudeMode.Auto ||
                   this.ExtrudeMode == SketchExtrudeMode.SheetMetal)
                {
                    SketchCurveModificationCommand command = Create(modifiedCurveTable, modified2d, modified3d, (ISketchCurveModifiedOptions)null);

                    // A completed pick runs in stages with an undo action, and construction mode
                    // wraps the command; an incomplete one is only applied.
                    if (complete)
                    {
                        GetValue<bool> undo = null;
                        undo = GetUndoAction();

                        if (IsConstruction)
                            Session.Current.ExecuteCommandInStages(new SetSketchCurveConstructionCommand(command), undo);
                        else
                            Session.Current.ExecuteCommandInStages(command, undo);
                    }
                    else
                        Session.Current.ApplyCommand(command);
                    curves = command.ChangedOrCreatedCurves;
                }
                else
                {
                    // True only if every vertex has an approximate selection point within
                    // LengthAccuracy of it; for example, one vertex without an approximate point
                    // breaks the loop with false, and raw Vertices are passed instead of
                    // SelectionPoints.
                    bool isOnGrid = true;
                    for (int i = 0; i < this.Vertices.Count; i++)
                    {
                        if (SelectionPoints[i].ApproximatePoint.HasValue)
                        {
                            if (Point3D.GetDistanceOfTwoPoints(SelectionPoints[i].ApproximatePoint.Value, Vertices[i])
                                <= Accuracy.LengthAccuracy)
                                continue;
                        }
                        isOnGrid = false;
                        break;
                    }

                    ThreePointArcCommand command;
                    if (isOnGrid)
                        command = new ThreePointArcCommand(this.Window.RootContext, this.CurrentContext, SelectionPoints);
                    else
                        command = new ThreePointArcCommand(this.Window.RootContext, this.CurrentContext, Vertices);

                    Session.Current.ExecuteCommand(command);
                    curves = command.CreatedOrModifiedCurves;
                }

            }
            return PostProcessCreateForSketchCommands(complete, curves, newCurves, evals); ;
        }

        /// <summary>
        /// For exactly one created curve, adds two bend dimensions (one per flag value), moves
        /// focus and returns null; any other count falls back to the base behaviour.
        /// </summary>
        protected override SketchDragContext ShowCreatedCurveDimensions(IList<ISketchCurve> createdCurves)
        {
            if (createdCurves.Count != 1)
                return base.ShowCreatedCurveDimensions(createdCurves);

            this.Window.RootUIObject.Add(new BendDimension(this.Window, createdCurves[0], false));
            this.Window.RootUIObject.Add(new BendDimension(this.Window, createdCurves[0], true));
            this.Window.RootUIObject.AdvanceFocus();
            return null;
        }

        /// <summary>
        /// Snapping is anchored on the start vertex only while the end point is being chosen.
        /// </summary>
        protected override Point3D? SnapAnchorPoint
        {
            get
            {
                if (CurrentState == 1)
                    return StartVertex;
                return null;
            }
        }

        /// <summary>
        /// In state 1, a cursor exactly on the start vertex is rejected and returned unchanged
        /// without calling the base, so start and end cannot coincide.
        /// </summary>
        protected override Point3D ProcessPoint(Point3D cursorPoint, out bool isValidPickpoint)
        {
            if (CurrentState == 0)
            {
                startCurveTangents = GetDirections(cursorPoint, false).ToArray();
            }
            else if (CurrentState == 1)
            {
                if (cursorPoint == StartVertex)
                {
                    isValidPickpoint = false;
                    return cursorPoint;
                }

                endCurveTangents = GetDirections(cursorPoint, true).ToArray();
            }
            return base.ProcessPoint(cursorPoint, out isValidPickpoint);
        }

        /// <summary>
        /// Collects one direction per preselected non-point curve that contains the cursor: the
        /// outward start tangent when the cursor projects onto the curve's start (for the start
        /// pick), the reversed outward end tangent when it projects onto the curve's end (for the
        /// end pick), and otherwise the tangent at the projection.
        /// </summary>
        private List<Direction> GetDirections(Point3D cursorPoint, bool isEnd)
        {
            while (true)
            {
                List<Direction> directions = new List<Direction>();
                if (GetPreselectedCurve() != null)
                {
                    foreach (ITrimmedCurve curve in GetPreselectedCurves())
                    {
                        if (!curve.IsGeometry<IPointCurve>() && curve.ContainsPoint(cursorPoint))
                        {
                            Direction tangentDir;
                            if (!isEnd && curve.ProjectPoint(cursorPoint).Point == curve.StartPoint)
                                tangentDir = TrimmedCurve.StartTangentOut(curve);
                            else if (isEnd && curve.ProjectPoint(cursorPoint).Point == curve.EndPoint)
                                tangentDir = -TrimmedCurve.EndTangentOut(curve);
                            else
                                tangentDir = curve.ProjectPoint(cursorPoint).Tangent;

                            IPlane plane = CurrentContext.SketchingPlane;

                            // Zero directions are dropped, and with a sketch plane only directions
                            // perpendicular to its normal, meaning lying in the plane, are kept.
                            if (!tangentDir.IsZero)
                                if (plane == null || Accuracy.LengthIsZero(Vector.Dot(tangentDir, plane.DirZ)))
                                    directions.Add(tangentDir);
                        }
                    }
                }

                return directions;
            }
        }

        /// <summary>
        /// After the base advances the state, entering state 2 computes where to place the cursor
        /// for the third pick and warps it there.
        /// </summary>
        protected override void StateTransition()
        {
            base.StateTransition();
            if (CurrentState == 2)
            {
                Point3D? backupPoint = null;
                foreach (Direction tangent in startCurveTangents)
                {
                    if (!tangent.IsZero)
                    {
                        // Tangents parallel to the start-to-end chord are skipped, since no
                        // tangent arc can bend away from them.
                        if (Vertices[1] - StartVertex is Vector diff && !tangent.IsParallelTo(diff.Direction))
                        {
                            ITrimmedCurve curve = ArcFactory.CreateTangentArc(tangent, StartVertex, Vertices[1]);
                            // A span over PI means more than a half circle; flipping the tangent
                            // gives the complementary arc, so a span of 1.5·PI is replaced by one
                            // of 0.5·PI.
                            if (curve.Interval.Span > Math.PI)
                                curve = ArcFactory.CreateTangentArc(-tangent, StartVertex, Vertices[1]);

                            if (curve != null)
                            {
                                backupPoint = curve.MidPoint;
                                initialTangentSnap = new Pair<Point3D, Line>(curve.MidPoint, new Line(StartVertex, tangent));
                                break;
                            }
                        }
                    }
                }

                IPlane plane = CurrentContext.SketchingPlane;

                // End tangents are also rejected when parallel to the plane normal, and the arc is
                // built from the end back to the start with the reversed tangent.
                if (backupPoint == null)
                {
                    // Set the end point to the opposite tangent direction if start did not have tangents
                    foreach (Direction tangent in endCurveTangents)
                    {
                        if (!tangent.IsZero
                            && (plane == null || !tangent.IsParallelTo(plane.DirZ))
                            && Vertices[1] - StartVertex is Vector diff
                            && !tangent.IsParallelTo(diff.Direction))
                        {
                            ITrimmedCurve curve = ArcFactory.CreateTangentArc(-tangent, Vertices[1], StartVertex);
                            if (curve.Interval.Span > Math.PI)
                                curve = ArcFactory.CreateTangentArc(tangent, StartVertex, Vertices[1]);

                            if (curve != null)
                            {
                                backupPoint = curve.MidPoint;
                                initialTangentSnap = new Pair<Point3D, Line>(curve.MidPoint, new Line(Vertices[1], tangent));
                                break;
                            }
                        }
                    }
                }

                // With no usable tangent, the cursor goes two minor grid steps from the end
                // vertex, perpendicular to the chord; with a plane, crossing its normal with the
                // chord keeps that offset in the plane. For a 1 mm grid the point is 2 mm away.
                if (backupPoint == null)
                {
                    Direction direction;
                    if (plane != null)
                    {
                        Direction normal = plane.DirZ;
                        direction = Vector.Cross(normal, Vertices[1] - Vertices[0]).Direction;
                    }
                    else
                        direction = (Vertices[1] - Vertices[0]).Direction.ArbitraryPerpendicular;

                    backupPoint = Vertices[1] + direction * Window.MinorGridSizeInUserUnits * 2;
                }

                Rectangle rect = CurrentContext.ActiveGraphics.ClientRectangle;
                // Shrinks the view by a twentieth of its size on each side; an 800-pixel-wide view
                // becomes 720 pixels wide.
                rect.Inflate(-rect.Width / 20, -rect.Height / 20);

                Box box = UIDimensionLayout.GetBoxOnPlane(CurrentContext.ActiveGraphics, rect, plane ?? CurrentContext.ActiveGraphics.ScreenPlane, out var boxCurves);
                Point3D backupPointValue = backupPoint.Value;
                if (!box.IsEmpty)
                {
                    // For a point inside the box, the vectors to its projections on opposite edges
                    // (0 with 2, 1 with 3) point opposite ways and their dot product is negative;
                    // a positive product means the point lies outside between that pair of edges.
                    if (Vector.Dot(boxCurves[0].ProjectPoint(backupPointValue).Point - backupPointValue, boxCurves[2].ProjectPoint(backupPointValue).Point - backupPointValue) > Accuracy.DoubleAccuracy ||
                        Vector.Dot(boxCurves[1].ProjectPoint(backupPointValue).Point - backupPointValue, boxCurves[3].ProjectPoint(backupPointValue).Point - backupPointValue) > Accuracy.DoubleAccuracy)
                    {
                        // The outside point is replaced by the arc's crossing with the box edges
                        // nearest to it, or by its nearest projection onto an edge when the arc
                        // crosses none.
                        ITrimmedCurve curve = ArcFactory.CreateThreePointArc(Vertices[0], Vertices[1], backupPointValue);
                        List<Point3D> points = new System.Collections.Generic.List<Point3D>();
                        foreach (var boxCurve in boxCurves)
                        {
                            foreach (var inter in TrimHelper.IntersectCurves(boxCurve, curve))
                            {
                                points.Add(inter.Point);
                            }
                        }

                        if (points.Count == 0)
                        {
                            foreach (var boxCurve in boxCurves)
                            {
                                points.Add(boxCurve.ProjectPoint(backupPointValue).Point);
                            }
                        }

                        double? dist = null;
                        foreach (var point in points)
                        {
                            Vector diff = point - backupPoint.Value;
                            double value = diff.Magnitude;
                            // The stored candidate is replaced whenever its distance compares
                            // greater than the new one, so the closest point wins.
                            if (dist == null || Accuracy.CompareLength(dist.Value, value) == 1)
                            {
                                backupPointValue = point;
                                dist = value;
                            }
                        }
                    }
                }

                WarpCursor(backupPointValue);
            }
        }

        /// <summary>
        /// With three vertices, draws a marker at the end vertex in the layer colour, then the
        /// tangent indicator; once the third vertex leaves the snap midpoint, the snap is cleared
        /// so the indicator does not come back.
        /// </summary>
        public override bool Render(IGraphics render, double pixelSize, bool highLight)
        {
            while (true)
            {
                if (Vertices.Count == 3)
                {
                    Color color = PresentationHelper.GetLayerColor(CurrentContext);
                    SnapAnnotation.RenderSprite(render, "OblaLio.Resources.BallSmallColored.png", Vertices[1], Vector.Zero, color);

                    if (initialTangentSnap.Second != null)
                    {
                        if (Vertices[2] == initialTangentSnap.First)
                            IndicatorHelper.DrawVertexTangentIndicator(render, initialTangentSnap.Second.Origin, initialTangentSnap.Second.Direction);
                        else
                            initialTangentSnap = new Pair<Point3D, Line>();
                    }
                }

                return base.Render(render, pixelSize, highLight);
            }
        }
        #endregion

        #region Overrides of SketchHandler
        public override ICollection<ISnapProvider> SnapProviders
        {
            // Combines the base providers with the three arc-specific ones on each call.
            get { return CompoundCollection<ISnapProvider>.Create(base.SnapProviders, snapProvider, radiusSnapProvider, cursorTangentSnapProvider); }
        }
        #endregion

        #region IThreePointArcLikeTool Members

        public Point3D Start => StartVertex;

        /// <summary>
        /// Reads the second vertex, so it needs at least two vertices.
        /// </summary>
        public Point3D End => Vertices[1];

        /// <summary>
        /// Null until ProcessPoint has run in the matching state; EndTangents behaves the same way.
        /// </summary>
        public IList<Direction> StartTangents => startCurveTangents;

        public IList<Direction> EndTangents => endCurveTangents;

        /// <summary>
        /// Arc snapping applies only while the third point is being placed.
        /// </summary>
        public bool EnableSnap => this.Vertices.Count == 3;

        public Direction DirZ => SectionPlane.DirZ;

        public bool SnapToLine => false;
        #endregion

        #region Overrides of SketchHandler
        /// <summary>
        /// Previous dimensions are removed first so they do not pile up across states. State 1 adds
        /// a distance and an angle dimension from the start, and state 2 adds an auto-extrude
        /// dimension plus radius and angle dimensions built on the start-end chord.
        /// </summary>
        protected override void InitializeCreationDimensions()
        {
            RemoveSketchDimensions();
            if (CurrentState == 1)
            {
                CreationDimensions.Add(new SketchDimension(this, Window.RootUIObject) { Geometry = new ShortestDistanceUIDimensionGeometry(StartVertex) });
                CreationDimensions.Add(new SketchAngleDimension(this, Window.RootUIObject, StartVertex, SketchDimensionHelper.DefaultReferenceAngle(this)));
                Window.RootUIObject.AdvanceFocus();
            }
            else if (CurrentState == 2)
            {
                AutoExtrudeDimensions.Add(CreateAutoExtrudeDimension());
                CreationDimensions.Add(new SketchDimension(this, Window.RootUIObject, RadiusValueInfo.Instance, true) { Geometry = new ThreePointArcRadiusGeometry(StartVertex, Vertices[1]) });
                CreationDimensions.Add(new SketchDimension(this, Window.RootUIObject) { Geometry = new ThreePointArcAngleGeometry(StartVertex, Vertices[1]) });
                Window.RootUIObject.AdvanceFocus();
            }
        }

        protected override SketchHandler.ShiftDimensionModes ShiftDimensionMode
        {
            // Shift affects all dimensions before the third pick and none while placing it.
            get { return CurrentState < 2 ? ShiftDimensionModes.All : ShiftDimensionModes.None; }
        }
        #endregion
    }
}
