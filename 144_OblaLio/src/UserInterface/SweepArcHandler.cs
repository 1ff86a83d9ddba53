/*
 * Drives interactive arc sketching by sweep: the first pick sets the center, the second sets the
 * start point and radius, and the third sets the end angle. While the radius is being chosen, a
 * full construction circle is previewed. Once the end is being chosen, ProcessPoint projects the
 * cursor onto that circle and updates the shared clockWise flag, which GetCurve and Create both
 * pass on so the preview and the committed arc match. SweepArcSnapRadiusProvider adds radius snaps
 * around the center during the second pick, and a nested diameter dimension lets a typed value
 * move the start point.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.UserInterface.Snap;
using OblaLio.Commands;
using OblaLio.Sketch;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// The Sweep Arc command handler
    /// </summary>
    class SweepArcHandler : SketchHandler
    {
        /// <summary>
        /// Sweep sense of the arc. ProcessPoint flips it in state 2, and it is read when building
        /// the circle, the arc and the create command.
        /// </summary>
        private bool clockWise;
        private readonly SweepArcSnapRadiusProvider snapProvider;

        /// <summary>
        /// Create an instance of the SweepArcHandler
        /// </summary>
        public SweepArcHandler(IInteractionWindow interactionWindow) : base(interactionWindow, /*maxStates:*/ 3)
        {
            // Receives this handler so the provider can read its state, center and section plane.
            snapProvider = new SweepArcSnapRadiusProvider(this);
        }

        public override ICollection<ISnapProvider> SnapProviders
        {
            // Base providers plus the radius provider, combined into one collection on each read.
            get { return CompoundCollection<ISnapProvider>.Create(base.SnapProviders, snapProvider); }
        }

        private Vector StartVector
        {
            get
            {
                // Until the start point exists the vector is zero, which makes GetCurve return
                // null.
                if (Vertices.Count < 2)
                    return Vector.Zero;
                return Vertices[1] - StartVertex;
            }
        }

        private ICircle OurCircle
        {
            get
            {
                // Perpendicular to the start vector and DirZ. It is negated when clockWise, so the
                // circle is built with the opposite perpendicular.
                Direction sign = Vector.Cross(StartVector, DirZ).Direction;

                if (clockWise)
                    sign = -sign;

                return new Circle(StartVertex,
                                  StartVector.Direction,
                                  sign,
                                  StartVector.Magnitude);
            }
        }

        protected override string CreationCommandName => Properties.Resources.SketchSweepArcCommandName;

        protected override SketchCommandType CreationCommandType => SketchCommandType.CreateArc;

        /// <summary>
        /// Reports construction during state 1, while the radius circle is previewed, in addition
        /// to the base setting.
        /// </summary>
        protected override bool IsConstruction => (CurrentState == 1) || base.IsConstruction;

        protected override IList<ITrimmedCurve> GetCurves()
        {
            ITrimmedCurve curve = GetCurve();
            if (curve != null)
                return new ITrimmedCurve[] { curve };
            else
                return Collections.EmptyList<ITrimmedCurve>.Default;

        }

        protected override Point3D ProcessPoint(Point3D cursorPoint, out bool isValidPickpoint)
        {
            // Runs the base processing first; the cases below then replace its validity result.
            base.ProcessPoint(cursorPoint, out isValidPickpoint);

            switch (CurrentState)
            {
                case 0:
                    isValidPickpoint = true;
                    break;
                case 1:
                    // A start point on the center would give a zero radius, so it cannot be
                    // picked.
                    isValidPickpoint = cursorPoint != StartVertex;
                    break;
                case 2:
                    {
                        // Measured from Vertices[0]. A cursor on the center has no direction, so
                        // it is rejected and left unchanged.
                        Vector cursorVector = cursorPoint - Vertices[0];

                        if (Accuracy.LengthIsZero(cursorVector.Magnitude))
                        {
                            isValidPickpoint = false;
                            break;
                        }

                        Vector endVector = EndVertex - Vertices[0];
                        // The angles of the cursor and of the current end are taken with Atan2 in
                        // a frame whose x is the start direction and whose y is radiusDirection,
                        // so each lies between -π and π. CheckClockwiseChanged compares them with
                        // the current flag to decide the sweep sense.
                        var radiusDirection = Vector.Cross(StartVector.Direction, DirZ).Direction;
                        var cursorIncludeAngle = Math.Atan2(Vector.Dot(cursorVector, radiusDirection), Vector.Dot(cursorVector, StartVector.Direction));
                        var endIncludeAngle = Math.Atan2(Vector.Dot(endVector, radiusDirection), Vector.Dot(endVector, StartVector.Direction));
                        clockWise = UIDimensionHelper.CheckClockwiseChanged(clockWise, endIncludeAngle, cursorIncludeAngle);

                        isValidPickpoint = true;
                        // Projects the cursor onto the circle. With center (0,0,0), Vertices[1]
                        // (3,0,0) and cursor (0,5,0) the radius is 3 and the returned point is
                        // (0,3,0).
                        cursorPoint = StartVertex + StartVector.Magnitude * (cursorVector).Direction;
                    }
                    break;

                default:
                    // Any state beyond 2 is left to the base processing.
                    return base.ProcessPoint(cursorPoint, out isValidPickpoint);
            }

            return cursorPoint;
        }

        /// <summary>
        /// Returns the snap anchor point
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

        public override bool Render(IGraphics render, double pixelSize, bool highLight)
        {
            System.Drawing.Color color = PresentationHelper.GetLayerColor(CurrentContext);
            // With exactly the center and start point picked, a sprite in the layer color marks
            // the start point before the base rendering.
            if (this.Vertices.Count == 2)
            {
                SnapAnnotation.RenderSprite(render, "OblaLio.Resources.BallSmallColored.png", Vertices[1], Vector.Zero, color);
            }

            return base.Render(render, pixelSize, highLight);
        }

        /// <summary>
        /// Get the circle
        /// </summary>
        private ITrimmedCurve GetCurve()
        {
            // No center or a non-positive radius gives no curve, so GetCurves returns an empty
            // list.
            if (Vertices.Count == 0 || !Accuracy.LengthIsPositive(StartVector.Magnitude))
            {
                return null;
            }
            else if (CurrentState == 1)
            {
                // In state 1 the whole circle is shown.
                return TrimmedCurve.Create(OurCircle);
            }
            else if (Vertices.Count == 3 && EndVertex != StartVertex)
            {
                // Needs all three vertices and an end distinct from the center. The same arguments
                // go to CreateSweepArcCommand in Create.
                return ArcFactory.CreateSweepArc(StartVertex, Vertices[1], EndVertex, clockWise, DirZ);
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Create the specified curves
        /// </summary>
        protected override IEnumerable<ISketchCurve> Create(bool complete)
        {
            ICollection<IEvaluation> evalsToDelete;
            ICollection<ITrimmedCurve> oldCurves, bounds;
            ModifiedCurveTable modifiedCurveTable = new ModifiedCurveTable();
            modifiedCurveTable = PreProcessCreateForSketchCommands(out oldCurves, out bounds, out evalsToDelete);

            IList<ITrimmedCurve> ourCurves = GetCurves();
            // A null table or no preview arc yields an empty result without running any command.
            if ((modifiedCurveTable == null) || ourCurves.IsEmpty())
            {
                return Collections.EmptyCollection<ISketchCurve>.Default;
            }

            ICollection<ISketchCurve> result = new Collection<ISketchCurve>();
            // Existing curves, bounds, or an auto or sheet-metal extrude mode route through the
            // modification command.
            if (oldCurves.Count > 0 || bounds.Count > 0 || ExtrudeMode == SketchExtrudeMode.Auto || ExtrudeMode == SketchExtrudeMode.SheetMetal)
            {
                // construct command to modify existing and create new curves, if any
                SketchCurveModificationCommand command = Create(modifiedCurveTable, oldCurves, bounds, null);

                if (complete)
                {
                    GetValue<bool> undoAction = null;
                    undoAction = GetUndoAction();

                    // to resolve VSEE change IsConstruction to group
                    if (IsConstruction)
                    {
                        SetSketchCurveConstructionCommand ctorCommand = new SetSketchCurveConstructionCommand(command);
                        Session.Current.ExecuteCommandInStages(ctorCommand, undoAction);
                    }
                    else
                    {
                        Session.Current.ExecuteCommandInStages(command, undoAction);
                    }
                }
                else
                {
                    // Non-final updates apply the command without the staged undo path.
                    Session.Current.ApplyCommand(command);
                }
                result = command.ChangedOrCreatedCurves;
            }
            else
            {
                // The direct path uses the same center, start, end, clockWise and DirZ as
                // GetCurve, and it runs regardless of complete.
                CreateSweepArcCommand createSweepArcCommand = new CreateSweepArcCommand(Window.RootContext, CurrentContext, StartVertex, Vertices[1], EndVertex, clockWise, DirZ);
                Session.Current.ExecuteCommand(createSweepArcCommand);
                result = createSweepArcCommand.CreatedOrModifiedCurves;
            }
            return this.PostProcessCreateForSketchCommands(complete, result, ourCurves, evalsToDelete);
        }

        /// <summary>
        /// Gets a value indicating if the operation should be aborted if the section changes.
        /// </summary>
        protected override bool AbortOnSectionChange => true;

        /// <summary>
        /// Create UI dimensions for the creation
        /// </summary>
        protected override void InitializeCreationDimensions()
        {
            RemoveSketchDimensions();
            if (CurrentState == 1)
            {
                // State 1 shows a diameter-valued distance from the center and the start angle.
                CreationDimensions.Add(new SketchDimension(this, Window.RootUIObject, Numeric.DiameterValueInfo.Instance, true)
                {
                    Geometry = new ShortestDistanceUIDimensionGeometry(StartVertex)
                });
                CreationDimensions.Add(new SketchAngleDimension(this, Window.RootUIObject, StartVertex, SketchDimensionHelper.DefaultReferenceAngle(this)));
                Window.RootUIObject.AdvanceFocus();
            }
            else if (CurrentState == 2)
            {
                // State 2 adds the auto-extrude dimension, a sweep angle measured from the start
                // direction, and a diameter dimension that edits the start point.
                AutoExtrudeDimensions.Add(CreateAutoExtrudeDimension());
                CreationDimensions.Add(new SketchAngleDimension(this, Window.RootUIObject, StartVertex, StartVector.Direction, true));
                CreationDimensions.Add(new SweepArcSecondStateDiameterDimension(this));                
                Window.RootUIObject.AdvanceFocus();
            }
        }

        protected override ShiftDimensionModes ShiftDimensionMode
        {
            get
            {
                // Focus inside the second-state diameter dimension disables shifting before the
                // state is considered, so this check has to stay first.
                if (Window.RootUIObject.FocusedObject != null && Window.RootUIObject.FocusedObject.Parent is SweepArcSecondStateDiameterDimension)
                {
                    return ShiftDimensionModes.None;
                }
                if (CurrentState == 0)
                {
                    return ShiftDimensionModes.All;
                }
                // After the center pick, only coincident constraints are shifted.
                return ShiftDimensionModes.CoincidentOnly;
            }
        }

        /// <summary>
        /// Diameter dimension shown in state 2. Its anchor follows the start point, and its edits
        /// move that point.
        /// </summary>
        private class SweepArcSecondStateDiameterDimension : SketchDimension
        {
            public SweepArcSecondStateDiameterDimension(SketchHandler handler)
                : base(handler, handler.Window.RootUIObject, Numeric.DiameterValueInfo.Instance, true)
            {
                Geometry = new ShortestDistanceUIDimensionGeometry(handler.StartVertex);
            }
            
            public override Point3D TargetPoint
            {
                get
                {
                    // Every read re-pins the target to Vertices[1], or to the origin before two
                    // vertices exist. The empty setter discards outside assignments.
                    base.TargetPoint = Handler.Vertices.Count < 2 ? Point3D.Origin : Handler.Vertices[1];
                    return base.TargetPoint;
                }
                set { }
            }

            public override void ConvertToModificationDimension(ISketchCurve resultCurve, SketchDragContext dragContext, bool offsetOnly)
            {
                // After creation it is replaced by a diameter dimension on the resulting curve.
                SketchCurveDiameterDimension.SetupDiameterDimension(this.Window, resultCurve, dragContext);
            }

            protected override void NewSketchDimension_SetValue(object sender, UIDimension.DimensionChangedEventArgs e)
            {
                // Places the start point at distance NewValue from the center along its current
                // direction. With center (0,0,0), start (3,0,0) and value 5 the start becomes
                // (5,0,0): the radius changes and the start angle does not.
                Handler.SetPoint(1, Handler.StartVertex + e.NewValue * (Handler.Vertices[1] - Handler.StartVertex).Direction);
            }
        }
    }

    /// <summary>
    /// Supplies circular radius snaps centered on the handler's center in the section plane.
    /// </summary>
    class SweepArcSnapRadiusProvider : CircularCreationSnapRadiusProvider
    {
        private readonly SketchHandler handler;

        public SweepArcSnapRadiusProvider(SketchHandler handler)
            : base(handler)
        {
            this.handler = handler;
        }

        protected override ICircle GetCurve(Point3D cursorPoint)
        {
            // The cursor circle exists only during state 1 mouse interaction away from the center.
            // Otherwise, or without a section plane, no curve is offered.
            if (handler.CurrentState == 1 && handler.MouseOperation != MouseOperation.None
                && cursorPoint != handler.StartVertex)
            {
                IPlane section = handler.SectionPlane;
                if (section == null)
                    return null;
                // Its radius is the cursor's distance from the center.
                return new Circle(
                      handler.StartVertex,
                      section.DirZ,
                      (cursorPoint - handler.StartVertex).Magnitude);
            }
            return null;
        }

        protected override ITrimmedCurve GetRadiusCurve(Point3D cursorPoint, double radius)
        {
            IPlane section = handler.SectionPlane;
            if (section == null)
                return null;

            // Full circle of the requested radius around the center, lying in the section plane.
            return TrimmedCurve.Create(new Circle(
                   handler.StartVertex,
                   section.DirZ,
                   radius));
        }

        protected override Point3D GetSnapPoint(Point3D cursorPoint, ITrimmedCurve newCurve)
        {
            // The snap point is the cursor's closest point on the candidate curve.
            return newCurve.ProjectPoint(cursorPoint).Point;
        }

        protected override ITrimmedCurve GetTrackCurve(Point3D snapPoint, ITrimmedCurve newCurve)
        {
            // The track curve is the candidate circle itself.
            return newCurve;
        }
    }
}
