/*
 * Provides the first state of the partial/detail view workflow, which the workflow manager
 * forwards mouse, render, cursor and selection-filter calls to. Enter clears the manager's shared
 * fields and installs this state as selection post-filter; Exit removes it. MouseDown decides what
 * a press means: pressing detail view graphics, a valid handle or a note arms a drag, and
 * otherwise a preselected point in a drawing view becomes the origin, or a later press becomes the
 * first sketch point. MouseMoved or a click then hands control on, to a drag state by replaying
 * the saved press, or to the sketch state or spline sketching. Until then Render draws the origin
 * and a rubberband line to the cursor.
 */
using System;
using System.Windows.Forms;
using OblaLio.Geometry;
using OblaLio.Drawing;
using OblaLio.Annotations;
using OblaLio;

namespace OblaLio.UserInterface
{
	public class PartialDetailViewToolInitialState : AbstractMouseInteractionHandler, IPartialDetailViewStateHandle, ICustomRender, IClickInteractionHandler, IMultipleClickInteractionHandler, IInteractionHandler, IDrag, IMouseHandler, ICustomCursor, ISelectionPostFilter
    {
        /// <summary>
        /// Set in Enter; every other member reads shared workflow data through it, so Enter must
        /// run first.
        /// </summary>
        IPartialDetailViewWorkflowManager manager;
        /// <summary>
        /// Last cursor position projected onto the annotation plane; kept unchanged when the ray
        /// misses the plane.
        /// </summary>
        Point3D cursorPosition;
        /// <summary>
        /// True after a press set the origin on a preselected point, so the next move starts
        /// sketching without a second press.
        /// </summary>
        bool immediateStart;

        /// <summary>
        /// Copy of the pressing ray, replayed into the drag state once the mouse moves.
        /// </summary>
        ILine savedCursorRay;
        /// <summary>
        /// Set by a press on detail view graphics or a valid handle; MouseMoved then switches to
        /// the boundary drag state.
        /// </summary>
        bool dragDimensionPresentation;
        /// <summary>
        /// Set by a press on a note; MouseMoved then switches to the note drag state.
        /// </summary>
        bool dragNote;

        public PartialDetailViewToolInitialState(IInteractionWindow window)
            : base(window)
        {
        }

        public bool? PreselectionWhileDragging
        {
            get
            {
                return true;
            }
        }

        #region IPartialDetailViewStateHandle Members

        /// <summary>
        /// Resets the shared workflow data, so nothing from an earlier pass (origin, pick points,
        /// dragged objects) leaks into a new one.
        /// </summary>
        public void Enter(IPartialDetailViewWorkflowManager manager)
        {
            this.manager = manager;
            CurrentContext.SingleSelection = null;
            CurrentContext.Preselection = null;
            immediateStart = false;
            manager.Origin = new Point3D?();
            manager.FirstSketchPickPoint = new Point3D?();
            manager.SelectedDrawingView = null;
            manager.DerivedPointOriginInModelSpace = null;
            manager.PointOriginInModelSpace = null;
            manager.DraggedDetailViewGraphics = null;
            manager.DraggedNote = null;
            manager.SelectedDrawingView = null;

            // Paired with PopSelectionPostFilter in Exit; while pushed, IsValid below filters what
            // can be selected.
            Window.PushSelectionPostFilter(this, true);
            Window.PreselectionChanged += new EventHandler(Window_PreselectionChanged);
        }

        public void Exit(IPartialDetailViewWorkflowManager manager)
        {
            Window.PopSelectionPostFilter(this, true);
            // A new delegate for the same method and instance removes the handler added in Enter,
            // because delegates compare by target and method.
            Window.PreselectionChanged -= new EventHandler(Window_PreselectionChanged);
        }

        void Window_PreselectionChanged(object sender, EventArgs e)
        {
            IInteractionWindow window = this.Window;
            IInteractionWindow activeWindow = InteractionWindow.ActiveWindow;
        }

        #endregion

        #region IInteractionHandler Members

        /// <summary>
        /// Nothing to finish here; drags are handed to other states from MouseMoved before they
        /// end.
        /// </summary>
        public override void EndDrag(ILine cursorRay)
        {
        }

