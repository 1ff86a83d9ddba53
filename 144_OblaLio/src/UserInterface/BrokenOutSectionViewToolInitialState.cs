/*
 * Runs the first step of the broken-out section workflow. It waits for one of two things: a press
 * on an existing boundary handle, which hands control to the boundary drag state, or a press on an
 * anchor point in a drawing view, which sets the origin and starts sketching. Everything this
 * state decides is written into the workflow manager passed to Enter (origin, first sketch pick
 * point, model-space anchor, dragged handle and its index), where later states read it. MouseDown
 * works out and stores what was pressed, and the next MouseMoved or click acts on those stored
 * values. While active, the state sits on the window's selection post-filter stack, and IsValid
 * limits what can be preselected.
 */
using System;
using System.Windows.Forms;

using OblaLio.Annotations;
using OblaLio.Geometry;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Serves both as a workflow state and as a selection post filter, so while this state is
    /// active the same object also decides which targets pass preselection.
    /// </summary>
    public class BrokenOutSectionViewToolInitialState : AbstractMouseInteractionHandler, IBrokenOutSectionViewStateHandle, ISelectionPostFilter
    {

        /// <summary>
        /// Set on every Enter; most members dereference it, so the state must be entered before
        /// mouse events or selection queries reach it.
        /// </summary>
        IBrokenOutSectionViewWorkflowManager manager;
        /// <summary>
        /// Updated only when the cursor ray meets the annotation plane; otherwise it keeps its last
        /// value.
        /// </summary>
        Point3D cursorPosition; // position on the annotation plane
        /// <summary>
        /// Becomes true when MouseDown places an origin with a valid anchor. The next MouseMoved
        /// then starts sketching at once, while a click in that state clears it instead.
        /// </summary>
        bool immediateStart;
        /// <summary>
        /// Copy of the ray from the press that grabbed a boundary handle. It is replayed into the
        /// drag state as its MouseDown, so the drag starts from the press point.
        /// </summary>
        ILine savedCursorRay;
        /// <summary>
        /// Set by MouseDown when a boundary handle or inner handle was pressed, and cleared on
        /// every other press; MouseMoved uses it to hand over to the drag state.
        /// </summary>
        bool dragDimensionPresentation;

        public BrokenOutSectionViewToolInitialState(IInteractionWindow window)
            : base(window)
        {
        }

        public bool? PreselectionWhileDragging
        {
            get { return true; }
        }


        #region IBrokenOutSectionViewStateHandle Members

        /// <summary>
        /// Clears the selection and every pick value left in the shared manager, so a new pass
        /// never reuses an old origin, anchor or dragged handle. It then registers as a post
        /// filter, which Exit removes again.
        /// </summary>
        public void Enter(IBrokenOutSectionViewWorkflowManager manager)
        {
            this.manager = manager;
            CurrentContext.SingleSelection = null;
            CurrentContext.Preselection = null;
            immediateStart = false;
            manager.Origin = null;
            manager.FirstSketchPickPoint = null;
            manager.SelectedDrawingView = null;
            manager.DerivedPointOriginInModelSpace = null;
            manager.PointOriginInModelSpace = null;
            manager.DraggedDetailViewGraphics = null;
            manager.DraggedNote = null;
            manager.SelectedDrawingView = null;
            Window.PushSelectionPostFilter(this);

            Window.PreselectionChanged += new EventHandler(Window_PreselectionChanged);
        }

        void Window_PreselectionChanged(object sender, EventArgs e)
        {
            var window = Window;
            var activeWindow = InteractionWindow.ActiveWindow;
        }

        /// <summary>
        /// Removes what Enter registered; the manager calls it before switching states and when the
        /// handler is disabled.
        /// </summary>
        public void Exit(IBrokenOutSectionViewWorkflowManager manager)
        {
            Window.PopSelectionPostFilter(this);
            Window.PreselectionChanged -= new EventHandler(Window_PreselectionChanged);
        }

        public override void EndDrag(ILine cursorRay)
        {
        }

        /// <summary>
        /// Handle presses win over anchor picks. The outer boundary handle drags the whole boundary
        /// with an empty handle index, while an inner handle passes its parent boundary and its own
        /// index.
        /// </summary>
        public override void MouseDown(ILine cursorRay)
        {

            Refresh(cursorRay);
            this.dragDimensionPresentation = false;

            if (this.CurrentContext.Preselection != null)
            {
                var workflowHandle = this.CurrentContext.Preselection as IBrokenOutBoundaryHandle;
                if (workflowHandle != null)
                {
                    manager.DraggedDetailViewGraphics = workflowHandle;
                    manager.DraggingData = DetailViewGraphicsHandleIndex.Empty;
                    Point3D point3D;
                    var plane = workflowHandle.Plane;
                    plane.TryGetPointInPlane(cursorRay, out point3D);
                    manager.FirstProjectedPickPoint = point3D;
                    savedCursorRay = new Line(cursorRay);
                    this.dragDimensionPresentation = true;
                    return;
                }
                var boundaryHandle = this.CurrentContext.Preselection as IBrokenOutBoundaryInnerHandle;
                if (boundaryHandle != null)
                {
                    manager.DraggedDetailViewGraphics = boundaryHandle.Parent;
                    manager.DraggingData = boundaryHandle.Index;
                    Point3D point3D;
                    var plane = boundaryHandle.Parent.Plane;
                    plane.TryGetPointInPlane(cursorRay, out point3D);
                    manager.FirstProjectedPickPoint = point3D;
                    savedCursorRay = new Line(cursorRay);
                    this.dragDimensionPresentation = true;
                    return;
                }
            }

            // Without an origin, the press must hit a preselected target that has an approximate
            // point and belongs to a drawing view. The origin is that point projected onto the
            // annotation plane.
            if (manager.Origin == null)
            {
                var currentContext = CurrentContext;
                if (currentContext.Preselection == null) return;

                SelectionPoint preselection = currentContext.PreselectionPoint;
                Point3D? point = null;
                if ((!preselection.IsEmpty) && ((point = preselection.ApproximatePoint) != null))
                {
                    Drawing.IDrawingView view = Drawing.DrawingViewHelper.TryGetView(preselection.Target);
                    if (view == null) return;

                    IPlane plane = manager.TryGetAnnotationPlane();
                    if (plane == null) return;

                    manager.Origin = plane.ProjectPoint(preselection.ApproximatePoint.Value).Point;
                    manager.DerivedPointOriginInModelSpace = null;
                    manager.PointOriginInModelSpace = null;

                    IDerivedPointGeometry derivedPoint;
                    Point3D p;

                    // The anchor links the origin to model geometry; when it cannot be derived,
                    // the method returns without setting immediateStart, so no sketch begins.
                    if (PartialDetailViewTool.TryCreateDrawingViewAnchorPoint(
                        true, // must be true to work in the breakout section view tool
                        true,
                        preselection.Target,
                        preselection.ApproximatePoint,
                        out derivedPoint, out p))
                    {
                        manager.PointOriginInModelSpace = p;
                        manager.DerivedPointOriginInModelSpace = derivedPoint;
                    }
                    else
                    {
                        return;
                    }
                    immediateStart = true;
                    manager.SelectedDrawingView = view;
                    // The sketch begins at the pick's refined point, which can differ from the
                    // approximate point used for the origin; both are projected onto the
                    // annotation plane.
                    manager.FirstSketchPickPoint = plane.ProjectPoint(preselection.RefinedPoint.Value).Point;
                    return;
                }
            }
            else
            {
                // Once an origin exists, a press only fixes where the sketch begins, using the
                // last cursor position found on the annotation plane.
                manager.FirstSketchPickPoint = cursorPosition;
            }
        }

        public override void OnMouseMove(MouseHandlerEventArgs eventArgs, ICursorRay cursorRay)
        {
            if (cursorRay != null)
            {
                Refresh(cursorRay.Ray);
            }
        }

        /// <summary>
        /// Checks run in order: a pending handle drag, then an immediate start, then an origin with
        /// a first pick point. It returns true whenever it switched state or started sketching.
        /// </summary>
        public override bool MouseMoved(ILine cursorRay)
        {
            Refresh(cursorRay);

            if (this.dragDimensionPresentation == true)
            {
                // The new drag state receives the saved press ray and then the current ray, so its
                // first move already has a start point. This code keeps running after the switch
                // and calls into the new current state.
                manager.MoveToState(new BrokenOutSectionViewToolDragBoundaryState(this.Window));
                if (this.savedCursorRay != null)
                {
                    manager.CurrentState.MouseDown(this.savedCursorRay);
                }
                manager.CurrentState.MouseMoved(cursorRay);
                return true;
            }

            if (immediateStart)
            {
                if (manager.Tool.Options.SketchSpline)
                {
                    manager.Tool.StartSplineSketching();

                    // Stands in for a click at the first sketch pick point: a line through that
                    // point along the active graphics' screen Z direction, given to the spline
                    // handler as its first click.
                    var cursor = new OblaLio.Geometry.Line(manager.FirstSketchPickPoint.Value, manager.Tool.SplineHandler.CurrentContext.ActiveGraphics.ScreenDirZ);
                    manager.Tool.SplineHandler.StartClick(cursor);

                    return true;
                }
                else
                {
                    manager.MoveToState(new BrokenOutSectionViewToolSketchState(this.Window));
                }
                return true;
            }

            if (manager.Origin != null)
            {
                if (manager.FirstSketchPickPoint != null)
                {
                    manager.MoveToState(new BrokenOutSectionViewToolSketchState(this.Window));
                    return true;
                }
            }

            return false;
        }

        private void Refresh(ILine cursorRay)
        {
            UpdateCursorPoint(cursorRay);
        }

        /// <summary>
        /// TryGetAnnotationPlane falls back to the XY plane, so plane is never null here.
        /// </summary>
        private void UpdateCursorPoint(ILine ray)
        {

            IPlane plane = manager.TryGetAnnotationPlane();
            // A ray that cannot be placed in the plane keeps the last cursor position.
            Point3D pointInPlane;
            if (plane.TryGetPointInPlane(ray, out pointInPlane))
                cursorPosition = pointInPlane;
        }

        /// <summary>
        /// A click right after an immediate start consumes it and clears the first sketch pick
        /// point; sketching begins only with the spline option. Otherwise the spline option starts
        /// sketching directly, and without it a click moves to the sketch state once both the
        /// origin and the first pick point are set.
        /// </summary>
        private void ProcessClick(ILine cursorRay)
        {

            Refresh(cursorRay);
            if (immediateStart == true)
            {
                immediateStart = false;
                manager.FirstSketchPickPoint = null;
                if (manager.Tool.Options.SketchSpline)
                {
                    manager.Tool.StartSplineSketching();
                    return;
                }
                else
                {
                    return;
                }
            }
            if (manager.Tool.Options.SketchSpline)
            {
                manager.Tool.StartSplineSketching();
                return;
            }

            if ((manager.Origin != null) && (manager.FirstSketchPickPoint != null))
            {
                manager.MoveToState(new BrokenOutSectionViewToolSketchState(this.Window));
            }
        }


        /// <summary>
        /// StartClick and Click both go through ProcessClick, so the two behave the same in this
        /// state.
        /// </summary>
        public override void StartClick(ILine cursorRay)
        {
            ProcessClick(cursorRay);
        }

        public override void Click(ILine cursorRay)
        {
            ProcessClick(cursorRay);
        }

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

        public bool AllowPreselection
        {
            get { return true; }
        }

        /// <summary>
        /// A null target is accepted, but once an origin is placed every other target is refused.
        /// Drawing views themselves are refused; boundary handles, inner handles and notes whose
        /// parent is a detail view presentation pass, and any other target must qualify as an
        /// anchor point.
        /// </summary>
        public bool IsValid(IEvaluation target, bool preselection)
        {
            if (target == null) return true;

            if (manager.Origin != null) return false;
            if (target is Drawing.IDrawingView) return false;
            if (target is IBrokenOutBoundaryHandle) return true;
            if ((target is INote) && (((INote)target).GetParent<IDetailViewPresentation>() != null)) return true;
            if (target is IBrokenOutBoundaryInnerHandle) return true;
            return PartialDetailViewTool.IsValidForAnchorPoint(target, true);
        }

        /// <summary>
        /// Once an origin exists, draws the attachment sprite at it with a rubber-band line to the
        /// cursor; always returns true.
        /// </summary>
        public bool Render(IGraphics render, double pixelSize, bool highLight)
        {
            if (manager.Origin != null)
            {
                SnapAnnotation.RenderSprite(render, "OblaLio.Resources.DetailViewAttachmentPoint.png", manager.Origin.Value);
                render.DrawLine(new Point3D[] { manager.Origin.Value, cursorPosition }, LineAppearance.ConstructionRubberbandLine);
            }

            return true;
        }

        /// <summary>
        /// The sketch-shape cursor appears only after an origin is placed, with circle taking
        /// precedence over spline; otherwise the thumbtack cursor is shown.
        /// </summary>
        public System.Windows.Forms.Cursor Cursor
        {
            get
            {
                if (manager.Origin != null)
                {
                    if ((manager != null) && (manager.Tool != null))
                    {
                        if (manager.Tool.Options.SketchCircle)
                        {
                            return PartialDetailViewTool.SketchCircleCursor.Cursor;
                        }
                        if (manager.Tool.Options.SketchSpline)
                        {
                            return PartialDetailViewTool.SketchSplineCursor.Cursor;
                        }
                    }
                }
                return PartialDetailViewTool.ThumbTackCursor.Cursor;
            }
        }
        #endregion
    }
}
