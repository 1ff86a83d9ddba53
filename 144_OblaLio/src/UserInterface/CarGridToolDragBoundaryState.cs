/*
 * Mouse state that drags one side of a car grid presentation and resizes the grid while the cursor
 * moves. Enter stores the workflow manager, pushes this state as a selection post filter and hooks
 * preselection changes, and Exit undoes both, so the two calls must be paired. Each mouse down or
 * move projects the cursor ray onto the view's car grid plane and applies a
 * ModifyAnnotationCommand whose action is DragBoundary. Ending the drag applies once more and
 * completes the command, while clicks, double clicks and Escape abort it.
 */
namespace OblaLio.UserInterface
{
    using OblaLio.Commands;
    using OblaLio.Geometry;
    using OblaLio.SessionCore;
    using System;
    using System.Windows.Forms;

    public class CarGridToolDragBoundaryState : AbstractMouseInteractionHandler, ICarGridStateHandle, ICustomRender, ISelectionPostFilter
    {
        private ICarGridWorkflowManager manager;
        private ILine cursorRay;
        private Point3D cursorPosition;

        public CarGridToolDragBoundaryState(IInteractionWindow window)
          : base(window)
        {
        }

        public bool? PreselectionWhileDragging
        {
            get
            {
                return new bool?(true);
            }
        }

        public void Enter(ICarGridWorkflowManager manager)
        {
            this.manager = manager;
            ((IHasSelectionPostFilters)Window).PushSelectionPostFilter(this, true);
            Window.PreselectionChanged += new EventHandler(Window_PreselectionChanged);
        }

        public void Exit(ICarGridWorkflowManager manager)
        {
            ((IHasSelectionPostFilters)Window).PopSelectionPostFilter(this, true);
            // A new delegate for the same method and instance compares equal, so this removes the
            // handler added in Enter.
            Window.PreselectionChanged -= new EventHandler(Window_PreselectionChanged);
        }

        private void Window_PreselectionChanged(object sender, EventArgs e)
        {
            var activeWindow = InteractionWindow.ActiveWindow;
        }

        public override void EndDrag(ILine cursorRay)
        {
            // Ending the drag applies the command with the final cursor position and then
            // completes it.
            CompleteBoundaryMovement();
        }

        public override void MouseDown(ILine cursorRay)
        {
            Refresh(cursorRay);
        }

        public override bool MouseMoved(ILine cursorRay)
        {
            Refresh(cursorRay);
            return false;
        }

        private void Refresh(ILine cursorRay)
        {
            // The cursor must be updated before the command is applied, because DragBoundary reads
            // cursorRay and cursorPosition.
            UpdateCursorPoint(cursorRay);
            ApplyCommand();
        }

        private void UpdateCursorPoint(ILine ray)
        {
            this.cursorRay = ray;
            // cursorPosition is where the ray meets the car grid plane; DragBoundary measures the
            // drag from the manager's first projected pick point to this point.
            Window.ActiveView.CarGridPresentationPlane.TryGetPointInPlane(ray, out cursorPosition);
        }

        private void ProcessClick(ILine cursorRay)
        {
            // A click while in this state cancels the drag rather than placing anything.
            Abort();
        }

        public override bool DoubleClick(MouseEventArgs e)
        {
            Abort();
            return true;
        }

        public override void StartClick(ILine cursorRay)
        {
            ProcessClick(cursorRay);
        }

        public override void Click(ILine cursorRay)
        {
            ProcessClick(cursorRay);
        }

        /// <summary>
        /// Aborts the session's running command and then returns to the initial state.
        /// </summary>
        private void Abort()
        {
            ((ISessionCore)Session.Current).AbortCommand(false, false);
            GotoInitialState();
        }

        private void GotoInitialState()
        {
        }

        private void CompleteBoundaryMovement()
        {
            // The state resets only when both applying and completing succeed.
            if (CompleteCommand())
            {
                GotoInitialState();
            }
        }

        public override bool ProcessEscape()
        {
            ((ISessionCore)Session.Current).AbortCommand(false, false);
            GotoInitialState();
            return true;
        }