        public override void MouseDown(ILine cursorRay)
        {
            // Updates cursorPosition first, because a press after the origin is set uses it as the
            // first sketch point.
            Refresh(cursorRay);

            // Cleared on every press so a drag armed by an earlier press cannot fire on this one.
            dragDimensionPresentation = false;
            dragNote = false;

            if (CurrentContext.Preselection != null)
            {
                if (CurrentContext.Preselection is IDetailViewGraphics)
                {
                    IDetailViewGraphics detailViewGraphics = CurrentContext.Preselection as IDetailViewGraphics;

                    manager.DraggedDetailViewGraphics = detailViewGraphics;
                    // The graphics itself was pressed, so the index is Empty; a handle press below
                    // stores that handle's Index.
                    manager.DraggingData = DetailViewGraphicsHandleIndex.Empty;
                    Point3D projectPoint;
                    detailViewGraphics.Plane.TryGetPointInPlane(cursorRay, out projectPoint);
                    manager.FirstProjectedPickPoint = projectPoint;

                    // A copy is kept so the drag state can receive this press when MouseMoved
                    // replays it.
                    savedCursorRay = new OblaLio.Geometry.Line(cursorRay);

                    dragDimensionPresentation = true;

                    return;
                }

                if (CurrentContext.Preselection is IDetailViewGraphicsHandle)
                {
                    IDetailViewGraphicsHandle detailViewGraphicsHandle = CurrentContext.Preselection as IDetailViewGraphicsHandle;

                    // An invalid handle falls through to the note and origin checks below.
                    if (detailViewGraphicsHandle.IsValid)
                    {
                        manager.DraggedDetailViewGraphics = detailViewGraphicsHandle.Parent;
                        manager.DraggingData = detailViewGraphicsHandle.Index;
                        Point3D projectPoint;
                        detailViewGraphicsHandle.Parent.Plane.TryGetPointInPlane(cursorRay, out projectPoint);
                        manager.FirstProjectedPickPoint = projectPoint;

                        savedCursorRay = new OblaLio.Geometry.Line(cursorRay);

                        dragDimensionPresentation = true;

                        return;
                    }
                }

                INote note = CurrentContext.Preselection as INote;

                if (note != null)
                {
                    manager.DraggedNote = note;
                    Point3D addPoint;
                    // Notes are projected onto the window's annotation plane directly, not through
                    // the manager's fallback to the XY plane.
                    DynamicDatumTool.GetAnnotationPlane(Window).TryGetPointInPlane(cursorRay, out addPoint);
                    manager.FirstProjectedPickPoint = addPoint;

                    savedCursorRay = new OblaLio.Geometry.Line(cursorRay);

                    dragNote = true;

                    return;
                }
            }

            // No origin yet: the press must land on a preselected point inside a drawing view, or
            // it is ignored.
            if (manager.Origin == null)
            {
                if (CurrentContext.Preselection == null)
                {
                    return;
                }
                SelectionPoint point = CurrentContext.PreselectionPoint;

                if (point.IsEmpty || point.ApproximatePoint == null)
                {
                    return;
                }

                IDrawingView selectedView = DrawingViewHelper.TryGetView(point.Target);

                if (selectedView == null)
                {
                    return;
                }

                IPlane annotationPlane = manager.TryGetAnnotationPlane();

                if (annotationPlane == null)
                {
                    return;
                }

                // The origin is the approximate picked point projected onto the annotation plane.
                manager.Origin = annotationPlane.ProjectPoint(point.ApproximatePoint.Value).Point;
                // Cleared first so values from an earlier attempt do not remain if anchor creation
                // fails below.
                manager.DerivedPointOriginInModelSpace = null;
                manager.PointOriginInModelSpace = null;

                IDerivedPointGeometry derivedPointGeometry;
                Point3D pointOriginInModelSpace;
                if (!PartialDetailViewTool.TryCreateDrawingViewAnchorPoint(false, false, point.Target, point.ApproximatePoint,
                                                                   out derivedPointGeometry, out pointOriginInModelSpace))
                {
                    return;
                }

                manager.PointOriginInModelSpace = pointOriginInModelSpace;
                manager.DerivedPointOriginInModelSpace = derivedPointGeometry;

                // The press both sets the origin and starts the sketch; FirstSketchPickPoint is
                // the refined point projected onto the plane.
                immediateStart = true;
                manager.SelectedDrawingView = selectedView;
                manager.FirstSketchPickPoint = annotationPlane.ProjectPoint(point.RefinedPoint.Value).Point;

                return;
            }

            // Origin already set: the press point on the annotation plane becomes the first sketch
            // point, and the next move or click goes to the sketch state.
            manager.FirstSketchPickPoint = cursorPosition;
        }

        public override void OnMouseMove(MouseHandlerEventArgs eventArgs, ICursorRay cursorRay)
        {
            // A null ray is skipped, so the cursor position stays as it was.
            if (cursorRay != null)
            {
                Refresh(cursorRay.Ray);
            }
        }

