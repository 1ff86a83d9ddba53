/*
 * Hosts the partial/detail view tool's states as a state machine, forwarding input, rendering,
 * cursor and selection queries to the current IPartialDetailViewStateHandle. It also holds the
 * data that states share and hand to each other: origin, pick points, the dragged note or boundary
 * graphics, and the anchor in model space. The public constructor starts in the initial state with
 * a tool. The two TryCreate factories check their inputs and start straight in the note drag or
 * boundary drag state, with no tool. MoveToState is the single place where states are exited and
 * entered.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using OblaLio.Geometry;
using OblaLio.Drawing;
using OblaLio.Annotations;
using OblaLio.Modeler;
using OblaLio;

namespace OblaLio.UserInterface
{
    public class PartialDetailViewWorkflowManager : AbstractMouseInteractionHandler, ICustomRender, IPartialDetailViewWorkflowManager, ICustomCursor, IDrawingInteractionHandler, IInteractionHandler, IDrag
    {
        IPartialDetailViewStateHandle currentState;
        IPartialDetailViewStateHandle previousState;
        /// <summary>
        /// True after disabling already called Exit on the current state, so MoveToState does not
        /// exit it a second time.
        /// </summary>
        bool currentStateExited;

        IDrawingView selectedDrawingView;
        /// <summary>
        /// Projected origin on the annotation plane; null until the initial state picks it.
        /// </summary>
        Point3D? origin;
        Point3D? firstSketchPickPoint;
        PartialDetailViewTool tool;
        IDerivedPointGeometry derivedPointGeometry;
        IList<ITrimmedCurve> clippingCurves;
        Point3D anchorPointForDragging;
        /// <summary>
        /// Press point on the annotation plane that a drag state measures movement from.
        /// </summary>
        Point3D firstProjectedPickPoint;

        INote draggedNote;
        Point3D? pointOriginInModelSpace;
        IDetailViewGraphics draggedDetailViewGraphics;
        DetailViewGraphicsHandleIndex draggingData;

        public Point3D? PointOriginInModelSpace
        {
            get { return pointOriginInModelSpace; }
            set { pointOriginInModelSpace = value; }
        }

        /// <summary>
        /// Returns null for a null window, note or ray, a missing annotation plane, or a ray that
        /// does not meet the plane; otherwise the anchor is the ray's hit on the plane.
        /// </summary>
        public static PartialDetailViewWorkflowManager TryCreate(IInteractionWindow window, INote draggedNote, ILine currentCursorRay)
        {
            if (window == null || draggedNote == null)
            {
                return null;
            }

            if (currentCursorRay == null)
            {
                return null;
            }

            IPlane annotationPlane = DynamicDatumTool.GetAnnotationPlane(window);

            if (annotationPlane == null)
            {
                return null;
            }

            Point3D anchorPoint;
            if (!annotationPlane.TryGetPointInPlane(currentCursorRay, out anchorPoint))
            {
                return null;
            }

            return new PartialDetailViewWorkflowManager(window, draggedNote, currentCursorRay, anchorPoint);
        }

        /// <summary>
        /// The note and pick point are set before MoveToState so the drag state's Enter already
        /// sees them; tool stays null.
        /// </summary>
        PartialDetailViewWorkflowManager(IInteractionWindow window, INote draggedNote, ILine currentCursorRay, Point3D anchorPoint)
            : base(window)
        {
            DraggedNote = draggedNote;
            FirstProjectedPickPoint = anchorPoint;

            MoveToState(new PartialDetailViewToolDragNoteState(window));
        }

        public static PartialDetailViewWorkflowManager TryCreate(IInteractionWindow window,
            IDetailViewGraphics detailViewGraphics, ILine currentCursorRay, DetailViewGraphicsHandleIndex segmentIndex)
        {
            if (window == null || detailViewGraphics == null)
            {
                return null;
            }

            if (currentCursorRay == null)
            {
                return null;
            }

            CompositeCurve curve = detailViewGraphics.CompositeCurve;
            if (curve == null)
            {
                return null;
            }

            IList<ITrimmedCurve> curves = curve.TrimmedCurves;
            if (curves == null)
            {
                return null;
            }

            // The index is checked only for composites of several curves and a non-empty index
            // with no point handle type; it must lie in 0..Count-1, so with 3 curves an index of 3
            // or -1 returns null.
            if (curves.Count > 1 && !segmentIndex.IsEmpty && !segmentIndex.pointHandleType.HasValue)
            {
                if (segmentIndex.segmentIndex <= -1 || segmentIndex.segmentIndex >= curves.Count)
                {
                    return null;
                }
            }

            IPlane annotationPlane = DynamicDatumTool.GetAnnotationPlane(window);

            if (annotationPlane == null)
            {
                return null;
            }

            Point3D projectPoint;
            if (!annotationPlane.TryGetPointInPlane(currentCursorRay, out projectPoint))
            {
                return null;
            }

            return new PartialDetailViewWorkflowManager(window, detailViewGraphics,
                currentCursorRay, segmentIndex, projectPoint);
        }

        /// <summary>
        /// As with the note constructor, the drag data is stored before the boundary drag state is
        /// entered.
        /// </summary>
        PartialDetailViewWorkflowManager(IInteractionWindow window, IDetailViewGraphics detailViewGraphics, ILine currentCursorRay,
            DetailViewGraphicsHandleIndex segmentIndex, Point3D firstProjectedPickPoint)
            : base(window)
        {
            DraggedDetailViewGraphics = detailViewGraphics;
            DraggingData = segmentIndex;

            FirstProjectedPickPoint = firstProjectedPickPoint;
            MoveToState(new PartialDetailViewToolDragBoundaryState(window));
        }

        public PartialDetailViewWorkflowManager(IInteractionWindow window, PartialDetailViewTool tool)
            : base(window)
        {
            this.tool = tool;
            // The initial state's Enter runs now, so construction already pushes its selection
            // filter.
            MoveToState(new PartialDetailViewToolInitialState(window));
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

        public IDetailViewGraphics DraggedDetailViewGraphics
        {
            get { return draggedDetailViewGraphics; }
            set { draggedDetailViewGraphics = value; }
        }

        public DetailViewGraphicsHandleIndex DraggingData
        {
            get { return draggingData; }
            set { draggingData = value; }
        }

        public PartialDetailViewTool Tool
        {
            get { return tool; }
        }

        /// <summary>
        /// Disabling exits the current state once and records that. Clipped body display suspension
        /// is cleared on both enable and disable.
        /// </summary>
        public override bool IsEnabled
        {
            get
            {
                return base.IsEnabled;
            }
            set
            {
                base.IsEnabled = value;
                if (value == false)
                {
                    CurrentState.Exit(this);
                    currentStateExited = true;
                }

                GraphicsSceneContext.SuspendClippedBodyDisplays = false;
            }
        }

        /// <summary>
        /// Never null: without a window annotation plane, the XY plane is used.
        /// </summary>
        public IPlane TryGetAnnotationPlane()
        {
            IPlane annotationPlane = DynamicDatumTool.GetAnnotationPlane(Window);
            if (annotationPlane == null)
            {
                return OblaLio.Geometry.Plane.PlaneXY;
            }
            return annotationPlane;
        }

        public IDerivedPointGeometry DerivedPointOriginInModelSpace
        {
            get { return derivedPointGeometry; }
            set { derivedPointGeometry = value; }
        }

        public IDrawingView SelectedDrawingView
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

        #region IPartialDetailViewWorkflowManager Members

        /// <summary>
        /// Direct casts require the current state to implement the interface; otherwise an
        /// InvalidCastException is thrown.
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

        public override bool DoubleClick(MouseEventArgs e)
        {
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

        /// <summary>
        /// Preselection scenes are refreshed before the state gets the move.
        /// </summary>
        public override void OnMouseMove(MouseHandlerEventArgs eventArgs, ICursorRay cursorRay)
        {
            ((IHostWindow)this.Window).UpdateScenes(UpdateSceneType.Preselection, false, false);
            (CurrentState as IMouseHandler).OnMouseMove(eventArgs, cursorRay);
        }

        public override ICollection<Point3D[]> GetRendering(IGraphics render, double pixelSize)
        {
            return ((IInteractionHandler)(CurrentState)).GetRendering(render, pixelSize);
        }

        public override ICollection<Point3D[]> GetRendering(IGraphics render, double pixelSize, out LineAppearance renderingType)
        {
            return ((IInteractionHandler)(CurrentState)).GetRendering(render, pixelSize, out renderingType);
        }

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

        public IPartialDetailViewStateHandle CurrentState
        {
            get { return currentState; }
            set { currentState = value; }
        }

        public IPartialDetailViewStateHandle PreviousState
        {
            get { return previousState; }
            set { previousState = value; }
        }

        /// <summary>
        /// Example: moving from the initial state to boundary drag calls the initial state's Exit
        /// (which pops its filter), records it as PreviousState, then enters the drag state.
        /// </summary>
        public void MoveToState(IPartialDetailViewStateHandle newState)
        {
            // A state already exited by disabling is not exited a second time.
            if (CurrentState != null && !currentStateExited)
            {
                CurrentState.Exit(this);
            }
            // Reset so the new state is exited normally on the next transition.
            currentStateExited = false;
            PreviousState = CurrentState;
            this.CurrentState = newState;
            // Entered last, so the new state already is CurrentState when its Enter runs.
            newState.Enter(this);
        }

        public override bool ProcessEscape()
        {
            return CurrentState.ProcessEscape();
        }

        public bool Render(IGraphics render, double pixelSize, bool highLight)
        {
            return ((ICustomRender)CurrentState).Render(render, pixelSize, highLight);
        }

        public Cursor Cursor
        {
            get
            {
                return ((ICustomCursor)CurrentState).Cursor;
            }
        }

        /// <summary>
        /// States that do not implement IDrawingInteractionHandler leave section and model geometry
        /// selectable.
        /// </summary>
        public bool IsDrawingViewSectionGeometrySelectable(IDrawingView view)
        {
            IDrawingInteractionHandler interactionHandler = CurrentState as IDrawingInteractionHandler;
            return interactionHandler == null ? true : interactionHandler.IsDrawingViewSectionGeometrySelectable(view);
        }

        public bool IsDrawingViewModelGeometrySelectable(IDrawingView view)
        {
            IDrawingInteractionHandler interactionHandler = CurrentState as IDrawingInteractionHandler;
            return interactionHandler == null ? true : interactionHandler.IsDrawingViewModelGeometrySelectable(view);
        }

        #endregion
    }
}
