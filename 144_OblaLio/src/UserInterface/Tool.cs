/*
 * Lays down the shared behaviour of interactive modelling tools in an interaction window. Turning
 * IsEnabled on builds the tool's handles and subscribes it to session, window, undo and settings
 * events, and turning it off undoes each of these. Mouse input is routed into snapping, into
 * up-selection of bodies or components, and into a workflow for dragging dimension text. Handles
 * registered through AddHandle report their drag steps here: Drag starts a drag once, OnPreDragged
 * adds snap candidates, OnDragged updates the ruler scheme, and completion or abort finishes or
 * aborts the session's current command. The fields dragging, drivenCommandStatus and
 * snapCandidatesAdded carry state across these calls, and DimensionChanged turns edits typed into
 * a handle's dimensions into handle moves.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using OblaLio.Annotations;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.Journal;
using OblaLio.Modeler;
using OblaLio.Numeric;
using OblaLio.SessionCore;
using OblaLio.Sketch;
using OblaLio.UICommands;
using OblaLio.UserInterface.Snap;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Derived tools supply SetupHandles, which runs on enable and again each time ResetHandles
    /// rebuilds the handles, and may override the virtual hooks for selection, drag, up-select type
    /// and tool guide behaviour.
    /// </summary>
    abstract class Tool : WindowTool, IDrag, IMiniToolbar, IToolGuide, ICustomSelection, IContextMenu
    {
        /// <summary>
        /// True from the first Drag call until CompleteDrag, an abort or a nested drag failure.
        /// Drag uses it to raise OnDragStart only once per drag, and Window_SelectionChanged
        /// ignores selection changes while it is set.
        /// </summary>
        private bool dragging;
        /// <summary>
        /// Ray of the latest mouse down, move or up event, exposed to subclasses through CursorRay.
        /// </summary>
        private ILine cursorRay;
        /// <summary>
        /// Cursor ray captured at mouse down and cleared on a normal mouse up. OnMouseMove compares
        /// it with the current ray to detect a real move, and replays it into a new dimension
        /// workflow so that workflow starts where the button went down.
        /// </summary>
        private ICursorRay mouseDownCursorRay;
        /// <summary>
        /// Watcher created on each enable to call Window_CurrentPartChanged; it is disposed and
        /// dropped on disable.
        /// </summary>
        private WatchCurrentPart watchCurrentPart;
        private readonly List<UICommand> toolGuideCommands = new List<UICommand>();
        /// <summary>
        /// Ruler dimension scheme of the current handle. When it is null, UpdateRulerDimension does
        /// nothing and DimensionChanged ignores ruler and offset edits once the handle's own
        /// DoDimensionChanged has had its chance.
        /// </summary>
        protected RulerDimensioningScheme dimScheme;
        /// <summary>
        /// Geometry gathered while adding snap candidates; it is cleared at each mouse down and on
        /// every aborted mouse operation.
        /// </summary>
        protected SnapGeometryCache snapGeometryCache = new SnapGeometryCache();
        /// <summary>
        /// Whether snap candidates were already added for the current drag, so OnPreDragged adds
        /// them at most once per drag.
        /// </summary>
        private bool snapCandidatesAdded;
        /// <summary>
        /// Dimension workflow started by moving the mouse after pressing on dimension text. It
        /// receives every later move and is ended and dropped on mouse up.
        /// </summary>
        private DimensionTool.DimensionWorkflowManager newDimensionHandler;
        /// <summary>
        /// Set once the workflow has seen a move; OnMouseUp then returns early and skips
        /// up-selection for that release.
        /// </summary>
        private bool isNewDimensionHandlerDragging;
        /// <summary>
        /// Dimension text note pressed on at mouse down; the first real move creates
        /// newDimensionHandler from it.
        /// </summary>
        private INote notePreselection;
        /// <summary>
        /// Result of the last DoDrivenCommand in the current drag, reset to null at drag start.
        /// When it is set, CompleteDrag takes it as the success value and does not complete the
        /// session command itself.
        /// </summary>
        private bool? drivenCommandStatus;
        public event EventHandler DragStarted;
        public event DragEventHandler Dragged;
        public event EventHandler MouseOperationCompleted;
        public event EventHandler MouseOperationAborted;

        protected Tool(IInteractionWindow window)
            : base(window)
        {
        }

        /// <summary>
        /// Builds the tool's handles, usually through AddHandle. It is called after base.IsEnabled
        /// becomes true and from ResetHandles right after RemoveHandles.
        /// </summary>
        protected abstract void SetupHandles();


        /// <summary>
        /// Text appended by ToString; it is empty in this class.
        /// </summary>
        string DebugString
        {
            get { return string.Empty; }
        }

        public override bool IsEnabled
        {
            get
            {
                return base.IsEnabled;
            }
            set
            {
                // The loop body runs at most once, and only when the value really changes, so
                // setting the same value again neither subscribes any handler twice nor rebuilds
                // the handles.
                while (value != IsEnabled)
                {
                    base.IsEnabled = value;
                    var window = Window;
                    // The alternate-selection flag and the root UI object are reset on both enable
                    // and disable.
                    window.NextSelectionAlt = false;
                    window.ClearRootUIObject();

                    // SetupHandles and RemoveHandles run only after base.IsEnabled already holds
                    // the new value.
                    if (value)
                        SetupHandles();
                    else
                        RemoveHandles();

                    if (value)
                    {
                        // Each subscription in this block is matched by an unsubscription in the
                        // disable branch; the change guard above keeps each pair balanced.
                        Session.Updated += Session_Updated;
                    }
                    else
                    {
                        Session.Updated -= Session_Updated;
                    }

                    if (value)
                    {
                        window.PreselectionChanged += Window_PreselectionChanged;
                    }
                    else
                    {
                        window.PreselectionChanged -= Window_PreselectionChanged;
                    }
                    if (value)
                    {
                        window.SelectionChanged += Window_SelectionChanged;
                    }
                    else
                    {
                        window.SelectionChanged -= Window_SelectionChanged;
                    }
                    if (value)
                    {
                        window.SelectionReset += Window_SelectionReset;
                    }
                    else
                    {
                        window.SelectionReset -= Window_SelectionReset;
                    }
                    if (value)
                    {
                        window.KeyPress += Window_KeyPress;
                    }
                    else
                    {
                        window.KeyPress -= Window_KeyPress;
                    }
                    if (value)
                    {
                        UndoManagerBase.Instance.PositionChanged += UndoManager_PositionChanged;
                    }
                    else
                    {
                        UndoManagerBase.Instance.PositionChanged -= UndoManager_PositionChanged;
                    }

                    if (value)
                    {
                        // A fresh watcher is made on each enable and is disposed by the disable
                        // branch below.
                        this.watchCurrentPart = new WatchCurrentPart(Window_CurrentPartChanged);
                    }
                    else if (this.watchCurrentPart != null)
                    {
                        this.watchCurrentPart.Dispose();
                        this.watchCurrentPart = null;
                    }
                    if (value)
                    {
                        // Enabling sets the snap manager's visited depth on the window. Disabling
                        // turns visiting back on, because ResetSnapManager and OnDragged switch it
                        // off during presses and drags.
                        window.SetSnapManagerVisitedDepth(150);
                    }
                    else if (CurrentContext.SnapManager != null)
                    {
                        CurrentContext.SnapManager.VisitingEnabled = true;
                    }

                    if (!value)
                    {
                        // this code is to stop a memory leak
                        window.CloseMiniToolbar(null);
                        // Clearing the mini toolbar and status text leaves no tool-specific UI
                        // behind after the tool is turned off.
                        ApplicationHelper.Instance.SetStatusText(string.Empty);
                    }

                    if (!value)
                    {
                        // this code is to stop a memory leak
                        // if the tool gets turned off, we need to make sure we are not holding a reference to any design objects because this memory is
                        // expected to get released when the tools session memory is released.
                        CurrentContext.CurrentDerivedValue = null;
                    }

                    // Only pull and transform tools follow the subdivision proportional settings.
                    // PullTool also follows the extrude pull mode setting, which
                    // TrySetSubDivProportionalDistancesPreview reads to decide whether a pull tool
                    // computes distances at all.
                    if (this is PullTool || this is TransformTool)
                    {
                        if (value)
                        {
                            UserSettings.SubDProportionalRadiusChanged += subDProportionalChanged;
                            UserSettings.SubDProportionalModeChanged += subDProportionalChanged;
                            if (this is PullTool)
                                UserSettings.SubDExtrudePullModeChanged += subDProportionalChanged;
                        }
                        else
                        {
                            UserSettings.SubDProportionalRadiusChanged -= subDProportionalChanged;
                            UserSettings.SubDProportionalModeChanged -= subDProportionalChanged;
                            if (this is PullTool)
                                UserSettings.SubDExtrudePullModeChanged -= subDProportionalChanged;
                        }
                        // Runs on both enable and disable. On disable IsEnabled is already false,
                        // so any preview info the window still holds is cleared.
                        TrySetSubDivProportionalDistancesPreview();
                    }
                    break;
                }
            }
        }

        /// <summary>
        /// Recomputes the proportional distance preview whenever one of the subscribed subdivision
        /// settings changes.
        /// </summary>
        void subDProportionalChanged(object sender, EventArgs e)
        {
            TrySetSubDivProportionalDistancesPreview();
        }

        /// <summary>
        /// Rebuilds the handles after the undo position moves. The work is queued through the
        /// journal onto the active view's control, and IsActive and IsEnabled are checked only when
        /// the queued delegate runs, so a tool switched off in between is left alone.
        /// </summary>
        protected virtual void UndoManager_PositionChanged(object sender, EventArgs e)
        {
            // Nothing is queued while the main form is closing.
            if (ApplicationHelper.Instance.IMainForm.IsClosing)
                return;

            DebugKeys.ContainsKey("DebugResetHandles");
            JournalManager.Instance.JournalBeginInvoke((Control)Window.ActiveView.Host.Control, (MethodInvoker)delegate
            {
                if (IsActive && IsEnabled)
                {
                    ResetHandles();
                }

                DebugKeys.ContainsKey("DebugResetHandles");
            });
        }

        /// <summary>
        /// The tool needs no section.
        /// </summary>
        public override ToolSectionRequirement SectionRequirement
        {
            get
            {
                return ToolSectionRequirement.None;
            }
        }

        protected ISession Session
        {
            get { return Window.Session; }
        }

        protected ILine CursorRay
        {
            get { return cursorRay; }
        }

        /// <summary>
        /// The handle under interaction if there is one, otherwise the focused handle; it is null
        /// when that handle is not a TrackTransformHandle.
        /// </summary>
        public TrackTransformHandle ActiveHandle
        {
            get { return InteractionHandler == null ? FocusedHandle as TrackTransformHandle : InteractionHandler as TrackTransformHandle; }
        }

        public override IInteractionHandler FocusedHandle
        {
            get
            {
                return base.FocusedHandle;
            }

            set
            {
                // The body runs at most once, only when the value changes: it stores the value,
                // makes a non-null value the interaction handler as well, and redraws the scenes.
                while (FocusedHandle != value)
                {
                    base.FocusedHandle = value;

                    if (value != null)
                        InteractionHandler = value;

                    Window.UpdateScenes();
                    break;
                }

                // This check runs on every set, even an unchanged one. DisplayedOnSelection
                // returns true in this class, so the mini toolbar is shown each time unless a
                // subclass overrides it.
                if (DisplayedOnSelection(value))
                    Window.ShowMiniToolbar(this);
            }
        }


        /// <summary>
        /// At mouse down, candidates, ignored objects, the current snap and the cached geometry are
        /// all cleared so each press starts with empty snap state. Visiting is off while the button
        /// is down and comes back on at mouse up; the candidates themselves are not cleared at
        /// mouse up.
        /// </summary>
        void ResetSnapManager(bool mouseDown)
        {
            while (mouseDown)
            {
                CurrentContext.SnapManager.ClearCandidates();
                CurrentContext.SnapManager.IgnoreObjects.Clear();
                CurrentContext.SnapManager.UnSnap();
                snapGeometryCache.Clear();
                break;
            }

            CurrentContext.SnapManager.VisitingEnabled = !mouseDown;
        }

        public override void OnMouseDown(MouseHandlerEventArgs eventArgs, ICursorRay cursorRay)
        {
            // When LegacyBehavior.IsLegacy(1.24) holds and TryUpselect succeeds, the press is
            // consumed and nothing else runs. Otherwise the body runs once.
            while (!(LegacyBehavior.IsLegacy(1.24) && TryUpselect(eventArgs)))
            {
                base.OnMouseDown(eventArgs, cursorRay);
                this.cursorRay = cursorRay.Ray;
                // The press ray is kept until mouse up for comparison and replay in OnMouseMove.
                mouseDownCursorRay = cursorRay;

                // Select dimension text automatically if clicked on a dimensions text site - user doesn't need to drag it to select field(s) in the tool guide
                if (this.CurrentContext.Preselection is INote && newDimensionHandler == null)
                {
                    // A press on dimension text, with no workflow already running, records the
                    // note only for a real left button press or a journal replay of one. The
                    // method then returns before ResetSnapManager, so the snap manager keeps its
                    // current candidates and visiting state.
                    INote note = this.CurrentContext.Preselection as INote;
                    if (DimensionTextHelper.IsDimensionTextNote(note))
                    {
                        //now we also want to check and make something happen if this is an undo or redo event because undo and redo don't update bucket data
                        //we used to run this code any time left mouse was down. this may have caused a bug where explicit selection was occurring because we were setting notePreselection to non null and that was overriding selection preselection
                        //we want to explicitly do this workflow manager stuff for playback contexts but don't want to for normal user actions.
                        if ((JournalManager.Instance.IsJournalRunning && ButtonHelper.LastJournalMouseButtonDown == MouseButtons.Left)
                            || ButtonHelper.IsPressed(MouseButtons.Left))
                        {
                            notePreselection = note;
                        }

                        // SS-47392: Don't move on to snapping points and track edges.
                        //           Only take this path if we see a dimension text on MouseDown.
                        return;
                    }
                }

                // Reached for every press that did not land on dimension text.
                ResetSnapManager(true);
                break;
            }
        }

        public override void OnMouseUp(MouseHandlerEventArgs eventArgs, ICursorRay cursorRay)
        {
            while (true)
            {
                // Under the legacy behaviour the up-selection already happened at mouse down. A
                // non-drag left click on something that up-selects is therefore cancelled here,
                // before the base class handles the release.
                if (LegacyBehavior.IsLegacy(1.24))
                {
                    IDesignContext context = Window.GetActiveContext<IDesignContext>();

                    if (eventArgs.Button == MouseButtons.Left && !IsDragging && context != null && GetUpSelectType(context.Preselection) != UpSelectType.None)
                    {
                        eventArgs.Cancel = true;
                    }
                }

                base.OnMouseUp(eventArgs, cursorRay);
                this.cursorRay = cursorRay.Ray;
                // Turns snap visiting back on; the candidates remain until the next press.
                ResetSnapManager(false);
                // The workflow receives the final ray, is disabled, and is dropped together with
                // the pressed note, so the next press starts fresh.
                if (newDimensionHandler != null)
                {
                    newDimensionHandler.EndDrag(cursorRay.Ray);
                    newDimensionHandler.IsEnabled = false;
                    newDimensionHandler = null;
                    notePreselection = null;
                }

                // If a drag is in progress, don't tell anyone that we did it.
                if (isNewDimensionHandlerDragging)
                {
                    // A release ending a dimension text drag leaves here. It skips up-selection
                    // and keeps mouseDownCursorRay, which the next press overwrites.
                    isNewDimensionHandlerDragging = false;
                    return;
                }
                if (notePreselection != null)
                {
                    notePreselection = null;
                }

                // A normal release forgets the press ray, so later moves cannot treat it as a
                // dimension drag start.
                mouseDownCursorRay = null;

                // Under the current behaviour up-selection happens on release, and only if nothing
                // earlier cancelled the event.
                if (LegacyBehavior.IsCurrent(1.24) && !eventArgs.Cancel && TryUpselect(eventArgs))
                {
                    eventArgs.Cancel = true;
                }
                break;
            }
        }

        /// <summary>
        /// Returns true only for a left click outside a drag on a preselected object whose native
        /// evaluation has an up-select type other than None. That object is then selected in the
        /// native context returned by NativeContextHelper; every other case returns false.
        /// </summary>
        bool TryUpselect(MouseHandlerEventArgs eventArgs)
        {
            while (eventArgs.Button == MouseButtons.Left && !IsDragging)
            {
                IEvaluation preselection = Window.RootContext.Preselection;

                if (preselection == null)
                {
                    return false;
                }

                IEvaluation upSelection;
                IInteractionContext context = NativeContextHelper.GetNativeContextAndNativeEval(Window.RootContext, preselection, out upSelection);

                if (GetUpSelectType(upSelection) == UpSelectType.None)
                {
                    return false;
                }

                if (GetUpSelectType(upSelection) != UpSelectType.None)
                {
                    // Holding Control toggles the converted object within the existing selection
                    // instead of replacing it.
                    SelectComponent(context, upSelection, ModifierKeyHelper.IsPressed(Keys.Control));
                    return true;
                }
                break;
            }

            return false;
        }

        /// <summary>
        /// Does nothing for a null context. ConvertToComponent returns null only for a null input,
        /// and that case also leaves the selection as it was.
        /// </summary>
        void SelectComponent(IInteractionContext context, IEvaluation preselection, bool multipleSelect)
        {
            while (context != null)
            {
                IEvaluation selection = ConvertToComponent(preselection);

                if (selection == null)
                {
                    return;
                }

                if (!multipleSelect)
                    context.SingleSelection = selection;
                else
                {
                    // Works on a copy of the current selection and assigns the whole set back.
                    // Example: selection {A, B} with B clicked becomes {A}, and with C clicked
                    // becomes {A, B, C}.
                    Set<IEvaluation> selection2 = new Set<IEvaluation>(context.Selection);

                    if (selection2.Contains(selection))
                    {
                        selection2.Remove(selection);
                    }
                    else
                    {
                        selection2.Add(selection);
                    }

                    context.Selection = selection2;
                }
                break;
            }
        }

        /// <summary>
        /// Each point keeps its own data but its target is replaced by the converted object; points
        /// whose conversion is null are dropped, and the result is built into a list immediately.
        /// </summary>
        protected ICollection<SelectionPoint> GetUpselectedObjects(IEnumerable<SelectionPoint> selectionPoints)
        {
            return selectionPoints
                .Select(p => new SelectionPoint(p, ConvertToComponent(p.Target)))
                .Where(p => p.Target != null)
                .ToList();
        }

        /// <summary>
        /// Same conversion for bare evaluations. Because ConvertToComponent gives null only for a
        /// null input, the filter removes only null entries.
        /// </summary>
        protected IEnumerable<IEvaluation> GetUpselectedObjects(IEnumerable<IEvaluation> evaluations)
        {
            return evaluations
                .Select(ConvertToComponent)
                .Where(component => component != null)
                .ToList();
        }

        public override void OnMouseMove(MouseHandlerEventArgs eventArgs, ICursorRay cursorRay)
        {
            while (true)
            {
                base.OnMouseMove(eventArgs, cursorRay);
                // The latest ray is stored before any early exit, so CursorRay stays current
                // during dimension drags too.
                this.cursorRay = cursorRay.Ray;

                // If a new drag is in progress, allow it like a normal drag
                if (newDimensionHandler != null)
                {
                    // While a workflow exists, every move goes to it and marks it as dragging,
                    // which makes the coming mouse up return early.
                    newDimensionHandler.MouseMoved(cursorRay.Ray);
                    isNewDimensionHandlerDragging = true;
                    break;
                }
                // Otherwise, the mouse has moved and and this is not a simple selection anymore.
                // Display the Tool Guide (when applicable)
                if (notePreselection != null)
                {
                    // If we just moved NO distance, don't open the Tool Guide (e.g.: imperceptibly small mouse move event)
                    if (mouseDownCursorRay != null
                        && mouseDownCursorRay.Ray.Origin == cursorRay.Ray.Origin
                        && mouseDownCursorRay.Ray.Direction == cursorRay.Ray.Direction)
                    {
                        break;
                    }
                    // The first real move after pressing on dimension text creates the workflow.
                    // TryCreate may return null; notePreselection stays set in that case, so the
                    // next move tries again.
                    newDimensionHandler =
                        DimensionTool.DimensionWorkflowManager.TryCreate(Window, notePreselection);
                    if (mouseDownCursorRay != null
                        && newDimensionHandler != null)
                    {
                        // Replaying the press ray lets the workflow measure the drag from the
                        // point where the button went down, not from this first move.
                        newDimensionHandler.MouseDown(mouseDownCursorRay.Ray);
                    }
                }
                break;
            }
        }

        /// <summary>
        /// Closes the mini toolbar on each session update that happens during a drag.
        /// </summary>
        protected virtual void Session_Updated(object sender, SessionCore.UpdatedEventArgs e)
        {
            if (IsDragging)
                Window.CloseMiniToolbar(null);
        }

        /// <summary>
        /// When true, typed number characters go to the focused handle before the selected handle.
        /// </summary>
        protected virtual bool EditFocusedHandleFirst
        {
            get { return false; }
        }

        protected virtual void Window_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.Handled)
            {
                return;
            }

            // Digits, '.', '-' and space count as number entry; space is sent as an empty string,
            // which clears the handle's typed value.
            bool isSpace = e.KeyChar == ' ';

            bool typingNumber = char.IsNumber(e.KeyChar) || e.KeyChar == '.' || e.KeyChar == '-' || isSpace;

            // Example: typing '5' with EditFocusedHandleFirst true edits FocusedHandle, and with
            // it false edits SelectedHandle. If the chosen handle is not a TrackTransformHandle,
            // ActiveHandle is tried next.
            TrackTransformHandle activeHandle = (typingNumber && EditFocusedHandleFirst ? FocusedHandle : SelectedHandle) as TrackTransformHandle;

            if (activeHandle == null)
            {
                activeHandle = ActiveHandle;
            }

            if (activeHandle == null)
            {
                return;
            }

            //CQ 51931: if the tool guide is open and our focused UIDimension is a field entry UIDimension, don't change the value from user input of new keystrokes that would trigger input
            if (Window.RootUIObject.FocusedObject is UIDimensionTextField)
            {
                return;
            }

            // Keystrokes during journal playback are left unhandled here.
            if (Session.IsJournalRunning)
            {
                return;
            }

            if (typingNumber)
            {
                // The key is marked handled so that no other handler acts on the same keystroke.
                activeHandle.Edit(isSpace ? string.Empty : e.KeyChar.ToString());
                e.Handled = true;
            }
            else if (e.KeyChar == '\t' && activeHandle.AdvanceFocus())
            {
                // Tab is consumed only when the handle actually moved its focus to another field;
                // otherwise it passes on.
                e.Handled = true;
            }
        }

        protected virtual void Window_SelectionChanged(object sender, SelectionEventArgs eventArgs)
        {
            // Selection changes made during a drag neither refresh the preview nor rebuild the
            // handles.
            if (dragging)
                return;

            TrySetSubDivProportionalDistancesPreview();

            // Validate that we are actually derived from a selected object.
            if (CurrentContext.CurrentDerivedValue != null &&
                (eventArgs.Bucket == SelectionBucket.Primary || eventArgs.Bucket == null))
            {
                // The derived value is dropped when the change concerns the primary bucket (or
                // names no bucket) and either no old selection was given or a non-empty old
                // selection shares no target with the new one. Example: old {A} and new {B} clears
                // it, old {A} and new {A, B} keeps it, an empty old selection keeps it.
                ICollection<IEvaluation> primary = CurrentContext.Selection;
                ICollection<SelectionPoint> secondary = eventArgs.OldSelection;
                if (secondary == null || (secondary.Count > 0 &&
                     !primary.Intersect(secondary.Select(p => p.Target)).Any()))
                {
                    CurrentContext.CurrentDerivedValue = null;
                }
            }
            // Each selection change outside a drag rebuilds every handle for the new selection.
            ResetHandles();
        }

        /// <summary>
        /// Hook for subclasses; it does nothing here.
        /// </summary>
        protected virtual void Window_SelectionReset(object sender, EventArgs eventArgs)
        {
        }

        /// <summary>
        /// Hook for subclasses; it does nothing here.
        /// </summary>
        protected virtual void Window_PreselectionChanged(object sender, EventArgs eventArgs)
        { }

        /// <summary>
        /// Hook called by the part watcher; it does nothing here.
        /// </summary>
        protected virtual void Window_CurrentPartChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Forwards a transform handle's pre-drag notice so snap candidates can be prepared before
        /// the first step.
        /// </summary>
        private void OnHandlePreDragged(object sender, EventArgs eventArgs)
        {
            OnPreDragged(sender, eventArgs);
        }

        /// <summary>
        /// Failure policy for a drag step. Assertion exceptions always propagate. Other exceptions
        /// propagate inside a nested session, after the dragging flag is cleared. At top level they
        /// are dropped after a beep, so the drag can go on with the next step.
        /// </summary>
        private void OnHandleDragged(object sender, EventArgs eventArgs)
        {
            while (true)
            {
                try
                {
                    Drag(sender, eventArgs as DragEventArgs);
                }
                catch (AssertAsException)
                {
                    throw;
                }
                catch (Exception)
                {
                    if (UserInterface.Session.Current.NestingLevel > 0)
                    {
                        dragging = false;
                        throw;
                    }
                    else
                    {
                        bool isPicky = JournalHelper.IsJournalReportingPicky;
                        // At top level the exception is swallowed and only the sound tells the
                        // user that the step failed.
                        Sounds.Beep.Play();
                    }
                }
                break;
            }
        }

        /// <summary>
        /// Begins a drag (if needed) and applies the drag.
        /// </summary>
        public void Drag(object sender, DragEventArgs eventArgs)
        {
            // The first call of a drag sets the flag and raises OnDragStart before OnDragged;
            // later calls raise only OnDragged. Setting IsDragging from outside beforehand
            // therefore skips OnDragStart.
            if (!dragging)
            {
                dragging = true;
                OnDragStart(sender, eventArgs);
            }
            OnDragged(sender, eventArgs);
        }

        /// <summary>
        /// Same failure policy as OnHandleDragged. No flag needs clearing here, because
        /// CompleteDrag clears dragging before it can throw.
        /// </summary>
        private void OnHandleDragCompleted(object sender, EventArgs eventArgs)
        {
            try
            {
                CompleteDrag(sender, eventArgs);
            }
            catch (Exception)
            {
                if (UserInterface.Session.Current.NestingLevel > 0)
                {
                    throw;
                }
                else
                {
                    Sounds.Beep.Play();
                }
            }
        }

        /// <summary>
        /// False for any sender that is not a TrackTransformHandle; otherwise the handle's own
        /// IsDriven value.
        /// </summary>
        protected static bool IsDrivenDrag(object sender)
        {
            TrackTransformHandle handle = sender as TrackTransformHandle;

            if (handle == null)
            {
                return false;
            }

            return handle.IsDriven;
        }

        /// <summary>
        /// Applies a driven command, using PullWithoutRBI if appropriate.
        /// </summary>
        public bool DoDrivenCommand(ICommand command, GetValue<bool> doAfterApply)
        {
            // With PullWithoutRBI on, only the first matching case is adjusted: an extrude without
            // body-intersection repair, else an offset without it, else a transform. Transforms
            // get both repair and apply-on-mouse-up before the command runs.
            while (true)
            {
                if (IncubatorOptions.PullWithoutRBI)
                {
                    ExtrudeFacesCommand extrude = command as ExtrudeFacesCommand;

                    if (extrude != null && !extrude.offsetOption.RepairBodyIntersections)
                    {
                        extrude.offsetOption.RepairBodyIntersections = true;
                    }
                    else
                    {
                        OffsetFacesCommand offset = command as OffsetFacesCommand;

                        if (offset != null && !offset.doRBI)
                        {
                            offset.doRBI = true;
                        }
                        else
                        {
                            TransformCommand transform = command as TransformCommand;

                            if (transform != null)
                            {
                                if (!transform.Options.ApplyOnMouseUp || !transform.Options.RepairBodyIntersections)
                                {
                                    transform.Options.RepairBodyIntersections = true;
                                    transform.Options.ApplyOnMouseUp = true;
                                }
                            }
                        }
                    }
                }

                // The staged result is stored so that CompleteDrag reuses it in place of
                // completing the command.
                bool result = Session.ExecuteCommandInStages(command, doAfterApply);
                drivenCommandStatus = result;
                return result;
            }
        }

        /// <summary>
        /// Hook that fills the results refreshed for an extrude command just before CompleteDrag
        /// re-applies it; it does nothing here.
        /// </summary>
        protected virtual void UpdatePullResults(PullResults pullResults)
        {
        }

        public void CompleteDrag(object sender, EventArgs eventArgs)
        {
            while (true)
            {
                // The flag is cleared first, so a failure further down still ends the drag.
                dragging = false;

                TrackTransformHandle transformHandle = sender as TrackTransformHandle;

                if (transformHandle != null)
                {
                    transformHandle.TrackRulerDimensionFlip();
                }

                bool success;
                // A driven command already ran in this drag; its result stands, and nothing is
                // applied or completed here.
                if (drivenCommandStatus != null)
                {
                    success = (bool)drivenCommandStatus;
                }
                else
                {
                    // Otherwise, with PullWithoutRBI on, the current command is applied once more
                    // with body-intersection repair before completion. Only the first matching
                    // kind is handled, the same order as in DoDrivenCommand.
                    if (IncubatorOptions.PullWithoutRBI)
                    {
                        ExtrudeFacesCommand extrudeCommand = Session.CurrentCommand as ExtrudeFacesCommand;

                        if (extrudeCommand != null && !extrudeCommand.offsetOption.RepairBodyIntersections)
                        {
                            // Repair and apply-on-mouse-up are turned on, the results are
                            // refreshed through UpdatePullResults, the command is applied, and
                            // then apply-on-mouse-up is switched off again.
                            extrudeCommand.offsetOption.RepairBodyIntersections = true;
                            extrudeCommand.offsetOption.ApplyOnMouseUp = true;
                            PullResults newResults = new PullResults();
                            UpdatePullResults(newResults);
                            extrudeCommand.UpdateResults(newResults);

                            Session.ApplyCommand(extrudeCommand);
                            extrudeCommand.offsetOption.ApplyOnMouseUp = false;
                        }
                        else
                        {
                            OffsetFacesCommand offsetCommand = Session.CurrentCommand as OffsetFacesCommand;

                            if (offsetCommand != null && !offsetCommand.doRBI)
                            {
                                offsetCommand.doRBI = true;
                                Session.ApplyCommand(offsetCommand);
                            }
                            else
                            {
                                TransformCommand transformCommand = Session.CurrentCommand as TransformCommand;

                                if (transformCommand != null && !transformCommand.Options.RepairBodyIntersections)
                                {
                                    transformCommand.Options.RepairBodyIntersections = true;
                                    transformCommand.Options.ApplyOnMouseUp = true;
                                    Session.ApplyCommand(transformCommand);
                                }
                            }
                        }
                    }

                    // Subclasses decide whether completion is suppressed; this class returns
                    // false.
                    bool shouldSuppress = OnPreDragCompleted(sender, eventArgs);
                    success = Session.CompleteCommand(shouldSuppress, false);
                }

                // Listeners are told on both success and failure; the flag is passed only to the
                // virtual handler, not to the public event.
                OnMouseOperationCompleted(sender, eventArgs, success);

                break;
            }
        }

        /// <summary>
        /// Forwards a handle's abort to the virtual abort handler.
        /// </summary>
        private void OnHandleDragAborted(object sender, EventArgs eventArgs)
        {
            OnMouseOperationAborted(sender, eventArgs);
        }

        /// <summary>
        /// Called when a drag operation is aborted.
        /// </summary>
        protected virtual void OnMouseOperationAborted(object sender, EventArgs eventArgs)
        {
            // Clears the drag flag and the snap cache, aborts the session command, and only then
            // rebuilds the handles so that SetupHandles runs after the abort; subscribers are
            // notified last.
            this.dragging = false;
            this.snapGeometryCache.Clear();
            this.Session.AbortCommand(false, false);
            ResetHandles();
            if (this.MouseOperationAborted != null)
            {
                this.MouseOperationAborted(sender, eventArgs);
            }
        }

        /// <summary>
        /// Cylinder and fillet pulls snap to planar faces; translate, pull and rotate handles snap
        /// to vertices; any other handle snaps to both.
        /// </summary>
        static SnapCandidateTypes GetPossibleSnapCandidateTypes(TransformHandle transformHandle)
        {
            if (transformHandle is PullCylinderHandle ||
                transformHandle is PullFilletHandle)
            {
                return SnapCandidateTypes.PlanarFaces;
            }
            if (transformHandle is TranslateHandle ||
                transformHandle is PullHandle)
            {
                return SnapCandidateTypes.Vertices;
            }
            if (transformHandle is RotateHandle ||
                transformHandle is PullRotateHandle)
            {
                return SnapCandidateTypes.Vertices;
            }
            return SnapCandidateTypes.Vertices | SnapCandidateTypes.PlanarFaces;
        }

        protected virtual bool AddSnapCandidates(TrackTransformHandle transformHandle)
        {
            // Returns false without adding anything when solid snapping is off or linear snapping
            // is on. OnPreDragged then tries once more during the drag, but only when linear
            // snapping is off.
            if (!CurrentContext.SnapManager.SnapSettings.SnapSolidsEnabled || CurrentContext.SnapManager.IsSnapLinearEnabled)
            {
                return false;
            }

            bool asPlanarEdges = false;

            // A fillet handle takes edge candidates as planar edges unless a chamfer-mode check
            // below turns this off.
            if (ActiveHandle is PullFilletHandle)
            {
                asPlanarEdges = true;
            }

            IPart part = null;
            ICollection<IEvaluation> selections = ToolHelper.GetSelectedOrPreselectedObjects(Window, CurrentContext);

            INominalFace firstFace = null;

            // With exactly one selection, the face is looked up on that object near the handle
            // location; when there is more than one selection, or the lookup fails, the first
            // nominal face of the selection is used.
            if (selections.Count == 1)
            {
                firstFace = ToolHelper.TryFindFaceFromComponentOrSolid(CollectionHelper.GetFirstMember(selections), transformHandle.Location);
            }

            if (firstFace == null)
            {
                firstFace = CommandHelper.GetFirstNominalFace(selections);
            }

            // Face candidates and the owning part are taken only from a face that is not deleted,
            // and the whole selection goes on the snap ignore list.
            if (firstFace != null && !firstFace.IsDeleted)
            {
                part = firstFace.GetParent<IPart>();
                SnapCandidateTypes possibleSnapCandidateTypes = GetPossibleSnapCandidateTypes(transformHandle);
                SnapHelper.AddFaceSnapCandidates(CurrentContext, snapGeometryCache, firstFace, possibleSnapCandidateTypes, asPlanarEdges);
                SnapHelper.AddIgnoreObjects(CurrentContext.SnapManager, selections);
            }

            INominalEdge firstEdge = ToolHelper.GetFirstObject<INominalEdge>(selections);

            if (firstEdge != null)
            {
                SnapHelper.AddIgnoreObjects(CurrentContext.SnapManager, CollectionHelper.Create<IEvaluation>(firstEdge));
            }

            ISketchCurve firstCurve = ToolHelper.GetFirstObject<ISketchCurve>(selections);

            // Edge and curve candidates are projected onto a plane through a pull edge handle's
            // drag location, normal to its direction. A chamfer-mode fillet handle replaces that
            // plane with its own and turns planar-edge mode off.
            if (firstEdge != null || firstCurve != null)
            {
                IPlane projectToPlane = null;
                PullEdgeHandle pullEdgeHandle = ActiveHandle as PullEdgeHandle;

                if (pullEdgeHandle != null)
                {
                    projectToPlane = new Plane(pullEdgeHandle.DragLocation, pullEdgeHandle.Direction);
                }

                PullFilletHandle pullFilletHandle = ActiveHandle as PullFilletHandle;

                if (pullFilletHandle != null && pullFilletHandle.IsChamferMode)
                {
                    asPlanarEdges = false;
                    projectToPlane = new Plane(pullFilletHandle.DragLocation, pullFilletHandle.Direction);
                }

                if (firstEdge != null)
                {
                    SnapHelper.AddEdgeSnapCandidates(CurrentContext, snapGeometryCache, firstEdge, projectToPlane, asPlanarEdges);
                }
                else
                {
                    // A sketch curve with no selected edge gets candidates only when the active
                    // handle is a PullHandle, projected onto that handle's plane.
                    PullHandle pullHandle = ActiveHandle as PullHandle;

                    if (pullHandle != null)
                    {
                        projectToPlane = new Plane(pullHandle.DragLocation, pullHandle.Direction);
                        SnapHelper.AddSketchCurveSnapCandidates(CurrentContext, snapGeometryCache, firstCurve, projectToPlane);
                    }
                }
            }

            if (part != null)
            {
                // Every datum of the part's master that is not deleted becomes a separate snap
                // candidate.
                foreach (IDatum datum in Occurrence.GetMaster(part).Datums)
                {
                    if (!datum.IsDeleted)
                    {
                        SnapCandidate candidate = new SnapCandidate(datum);
                        CurrentContext.SnapManager.AddCandidate(candidate);
                    }
                }
            }

            // Visited candidates are added even when no face was found, and the method reports
            // success once it gets past the initial check.
            SnapHelper.AddVisitedCandidates(CurrentContext, snapGeometryCache, firstFace, asPlanarEdges);
            return true;
        }

        protected virtual void OnDragStart(object sender, EventArgs eventArgs)
        {
            // A new drag forgets the previous driven result, so CompleteDrag completes the command
            // unless DoDrivenCommand runs again.
            this.drivenCommandStatus = null;

            // SS-119948: Don't preselect DesignBodies while dragging as that triggers OblaLio's
            // object preselection behavior. In this particular example this was blocking the bubble view to spring up.
            // (Was caused by the following pattern: Select a DesignBody, then initiate drag-move a new selection.
            //  On mouse-up the preslected DesignBody is selected.)
            if (CurrentContext.Selection.Count > 0 && IsDragging && CurrentContext.Preselection != null)
            {
                // IsDragging is already true here, because Drag sets the flag before calling this
                // method.
                CurrentContext.Preselection = null;
            }

            if (this.DragStarted != null)
            {
                this.DragStarted(sender, eventArgs);
            }
            // The ruler scheme is told about the drag after the public event has been raised.
            if (this.dimScheme != null)
            {
                dimScheme.HandleDragStarted(sender, eventArgs);
            }
        }

        /// <summary>
        /// Before the first step (not yet dragging), candidates are added and the outcome is
        /// recorded. During the drag, one more attempt is made when none were added and linear
        /// snapping is off; the flag then becomes true whatever that attempt returns.
        /// </summary>
        protected virtual void OnPreDragged(object sender, EventArgs eventArgs)
        {
            TrackTransformHandle transformHandle = sender as TrackTransformHandle;

            if (!IsDragging)
            {
                snapCandidatesAdded = false;
                if (transformHandle != null)
                {
                    snapCandidatesAdded = AddSnapCandidates(transformHandle);
                }
            }
            else if ((transformHandle != null) && !snapCandidatesAdded && !this.CurrentContext.SnapManager.IsSnapLinearEnabled)
            {
                AddSnapCandidates(transformHandle);
                snapCandidatesAdded = true;
            }
        }

        protected virtual void OnDragged(object sender, DragEventArgs eventArgs)
        {
            // The ruler follows the handle on every step, and snap visiting stays off for the rest
            // of the drag, until mouse up turns it back on.
            UpdateRulerDimension(sender as TrackTransformHandle);
            this.CurrentContext.SnapManager.VisitingEnabled = false;

            if (this.Dragged != null)
            {
                this.Dragged(sender, eventArgs);
            }
        }

        /// <summary>
        /// True when the handle's default derived value is equivalent to the context's current one;
        /// a null default gives false.
        /// </summary>
        private bool IsCurrentDerivedValueHandle(TrackTransformHandle h)
        {
            return h.DefaultDerivedValue != null && h.DefaultDerivedValue.Equivalent(this.CurrentContext.CurrentDerivedValue);
        }

        /// <summary>
        /// Returning true asks CompleteDrag to complete the command suppressed; false by default.
        /// </summary>
        protected virtual bool OnPreDragCompleted(object sender, EventArgs eventArgs)
        {
            return false;
        }

        /// <summary>
        /// The window must implement IInternalRound, otherwise the cast throws before the event is
        /// raised.
        /// </summary>
        protected virtual void OnMouseOperationCompleted(object sender, EventArgs eventArgs, bool success)
        {
            ((IInternalRound)Window).InternalRound.UpdateInternalRoundData();
            if (this.MouseOperationCompleted != null)
            {
                this.MouseOperationCompleted(sender, eventArgs);
            }
        }

        /// <summary>
        /// The derived value is cleared before the handles go, while they can still be checked
        /// against it.
        /// </summary>
        protected virtual void RemoveHandles()
        {
            // when handle is about to get removed AND is our current active derived value, remove that derived value as well
            if (Handles.OfType<TrackTransformHandle>().Any(h => h.DefaultDerivedValue != null && h.DefaultDerivedValue.Equivalent(CurrentContext.CurrentDerivedValue)))
            {
                CurrentContext.CurrentDerivedValue = null;
            }

            // Removes the base handles, the dimension stalkers and the transform handles held in
            // the root UI object.
            ClearHandles();
            DimensionStalkers.Clear();
            this.TransformHandles.Clear();
        }

        /// <summary>
        /// Duplicates are rejected: transform handles are checked against TransformHandles, other
        /// handles against Handles. Drag events are then wired and the handle is enabled. Transform
        /// handles are stored in the root UI object and trigger a redraw; others are passed to the
        /// base class.
        /// </summary>
        protected bool AddHandle(IInteractionHandler handle)
        {
            TransformHandle transformHandle = handle as TransformHandle;
            if (transformHandle != null)
            {
                if (TransformHandles.Contains(transformHandle))
                {
                    return false;
                }
            }
            else if (Handles.Contains(handle))
            {
                return false;
            }

            if (transformHandle != null)
            {
                transformHandle.PreDragged += OnHandlePreDragged;
            }
            // All three subscriptions are undone in RemoveHandle.
            handle.Dragged += new DragEventHandler(OnHandleDragged);
            handle.MouseOperationCompleted += OnHandleDragCompleted;
            handle.MouseOperationAborted += OnHandleDragAborted;
            handle.IsEnabled = true;
            if (transformHandle != null)
            {
                this.TransformHandles.Add(transformHandle);
                Window.UpdateScenes();
                return true;
            }
            return base.AddHandle(handle);
        }

        /// <summary>
        /// Unwires exactly what AddHandle wired. It has no containment check, so a handle that was
        /// never added still has its events detached before removal is attempted.
        /// </summary>
        protected bool RemoveHandle(IInteractionHandler handle)
        {
            TransformHandle transformHandle = handle as TransformHandle;

            if (transformHandle != null)
            {
                transformHandle.PreDragged -= OnHandlePreDragged;
            }

            handle.Dragged -= new DragEventHandler(OnHandleDragged);
            handle.MouseOperationCompleted -= OnHandleDragCompleted;
            handle.MouseOperationAborted -= OnHandleDragAborted;

            if (transformHandle != null)
            {
                this.TransformHandles.Remove(transformHandle);
                Window.UpdateScenes();
                return true;
            }

            return base.RemoveHandle(handle);
        }

        /// <summary>
        /// Rebuilds every handle from the current selection and state, then redraws.
        /// </summary>
        protected virtual void ResetHandles()
        {
            RemoveHandles();
            SetupHandles();
            Window.UpdateScenes();
        }

        /// <summary>
        /// Context menu hook; it adds nothing here.
        /// </summary>
        public virtual void MenuOpening(MenuEventArgs e)
        {
        }

        /// <summary>
        /// No mini toolbar by default.
        /// </summary>
        public virtual MiniToolbarBase MiniToolbarInstance
        {
            get { return null; }
        }

        /// <summary>
        /// True here, which makes the FocusedHandle setter show the mini toolbar on every set.
        /// </summary>
        public virtual bool DisplayedOnSelection(object selectedObject)
        {
            return true;
        }

        /// <summary>
        /// The setter changes only the flag; setting it true before a drag makes Drag skip
        /// OnDragStart.
        /// </summary>
        public bool IsDragging
        {
            get { return dragging; }
            set { this.dragging = value; }
        }

        /// <summary>
        /// Puts the current tool guide commands on the dialog as buttons.
        /// </summary>
        public virtual void InitializeToolGuideDialog(IToolGuideDialog dialog)
        {
            dialog.AddButtons(ToolGuideCommands);
        }

        public virtual bool Locked
        {
            get { return false; }
        }

        public event EventHandler Reset;

        /// <summary>
        /// Raises Reset so listeners can rebuild the tool guide.
        /// </summary>
        public void ResetToolGuide()
        {
            if (this.Reset != null)
            {
                this.Reset(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// The live list, not a copy; changes made through it are what InitializeToolGuideDialog
        /// adds.
        /// </summary>
        public ICollection<UICommand> ToolGuideCommands
        {
            get { return toolGuideCommands; }
        }

        /// <summary>
        /// The flag is not used here; the list is only cleared.
        /// </summary>
        protected virtual void InitializeToolGuideCommands(bool enable)
        {
            this.ToolGuideCommands.Clear();
        }

        public override bool CancelMode()
        {
            while (true)
            {
                // Returns true when the base class cancelled something or when this method cleared
                // the alternate-selection flag or the derived value. Example: base false with a
                // derived value set clears the value and returns true.
                bool result = base.CancelMode();

                if (Window.NextSelectionAlt)
                {
                    Window.NextSelectionAlt = false;
                    result = true;
                }

                if (CurrentContext.CurrentDerivedValue != null)
                {
                    CurrentContext.CurrentDerivedValue = null;
                    result = true;
                }
                return result;
            }
        }

        public virtual bool? IsSelectionAllowed(CustomSelectionType customSelectionType)
        {
            while (true)
            {
                // A selected handle that implements ICustomSelection and is in a mouse operation
                // decides first. Its null answer falls through to the defaults below.
                ICustomSelection customSelection = SelectedHandle as ICustomSelection;
                if (customSelection != null &&
                    SelectedHandle.MouseOperation != MouseOperation.None)
                {
                    bool? isAllowed = customSelection.IsSelectionAllowed(customSelectionType);
                    if (isAllowed != null)
                        return isAllowed;
                }
                // Defaults: the selection plane is never allowed, a pull direction only when the
                // selected handle is a MoveToolHandle, and every other type returns null.
                switch (customSelectionType)
                {
                    case CustomSelectionType.SelectionPlane:
                        return false;
                    case CustomSelectionType.PullDirection:
                        return SelectedHandle is MoveToolHandle;
                    default:
                        return null;
                }
            }
        }

        /// <summary>
        /// None leaves an object as it is; Body moves to the owning body; Component moves to the
        /// occurrence's part component; ComponentElseBody tries the component first and falls back
        /// to the body.
        /// </summary>
        public enum UpSelectType
        {
            None,
            Body,
            Component,
            ComponentElseBody
        }

        /// <summary>
        /// None in this class, so up-selection stays off unless a subclass returns another type.
        /// </summary>
        public virtual UpSelectType GetUpSelectType(IEvaluation evaluation)
        {
            return UpSelectType.None;
        }

        /// <summary>
        /// A non-null input always gives a non-null result. Example: Component on an object that is
        /// not an occurrence returns the object itself, while ComponentElseBody on a face returns
        /// its body, or the face when it has none.
        /// </summary>
        protected IEvaluation ConvertToComponent(IEvaluation evaluation)
        {
            UpSelectType upSelectType = GetUpSelectType(evaluation);

            if (upSelectType == UpSelectType.Body)
            {
                IEvaluation nativeBody = evaluation.GetParentOrSelf<INominalBody>();

                return nativeBody ?? evaluation;
            }

            if (upSelectType == UpSelectType.Component || upSelectType == UpSelectType.ComponentElseBody)
            {
                ITransformOcc transformOcc = evaluation as ITransformOcc;
                // The component is the occurrence's immediate instance, and only when that
                // instance is a part component.
                IPartComponent occurrencePartComponent = transformOcc == null ? null : transformOcc.ImmediateInstance as IPartComponent;

                if (upSelectType == UpSelectType.Component)
                {
                    IEvaluation nativeComponent = occurrencePartComponent;
                    return nativeComponent ?? evaluation;
                }

                if (upSelectType == UpSelectType.ComponentElseBody)
                {
                    IEvaluation nativeComponent = occurrencePartComponent;

                    if (nativeComponent == null)
                    {
                        IEvaluation nativeBody = evaluation.GetParentOrSelf<INominalBody>();
                        nativeComponent = nativeBody ?? evaluation;
                    }

                    return nativeComponent;
                }
            }

            return evaluation;
        }

        /// <summary>
        /// Converts the root context's single selection in place. It does nothing without a root
        /// context or when the up-select type is None.
        /// </summary>
        public void SelectComponent()
        {
            IInteractionContext context = Window.RootContext;

            if (context == null)
            {
                return;
            }

            IEvaluation selection = context.SingleSelection;

            if (GetUpSelectType(selection) == UpSelectType.None)
                return;

            context.SingleSelection = ConvertToComponent(selection);
        }

        protected void SetupDimensionStalkers(ICollection<IEvaluation> selection, IHasExecutableCommand initializer = null)
        {
            // With no focused handle the stalkers are cleared; otherwise the static helper builds
            // them for the selection under the root UI object. Listeners are notified in both
            // cases.
            if (FocusedHandle == null)
            {
                DimensionStalkers.Clear();
            }
            else
            {
                TransformToolDimensionStalker.SetupDimensionStalkers(Window, selection, Window.RootUIObject, initializer);
            }

            Window.OnUIDimensionsChanged(EventArgs.Empty);
        }

        /// <summary>
        /// A new collection over the window's root UI object on each access; this class holds no
        /// field for stalkers.
        /// </summary>
        protected ICollection<TransformToolDimensionStalker> DimensionStalkers
        {
            get { return new UIObjectCollection<TransformToolDimensionStalker>(Window.RootUIObject); }
        }

        /// <summary>
        /// A new collection over the root UI object on each access; AddHandle and RemoveHandle add
        /// to and remove from it.
        /// </summary>
        protected ICollection<TransformHandle> TransformHandles
        {
            get { return new UIObjectCollection<TransformHandle>(Window.RootUIObject); }
        }

        public override IList<IInteractionHandler> Handles
        {
            // Base handles followed by transform handles, in a newly built list.
            get { return ListHelper.Create(Walk.Over(base.Handles, this.TransformHandles)); }
        }

        protected TransformHandle DimActiveHandle
        {
            // Same rule as ActiveHandle, but it falls back to the selected handle, not the focused
            // one.
            get { return InteractionHandler == null ? SelectedHandle as TransformHandle : InteractionHandler as TransformHandle; }
        }

        protected void UpdateRulerDimension(TrackTransformHandle handle)
        {
            // Without a scheme nothing is updated. A null handle falls back to DimActiveHandle,
            // and if that is not a track handle nothing happens either.
            if (dimScheme == null)
            {
                return;
            }

            // Update ruler dimension
            if (handle == null)
            {
                handle = DimActiveHandle as TrackTransformHandle;
            }

            if (handle == null)
            {
                return;
            }

            dimScheme.Update(handle);
        }

        protected void CreateDimScheme(IInteractionHandler handle, bool createRulerDimension, bool startInReanchor, Point3D? basePoint = null)
        {
            dimScheme = RulerDimensioningScheme.Create(this.Window, handle, createRulerDimension, startInReanchor, basePoint);
        }

        /// <summary>
        /// A new scheme for the handle with its ruler dimension, not started in re-anchoring.
        /// </summary>
        protected void CreateDimScheme(IInteractionHandler handle)
        {
            CreateDimScheme(handle, true, false);
        }

        public void RemoveRulerDimension()
        {
            while (true)
            {
                // Rotate-bend-wall handles keep their dimensions; every other track handle loses
                // its offset, ruler and particular dimensions.
                foreach (TrackTransformHandle handle in Walk.Filter<TrackTransformHandle>(this.TransformHandles))
                {
                    if (!(handle is RotateBendWallHandle))
                    {
                        handle.RemoveOffsetDimension();
                        handle.RemoveRulerDimension();
                        handle.RemoveParticularDimensions();
                    }
                }

                // With the scheme gone, later UpdateRulerDimension calls do nothing and
                // DimensionChanged ignores ruler and offset edits.
                this.dimScheme = null;
                break;
            }
        }

        public void DimensionChanged(object sender, ValueChangedEventArgs<double> e)
        {
            while (true)
            {
                // Only UIDimension senders whose parent is a track handle are acted on; anything
                // else returns at once.
                UIDimension uiDimension = sender as UIDimension;
                if (uiDimension == null)
                    return;

                TrackTransformHandle handle = uiDimension.Parent as TrackTransformHandle;
                var chamferHandle = handle as PullChamferSetbackEdgeHandle;
                if (handle == null)
                    return;

                HandleUIDimension dim = sender as HandleUIDimension;

                // Clear computed(!) custom selection value since changing the ruler size can affect the selection.
                CurrentContext.CurrentDerivedValue = null;

                // The handle may consume the edit itself, and then nothing below runs.
                if (handle.DoDimensionChanged(e))
                {
                    return;
                }

                if (dimScheme == null)
                    return;

                // A ruler edit becomes a relative move scaled by facing: +1 or -1 by whether the
                // handle direction points from base to target.
                if (uiDimension == handle.RulerDimension)
                {
                    // For a line ruler the sign is the dot of the handle direction with
                    // base-to-target; for a circle it is -1; otherwise it stays 0, which counts as
                    // non-negative. Example: direction (1,0,0), base at the origin, target
                    // (-5,0,0) gives -5, so facing is -1.
                    double sign = 0;
                    if (dimScheme.Curve is ILine)
                        sign = Vector.Dot(handle.Direction, uiDimension.TargetPoint - uiDimension.BasePoint);
                    else if (dimScheme.Curve is ICircle)
                    {
                        sign = -1;
                    }
                    int facing = Accuracy.LengthIsNegative(sign) ? -1 : 1;

                    AngleUIDimensionGeometry geom = handle.RulerDimension.Geometry as AngleUIDimensionGeometry;
                    // During a drag the drag is aborted first, and the typed value is applied as a
                    // move relative to the active ruler's current value.
                    if (handle.IsDragging)
                    {
                        int initialSign = handle.InitialDragSign;
                        handle.AbortMouseOperation();
                        if (geom != null)
                        {
                            // An angle ruler that does not show negative values, with its axis
                            // along the handle direction, flips facing.
                            if (!geom.DoNegative && Accuracy.LengthIsPositive(Vector.Dot(geom.DirZ, handle.Direction)))
                                facing = -facing;
                        }

                        // If the abort left no active handle, the scheme handle's survivor becomes
                        // both selected and interaction handler; otherwise the ruler is refreshed
                        // from the active handle.
                        if (DimActiveHandle == null && dimScheme != null)
                        {
                            this.SelectedHandle = dimScheme.Handle.GetSurvivor();
                            this.InteractionHandler = dimScheme.Handle.GetSurvivor();
                        }
                        else
                            UpdateRulerDimension(null);

                        var activeHandle = DimActiveHandle as TrackTransformHandle ?? handle;
                        UIDimension activeDim = activeHandle.RulerDimension ?? uiDimension;

                        // Example: facing -1, typed 30 and current ruler value 20 give a move of
                        // -10.
                        double value = facing * (e.NewValue - activeDim.Value);

                        // For an angle ruler whose drag started in the negative direction, a full
                        // turn is subtracted: a move of 0.5 becomes 0.5 - 2π.
                        if (geom != null && initialSign < 0)
                            value -= 2 * Math.PI;

                        activeHandle.GoToRelativeValue(value, true);
                    }
                    else
                    {
                        if (geom != null)
                        {
                            if (!geom.DoNegative && Accuracy.LengthIsPositive(Vector.Dot(geom.DirZ, handle.Direction)))
                                facing = -facing;
                            // Starting from a zero angle with the axis opposite the handle
                            // direction, facing is forced to 1 and the geometry is rebuilt from
                            // the old values with the handle direction passed in.
                            if (Accuracy.AngleIsZero(e.OldValue) && Accuracy.LengthIsNegative(Vector.Dot(geom.DirZ, handle.Direction)))
                            {
                                facing = 1;
                                handle.RulerDimension.Geometry = new AngleUIDimensionGeometry(geom.BasePoint, geom.Direction, geom.DoubleValue, geom.FollowTarget, geom.WrapAround, handle.Direction);
                            }
                        }

                        // Outside a drag the move is the typed change itself, not an absolute
                        // value.
                        var change = (e.NewValue - e.OldValue);
                        PullTool tool = this as PullTool;
                        if (tool != null)
                        {
                            ExtrudePuller extrudePuller = tool.ActivePuller as ExtrudePuller;
                            INominalFace faceA, faceB;

                            //NOTE: AD-27387: accounts for selection of to opposing planar faces that occupy the same space i.e. have a thickness of zero.
                            //      in this scenario we're only modifying the extrude distance, the ruler is sizing the pull direction and instead of changing the
                            //      by the appropriate, double change amount here we're just halving it.
                            if (extrudePuller != null && CollectionHelper.TryGetMembers(extrudePuller.SelectionCache.SelectedOrPreselectedFaces, out faceA, out faceB))
                            {
                                Modeler.IFace faceModelA = faceA.ModelerFace;
                                Modeler.IFace faceModelB = faceB.ModelerFace;

                                if (faceModelA.SurfaceType == SurfaceType.Plane &&
                                    faceModelB.SurfaceType == SurfaceType.Plane)
                                {
                                    Direction normalA = FaceGeometry.Normal(faceModelA);
                                    Direction normalB = FaceGeometry.Normal(faceModelB);

                                    if (normalA.IsOppositeTo(normalB))
                                    {
                                        // The distance runs from face A's centre of mass to that
                                        // point projected onto face B.
                                        Point3D comA = faceModelA.GetCenterOfMass();
                                        Point3D comB = faceModelB.ProjectPointToSurface(comA).Point;
                                        double distCOMs = (comA - comB).Magnitude;

                                        if (Accuracy.EqualLengths(distCOMs, e.OldValue) && distCOMs > 0)
                                        {
                                            change /= 2;
                                        }
                                    }
                                }
                            }
                        }

                        handle.GoToRelativeValue(facing * change);
                        // For translate and pull handles the view is fitted to the new drag
                        // location.
                        if (handle is TranslateHandle || handle is PullHandle)
                        {
                            CurrentContext.ActiveGraphics.ZoomToFitModelPoint(handle.DragLocation);
                        }
                    }

                }
                else if (sender == handle.OffsetDimension)
                {
                    // An offset edit moves the scheme handle. When the edited handle is a chamfer
                    // setback handle and the scheme handle is a fillet handle, the fillet first
                    // records the chamfer's name as its sender.
                    PullFilletHandle filletHandle = dimScheme.Handle as PullFilletHandle;
                    if (chamferHandle != null &&
                        filletHandle != null)
                    {
                        filletHandle.SenderName = chamferHandle.Name;
                    }

                    // When the scheme handle is the chamfer's twin, the edited chamfer handle
                    // moves instead of the scheme handle.
                    if (chamferHandle != null && dimScheme.Handle == chamferHandle.TwinBrother)
                    {
                        handle.GoToValueInDrag(e.NewValue);
                    }
                    else
                    {
                        double newOffsetValue = e.NewValue;

                        // Same consideration as AngleDimensions above.
                        AngleUIDimensionGeometry angleGeometryHandle = handle.OffsetDimension.Geometry as AngleUIDimensionGeometry;

                        // During a drag, an angle offset whose scheme handle started in the
                        // negative direction loses a full turn, as in the ruler case.
                        if (handle.IsDragging &&
                            angleGeometryHandle != null &&
                            dimScheme.Handle.InitialDragSign < 0)
                        {
                            newOffsetValue -= 2 * Math.PI;
                        }

                        dimScheme.Handle.GoToValueInDrag(newOffsetValue);
                    }
                }
                else if (chamferHandle != null &&
                        sender == chamferHandle.AngleDimension)
                {
                    // A chamfer handle's angle dimension sets its angle directly.
                    chamferHandle.SetAngleValue(e.NewValue);
                }
                else if (handle.ParticularDimensions.Contains(dim) &&
                    handle is MoveFilletPointHandle)
                {
                    // A particular dimension of a move-fillet-point handle is turned into a
                    // fraction of the track length, unless it has custom geometry or the handle
                    // has no track. Example: 25 on a track of length 100 gives 0.25.
                    double newVal = e.NewValue;
                    TrackHandleUIDimension trackDim = sender as TrackHandleUIDimension;
                    if (trackDim == null)
                        return;
                    if (trackDim.Type != TrackHandleUIDimensionType.CustomGeometry && handle.Track != null)
                    {
                        double trackLength = handle.Track.Length;
                        // A zero-length track would make the fraction undefined, so the edit is
                        // ignored.
                        if (Accuracy.LengthIsZero(trackLength))
                            return;
                        newVal = newVal / trackLength;
                    }
                    handle.GoToValueInDrag(newVal);
                }
                break;
            }
        }

        #region ToString members
        public override string ToString()
        {
            // An exception from DebugString is swallowed so the base text is still returned.
            string s = base.ToString();

            try
            {
                s += DebugString;
            }
            catch (Exception)
            {
            }

            return s;
        }
        #endregion

        #region Edging Tool Helpers

        protected static Boolean GetCreateProxy(UIDimension rulerDimension, out IEvaluation endEval, out Point3D? endPoint)
        {
            // A null ruler returns the Failed result.
            if (rulerDimension == null)
            {
                return TryGetHelper.Failed(out endEval, out endPoint);
            }

            if (rulerDimension.ValueInfo is AngleValueInfo)
            {
                AngleUIDimensionGeometry geom = rulerDimension.Geometry as AngleUIDimensionGeometry;

                // For an angle ruler with angle geometry, the end point is one unit along its
                // direction from the base point; every other case uses the base point.
                if (geom != null)
                    endPoint = geom.BasePoint + 1 * geom.Direction;
                else
                    endPoint = rulerDimension.BasePoint;
            }
            else
            {
                endPoint = rulerDimension.BasePoint;
            }

            // A linear ruler's start anchor becomes the end evaluation, but an implicit custom
            // object anchor returns the Failed result. Angle rulers have no end evaluation.
            if (!(rulerDimension.ValueInfo is AngleValueInfo))
            {
                if (rulerDimension.StartAnchorSelection is IImplicitCustomObject)
                {
                    return TryGetHelper.Failed(out endEval, out endPoint);
                }

                endEval = rulerDimension.StartAnchorSelection;
            }
            else
            {
                endEval = null;
            }

            return true;
        }

        /// <summary>
        /// For MoveToolTransformHandle's cloned RulerDimensions
        /// </summary>
        protected static void ConfigureRulerDimension(ToolProxy proxy, Point3D? originalHandleLocation, Matrix conversionMatrix, Converter<IEvaluation, IEvaluation> conversion, HandleUIDimension rulerDimension, bool haveSelectedStalker, bool bRetainDimensionZDir = false)
        {
            // The target starts as the proxy's end point (the ruler's base point for cylinder
            // handles) mapped through conversionMatrix. A projection of the converted end
            // evaluation onto the handle's geometry replaces it when one exists, and that
            // projection is not mapped again.
            TrackTransformHandle handle = rulerDimension.Parent;
            // For some reason when the ruler dimensions enters the handle, we have to check that the moveHandle location == enterPoint first
            Point3D? where = proxy.EndPoint;
            if (handle is PullCylinderHandle)
                where = rulerDimension.BasePoint;
            if (where != null) // bp is null if the Move command has input validation error e.g. trying to move an edge onto itself
            {
                where = conversionMatrix * where.Value;
            }
            Point3D? newPoint = null;
            if (proxy.EndEvaluation != null)
            {
                // Project to handle's geometry.
                newPoint = handle.TryGetProjectedGeometry(conversion(proxy.EndEvaluation));
            }
            // If we succeeded in projecting the position onto the handle, use that point.
            if (newPoint != null)
            {
                where = newPoint;
            }
            if (where != null)
            {
                // An angle ruler is based at the handle location and aimed from the original
                // handle location, or the current one, toward the target; a linear ruler is simply
                // based at the target.
                if (rulerDimension.ValueInfo is AngleValueInfo)
                {
                    rulerDimension.TrySetBasePoint(handle.Location);
                    rulerDimension.TrySetDirection((where.Value - (originalHandleLocation ?? handle.Location)).Direction, bRetainDimensionZDir);
                }
                else
                {
                    rulerDimension.TrySetBasePoint(where.Value);
                }
                // Focus moves to the ruler's text field only when no stalker is selected.
                if (!haveSelectedStalker)
                    rulerDimension.RootUIObject.SetFocus(rulerDimension.DimensionText);
            }
        }
        #endregion

        protected internal void TrySetSubDivProportionalDistancesPreview()
        {
            Dictionary<INominalBody, List<Pair<Modeler.IVertex, double>>> proportionalDistances = null;

            // Distances are computed only for enabled pull or transform tools, and pull tools skip
            // them while extrude-pull mode is on.
            if (IsEnabled && (this is PullTool || this is TransformTool))
            {
                if (this is TransformTool || !UserSettings.Default.SubDExtrudePullMode)
                {
                    proportionalDistances = SubDivHelper.GetProportionalDistances(CurrentContext.Selection);
                }
            }

            var window = Window;
            // The window is updated when there are new distances or old info to clear, so a
            // disabled tool with no info leaves it alone. Example: disabling a pull tool whose
            // info is set writes null.
            if (proportionalDistances != null || window.SubDivProportionalDistancesInfo != null)
            {
                window.SetSubDivProportionalDistancesInfo(proportionalDistances, true);
            }
        }

        /// <summary>
        /// IComparer implementation that breaks ties between two SegmentPoints SelectionHits,
        /// where one is a MidPoint, and the other is of underlying geometry, based on which
        /// is of lower z value or 'in front' - where in front is based on users current grid
        /// discipline 
        /// </summary>
        protected class ToolSelectionMidpointsInFrontComparer : IComparer<SelectionHit>
        {
            /// <summary>
            /// Only the shared Instance is used, through the Singleton helper.
            /// </summary>
            private ToolSelectionMidpointsInFrontComparer()
            { }
            public static ToolSelectionMidpointsInFrontComparer Instance
            {
                get { return Singleton<ToolSelectionMidpointsInFrontComparer>.Instance; }
            }

            /// <summary>
            /// Finds which hit is the segment point, swapping roles when it is b. A mid point beats
            /// a segment, or a face of its own edge, in the other hit: -1 puts a first, and 1 in
            /// the swapped case puts b first, so the mid point leads either way.
            /// </summary>
            public int Compare(SelectionHit a, SelectionHit b)
            {
                ISegmentPoint segPointA = a.Target as ISegmentPoint;
                bool aswap = false;
                ISegment segB;
                IDesignFace face;
                if (segPointA != null)
                {
                    segB = b.Target as ISegment;
                    face = b.Target as IDesignFace;
                }
                else
                {
                    aswap = true;
                    // Switch.
                    segPointA = b.Target as ISegmentPoint;
                    segB = a.Target as ISegment;
                    face = a.Target as IDesignFace;
                }

                // Check if A is a MidPoint.
                if (segPointA == null || !(segPointA.Evaluation is MidPoint))
                {
                    // A tie when neither hit is a segment point on a mid point.
                    return 0;
                }

                if (segB != null)
                {
                    if (aswap)
                    {
                        return 1;
                    }
                    else
                    {
                        return -1;
                    }
                }
                else if (face != null)
                {
                    // A face counts only when it is one of the faces of the edge that owns the mid
                    // point; any other face is a tie.
                    IDesignEdge edge = segPointA.Parent as IDesignEdge;
                    if (edge != null && edge.Faces.Contains(face))
                    {
                        if (aswap)
                        {
                            return 1;
                        }
                        else
                        {
                            return -1;
                        }
                    }
                }
                return 0;
            }
        }
    }
}
