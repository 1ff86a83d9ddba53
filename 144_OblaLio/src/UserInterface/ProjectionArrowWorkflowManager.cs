/*
 * Runs a projection-arrow drag as a state machine. TryCreate checks its inputs and projects the
 * cursor ray onto the XY plane, and the constructor stores the dragged evaluation and that point,
 * then enters a drag state. Mouse, click, escape and render calls are forwarded to the current
 * state by casting it to the matching handler interface. MoveToState exits the old state, keeps it
 * as PreviousState and enters the new one. States get this manager in Enter and Exit, and can read
 * and write FirstProjectedPickPoint, AnchorPointForDragging and DraggedEval through it.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using OblaLio.Geometry;

namespace OblaLio.UserInterface
{
    public class ProjectionArrowWorkflowManager
        : AbstractMouseInteractionHandler,
            ICustomRender,
            IProjectionArrowWorkflowManager
    {
        private IProjectionArrowStateHandle currentState;
        private IProjectionArrowStateHandle previousState;

        private IEvaluation draggedPresentation;
        private Point3D anchorPointForDragging;
        private Point3D firstProjectedPickPoint;

        #region Public Interface
        /// <summary>
        /// Returns null instead of throwing when an argument is null, there is no active view, or
        /// TryGetPointInPlane finds no point for the ray, so callers must check the result.
        /// </summary>
        public static ProjectionArrowWorkflowManager TryCreate(
            IInteractionWindow window,
            IEvaluation draggedPresentation,
            ILine currentCursorRay)
        {
            if (window == null || draggedPresentation == null || currentCursorRay == null)
                return null;

            if (window.ActiveView == null)
                return null;

            Point3D mousePointOn2D;

            // The point where the cursor ray meets the XY plane becomes the first projected pick
            // point, the reference for the drag.
            if (!Plane.PlaneXY.TryGetPointInPlane(currentCursorRay, out mousePointOn2D))
                return null;

            return new ProjectionArrowWorkflowManager(
                window,
                draggedPresentation,
                currentCursorRay,
                mousePointOn2D);
        }

        /// <summary>
        /// Private, so every instance has passed TryCreate's checks; anchorPoint is the XY-plane
        /// point TryCreate computed.
        /// </summary>
        private ProjectionArrowWorkflowManager(
            IInteractionWindow window,
            IEvaluation draggedPresentation,
            ILine currentCursorRay,
            Point3D anchorPoint)
            : base(window)
        {
            DraggedEval = draggedPresentation;
            FirstProjectedPickPoint = anchorPoint;
            // DraggedEval and FirstProjectedPickPoint are assigned before this call because the
            // drag state's Enter receives this manager and may read them.
            MoveToState(new ProjectionArrowDragState(window));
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

        public IEvaluation DraggedEval
        {
            get { return draggedPresentation; }
            set { draggedPresentation = value; }
        }

        /// <summary>
        /// Disabling calls Exit on the current state so it can wind down; enabling only sets the
        /// base flag.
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

                if (!value)
                    CurrentState.Exit(this);
            }
        }

        /// <summary>
        /// Each forwarding member uses a direct cast, so a state lacking the interface makes the
        /// call throw InvalidCastException.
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

        public override void OnMouseMove(MouseHandlerEventArgs eventArgs, ICursorRay cursorRay)
        {
            ((IMouseHandler)CurrentState).OnMouseMove(eventArgs, cursorRay);
        }

        public override ICollection<Point3D[]> GetRendering(IGraphics render, double pixelSize)
        {
            return ((IInteractionHandler)CurrentState).GetRendering(render, pixelSize);
        }

        public override ICollection<Point3D[]> GetRendering(IGraphics render, double pixelSize, out LineAppearance renderingType)
        {
            return ((IInteractionHandler)CurrentState).GetRendering(render, pixelSize, out renderingType);
        }
        #endregion Public Interface

        #region IProjectionArrowWorkflowManager Members
        /// <summary>
        /// Both selection permissions come from the active state, so they change whenever
        /// MoveToState switches states.
        /// </summary>
        public bool AllowBodySelection
        {
            get { return CurrentState.AllowBodySelection; }
        }

        public bool AllowSketchSelection
        {
            get { return CurrentState.AllowSketchSelection; }
        }

        public IProjectionArrowStateHandle CurrentState
        {
            get { return currentState; }
            set { currentState = value; }
        }

        public IProjectionArrowStateHandle PreviousState
        {
            get { return previousState; }
            set { previousState = value; }
        }

        /// <summary>
        /// The old state exits while it is still current, then is saved as PreviousState; on the
        /// constructor's first call there is no current state, so PreviousState stays null.
        /// newState must not be null, because Enter is called on it.
        /// </summary>
        public void MoveToState(IProjectionArrowStateHandle newState)
        {
            if (CurrentState != null)
                CurrentState.Exit(this);

            PreviousState = CurrentState;

            CurrentState = newState;
            newState.Enter(this);
        }

        /// <summary>
        /// Whether Escape is handled depends on the current state.
        /// </summary>
        public override bool ProcessEscape()
        {
            return CurrentState.ProcessEscape();
        }

        /// <summary>
        /// The current state must implement ICustomRender for drawing to work.
        /// </summary>
        public bool Render(IGraphics render, double pixelSize, bool highLight)
        {
            return ((ICustomRender)CurrentState).Render(render, pixelSize, highLight);
        }
        #endregion
    }
}
