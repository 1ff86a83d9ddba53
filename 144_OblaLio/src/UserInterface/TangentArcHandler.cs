/*
 * Implements a sketch tool that draws an arc leaving an existing curve tangentially. State 0 picks
 * a curve point whose tangent becomes the arc's start direction, state 1 tracks the end vertex,
 * and state 2 finishes the arc. GetTangentDir builds that direction from the picked point's
 * tangent, from which end of the curve was picked, and from reversalSign, which is fixed by the
 * first mouse move; the preview, the commands, both nested snap providers and the diameter and
 * angle dimensions all read it. In polyline mode the end of each created arc is kept in
 * nextStartCurve. The static continuePolyline flag then decides whether the next arc starts there
 * or control goes back to the line tool.
 */
namespace OblaLio.UserInterface
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.Windows.Forms;
    using OblaLio.Annotations;
    using OblaLio.Collections;
    using OblaLio.Commands;
    using OblaLio.Geometry;
    using OblaLio.Numeric;
    using OblaLio.Properties;
    using OblaLio.Sketch;
    using OblaLio.UICommands;
    using OblaLio.UserInterface.Snap;

    class TangentArcHandler : SketchHandler
    {
        /// <summary>
        /// True only when the handler is built from a LineHandler. It stops reversalSign from
        /// flipping the tangent and is passed on to CreateTangentArcCommand.
        /// </summary>
        readonly bool polylineMode;
        readonly TangentArcSnapRadiusProvider snapRadiusProvider;

        readonly TangentArcEndTangentSnapProvider snapEndTangentProvider;
        /// <summary>
        /// Zero until the first move in state 1 sets it to -1 or 1, depending on whether the cursor
        /// lies behind or ahead of the start tangent. Cleanup resets it to zero.
        /// </summary>
        int reversalSign;
        /// <summary>
        /// Set by a double click during state 1. StateTransition reads it to end the polyline and
        /// hand control back to the line tool.
        /// </summary>
        bool doubleClicked;
        /// <summary>
        /// The last created curve paired with the curve point at its end vertex. StateTransition
        /// uses it to seed the start of the next chained arc; an empty pair means there is nothing
        /// to continue from.
        /// </summary>
        Pair<IEvaluation, ParamPoint> nextStartCurve;

        /// <summary>
        /// Standalone mode: polylineMode stays false, so a negative reversalSign can reverse the
        /// start direction.
        /// </summary>
        public TangentArcHandler(IInteractionWindow interactionWindow) : base(interactionWindow, 2)
        {
            this.snapRadiusProvider = new TangentArcSnapRadiusProvider(this);
            snapEndTangentProvider = new TangentArcEndTangentSnapProvider(this);
        }

        /// <summary>
        /// Takes over from a line handler in polyline mode. The creation dimensions are set up
        /// straight away, because the start point is already known.
        /// </summary>
        public TangentArcHandler(LineHandler other) : base(other)
        {
            this.polylineMode = true;
            snapRadiusProvider = new TangentArcSnapRadiusProvider(this);
            snapEndTangentProvider = new TangentArcEndTangentSnapProvider(this);

            InitializeCreationDimensionsWithDefault();
        }

        public override bool IsEnabled
        {
            get
            {
                return base.IsEnabled;
            }
            set
            {
                // Enabling or disabling the tool also clears the pending double click and the
                // saved start curve, so a fresh session never continues an old chain.
                base.IsEnabled = value;
                this.doubleClicked = false;
                this.nextStartCurve = new Pair<IEvaluation, ParamPoint>();
            }
        }

        /// <summary>
        /// Only the first click has to land on a curve. The end vertex picked in state 1 may be
        /// anywhere.
        /// </summary>
        protected override bool MustHaveCurve
        {
            get
            {
                return this.CurrentState == 0;
            }
        }

        /// <summary>
        /// A point with a zero tangent cannot give the arc a start direction, so it is rejected as
        /// a pick.
        /// </summary>
        protected override bool IsCurveValid(ParamPoint point)
        {
            return !point.Tangent.IsZero;
        }

        /// <summary>
        /// Returns the preview arc only when both vertices exist, a start curve is stored under key
        /// 0, and the end differs from the start. Otherwise it returns null, and GetCurves turns
        /// that into an empty list.
        /// </summary>
        ITrimmedCurve GetCurve()
        {
            if (this.Vertices.Count > 1 && this.AssociatedCurves.ContainsKey(0) && this.EndVertex != this.StartVertex)
                return ArcFactory.CreateTangentArc(this.GetTangentDir(), StartVertex, EndVertex);
            return null;
        }

        protected override bool AbortOnSectionChange
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// If the picked point sits at the curve's interval start, the tangent is negated, so that
        /// at either end the direction leads off the curve rather than back along it. Outside
        /// polyline mode, reversalSign -1 flips the result again. Example: the pick is at the end
        /// of a curve with tangent (1,0,0) and the cursor first moves to (-2,1,0) from the origin;
        /// the sign becomes -1, so the arc leaves along (-1,0,0).
        /// </summary>
        public Direction GetTangentDir()
        {
            ParamPoint associatedParamPoint = this.GetAssociatedParamPoint(0);
            Direction tangent = associatedParamPoint.Tangent;
            if (Accuracy.EqualDoubles(associatedParamPoint.Param, associatedParamPoint.TrimmedCurveOwner.Interval.Start))
                tangent = -tangent;
            if (this.reversalSign == -1 && !this.polylineMode)
                return -tangent;
            return tangent;
        }

        protected override string CreationCommandName
        {
            get
            {
                return Resources.SketchTangentArcCommandName;
            }
        }

        protected override SketchCommandType CreationCommandType
        {
            get
            {
                return SketchCommandType.CreateTangentArc;
            }
        }

        /// <summary>
        /// Wraps the single preview arc in a one-element list, or returns the shared empty list
        /// when no arc exists yet.
        /// </summary>
        protected override IList<ITrimmedCurve> GetCurves()
        {
            ITrimmedCurve curve = GetCurve();
            if (curve != null)
                return new ITrimmedCurve[1] { curve };
            return EmptyList<ITrimmedCurve>.Default;
        }

        /// <summary>
        /// Builds the arc as a command. A null table from preprocessing, or an empty preview,
        /// produces no curves. The result of either branch goes through
        /// PostProcessCreateForSketchCommands, together with the placement planes from
        /// preprocessing.
        /// </summary>
        protected override IEnumerable<ISketchCurve> Create(bool complete)
        {
            ModifiedCurveTable modifiedCurves = new ModifiedCurveTable();
            ICollection<ITrimmedCurve> createdCurves1, createdCurves2;
            ICollection<IEvaluation> placementPlanes;
            modifiedCurves = this.PreProcessCreateForSketchCommands(out createdCurves1, out createdCurves2, out placementPlanes);
            IList<ITrimmedCurve> curves = GetCurves();
            if (modifiedCurves == null || CollectionHelper.IsEmpty<ITrimmedCurve>(curves))
                return EmptyCollection<ISketchCurve>.Default;
            ICollection<ISketchCurve> collection = new Collection<ISketchCurve>();
            // The generic modification command is used when preprocessing created curves, or when
            // the extrude mode is Auto or SheetMetal. Otherwise the dedicated tangent-arc command
            // path below is taken.
            if (createdCurves1.Count > 0 || createdCurves2.Count > 0 || ExtrudeMode == SketchExtrudeMode.Auto || (ExtrudeMode == SketchExtrudeMode.SheetMetal))
            {
                // A complete creation runs in stages with the handler's undo action, and is
                // wrapped in a construction command when IsConstruction is set. An incomplete
                // creation is only applied.
                SketchCurveModificationCommand command = Create(modifiedCurves, createdCurves1, createdCurves2, (ISketchCurveModifiedOptions)null);
                if (complete)
                {
                    GetValue<bool> commandFunc = null;
                    commandFunc = this.GetUndoAction();
                    if (this.IsConstruction)
                        Session.Current.ExecuteCommandInStages((ICommand)new SetSketchCurveConstructionCommand(command), commandFunc);
                    else
                        Session.Current.ExecuteCommandInStages((ICommand)command, commandFunc);
                }
                else
                    Session.Current.ApplyCommand((ICommand)command);
                collection = command.ChangedOrCreatedCurves;
            }
            else
            {
                // Uses the curve stored under key 0 as the tangency reference. A null curve leaves
                // the collection empty.
                IEvaluation planeTangentsCurve = this.AssociatedCurves[0].First;
                if (planeTangentsCurve != null)
                {
                    // The arc command is wrapped in a polyline command, which links it to
                    // previousSketchCurveInPolylineChain. The last flag is true only for
                    // reversalSign 1, so both 0 and -1 pass false.
                    CreatePolylineCommand command = new CreatePolylineCommand((ICommand)new CreateTangentArcCommand(((IHasRootContext)this.Window).RootContext, this.CurrentContext, planeTangentsCurve, this.GetTangentDir(), this.StartVertex, this.EndVertex, this.polylineMode, Accuracy.LengthIsPositive((double)this.reversalSign)), this.previousSketchCurveInPolylineChain, ((IHasRootContext)this.Window).RootContext, this.CurrentContext);
                    Session.Current.ExecuteCommand((ICommand)command);
                    collection = command.CreatedOrModifiedCurves;
                }
            }
            return this.PostProcessCreateForSketchCommands(complete, collection, curves, placementPlanes);
        }


        /// <summary>
        /// State 0 defers to the base class for curve picking. State 1 only validates the pick and
        /// fixes the direction sign; the cursor point itself is returned unchanged.
        /// </summary>
        protected override Point3D ProcessPoint(Point3D cursorPoint, out bool isValidPickpoint)
        {
            base.ProcessPoint(cursorPoint, out isValidPickpoint);
            if (this.CurrentState == 0)
                return base.ProcessPoint(cursorPoint, out isValidPickpoint);
            if (this.CurrentState == 1)
            {
                // Without a start curve there is no tangent to build on, so the pick is marked
                // invalid.
                if (!this.AssociatedCurves.ContainsKey(0))
                {
                    isValidPickpoint = false;
                    return cursorPoint;
                }
                // The sign is fixed only once per arc. Later moves keep it until Cleanup resets it
                // to zero.
                if (this.reversalSign == 0)
                {
                    // Example: with start (0,0,0), tangent (1,0,0) and end (-2,1,0), the dot
                    // product is negative, so the sign becomes -1.
                    Direction direction = (this.EndVertex - this.StartVertex).Direction;
                    if (!direction.IsZero)
                    {
                        // If the cursor lies exactly across the tangent, the dot product is zero,
                        // the sign stays 0, and the next move tries again.
                        double alongTangent = Vector.Dot(direction, this.GetTangentDir());
                        if (Accuracy.LengthIsZero(alongTangent))
                            this.reversalSign = 0;
                        else
                            this.reversalSign = Accuracy.LengthIsNegative(alongTangent) ? -1 : 1;
                    }
                    // Rebuilds the dimensions on each move while the sign is still zero, so that
                    // they use the tangent as it now stands.
                    InitializeCreationDimensionsWithDefault();
                }
                return cursorPoint;
            }
            return cursorPoint;
        }




        /// <summary>
        /// The base transition runs first, so CurrentState here is the state just entered.
        /// </summary>
        protected override void StateTransition()
        {
            base.StateTransition();
            if (this.CurrentState == 0 && this.polylineMode)
            {
                // Back in state 0 in polyline mode, a double click or a stopped chain calls the
                // line tool's line command, which returns drawing to straight lines.
                if (this.doubleClicked || !SketchHandler.continuePolyline)
                {
                    (((IHostWindow)this.Window).ActiveTool as LineTool)?.lineLineCommand_Execute(this, new UICommandEventArgs());
                }
                // When the chain continues and an end point was saved, it becomes the new start
                // curve and vertex 0, and the state advances at once, so the next arc begins
                // without a click.
                if (SketchHandler.continuePolyline && nextStartCurve.Second != null)
                {
                    this.AssociatedCurves[0] = this.nextStartCurve;
                    SetPoint(0, this.AssociatedCurves[0].Second.Point, null);
                    base.IncrementState(MouseOperation.Move);
                }
                // The chain data is kept only when the license's IsSuperSketcherEnabled flag is
                // set and the chain continues. In every other case it is discarded.
                if (!(OblaLio.License.Instance.IsSuperSketcherEnabled && SketchHandler.continuePolyline))
                {
                    this.nextStartCurve = new Pair<IEvaluation, ParamPoint>();
                    this.previousSketchCurveInPolylineChain = (ISketchCurve)null;
                }
                // The flag is consumed here, so it governs only one transition.
                SketchHandler.continuePolyline = false;
            }
            // On entering state 1, vertex 0 is moved onto the picked point on the curve.
            if (this.CurrentState == 1)
                SetPoint(0, this.GetAssociatedParamPoint(0).Point, null);
            if (this.CurrentState != 2)
                return;
            // On finishing, the chain continues only in polyline mode and only when
            // TerminatePolyline is not set. If it stops, the link to the previous curve is
            // dropped.
            SketchHandler.continuePolyline = this.polylineMode && !this.TerminatePolyline;
            if (SketchHandler.continuePolyline)
                return;
            this.previousSketchCurveInPolylineChain = (ISketchCurve)null;
        }

        /// <summary>
        /// In state 1 a double click is consumed and recorded for StateTransition. In other states
        /// it goes to the base class.
        /// </summary>
        public override bool DoubleClick(MouseEventArgs e)
        {
            if (this.CurrentState != 1)
                return base.DoubleClick(e);
            this.doubleClicked = true;
            return true;
        }

        /// <summary>
        /// Drops the chain link, so an aborted arc does not connect later curves to the previous
        /// one.
        /// </summary>
        public override bool AbortMouseOperation()
        {
            this.previousSketchCurveInPolylineChain = (ISketchCurve)null;
            return base.AbortMouseOperation();
        }

        /// <summary>
        /// Resets the mouse operation, the selection and reversalSign, so the next arc works out
        /// its own direction sign.
        /// </summary>
        protected override void Cleanup()
        {
            this.mouseOperation = MouseOperation.Start;
            ((IHasSelection)this.CurrentContext).ClearSelection();
            this.reversalSign = 0;
            base.Cleanup();
        }

        /// <summary>
        /// Handles only a single created curve. The base result is discarded and null is always
        /// returned.
        /// </summary>
        protected override SketchDragContext ShowCreatedCurveDimensions(IList<ISketchCurve> createdCurves)
        {
            if (createdCurves.Count != 1)
                return (SketchDragContext)null;
            base.ShowCreatedCurveDimensions(createdCurves);
            // Projects EndVertex onto the new curve to get the parameter of its end. That point
            // becomes the start of the next arc.
            this.nextStartCurve = new Pair<IEvaluation, ParamPoint>((IEvaluation)createdCurves[0], new ParamPoint(createdCurves[0].TrimmedCurve, ((IHasCurve)createdCurves[0].TrimmedCurve).ProjectPoint(this.EndVertex).Param));
            // The new curve becomes the link for the next arc only while the chain continues.
            if (SketchHandler.continuePolyline)
                this.previousSketchCurveInPolylineChain = createdCurves[0];
            return (SketchDragContext)null;
        }

        /// <summary>
        /// Builds a circle of the given radius that touches the start vertex along the start
        /// tangent. It returns null when there is no start curve.
        /// </summary>
        ICircle SnapToRadius(Point3D cursorPoint, double radius)
        {
            if (!this.AssociatedCurves.ContainsKey(0))
                return (ICircle)null;
            Direction tangentDir = this.GetTangentDir();
            // The circle's normal comes from the cross product of the cursor offset and the
            // tangent.
            Direction direction = Vector.Cross(cursorPoint - this.StartVertex, tangentDir).Direction;
            // A cursor on the tangent line gives a zero normal. The section plane's Z axis is used
            // instead, and without a section plane no circle can be built.
            if (direction.IsZero)
            {
                IPlane sectionPlane = this.SectionPlane;
                if ((object)sectionPlane != null)
                    direction = ((IHasFrame)sectionPlane).DirZ;
                else
                    return (ICircle)null;
            }
            ICircle circleParameter = CircleFactory.CreateTangentCircle(this.StartVertex, radius, tangentDir, direction);
            // If the first circle's centre lies on the far side from the cursor (a negative dot
            // product), a second circle is built with the reversed tangent and returned without a
            // further check.
            if (Vector.Dot((((IHasOrigin)circleParameter).Origin - this.StartVertex).Direction, (cursorPoint - this.StartVertex).Direction) < 0.0)
                circleParameter = CircleFactory.CreateTangentCircle(this.StartVertex, radius, -tangentDir, direction);
            return circleParameter;
        }

        /// <summary>
        /// Adds the radius snap and the end-tangent snap to the base providers.
        /// </summary>
        public override ICollection<ISnapProvider> SnapProviders
        {
            get
            {
                return (ICollection<ISnapProvider>)CompoundCollection<ISnapProvider>.Create(base.SnapProviders, new ISnapProvider[2]
                {
           (ISnapProvider) this.snapRadiusProvider,
           (ISnapProvider) this.snapEndTangentProvider
                });
            }
        }
        /// <summary>
        /// Draws the tangent indicator at the picked point whenever one is associated, then the
        /// base rendering.
        /// </summary>
        public override bool Render(IGraphics render, double pixelSize, bool highLight)
        {
            ParamPoint associatedParamPoint = this.GetAssociatedParamPoint(0);
            if ((object)associatedParamPoint != null)
                IndicatorHelper.DrawVertexTangentIndicator(render, associatedParamPoint.Point, associatedParamPoint.Tangent);
            return base.Render(render, pixelSize, highLight);
        }

        /// <summary>
        /// Existing dimensions are always removed. New ones are added only in state 1:
        /// auto-extrude, diameter and swept angle, all based on the current start vertex and
        /// tangent.
        /// </summary>
        protected override void InitializeCreationDimensions()
        {
            this.RemoveSketchDimensions();
            if (this.CurrentState != 1)
                return;
            ((UIObject)this.Window.RootUIObject).Add((UIObject)this.CreateAutoExtrudeDimension());
            ((UIObject)this.Window.RootUIObject).Add((UIObject)new SketchDimension((SketchHandler)this, (UIObject)this.Window.RootUIObject, (ValueInfo)DiameterValueInfo.Instance, true)
            {
                // The geometry captures the tangent at this moment, which is why ProcessPoint
                // rebuilds the dimensions while the direction sign is still unsettled.
                Geometry = (IUIDimensionGeometry)new TangentArcHandler.TangentArcDiameterGeometry(this.StartVertex, this.GetTangentDir()),
                TargetPoint = this.StartVertex
            });
            ((UIObject)this.Window.RootUIObject).Add((UIObject)new TangentArcHandler.SketchTangentArcAngleDimension(this, this.Window.RootUIObject, this.StartVertex, this.GetTangentDir()));
            this.Window.RootUIObject.AdvanceFocus();
        }

        /// <summary>
        /// Dimension geometry that measures the radius of the tangent circle through a target
        /// point, for a start point and tangent fixed at construction.
        /// </summary>
        class TangentArcDiameterGeometry : IUIDimensionGeometry
        {
            readonly Point3D arcStartPoint;
            readonly Direction arcStartTangent;

            public TangentArcDiameterGeometry(Point3D arcStartPoint, Direction arcStartTangent)
            {
                this.arcStartTangent = arcStartTangent;
                this.arcStartPoint = arcStartPoint;
            }

            public IUIDimensionGeometryEvaluation Evaluate(Point3D targetPoint)
            {
                return new Evaluation(this, targetPoint);
            }

            /// <summary>
            /// A target on the start point or on the tangent line gives no finite circle.
            /// </summary>
            public bool IsValidFor(Point3D targetPoint)
            {
                if (targetPoint == arcStartPoint)
                    return false;
                return !(targetPoint - arcStartPoint).Direction.IsParallelTo(arcStartTangent);
            }

            public bool EqualValues(double a, double b)
            {
                return Accuracy.EqualLengths(a, b);
            }

            public ValueInfo ValueInfo
            {
                get
                {
                    return LengthValueInfo.Instance;
                }
            }

            /// <summary>
            /// Two geometries match when they share a start point and have parallel tangents, in
            /// either sense.
            /// </summary>
            public bool CoincidentWith(IUIDimensionGeometry other)
            {
                TangentArcDiameterGeometry tangentArcDiameterGeometry = other as TangentArcDiameterGeometry;
                if (tangentArcDiameterGeometry != null)
                {
                    if (this.arcStartPoint == tangentArcDiameterGeometry.arcStartPoint)
                        return this.arcStartTangent.IsParallelTo(tangentArcDiameterGeometry.arcStartTangent);
                    return false;
                }
                return false;
            }

            /// <summary>
            /// Uses the value as the radius and returns two candidate circles, one for each sense
            /// of the tangent, in the sketch plane.
            /// </summary>
            public ICollection<IHasGeometry> GetSolutionSet(IPlane sketchPlane, double value)
            {
                return (ICollection<IHasGeometry>)CollectionHelper.Create<IHasGeometry>((IHasGeometry)CircleFactory.CreateTangentCircle(this.arcStartPoint, value, this.arcStartTangent, ((IHasFrame)sketchPlane).DirZ), (IHasGeometry)CircleFactory.CreateTangentCircle(this.arcStartPoint, value, -this.arcStartTangent, ((IHasFrame)sketchPlane).DirZ));
            }
            /// <summary>
            /// Evaluation of the diameter geometry for one target point.
            /// </summary>
            class Evaluation : IUIDimensionGeometryEvaluation
            {
                readonly TangentArcDiameterGeometry geometry;
                readonly Point3D targetPoint;
                public Evaluation(TangentArcDiameterGeometry geometry, Point3D targetPoint)
                {
                    this.geometry = geometry;
                    this.targetPoint = targetPoint;
                }

                /// <summary>
                /// Returns the radius of the tangent circle through the target, or NaN when no
                /// circle exists.
                /// </summary>
                public double Value
                {
                    get
                    {
                        ICircle item = CircleFactory.CreateTangentCircle(geometry.arcStartPoint, targetPoint, geometry.arcStartTangent);
                        if (item != null)
                            return ((IHasRadius)item).Radius;
                        return double.NaN;
                    }
                }

                /// <summary>
                /// The cross product of the circle's tangent at the target with the circle's normal
                /// gives the radial line through the target.
                /// </summary>
                public ILine GetEndAnchorLine(Direction dirZ)
                {
                    ICircle arcHelix = ((IHasGeometry)ArcFactory.CreateTangentArc(geometry.arcStartTangent, geometry.arcStartPoint, targetPoint)).GetGeometry<ICircle>();
                    if (arcHelix != null)
                        return new Line(targetPoint, Vector.Cross(((IHasCurve)arcHelix).ProjectPoint(targetPoint).Tangent, ((IHasFrame)arcHelix).DirZ).Direction);
                    return null;
                }

                /// <summary>
                /// Same construction at the start point, using the circle's tangent at parameter 0.
                /// </summary>
                public ILine GetStartAnchorLine(Direction dirZ)
                {
                    ICircle arcHelix = ((IHasGeometry)ArcFactory.CreateTangentArc(geometry.arcStartTangent, geometry.arcStartPoint, targetPoint)).GetGeometry<ICircle>();
                    if (arcHelix != null)
                        return new Line(geometry.arcStartPoint, Vector.Cross(((IHasCurve)arcHelix).Evaluate(0.0).Tangent, ((IHasFrame)arcHelix).DirZ).Direction);
                    return null;
                }

                public Point3D StartPoint
                {
                    get
                    {
                        return this.geometry.arcStartPoint;
                    }
                }

                /// <summary>
                /// No base point exists for this dimension.
                /// </summary>
                public Nullable<Point3D> BasePoint
                {
                    get
                    {
                        return new Nullable<Point3D>();
                    }
                }

                public Point3D TargePoint
                {
                    get
                    {
                        return this.targetPoint;
                    }
                }

                /// <summary>
                /// The plane has its origin at the start point. Its first axis is the part of the
                /// target offset across the tangent, flipped to point away from the target; its
                /// second axis is the tangent. Example: start (0,0,0), tangent (1,0,0), target
                /// (3,2,0) gives (0,1,0), which is flipped to (0,-1,0).
                /// </summary>
                public IPlane GetPlane(Direction preferredDirZ)
                {
                    Direction tangent = this.geometry.arcStartTangent;
                    Direction direction = (this.targetPoint - this.geometry.arcStartPoint).Direction.RemoveComponent(this.geometry.arcStartTangent);
                    // A target on the tangent line leaves nothing across it, so the first axis is
                    // taken from preferredDirZ crossed with the tangent.
                    if (direction.IsZero)
                        direction = Vector.Cross(preferredDirZ, tangent).Direction;
                    Vector vector = this.targetPoint - this.geometry.arcStartPoint;
                    if (Vector.Dot(direction, vector) > 0.0)
                        direction = -direction;
                    return new Plane(this.geometry.arcStartPoint, direction, tangent);
                }

                /// <summary>
                /// A straight offset segment between the two anchor lines.
                /// </summary>
                public ITrimmedCurve GetBaseCurve(double modelSpaceOffset, IPlane dimensionPlane, ILine startAnchorLine, ILine endAnchorLine)
                {
                    return UIDimensionHelper.GetOffsetCurveLinear(modelSpaceOffset, startAnchorLine, endAnchorLine);
                }
            }
        }

        /// <summary>
        /// Connects the handler to the base radius-snapping logic: the arc through the cursor, and
        /// the circle of a snapped radius.
        /// </summary>
        class TangentArcSnapRadiusProvider : CircularCreationSnapRadiusProvider
        {
            readonly TangentArcHandler handler;

            public TangentArcSnapRadiusProvider(TangentArcHandler handler)
              : base(handler)
            {
                this.handler = handler;
            }

            /// <summary>
            /// Needs both vertices. The arc from the start vertex to the cursor is returned as its
            /// circle, or null when the arc is missing or not circular.
            /// </summary>
            protected override ICircle GetCurve(Point3D cursorPoint)
            {
                if (this.handler.Vertices.Count < 2)
                    return (ICircle)null;
                ITrimmedCurve trimmedCurve = (ITrimmedCurve)null;
                if (this.handler.Vertices.Count > 0 && this.handler.AssociatedCurves.ContainsKey(0) && (cursorPoint != this.handler.StartVertex))
                    trimmedCurve = ArcFactory.CreateTangentArc(this.handler.GetTangentDir(), this.handler.StartVertex, cursorPoint);
                if (trimmedCurve == null || !((IHasGeometry)trimmedCurve).IsGeometry<ICircle>())
                    return (ICircle)null;
                return (ICircle)((IHasCurve)trimmedCurve).Curve;
            }

            /// <summary>
            /// Uses the handler's SnapToRadius to turn the snapped radius into a full circle curve.
            /// </summary>
            protected override ITrimmedCurve GetRadiusCurve(Point3D cursorPoint, double radius)
            {
                return TrimmedCurve.Create((ICurve)this.handler.SnapToRadius(cursorPoint, radius));
            }

            /// <summary>
            /// Projects the cursor onto the snapped circle.
            /// </summary>
            protected override Point3D GetSnapPoint(Point3D cursorPoint, ITrimmedCurve newCurve)
            {
                IHasCurve hasCurve = newCurve;
                Point3D point = hasCurve.ProjectPoint(cursorPoint).Point;
                // If the projection hits the start vertex, the point π further along the parameter
                // is used instead. An end equal to the start would yield no arc in GetCurve.
                if (point == this.handler.StartVertex)
                {
                    double param = hasCurve.ProjectPoint(point).Param;
                    point = hasCurve.Evaluate(param + Math.PI).Point;
                }
                return point;
            }

            /// <summary>
            /// The snapped circle itself serves as the track curve.
            /// </summary>
            protected override ITrimmedCurve GetTrackCurve(Point3D snapPoint, ITrimmedCurve newCurve)
            {
                return newCurve;
            }
        }

        /// <summary>
        /// Angle dimension used while the arc is being created. After creation it is replaced by a
        /// vertex dimension on the real curve.
        /// </summary>
        class SketchTangentArcAngleDimension : SketchDimension
        {
            public SketchTangentArcAngleDimension(SketchHandler handler, UIObject parent, Point3D startPoint, Direction startTangent)
              : base(handler, parent)
            {
                this.Geometry = (IUIDimensionGeometry)new TangentArcAngleGeometry(startPoint, startTangent);
                this.TargetPoint = startPoint;
            }

            /// <summary>
            /// Skipped for offset-only changes, for a missing drag plane, or when the result is not
            /// circular.
            /// </summary>
            public override void ConvertToModificationDimension(ISketchCurve resultCurve, SketchDragContext dragContext, bool offsetOnly)
            {
                if (offsetOnly || (object)dragContext.Plane == null)
                    return;
                ICurvePoint item = resultCurve.GetCurvePoint(this.TargetPoint);
                ICircle circle = ((IHasGeometry)resultCurve.TrimmedCurve).GetGeometry<ICircle>();
                if (circle == null)
                    return;
                // The anchor is the created curve's point at its origin, and the angle is measured
                // about the circle centre from its X axis.
                ICurvePoint vertex = resultCurve.GetCurvePoint((ITrimmedCurveEvaluation)new OriginPoint(resultCurve.TrimmedCurve));
                IUIDimensionGeometry dimensionGeometry = new AngleUIDimensionGeometry(((IHasOrigin)circle).Origin, ((IHasFrame)circle).DirX, true, false, true, ((IHasFrame)circle).DirZ);
                SketchVertexDimension sketchVertexDimension = new SketchVertexDimension(this.Parent, item, this.NoOffset, dimensionGeometry, dragContext);
                sketchVertexDimension.StartAnchorSelection = (IEvaluation)vertex;
                this.Parent.Add((UIObject)sketchVertexDimension);
            }

            /// <summary>
            /// Dimension geometry that measures the angle swept by the tangent arc to a target
            /// point.
            /// </summary>
            class TangentArcAngleGeometry : IUIDimensionGeometry
            {
                readonly Point3D arcStartPoint;
                readonly Direction arcStartTangent;

                public TangentArcAngleGeometry(Point3D arcStartPoint, Direction arcStartTangent)
                {
                    this.arcStartTangent = arcStartTangent;
                    this.arcStartPoint = arcStartPoint;
                }

                ITrimmedCurve GetArc(Point3D targetPoint, Direction dirZ)
                {
                    return ArcFactory.CreateTangentArc(this.arcStartTangent, this.arcStartPoint, targetPoint);
                }

                public IUIDimensionGeometryEvaluation Evaluate(Point3D targetPoint)
                {
                    return new Evaluation(this, targetPoint);
                }

                /// <summary>
                /// A target on the start point or on the tangent line gives no arc.
                /// </summary>
                public bool IsValidFor(Point3D targetPoint)
                {
                    if (targetPoint == arcStartPoint)
                        return false;
                    return !(targetPoint - arcStartPoint).Direction.IsParallelTo(arcStartTangent);
                }

                /// <summary>
                /// Compares angles after clamping, not as raw doubles.
                /// </summary>
                public bool EqualValues(double a, double b)
                {
                    return AngleHelper.EqualClampedAngles(a, b);
                }

                public ValueInfo ValueInfo
                {
                    get
                    {
                        return AngleValueInfo.Instance;
                    }
                }

                /// <summary>
                /// Two geometries match when they share a start point and have parallel tangents,
                /// in either sense.
                /// </summary>
                public bool CoincidentWith(IUIDimensionGeometry other)
                {
                    TangentArcAngleGeometry tangentArcAngleGeometry = other as TangentArcAngleGeometry;
                    if (tangentArcAngleGeometry != null)
                    {
                        if (this.arcStartPoint == tangentArcAngleGeometry.arcStartPoint)
                            return arcStartTangent.IsParallelTo(tangentArcAngleGeometry.arcStartTangent);
                        return false;
                    }
                    return false;
                }

                /// <summary>
                /// For a tangent arc that sweeps θ, the chord to the end makes θ/2 with the start
                /// tangent. Two lines from the start at ±θ/2 about the sketch normal therefore hold
                /// the possible end points. Example: θ = π/2 gives lines at ±π/4.
                /// </summary>
                public ICollection<IHasGeometry> GetSolutionSet(IPlane sketchPlane, double value)
                {
                    Line line = new Line(Point3D.Origin, ((IHasFrame)sketchPlane).DirZ);
                    Direction u1 = Matrix.CreateRotationAboutAxis((ILine)line, value / 2.0) * this.arcStartTangent;
                    Direction u2 = Matrix.CreateRotationAboutAxis((ILine)line, -value / 2.0) * this.arcStartTangent;
                    ICurve curve1 = (ICurve)new Line(this.arcStartPoint, u1);
                    ICurve curve2 = (ICurve)new Line(this.arcStartPoint, u2);
                    return (ICollection<IHasGeometry>)CollectionHelper.Create<IHasGeometry>((IHasGeometry)curve1, (IHasGeometry)curve2);
                }

                /// <summary>
                /// Evaluation of the angle geometry for one target point.
                /// </summary>
                class Evaluation : IUIDimensionGeometryEvaluation
                {
                    readonly TangentArcAngleGeometry geometry;
                    readonly Point3D targetPoint;
                    public Evaluation(TangentArcAngleGeometry geometry, Point3D targetPoint)
                    {
                        this.geometry = geometry;
                        this.targetPoint = targetPoint;
                    }

                    /// <summary>
                    /// The arc's interval span gives the swept angle, but only for
                    /// angle-parameterized curves; in every other case the result is NaN.
                    /// </summary>
                    public double Value
                    {
                        get
                        {
                            ITrimmedCurve curve = this.geometry.GetArc(targetPoint, ((IHasFrame)GetPlane(geometry.arcStartTangent.ArbitraryPerpendicular)).DirZ);
                            if (curve != null && ((IHasCurve)curve).Parameterization.Type == ParamType.Angle)
                                return curve.Interval.Span;
                            return double.NaN;
                        }
                    }

                    /// <summary>
                    /// Radial line through the target: the circle's tangent there crossed with its
                    /// normal.
                    /// </summary>
                    public ILine GetEndAnchorLine(Direction dirZ)
                    {
                        ICircle arcHelix = ((IHasGeometry)this.geometry.GetArc(targetPoint, dirZ)).GetGeometry<ICircle>();
                        if (arcHelix != null)
                            return new Line(targetPoint, Vector.Cross(((IHasCurve)arcHelix).ProjectPoint(targetPoint).Tangent, ((IHasFrame)arcHelix).DirZ).Direction);
                        return null;
                    }

                    /// <summary>
                    /// Radial line at the start point, using the circle's tangent at parameter 0.
                    /// </summary>
                    public ILine GetStartAnchorLine(Direction dirZ)
                    {
                        ICircle arcHelix = ((IHasGeometry)this.geometry.GetArc(targetPoint, dirZ)).GetGeometry<ICircle>();
                        if (arcHelix != null)
                            return new Line(this.geometry.arcStartPoint, Vector.Cross(((IHasCurve)arcHelix).Evaluate(0.0).Tangent, ((IHasFrame)arcHelix).DirZ).Direction);
                        return null;
                    }

                    public Point3D StartPoint
                    {
                        get
                        {
                            return geometry.arcStartPoint;
                        }
                    }

                    /// <summary>
                    /// No base point exists for this dimension.
                    /// </summary>
                    public Nullable<Point3D> BasePoint
                    {
                        get
                        {
                            return new Nullable<Point3D>();
                        }
                    }

                    public Point3D TargePoint
                    {
                        get
                        {
                            return targetPoint;
                        }
                    }

                    /// <summary>
                    /// Same construction as the diameter geometry: the origin is the start point,
                    /// the first axis is the cross-tangent offset flipped away from the target, and
                    /// the second axis is the tangent.
                    /// </summary>
                    public IPlane GetPlane(Direction preferredDirZ)
                    {
                        Direction tangent = geometry.arcStartTangent;
                        Direction direction = (targetPoint - geometry.arcStartPoint).Direction.RemoveComponent(geometry.arcStartTangent);
                        if (direction.IsZero)
                            direction = Vector.Cross(preferredDirZ, tangent).Direction;
                        Vector vector = targetPoint - geometry.arcStartPoint;
                        if (Vector.Dot(direction, vector) > 0.0)
                            direction = -direction;
                        return new Plane(geometry.arcStartPoint, direction, tangent);
                    }

                    /// <summary>
                    /// An angular offset curve about the arc's centre. The centre stays null when
                    /// the arc is not circular.
                    /// </summary>
                    public ITrimmedCurve GetBaseCurve(double modelSpaceOffset, IPlane dimensionPlane, ILine startAnchorLine, ILine endAnchorLine)
                    {
                        ICircle arcHelix = ((IHasGeometry)this.geometry.GetArc(this.targetPoint, ((IHasFrame)dimensionPlane).DirZ)).GetGeometry<ICircle>();
                        Point3D? nullable = new Point3D?();
                        if (arcHelix != null)
                            nullable = new Point3D?(((IHasOrigin)arcHelix).Origin);
                        return UIDimensionHelper.GetOffsetCurveAngular(nullable, modelSpaceOffset, this.targetPoint, dimensionPlane, startAnchorLine, endAnchorLine);
                    }
                }
            }
        }


        /// <summary>
        /// Snaps the end vertex to a point where the arc would also be tangent to the curve under
        /// the cursor.
        /// </summary>
        class TangentArcEndTangentSnapProvider : ISnapProvider
        {
            readonly TangentArcHandler handler;

            public TangentArcEndTangentSnapProvider(TangentArcHandler handler)
            {
                this.handler = handler;
            }

            public IEnumerable<SnapInstance> Snap(Point3D cursorPoint, SnapInfo snapInfo)
            {
                // Nothing is offered before the first point is placed, without a hovered curve,
                // without vertices, or with the cursor on the start vertex.
                if (handler.MouseOperation == MouseOperation.Start)
                    yield break;
                ITrimmedCurve snapCurve = snapInfo.TrimmedCurve;
                if (snapCurve == null)
                    yield break;
                if (handler.Vertices.Count == 0)
                    yield break;
                if (handler.StartVertex == cursorPoint)
                    yield break;

                // The point on the hovered curve nearest the cursor is the second tangency target.
                ParamPoint handlerParamPoint = FilletHelper.GetCurveParamPoint(snapCurve, cursorPoint);
                Pair<IEvaluation, ParamPoint> associatedPair;
                handler.AssociatedCurves.TryGetValue(0, out associatedPair);
                // The plane comes from the section plane and both curve points. Without a plane,
                // no snap is offered.
                IPlane planeTangentsCurve = SketchHelper.GetPlane(handler.SectionPlane, associatedPair.First, associatedPair.Second, handlerParamPoint);
                if (planeTangentsCurve == null)
                    yield break;
                ITrimmedCurve curve;
                // A fillet between the hovered point and the start point gives the candidate arc.
                // If the fillet fails, no snap is offered.
                if (!FilletHelper.Fillet(planeTangentsCurve, (ITrimmedCurveEvaluation)handlerParamPoint, (ITrimmedCurveEvaluation)associatedPair.Second, out curve))
                    yield break;
                Point3D resultPoint;
                // Whichever fillet end lies on the hovered curve becomes the snap point. If
                // neither does, no snap is offered.
                if (((ISpatial)((IHasCurve)snapCurve).Curve).ContainsPoint(curve.StartPoint))
                    resultPoint = curve.StartPoint;
                else if (((ISpatial)((IHasCurve)snapCurve).Curve).ContainsPoint(curve.EndPoint))
                    resultPoint = curve.EndPoint;
                else
                    yield break;
                // An end at the start vertex would give no arc, so it is skipped.
                if (resultPoint == handler.StartVertex)
                    yield break;
                yield return new TangentSnapInstance(FilletHelper.GetCurveParamPoint(snapCurve, resultPoint), Category);
            }

            /// <summary>
            /// Runs only when a curve is hovered.
            /// </summary>
            public bool NeedsCurve => true;

            public SnapCategory Category => SnapCategory.SnapCurveAngle;

            /// <summary>
            /// Nothing to reset, because the provider keeps no state between calls.
            /// </summary>
            public void Reset()
            {
            }

            public IInteractionContext CurrentContext => handler.CurrentContext;
        }
    }
}
