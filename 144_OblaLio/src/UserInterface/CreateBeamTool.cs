/*
 * Provides an interactive 3D tool that builds beams with the current beam profile, either along a
 * preselected curve or as a straight line between two picked points. The tool owns a lazily
 * created workflow manager. The manager holds the current state object and forwards its mouse,
 * render, guide and escape calls to it; the state created here is CreateBeamToolInitialState. That
 * state keeps the first picked point on the manager and previews a beam through ApplyCommand
 * whenever it refreshes. On the second pick it commits the beam with CompleteCommand, then chains
 * from the new point or starts over, depending on the tool's selection mode. On each preselection
 * change it asks BeamToolHelper for snap points (segment crossings, datum-plane crossings and
 * midpoints) and shows them through a CreateBeamToolHandle, whose hit testing feeds the hovered
 * point back into the state's preview.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio;
using OblaLio.Commands;
using OblaLio.Drawing;
using OblaLio.Geometry;
using OblaLio.Sketch;
using OblaLio.UICommands;
using OblaLio.Annotations;
using OblaLio.Commands.Script;
using LineSegment = OblaLio.Geometry.LineSegment;
using System.Windows.Forms;
using OblaLio.Collections;
using OblaLio.Properties;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Tool object registered with the window. It keeps the chain/interleave selection mode, which
    /// outlives individual state instances, and passes enabling, cancelling and tool-guide setup on
    /// to its CreateBeamWorkflowManager.
    /// </summary>
    public class CreateBeamTool : WindowTool, IHasToolHints, ITreeHandler, IToolGuide
    {
        /// <summary>
        /// Chooses what happens after a two-point beam is committed. ChainSelect makes the clicked
        /// end point the start of the next beam, so A, B, C gives beams A–B and B–C.
        /// InterleaveSelect clears the pick, so the next beam needs two fresh clicks.
        /// </summary>
        public enum CreateBeamToolSelectionMode
        {
            ChainSelect,
            InterleaveSelect
        }

        /// <summary>
        /// Defaults to ChainSelect, the enum value 0. It is stored on the tool, not the state, so a
        /// fresh initial state created on re-enable keeps the user's choice.
        /// </summary>
        private CreateBeamToolSelectionMode selectionMode;
        public CreateBeamToolSelectionMode SelectionMode
        {
            get { return selectionMode; }
            set { selectionMode = value; }
        }
        /// <summary>
        /// Created on first access through WorkflowManager; one manager per tool.
        /// </summary>
        private CreateBeamWorkflowManager workflowManager;

        /// <summary>
        /// Forwards to the base class's InteractionHandler when that handler implements IToolGuide;
        /// otherwise the dialog is left untouched.
        /// </summary>
        public void InitializeToolGuideDialog(IToolGuideDialog dialog)
        {
            IToolGuide tool = InteractionHandler as IToolGuide;
            if (tool != null)
                tool.InitializeToolGuideDialog(dialog);
        }

        #region IToolGuide
        /// <summary>
        /// The tool guide is never reported as locked.
        /// </summary>
        public bool Locked
        {
            get { return false; }
        }

        public event EventHandler Reset;
        /// <summary>
        /// Raises Reset to current subscribers; with none attached nothing happens.
        /// </summary>
        public void ResetToolGuide()
        {
            if (Reset != null)
                Reset(this, EventArgs.Empty);
        }
        #endregion

        /// <summary>
        /// Builds the manager on first use, bound to this tool's window and to the tool itself.
        /// Later reads return the same instance, so state held on the manager (pick, current state)
        /// survives enable and disable.
        /// </summary>
        public CreateBeamWorkflowManager WorkflowManager
        {
            get
            {
                if (workflowManager == null)
                    workflowManager = new CreateBeamWorkflowManager(Window, this);
                return workflowManager;
            }
        }

        public CreateBeamTool(IInteractionWindow window)
            : base(window)
        {
        }

        /// <summary>
        /// Enabling hands the manager to the base class's EnableHandler. The manager's IsEnabled
        /// setter then exits or enters states.
        /// </summary>
        public override bool IsEnabled
        {
            get { return base.IsEnabled; }
            set
            {
                // Returning early on an unchanged value keeps the manager from being re-enabled,
                // which would create a new initial state and run its start-up beam creation again.
                if (value == IsEnabled)
                    return;
                base.IsEnabled = value;
                EnableHandler(WorkflowManager, value);
            }
        }

        #region ITool members

        /// <summary>
        /// The tool requires no particular section.
        /// </summary>
        public override ToolSectionRequirement SectionRequirement
        {
            get { return ToolSectionRequirement.None; }
        }

        /// <summary>
        /// The tool is offered only in the 3D section mode.
        /// </summary>
        public override SectionMode SupportedModes
        {
            get { return SectionMode.ThreeD; }
        }

        /// <summary>
        /// Cancels when either the base interaction or the state's escape handling reports work
        /// done. The manager's escape is always called, even after the base has already cancelled.
        /// </summary>
        public override bool CancelInteraction()
        {
            var cancel = base.CancelInteraction();
            // In the initial state this aborts the open preview command and returns true only if a
            // first pick was cleared.
            if (WorkflowManager.ProcessEscape())
                cancel = true;
            return cancel;
        }

        #endregion


        #region ITreeHandler Members

        /// <summary>
        /// Handle clicks from the tree
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        bool ITreeHandler.TreeClicked(IEvaluation obj)
        {
            // Tree clicks are never consumed by this tool.
            return false;
        }

        #endregion

        #region IHasHint Members

        /// <summary>
        /// Shows the first-point prompt until a point has been picked, then the prompt for the
        /// second point.
        /// </summary>
        string IHasToolHints.Hint
        {
            get
            {
                if (workflowManager.Pick == null)
                {
                    return OblaLio.Properties.Resources.CreateBeamStatusMessageSelect;
                }
                else
                {
                    return OblaLio.Properties.Resources.CreateBeamStatusMessageSelectSecond;
                }
            }
        }

        #endregion

        /// <summary>
        /// Small state machine that owns the current UI state, the first picked point and the
        /// drawing view it came from. Each forwarding member casts CurrentState to the interface it
        /// needs. ICreateBeamUIStateHandle extends all of those interfaces, so the casts hold for
        /// any non-null state.
        /// </summary>
        public class CreateBeamWorkflowManager : AbstractMouseInteractionHandler, IToolGuide, ICustomRender, ICreateBeamWorkflowManager
        {
            /// <summary>
            /// Stays null until the manager is first enabled, when an initial state is entered.
            /// </summary>
            ICreateBeamUIStateHandle currentState;

            public ICreateBeamUIStateHandle CurrentState
            {
                get { return currentState; }
                set { currentState = value; }
            }

            /// <summary>
            /// Recorded on every transition so the state that was left stays reachable through the
            /// interface.
            /// </summary>
            ICreateBeamUIStateHandle previousState;

            public ICreateBeamUIStateHandle PreviousState
            {
                get { return previousState; }
                set { previousState = value; }
            }

            /// <summary>
            /// Order matters. The old state exits before it is recorded as previous, and
            /// CurrentState is switched before Enter runs, so anything the new state triggers while
            /// entering already reaches it through the manager.
            /// </summary>
            public void MoveToState(ICreateBeamUIStateHandle newState)
            {
                if (CurrentState != null)
                    CurrentState.Exit(this);
                PreviousState = CurrentState;
                CurrentState = newState;
                newState.Enter(this);
            }

            /// <summary>
            /// Keeps a reference to the owning tool so states can read and change its selection
            /// mode.
            /// </summary>
            public CreateBeamWorkflowManager(IInteractionWindow window, CreateBeamTool tool)
                : base(window)
            {
                this.tool = tool;
            }

            CreateBeamTool tool;
            public CreateBeamTool Tool
            {
                get { return tool; }
            }
            /// <summary>
            /// Covers three cases. Disabling exits the current state but keeps it as CurrentState.
            /// Enabling an already enabled manager runs a full transition to a fresh initial state.
            /// Enabling after a disable installs a fresh initial state without a second exit.
            /// </summary>
            public override bool IsEnabled
            {
                get { return base.IsEnabled; }
                set
                {
                    bool wasEnabled = base.IsEnabled;
                    base.IsEnabled = value;
                    if (!value)
                    {
                        // Exit removes command handlers, the selection post filter, the
                        // preselection subscription and the handle, so a disabled tool leaves no
                        // hooks on the window.
                        CurrentState.Exit(this);
                        return;
                    }
                    if (wasEnabled)
                    {
                        // A new CreateBeamToolInitialState is built each time, so its handle and
                        // cached snap points start empty.
                        MoveToState(new CreateBeamToolInitialState(Window));
                        return;
                    }
                    // The current state was already exited on disable, so it is not exited again.
                    ICreateBeamUIStateHandle initialState = new CreateBeamToolInitialState(Window);
                    PreviousState = CurrentState;
                    CurrentState = initialState;
                    initialState.Enter(this);
                }
            }
            /// <summary>
            /// Escape handling belongs to the state; the initial state aborts the preview and
            /// clears the first pick.
            /// </summary>
            public override bool ProcessEscape()
            {
                return CurrentState.ProcessEscape();
            }

            /// <summary>
            /// First point of the two-point beam being drawn, or null while waiting for it.
            /// </summary>
            IDerivedPointGeometry pick;
            /// <summary>
            /// Drawing view in which the first point was picked, or null for picks in the model.
            /// Render uses it to place the marker in sheet coordinates, and ProcessClick uses it to
            /// tell the same point seen in two views apart.
            /// </summary>
            IDrawingView pickDrawingView;
            public IDrawingView PickDrawingView
            {
                get { return pickDrawingView; }
                set { pickDrawingView = value; }
            }
            /// <summary>
            /// Setting a point also captures the active design context's current preselection point
            /// into PickPoint. Clearing the pick clears PickPoint. When there is no window or no
            /// active design context, PickPoint keeps its previous value.
            /// </summary>
            public IDerivedPointGeometry Pick
            {
                get { return pick; }
                set
                {
                    pick = value;
                    if (pick == null)
                    {
                        PickPoint = null;
                    }
                    else
                    {
                        if ( (Window != null) && (Window.GetActiveContext<IDesignContext>() != null))
                            PickPoint = ((IHasSelection)Window.GetActiveContext<IDesignContext>()).PreselectionPoint;
                    }
                }
            }

            /// <summary>
            /// Screen selection point of the first pick. CompleteCommand passes it to the script
            /// initializer as the beam's first end.
            /// </summary>
            public SelectionPoint? PickPoint { get; set; }

            #region IMouseHandler Members
            /// <summary>
            /// This and the following mouse overrides forward unchanged to the current state
            /// through the matching interface; the manager holds no mouse logic of its own.
            /// </summary>
            public override void Click(ILine cursorRay)
            {
                ((IClickInteractionHandler)CurrentState).Click(cursorRay);
            }

            public override void MouseDown(ILine cursorRay)
            {
                ((IInteractionHandler)CurrentState).MouseDown(cursorRay);
            }
            public override bool MouseMoved(ILine cursorRay)
            {
                return ((IInteractionHandler)CurrentState).MouseMoved(cursorRay);
            }
            public override bool AbortMouseOperation()
            {
                return ((IInteractionHandler)CurrentState).AbortMouseOperation();
            }

            /// <summary>
            /// Double clicks go through IMultipleClickInteractionHandler, which every
            /// ICreateBeamUIStateHandle also implements.
            /// </summary>
            public override bool DoubleClick(MouseEventArgs e) {
                return ((IMultipleClickInteractionHandler)CurrentState).DoubleClick(e);
            }

            public override void EndDrag(ILine cursorRay)
            {
                ((IInteractionHandler)CurrentState).EndDrag(cursorRay);
            }

            public override void StartClick(ILine cursorRay)
            {
                ((IClickInteractionHandler)CurrentState).StartClick(cursorRay);
            }

            public override void OnMouseMove(MouseHandlerEventArgs eventArgs, ICursorRay cursorRay)
            {
                ((IMouseHandler)CurrentState).OnMouseMove(eventArgs, cursorRay);
            }

            /// <summary>
            /// Rubber-band rendering comes from the state. The initial state inherits these from
            /// its base class, since it does not override them here.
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

            #region ICreateBeamWorkflowManager Members


            /// <summary>
            /// Body selection follows the current state; the initial state returns false.
            /// </summary>
            public bool AllowBodySelection
            {
                get { return CurrentState.AllowBodySelection; }
            }

            /// <summary>
            /// Sketch selection follows the current state; the initial state returns false.
            /// </summary>
            public bool AllowSketchSelection
            {
                get { return CurrentState.AllowSketchSelection; }
            }
            #endregion

            #region ICustomRender Members


            /// <summary>
            /// Custom rendering is delegated. The initial state draws the highlighted marker on the
            /// first picked point.
            /// </summary>
            public bool Render(IGraphics render, double pixelSize, bool highLight)
            {
                return ((ICustomRender)CurrentState).Render(render, pixelSize, highLight);
            }

            #endregion

            #region IToolGuide Members
            /// <summary>
            /// Lets the current state add its own buttons, such as the chain/interleave pair, to
            /// the tool guide dialog.
            /// </summary>
            public void InitializeToolGuideDialog(IToolGuideDialog dialog)
            {
                IToolGuide tool = CurrentState as IToolGuide;
                if (tool != null)
                    tool.InitializeToolGuideDialog(dialog);
            }

            /// <summary>
            /// The manager's guide is never reported as locked.
            /// </summary>
            public bool Locked
            {
                get { return false; }
            }

            public event EventHandler Reset;

            /// <summary>
            /// Raises the manager's own Reset event, separate from the tool's and the state's Reset
            /// events.
            /// </summary>
            public void OnReset()
            {
                if (Reset != null)
                    Reset(this, EventArgs.Empty);
            }
            #endregion
        }

        /// <summary>
        /// The picking state. It previews and commits beams, filters what may be preselected, ranks
        /// point hits over their curves, and rebuilds the snap-point handle whenever the
        /// preselection changes.
        /// </summary>
        public class CreateBeamToolInitialState : AbstractMouseInteractionHandler, IToolGuide, ICreateBeamUIStateHandle, ICustomSortSelectionPostFilter, ISelectionPostFilter
        {
            /// <summary>
            /// Set in Enter. The mouse, render and command callbacks read it, so they rely on Enter
            /// having run first.
            /// </summary>
            ICreateBeamWorkflowManager manager;
            /// <summary>
            /// Snap-point handle for the current preselection. It is replaced on every preselection
            /// change and disabled on Exit or before a replacement is built.
            /// </summary>
            CreateBeamToolHandle handle;

            #region IToolGuide Members
            /// <summary>
            /// Adds or removes both tool-guide command callbacks in one call. Enter passes true and
            /// Exit passes false, so the callbacks exist only while this state is in use.
            /// </summary>
            private void SetCommandHandlers(bool @add)
            {
                UICommandHelper.SetCommandHandlers("ToolGuideAssignBeamToolChainSelect", ToolGuideCreateBeamToolChainSelect_Execute, ToolGuideCreateBeamToolChainSelect_Update, add);
                UICommandHelper.SetCommandHandlers("ToolGuideAssignBeamToolInterleaveSelect", ToolGuideCreateBeamToolInterleaveSelect_Execute, ToolGuideCreateBeamToolInterleaveSelect_Update, add);
            }

            /// <summary>
            /// Adds the chain and interleave commands as one button group; their check marks come
            /// from the Update handlers below.
            /// </summary>
            public void InitializeToolGuideDialog(IToolGuideDialog dialog)
            {
                dialog.AddButtonGroup(new UICommand[] {
                    UICommandManager.Instance.GetUICommand("ToolGuideAssignBeamToolChainSelect"),
                    UICommandManager.Instance.GetUICommand("ToolGuideAssignBeamToolInterleaveSelect")});
            }

            /// <summary>
            /// Ignored unless this handler is active, since registered callbacks could fire while
            /// another handler is running. It writes the mode to the tool so it persists past this
            /// state instance.
            /// </summary>
            private void ToolGuideCreateBeamToolChainSelect_Execute(object sender, UICommandEventArgs e)
            {
                if (!IsActive)
                    return;
                manager.Tool.SelectionMode = CreateBeamToolSelectionMode.ChainSelect;
            }

            /// <summary>
            /// Keeps the button enabled and checks it only when chain mode is current. Together
            /// with the interleave handler this makes the two buttons act as a pair where exactly
            /// one is checked.
            /// </summary>
            private void ToolGuideCreateBeamToolChainSelect_Update(object sender, EventArgs e)
            {
                if (!IsActive)
                    return;

                UICommand command = (UICommand)sender;
                command.Enabled = true;
                command.Checked = manager.Tool.SelectionMode == CreateBeamToolSelectionMode.ChainSelect;
            }

            /// <summary>
            /// Same guard as chain select; switches the tool to interleave mode.
            /// </summary>
            private void ToolGuideCreateBeamToolInterleaveSelect_Execute(object sender, UICommandEventArgs e)
            {
                if (!IsActive)
                    return;
                manager.Tool.SelectionMode = CreateBeamToolSelectionMode.InterleaveSelect;
            }

            /// <summary>
            /// Checked only while interleave mode is current.
            /// </summary>
            private void ToolGuideCreateBeamToolInterleaveSelect_Update(object sender, EventArgs e)
            {
                if (!IsActive)
                    return;

                UICommand command = (UICommand)sender;
                command.Enabled = true;
                command.Checked = manager.Tool.SelectionMode == CreateBeamToolSelectionMode.InterleaveSelect;
            }

            /// <summary>
            /// This state's guide is never reported as locked.
            /// </summary>
            public bool Locked
            {
                get { return false; }
            }

            public event EventHandler Reset;

            /// <summary>
            /// Raises this state's Reset event for its subscribers.
            /// </summary>
            public void ResetToolGuide()
            {
                if (Reset != null)
                    Reset(this, EventArgs.Empty);
            }
            #endregion

            #region ISelectionPostFilter Members
            /// <summary>
            /// Returns true when the evaluation's master beam or master sketch curve is among those
            /// created by the CreateBeamsCommand now open in the session. It returns false for a
            /// null evaluation, when no such command is open, or when the command's created lists
            /// are null. Callers use it to keep the tool from selecting or snapping to its own
            /// preview beams.
            /// </summary>
            static bool IsBelongToCurrentCommand(IEvaluation evaluation)
            {
                if (evaluation == null)
                    return false;
                // Only a CreateBeamsCommand counts; any other open command makes every evaluation
                // count as not belonging.
                CreateBeamsCommand command = Session.Current.CurrentCommand as CreateBeamsCommand;
                if (command == null)
                    return false;
                IBeam beam = (evaluation as IBeam).GetMaster<IBeam>();
                ISketchCurve curve = (evaluation as ISketchCurve).GetMaster<ISketchCurve>();

                if ((beam != null) && (command.CreatedBeams != null) && (command.CreatedBeams.Contains(beam)))
                {
                    return true;
                }

                if ((curve != null) && (command.CreatedCurves != null) && (command.CreatedCurves.Contains(curve)))
                {
                    return true;
                }
                return false;
            }

            /// <summary>
            /// Always supplies a comparer, built by wrapping CreateBeamToolComparer in
            /// CombinedSelectionComparer, and always returns true.
            /// </summary>
            public bool TryGetComparer(out IComparer<SelectionHit> comparer)
            {
                comparer = new CombinedSelectionComparer(CreateBeamToolComparer.Instance);
                return true;
            }


            /// <summary>
            /// Decides what may be preselected. A null target is accepted. Deleted targets are
            /// rejected, and so is anything from the open command's preview, including points on
            /// its beams and curves. What remains is accepted only if it is a segment, a nominal
            /// face or a point evaluation as judged by BeamHelper.
            /// </summary>
            public bool IsValid(IEvaluation target, bool preselection)
            {
                if (target == null)
                {
                    return true;
                }
                else
                {
                    if (target.IsDeleted)
                        return false;

                    // For targets that are not beams the cast yields null, and
                    // IsBelongToCurrentCommand returns false at once for null.
                    if (IsBelongToCurrentCommand(target as IBeam))
                        return false;

                    // A point on a beam is judged by its parent beam, so end and mid points of the
                    // preview are filtered too.
                    if ((target as IBeamPoint) != null)
                    {
                        if (IsBelongToCurrentCommand((target as IBeamPoint).Parent))
                            return false;
                    }

                    // A point on a sketch curve is judged by its parent curve; a sketch curve
                    // itself is checked directly.
                    var segment = target as ISketchCurve;
                    var segmentPoint = target as ICurvePoint;
                    if (segmentPoint != null)
                        segment = segmentPoint.Parent;
                    if (IsBelongToCurrentCommand(segment))
                        return false;

                    // Edges, beams and sketch curves pass as ISegment, faces as INominalFace;
                    // other kinds such as bodies are refused.
                    return (target is ISegment) || (target is INominalFace) || BeamHelper.IsPointEval(target);
                }
            }
            #endregion

            #region Init

            public CreateBeamToolInitialState(IInteractionWindow window)
                : base(window)
            { }

            #endregion

            #region IMouseHandler Members

            /// <summary>
            /// Preselection is turned off while dragging.
            /// </summary>
            public bool? PreselectionWhileDragging
            {
                get { return false; }
            }

            /// <summary>
            /// Chooses the curve for the beam preview. With a point under the cursor and a
            /// different point already picked, it returns a line from the pick to that point. With
            /// a point under the cursor but no pick, or the same point again, it returns null.
            /// Without a point, it returns the preselected segment's curve only when nothing is
            /// picked, so a pending first point is not replaced by a curve preview.
            /// </summary>
            IDerivedTrimmedCurveGeometry GetDerivedTrimmedCurveGeometry()
            {
                CurveOfSegment segment;
                IDerivedPointGeometry pointGeometry;
                IDrawingView drawingView;
                TryGetDerivedGeometry(out segment, out pointGeometry, out drawingView);
                if (pointGeometry != null)
                {
                    // No first point yet: a point alone cannot form a beam, so nothing is
                    // previewed.
                    if (manager.Pick == null)
                        return null;

                    // Start and end would coincide, so no line is built.
                    if ((manager.Pick != null)
                        && (manager.Pick.Equals(pointGeometry)))
                        return null;

                    //Normal check -> Create
                    return new CompositeLineSegment(manager.Pick, pointGeometry);
                }
                else
                {
                    //Abort the normal calculation
                    if (manager.Pick != null)
                        return null;

                    //Default
                    if (segment != null)
                        return segment;
                }

                // Reached when neither a point nor a curve of a segment is under the cursor.
                return null;
            }

            /// <summary>
            /// Gets the geometry of the preselected intersection point of the handle,
            /// otherwise the point geometry or curve of the preselected evaluation
            /// </summary>
            /// <param name="curveOfsegment"></param>
            /// <param name="pointGeometry"></param>
            /// <param name="drawingView"></param>
            /// <returns></returns>
            bool TryGetDerivedGeometry(out CurveOfSegment curveOfsegment, out IDerivedPointGeometry pointGeometry, out IDrawingView drawingView)
            {
                // All outputs are cleared first, so a caller that gets false sees nulls rather
                // than values from an earlier call.
                pointGeometry = null;
                curveOfsegment = null;
                drawingView = null;
                // A snap point from the handle wins over the ordinary preselection, but only while
                // the handle is enabled and its descriptor can still give geometry. An invalid
                // descriptor returns null and falls through to the preselection.
                if (handle != null && handle.IsEnabled)
                {
                    IBeamUIPointDescriptor bUIPointDescriptor = handle.PreSelectedIntersectionPoint;
                    if (bUIPointDescriptor != null)
                    {
                        drawingView = bUIPointDescriptor.DrawingView;
                        pointGeometry = bUIPointDescriptor.GetDerivedGeometry();
                        if (pointGeometry != null)
                            return true;
                    }
                }

                // Falls back to the context's preselection, which may give a point or a curve of a
                // segment.
                return BeamHelper.TryGetPointGeometryOrCurveOfSegmentFromEvaluation(CurrentContext.Preselection, out curveOfsegment, out pointGeometry, out drawingView);
            }

            /// <summary>
            /// Handles a pick. With nothing usable under the cursor the pick is cleared. The first
            /// point is stored. Clicking the same point in the same view does nothing. A second
            /// distinct point refreshes the preview, commits it, then chains or clears according to
            /// the mode. A curve under the cursor commits at once. Example: chain mode, clicks A,
            /// B, C give pick A, then beam A–B with pick B, then beam B–C with pick C.
            /// </summary>
            void ProcessClick(ILine cursorRay)
            {
                CurveOfSegment segment;
                IDerivedPointGeometry pointGeometry;
                IDrawingView drawingView;
                if (!TryGetDerivedGeometry(out segment, out pointGeometry, out drawingView))
                {
                    // The drawing view is cleared together with the point so the two stay in step.
                    manager.Pick = null;
                    manager.PickDrawingView = null;
                    return;
                }

                if (pointGeometry != null)
                {
                    if (manager.Pick == null)
                    {
                        manager.Pick = pointGeometry;
                        manager.PickDrawingView = drawingView;
                        return;
                    }
                    else
                    {
                        //selecting the same point again does nothing
                        if ((manager.Pick.Equals(pointGeometry)) && (manager.PickDrawingView == drawingView))
                        {
                            return;
                        }

                        // The preview is re-applied for the clicked point so the command being
                        // completed matches it, even if no hover refresh ran for this position.
                        Refresh();
                        CompleteCommand();


                        // The mode is read from the tool at click time, so changing it between
                        // clicks takes effect on the next completed beam.
                        if (manager.Tool.SelectionMode == CreateBeamTool.CreateBeamToolSelectionMode.ChainSelect)
                        {
                            manager.Pick = pointGeometry;
                            manager.PickDrawingView = drawingView;
                            return;
                        }
                        else
                        {
                            manager.Pick = null;
                            manager.PickDrawingView = null;
                            return;
                        }
                    }
                }
                else
                {
                    // A curve click commits whatever ApplyCommand builds. With no pick that is a
                    // beam along the preselected curve.
                    CompleteCommand();
                    return;
                }
            }

            /// <summary>
            /// Converts the selection present when the state is entered into beams straight away.
            /// Without a current profile nothing is created. In both branches the selection is
            /// cleared, so the picking that follows starts from an empty selection.
            /// </summary>
            void TryCreateBeamsOnStart()
            {
                IPart currentProfile = Window.BeamProfileManager.CurrentProfile;
                if (currentProfile == null)
                {
                    CurrentContext.ClearSelection();
                    return;
                }
                else
                {
                    // The factory may return null, for example when the selection points give
                    // nothing to build; then only the selection is cleared.
                    CreateBeamsCommand command = CreateBeamsCommand.Create(Window.RootContext, CurrentContext.SelectionPoints, currentProfile);
                    if (command != null)
                    {
                        // When script recording is on, the command's script is recorded before the
                        // command is executed.
                        if (Session.Current.ScriptingContext.ScriptRecordManager.IsRecordEnabled)
                        {
                            IScripter scripter = command.GetExecutableCommand() as IScripter;
                            Session.Current.ScriptingContext.ScriptRecordManager.AddGeneratedScript(scripter);
                        }
                        Session.Current.ExecuteCommand(command);
                    }

                    CurrentContext.ClearSelection();
                    return;
                }
            }

            #endregion

            #region ICreateBeamUIStateHandle Members

            /// <summary>
            /// Registers the command callbacks, stores the manager, installs this object as
            /// selection post filter and listens for preselection changes. It then clears any stale
            /// first pick, which also clears PickPoint. Beams are built from the existing selection
            /// last, and only when no undo rollback is running.
            /// </summary>
            public void Enter(ICreateBeamWorkflowManager manager)
            {
                SetCommandHandlers(true);
                this.manager = manager;

                // From here on IsValid and TryGetComparer shape what the window lets the user
                // preselect.
                Window.PushSelectionPostFilter(this, true);
                Window.PreselectionChanged += new EventHandler(Window_PreselectionChanged);
                manager.Pick = null;

                //Do not try to create beam when you are rolling back.
                if (UndoManagerBase.Instance.IsRolling)
                    return;

                // Create beams right at start depending on selection
                TryCreateBeamsOnStart();
            }

            /// <summary>
            /// Undoes Enter step by step. Disabling the handle removes its snap graphics from the
            /// handle site. Removing a new delegate works because delegates compare equal when
            /// target and method match.
            /// </summary>
            public void Exit(ICreateBeamWorkflowManager manager)
            {
                SetCommandHandlers(false);
                if (handle != null)
                    handle.IsEnabled = false;
                Window.PopSelectionPostFilter(this, true);
                Window.PreselectionChanged -= new EventHandler(Window_PreselectionChanged);
            }

            /// <summary>
            /// Rebuilds the snap points for the new preselection. Events from windows other than
            /// the active one are ignored. The old handle is always disabled first. During an undo
            /// rollback nothing more happens, not even a preview refresh.
            /// </summary>
            void Window_PreselectionChanged(object sender, EventArgs e)
            {
                if (Window != InteractionWindow.ActiveWindow)
                    return;
                if (handle != null)
                    handle.IsEnabled = false;

                if (UndoManagerBase.Instance.IsRolling)
                    return;

                // With nothing preselected no new handle is built, but the preview is still
                // refreshed below.
                IEvaluation eval = CurrentContext.Preselection;
                if (eval != null)
                {
                    // The design context that owns the preselected item; without it no snap points
                    // are built.
                    IDesignContext context = NativeContextHelper.GetContext<IDesignContext>(Window.RootContext, eval);
                    // The preselected item as segments. An edge, a sketch curve or a beam gives
                    // one entry each, and a face gives all its edges, so hovering a face offers
                    // crossings along its whole boundary.
                    List<ISegment> segments = new List<ISegment>();
                    INominalEdge nominalEdge = eval as INominalEdge;
                    if (nominalEdge != null)
                        segments.Add(nominalEdge);
                    ISketchCurve sketchCurve = eval as ISketchCurve;
                    if (sketchCurve != null)
                        segments.Add(sketchCurve);
                    IBeam beam = eval as IBeam;
                    if (beam != null)
                        segments.Add(beam);
                    INominalFace nominalFace = eval as INominalFace;
                    if (nominalFace != null)
                        segments.AddRange(CollectionHelper.ConvertAll<INominalEdge, ISegment>(nominalFace.Edges));
                    IPart part = eval.GetParent<IPart>();

                    // A preselection that gives no segment, such as a plain point, or that has no
                    // context or parent part, gets no handle.
                    if (segments.Count > 0 && context != null && part != null)
                    {
                        //get all datum planes from the part
                        List<IDatum> datums = new List<IDatum>();

                        //List all visible (but not deleted) beams
                        List<ISegment> allSegments = new List<ISegment>();

                        //All beams segments are in the rootpart of design context or in the rootPart of the DrawingView
                        IDictionary<ISegment, ITrimmedCurve> segment2CurveDict = new Dictionary<ISegment, ITrimmedCurve>();
                        // Beams shown in a drawing view belong to that view's root part; otherwise
                        // the design context's root part is walked.
                        IPart rootPart = null;
                        IDrawingView drawingView = eval.TryGetView();
                        if (drawingView != null)
                        {
                            rootPart = drawingView.RootPart;
                        }
                        else
                        {
                            rootPart = context.RootPart;
                        }

                        if (rootPart != null)
                        {
                            // Collects every beam under the root part as a crossing candidate.
                            // Beams whose reference segment is no longer alive or is hidden are
                            // skipped, as are deleted beams and the open command's preview beams.
                            foreach (IBeam beam0 in rootPart.WalkChildren<IBeam>((IPart)null))
                            {
                                ISegment segment0;
                                // When no reference segment is found, the alive and visibility
                                // checks are skipped and the beam is still considered.
                                if (BeamReferenceHelper.TryGetSegmentFromBeam(beam0, out segment0)) 
                                {
                                    if (!NominalHelper.IsAlive( segment0))
                                        continue;

                                    if ((segment0 is IHasVisibility) && !(segment0 as IHasVisibility).IsVisible())
                                        continue;
                                }

                                if ((beam0).IsDeleted)
                                    continue;

                                if (IsBelongToCurrentCommand(beam0))
                                    continue;

                                ITrimmedCurve curve;
                                // Only beams with a trimmed curve are kept. The curve is cached so
                                // the helper calls below reuse it instead of computing it again.
                                if ((beam0).TryGetTrimmedCurve(out curve))
                                {
                                    segment2CurveDict[beam0] = curve;
                                    allSegments.Add(beam0);
                                }
                            }
                        }

                        // Datum planes under the preselected item's part are the planes for
                        // segment–plane crossings.
                        foreach (IDatum datum in part.GetChildren<IDatum>())
                        {
                            datums.Add(datum);
                        }

                        List<IBeamUIPointDescriptor> descriptors = new List<IBeamUIPointDescriptor> ();

                        // Shared by the segment–segment calls below. It records each (source,
                        // other) pair once its crossings are computed, so a later call does not
                        // repeat that pair.
                        DoubleKeyDictionary<ISegment, int> intersectionDictionnary = new DoubleKeyDictionary<ISegment, int>();
                        IList<IBeamUIPointDescriptor> beamUIPointDescriptorList;
                        // All visible beams against the preselected segments: crossings of the
                        // hovered edge, curve or beam with existing beams.
                        if (BeamToolHelper.TryGetIntersections(
                            allSegments,
                            segments,
                            segment2CurveDict,
                            intersectionDictionnary,
                            out beamUIPointDescriptorList))
                        {
                            descriptors.AddRange(beamUIPointDescriptorList);
                        }

                        // Only for a preselected sketch curve: its crossings with the curves in
                        // the part's active sketches.
                        if (sketchCurve != null)
                        {
                            IList<ISegment> allSketchSegments = new ListConverter<ISketchCurve, ISegment>(SketchHelper.GetCurvesInActiveSketches(SketchHelper.GetSketches(part, (IPlane)null), (IPlane)null));

                            if (BeamToolHelper.TryGetIntersections(
                            segments,
                            allSketchSegments,
                            segment2CurveDict,
                            intersectionDictionnary,
                            out beamUIPointDescriptorList))
                            {
                                descriptors.AddRange(beamUIPointDescriptorList);
                            }
                        }


                        // Crossings of the existing beams with one another, using the same pair
                        // record and curve cache.
                        if (BeamToolHelper.TryGetIntersections(
                            allSegments,
                            segment2CurveDict,
                            intersectionDictionnary,
                            out beamUIPointDescriptorList))
                        {
                            descriptors.AddRange(beamUIPointDescriptorList);
                        }

                        // Crossings of the preselected segments with the part's datum planes.
                        if (BeamToolHelper.TryGetIntersections(
                            segments,
                            datums,
                            segment2CurveDict,
                            out beamUIPointDescriptorList))
                        {
                            descriptors.AddRange(beamUIPointDescriptorList);
                        }

                        // Crossings of all existing beams with the part's datum planes; this
                        // overload has no pair record, so these are always computed.
                        if (BeamToolHelper.TryGetIntersections(
                           allSegments,
                           datums,
                           segment2CurveDict,
                           out beamUIPointDescriptorList))
                        {
                            descriptors.AddRange(beamUIPointDescriptorList);
                        }

                        // add mid point special for the preselected beam or edge
                        ISegment specialPointSegment = null;
                        // A midpoint is offered only for a preselected beam or edge, with the beam
                        // taking priority; sketch curves and faces get none.
                        if (beam != null)
                            specialPointSegment = beam;
                        else if (nominalEdge != null)
                            specialPointSegment = nominalEdge;

                        if (specialPointSegment != null)
                        {
                            ITrimmedCurve curve;
                            // Uses the cached curve when the segment was seen above, otherwise
                            // computes one. A segment with no curve gets no midpoint.
                            if (!segment2CurveDict.TryGetValue(specialPointSegment, out curve))
                                specialPointSegment.TryGetTrimmedCurve(out curve);
                            if (curve != null)
                            {
                                // The side flag is null because a midpoint does not need it;
                                // BeamSpecialPointDescriptor checks the flag only for end points.
                                IBeamUIPointDescriptor tag2 = new BeamSpecialPointDescriptor(
                                    BeamUIPointType.SegmentMidPoint,
                                    curve.MidPoint,
                                    null,
                                    specialPointSegment);
                                descriptors.Add(tag2);
                            }
                        }

                        // A new handle is built for every qualifying preselection, with the active
                        // tool as handle site. Enabling it adds it to that site, so its points
                        // render and take part in hit testing.
                        handle = new CreateBeamToolHandle(Window.ActiveTool, Window.RootContext, manager, descriptors);
                        handle.IsEnabled = true;
                    }
                }
                // Updates the preview for the new preselection, including when no handle was
                // built.
                Refresh();
            }

            #endregion

            #region IInteractionHandler Members

            /// <summary>
            /// Dragging does nothing in this state.
            /// </summary>
            public override void EndDrag(ILine cursorRay)
            {
            }

            #endregion

            #region IMouseHandler Members

            /// <summary>
            /// Press does nothing here; picks are handled in StartClick and Click.
            /// </summary>
            public override void MouseDown(ILine cursorRay)
            {
            }

            /// <summary>
            /// Aborts the open preview command on every escape. It returns true only when a first
            /// pick was cleared, so the first escape drops the pending point and the next one
            /// reports nothing handled, leaving cancellation to the tool's base class.
            /// </summary>
            public override bool ProcessEscape()
            {
                //Abort the creation of beam
                Session.Current.AbortCommand();
                if (manager.Pick != null)
                {
                    manager.Pick = null;
                    manager.PickDrawingView = null;
                    return true;
                }

                return false;
            }

            /// <summary>
            /// Re-applies the preview. It returns true whatever ApplyCommand reports.
            /// </summary>
            public bool Refresh()
            {
                ApplyCommand();
                return true;
            }

            /// <summary>
            /// Builds the live preview. It does nothing during an undo rollback or without a
            /// current profile. When there is a curve to preview, or a first pick exists, a new
            /// CreateBeamsCommand is applied to the session. Otherwise the open command is aborted,
            /// except that nothing is aborted while commands are nested and nothing is preselected.
            /// </summary>
            bool ApplyCommand()
            {
                //Do not try to create beam when you are rolling back.
                if (UndoManagerBase.Instance.IsRolling)
                    return false;

                IPart currentProfile = Window.BeamProfileManager.CurrentProfile;
                if (currentProfile == null)
                    return false;

                // Holds at most one curve: either the line from the pick to the hovered point, or
                // the hovered segment's curve.
                ICollection<IDerivedTrimmedCurveGeometry> trimmedCurveGeometryCollection = EmptyCollection<IDerivedTrimmedCurveGeometry>.Default;
                IDerivedTrimmedCurveGeometry trimmedCurveGeometry = GetDerivedTrimmedCurveGeometry();
                if (trimmedCurveGeometry != null)
                    trimmedCurveGeometryCollection = CollectionHelper.Create<IDerivedTrimmedCurveGeometry>(trimmedCurveGeometry);
                // A pending pick alone still applies a command, even with an empty curve
                // collection, so the command stays open between the two clicks.
                if (trimmedCurveGeometryCollection.Any() || manager.Pick != null)
                {
                    CreateBeamsCommand command = new CreateBeamsCommand(Window.RootContext, currentProfile, trimmedCurveGeometryCollection, EmptyCollection<IBeam>.Default);
                    return Session.Current.ApplyCommand(command);
                }
                else
                {
                    if ((Session.Current.NestingLevel > 0) && (CurrentContext.Preselection == null))
                        return false;

                    return Session.Current.AbortCommand();
                }
            }


            /// <summary>
            /// Commits the beam. It gathers the first pick's selection point and the current
            /// preselection point, so for a two-point beam the script initializer gets both ends,
            /// for example [A, B]. It re-applies the preview, records the initializer as the
            /// pre-script and the buffered scripter, then completes the session command. If
            /// applying fails, nothing is completed.
            /// </summary>
            bool CompleteCommand()
            {
                //Do not try to create beam when you are rolling back.
                if (UndoManagerBase.Instance.IsRolling)
                    return false;

                List<SelectionPoint> selectionPoints = new List<SelectionPoint> ();

                if (manager.PickPoint != null)
                    selectionPoints.Add(manager.PickPoint.Value);

                if ( (Window != null) && (Window.GetActiveContext<IDesignContext>() != null))
                    selectionPoints.Add(((IHasSelection)Window.GetActiveContext<IDesignContext>()).PreselectionPoint);

                // The command is applied here again, right before completion, so the completed
                // command reflects the final cursor position.
                if (!ApplyCommand())
                    return false;

                CreateBeamCommandInitializer initializer = new CreateBeamCommandInitializer(selectionPoints, Window.BeamProfileManager.CurrentProfile);
                Session.Current.ScriptingContext.ScriptRecordManager.GeneratePreScript(initializer);
                Session.Current.ScriptingContext.ScriptRecordManager.BufferScripter = initializer;
                return Window.Session.CompleteCommand();
            }
            #endregion

            #region IMouseHandler Members

            /// <summary>
            /// Plain mouse moves are not used; the preview follows preselection changes and the
            /// handle's hit testing.
            /// </summary>
            public override bool MouseMoved(ILine cursorRay)
            {
                return false;
            }

            /// <summary>
            /// Press and release both go through ProcessClick.
            /// </summary>
            public override void StartClick(ILine cursorRay)
            {
                ProcessClick(cursorRay);
            }

            /// <summary>
            /// Same routing as StartClick.
            /// </summary>
            public override void Click(ILine cursorRay)
            {
                ProcessClick(cursorRay);
            }
            #endregion

            #region ICreateBeamUIStateHandle Members
            /// <summary>
            /// This state does not take handle messages.
            /// </summary>
            public bool CanAcceptHandleMessages
            {
                get { return false; }
            }

            /// <summary>
            /// Bodies are not offered for selection in this state.
            /// </summary>
            public bool AllowBodySelection
            {
                get { return false; }
            }

            /// <summary>
            /// Sketches are not offered for selection in this state.
            /// </summary>
            public bool AllowSketchSelection
            {
                get { return false; }
            }

            #endregion

            #region ICustomRender Members

            /// <summary>
            /// Draws the first picked point as a highlighted sprite. Picks made in a drawing view
            /// are moved into sheet coordinates through the view's transform. It returns false when
            /// there is no pick or its point cannot be evaluated in the window's context.
            /// </summary>
            public bool Render(IGraphics render, double pixelSize, bool highLight)
            {
                //Do not draw on first state
                IDerivedPointGeometry tmp = manager.Pick;
                if (tmp == null)
                {
                    return false;
                }
                // The pick is kept as derived geometry, so its position is re-evaluated on every
                // render.
                IPointCurve point = tmp.GetDerivedGeometry(Window.Object.Context);
                if (point == null)
                {
                    return false;
                }
                Matrix tr = (manager.PickDrawingView != null) ? manager.PickDrawingView.TransformToSheet : Matrix.Identity;
                SnapAnnotation.RenderSprite(render, "OblaLio.Resources.BallLargeColoredHighlit.png", tr * point.Origin);
                return true;
            }

            #endregion

            #region CreateBeamToolComparer
            /// <summary>
            /// Ranks selection hits so that a midpoint or end point wins over the curve it sits on.
            /// An edge point comes before a nominal edge or beam, and a curve point comes before a
            /// sketch curve, in either argument order. All other pairs return 0.
            /// </summary>
            public class CreateBeamToolComparer : IComparer<SelectionHit>
            {
                /// <summary>
                /// The private constructor leaves Instance as the way to obtain the comparer.
                /// </summary>
                private CreateBeamToolComparer()
                {

                }


                /// <summary>
                /// Shared comparer instance obtained through Singleton.
                /// </summary>
                public static CreateBeamToolComparer Instance
                {
                    get { return Singleton<CreateBeamToolComparer>.Instance; }

                }

                #region IComparer<SelectionHit> Members

                /// <summary>
                /// In the first block the A-suffixed variables hold a's point and b's edge or beam;
                /// the second block swaps the two hits. Example: a is the end point of an edge and
                /// b is that edge, so the result is -1 and a sorts first; swapped, the result is 1.
                /// </summary>
                public int Compare(SelectionHit a, SelectionHit b)
                {
                    IEdgePoint edgePointA = a.Target as IEdgePoint;
                    INominalEdge nominaledgeA = b.Target as INominalEdge;
                    IBeam beamA = b.Target as IBeam;
                    if (edgePointA != null)
                    {
                        if ((edgePointA.IsType<MidPoint>() || (edgePointA.IsType<EndPoint>())))
                        {
                            if ( (nominaledgeA != null) || (beamA != null) )
                            {
                                return -1;
                            }

                        }
                    }

                    edgePointA = b.Target as IEdgePoint;
                    nominaledgeA = a.Target as INominalEdge;
                    beamA = a.Target as IBeam;
                    if (edgePointA != null)
                    {
                        if ((edgePointA.IsType<MidPoint>() || (edgePointA.IsType<EndPoint>())))
                        {
                            if ((nominaledgeA != null) || (beamA != null))
                            {
                                return 1;
                            }

                        }
                    }

                    // The same rule for points on sketch curves against the sketch curves
                    // themselves.
                    ICurvePoint curvePointA = a.Target as ICurvePoint;
                    ISketchCurve sketchCurveA = b.Target as ISketchCurve;
                    if (curvePointA != null)
                    {
                        if ((curvePointA.IsType<MidPoint>() || (curvePointA.IsType<EndPoint>())))
                        {
                            if ((sketchCurveA != null))
                            {
                                return -1;
                            }

                        }
                    }

                    curvePointA = b.Target as ICurvePoint;
                    sketchCurveA = a.Target as ISketchCurve;
                    if (curvePointA != null)
                    {
                        if ((curvePointA.IsType<MidPoint>() || (curvePointA.IsType<EndPoint>())))
                        {
                            if ((sketchCurveA != null))
                            {
                                return 1;
                            }

                        }
                    }

                    // Zero gives no preference, leaving order to the other comparers in the
                    // combined comparer.
                    return 0;
                }

                #endregion
            }


            #endregion


        }

        /// <summary>
        /// Intersection helpers behind the snap points. Every overload sets its output to a new
        /// list before any check and returns true only when at least one descriptor was produced.
        /// They fill the shared trimmed-curve cache as they go.
        /// </summary>
        private static class BeamToolHelper
        {
            #region TryGetIntersections

            /// <summary>
            /// Like the below method but intersects segments with itself for a threshold in a collection
            /// </summary>
            /// <param name="segments"></param>
            /// <param name="intersections"></param>
            /// <returns></returns>
            public static bool TryGetIntersections(
                IList<ISegment> segments,
                IDictionary<ISegment, ITrimmedCurve> trimCurveDict,
                DoubleKeyDictionary<ISegment, int> intersectionDictionary,
                out IList<IBeamUIPointDescriptor> intersections)
            {
                // Intersects each segment of the list with the whole list. The per-segment
                // overload skips pairing a segment with itself.
                intersections = new List<IBeamUIPointDescriptor>();
                // A null or empty list yields no crossings.
                if (segments == null || segments.Count < 1)
                {
                    return false;
                }
                else
                {
                    foreach (ISegment segment in segments)
                    {
                        IList<IBeamUIPointDescriptor> pointDescriptors;
                        if (TryGetIntersections(
                            segment, 
                            segments, 
                            trimCurveDict, 
                            intersectionDictionary, 
                            out pointDescriptors))
                        {
                            foreach (var pointDescriptor in pointDescriptors)
                            {
                                intersections.Add(pointDescriptor);
                            }
                        }
                    }

                    return intersections.Count > 0;
                }
            }


            /// <summary>
            /// Intersects every segment of the first list with the whole second list. If either
            /// list is null or empty the result is false with an empty output.
            /// </summary>
            public static bool TryGetIntersections(
                IList<ISegment> segments0,
                IList<ISegment> segments1,
                IDictionary<ISegment, ITrimmedCurve> trimCurveDict,
                DoubleKeyDictionary<ISegment, int> intersectionDictionary,
                out IList<IBeamUIPointDescriptor> intersections)
            {
                intersections = new List<IBeamUIPointDescriptor>();
                if (segments0 == null || segments0.Count < 1)
                {
                    return false;
                }
                if (segments1 == null || segments1.Count < 1)
                {
                    return false;
                }
                else
                {
                    foreach (ISegment segment in segments0)
                    {
                        IList<IBeamUIPointDescriptor> pointDescriptors;
                        if (TryGetIntersections(segment, segments1, trimCurveDict, intersectionDictionary, out pointDescriptors))
                        {
                            foreach (var pointDescriptor in pointDescriptors)
                            {
                                intersections.Add(pointDescriptor);
                            }
                        }
                    }

                    return intersections.Count > 0;
                }
            }

            /// <summary>
            /// Intersects every segment with every datum. If either collection is null or empty the
            /// result is false with an empty output.
            /// </summary>
            public static bool TryGetIntersections(
                 IList<ISegment> segments,
                 ICollection<IDatum> datums,
                 IDictionary<ISegment, ITrimmedCurve> trimCurveDict,
                 out IList<IBeamUIPointDescriptor> intersections)
            {
                intersections = new List<IBeamUIPointDescriptor>();
                if (segments == null || segments.Count < 1)
                {
                    return false;
                }
                if (datums == null || datums.Count < 1)
                {
                    return false;
                }
                else
                {
                    foreach (ISegment segment in segments)
                    {
                        IList<IBeamUIPointDescriptor> pointDescriptors;
                        if (TryGetIntersections(segment, datums, trimCurveDict, out pointDescriptors))
                        {
                            foreach (var pointDescriptor in pointDescriptors)
                            {
                                intersections.Add(pointDescriptor);
                            }
                        }
                    }

                    return intersections.Count > 0;
                }
            }

            /// <summary>
            /// Crossings of one segment with many. It skips self, null and deleted partners and
            /// pairs already recorded, and uses bounding boxes to reject far-apart pairs cheaply. A
            /// pair is recorded only when the sorted intersection call succeeds, so pairs that do
            /// not cross are tried again by later calls.
            /// </summary>
            public static bool TryGetIntersections(
                ISegment segment,
                ICollection<ISegment> otherSegments,
                IDictionary<ISegment, ITrimmedCurve> trimCurveDict,
                DoubleKeyDictionary<ISegment, int> intersectionDictionary,
                out IList<IBeamUIPointDescriptor> intersections)
            {
                intersections = new List<IBeamUIPointDescriptor>();
                // A deleted source segment yields nothing.
                if (segment == null || segment.IsDeleted)
                {
                    return false;
                }
                if (otherSegments == null || otherSegments.Count < 1)
                {
                    return false;
                }
                else
                {
                    // retrieve or make trimmed curve for the source segment
                    ITrimmedCurve trimmedCurve;
                    // Source curve from the cache, or computed and cached. A source without a
                    // trimmed curve ends the call with false.
                    if (!trimCurveDict.ContainsKey(segment))
                    {
                        if (!segment.TryGetTrimmedCurve(out trimmedCurve))
                            return false;
                        trimCurveDict.Add(segment, trimmedCurve);
                    }
                    else
                        trimmedCurve = trimCurveDict[segment];

                    // Whether the source segment is reversed, as judged by
                    // PointOnSegment.IsReversed.
                    var reversed0 = PointOnSegment.IsReversed(segment);

                    // get all intersections with all segments
                    foreach (ISegment otherSegment in otherSegments)
                    {
                        if (otherSegment != segment &&
                            otherSegment != null &&
                            !otherSegment.IsDeleted &&
                            !intersectionDictionary.ContainsKeys(segment, otherSegment))
                        {
                            // retrieve or make trimmed curve for the target segment
                            ITrimmedCurve otherTrimmedCurve;
                            // A partner without a trimmed curve is skipped, but the other partners
                            // are still tried.
                            if (!trimCurveDict.ContainsKey(otherSegment))
                            {
                                if (!otherSegment.TryGetTrimmedCurve(out otherTrimmedCurve))
                                    continue;
                                trimCurveDict.Add(otherSegment, otherTrimmedCurve);
                            }
                            else
                                otherTrimmedCurve = trimCurveDict[otherSegment];

                            // True when exactly one of the two segments is reversed. Example: both
                            // reversed gives false, only the partner reversed gives true.
                            var reversed1 = reversed0 ^ PointOnSegment.IsReversed(otherSegment);
                            IList<ICurveEvaluation> sortedIntersections;

                            // Boxes that do not overlap mean the curves cannot cross, so the exact
                            // intersection is skipped.
                            if (Box.Intersect(trimmedCurve.GetBoundingBox(Matrix.Identity), otherTrimmedCurve.GetBoundingBox(Matrix.Identity)).IsEmpty)
                                continue;

                            if ((SegmentSegmentIntersection.TryGetSortedIntersections(trimmedCurve, otherTrimmedCurve, reversed1, out sortedIntersections)))
                            {
                                // The stored value only marks the pair as done.
                                intersectionDictionary[segment, otherSegment] = 1;
                                IList<IBeamUIPointDescriptor> pointDescriptors;
                                if (TryConvertModelerIntersectionsToBeamDescriptors(
                                    segment, 
                                    otherSegment, 
                                    sortedIntersections, 
                                    out pointDescriptors))
                                {
                                    foreach (var pointDescriptor in pointDescriptors)
                                    {
                                        intersections.Add(pointDescriptor);
                                    }
                                }
                            }
                        }
                    }

                    return intersections.Count > 0;
                }
            }

            /// <summary>
            /// Crossings of one segment with each datum plane. Null datums and datums without a
            /// plane are skipped. There is no pair record, so repeated calls compute these again.
            /// </summary>
            private static bool TryGetIntersections(
                ISegment segment,
                ICollection<IDatum> datums,
                IDictionary<ISegment, ITrimmedCurve> trimCurveDict,
                out IList<IBeamUIPointDescriptor> intersections)
            {
                intersections = new List<IBeamUIPointDescriptor>();
                if (segment == null || segment.IsDeleted)
                {
                    return false;
                }
                if (datums == null || datums.Count < 1)
                {
                    return false;
                }
                else
                {
                    // retrieve or make trimmed curve for the source segment
                    ITrimmedCurve trimmedCurve;
                    // Cache lookup; a computed curve is written with the indexer.
                    if (!trimCurveDict.TryGetValue(segment, out trimmedCurve))
                    {
                        if (!segment.TryGetTrimmedCurve(out trimmedCurve))
                            return false;
                        trimCurveDict[segment] = trimmedCurve;
                    }

                    var reversed = PointOnSegment.IsReversed(segment);

                    // get all intersections with all datums
                    foreach (IDatum datum in datums)
                    {
                        IList<ICurveEvaluation> sortedIntersections;
                        IList<IBeamUIPointDescriptor> pointDescriptors;
                        if (datum != null)
                        {
                            if (datum.Plane == null)
                            {
                                continue;
                            }

                            if ((SegmentDatumIntersection.TryGetSortedIntersections(trimmedCurve, datum, reversed, out sortedIntersections)))
                            {
                                if (TryConvertModelerIntersectionsToBeamDescriptors(
                                    segment, 
                                    datum, 
                                    sortedIntersections, 
                                    out pointDescriptors))
                                {
                                    foreach (var pointDescriptor in pointDescriptors)
                                    {
                                        intersections.Add(pointDescriptor);
                                    }
                                }
                            }
                        }
                    }

                    return intersections.Count > 0;
                }
            }

            /// <summary>
            /// Turns sorted segment–datum crossings into descriptors. Each descriptor keeps its
            /// position in the sorted list (0, 1, 2 and so on), which GetDerivedGeometry later uses
            /// to pick the same crossing again. It gives nothing for an empty list or for a deleted
            /// segment or datum.
            /// </summary>
            static bool TryConvertModelerIntersectionsToBeamDescriptors(ISegment segment, IDatum datum, IList<ICurveEvaluation> sortedIntersections, out IList<IBeamUIPointDescriptor> intersections)
            {
                intersections = new List<IBeamUIPointDescriptor>();
                if (sortedIntersections == null || sortedIntersections.Count < 1)
                {
                    return false;
                }
                if (segment == null || segment.IsDeleted)
                {
                    return false;
                }
                if (datum == null || datum.IsDeleted)
                {
                    return false;
                }
                {
                    int index = 0;
                    foreach (ICurveEvaluation intersection in sortedIntersections)
                    {
                        IBeamUIPointDescriptor descriptor = new SegmentDatumIntersectionPointDescriptor(BeamUIPointType.SegmentPlaneIntersection, intersection.Point, segment, index++, datum);
                        intersections.Add(descriptor);
                    }
                    return intersections.Count > 0;
                }
            }


            /// <summary>
            /// Turns sorted segment–segment crossings into descriptors. Crossings that equal a
            /// start or end point of either curve are dropped, while the index still advances, so
            /// every kept descriptor keeps its position in the sorted list. Example: sorted [P0 at
            /// tc0's start, P1, P2] gives descriptors for P1 with index 1 and P2 with index 2.
            /// </summary>
            static bool TryConvertModelerIntersectionsToBeamDescriptors(ISegment segment, ISegment secondSegment, IList<ICurveEvaluation> sortedIntersections, out IList<IBeamUIPointDescriptor> intersections)
            {
                intersections = new List<IBeamUIPointDescriptor>();
                if (sortedIntersections == null || sortedIntersections.Count < 1)
                {
                    return false;
                }
                if (segment == null || segment.IsDeleted)
                {
                    return false;
                }
                if (secondSegment == null || secondSegment.IsDeleted)
                {
                    return false;
                }

                {
                    ITrimmedCurve tc0, tc1;
                    // Both curves are needed for the end-point comparison; if either is missing
                    // nothing is produced.
                    if (!(segment.TryGetTrimmedCurve(out tc0) && secondSegment.TryGetTrimmedCurve(out tc1)))
                        return false;

                    var index = 0;
                    foreach (ICurveEvaluation intersection in sortedIntersections)
                    {
                        var point = intersection.Point;
                        if (point == tc0.StartPoint || point == tc0.EndPoint || point == tc1.StartPoint || point == tc1.EndPoint)
                        {
                            index++;
                            continue;
                        }

                        IBeamUIPointDescriptor descriptor = new SegmentSegmentIntersectionPointDescriptor(BeamUIPointType.SegmentSegmentIntersection, intersection.Point, segment, secondSegment, index++);
                        intersections.Add(descriptor);
                    }

                    return intersections.Count > 0;
                }
            }

            #endregion
        }

        /// <summary>
        /// Snap point where a segment crosses a datum plane. It stores which crossing it is and the
        /// datum.
        /// </summary>
        public class SegmentDatumIntersectionPointDescriptor : BeamUIPointDescriptorBase
        {
            int index;
            IDatum datum;

            public SegmentDatumIntersectionPointDescriptor(
                BeamUIPointType type,
                Point3D point,
                ISegment segment,
                int index,
                IDatum datum)
                : base(type, point, segment)
            {
                this.index = index;
                this.datum = datum;
            }

            /// <summary>
            /// Returns a derived crossing built from the model-space segment, the model-space datum
            /// and the stored index, not from the stored display point. An invalid descriptor gives
            /// null.
            /// </summary>
            public override IDerivedPointGeometry GetDerivedGeometry()
            {
                if (!IsValid)
                    return null;
                else
                    return new SegmentDatumIntersection(ModelSpaceSegment, DrawingViewHelper.ConvertToModelSpace<IDatum>(datum), index);
            }

            /// <summary>
            /// Valid while the segment and datum are alive and the index is zero or more.
            /// </summary>
            public override bool IsValid
            {
                get
                {
                    if(!base.IsValid) 
                        return false;

                    return
                        index > -1
                        && datum != null
                        && !datum.IsDeleted;
                }
            }
        }

        /// <summary>
        /// Snap point where two segments cross. It stores the partner segment and the crossing's
        /// index in the sorted list.
        /// </summary>
        public class SegmentSegmentIntersectionPointDescriptor : BeamUIPointDescriptorBase
        {
            int index;
            ISegment secondSegment;

            public SegmentSegmentIntersectionPointDescriptor(
                BeamUIPointType type,
                Point3D point,
                ISegment segment,
                ISegment secondSegment,
                int index)
                : base(type, point, segment)
            {
                this.index = index;
                this.secondSegment = secondSegment;
            }

            /// <summary>
            /// Returns a derived crossing of the two model-space segments at the stored index. An
            /// invalid descriptor gives null.
            /// </summary>
            public override IDerivedPointGeometry GetDerivedGeometry()
            {
                if (!IsValid)
                    return null;
                else
                    return new SegmentSegmentIntersection(ModelSpaceSegment, DrawingViewHelper.ConvertToModelSpace<ISegment>(secondSegment), index);
            }

            /// <summary>
            /// Valid while both segments are alive and the index is zero or more.
            /// </summary>
            public override bool IsValid
            {
                get
                {
                    if (!base.IsValid) 
                        return false;

                    return
                        index > -1
                        && secondSegment != null
                        && !secondSegment.IsDeleted;
                }
            }
        }

        /// <summary>
        /// Kind of snap point. The handle draws SegmentMidPoint with a triangle sprite and every
        /// other kind with a ball sprite.
        /// </summary>
        public enum BeamUIPointType
        {
            SegmentMidPoint,
            SegmentPlaneIntersection,
            SegmentEndPoint,
            SegmentSegmentIntersection,
        }


        /// <summary>
        /// Snap point shown by the handle. Point is used for drawing and hit testing,
        /// GetDerivedGeometry for the geometry stored as a pick, and DrawingView for the view the
        /// segment is shown in.
        /// </summary>
        public interface IBeamUIPointDescriptor
        {
            BeamUIPointType Type { get; }
            Point3D Point { get; }
            IDerivedPointGeometry GetDerivedGeometry();
            IDrawingView DrawingView { get; }
            bool IsValid { get; }
        }

        /// <summary>
        /// Shared storage for snap points. The segment is kept as given, which may be the copy
        /// shown in a drawing view. ModelSpaceSegment converts it when geometry is built.
        /// </summary>
        public abstract class BeamUIPointDescriptorBase : IBeamUIPointDescriptor
        {
            BeamUIPointType type;
            Point3D point;
            protected ISegment segment;

            public abstract IDerivedPointGeometry GetDerivedGeometry();

            public BeamUIPointDescriptorBase(BeamUIPointType type, Point3D point, ISegment segment)
            {
                this.type = type;
                this.point = point;
                this.segment = segment;
            }

            public BeamUIPointType Type
            {
                get { return type; }
            }

            public Point3D Point
            {
                get { return point; }
            }

            /// <summary>
            /// Model-space form of the stored segment, through DrawingViewHelper.
            /// </summary>
            protected ISegment ModelSpaceSegment
            {
                get { return DrawingViewHelper.ConvertToModelSpace<ISegment>(segment); }
            }

            /// <summary>
            /// View in which the stored segment is shown; it becomes the pick's drawing view.
            /// </summary>
            public IDrawingView DrawingView
            {
                get { return segment.TryGetView(); }
            }

            /// <summary>
            /// A descriptor counts only while its segment exists and is not deleted.
            /// </summary>
            public virtual bool IsValid
            {
                get
                {
                    return segment != null && !segment.IsDeleted;
                }
            }
        }

        /// <summary>
        /// Snap point tied to one segment by type rather than by a crossing; isStart is the side
        /// flag for end points.
        /// </summary>
        public class BeamSpecialPointDescriptor : BeamUIPointDescriptorBase
        {
            bool? isStart;

            public BeamSpecialPointDescriptor(BeamUIPointType type, Point3D point, bool? isStart, ISegment segment)
                : base(type, point, segment)
            {
                this.isStart = isStart;
            }

            public override IDerivedPointGeometry GetDerivedGeometry()
            {
                if (!IsValid)
                    return null;

                switch (Type)
                {
                    case BeamUIPointType.SegmentMidPoint:
                        // A midpoint pick is stored as a point on the model-space segment with
                        // parameter 0.5.
                        return new PointOnSegment(ModelSpaceSegment, 0.5);
                    case BeamUIPointType.SegmentEndPoint:
                        return null; ;
                    default:
                        return null;
                }
            }

            public override bool IsValid
            {
                get {
                    // Only midpoints and endpoints are valid, and an endpoint also needs its side
                    // set. As in the base class, the segment must be alive.
                    if (!base.IsValid)
                        return false;

                    if (Type != BeamUIPointType.SegmentMidPoint && Type != BeamUIPointType.SegmentEndPoint)
                        return false;

                    if (Type == BeamUIPointType.SegmentEndPoint && isStart == null)
                        return false;

                    return true;
                }
            }
        }

        /// <summary>
        /// This handle contains the graphics of all intersection points.
        /// </summary>
        private class CreateBeamToolHandle : IInteractionHandler, IDrag, ISelectable, ICustomRender
        {
            /// <summary>
            /// True while the handle is registered with the handle site.
            /// </summary>
            bool enabled;
            readonly IInteractionContext currentContext;
            readonly IHandleSite handleSite;
            readonly ICreateBeamWorkflowManager manager;


            bool dragging;
            /// <summary>
            /// Snap points fixed when the handle is built for one preselection.
            /// </summary>
            IList<IBeamUIPointDescriptor> descriptors;
            /// <summary>
            /// Snap point under the cursor. It is reset at the start of every hit-list computation.
            /// </summary>
            IBeamUIPointDescriptor preSelectedIntersectionPoint;
            IBeamUIPointDescriptor selectedIntersectionPoint;

            /// <summary>
            /// The state passes the active tool as the handle site and the root context as the
            /// interaction context.
            /// </summary>
            public CreateBeamToolHandle(IHandleSite handleSite, IInteractionContext currentContext, ICreateBeamWorkflowManager manager, IList<IBeamUIPointDescriptor> descriptors)
            {
                this.handleSite = handleSite;
                this.currentContext = currentContext;
                this.manager = manager;
                this.descriptors = descriptors;
            }

            public IInteractionContext CurrentContext
            {
                get { return currentContext; }
            }

            /// <summary>
            /// The handle is added to or removed from the site once per actual change, so repeated
            /// enables do not add it twice.
            /// </summary>
            public bool IsEnabled
            {
                get { return enabled; }
                set
                {
                    if (value == enabled)
                        return;
                    enabled = value;
                    if (value)
                        handleSite.AddHandle(this);
                    else
                        handleSite.RemoveHandle(this);
                }
            }

            /// <summary>
            /// Reads as null while disabled, so a stale hover is not used after the state disables
            /// the handle.
            /// </summary>
            public IBeamUIPointDescriptor PreSelectedIntersectionPoint
            {
                get { return IsEnabled ? preSelectedIntersectionPoint : null; }
            }

            public IBeamUIPointDescriptor SelectedIntersectionPoint
            {
                get { return selectedIntersectionPoint; }
                set { selectedIntersectionPoint = value; }
            }

            /// <summary>
            /// Prefers the hovered point and falls back to the one stored at mouse down.
            /// </summary>
            public IBeamUIPointDescriptor SelectedOrPreselectedTag
            {
                get { return PreSelectedIntersectionPoint == null ? SelectedIntersectionPoint : PreSelectedIntersectionPoint; }
            }

            #region Render

            /// <summary>
            /// Draws the highlighted sprite for the hovered point, a triangle for midpoints and a
            /// ball otherwise, on top of the plain sprites.
            /// </summary>
            void PrehighlightIntersectionPoint(IGraphics view, IBeamUIPointDescriptor tagRef)
            {
                if (tagRef == null) { return; }

                if (tagRef.Type == BeamUIPointType.SegmentMidPoint)
                    SnapAnnotation.RenderSprite(view, "OblaLio.Resources.TriangleSmallColoredHighlit.png", tagRef.Point, Vector.Zero, System.Drawing.Color.White);
                else
                    SnapAnnotation.RenderSprite(view, "OblaLio.Resources.BallLargeColoredHighlit.png", tagRef.Point);
            }
            #endregion

            #region Precalculated hit testing

            /// <summary>
            /// Takes the first hit from the hit list; a non-empty hit also becomes the hovered snap
            /// point.
            /// </summary>
            public SelectionHit GetFirstHit(IGraphics renderer, ICursorRay cursorRay)
            {
                SelectionHit hit = SelectionHitList.GetFirstHit(GetHitListOrNull(renderer, cursorRay));
                if (hit != null && !hit.IsEmpty)
                {
                    preSelectedIntersectionPoint = hit.Target as IBeamUIPointDescriptor;
                }

                return hit;
            }

            /// <summary>
            /// Returns an empty hit for any update.
            /// </summary>
            public SelectionHit UpdateHit(IGraphics renderer, SelectionHit hit, ICursorRay cursorRay)
            {
                return SelectionHit.Empty;
            }

            /// <summary>
            /// Never returns null: with no hits an empty list is returned.
            /// </summary>
            public SelectionHitList GetHitList(IGraphics renderer, ICursorRay cursorRay)
            {
                return GetHitListOrNull(renderer, cursorRay) ?? new SelectionHitList();
            }

            /// <summary>
            /// Collects a hit for each valid snap point near the cursor ray, sorts them and marks
            /// the first as hovered. It then refreshes the state's preview, so the rubber-band beam
            /// follows the snap point under the cursor.
            /// </summary>
            public SelectionHitList GetHitListOrNull(IGraphics renderer, ICursorRay cursorRay)
            {
                SelectionHitList hits = null;

                // always need to reset if there is no hit, as there is no call to clear otherwise
                preSelectedIntersectionPoint = null;

                foreach (IBeamUIPointDescriptor tag in descriptors)
                {
                    // The hit carries the ray parameter of the point's projection onto the cursor
                    // ray.
                    if (tag.IsValid && CursorRay.IsSelectPoint(cursorRay, tag.Point))
                        SelectionHitList.AddHit(ref hits, new SelectionHit(tag, tag.Point, cursorRay.Ray.ProjectPoint(tag.Point).Param));
                }

                if (hits != null)
                {
                    hits.Sort();
                    SelectionHit firstHit = SelectionHitList.GetFirstHit(hits);
                    preSelectedIntersectionPoint = firstHit.Target as IBeamUIPointDescriptor;
                }

                // Runs after the hovered point is updated, so the refresh reads the new point
                // through TryGetDerivedGeometry. It runs even when there are no hits.
                manager.CurrentState.Refresh();

                return hits;
            }
            #endregion

            #region ICustomRender members

            /// <summary>
            /// Draws every valid snap point, then the hovered one highlighted on top. It always
            /// returns true.
            /// </summary>
            public bool Render(IGraphics render, double pixelSize, bool highLight)
            {
                foreach (var tag in descriptors)
                {
                    if (tag != null && tag.IsValid)
                    {
                        if (tag.Type == BeamUIPointType.SegmentMidPoint)
                        {
                            SnapAnnotation.RenderSprite(render, "OblaLio.Resources.TriangleSmallColored.png", tag.Point, Vector.Zero, System.Drawing.Color.White);
                        }
                        else
                            SnapAnnotation.RenderSprite(render, "OblaLio.Resources.BallSmallWhite.png", tag.Point);
                    }
                }


                if (preSelectedIntersectionPoint != null)
                {
                    PrehighlightIntersectionPoint(render, preSelectedIntersectionPoint);
                }
                return true;
            }
            #endregion

            #region IMouseHandler members

            /// <summary>
            /// Mouse down copies the hovered snap point into SelectedIntersectionPoint.
            /// </summary>
            public void MouseDown(ILine cursorRay)
            {
                SelectedIntersectionPoint = preSelectedIntersectionPoint;
            }

            public bool MouseMoved(ILine cursorRay)
            {
                return false;
            }

            public void EndDrag(ILine cursorRay)
            {

            }

            public bool AbortMouseOperation()
            {
                return false;
            }

            public void GetDragThresholdParameters(ref int pixels, ref int milliseconds)
            {


            }

            /// <summary>
            /// Hover unless the dragging flag is set.
            /// </summary>
            public MouseOperation MouseOperation
            {
                get
                {
                    if (!IsDragging)
                        return MouseOperation.Hover;
                    else
                        return MouseOperation.Drag;
                }
            }

            /// <summary>
            /// The handle contributes no rubber-band lines.
            /// </summary>
            public ICollection<Point3D[]> GetRendering(IGraphics render, double pixelSize)
            {
                return EmptyCollection<Point3D[]>.Default;
            }

            /// <summary>
            /// Empty as well; only the line style is set.
            /// </summary>
            public ICollection<Point3D[]> GetRendering(IGraphics render, double pixelSize, out LineAppearance renderingType)
            {
                renderingType = LineAppearance.RubberbandLine;
                return EmptyCollection<Point3D[]>.Default;
            }

            public Box GetRenderingBoundBox(Matrix trans)
            {
                return Box.Empty;
            }

            /// <summary>
            /// No handler takes over after this one.
            /// </summary>
            public IInteractionHandler GetSurvivor()
            {
                return null;
            }

            /// <summary>
            /// The handle asks for the snap manager.
            /// </summary>
            public bool UsesSnapManager
            {
                get { return true; }
            }

            public event EventHandler DragStarted;
            /// <summary>
            /// Sets the dragging flag before notifying subscribers, so handlers see MouseOperation
            /// as Drag.
            /// </summary>
            protected virtual void OnDragStarted(EventArgs e)
            {
                dragging = true;
                if (DragStarted != null)
                    DragStarted(this, e);
            }

            public event DragEventHandler Dragged;
            /// <summary>
            /// Same as OnDragStarted: the dragging flag is set before Dragged is raised.
            /// </summary>
            protected virtual void OnDragged(DragEventArgs e)
            {
                dragging = true;
                if (Dragged != null)
                    Dragged(this, e);
            }

            public event EventHandler MouseOperationCompleted;
            /// <summary>
            /// Clears the dragging flag before notifying, so the operation reads as Hover again.
            /// </summary>
            protected virtual void OnMouseOperationCompleted(EventArgs e)
            {
                dragging = false;
                if (MouseOperationCompleted != null)
                    MouseOperationCompleted(this, e);
            }

            public event EventHandler MouseOperationAborted;
            /// <summary>
            /// An aborted operation also clears the dragging flag before notifying.
            /// </summary>
            protected virtual void OnMouseOperationAborted(EventArgs e)
            {
                dragging = false;
                if (MouseOperationAborted != null)
                    MouseOperationAborted(this, e);
            }

            public bool IsDragging
            {
                get { return dragging; }
                set { dragging = value; }
            }

            #endregion
        }

        /// <summary>
        /// Contract for a beam-tool state. Enter and Exit bracket its use by the manager, and
        /// Refresh re-applies its preview. Because it extends every mouse, render and drag
        /// interface, the manager can forward any event to it.
        /// </summary>
        public interface ICreateBeamUIStateHandle : ICustomRender, IClickInteractionHandler, IMultipleClickInteractionHandler, IInteractionHandler, IDrag, IMouseHandler
        {
            void Enter(ICreateBeamWorkflowManager manager);
            void Exit(ICreateBeamWorkflowManager manager);
            bool ProcessEscape();
            bool CanAcceptHandleMessages { get; }
            bool? PreselectionWhileDragging { get; }
            bool Refresh();
            bool AllowBodySelection { get; }
            bool AllowSketchSelection { get; }
        }

        /// <summary>
        /// What a state may use on its manager: transitions, the owning tool, the first pick with
        /// its selection point and drawing view, and the selection permissions.
        /// </summary>
        public interface ICreateBeamWorkflowManager
        {
            ICreateBeamUIStateHandle CurrentState { get; set; }
            ICreateBeamUIStateHandle PreviousState { get; set; }
            void MoveToState(ICreateBeamUIStateHandle newState);
            CreateBeamTool Tool { get; }
            IDerivedPointGeometry Pick { get; set; }
            SelectionPoint? PickPoint { get; set; }
            IDrawingView PickDrawingView { get; set; }
            bool ProcessEscape();
            bool AllowBodySelection { get; }
            bool AllowSketchSelection { get; }
        }
    }
}
