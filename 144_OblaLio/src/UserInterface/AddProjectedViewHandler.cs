/*
 * Runs the interactive tool for adding a projected drawing view as a state machine. The user first
 * picks a valid parent, then drags or click-places the new view while one reused
 * AddProjectedViewCommand is re-applied on every move to preview it. Mouse handlers turn cursor
 * rays into sheet points and pass them to DoDownClick, DoMove and DoUpClick, which act according
 * to the current state. MoveToState is the one place that changes state, and it sets up or tears
 * down the rubberband handle, the preview highlight selection and the fast preview. Placing a view
 * completes the command in the session. In click-drag mode with chaining allowed, the view just
 * placed becomes the parent of the next one.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using OblaLio.Core;
using OblaLio.Geometry;
using OblaLio.SessionCore;
using OblaLio.Annotations;
using OblaLio.Drawing;
using OblaLio.Properties;
using OblaLio.Sketch;
using OblaLio.Commands;
using OblaLio.Collections;
using OblaLio;
using static OblaLio.Sounds;

namespace OblaLio.UserInterface
{
    internal class AddProjectedViewHandler : AbstractClickInteractionHandler, ISelectionPostFilter, ICustomSelection, IHasToolHints
    {
        /// <summary>
        /// The pick prompt shows only in SelectingParent; every other state, Disabled included,
        /// shows the placement prompt.
        /// </summary>
        string IHasToolHints.Hint
        {
            get
            {
                if (state == AddProjectedViewToolState.SelectingParent)
                {
                    return Resources.AddProjectedViewPickExisting;
                }

                return Resources.AddProjectedViewPlaceView;
            }
        }

        /// <summary>
        /// Assigned only inside MoveToState, so every change of state runs that state's setup and
        /// teardown.
        /// </summary>
        private AddProjectedViewToolState state;
        /// <summary>
        /// Parent the new view is projected from, filled through the out arguments of
        /// ValidForProjection; read it through Determinant, which drops it once it is deleted.
        /// </summary>
        private IEvaluation determinant;
        /// <summary>
        /// View produced by the latest application of the preview command; cleared before each
        /// re-application and then taken again from the command.
        /// </summary>
        private IDrawingView newView;
        /// <summary>
        /// Last sheet point seen by press, move or release handling; ViewRubberbandHandle reads it
        /// to place the snap line.
        /// </summary>
        private Point3D currentPoint;
        /// <summary>
        /// Exists only while in one of the three dragging states; MoveToState disables and drops it
        /// on every transition.
        /// </summary>
        private ViewRubberbandHandle rubberbander;
        /// <summary>
        /// Preview information returned together with the determinant; it supplies the highlighted
        /// items, the chaining permission and the snap line.
        /// </summary>
        private INewProjectedViewData previewData;
        /// <summary>
        /// True while the context selection holds the preview's highlighted items, so the next
        /// MoveToState knows to clear them.
        /// </summary>
        private bool selectionSetToPreview;
        private readonly ProjectedDrawingViewPropertiesProxy properties;
        private readonly AddProjectedViewTool tool;
        /// <summary>
        /// A single command reused across all moves of one placement by DemandCommand, until
        /// placement completes and ClearSavedCommand releases it.
        /// </summary>
        private AddProjectedViewCommand cmd;

        public AddProjectedViewHandler(IInteractionWindow window, AddProjectedViewTool tool)
            : base(window)
        {
            this.tool = tool;
        }
        public AddProjectedViewTool Tool
        {
            get { return tool; }
        }
        public ProjectedDrawingViewPropertiesProxy Properties
        {
            get { return this.properties; }
        }
        /// <summary>
        /// Started again after each re-application for the fresh NewView, and finished on every
        /// state that leaves dragging and before a placement is completed.
        /// </summary>
        private void StartFastPreview()
        {
            DrawingViewToolHelper.StartFastPreview(Window, NewView);
        }
        private void FinishFastPreview()
        {
            DrawingViewToolHelper.FinishFastPreview(Window);
        }

        #region NewView
        /// <summary>
        /// Forgets the held view and returns null once it reports IsDeleted, so callers never act
        /// on a deleted view.
        /// </summary>
        private IDrawingView NewView
        {
            get
            {
                if (newView != null && newView.IsDeleted)
                    newView = null;
                return newView;
            }
            set
            {
                newView = value;
            }
        }
        #endregion
        #region Determinant
        /// <summary>
        /// Same rule as NewView: a deleted parent is forgotten and read as null, which makes DoMove
        /// abort the tool.
        /// </summary>
        internal IEvaluation Determinant
        {
            get
            {
                if (determinant != null && determinant.IsDeleted)
                    determinant = null;
                return determinant;
            }
        }
        internal INewProjectedViewData PreviewData
        {
            get { return previewData; }
        }
        #endregion
        #region CurrentPoint
        internal Point3D CurrentPoint
        {
            get { return currentPoint; }
            private set { currentPoint = value; }
        }
        #endregion

        private object GetScaleTypeDelegate()
        {
            IDrawingView view = DrawingViewHelper.TryGetView(this.Determinant);
            if (view != null)
                return view.Scaling.ScaleOption;
            return ViewScaleOptions.ScaleValue;
        }
        private object GetOrientationDelegate()
        {
            IDrawingView view = this.NewView;
            if (view != null)
            {
                IEvalContext context;
                foreach (NamedProjectionView nv in WindowViewHelper.GetNamedViews(view.RootPart, out context).Values)
                {
                    if (NamedProjectionView.IsSameProjection(nv.GetProjection(context), view.Orientation.Transform))
                        return nv;
                }
                return NamedProjectionView.NonStandardProjectionView;
            }
            return null;
        }
        private IDrawingView GetSingleDeterminantView()
        {
            return DrawingViewHelper.TryGetView(this.Determinant);
        }
        private void SetNewNamedVews(IEvaluation source)
        {
        }
        private object GetScaleValueDelegate()
        {
            IDrawingView view = DrawingViewHelper.TryGetView(this.Determinant);
            if (view != null)
                return new ScaleValuePair(view);
            IDrawingSheet sheet = DrawingWindowHelper.TryGetSheet(Window);
            if (sheet != null)
                return new ScaleValuePair(sheet);
            return 1.0;
        }
        /// <summary>
        /// While a view is being dragged, a change to the render-mode property re-applies the saved
        /// command with the new modes and the same determinant, so the preview updates without a
        /// mouse move. NewView is cleared before applying and then replaced with the command's
        /// result. In every other state only the scene, tool and main form refreshes run.
        /// </summary>
        private void properties_DrawingViewPropertiesChanged(object sender, EventArgs e)
        {
            IInteractionWindow window = Window;

            switch (state)
            {
                case AddProjectedViewToolState.StartDraggingView:
                case AddProjectedViewToolState.ClickDraggingView:
                case AddProjectedViewToolState.DraggingView:
                    if (Determinant != null && cmd != null && properties != null)
                    {
                        AddProjectedViewCommand command = cmd;
                        command.RenderModes = this.properties.DrawingViewRenderingModesProperty;
                        command.Determinant = Determinant;
                        NewView = null;
                        window.Session.ApplyCommand(command);
                        NewView = command.NewView;
                        StartFastPreview();
                    }
                    break;
            }

            window.UpdateScenes();
            tool.FireOnPropertiesChanged();

            if (MainForm.Instance is MainForm mainForm)
            {
                mainForm.UpdateProperties();
            }
        }
        public override bool IsEnabled
        {
            get
            {
                return base.IsEnabled;
            }
            // Ignoring an unchanged value stops the properties handler from being subscribed twice
            // and keeps the state machine from restarting. Enabling enters Initial, which picks
            // the first working state from the current selection; disabling enters Disabled, which
            // finishes the fast preview and drops the preview state.
            set
            {
                if (value == this.IsEnabled)
                    return;
                base.IsEnabled = value;
                if (value)
                {
                    this.properties.DrawingViewPropertiesChanged += this.properties_DrawingViewPropertiesChanged;
                }
                else
                {
                    this.properties.DrawingViewPropertiesChanged -= this.properties_DrawingViewPropertiesChanged;
                }
                if (value)
                    MoveToState(AddProjectedViewToolState.Initial);
                else
                    MoveToState(AddProjectedViewToolState.Disabled);
            }
        }

        /// <summary>
        /// True in the three dragging states; selection filtering, backdrop picks and fit commands
        /// check it and are refused while a view follows the cursor.
        /// </summary>
        private bool IsAllPreselectionDisabled
        {
            get
            {
                switch (state)
                {
                    case AddProjectedViewToolState.StartDraggingView:
                    case AddProjectedViewToolState.ClickDraggingView:
                    case AddProjectedViewToolState.DraggingView:
                        return true;
                    default:
                        break;
                }
                return false;
            }
        }

        #region ISelectionPostFilter Members
        /// <summary>
        /// Outside dragging, only objects that DrawingViewFactory accepts as projection parents can
        /// be preselected or selected; the parent it finds is thrown away here.
        /// </summary>
        bool ISelectionPostFilter.IsValid(IEvaluation selection, bool preselection)
        {
            if (this.IsAllPreselectionDisabled)
                return false;
            IEvaluation parent;
            return ValidForProjection(selection, out parent);
        }
        #endregion
        #region ICustomSelection Members
        /// <summary>
        /// Backdrop picks are allowed except while dragging, and the home view is always refused.
        /// Fit view and fit part are refused while dragging and otherwise answered with null, as is
        /// every other type.
        /// </summary>
        public bool? IsSelectionAllowed(CustomSelectionType customSelectionType)
        {
            switch (customSelectionType)
            {
                case CustomSelectionType.Backdrop:
                    if (this.IsAllPreselectionDisabled)
                        return false;
                    return true;
                case CustomSelectionType.HomeView:
                    return false;
                case CustomSelectionType.FitView:
                case CustomSelectionType.FitPart:
                    if (this.IsAllPreselectionDisabled)
                        return false;
                    return null;
                default:
                    return null;
            }
        }
        #endregion
        #region IClickInteractionHandler Members
        /// <summary>
        /// StartClick and Click are both treated as a release, while MouseDown handles the press. A
        /// press on a valid parent in SelectingParent already moves to StartDraggingView, so the
        /// following release turns that into click-drag placement.
        /// </summary>
        public override void StartClick(ILine cursorRay)
        {
            Point3D intersectPoint = ToSheet(cursorRay);
            DoUpClick(intersectPoint);
        }
        public override void Click(ILine cursorRay)
        {
            Point3D intersectPoint = ToSheet(cursorRay);
            DoUpClick(intersectPoint);
        }
        /// <summary>
        /// Reports Rotate3D only while a click-placed view follows the cursor; other states use the
        /// base behaviour.
        /// </summary>
        public override MouseOperation MouseOperation
        {
            get
            {
                if (state == AddProjectedViewToolState.ClickDraggingView)
                    return MouseOperation.Rotate3D;
                return base.MouseOperation;
            }
        }
        #endregion
        public override void MouseDown(ILine cursorRay)
        {
            Point3D point = ToSheet(cursorRay);
            DoDownClick(point);
        }
        /// <summary>
        /// While the button is held, only ClickDraggingView updates the preview, and the move is
        /// always reported as handled. With no button held, the first move after a parent pick
        /// switches StartDraggingView to DraggingView, and later moves keep re-applying the
        /// preview.
        /// </summary>
        public override bool MouseMoved(ILine cursorRay)
        {
            if (base.IsClicked)
            {
                switch (state)
                {
                    case AddProjectedViewToolState.ClickDraggingView:
                        Point3D point = ToSheet(cursorRay);
                        DoMove(point);
                        break;
                }
                return true;
            }
            switch (state)
            {
                case AddProjectedViewToolState.StartDraggingView:
                    Point3D point = ToSheet(cursorRay);
                    DoMove(point);
                    MoveToState(AddProjectedViewToolState.DraggingView);
                    break;
                case AddProjectedViewToolState.DraggingView:
                    point = ToSheet(cursorRay);
                    DoMove(point);
                    break;
            }
            return base.MouseMoved(cursorRay);
        }
        /// <summary>
        /// Ending a drag in DraggingView places the view at the release point through DoUpClick.
        /// </summary>
        public override void EndDrag(ILine cursorRay)
        {
            switch (state)
            {
                case AddProjectedViewToolState.DraggingView:
                    Point3D point = ToSheet(cursorRay);
                    DoUpClick(point);
                    break;
            }
            base.EndDrag(cursorRay);
        }
        /// <summary>
        /// Aborting cancels the uncommitted preview in the session and goes straight on to Initial.
        /// </summary>
        public override bool AbortMouseOperation()
        {
            MoveToState(AddProjectedViewToolState.Aborting);
            return base.AbortMouseOperation();
        }

        /// <summary>
        /// The handler draws nothing itself; the snap line comes from ViewRubberbandHandle while
        /// dragging.
        /// </summary>
        public override ICollection<Point3D[]> GetRendering(IGraphics render, double pixelSize)
        {
            return Collections.EmptyCollection<Point3D[]>.Default;
        }

        # region ValidForProjection
        /// <summary>
        /// Accepts only a collection with exactly one member. A null, empty or multi-item
        /// collection fails with a null parent; for example, two selected views give false.
        /// </summary>
        internal static bool ValidForProjection(ICollection<IEvaluation> selections, out IEvaluation parent)
        {
            if (selections == null || selections.Count != 1)
            {
                parent = null;
                return false;
            }
            return ValidForProjection(CollectionHelper.GetSingleMember(selections), out parent);
        }
        /// <summary>
        /// Same single-member rule, and it also returns the preview data for the chosen parent, or
        /// null on failure.
        /// </summary>
        internal static bool ValidForProjection(ICollection<IEvaluation> selections, out IEvaluation parent, out INewProjectedViewData previewData)
        {
            if (selections == null || selections.Count != 1)
            {
                previewData = null;
                parent = null;
                return false;
            }
            return ValidForProjection(CollectionHelper.GetSingleMember(selections), out parent, out previewData);
        }
        internal static bool ValidForProjection(IEvaluation selection, out IEvaluation parent)
        {
            return DrawingViewFactory.ValidForProjection(selection, out parent);
        }
        internal static bool ValidForProjection(IEvaluation selection, out IEvaluation parent, out INewProjectedViewData previewData)
        {
            return DrawingViewFactory.ValidForProjection(selection, out parent, out previewData);
        }
        #endregion
        #region DoDownClick
        /// <summary>
        /// A press in SelectingParent takes the preselected object as the parent when it is valid,
        /// clears the preselection and single selection, notifies the tool and starts dragging. An
        /// invalid press beeps and clears the selection only if something is selected; with nothing
        /// selected it is ignored. In every other state only CurrentPoint changes.
        /// </summary>
        private void DoDownClick(Point3D point)
        {
            CurrentPoint = point;
            IInteractionContext context = CurrentContext;
            switch (state)
            {
                case AddProjectedViewToolState.SelectingParent:
                    if (ValidForProjection(context.Preselection, out determinant, out previewData))
                    {
                        context.Preselection = null;
                        context.SingleSelection = null;
                        SetNewNamedVews(determinant);
                        this.tool.FireOnPropertiesChanged();
                        MoveToState(AddProjectedViewToolState.StartDraggingView);
                    }
                    else
                    {
                        if (context.Selection.Count > 0)
                        {
                            Beep.Play();
                            context.ClearSelection();
                        }
                    }
                    break;
            }
        }
        #endregion
        #region DoMove
        /// <summary>
        /// In the dragging states each move re-applies the one saved command with the new pick
        /// point, takes its NewView, restarts the fast preview and refreshes the scene and the
        /// properties. If the parent has been deleted, Determinant is null and the tool aborts
        /// instead of applying.
        /// </summary>
        private void DoMove(Point3D point)
        {
            CurrentPoint = point;
            switch (state)
            {
                case AddProjectedViewToolState.StartDraggingView:
                case AddProjectedViewToolState.ClickDraggingView:
                case AddProjectedViewToolState.DraggingView:
                    // Cleared first so that an application that yields no view leaves no stale
                    // one; the Applied handler or the assignment below sets it again.
                    NewView = null;
                    if (Determinant == null)
                    {
                        MoveToState(AddProjectedViewToolState.Aborting);
                        return;
                    }
                    IInteractionWindow window = Window;
                    AddProjectedViewCommand command = DemandCommand(this.Determinant, point, this.properties.DrawingViewRenderingModesProperty);
                    window.Session.ApplyCommand(command);
                    NewView = command.NewView;
                    StartFastPreview();
                    window.UpdateScenes();
                    if (MainForm.Instance is MainForm mainForm)
                    {
                        mainForm.UpdateProperties();
                    }
                    break;
            }
        }
        #endregion
        #region DemandCommand
        /// <summary>
        /// Creates the command and hooks its Applied event only once; later calls just overwrite
        /// the determinant, pick point and render modes, so every move of one placement shares a
        /// command.
        /// </summary>
        private AddProjectedViewCommand DemandCommand(IEvaluation determinant, Point3D point, DrawingViewRenderingModes drawingViewRenderingModes)
        {
            if (cmd == null)
            {
                cmd = new AddProjectedViewCommand(determinant, point, drawingViewRenderingModes);
                cmd.Applied += this.command_Applied;
            }
            else
            {
                cmd.Determinant = determinant;
                cmd.PickPoint = point;
                cmd.RenderModes = drawingViewRenderingModes;
            }
            return cmd;
        }
        /// <summary>
        /// Unhooks Applied before forgetting the command, so a completed command no longer writes
        /// into NewView.
        /// </summary>
        private void ClearSavedCommand()
        {
            if (cmd != null)
                cmd.Applied -= this.command_Applied;
            cmd = null;
        }
        /// <summary>
        /// Keeps NewView in step with the command each time it is applied; a null result leaves the
        /// current value in place.
        /// </summary>
        private void command_Applied(object sender, EventArgs e)
        {
            AddProjectedViewCommand command = (AddProjectedViewCommand)sender;
            if (command != null)
            {
                IDrawingView newView = command.NewView;
                if (newView != null)
                {
                    this.NewView = newView;
                }
            }
        }
        #endregion
        #region DoUpClick
        /// <summary>
        /// A release in SelectingParent picks the parent exactly as DoDownClick does. In
        /// StartDraggingView it moves the preview and switches to click-drag placement. In
        /// ClickDraggingView or DraggingView it places the view: a final move to the release point,
        /// completion of the command, release of the saved command and a selection clear run under
        /// suspended validation.
        /// </summary>
        private void DoUpClick(Point3D point)
        {
            CurrentPoint = point;
            IInteractionWindow window = Window;
            IInteractionContext context = CurrentContext;
            switch (state)
            {
                case AddProjectedViewToolState.SelectingParent:
                    if (ValidForProjection(context.Preselection, out determinant, out previewData))
                    {
                        context.Preselection = null;
                        context.SingleSelection = null;
                        SetNewNamedVews(determinant);
                        this.tool.FireOnPropertiesChanged();
                        MoveToState(AddProjectedViewToolState.StartDraggingView);
                    }
                    else
                    {
                        if (context.Selection.Count > 0)
                        {
                            Beep.Play();
                            context.ClearSelection();
                        }
                    }
                    break;
                case AddProjectedViewToolState.ClickDraggingView:
                case AddProjectedViewToolState.DraggingView:
                    DoMove(point);
                    FinishFastPreview();
                    window.Session.CompleteCommand(false, false);
                    ClearSavedCommand();
                    using (new SetFlag(SetSelectionCommand.SuspendValidation, true, true))
                    {
                        context.ClearSelection();
                    }

                    // AllowChains is read before previewData is cleared. Chaining happens only in
                    // click-drag mode, when the placed view exists and itself qualifies as a
                    // parent; that view then becomes the new determinant and the tool stays in
                    // ClickDraggingView for the next one. Otherwise the tool goes back to picking
                    // a parent.
                    bool allowChains = PreviewData != null && PreviewData.AllowChains;
                    previewData = null;
                    if (NewView != null && allowChains && state == AddProjectedViewToolState.ClickDraggingView &&
                        ValidForProjection(NewView, out determinant, out previewData))
                    {
                        context.Preselection = null;
                        context.SingleSelection = null;
                        SetNewNamedVews(determinant);
                        this.tool.FireOnPropertiesChanged();
                        MoveToState(AddProjectedViewToolState.ClickDraggingView);
                    }
                    else
                    {
                        MoveToState(AddProjectedViewToolState.SelectingParent);
                    }
                    break;
                case AddProjectedViewToolState.StartDraggingView:
                    DoMove(point);
                    MoveToState(AddProjectedViewToolState.ClickDraggingView);
                    break;
            }
        }
        #endregion
        #region MoveToState
        /// <summary>
        /// Each transition first undoes what the previous state set up: the rubberband handle is
        /// disabled and dropped, and a selection set to the preview highlight is cleared. Initial
        /// and Aborting recurse into another state, so the tool never rests in either. Initial
        /// tries the current selection first, leading to click-drag, then the preselection, leading
        /// to drag, and otherwise falls back to SelectingParent.
        /// </summary>
        private void MoveToState(AddProjectedViewToolState newState)
        {
            if (rubberbander != null)
            {
                rubberbander.IsEnabled = false;
                rubberbander = null;
            }
            IInteractionContext context = CurrentContext;
            if (selectionSetToPreview)
            {
                using (new SetFlag(SetSelectionCommand.SuspendValidation, true, true))
                {
                    context.ClearSelection();
                }
                selectionSetToPreview = false;
            }
            state = newState;
            switch (newState)
            {
                case AddProjectedViewToolState.Initial:
                    FinishFastPreview();
                    NewView = null;
                    previewData = null;
                    if (ValidForProjection(context.Selection, out determinant, out previewData))
                    {
                        SetNewNamedVews(determinant);
                        this.tool.FireOnPropertiesChanged();
                        MoveToState(AddProjectedViewToolState.ClickDraggingView);
                    }
                    else if (ValidForProjection(context.Preselection, out determinant, out previewData))
                    {
                        SetNewNamedVews(determinant);
                        this.tool.FireOnPropertiesChanged();
                        MoveToState(AddProjectedViewToolState.DraggingView);
                    }
                    else
                    {
                        MoveToState(AddProjectedViewToolState.SelectingParent);
                    }
                    break;
                case AddProjectedViewToolState.SelectingParent:
                    FinishFastPreview();
                    NewView = null;
                    previewData = null;
                    break;
                case AddProjectedViewToolState.StartDraggingView:
                case AddProjectedViewToolState.ClickDraggingView:
                case AddProjectedViewToolState.DraggingView:
                    // A fresh rubberband is created on each entry, including when the recursion
                    // from Initial lands here. The preview's highlighted items become the
                    // selection and are marked for removal on the next transition.
                    rubberbander = new ViewRubberbandHandle(Window, this);
                    rubberbander.IsEnabled = true;
                    if (previewData != null)
                    {
                        context.Selection = previewData.HighlightedItems;
                        selectionSetToPreview = true;
                    }
                    break;
                case AddProjectedViewToolState.Aborting:
                    FinishFastPreview();
                    NewView = null;
                    previewData = null;
                    // The selection is cleared before returning to Initial, so only a valid
                    // preselection can send the tool straight back into dragging.
                    Window.Session.AbortCommand(false, false);
                    Window.UpdateScenes();
                    context.ClearSelection();
                    MoveToState(AddProjectedViewToolState.Initial);
                    break;
                case AddProjectedViewToolState.Disabled:
                    FinishFastPreview();
                    NewView = null;
                    previewData = null;
                    break;
                // Any other state only finishes the fast preview.
                default:
                    this.FinishFastPreview();
                    break;
            }
        }
        #endregion
        #region ToSheet
        private static Point3D ToSheet(ILine ray)
        {
            return DrawingSheetHelper.ToSheet(ray);
        }
        #endregion
    }
}
