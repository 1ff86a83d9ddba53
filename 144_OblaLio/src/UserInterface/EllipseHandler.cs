/*
 * Drives interactive ellipse sketching through three states: a center pick, a first axis end, and
 * a second point held perpendicular to that axis. MajorAxis and MinorAxis rank the two
 * center-relative vectors by length. GetCurves passes them with the center to SketchHelper for the
 * preview, and Create turns the same values into a modification command or a CreateEllipseCommand.
 * StateTransition stores the perpendicular normal that ProcessPoint uses for the third pick, so it
 * has to run on entering state 2 before points are processed there. Snap anchoring, dimensions and
 * dimension shifting change with CurrentState.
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
    /// The Ellipse command handler
    /// </summary>
    class EllipseHandler : SketchHandler
    {
        /// <summary>
        /// Create an instance of the EllipseHandler
        /// </summary>
        public EllipseHandler(IInteractionWindow interactionWindow) : base(interactionWindow, 3)
        {
        }

        /// <summary>
        /// Gets a value indicating if the operation should be aborted if the section changes.
        /// </summary>
        protected override bool AbortOnSectionChange => true;

        /// <summary>
        /// Returns the simple major axis of the ellipse (plus overall orientation)
        /// </summary>
        public Vector MajorAxis
        {
            get
            {
                // In state 1 only the first axis exists, so it is taken as the major axis whatever
                // its length.
                if (CurrentState == 1)
                {
                    return EndVertex - StartVertex;
                }
                else if (CurrentState >= 2)
                {
                    // From state 2 on, the longer vector is the major axis. With center (0,0,0),
                    // Vertices[1] (4,0,0) and EndVertex (0,2,0) the squared lengths are 4 and 16,
                    // so (4,0,0) is returned. On a tie the strict > picks the Vertices[1] vector.
                    Vector temp1 = EndVertex - StartVertex;
                    Vector temp2 = Vertices[1] - StartVertex;
                    if (temp1.MagnitudeSquared > temp2.MagnitudeSquared)
                        return temp1;
                    else
                        return temp2;
                }
                else
                {
                    // State 0 has only the center, so there is no axis yet.
                    return Vector.Zero;
                }
            }
        }

        /// <summary>
        /// Returns the simple minor axis of the ellipse (plus overall orientation)
        /// </summary>
        public Vector MinorAxis
        {
            get
            {
                if (CurrentState >= 2)
                {
                    // When the third point coincides with the first axis end there is no second
                    // axis, so the result falls through to zero.
                    if (EndVertex != Vertices[1])
                    {
                        Vector temp1 = EndVertex - StartVertex;
                        Vector temp2 = Vertices[1] - StartVertex;
                        // The <= mirrors the strict > in MajorAxis, so on equal lengths the two
                        // properties return different vectors. In the example above this returns
                        // (0,2,0).
                        if (temp1.MagnitudeSquared <= temp2.MagnitudeSquared)
                            return temp1;
                        else
                            return temp2;
                    }
                }
                return Vector.Zero;
            }
        }

        /// <summary>
        /// Returns the snap anchor point
        /// </summary>
        protected override Point3D? SnapAnchorPoint
        {
            get
            {
                // While the first axis end is being picked, snapping is anchored at the center.
                if (CurrentState == 1)
                    return StartVertex;
                return null;
            }
        }

        /// <summary>
        /// Provides the curve of the geometry
        /// </summary>
        protected override IList<ITrimmedCurve> GetCurves()
        {
            // With no vertices there is nothing to preview, which also makes Create return an
            // empty result.
            if (Vertices.Count < 1)
            {
                return Collections.EmptyList<ITrimmedCurve>.Default;
            }
            else
            {
                // In state 1 MinorAxis is zero, so the helper receives a degenerate ellipse;
                // CreationCommandName and CreationCommandType report a line for that case.
                IList<ITrimmedCurve> curves = SketchHelper.GetEllipseCurves(MajorAxis,
                    MinorAxis,
                    StartVertex);
                return curves;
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
            // A null table from the shared preprocessing stops creation; the out collections show
            // whether existing curves or bounds are involved.
            modifiedCurveTable = PreProcessCreateForSketchCommands(out oldCurves, out bounds, out evalsToDelete);

            IList<ITrimmedCurve> ourCurves = GetCurves();
            if ((modifiedCurveTable == null) || ourCurves.IsEmpty())
            {
                return Collections.EmptyCollection<ISketchCurve>.Default;
            }

            ICollection<ISketchCurve> result = new Collection<ISketchCurve>();
            // Touched existing curves, bounds, or an auto or sheet-metal extrude mode need the
            // general modification command; otherwise a plain ellipse command is enough.
            if (oldCurves.Count > 0 || bounds.Count > 0 || ExtrudeMode == SketchExtrudeMode.Auto || ExtrudeMode == SketchExtrudeMode.SheetMetal)
            {
                // construct command to modify existing and create new curves, if any
                SketchCurveModificationCommand command = Create(modifiedCurveTable, oldCurves, bounds, null);

                // complete separates the final commit, run in undoable stages, from an
                // intermediate ApplyCommand.
                if (complete)
                {
                    GetValue<bool> undoAction = null;
                    undoAction = GetUndoAction();

                    // to resolve VSEE change IsConstruction to group
                    if (IsConstruction)
                    {
                        // Construction geometry wraps the modification command so both run as one
                        // staged command under the same undo action.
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
                    Session.Current.ApplyCommand(command);
                }
                result = command.ChangedOrCreatedCurves;
            }
            else
            {
                // create the ellipse
                CreateEllipseCommand createEllipseCommand = new CreateEllipseCommand(Window.RootContext,
                    CurrentContext,
                    MajorAxis,
                    MinorAxis,
                    StartVertex);
                // This branch executes the command whether or not complete is set, using the same
                // axes and center as the preview.
                Session.Current.ExecuteCommand(createEllipseCommand);
                result = createEllipseCommand.CreatedOrModifiedCurves;
            }
            // Both branches hand their curves, the preview curves and the evaluations to delete to
            // the shared post-processing.
            return base.PostProcessCreateForSketchCommands(complete, result, ourCurves, evalsToDelete);
        }

        /// <summary>
        /// Modifies the point to a projection on the working section
        /// </summary>
        protected override Point3D ProcessPoint(Point3D cursorPoint, out bool isValidPickpoint)
        {
            // For states other than 2 the base method runs again below, and that second call's
            // point and validity are the ones returned.
            base.ProcessPoint(cursorPoint, out isValidPickpoint);
            isValidPickpoint = true;
            if (CurrentState == 2)
            {
                // Holds the third pick on the line through Vertices[0] along normal, keeping only
                // the cursor's offset along normal measured from Vertices[1]. With normal (0,1,0),
                // Vertices[0] (0,0,0), Vertices[1] (5,0,0) and cursor (7,3,0) the offset is 3 and
                // the point is (0,3,0); every such point is accepted.
                return Vertices[0] + normal * Vector.Dot(normal, cursorPoint - Vertices[1]);
            }
            else
            {
                return base.ProcessPoint(cursorPoint, out isValidPickpoint);

            }
        }

        /// <summary>
        /// Unit direction perpendicular to both the first axis and DirZ. It is set on entering
        /// state 2 and read by ProcessPoint in that state.
        /// </summary>
        Direction normal;

        /// <summary>
        /// Transition
        /// </summary>
        protected override void StateTransition()
        {
            base.StateTransition();
            if (CurrentState == 2)
            {
                // Computed once from the first axis, so later cursor moves cannot change the
                // constraint direction.
                normal = Vector.Cross(DirZ, EndVertex - StartVertex).Direction;
                // Moving the cursor one minor grid step off the axis end and replaying a mouse
                // move along the screen view direction gives an immediate preview with a non-zero
                // minor axis.
                this.WarpCursor(EndVertex + normal * Window.MinorGridSizeInUserUnits);
                MouseMoved(new Line(EndVertex + normal * Window.MinorGridSizeInUserUnits, this.CurrentContext.ActiveGraphics.ScreenDirZ));
            }
        }

        /// <summary>
        /// Return the name of the current creation command.
        /// </summary>
        protected override string CreationCommandName
        {
            get
            {
                // A zero-length axis means the preview is a straight segment, so the command is
                // named as a line.
                if (Accuracy.LengthIsZero(MinorAxis.Magnitude) || Accuracy.LengthIsZero(MajorAxis.Magnitude))
                {
                    return Properties.Resources.SketchLineCommandName;
                }
                else
                {
                    return Properties.Resources.SketchEllipseCommandName;

                }
            }
        }

        /// <summary>
        /// Return the type of the current creation command.
        /// </summary>
        protected override SketchCommandType CreationCommandType
        {
            get
            {
                // Matches CreationCommandName: a degenerate ellipse is reported as line creation.
                if (Accuracy.LengthIsZero(MinorAxis.Magnitude) || Accuracy.LengthIsZero(MajorAxis.Magnitude))
                {
                    return SketchCommandType.CreateLine;
                }
                else
                {
                    return SketchCommandType.CreateEllipse;
                }
            }
        }

        /// <summary>
        /// Create UI dimensions for the creation
        /// </summary>
        protected override void InitializeCreationDimensions()
        {
            RemoveSketchDimensions();
            if (CurrentState == 1)
            {
                // State 1 offers a length from the center and an angle for the first axis, then
                // moves keyboard focus into them.
                CreationDimensions.Add(new SketchDimension(this, Window.RootUIObject)
                {
                    Geometry = new ShortestDistanceUIDimensionGeometry(StartVertex, true)
                });
                CreationDimensions.Add(new SketchAngleDimension(this, Window.RootUIObject, StartVertex, SketchDimensionHelper.DefaultReferenceAngle(this)));
                Window.RootUIObject.AdvanceFocus();
            }
            else if (CurrentState == 2)
            {
                // The minor dimension needs a defined first axis direction, so nothing is added
                // when its end coincides with the center.
                if (StartVertex != Vertices[1])
                {
                    // These are added straight to the root UI object rather than to
                    // CreationDimensions.
                    Window.RootUIObject.Add(CreateAutoExtrudeDimension());
                    // Measures the shortest distance to the line through the center along the
                    // first axis, which is the perpendicular offset of the third pick.
                    SketchDimension minorDimension = new SketchDimension(this, Window.RootUIObject)
                    {
                        Geometry = new ShortestDistanceUIDimensionGeometry(new Line(StartVertex, (Vertices[1] - StartVertex).Direction), true)
                    };
                    Window.RootUIObject.Add(minorDimension);
                    Window.RootUIObject.AdvanceFocus();
                }
            }
        }

        /// <summary>
        /// Show all creation dimensions on the created curves.
        /// </summary>
        protected override SketchDragContext ShowCreatedCurveDimensions(IList<ISketchCurve> createdCurves)
        {
            // Only a single ellipse result gets ellipse-specific dimensions. Anything else, such
            // as a line from a zero axis, falls back to the base handling.
            if (createdCurves.Count == 1 && createdCurves[0].TrimmedCurve.IsGeometry<IEllipse>())
            {
                SketchDragContext dragContext = new SketchDragContext(createdCurves, SectionPlane);

                SketchCurveEllipseDimension.SetupEllipseDimensions(this.Window, createdCurves[0], dragContext);

                return dragContext;
            }
            return base.ShowCreatedCurveDimensions(createdCurves);
        }

        /// <summary>
        /// Override which type of dimension is shifted by the user
        /// </summary>
        protected override ShiftDimensionModes ShiftDimensionMode
        {
            get
            {
                // Dimension shifting applies to all dimension types only while the center is being
                // picked.
                if (CurrentState == 0)
                {
                    return ShiftDimensionModes.All;
                }
                else
                {
                    return ShiftDimensionModes.None;
                }
            }
        }

        /// <returns>Always returns true</returns>
        protected override bool CreatesClosedCurves => true;
    }
}
