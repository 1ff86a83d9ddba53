using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Forms;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.Sketch;
using OblaLio.UserInterface.Snap;
using OblaLio.Properties;
using OblaLio;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Line sketching handler.
    /// </summary>
    internal class LineHandler : SketchHandler
    {
        private readonly bool isConstruction;
        private readonly LineEndPerpendicularSnapProvider perpendicularProvider;
        private bool centerLine;
        private Pair<IEvaluation, ParamPoint> nextStartCurve;
        private ISketchCurveGroup sketchCurveGroup;
        private ISketchCurve initialSketchCurveForGroup;

        /// <summary>
        /// Creates a new Line sketching handler.
        /// </summary>
        public LineHandler(IInteractionWindow interactionWindow, bool isConstruction)
            : base(interactionWindow, 2)
        {
            this.isConstruction = isConstruction;
            this.perpendicularProvider = new LineEndPerpendicularSnapProvider(this);
            if (IncubatorOptions.CurveGroups)
            {
                this.CreateAsGroup = true;
            }
        }

        /// <summary>
        /// A line handler that takes over the sketch in progress of other (an arc or a line handler).
        /// </summary>
        public LineHandler(SketchHandler other, bool isConstruction)
            : base(other)
        {
            this.isConstruction = isConstruction;
            this.perpendicularProvider = new LineEndPerpendicularSnapProvider(this);
            if (IncubatorOptions.CurveGroups)
            {
                this.CreateAsGroup = true;
            }
        }

        /// <summary>
        /// Determines if the created line should be a centerline.
        /// </summary>
        public bool CenterLine
        {
            get { return this.centerLine; }
            set
            {
                if (this.centerLine == value)
                {
                    return;
                }
                this.centerLine = value;
                // Switching centerline changes what the length dimension measures, so the creation
                // dimensions are rebuilt and refreshed.
                InitializeCreationDimensionsWithDefault();
                UpdateCreationDimensions(true);
            }
        }

        /// <summary>
        /// Causes the line to be grouped with any previously created lines when finished.
        /// </summary>
        public bool CreateAsGroup
        {
            get; set;
        }

        /// <summary>
        /// Determines if this handler is enabled.
        /// </summary>
        public override bool IsEnabled
        {
            get { return base.IsEnabled; }
            set
            {
                base.IsEnabled = value;
                // Toggling enabled drops the remembered end point, so reactivating the tool never
                // continues an old chain.
                nextStartCurve = default(Pair<IEvaluation, ParamPoint>);
            }
        }

        /// <summary>
        /// The command name to use with the "new undo" mechinism.
        /// </summary>
        protected override string CreationCommandName
        {
            get { return Resources.SketchLineCommandName; }
        }

        /// <summary>
        /// The command type to use the code path for "new undo".
        /// </summary>
        protected override SketchCommandType CreationCommandType
        {
            get { return SketchCommandType.LineCreation; }
        }

        /// <summary>
        /// Retrieves an array of 2d geometres common to both adding and preview.
        /// </summary>
        /// <returns>An array of geometric primitives.</returns>
        protected override IList<ITrimmedCurve> GetCurves()
        {
            // Fewer than two vertices means the end point has not been picked yet; an empty list
            // is returned rather than a partial segment.
            if (Vertices.Count < 2)
            {
                return EmptyList<ITrimmedCurve>.Default;
            }

            // Zero-length input yields no curves, so preview and creation both produce nothing
            // instead of a degenerate segment.
            if (StartVertex == EndVertex)
            {
                return EmptyList<ITrimmedCurve>.Default;
            }

            // For a centerline the segment is mirrored through the start vertex: start (1,0), end
            // (3,0) gives a segment from (-1,0) to (3,0), so the start vertex becomes the
            // midpoint.
            return new ITrimmedCurve[] 
            {
                new LineSegment(this.centerLine ? StartVertex + (StartVertex - EndVertex) : StartVertex, EndVertex),
            };
        }

        /// <summary>
        /// Returns if the constructed entity will be a construction entity or not.
        /// </summary>
        protected override bool IsConstruction
        {
            get { return this.isConstruction; }
        }

        /// <summary>
        /// Handles the mouse double click
        /// </summary>
        /// <param name="e">The <see cref="MouseEventArgs"/> that contains the event data.</param>
        /// <returns>True if the action was handled, false otherwise.</returns>
        public override bool DoubleClick(MouseEventArgs e)
        {
            // Double click during end-point placement ends the chain and any pending group; in
            // every state the event counts as handled.
            if (CurrentState == 1)
            {
                AbortMouseOperation();
            }

            return true;
        }

        private void CompleteCurveGroup()
        {
            this.initialSketchCurveForGroup = null;
            this.sketchCurveGroup = null;
            this.previousSketchCurveInPolylineChain = null;
        }

        public override bool AbortMouseOperation()
        {
            // The group and chain state are cleared before the base abort, so a later line begins
            // a fresh group.
            CompleteCurveGroup();
            return base.AbortMouseOperation();
        }

        /// <summary>
        /// Processes entered dimension data, and stops dragging of no movement will result.
        /// </summary>
        /// <param name="entered">Indicates if the data was entered</param>
        /// <param name="currentTargetPoint">The orign for the drag point.</param>
        /// <param name="newDragPoint">The point being dragged to.</param>
        public override void OnSetDimension(bool entered, Point3D currentTargetPoint, Point3D newDragPoint)
        {
            // A typed entry that lands back on the start vertex would give a zero-length line, so
            // the operation is aborted instead of passed on.
            if (entered && StartVertex == newDragPoint)
            {
                AbortMouseOperation();
                return;
            }
            base.OnSetDimension(entered, currentTargetPoint, newDragPoint);
        }

        protected override Point3D ProcessPoint(Point3D cursorPoint, out bool isValidPickpoint)
        {
            // While placing the end point, a cursor sitting on the start vertex is rejected unless
            // a typed dimension is locked, which keeps a zero-length line from being picked.
            if (CurrentState == 1 && StartVertex == cursorPoint && !HaveLockedCreationDimensions)
            {
                isValidPickpoint = false;
                return cursorPoint;
            }
            else
            {
                return base.ProcessPoint(cursorPoint, out isValidPickpoint);
            }
        }

        protected override void StateTransition()
        {
            base.StateTransition();

            if (CurrentState == 0)
            {
                // in case of polyline auto continue...
                // set start point to previous line end-point.
                if (SketchHandler.continuePolyline)
                {
                    // A default pair has no second element, so nothing is carried over after
                    // enabling, aborting or breaking the chain.
                    if (nextStartCurve.Second != null)
                    {
                        AssociatedCurves[0] = nextStartCurve;
                        SetPoint(0, ((TrimmedCurveEvaluationBase)AssociatedCurves[0].Second).Point, AssociatedCurves[0].First);
                        IncrementState(MouseOperation.StartDragging);
                    }
                }

                // license check ok?
                // if this is false start a new polyline chain if a polyline is started again.
                if (!License.Instance.IsSuperSketcherEnabled || !SketchHandler.continuePolyline)
                {
                    nextStartCurve = default(Pair<IEvaluation, ParamPoint>);
                    this.previousSketchCurveInPolylineChain = null;
                }
                // reset the continue polyline after use.
                SketchHandler.continuePolyline = false;

                return;
            }

            if (CurrentState == 2)
            {
                // continue the polyline sketching after creating a curve.

                SketchHandler.continuePolyline = !this.IsDragging &&
                                                 !this.TerminatePolyline &&
                                                 !this.IsConstruction &&
                                                 !this.CenterLine;
            }
        }

        /// <summary>
        /// Builds geometry and adds it to the part.
        /// </summary>
        /// <returns>The resulting CAD geometry.</returns>
        /// <param name="complete"> Flag to indicate a preview or completion. </param>
        protected override IEnumerable<ISketchCurve> Create(bool complete)
        {
            ICollection<IEvaluation> associatedCurves;
            ICollection<ITrimmedCurve> dependantCurves,curvesToBeDeleted;
            
            ModifiedCurveTable modifiedCurveTable = new ModifiedCurveTable();
            modifiedCurveTable = this.PreProcessCreateForSketchCommands(out dependantCurves, out curvesToBeDeleted, out associatedCurves);
           
            IList<ITrimmedCurve> curves = GetCurves();
            // A null table from preprocessing or an empty curve list stops creation with nothing
            // added.
            if (modifiedCurveTable == null || curves.IsEmpty())
            {
                return EmptyCollection<ISketchCurve>.Default;
            }

            bool terminatePolyline = this.TerminatePolyline;
            ICollection<ISketchCurve> createdOrModifiedCurves = new Collection<ISketchCurve>();
            IEnumerable<ISketchCurve> newCurves;
            // Dependant or deleted curves, or auto or sheet metal extrude, need the general
            // command path; otherwise a lighter polyline command links the line to the previous
            // one.
            if (dependantCurves.Count > 0 || curvesToBeDeleted.Count > 0 || ((SketchHandler)this).ExtrudeMode == SketchExtrudeMode.Auto || ((SketchHandler)this).ExtrudeMode == SketchExtrudeMode.SheetMetal)
            {
                var command = Create(modifiedCurveTable, dependantCurves, curvesToBeDeleted);
                // Previews apply the command directly; only completion runs it in staged form with
                // the undo action.
                if (complete)
                {
                    GetValue<bool> autoExtrude = GetUndoAction();
                    if (this.IsConstruction)
                    {
                        Session.Current.ExecuteCommandInStages(new SetSketchCurveConstructionCommand(command), autoExtrude);
                    }
                    else
                    {
                        Session.Current.ExecuteCommandInStages(command, autoExtrude);
                    }
                }
                else
                {
                    Session.Current.ApplyCommand(command);
                }
                createdOrModifiedCurves = command.ChangedOrCreatedCurves;
            }
            //in case of polyline normal sketch create without dependency curves and associations.
            else
            {
                CreatePolylineCommand polylineCommand;
                // Snapped start and end points are used when both carry approximate positions,
                // otherwise the raw vertices.
                if (!this.StartPoint.IsEmpty && this.StartPoint.ApproximatePoint.HasValue &&
                    !this.EndPoint.IsEmpty && this.EndPoint.ApproximatePoint.HasValue)
                {
                    polylineCommand = new CreatePolylineCommand(
                                          new CreateLineCommand(
                                              this.Window.RootContext,
                                              this.CurrentContext,
                                              this.StartPoint, 
                                              this.EndPoint,
                                              this.centerLine, 
                                              this.IsConstruction), this.previousSketchCurveInPolylineChain, 
                                              this.Window.RootContext, 
                                              this.CurrentContext, 
                                              this.centerLine);
                }
                else
                {
                    polylineCommand = new CreatePolylineCommand(
                                          new CreateLineCommand(
                                              this.Window.RootContext,
                                              this.CurrentContext,
                                              this.StartVertex, 
                                              this.EndVertex,
                                              this.centerLine, 
                                              this.IsConstruction), this.previousSketchCurveInPolylineChain, 
                                              this.Window.RootContext, 
                                              this.CurrentContext, 
                                              this.centerLine);
                }
                Session.Current.ExecuteCommand(polylineCommand);
                createdOrModifiedCurves = polylineCommand.CreatedOrModifiedCurves;
            }

            newCurves = new Collection<ISketchCurve>();
            newCurves = PostProcessCreateForSketchCommands(complete, createdOrModifiedCurves, curves, associatedCurves);
            
            if (newCurves.Any())
            {
                var curve = newCurves.First();

                // The end vertex is projected onto the created curve so a continued line attaches
                // at a parameter on that curve.
                nextStartCurve = new Pair<IEvaluation, ParamPoint>(curve, new ParamPoint(curve.TrimmedCurve, curve.TrimmedCurve.ProjectPoint(this.EndVertex).Param));

                this.previousSketchCurveInPolylineChain = curve;

                // Grouping runs only for completed clicks; while dragging, the preview must not
                // build groups.
                if (this.CreateAsGroup && !this.IsDragging)
                {
                    // The grouping step is appended to the current command so it is undone
                    // together with the line.
                    Session.Current.AppendCommand("Sketch Curve Group", () =>
                    {
                        // The first line is only remembered; the group is created when the second
                        // arrives and later lines are added to it.
                        if (this.initialSketchCurveForGroup == null)
                        {
                            this.initialSketchCurveForGroup = curve;
                        }
                        else if (this.sketchCurveGroup == null)
                        {
                            this.sketchCurveGroup = SketchCurveGroup.Create(curve.Parent, Resources.PolylineSketchCurveGroup, SketchCurveGroupType.Polyline, new ISketchCurve[] { this.initialSketchCurveForGroup, curve });
                        }
                        else
                        {
                            this.sketchCurveGroup.AddSketchCurve(curve);
                        }
                    });
                }
            }

            // The flag is read before the commands run and acted on only after grouping, so the
            // last line still joins the group before it is closed.
            if (terminatePolyline)
            {
                CompleteCurveGroup();
            }

            return newCurves;
        }

        /// <summary>
        /// Returns a collection of SnapProviders for this line tool.
        /// </summary>
        public override ICollection<ISnapProvider> SnapProviders
        {
            get
            {
                return CompoundCollection<ISnapProvider>.Create(
                    base.SnapProviders,
                    new ISnapProvider[]
                    {
                        this.perpendicularProvider,
                    });
            }
        }

        /// <summary>
        /// Point to which ortho snaps should be anchored.
        /// </summary>
        protected override Point3D? SnapAnchorPoint
        {
            // Ortho snaps anchor at the start vertex once one exists; with no vertices there is no
            // anchor.
            get { return Vertices.Count > 0 ? (Point3D?)StartVertex : null; }
        }

        /// <summary>
        /// The snapped point of the start vertex (what was picked there), empty when none was.
        /// </summary>
        private SelectionPoint StartPoint
        {
            get { return SelectionPoints.Count > 0 ? SelectionPoints[0] : SelectionPoint.Empty; }
        }

        /// <summary>
        /// The snapped point of the end vertex, empty when none was picked.
        /// </summary>
        private SelectionPoint EndPoint
        {
            get { return SelectionPoints.Count > 0 ? SelectionPoints[SelectionPoints.Count - 1] : SelectionPoint.Empty; }
        }

        /// <summary>
        /// Creates the initial creation dimensions for the given handler and state
        /// by adding them to the window's RootUIObject.
        /// </summary>
        protected override void InitializeCreationDimensions()
        {
            RemoveSketchDimensions();

            // Length and angle entry is offered only while the end point is being placed.
            if (CurrentState == 1)
            {
                Window.RootUIObject.Add(CreateAutoExtrudeDimension());

                Window.RootUIObject.Add
                (
                    new SketchDimension(this, Window.RootUIObject)
                    {
                        Geometry = new ShortestDistanceUIDimensionGeometry(StartVertex, this.centerLine),
                    }
                );

                Window.RootUIObject.Add
                (
                    new SketchAngleDimension(this, Window.RootUIObject, StartVertex, SketchDimensionHelper.DefaultReferenceAngle(this))
                );

                // Focus moves to the first added dimension so typed values go straight into it.
                Window.RootUIObject.AdvanceFocus();
            }
        }

    }
}