        /// <summary>
        /// Checked in order: boundary drag, note drag, immediate start, then origin plus first
        /// point; returns false when none applies.
        /// </summary>
        public override bool MouseMoved(ILine cursorRay)
        {
            Refresh(cursorRay);

            if (dragDimensionPresentation)
            {
                // MoveToState exits this state and enters the new one, so manager.CurrentState is
                // the drag state here. The saved press and then this move are forwarded, and it
                // behaves as if it had handled the press itself.
                manager.MoveToState(new PartialDetailViewToolDragBoundaryState(Window));

                if (savedCursorRay != null)
                {
                    (manager.CurrentState as IInteractionHandler).MouseDown(savedCursorRay);
                }

                (manager.CurrentState as IInteractionHandler).MouseMoved(cursorRay);
                return true;
            }

            if (dragNote)
            {
                manager.MoveToState(new PartialDetailViewToolDragNoteState(Window));

                if (savedCursorRay != null)
                {
                    (manager.CurrentState as IInteractionHandler).MouseDown(savedCursorRay);
                }

                (manager.CurrentState as IInteractionHandler).MouseMoved(cursorRay);
                return true;
            }

            if (immediateStart)
            {
                // For splines the state does not change; the tool's spline handler gets a start
                // click on a ray through the first sketch point along the screen Z direction.
                if (manager.Tool.Options.SketchSpline)
                {
                    manager.Tool.StartSplineSketching();
                    manager.Tool.SplineHandler.StartClick(new Line(manager.FirstSketchPickPoint.Value, ((AbstractInteractionHandler)manager.Tool.SplineHandler).CurrentContext.ActiveGraphics.ScreenDirZ));
                    return true;
                }

                manager.MoveToState(new PartialDetailViewToolSketchState(this.Window));
                return true;
            }


            // The origin came from an earlier press and FirstSketchPickPoint from this press (set
            // at the end of MouseDown).
            if (manager.Origin != null &&
                manager.FirstSketchPickPoint != null)
            {
                manager.MoveToState(new PartialDetailViewToolSketchState(this.Window));
                return true;
            }

            return false;
        }
        #endregion

        void Refresh(ILine cursorRay)
        {
            UpdateCursorPoint(cursorRay);
        }

        /// <summary>
        /// TryGetAnnotationPlane never returns null, so only a ray that misses the plane leaves the
        /// old position.
        /// </summary>
        void UpdateCursorPoint(ILine ray)
        {
            Point3D pickPoint;
            if (manager.TryGetAnnotationPlane().TryGetPointInPlane(ray, out pickPoint))
                cursorPosition = pickPoint;
        }

        /// <summary>
        /// Handles a press released without a drag.
        /// </summary>
        void ProcessClick(ILine cursorRay)
        {
            Refresh(cursorRay);

            if (immediateStart)
            {
                // A click on the origin point keeps the origin but drops the sketch start, so the
                // next press sets the first sketch point.
                immediateStart = false;
                manager.FirstSketchPickPoint = null;

                if (manager.Tool.Options.SketchSpline)
                {
                    manager.Tool.StartSplineSketching();
                }

                return;
            }

            // With the spline option, any later click starts spline sketching, whether or not an
            // origin is set.
            if (manager.Tool.Options.SketchSpline)
            {
                manager.Tool.StartSplineSketching();
                return;
            }

            // Without an origin, or before a second press, a click does nothing.
            if (manager.Origin != null &&
                manager.FirstSketchPickPoint != null)
            {
                manager.MoveToState(new PartialDetailViewToolSketchState(this.Window));
                return;
            }
        }

        /// <summary>
        /// StartClick and Click are handled the same way.
        /// </summary>
        public override void StartClick(ILine cursorRay)
        {
            ProcessClick(cursorRay);
            
        }

        public override void Click(ILine cursorRay)
        {
            ProcessClick(cursorRay);
        }

        /// <summary>
        /// Body and sketch selection are off, and preselection is on, while this state is active.
        /// </summary>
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
        /// Selection post-filter: a null target is accepted, and once an origin exists every other
        /// target is rejected so nothing more is preselected. Drawing views themselves are
        /// rejected. Detail view presentations, graphics and handles are accepted, and notes only
        /// when they belong to a detail view presentation. Everything else, including other notes,
        /// is accepted only if it can serve as an anchor point.
        /// </summary>
        public bool IsValid(IEvaluation target, bool preselection)
        {
            if (target == null)
            {
                return true;
            }

            if (manager.Origin != null)
            {
                return false;
            }

            if (target is IDrawingView)
            {
                return false;
            }

            if (target is IDetailViewPresentation)
            {
                return true;
            }

            if (target is IDetailViewGraphics)
            {
                return true;
            }

            if (target is INote)
            {
                if ((target as INote).GetParent<IDetailViewPresentation>() != null)
                {
                    return true;
                }
            }

            if (target is IDetailViewGraphicsHandle)
            {
                return true;
            }

            return PartialDetailViewTool.IsValidForAnchorPoint(target, false);
        }

        #region ICustomRender Members

        /// <summary>
        /// Always returns true; draws something only after the origin is set.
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

        #endregion

        #region ICustomCursor Members

        /// <summary>
        /// After the origin is set, the cursor shows the chosen sketch shape, checked as circle,
        /// then rectangle, then spline. With no origin, a null tool or no shape flag set, the
        /// thumbtack cursor is shown.
        /// </summary>
        public Cursor Cursor
        {
            get
            {
                if (manager.Origin != null && manager.Tool != null)
                {
                    if (manager.Tool.Options.SketchCircle)
                    {
                        return PartialDetailViewTool.SketchCircleCursor.Cursor;
                    }
                    else if (manager.Tool.Options.SketchRectangle)
                    {
                        return PartialDetailViewTool.SketchRectangleCursor.Cursor;
                    }
                    else if (manager.Tool.Options.SketchSpline)
                    {
                        return PartialDetailViewTool.SketchSplineCursor.Cursor;
                    }
                }

                return PartialDetailViewTool.ThumbTackCursor.Cursor;
            }
        }

        #endregion
    }
}
