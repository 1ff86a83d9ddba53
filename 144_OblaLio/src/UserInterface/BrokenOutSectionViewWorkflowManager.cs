/*
 * Drives the broken-out section view tool as a state machine: every mouse, escape, render, cursor
 * and selection query the manager receives is forwarded to the current state object. The values
 * the states pick (origin, first sketch point, model-space anchor, dragged boundary handle and its
 * index, clipping curves) are stored in the manager's properties, so the next state can read them
 * after a switch. MoveToState exits the old state, records it as previous and enters the new one.
 * The IsEnabled setter can exit the current state early, and a flag keeps that exit from being
 * repeated. The file also defines an options-panel group holding a length input for the depth.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

using OblaLio.Annotations;
using OblaLio.Geometry;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Has two entry points. The public constructor starts a new section in the initial state,
    /// while TryCreate starts directly in the boundary drag state for an existing boundary handle.
    /// </summary>
    public class BrokenOutSectionViewWorkflowManager : AbstractMouseInteractionHandler,
        ICustomRender,
        IBrokenOutSectionViewWorkflowManager,
        ICustomCursor,
        Drawing.IDrawingInteractionHandler
    {
        // States
        IBrokenOutSectionViewStateHandle currentState;
        /// <summary>
        /// The state exited by the latest MoveToState; kept here, not read by the manager.
        /// </summary>
        IBrokenOutSectionViewStateHandle previousState;
        /// <summary>
        /// True when disabling has already exited the current state. MoveToState then skips a
        /// second Exit and clears the flag.
        /// </summary>
        bool currentStateExited;

        // Misc variables
        Drawing.IDrawingView selectedDrawingView;

        /// <summary>
        /// These values are written and read by the states; the manager itself only stores them.
        /// </summary>
        Point3D? origin;
        Point3D? firstSketchPickPoint;
        /// <summary>
        /// Null when created through TryCreate, so only states reached from the public constructor
        /// can rely on Tool.
        /// </summary>
        BrokenOutSectionViewTool tool;
        IDerivedPointGeometry derivedPointGeometry;
        IList<ITrimmedCurve> clippingCurves;
        Point3D anchorPointForDragging;
        Point3D firstProjectedPickPoint;
        INote draggedNote;
        Point3D? pointOriginInModelSpace;
        IBrokenOutBoundaryHandle draggedDetailViewGraphics;
        /// <summary>
        /// Index of the dragged handle part. It is DetailViewGraphicsHandleIndex.Empty when the
        /// outer handle drags the whole boundary, as set in the initial state.
        /// </summary>
        DetailViewGraphicsHandleIndex draggingData;

        public Point3D? PointOriginInModelSpace
        {
            get { return pointOriginInModelSpace; }
            set { pointOriginInModelSpace = value; }
        }


        /// <summary>
        /// Creates a BrokenOutSectionViewWorkflowManager if the cursor is on an existing boundary.
        /// </summary>
        public static BrokenOutSectionViewWorkflowManager TryCreate(IInteractionWindow window, IBrokenOutBoundaryHandle handle, ILine currentCursorRay, DetailViewGraphicsHandleIndex segmentIndex)
        {
            // Returns null rather than throwing when an input is missing or the cursor ray does
            // not meet the handle's plane. The hit point becomes the first projected pick point of
            // the drag.
            if (window == null)
                return null;
            if (handle == null)
                return null;
            if (currentCursorRay == null)
                return null;

            var plane = handle.Plane;
            if (plane == null)
                return null;

            Point3D point;
            if (!plane.TryGetPointInPlane(currentCursorRay, out point))
                return null;

            return new BrokenOutSectionViewWorkflowManager(window, handle, currentCursorRay, segmentIndex, point);
        }

        /// <summary>
        /// The drag values are stored before MoveToState, so they are already in place when the
        /// drag state's Enter runs.
        /// </summary>
        BrokenOutSectionViewWorkflowManager(IInteractionWindow window, IBrokenOutBoundaryHandle handle, ILine currentCursorRay, DetailViewGraphicsHandleIndex segmentIndex, Point3D firstProjectedPickPoint)
            : base(window)
        {
            this.DraggedDetailViewGraphics = handle;
            this.DraggingData = segmentIndex;
            this.FirstProjectedPickPoint = firstProjectedPickPoint;
            MoveToState(new BrokenOutSectionViewToolDragBoundaryState(window));
        }

        public BrokenOutSectionViewWorkflowManager(IInteractionWindow window, BrokenOutSectionViewTool tool)
            : base(window)
        {
            this.tool = tool;
            // The initial state's Enter resets the shared pick values, so a new manager starts
            // with nothing picked.
            MoveToState(new BrokenOutSectionViewToolInitialState(window));
        }

        public INote DraggedNote
        {
            get { return draggedNote; }
            set { draggedNote = value; }
        }

        public Point3D FirstProjectedPickPoint
        {
            get { return firstProjectedPickPoint; }
            set { firstProjectedPickPoint = value; }
        }

        public Point3D AnchorPointForDragging
        {
            get { return anchorPointForDragging; }
            set { anchorPointForDragging = value; }
        }

        public IBrokenOutBoundaryHandle DraggedDetailViewGraphics
        {
            get { return draggedDetailViewGraphics; }
            set { draggedDetailViewGraphics = value; }
        }

        public DetailViewGraphicsHandleIndex DraggingData
        {
            get { return draggingData; }
            set { draggingData = value; }
        }

        public BrokenOutSectionViewTool Tool
        {
            get { return tool; }
        }

        public override bool IsEnabled
        {
            get
            {
                return base.IsEnabled;
            }
            set
            {
                base.IsEnabled = value;
                // Disabling exits the current state so it can detach its selection filter and
                // event handlers. Enabling does not enter it again, since the initial state's Enter
                // clears the origin that a finished spline sketch still needs; the next MoveToState
                // then does not exit it a second time.
                if (value == false)
                {
                    CurrentState.Exit(this);
                    currentStateExited = true;
                }
                // Suspension of clipped body displays is lifted on both enabling and disabling.
                GraphicsSceneContext.SuspendClippedBodyDisplays = false;
            }
        }

        /// <summary>
        /// Never returns null: when the window yields no annotation plane, the XY plane is used, so
        /// callers can project onto the result directly.
        /// </summary>
        public IPlane TryGetAnnotationPlane()
        {
            var plane = DynamicDatumTool.GetAnnotationPlane(Window);
            if (plane == null)
            {
                return Geometry.Plane.PlaneXY;
            }
            return plane;
        }

        public IDerivedPointGeometry DerivedPointOriginInModelSpace
        {
            get { return derivedPointGeometry; }
            set { derivedPointGeometry = value; }
        }

        public Drawing.IDrawingView SelectedDrawingView
        {
            get { return selectedDrawingView; }
            set { selectedDrawingView = value; }
        }

        public IList<ITrimmedCurve> ClippingCurves
        {
            get { return clippingCurves; }
            set { clippingCurves = value; }
        }

        public Point3D? FirstSketchPickPoint
        {
            get { return firstSketchPickPoint; }
            set { firstSketchPickPoint = value; }
        }

        public Point3D? Origin
        {
            get { return origin; }
            set { origin = value; }
        }




        #region IMouseHandler Members

        /// <summary>
        /// Each mouse member forwards to the current state, so the behaviour changes only through
        /// MoveToState.
        /// </summary>
        public override void Click(ILine cursorRay)
        {
            CurrentState.Click(cursorRay);
        }

        public override void MouseDown(ILine cursorRay)
        {
            CurrentState.MouseDown(cursorRay);
        }

        public override bool MouseMoved(ILine cursorRay)
        {
            return CurrentState.MouseMoved(cursorRay);
        }

        public override bool AbortMouseOperation()
        {
            return CurrentState.AbortMouseOperation();
        }

        public override bool DoubleClick(MouseEventArgs e)
        {
            return CurrentState.DoubleClick(e);
        }

        public override void EndDrag(ILine cursorRay)
        {
            CurrentState.EndDrag(cursorRay);
        }

        public override void StartClick(ILine cursorRay)
        {
            CurrentState.StartClick(cursorRay);
        }

        public override void OnMouseMove(MouseHandlerEventArgs eventArgs, ICursorRay cursorRay)
        {
            // The window's scenes are updated before each move reaches the current state.
            Window.UpdateScenes();
            CurrentState.OnMouseMove(eventArgs, cursorRay);
        }

        public override ICollection<Point3D[]> GetRendering(IGraphics render, double pixelSize)
        {
            return CurrentState.GetRendering(render, pixelSize);
        }

        public override ICollection<Point3D[]> GetRendering(IGraphics render, double pixelSize, out LineAppearance renderingType)
        {
            return CurrentState.GetRendering(render, pixelSize, out renderingType);
        }

        #endregion
        #region IBrokenOutSectionViewWorkflowManager Members

        /// <summary>
        /// Selection permissions come from the current state, so they change as the workflow moves
        /// on.
        /// </summary>
        public bool AllowBodySelection
        {
            get { return CurrentState.AllowBodySelection; }
        }

        public bool AllowSketchSelection
        {
            get { return CurrentState.AllowSketchSelection; }
        }

        public bool AllowPreselection
        {
            get { return CurrentState.AllowPreselection; }
        }

        #endregion
        #region IBrokenOutSectionViewWorkflowStateManager Members

        public IBrokenOutSectionViewStateHandle CurrentState
        {
            get { return currentState; }
            set { currentState = value; }
        }

        public IBrokenOutSectionViewStateHandle PreviousState
        {
            get { return previousState; }
            set { previousState = value; }
        }

        /// <summary>
        /// The old state exits before the new one enters, so the filters and handlers it registered
        /// are removed before the new state adds its own. A state that calls this from its own
        /// handler keeps running afterwards, with CurrentState already pointing to the new state.
        /// </summary>
        public void MoveToState(IBrokenOutSectionViewStateHandle newState)
        {
            if (CurrentState != null && !currentStateExited)
            {
                CurrentState.Exit(this);
            }
            currentStateExited = false;
            PreviousState = CurrentState;
            CurrentState = newState;
            newState.Enter(this);
        }

        #endregion

        public override bool ProcessEscape()
        {
            return CurrentState.ProcessEscape();
        }

        public bool Render(IGraphics render, double pixelSize, bool highLight)
        {
            return CurrentState.Render(render, pixelSize, highLight);
        }

        public System.Windows.Forms.Cursor Cursor
        {
            get { return CurrentState.Cursor; }
        }

        /// <summary>
        /// States that are not drawing interaction handlers leave view geometry selectable;
        /// otherwise the state decides, here and in the model geometry check below.
        /// </summary>
        public bool IsDrawingViewSectionGeometrySelectable(Drawing.IDrawingView view)
        {
            Drawing.IDrawingInteractionHandler viewStateHandle = CurrentState as Drawing.IDrawingInteractionHandler;
            return viewStateHandle == null ? true : viewStateHandle.IsDrawingViewSectionGeometrySelectable(view);
        }

        public bool IsDrawingViewModelGeometrySelectable(Drawing.IDrawingView view)
        {
            Drawing.IDrawingInteractionHandler viewStateHandle = CurrentState as Drawing.IDrawingInteractionHandler;
            return viewStateHandle == null ? true : viewStateHandle.IsDrawingViewModelGeometrySelectable(view);
        }
    }

    /// <summary>
    /// Builds one container holding a length-valued text input labelled with the depth header;
    /// DepthInput exposes that input to callers.
    /// </summary>
    internal sealed class BrokenOutDepthGroup : DynamicToolOptionsPanelGroupBuilder
    {
        readonly INumericInputOption depth;

        public BrokenOutDepthGroup(IDynamicToolOptionsPanel panel, IHasIsActive handler)
            : base(panel)
        {
            IOptionGroup itemContainer = CreateItemContainer();
            depth = CreateTextInput(itemContainer.SubItems, OptionValueType.Length, () => HeaderText, handler, 0);
            SubItems.Add(itemContainer);
        }

        protected override string HeaderText
        {
            get { return BaseDrawingViewProperties.Depth; }
        }

        protected override Image HeaderImage
        {
            get { return null; }
        }

        public INumericInputOption DepthInput
        {
            get { return depth; }
        }
    }
}
