/*
 * Drag state for the projection arrows of a drawing view. Each mouse down or move stores the ray,
 * intersects it with the XY plane and applies a fresh ModifyAnnotationCommand whose DragBoundary
 * writes new values to the drawing view. The dragged element's type picks what changes: an arrow
 * or its note moves along the section axis, a side offset handle moves one arrow sideways, and a
 * length handle sets the arrow length. Ending the drag completes the command, while clicks, double
 * clicks and Escape abort it, and the selection filter accepts only null targets.
 */
using System;
using OblaLio.Drawing;
using OblaLio.Geometry;
using OblaLio.Commands;
using OblaLio.Properties;
using OblaLio.Tools;

namespace OblaLio.UserInterface
{
    public class ProjectionArrowDragState : AbstractMouseInteractionHandler, IProjectionArrowStateHandle,
            ICustomRender, IClickInteractionHandler, IMultipleClickInteractionHandler,
            IDrag, ISelectionPostFilter
    {
        /// <summary>
        /// Supplies the dragged evaluation and the first projected pick point used as the drag
        /// origin.
        /// </summary>
        private IProjectionArrowWorkflowManager manager;
        private ILine cursorRay;
        /// <summary>
        /// Latest cursor ray intersected with the XY plane, the drag's current point.
        /// </summary>
        private Point3D cursorPosition;

        #region Construction

        public ProjectionArrowDragState(IInteractionWindow window)
            : base(window)
        {
        }

        #endregion

        #region Overrides

        public bool? PreselectionWhileDragging
        {
            get { return true; }
        }

        #endregion

        #region Automaton 

        /// <summary>
        /// Pushes this object as selection post filter so IsValid gates preselection; Exit pops it.
        /// </summary>
        public void Enter(IProjectionArrowWorkflowManager manager)
        {
            this.manager = manager;

            ((IHasSelectionPostFilters)Window).PushSelectionPostFilter(this, true);
            Window.PreselectionChanged += Window_PreselectionChanged;
        }

        public void Exit(IProjectionArrowWorkflowManager manager)
        {
            ((IHasSelectionPostFilters)Window).PopSelectionPostFilter(this, true);
            Window.PreselectionChanged -= Window_PreselectionChanged;
        }

        private void Window_PreselectionChanged(object sender, EventArgs e)
        {
            IInteractionWindow interactive = Window;
            IInteractionWindow active = InteractionWindow.ActiveWindow;

        }

        #endregion

        #region Mouse Interactions

        /// <summary>
        /// Releasing the mouse commits the last applied values.
        /// </summary>
        public override void EndDrag(ILine cursorRay)
        {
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
        #endregion

        #region Refresh UI and data
        /// <summary>
        ///     Refreshes the command.
        ///     This function must always called when the mouse is moved 
        /// </summary>
        private void Refresh(ILine cursorRay)
        {
            // update the data based on the mouse position
            UpdateCursorPoint(cursorRay);

            // update the command so, it may update the ugl renderer with respect to the new data
            ApplyCommand();
        }
        #endregion

        #region Data update
        private void UpdateCursorPoint(ILine ray)
        {
            cursorRay = ray;
            Plane.PlaneXY.TryGetPointInPlane(ray, out cursorPosition);
        }

        #endregion


        #region Mouse Clicks
        /// <summary>
        /// Any click during the drag aborts it.
        /// </summary>
        private void ProcessClick(ILine cursorRay)
        {
            Abort();
        }


        public override bool DoubleClick(System.Windows.Forms.MouseEventArgs e)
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
        #endregion

        #region Abort
        private void Abort()
        {
            Session.Current.AbortCommand(false, false);
            GotoInitialState();
        }

        private void GotoInitialState()
        {
        }

        /// <summary>
        /// Completion is tried once, and GotoInitialState runs only if it succeeds.
        /// </summary>
        private void CompleteBoundaryMovement()
        {
            if (CompleteCommand())
                GotoInitialState();

        }

        public override bool ProcessEscape()
        {
            Session.Current.AbortCommand(false, false);
            GotoInitialState();
            return true;
        }
        #endregion


        #region Command


        /// <summary>
        /// Stored offsets are divided by drawingView.Scale, e.g. a projected parameter of 10 at
        /// scale 2 is stored as 5; delta is the move from the first pick point to the cursor, both
        /// projected onto XY.
        /// </summary>
        private void DragBoundary(ModifyAnnotationCommand cmd)
        {
            IEvaluation toUpdate = manager.DraggedEval;
            if (toUpdate == null)
                return;
            IDrawingViewProjectionArrow leftArrow = toUpdate.GetParentOrSelf<IDrawingViewProjectionArrow>();
            if (leftArrow == null)
                return;
            IDrawingView drawingView = leftArrow.Parent;
            if (drawingView == null)
                return;
            double scaleFactor = drawingView.Scale;
            DrawingView.CachedProjectionArrowData projArrowData = drawingView.ProjectionArrowData;
            if (!projArrowData.IsValid)
                return;
            // Hit radius at the cursor, used as the snapping tolerance below.
            double hitRadius = this.Window.ActiveView.CalculateHitRadius(cursorRay);

            IPlane SectionPlane = projArrowData.SectionPlane;
            ILine SectionLine = projArrowData.Axis;
            if (SectionLine == null)
                return;

            IPlane XY = Plane.PlaneXY;
            Point3D currentMousePosition = XY.ProjectPoint(cursorPosition).Point;
            Point3D startMousePosition = XY.ProjectPoint(manager.FirstProjectedPickPoint).Point;
            Vector delta = currentMousePosition - startMousePosition;

            // Axial offset is the axis parameter of the section plane origin shifted by the mouse
            // delta.
            double currentOffset = SectionLine.ProjectPoint(SectionPlane.Origin + delta).Param;

            // Side offsets are measured as parameters along this line through the section origin
            // in the plane's X direction.
            ILine Dir = new Line(SectionPlane.Origin, SectionPlane.DirX);

            IDrawingViewProjectionArrow arrow_ = toUpdate as IDrawingViewProjectionArrow;
            IProjectionArrowNote note_ = toUpdate as IProjectionArrowNote;
            // Dragging an arrow or its note moves the arrows along the axis, and with exactly one
            // arrow it also sets the single side offset.
            if (arrow_ != null || note_ != null)
            {
                drawingView.ProjectionArrowAlongOffset = currentOffset / scaleFactor;
                if (projArrowData.ArrowsCount == 1)
                {
                    double currentSingleOffset = Dir.ProjectPoint(projArrowData.LeftArrowEnd + delta).Param;

                    //Snap to zero
                    if (Math.Abs(currentSingleOffset) < hitRadius)
                        currentSingleOffset = 0;

                    drawingView.ProjectionArrowSingleSideOffset = currentSingleOffset / scaleFactor;
                }

                return;
            }

            IProjectionArrowSideOffsetHandle arrow =
                toUpdate as IProjectionArrowSideOffsetHandle;

            if (arrow != null)
            {

                // Side offset handles act only when two arrows exist; the handle's IsLeft picks
                // which arrow start and which property are used.
                if (projArrowData.ArrowsCount != 2)
                    return;

                Point3D arrowP = (arrow.IsLeft)
                                     ? projArrowData.LeftArrowStart
                                     : projArrowData.RightArrowStart;

                double currentSideOffset = Dir.ProjectPoint(arrowP + delta).Param;

                if (arrow.IsLeft)
                    drawingView.ProjectionArrowLeftSideOffset = currentSideOffset / scaleFactor;
                else
                    drawingView.ProjectionArrowRightSideOffset = currentSideOffset / scaleFactor;
                return;
            }

            // Length is the negated parameter of the cursor along the section Z direction from the
            // left arrow end, clamped at zero and snapped to the settings' default length within
            // hitRadius.
            if (toUpdate is IProjectionArrowLengthHandle)
            {
                double preOffset = DetailSettingsHelper.GetSettings(drawingView).ProjectionArrowLength;

                ILine lineZ = new Line(projArrowData.LeftArrowEnd, SectionPlane.DirZ);
                double currentLength = -lineZ.ProjectPoint(cursorPosition).Param;

                if (currentLength < 0)
                    currentLength = 0;

                //Snap to previous state
                if (Math.Abs(currentLength - preOffset) < hitRadius)
                    currentLength = preOffset;

                drawingView.ProjectionArrowLength = currentLength;

                return;
            }


        }


        /// <summary>
        /// Builds a new command on every call, so each move applies a separate command instance.
        /// </summary>
        private bool ApplyCommand()
        {
            ModifyAnnotationCommand cmd = new ModifyAnnotationCommand(Window,
                                                                      new ModifyAnnotationDelegate(DragBoundary),
                                                                      Resources.DragDetailViewBoundaryCurve);
            return Window.Session.ApplyCommand(cmd);
        }

        /// <summary>
        /// Short-circuits, so completion is attempted only if the apply succeeded.
        /// </summary>
        private bool CompleteCommand()
        {
            return (ApplyCommand() && Window.Session.CompleteCommand(false, false));
        }

        #endregion

        #region Interaction Classification

        public bool CanAcceptHandleMessages
        {
            get { return false; }
        }

        public bool AllowBodySelection
        {
            get { return false; }
        }

        public bool AllowSketchSelection
        {
            get { return false; }
        }



        #endregion

        #region Preselection/Selection Filters

        /// <summary>
        /// Only null passes, so no geometry is accepted for preselection during this drag.
        /// </summary>
        public bool IsValid(IEvaluation target, bool preselection)
        {
            if (target == null)
                return true;
            return false;
        }

        #endregion

        #region ICustomRender Members

        /// <summary>
        /// Draws nothing and reports false.
        /// </summary>
        public bool Render(IGraphics render, double pixelSize, bool highLight)
        {
            return false;
        }
        #endregion


    }
}
