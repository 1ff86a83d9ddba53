/*
 * Implements an interactive tool that turns selected beams about their length and shifts their
 * profile anchor. It does this through drag handles and by orienting toward a preselected plane,
 * cylinder, circle or axis. OrientBeamTool owns a lazily created OrientBeamWorkflowManager, which
 * forwards mouse, drag, render, escape and handle requests to whichever IOrientBeamUIStateHandle
 * is current. Enabling the tool enables the manager, which enters a fresh
 * OrientBeamToolInitialState; that state registers tool-guide command handlers, a selection
 * post-filter and a preselection listener on Enter and removes them on Exit. All edits go through
 * session commands, and a tentative hover orientation is aborted when the preselection goes away
 * or completed by a click.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.SessionCore;
using OblaLio.UICommands;

namespace OblaLio.UserInterface
{
    class OrientBeamTool : Tool, IHasToolHints, ITreeHandler, IToolGuide, ICustomizePickboxRadialMenu
    {
        #region Constructors
        public OrientBeamTool(IInteractionWindow window)
            : base(window)
        {
            // Picks are limited to the basic and beam filters; the delegate returns true in sticky
            // mode, and otherwise only while neither SelectedHandle nor FocusedHandle is set.
            PickBoxFilter pf = PickBoxFilter.Basic | PickBoxFilter.Beam;
            PickboxPlugin.RegisterStandardPickboxPlugin(this, pf, delegate (bool isSticky) { return ((isSticky) ? true : SelectedHandle == null && FocusedHandle == null); });
        }
        #endregion Constructors

        #region Fields
        OrientBeamWorkflowManager workflowManager;
        #endregion Fields

        #region Properties

        public OrientBeamWorkflowManager WorkflowManager
        {
            get
            {
                // The manager is built on first access rather than in the constructor, so Window
                // and Session must already be usable when any member first touches
                // WorkflowManager.
                if (workflowManager == null)
                {
                    workflowManager = new OrientBeamWorkflowManager(Window, this, Session);
                }
                return workflowManager;
            }
        }

        public override bool IsEnabled
        {
            get
            {
                return base.IsEnabled;
            }
            set
            {
                // Repeated assignments of the same value return early, so the manager is toggled,
                // and its state entered or exited, only on a real change.
                if (value == IsEnabled)
                {
                    return;
                }
                // The manager is toggled before the base flag changes, so while it enters or exits
                // its state the tool still reports the old IsEnabled value.
                EnableHandler(WorkflowManager, value);
                base.IsEnabled = value;
            }
        }

        public override ToolSectionRequirement SectionRequirement
        {
            get { return ToolSectionRequirement.None; }
        }

        public override SectionMode SupportedModes
        {
            get
            {
                // The tool is offered with no section active and in body and sketch section modes.
                return SectionMode.None | SectionMode.Body | SectionMode.Sketch;
            }
        }
        #endregion Properties

        #region Methods

        /// <summary>
        /// Gets the beams that are associated with the current selection.
        /// </summary>
        /// <param name="context">The interaction context.</param>
        public static ICollection<IBeam> GetSelectedBeams(IInteractionContext context)
        {
            // Empty input yields the shared empty collection rather than null, so callers such as
            // SetupHandles can iterate and read Count without null checks.
            if (context == null)
            {
                return EmptyCollection<IBeam>.Default;
            }

            ICollection<IEvaluation> selection = context.Selection;
            if ((selection == null) || (selection.Count < 1))
            {
                return EmptyCollection<IBeam>.Default;
            }

            return BeamReferenceHelper.GetBeamsFromEvals(selection);
        }

        public override bool CancelInteraction()
        {
            // The base cancellation runs first and the current state's escape handling always runs
            // afterwards; the result is true if either of them handled the cancel.
            bool res = base.CancelInteraction();
            if (WorkflowManager.ProcessEscape())
                res = true;
            return res;
        }

        /// <summary>
        /// Tree clicks are never consumed here, so the tree keeps its normal click behaviour while
        /// the tool is active.
        /// </summary>
        bool ITreeHandler.TreeClicked(IEvaluation obj)
        {
            return false;
        }

        #endregion Methods

        #region IHasToolHints, ITreeHandler, IToolGuide

        string IHasToolHints.Hint
        {
            get
            {
                return Properties.Resources.CaeOrientBeamStatusMessage;
            }
        }

        #endregion

        #region ICustomizePickboxRadialMenu Members

        AllowedPickboxSelectionModeFlags ICustomizePickboxRadialMenu.SupportedSelectionModes
        {
            get
            {
                // The pickbox radial menu offers only the body, face and edge selection modes.
                return AllowedPickboxSelectionModeFlags.Body
                    | AllowedPickboxSelectionModeFlags.Face
                    | AllowedPickboxSelectionModeFlags.Edge;
            }
        }

        #endregion

        public override bool Locked
        {
            get
            {
                return base.Locked;
            }
        }

        public override void InitializeToolGuideDialog(IToolGuideDialog dialog)
        {
            base.InitializeToolGuideDialog(dialog);
            // Buttons from the interaction handler are added after the base ones, and only when
            // that handler implements IToolGuide.
            IToolGuide guide = InteractionHandler as IToolGuide;
            if (guide != null)
            {
                guide.InitializeToolGuideDialog(dialog);
            }
        }

        protected override void ResetHandles()
        {
            // Both handle methods defer to the current state, so they need the manager to have
            // entered a state, which first happens when it is enabled.
            WorkflowManager.ResetHandles();
        }

        protected override void SetupHandles()
        {
            WorkflowManager.SetupHandles();
        }

        override protected void OnDragStart(object sender, EventArgs eventArgs)
        {
            // A ruler dimension scheme is rebuilt only when there is none yet or its curve differs
            // from the dragged handle's ruler curve; repeated drags along the same curve keep the
            // existing scheme.
            TrackTransformHandle handle = sender as TrackTransformHandle;
            if (handle != null)
            {
                if (dimScheme == null || !RulerDimensioningScheme.CurvesAreEquivalent(dimScheme.Curve, handle.GetCurveForRuler()))
                {
                    RemoveRulerDimension();
                    CreateDimScheme(handle);
                }
            }

            base.OnDragStart(sender, eventArgs);
        }

        override protected void OnDragged(object sender, DragEventArgs eventArgs)
        {
            // The base drag handling runs first, so the current state reads the handle
            // transformation only after the base class has processed the drag.
            base.OnDragged(sender, eventArgs);
            WorkflowManager.OnDragged(sender, eventArgs);
        }

        #region Orient Workflow Manager

        /// <summary>
        /// Holds the active UI state and forwards every input, render and tool-guide call to it;
        /// swapping states through MoveToState changes the tool's behaviour without touching
        /// OrientBeamTool.
        /// </summary>
        public class OrientBeamWorkflowManager : AbstractMouseInteractionHandler, IToolGuide, ICustomRender, IOrientBeamWorkflowManager
        {

            IOrientBeamUIStateHandle currentState;
            IOrientBeamUIStateHandle previousState;
            OrientBeamTool tool;
            /// <summary>
            /// The last pick; the initial state clears it on Enter, and escape clears it and
            /// reports that escape was handled.
            /// </summary>
            IDerivedPointGeometry pick;
            private readonly ISession _session;

            public OrientBeamWorkflowManager(IInteractionWindow window, OrientBeamTool tool, ISession session)
                : base(window)
            {
                _session = session;
                this.tool = tool;
            }

            #region IOrientWorkflowManager

            public void OnDragged(object sender, DragEventArgs eventArgs)
            {
                CurrentState.OnDragged(sender, eventArgs);
            }

            public void ResetHandles()
            {
                CurrentState.ResetHandles();
            }

            public void SetupHandles()
            {
                CurrentState.SetupHandles();
            }

            public OrientBeamTool Tool
            {
                get { return tool; }
            }

            #endregion

            #region AbstractMouseInteractionHandler

            public override bool IsEnabled
            {
                get
                {
                    return base.IsEnabled;
                }
                set
                {
                    // wasEnabled is read before the base setter runs so three cases can be told
                    // apart: disabling exits the current state, re-enabling an enabled manager
                    // replaces the state through MoveToState, and enabling from disabled enters a
                    // new initial state directly.
                    bool wasEnabled = base.IsEnabled;
                    base.IsEnabled = value;
                    if (!value)
                    {
                        CurrentState.Exit(this);
                        return;
                    }
                    if (wasEnabled)
                    {
                        MoveToState(new OrientBeamToolInitialState(Window, _session));
                        return;
                    }
                    // The current state was already exited on disable, so it is not exited again.
                    IOrientBeamUIStateHandle initialState = new OrientBeamToolInitialState(Window, _session);
                    // The disabled state object is kept as PreviousState even though it has
                    // already been exited.
                    PreviousState = CurrentState;
                    CurrentState = initialState;
                    initialState.Enter(this);
                }
            }

            public IDerivedPointGeometry Pick
            {
                get { return pick; }
                set { pick = value; }
            }

            /// <summary>
            /// Each mouse callback below passes its arguments unchanged to the current state; which
            /// of them does anything is decided entirely by that state.
            /// </summary>
            public override void Click(ILine cursorRay)
            {
                (CurrentState).Click(cursorRay);
            }

            public override void MouseDown(ILine cursorRay)
            {
                (CurrentState).MouseDown(cursorRay);
            }

            public override bool MouseMoved(ILine cursorRay)
            {
                return (CurrentState).MouseMoved(cursorRay);
            }

            public override bool AbortMouseOperation()
            {
                return (CurrentState).AbortMouseOperation();
            }

            public override bool DoubleClick(MouseEventArgs e)
            {
                return (CurrentState).DoubleClick(e);
            }

            public override void EndDrag(ILine cursorRay)
            {
                (CurrentState).EndDrag(cursorRay);
            }

            public override void StartClick(ILine cursorRay)
            {
                (CurrentState).StartClick(cursorRay);
            }

            public override void OnMouseMove(MouseHandlerEventArgs eventArgs, ICursorRay cursorRay)
            {
                ((IMouseHandler)CurrentState).OnMouseMove(eventArgs, cursorRay);
            }

            /// <summary>
            /// Both rendering overloads defer to the current state, so what is drawn follows the
            /// state.
            /// </summary>
            public override ICollection<Point3D[]> GetRendering(IGraphics render, double pixelSize)
            {
                return ((IInteractionHandler)CurrentState).GetRendering(render, pixelSize);
            }

            public override ICollection<Point3D[]> GetRendering(IGraphics render, double pixelSize, out LineAppearance renderingType)
            {
                return ((IInteractionHandler)CurrentState).GetRendering(render, pixelSize, out renderingType);
            }
            #endregion

            #region Properties
            /// <summary>
            /// Selection permissions are read live from the current state, so they change whenever
            /// MoveToState swaps states.
            /// </summary>
            public bool AllowBodySelection
            {
                get
                {
                    return CurrentState.AllowBodySelection;
                }
            }

            public bool AllowSketchSelection
            {
                get
                {
                    return CurrentState.AllowSketchSelection;
                }
            }

            public IOrientBeamUIStateHandle CurrentState
            {
                get
                {
                    return currentState;
                }
                set
                {
                    currentState = value;
                }
            }

            public IOrientBeamUIStateHandle PreviousState
            {
                get
                {
                    return previousState;
                }
                set
                {
                    previousState = value;
                }
            }

            public void MoveToState(IOrientBeamUIStateHandle newState)
            {
                // A null current state is tolerated so the first transition needs no prior state;
                // the old state exits before the new one enters, and Enter runs last, after
                // CurrentState already refers to the new state.
                if (CurrentState != null)
                {
                    CurrentState.Exit(this);
                }
                PreviousState = CurrentState;
                CurrentState = newState;
                newState.Enter(this);
            }

            public override bool ProcessEscape()
            {
                // Escape handling belongs entirely to the current state; the initial state aborts
                // the running session command here.
                return CurrentState.ProcessEscape();
            }
            #endregion
            #region ICustomRender Members

            public bool Render(IGraphics render, double pixelSize, bool highLight)
            {
                return ((ICustomRender)CurrentState).Render(render, pixelSize, highLight);
            }

            #endregion

            #region IToolGuide Members

            public void InitializeToolGuideDialog(IToolGuideDialog dialog)
            {
                // States that do not implement IToolGuide add no buttons; the initial state adds
                // the two selection-mode buttons.
                IToolGuide toolGuide = CurrentState as IToolGuide;
                if (toolGuide != null)
                {
                    toolGuide.InitializeToolGuideDialog(dialog);
                }
            }

            public bool Locked
            {
                get { return false; }
            }

            public event EventHandler Reset;

            public void OnReset()
            {
                if (Reset != null)
                    Reset(this, EventArgs.Empty);
            }

            #endregion

        }

        #endregion

        #region OrientToolInitialState

        /// <summary>
        /// The state used while the tool is enabled: it builds drag handles for the selected beams,
        /// applies rotation and anchor commands from drags, and, in alternate selection mode,
        /// orients beams toward whatever geometry is preselected.
        /// </summary>
        public class OrientBeamToolInitialState : AbstractMouseInteractionHandler, IToolGuide, IOrientBeamUIStateHandle, ISelectionPostFilter
        {
            /// <summary>
            /// Assigned in Enter, so any method that reaches manager.Tool requires Enter to have
            /// run first.
            /// </summary>
            IOrientBeamWorkflowManager manager;
            private readonly ISession _session;
            /// <summary>
            /// Set once a hover orientation command has been applied; it tells TryOrientToObject
            /// that a tentative command may need aborting when the preselection or selection mode
            /// changes.
            /// </summary>
            bool commandApplied = false;

            public OrientBeamToolInitialState(IInteractionWindow window, ISession session)
                : base(window)
            {
                _session = session;
            }

            /// <summary>
            /// Resets all the handles and their offsets.
            /// </summary>
            public void ResetHandles()
            {
                // The handles are rebuilt from scratch for the current selection instead of being
                // moved, and the scenes are then redrawn.
                manager.Tool.RemoveHandles();
                SetupHandles();
                Window.UpdateScenes();
            }

            public override void OnMouseMove(MouseHandlerEventArgs eventArgs, ICursorRay cursorRay)
            {
                // Each mouse move re-evaluates the hover orientation, so the beams follow the
                // preselection as the cursor moves.
                TryOrientToObject();
            }

            public void OnDragged(object sender, DragEventArgs eventArgs)
            {
                BeamOrientHandle beamOrientHandle = sender as BeamOrientHandle;
                if (beamOrientHandle != null)
                {
                    double angle = 0;
                    ILine axis;
                    // When the rotation axis points opposite to the handle's own axis, the angle
                    // is re-expressed about the handle axis: 0.5 rad about the reversed axis
                    // becomes 2π − 0.5 ≈ 5.78 rad, which is then applied to all selected beams.
                    if (beamOrientHandle.Transformation.RotationElement.TryGetRotation(out axis, out angle))
                    {
                        var direction = axis.Direction;
                        if (direction.IsOppositeTo(beamOrientHandle.Axis.Direction))
                        {
                            angle = (2 * Math.PI) - angle;
                        }
                        var beams = GetSelectedBeams(CurrentContext);
                        Window.Session.ApplyCommand(new OrientBeamsCommand(beams, angle));
                    }
                }

                BeamAxisHandle beamAxisHandle = sender as BeamAxisHandle;
                Vector? offset = null;
                var isY = false;
                var negate = false;
                // Only X and Y axis handles move the anchor; Z handles are skipped, and negate
                // records whether the translation runs against the handle's track.
                if (beamAxisHandle != null && beamAxisHandle.HandleAxis != HandleAxis.Z)
                {
                    isY = (beamAxisHandle.HandleAxis == HandleAxis.Y);
                    offset = beamAxisHandle.Transformation.Translation;
                    negate = offset.Value.Direction.IsOppositeTo(beamAxisHandle.LinearTrack.Direction);
                }
                if (offset != null)
                {
                    var beams = GetSelectedBeams(CurrentContext);
                    Window.Session.ApplyCommand(new ModifyAnnotationCommand(Window, delegate (ModifyAnnotationCommand cmd)
                    {
                        if ((beams == null) || (beams.Count == 0))
                        {
                            return;
                        }
                        foreach (var beam in beams)
                        {
                            // The sign flips the translation length: a translation of magnitude
                            // 0.003 along the track gives delta −0.003, and one against the track
                            // gives +0.003; a Y handle passes it as the second anchor coordinate
                            // and an X handle as the first, for every selected beam.
                            double delta = negate ? offset.Value.Magnitude : -offset.Value.Magnitude;
                            if (isY)
                            {
                                BeamHelper.ChangeAnchorLocation(beam, 0, delta);
                            }
                            else
                            {
                                BeamHelper.ChangeAnchorLocation(beam, delta, 0);
                            }
                        }
                    }, GeometryContextCommand.BuildCommandName(CreateBeamsCommand.OrientBeamProfileCommandName, CreateBeamsCommand.OrientBeamProfilesCommandName, beams.Count)
                    ));

                    // After the anchor command, the dimension for the dragged beam is recreated
                    // and activated, unless its handle is read-only or has no beam.
                    if (beamAxisHandle.Beam != null && !beamAxisHandle.MakeReadOnly)
                    {
                        BeamUIDimension.TryCreateAndActivate(this.Window,
                            beamAxisHandle.Beam,
                            beamAxisHandle.HandleAxis,
                            dimHorizontalSetValue,
                            dimVerticalSetValue);
                    }
                }

                // Every other axis handle is replaced by a copy built from its beam's current
                // center and frame. Replacements are collected first so the Handles collection is
                // not changed while it is enumerated, and handles whose copy cannot be built stay
                // as they are.
                List<IInteractionHandler> handlesToRemove = new List<IInteractionHandler>();
                List<IInteractionHandler> handlesToAdd = new List<IInteractionHandler>();
                foreach (IInteractionHandler handle in manager.Tool.Handles)
                {
                    if (handle == beamAxisHandle)
                    {
                        continue;
                    }
                    BeamAxisHandle ah = handle as BeamAxisHandle;
                    if (ah == null)
                    {
                        continue;
                    }
                    BeamAxisHandle copy = CreateRefreshedCopy(ah);
                    if (copy != null)
                    {
                        handlesToRemove.Add(handle);
                        handlesToAdd.Add(copy);
                    }
                }
                foreach (IInteractionHandler h in handlesToRemove)
                {
                    manager.Tool.RemoveHandle(h);
                }
                foreach (IInteractionHandler h in handlesToAdd)
                {
                    manager.Tool.AddHandle(h);
                }

                Window.UpdateScenes();
            }

            static ILine GetTrackForDirection(Point3D center, IFrame sectionFrame, HandleAxis axis)
            {
                // The track is a line through the center along one section-frame axis; any value
                // other than Y or Z falls back to DirX.
                switch (axis)
                {
                    case HandleAxis.Y:
                        return new Line(center, sectionFrame.DirY);
                    case HandleAxis.Z:
                        return new Line(center, sectionFrame.DirZ);
                    default:
                        return new Line(center, sectionFrame.DirX);
                }
            }

            /// <summary>
            /// creates a "clone" of the existing axis handle with new direction (to update CT end-direction which has been changed when moving the beam)
            /// </summary>
            static BeamAxisHandle CreateRefreshedCopy(BeamAxisHandle input)
            {
                // Returns null when the beam, its center point for the handle's axis, or its
                // section frame is missing, which tells the caller to keep the old handle; the
                // copy keeps the axis, read-only flag, beam and the 0.002 size used in
                // SetupHandles.
                var beam = input.Beam;
                if (beam == null)
                {
                    return null;
                }
                var cp = BeamUIDimension.GetBeamCenterPoint(beam, input.HandleAxis);
                if (!cp.HasValue)
                {
                    return null;
                }
                var sectionFrame = beam.SectionFrame;
                if (sectionFrame == null)
                {
                    return null;
                }
                var track = GetTrackForDirection(cp.Value, sectionFrame, input.HandleAxis);
                return new BeamAxisHandle(input.Window, null, cp.Value, track,
                    0.002, input.HandleAxis, input.MakeReadOnly, beam);
            }

            public void SetupHandles()
            {
                // Beams without a section frame or center point are skipped and never count as
                // first. The first valid beam gets the rotation circle, the flip handle along
                // DirZ, and editable Y and X axis handles at its center. Each later valid beam
                // gets only a read-only Z handle at its frame origin and a read-only Y handle at
                // its center.
                ICollection<IBeam> beams = GetSelectedBeams(CurrentContext);
                var firstValid = true;
                foreach (var beam in beams)
                {
                    var sectionFrame = beam.SectionFrame;
                    if (sectionFrame == null)
                    {
                        continue;
                    }
                    var sp = BeamUIDimension.GetBeamCenterPoint(beam, HandleAxis.X);
                    if (sp == null)
                    {
                        continue;
                    }
                    if (firstValid)
                    {
                        manager.Tool.AddHandle(new BeamOrientHandle(Window,
                        new Circle(sectionFrame.Origin, sectionFrame.DirY, -sectionFrame.DirX, 0.002), null, HandleAxis.Z));

                        manager.Tool.AddHandle(new BeamFlipHandle(Window, null, sectionFrame.Origin, new Line(sectionFrame.Origin, sectionFrame.DirZ), 0.002, HandleAxis.Z));

                        manager.Tool.AddHandle(new BeamAxisHandle(Window, null, sp.Value,
                            GetTrackForDirection(sp.Value, sectionFrame, HandleAxis.Y),
                            0.002, HandleAxis.Y, false, beam));

                        manager.Tool.AddHandle(new BeamAxisHandle(Window, null, sp.Value,
                            GetTrackForDirection(sp.Value, sectionFrame, HandleAxis.X),
                            0.002, HandleAxis.X, false, beam));

                        firstValid = false;
                        continue;
                    }
                    manager.Tool.AddHandle(new BeamAxisHandle(Window, null, sectionFrame.Origin, GetTrackForDirection(sectionFrame.Origin, sectionFrame, HandleAxis.Z),
                            0.002, HandleAxis.Z, true, beam));

                    manager.Tool.AddHandle(new BeamAxisHandle(Window, null, sp.Value,
                            GetTrackForDirection(sp.Value, sectionFrame, HandleAxis.Y), 0.002,
                            HandleAxis.Y, true, beam));
                }
            }

            /// <summary>
            /// add true registers and false unregisters, and Enter and Exit call it in pairs, so
            /// the tool-guide commands respond only while this state is active.
            /// </summary>
            void SetCommandHandlers(bool add)
            {
                UICommandHelper.SetCommandHandlers("ToolGuideOrientBeamTo", ToolGuideOrientBeamTo_Execute,
                    ToolGuideOrientBeamTo_Update, add);
                UICommandHelper.SetCommandHandlers("ToolGuideOrientBeamNormalSelect",
                    ToolGuideOrientBeamNormalSelect_Execute,
                    ToolGuideOrientBeamNormalSelect_Update, add);
            }

            public void InitializeToolGuideDialog(IToolGuideDialog dialog)
            {
                // The normal-select button is added before the orient-to button.
                dialog.AddButton(UICommandManager.Instance.GetUICommand("ToolGuideOrientBeamNormalSelect"));
                dialog.AddButton(UICommandManager.Instance.GetUICommand("ToolGuideOrientBeamTo"));
            }

            void ToolGuideOrientBeamTo_Execute(object sender, UICommandEventArgs e)
            {
                if (!IsActive)
                {
                    return;
                }
                // Alternate selection mode makes IsValid accept orientation targets and lets
                // TryOrientToObject rotate beams toward the preselection.
                Window.NextSelectionAlt = true;
            }

            void ToolGuideOrientBeamTo_Update(object sender, EventArgs e)
            {
                // needs update, as handles are destroyed when the Program window loses focus, and the button becomes inactive
                if (!IsActive)
                {
                    return;
                }
                // Text and hint are taken from the "ToolGuideOrientTo" command when it exists; the
                // button is enabled only with at least one selected beam and is checked while
                // alternate mode is on.
                UICommand cmd = (UICommand)sender;
                UICommand toolguideCopyCmd = UICommandManager.Instance.GetUICommand("ToolGuideOrientTo");
                if (toolguideCopyCmd != null)
                {
                    cmd.Text = toolguideCopyCmd.Text;
                    cmd.Hint = toolguideCopyCmd.Hint;
                }
                var beams = GetSelectedBeams(CurrentContext);

                cmd.Enabled = (beams != null && beams.Count > 0);
                cmd.Checked = Window.NextSelectionAlt;
            }

            void ToolGuideOrientBeamNormalSelect_Execute(object sender, UICommandEventArgs e)
            {
                if (!IsActive)
                {
                    return;
                }
                Window.NextSelectionAlt = false;
            }

            void ToolGuideOrientBeamNormalSelect_Update(object sender, EventArgs e)
            {
                // needs update, as handles are destroyed when the Program window loses focus, and the button becomes inactive
                if (!IsActive)
                {
                    return;
                }
                UICommand cmd = (UICommand)sender;
                // Text and hint are taken from "ToolGuideTransformSelect" when it exists; this
                // button is always enabled and is checked exactly when the orient-to button is
                // not, so the two act as a pair.
                UICommand toolguideSelectCmd = UICommandManager.Instance.GetUICommand("ToolGuideTransformSelect");
                if (toolguideSelectCmd != null)
                {
                    cmd.Text = toolguideSelectCmd.Text;
                    cmd.Hint = toolguideSelectCmd.Hint;
                }

                cmd.Enabled = true;
                cmd.Checked = !Window.NextSelectionAlt;
            }


            public bool Locked
            {
                get { return false; }
            }

            public event EventHandler Reset;

            public void ResetToolGuide()
            {
                if (Reset != null)
                    Reset(this, EventArgs.Empty);
            }

            /// <summary>
            /// Acts as the selection post-filter: a null target is accepted, alternate mode accepts
            /// only objects that yield an orientation direction, and normal mode accepts only
            /// objects that resolve to a beam; the preselection flag does not affect the result.
            /// </summary>
            public bool IsValid(IEvaluation target, bool preselection)
            {
                if (target == null)
                {
                    return true;
                }
                if (Window.NextSelectionAlt)
                {
                    Direction direction;
                    Point3D rootdir;
                    bool isaxis;
                    return TryGetOrientFromObject(target, out direction, out rootdir, out isaxis);
                }
                return (BeamReferenceHelper.GetBeamFromEval(target) != null);
            }

            public bool? PreselectionWhileDragging
            {
                get
                {
                    return false;
                }
            }

            /// <summary>
            /// Sources are tried in order and the first match wins: a plane gives its normal and
            /// origin; a cylinder or circle gives its axis direction and origin with isaxis set; an
            /// axis line gives only its direction, leaving rootdir undefined. With no match the
            /// outputs keep their zero or undefined defaults.
            /// </summary>
            private bool TryGetOrientFromObject(IEvaluation eval, out Direction direction, out Point3D rootdir, out bool isaxis)
            {
                direction = Direction.Zero;
                isaxis = false;
                rootdir = Point3D.UnDefined;

                IPlane plane = PlaneFactory.GetPlaneFromObject(eval);
                if (plane != null)
                {
                    direction = plane.DirZ;
                    rootdir = plane.Origin;
                    return true;
                }
                IHasGeometry hasGeom = NominalHelper.GetHasGeometry<IGeometry>(eval);

                if (hasGeom != null)
                {
                    if (hasGeom.IsGeometry<ICylinder>())
                    {
                        ICylinder c = hasGeom.GetGeometry<ICylinder>();
                        rootdir = c.Origin;
                        direction = c.DirZ;
                        isaxis = true;
                        return true;
                    }
                    if (hasGeom.IsGeometry<ICircle>())
                    {
                        ICircle c = hasGeom.GetGeometry<ICircle>();
                        rootdir = c.Origin;
                        direction = c.DirZ;
                        isaxis = true;
                        return true;
                    }
                }

                ILine line = LineFactory.GetAxisFromObject(eval);
                if (line != null)
                {
                    direction = line.Direction;
                    return true;
                }

                return false;
            }

            private bool TryOrientToObject()
            {
                var preselection = CurrentContext.Preselection;
                var beams = GetSelectedBeams(CurrentContext);
                var res = false;
                // Without a preselection, or outside alternate mode, no orientation is applied; a
                // tentative command from an earlier hover is aborted only if the session's current
                // command is still a ModifyAnnotationCommand.
                if (preselection == null || !Window.NextSelectionAlt)
                {
                    if (commandApplied)
                    {
                        if (_session.CurrentCommand is ModifyAnnotationCommand)
                        {
                            using (new SetFlag(SetSelectionCommand.SuspendValidation, true))
                            {
                                // AbortCommand should not set back selection to the selection state before last command. It is necessary for resetting the the beam selection. CAE-1145
                                var altMode = Window.NextSelectionAlt;
                                _session.AbortCommand();
                                CurrentContext.Selection = CollectionHelper.ConvertAll<IBeam, IEvaluation>(beams);
                                ResetHandles();
                                commandApplied = false;
                                //Reset alternate selection mode - it may be turned on when user press alt button
                                if (!ModifierKeyHelper.IsPressed(Keys.Alt))
                                {
                                    Window.NextSelectionAlt = altMode;
                                }
                            }
                        }
                    }
                    return false;
                }
                // A new command is applied on each qualifying call; the delegate does nothing when
                // the preselection gives no direction or no beams are selected.
                Window.Session.ApplyCommand(new ModifyAnnotationCommand(Window, delegate (ModifyAnnotationCommand cmd)
                {
                    Direction direction;
                    bool isaxis = false;
                    Point3D rootdir;
                    if (!TryGetOrientFromObject(preselection, out direction, out rootdir, out isaxis))
                    {
                        return;
                    }
                    if (beams.Count == 0)
                    {
                        return;
                    }

                    foreach (IBeam beam in beams)
                    {
                        IFrame beamFrame = beam.SectionFrame;
                        Direction adjustedDirection = direction;
                        // For a cylinder or circle, the target becomes the unit vector from the
                        // axis to the beam's first end point. The axis origin is projected onto
                        // the plane through that point normal to the axis, so the beam's profile
                        // is turned to face radially away from the axis; only the first end point
                        // is used.
                        if (isaxis)
                        {
                            foreach (IBeamPoint point in beam.GetEndPoints())
                            {
                                Point3D p1 = point.Point;
                                rootdir = new Plane(p1, adjustedDirection).ProjectPoint(rootdir).Point;
                                Vector v = (p1 - rootdir);
                                v = v / v.Magnitude;
                                adjustedDirection = new Direction(v);
                                break;
                            }
                        }

                        // A beam whose DirZ is parallel to the target cannot be turned toward it
                        // and is left as is. Otherwise the target's DirZ component is removed; for
                        // example, target (1,0,1) with DirZ (0,0,1) leaves (1,0,0) in the section
                        // plane, and the clockwise angle from DirY to it, viewed along DirZ, is
                        // added to the orientation.
                        if (!beamFrame.DirZ.IsParallelTo(adjustedDirection))
                        {
                            Direction project = adjustedDirection.RemoveComponent(beamFrame.DirZ);
                            if (!project.IsZero)
                            {
                                double angle = 0;
                                if (Vector.TryGetAngleClockwiseViewedInDir(beamFrame.DirY, project,
                                    beamFrame.DirZ, out angle))
                                {
                                    var orient = beam.Orientation + angle;
                                    // res turns true as soon as any beam's orientation is changed.
                                    beam.Orientation = AngleHelper.ClampMin(orient, 0); // clamp in case of negative angle
                                    res = true;
                                }
                            }
                        }
                    }

                }, GeometryContextCommand.BuildCommandName(CreateBeamsCommand.OrientBeamProfileCommandName,
                    CreateBeamsCommand.OrientBeamProfilesCommandName, beams.Count)
                ));

                // Handles are rebuilt to match the new orientation, and commandApplied is set even
                // when no beam changed so a later call can abort the command; the return value
                // reports only whether a beam was turned.
                ResetHandles();
                commandApplied = true;
                return res;
            }

            /// <summary>
            /// The vertical dimension passes false and the horizontal one true, with the same
            /// sender and event data, to change the anchor of every selected beam.
            /// </summary>
            private void dimVerticalSetValue(object sender, UIDimension.DimensionChangedEventArgs e)
            {
                ICollection<IBeam> beams = GetSelectedBeams(CurrentContext);
                BeamUIDimension.ChangeBeamsAnchorLocation(false, sender, e, beams);
            }
            private void dimHorizontalSetValue(object sender, UIDimension.DimensionChangedEventArgs e)
            {
                ICollection<IBeam> beams = GetSelectedBeams(CurrentContext);
                BeamUIDimension.ChangeBeamsAnchorLocation(true, sender, e, beams);
            }

            private void ProcessClick(ILine cursorRay)
            {
                // All beam dimensions under the root UI object are removed before the click is
                // interpreted, so at most the one reactivated below remains.
                new UIObjectCollection<BeamUIDimension>(Window.RootUIObject).Clear();
                // if we have an active axis handle then activate it.
                if ((manager.Tool.SelectedHandle != null) && !Window.NextSelectionAlt)
                {
                    BeamAxisHandle beamAxisHandle = manager.Tool.SelectedHandle as BeamAxisHandle;
                    if (beamAxisHandle != null && !beamAxisHandle.MakeReadOnly)
                    {
                        manager.Tool.FocusedHandle = manager.Tool.SelectedHandle;
                        if (beamAxisHandle.Beam != null)
                        {
                            BeamUIDimension.TryCreateAndActivate(Window,
                                beamAxisHandle.Beam,
                                beamAxisHandle.HandleAxis,
                                dimHorizontalSetValue,
                                dimVerticalSetValue);
                        }

                        return;
                    }
                }
                // A successful orientation leaves alternate mode and completes the session
                // command; otherwise the click falls through to ordinary selection handling.
                if (TryOrientToObject())
                {
                    Window.NextSelectionAlt = false;
                    Window.Session.CompleteCommand();
                    return;
                }

                Window.HandleSelection();
            }

            #region IOrintToolInteractionHandleHandler
            public void Enter(IOrientBeamWorkflowManager manager)
            {
                // Handlers, the post-filter and the preselection subscription are all undone in
                // Exit; Exit leaves manager and Pick unchanged.
                SetCommandHandlers(true);
                this.manager = manager;
                Window.PushSelectionPostFilter(this, true);
                Window.PreselectionChanged += Window_PreselectionChanged;
                manager.Pick = null;
            }

            public void Exit(IOrientBeamWorkflowManager manager)
            {
                SetCommandHandlers(false);
                Window.PopSelectionPostFilter(this, true);
                Window.PreselectionChanged -= Window_PreselectionChanged;
            }

            private void Window_PreselectionChanged(object sender, EventArgs e)
            {
                // Preselection changes are ignored unless this window is the active interaction
                // window.
                if (Window != InteractionWindow.ActiveWindow)
                    return;
                TryOrientToObject();
            }

            /// <summary>
            /// Drag end and mouse down do nothing here, since drag effects arrive through
            /// OnDragged.
            /// </summary>
            public override void EndDrag(ILine cursorRay)
            {
            }

            public override void MouseDown(ILine cursorRay)
            {
            }

            public override bool ProcessEscape()
            {
                // Escape always aborts the session's current command, and reports the escape as
                // handled only when it also cleared a pending pick.
                _session.AbortCommand();
                if (manager.Pick != null)
                {
                    manager.Pick = null;
                    return true;
                }
                return false;
            }

            public bool Refresh()
            {
                ApplyCommand();
                return true;
            }

            void TryAbort()
            {
            }

            bool ApplyCommand()
            {
                return false;
            }

            bool CompleteCommand()
            {
                return ApplyCommand() && Window.Session.CompleteCommand();
            }

            #endregion

            #region IMouseHandler Members

            /// <summary>
            /// Reports no handling; hover work happens in OnMouseMove instead.
            /// </summary>
            public override bool MouseMoved(ILine cursorRay)
            {
                return false;
            }

            /// <summary>
            /// StartClick and Click both route to ProcessClick.
            /// </summary>
            public override void StartClick(ILine cursorRay)
            {
                ProcessClick(cursorRay);
            }

            public override void Click(ILine cursorRay)
            {
                ProcessClick(cursorRay);
            }

            #endregion

            #region IOrientToolUIStateHandle
            /// <summary>
            /// The state refuses handle messages and body and sketch selection; the manager's
            /// AllowBodySelection and AllowSketchSelection return these values.
            /// </summary>
            public bool CanAcceptHandleMessages
            {
                get { return false; }
            }

            public bool AllowBodySelection
            {
                get
                {
                    return false;
                }
            }

            public bool AllowSketchSelection
            {
                get
                {
                    return false;
                }
            }
            #endregion

            #region ICustomRender Members

            /// <summary>
            /// This state draws nothing of its own and reports false.
            /// </summary>
            public bool Render(IGraphics render, double pixelSize, bool highLight)
            {
                return false;
            }

            #endregion
        }
        #endregion

        #region Interface IUnitOrientToolUIStateHandle

        /// <summary>
        /// Contract for a workflow state: Enter and Exit bracket its active period, the manager
        /// calls Exit on the old state before Enter on the new one, and every forwarded input,
        /// handle and render call lands on these members.
        /// </summary>
        public interface IOrientBeamUIStateHandle : ICustomRender, IClickInteractionHandler, IMultipleClickInteractionHandler, IInteractionHandler, IDrag, IMouseHandler
        {
            void Enter(IOrientBeamWorkflowManager manager);

            void Exit(IOrientBeamWorkflowManager manager);

            bool ProcessEscape();

            bool CanAcceptHandleMessages
            {
                get;
            }

            bool? PreselectionWhileDragging
            {
                get;
            }

            bool Refresh();

            void ResetHandles();

            void SetupHandles();

            void OnDragged(object sender, DragEventArgs eventArgs);

            bool AllowBodySelection
            {
                get;
            }

            bool AllowSketchSelection
            {
                get;
            }
        }
        #endregion

        #region Interface IOrientToolWorkflowManager

        /// <summary>
        /// Manager contract seen by states: they reach the tool's handles through Tool, share Pick,
        /// and can switch the active state through MoveToState.
        /// </summary>
        public interface IOrientBeamWorkflowManager
        {
            IOrientBeamUIStateHandle CurrentState
            {
                get;
                set;
            }

            IOrientBeamUIStateHandle PreviousState
            {
                get;
                set;
            }

            void MoveToState(IOrientBeamUIStateHandle newState);

            OrientBeamTool Tool
            {
                get;
            }

            IDerivedPointGeometry Pick
            {
                get;
                set;
            }

            void ResetHandles();

            void SetupHandles();

            void OnDragged(object sender, DragEventArgs eventArgs);

            bool ProcessEscape();

            bool AllowBodySelection
            {
                get;
            }

            bool AllowSketchSelection
            {
                get;
            }
        }

        #endregion
    }
}