        /// <summary>
        /// Runs as the command's action. It returns without change if the car grid plane is
        /// missing, there is no dragged presentation, the location is not a side, the geometry is
        /// missing or invalid, or the cursor ray misses the display plane.
        /// </summary>
        private void DragBoundary(ModifyAnnotationCommand cmd)
        {
            IPlane plane = Window.ActiveView.CarGridPresentationPlane;
            if (plane == null)
            {
                return;
            }

            ICarGridPresentation draggedPresentation = manager.DraggedPresentation;
            if (draggedPresentation == null)
            {
                return;
            }

            LocationUV side = manager.DraggedSide;
            if (!IsValidLocation(side))
            {
                return;
            }

            ICarGridGeometry geometry = draggedPresentation.GetGeometry(plane);
            if (geometry == null || !geometry.IsValid)
            {
                return;
            }

            Point3D pt;
            if (!geometry.DisplayPlane.TryGetPointInPlane(cursorRay, out pt))
            {
                return;
            }

            // The drag vector runs from the first pick point to the current cursor. Both grid
            // corners are shifted by it and projected back to UV, and below only the coordinate
            // that belongs to the dragged side is used.
            Vector delta = cursorPosition - manager.FirstProjectedPickPoint;
            BoxUV extents = geometry.GridExtents;

            var min = geometry.DisplayPlane.Evaluate(extents[0, 0]).Point;
            var max = geometry.DisplayPlane.Evaluate(extents[1, 1]).Point;
            min += delta;
            max += delta;

            ParamUV minParam = geometry.DisplayPlane.ProjectPoint(min).Param;
            ParamUV maxParam = geometry.DisplayPlane.ProjectPoint(max).Param;

            // Passed with each offset; it is the grid interval scaled by
            // CarGridPresentation.MinimalNumberOfIntervals.
            double marginOfError = geometry.Interval * CarGridPresentation.MinimalNumberOfIntervals;
            double offset = 0;

            // North and east use the shifted maximum corner, south and west the shifted minimum;
            // north and south take the V difference, east and west the U difference. For example,
            // if the drag moves the max corner's V from 10 to 12.5, the north offset is 12.5 - 10
            // = 2.5.
            if (side == LocationUV.North)
            {
                // The definition's extents are set to the geometry's current extents before the
                // side is moved by the offset.
                draggedPresentation.Definition.Extents = extents;
                offset = (maxParam.V - extents[1, 1].V);
                draggedPresentation.SetGridExtentsOnSideByOffset(side, offset, marginOfError);
            }
            else if (side == LocationUV.South)
            {
                draggedPresentation.Definition.Extents = extents;
                offset = (minParam.V - extents[0, 0].V);
                draggedPresentation.SetGridExtentsOnSideByOffset(side, offset, marginOfError);
            }
            else if (side == LocationUV.East)
            {   // dragging the east edge of presentation
                draggedPresentation.Definition.Extents = extents;
                offset = (maxParam.U - extents[1, 1].U);
                draggedPresentation.SetGridExtentsOnSideByOffset(side, offset, marginOfError);
            }
            else if (side == LocationUV.West)
            {   // dragging the west side of presentation
                draggedPresentation.Definition.Extents = extents;
                offset = (minParam.U - extents[0, 0].U);
                draggedPresentation.SetGridExtentsOnSideByOffset(side, offset, marginOfError);
            }
        }

        /// <summary>
        /// Checks whether the location is valid
        /// Only none corner locations are valid
        /// e.g. west, east, south, north
        /// </summary>
        /// <param name="location">The location to be checked for validity</param>
        public static bool IsValidLocation(LocationUV location)
        {
            // Returning false for any other location makes DragBoundary leave the extents
            // unchanged.
            switch (location)
            {
                case LocationUV.North:
                case LocationUV.South:
                case LocationUV.West:
                case LocationUV.East:
                    return true;
            }

            return false;
        }

        private bool ApplyCommand()
        {
            // A new command is built on every call, with DragBoundary as its action and the
            // drag-boundary resource text as its label.
            var cmd = new ModifyAnnotationCommand(Window, DragBoundary, Properties.Resources.DragDetailViewBoundaryCurve);
            return Window.Session.ApplyCommand(cmd);
        }

        private bool CompleteCommand()
        {
            // Completion is attempted only when applying succeeds, because && stops at the first
            // false.
            return ApplyCommand() && Window.Session.CompleteCommand(false, false);
        }

        public bool CanAcceptHandleMessages
        {
            get
            {
                return false;
            }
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

        public bool IsValid(IEvaluation target, bool preselection)
        {
            // As a post filter this rejects every real target and lets only null through, so all
            // geometry is filtered out while this state is pushed.
            if (target == null)
            {
                return true;
            }

            return false;
        }

        public bool Render(IGraphics render, double pixelSize, bool highLight)
        {
            // Draws nothing and returns false when the plane, the dragged presentation or a valid
            // geometry is missing. Otherwise it draws the full grid contour in blue with width 2.
            IPlane plane = Window.ActiveView.CarGridPresentationPlane;
            if (plane == null)
            {
                return false;
            }

            ICarGridPresentation presentation = manager.DraggedPresentation;
            if (presentation == null)
            {
                return false;
            }

            LocationUV side = manager.DraggedSide;

            ICarGridGeometry geom = presentation.GetGeometry(plane);
            if (geom == null || !geom.IsValid)
            {
                return false;
            }

            render.DrawPolyline(geom.FullContour, false, System.Drawing.Color.Blue, 2f);
            return true;
        }
    }
}
