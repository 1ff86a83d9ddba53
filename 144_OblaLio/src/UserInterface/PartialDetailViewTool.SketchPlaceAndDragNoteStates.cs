/*
 * Implements three mouse-driven states of a partial detail view workflow; each takes the shared
 * workflow manager in Enter and, until Exit, pushes a selection filter that accepts only null
 * targets. The sketch state rubber-bands a circle or rectangle from the manager's first pick point
 * to the cursor projected onto the annotation plane. On release it either applies a
 * ConvertToPartialViewCommand at once or stores the curves as the manager's clipping curves and
 * moves to the placement state. The placement state reapplies one AddDetailViewCommand on every
 * cursor move so the new view follows the mouse, and a click completes it. The drag-note state
 * applies a new ModifyAnnotationCommand on every move to slide a note along, or offset from, a
 * detail view boundary; releasing the drag completes the command and a click aborts it.
 */
using System;
using System.Collections.Generic;
using OblaLio.Annotations;
using OblaLio.Commands;
using OblaLio.Drawing;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Properties;
using OblaLio.SessionCore;
using ICurveEvaluation = OblaLio.Geometry.ICurveEvaluation;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Sketch state: the user drags from the stored first pick point to size a circle or rectangle
    /// that becomes the clipping boundary of the partial view.
    /// </summary>
    public class PartialDetailViewToolSketchState : AbstractMouseInteractionHandler,
        IPartialDetailViewStateHandle, ICustomRender, ICustomCursor, ISelectionPostFilter
    {
        /// <summary>
        /// Set in Enter and read by nearly every other member, so Enter must run before any mouse,
        /// render or cursor call reaches this state.
        /// </summary>
        private IPartialDetailViewWorkflowManager manager;
        /// <summary>
        /// Starts at the first pick point, so the sketch begins with zero size. It changes only
        /// when the cursor ray hits the annotation plane; otherwise the last hit is kept.
        /// </summary>
        private Point3D cursorPosition;

        public PartialDetailViewToolSketchState(IInteractionWindow window)
            : base(window)
        {
        }

        #region IPartialDetailViewStateHandle members
        /// <summary>
        /// Returns the same constant in all three states.
        /// </summary>
        public bool? PreselectionWhileDragging
        {
            get { return true; }
        }

        public void Enter(IPartialDetailViewWorkflowManager manager)
        {
            this.manager = manager;
            // Nullable.Value throws if the manager has no first sketch pick point, so that point
            // must be set before this state is entered.
            this.cursorPosition = manager.FirstSketchPickPoint.Value;
            // Clears both the selection and the preselection so nothing selected in an earlier
            // state stays active while sketching.
            base.CurrentContext.SingleSelection = (IEvaluation) null;
            base.CurrentContext.Preselection = (IEvaluation) null;
            base.Window.PushSelectionPostFilter((ISelectionPostFilter) this, true);
            base.Window.PreselectionChanged += new EventHandler(this.Window_PreselectionChanged);
        }

        public void Exit(IPartialDetailViewWorkflowManager manager)
        {
            // A newly built delegate still removes the handler added in Enter, because delegates
            // compare equal when their target and method are the same.
            this.Window.PopSelectionPostFilter((ISelectionPostFilter)this, true);
            this.Window.PreselectionChanged -= new EventHandler(this.Window_PreselectionChanged);
        }
        #endregion

        private void Window_PreselectionChanged(object sender, EventArgs e)
        {
            IInteractionWindow activeWindow = (IInteractionWindow)base.Window;
            if (InteractionWindow.ActiveWindow != activeWindow)
                return;
        }

        /// <summary>
        /// Shared end of a sketch, reached from drag release and from clicks. With CreateDetailView
        /// on, it only stores the curves and moves to placement, and it stays in this state if no
        /// curves exist. Otherwise it applies and completes the conversion right away.
        /// </summary>
        private void CompleteDragging()
        {
            if (manager.Tool.Options.CreateDetailView)
            {
                if (ApplyCommand(false))
                {
                    manager.MoveToState(new PartialDetailViewToolPlaceDetailedViewState(Window));
                }
            }
            else
            {
                // The result is not checked: if the cursor never left the pick point, no curves
                // exist, no command is applied, and the state still returns to initial.
                CompleteCommand();
                manager.MoveToState(new PartialDetailViewToolInitialState(Window));
            }
        }

        /// <summary>
        /// Uses the same curves that would be created, so the preview always matches the committed
        /// boundary.
        /// </summary>
        private ICollection<ITrimmedCurve> GetCurvesForRendering(out LineAppearance lineAppearance)
        {
            lineAppearance = LineAppearance.RubberbandLine;
            return GetCurvesForCreation();
        }

        /// <summary>
        /// Turns each curve into point arrays with the sketch handler's trimmed-curve tessellation
        /// and concatenates them. renderingType comes back as a rubber-band line.
        /// </summary>
        public override ICollection<Point3D[]> GetRendering(IGraphics render, double pixelSize,
            out LineAppearance renderingType)
        {
            var result = new List<Point3D[]>();
            var curves = GetCurvesForRendering(out renderingType);
            if (curves.Count > 0)
            {
                foreach (var curve in curves)
                {
                    result.AddRange(SketchHandler.GetTrimmedCurveRendering(this.CurrentContext, render, curve));
                }
                return result;
            }
            // A zero-size sketch draws nothing and returns the shared empty collection instead of
            // a new list.
            return Collections.EmptyCollection<Point3D[]>.Default;
        }

        #region IMouseHandler Members

        /// <summary>
        /// Pressing the button does nothing here; the sketch's start point comes from the manager,
        /// not from this press.
        /// </summary>
        public override void MouseDown(ILine cursorRay)
        {
        }

        /// <summary>
        /// Returns true only when the conversion command was applied and the session command
        /// completed.
        /// </summary>
        private bool CompleteCommand()
        {
            if (ApplyCommand(true))
            {
                Window.Session.CompleteCommand(false, false);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Takes the cursor position at release before finishing, so the boundary uses the last
        /// point and not the last move event.
        /// </summary>
        public override void EndDrag(ILine cursorRay)
        {
            Refresh(cursorRay);
            CompleteDragging();
        }

        public override bool MouseMoved(ILine cursorRay)
        {
            Refresh(cursorRay);
            return true;
        }

        public override void OnMouseMove(MouseHandlerEventArgs eventArgs, ICursorRay cursorRay)
        {
            Refresh(cursorRay.Ray);
        }
        #endregion

        #region PartialDetailViewTool Task

        /// <summary>
        /// Checks for curves and for both origin points. The conversion command is built and
        /// applied only when finalize is true. Any successful call stores the curves on the
        /// manager, which the placement state reads later.
        /// </summary>
        private bool ApplyCommand(bool finalize)
        {
            var curves = GetCurvesForCreation();

            // An empty list arises when the cursor sits on the pick point, or when the rectangle
            // has zero width or height.
            if (curves.Count < 1 || manager.DerivedPointOriginInModelSpace == null ||
                !manager.PointOriginInModelSpace.HasValue)
            {
                return false;
            }

            if (finalize)
            {
                var cmd = new ConvertToPartialViewCommand(Window, curves, manager.PointOriginInModelSpace.Value,
                    manager.SelectedDrawingView, manager.DerivedPointOriginInModelSpace);
                Window.Session.ApplyCommand(cmd);
            }

            // Written in both modes, so a detail view placed after this state clips with the same
            // curves that were drawn.
            manager.ClippingCurves = curves;

            return true;
        }

        /// <summary>
        /// Builds the four rectangle corners from the pick point and the cursor. Example with
        /// DirX=(1,0,0), DirY=(0,1,0): pick (0,0,0) and cursor (-2,3,0) give first (-2,0,0), out1
        /// (0,0,0), second (0,3,0), out2 (-2,3,0), a loop in that order.
        /// </summary>
        private Point3D[] GetCornerPoints()
        {
            var pts = new Point3D[4];

            // the first corner is where the user selected the attachment point to start
            pts[0] = manager.FirstSketchPickPoint.Value;

            //....the opposite corner is obviously the cursor position
            pts[2] = cursorPosition;

            // The plane's DirX and DirY give the rectangle's edge directions.
            var plane = manager.TryGetAnnotationPlane();

            Line line1 = new Line(pts[0], plane.DirX);
            var line1pt = line1.ProjectPoint(cursorPosition);
            pts[1] = line1pt.Point;

            Line line2 = new Line(pts[0], plane.DirY);
            var line2pt = line2.ProjectPoint(cursorPosition);
            pts[3] = line2pt.Point;

            // ...finally, for proper output, we store them in the proper order
            var first = new Point3D(System.Math.Min(pts[0].X, pts[2].X), System.Math.Min(pts[0].Y, pts[2].Y),
                cursorPosition.Z);
            var second = new Point3D(System.Math.Max(pts[0].X, pts[2].X), System.Math.Max(pts[0].Y, pts[2].Y),
                cursorPosition.Z);

            // The other two corners are the projections of the max corner onto lines through the
            // min corner along the plane axes, which makes the four corners go round in a fixed
            // order.
            line1 = new Line(first, plane.DirX);
            line1pt = line1.ProjectPoint(second);
            var out1 = line1pt.Point;

            line2 = new Line(first, plane.DirY);
            line2pt = line2.ProjectPoint(second);
            var out2 = line2pt.Point;

            pts[0] = first;
            pts[1] = out1;
            pts[2] = second;
            pts[3] = out2;

            return pts;
        }

        /// <summary>
        /// Builds the creation curves from the pick point and the current cursor: one circle when
        /// SketchCircle is set, otherwise four line segments. A degenerate shape gives an empty
        /// list.
        /// </summary>
        private IList<ITrimmedCurve> GetCurvesForCreation()
        {
            // Lifted nullable comparison: true only when the pick point has a value equal to the
            // cursor, i.e. before any movement.
            if (manager.FirstSketchPickPoint == cursorPosition)
            {
                return Collections.EmptyList<ITrimmedCurve>.Default;
            }

            if (manager.Tool.Options.SketchCircle)
            {
                var plane = manager.TryGetAnnotationPlane();

                // The radius is the distance from pick point to cursor, so the pick point is the
                // centre. Pick (0,0,0) and cursor (3,4,0) give radius 5.
                Vector distance = manager.FirstSketchPickPoint.Value - cursorPosition;
                double radius = distance.Magnitude;

                // The circle lies in the annotation plane because its normal is the plane's DirZ.
                return new ITrimmedCurve[]
                {
                    TrimmedCurve.Create(new Circle(manager.FirstSketchPickPoint.Value, plane.DirZ, radius))
                };
            }

            // Every case other than the circle builds the rectangle.
            var corners = GetCornerPoints();

            // Corner 0 equal to corner 1 or to corner 3 means zero width or zero height; no curve
            // is made because zero-length segments would result.
            if (corners[0] == corners[1] || corners[0] == corners[3])
            {
                return Collections.EmptyList<ITrimmedCurve>.Default;
            }

            ITrimmedCurve[] rectangle = new ITrimmedCurve[4];
            for (int i = 0; i < rectangle.Length; ++i)
            {
                // The modulo joins corner 3 back to corner 0, closing the loop with the fourth
                // segment.
                rectangle[i] = new LineSegment(corners[i], corners[(i + 1) % corners.Length]);
            }
            return rectangle;
        }

        private void Refresh(ILine cursorRay)
        {
            UpdateCursorPoint(cursorRay);
        }

        /// <summary>
        /// Writes into a local first, so a ray that misses the plane leaves cursorPosition
        /// unchanged.
        /// </summary>
        private void UpdateCursorPoint(ILine ray)
        {
            Point3D pointInPlane;
            if (manager.TryGetAnnotationPlane().TryGetPointInPlane(ray, out pointInPlane))
            {
                this.cursorPosition = pointInPlane;
            }
        }

        /// <summary>
        /// A click ends the sketch exactly as a drag release does.
        /// </summary>
        private void ProcessClick(ILine cursorRay)
        {
            Refresh(cursorRay);
            CompleteDragging();
        }

        /// <summary>
        /// Returns to the initial state without aborting a session command; this state applies none
        /// until the sketch ends.
        /// </summary>
        public override bool ProcessEscape()
        {
            manager.MoveToState(new PartialDetailViewToolInitialState(Window));
            return true;
        }

        #region IClickInteractionHandler Members

        public override void StartClick(ILine cursorRay)
        {
            ProcessClick(cursorRay);
        }

        public override void Click(ILine cursorRay)
        {
            ProcessClick(cursorRay);
        }

        #endregion
        #endregion

        #region IInteractionHandler Members

        /// <summary>
        /// Constant in all three states.
        /// </summary>
        public bool CanAcceptHandleMessages
        {
            get { return false; }
        }

        #endregion

        #region ISelectionPostFilter Members

        /// <summary> Whether this filter permits body selection. </summary>
        public bool AllowBodySelection
        {
            get { return false; }
        }

        /// <summary> Whether the filter permits sketch selection. </summary>
        public bool AllowSketchSelection
        {
            get { return false; }
        }

        /// <summary> Whether the filter permits preselection. </summary>
        public bool AllowPreselection
        {
            // Preselection is allowed, yet IsValid accepts only null targets, so in effect nothing
            // can be preselected.
            get { return true; }
        }

        /// <summary>
        /// Checks whether the specified target is valid for selection or preselection.
        /// </summary>
        /// <param name="target">The target.</param>
        /// <param name="preselection">
        /// true if determining whether the target is valid for preselection only;
        /// false if determining whether the target is valid for selection.
        /// </param>
        /// <returns>true if valid; false if not valid. </returns>
        public bool IsValid(IEvaluation target, bool preselection)
        {
            // Rejects every real target, so while the filter is pushed nothing can be selected or
            // preselected.
            return target == null;
        }

        #endregion

        #region ICustomRender implementation

        /// <summary>
        /// Draws the attachment-point sprite at the manager's origin while one is set; nothing is
        /// drawn otherwise.
        /// </summary>
        public bool Render(IGraphics render, double pixelSize, bool highLight)
        {
            if (manager.Origin != null)
            {
                SnapAnnotation.RenderSprite(render, "OblaLio.Resources.DetailViewAttachmentPoint.png",
                    manager.Origin.Value);
            }

            return true;
        }

        #region Cursor

        /// <summary>
        /// The checks run in order circle, rectangle, spline, so the first option that is set
        /// chooses the cursor. With no tool, or no option set, the default cursor is used.
        /// </summary>
        public System.Windows.Forms.Cursor Cursor
        {
            get
            {
                if (manager.Tool != null)
                {
                    if (manager.Tool.Options.SketchCircle)
                        return PartialDetailViewTool.SketchCircleCursor.Cursor;
                    if (manager.Tool.Options.SketchRectangle)
                        return PartialDetailViewTool.SketchRectangleCursor.Cursor;
                    if (manager.Tool.Options.SketchSpline)
                        return PartialDetailViewTool.SketchSplineCursor.Cursor;
                }

                return System.Windows.Forms.Cursors.Default;
            }
        }
        #endregion

        #endregion
    }

    /// <summary>
    /// Placement state: after the sketch, the detail view follows the cursor on the drawing sheet
    /// until a click places it or Escape aborts it.
    /// </summary>
    public class PartialDetailViewToolPlaceDetailedViewState : AbstractMouseInteractionHandler,
        IPartialDetailViewStateHandle, ICustomRender, ICustomCursor, ISelectionPostFilter, IDrawingInteractionHandler
    {
        private IPartialDetailViewWorkflowManager manager;
        private Point3D cursorPosition;
        /// <summary>
        /// Created on the first successful ApplyCommand and reused afterwards, so each move changes
        /// one command and does not stack new ones.
        /// </summary>
        private AddDetailViewCommand addDetailViewCommand;

        public PartialDetailViewToolPlaceDetailedViewState(IInteractionWindow window)
            : base(window)
        {
        }

        #region IPartialDetailViewStateHandle members
        public bool? PreselectionWhileDragging
        {
            get { return true; }
        }

        /// <summary>
        /// Unlike the sketch state, no pick point is read here; the clipping curves and origins are
        /// taken from the manager when the command is built.
        /// </summary>
        public void Enter(IPartialDetailViewWorkflowManager manager)
        {
            this.manager = manager;
            base.CurrentContext.SingleSelection = (IEvaluation) null;
            base.CurrentContext.Preselection = (IEvaluation) null;
            base.Window.PushSelectionPostFilter((ISelectionPostFilter) this, true);
            base.Window.PreselectionChanged += new EventHandler(this.Window_PreselectionChanged);
        }

        public void Exit(IPartialDetailViewWorkflowManager manager)
        {
            this.Window.PopSelectionPostFilter((ISelectionPostFilter)this, true);
            this.Window.PreselectionChanged -= new EventHandler(this.Window_PreselectionChanged);
        }
        #endregion

        private void Window_PreselectionChanged(object sender, EventArgs e)
        {
            IInteractionWindow activeWindow = (IInteractionWindow) base.Window;
            if (InteractionWindow.ActiveWindow != activeWindow)
                return;
        }

        #region IMouseHandler Members
        /// <summary>
        /// The view is placed by click, not by press.
        /// </summary>
        public override void MouseDown(ILine cursorRay)
        {
        }

        /// <summary>
        /// Returns true only if a sheet and both origin points exist and the add command was
        /// applied and completed.
        /// </summary>
        private bool CompleteCommand()
        {
            if (ApplyCommand(true))
            {
                Window.Session.CompleteCommand(false, false);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Release does nothing; moves and clicks drive this state.
        /// </summary>
        public override void EndDrag(ILine cursorRay)
        {
        }

        /// <summary>
        /// Each move re-projects the cursor and reapplies the add command, so the preview view
        /// follows the mouse.
        /// </summary>
        public override bool MouseMoved(ILine cursorRay)
        {
            Refresh(cursorRay);
            return true;
        }

        public override void OnMouseMove(MouseHandlerEventArgs eventArgs, ICursorRay cursorRay)
        {
            Refresh(cursorRay.Ray);
        }
        #endregion

        #region PartialDetailViewTool Task

        /// <summary>
        /// Every call, from Refresh or from CompleteCommand, runs the same path: check inputs,
        /// create or update the one command, apply it.
        /// </summary>
        private bool ApplyCommand(bool finalize)
        {
            if (manager.DerivedPointOriginInModelSpace == null ||
                !manager.PointOriginInModelSpace.HasValue)
            {
                return false;
            }

            // Without a drawing sheet in this window nothing is applied and the caller gets false.
            IDrawingSheet newSheet = DrawingWindowHelper.TryGetSheet(Window);

            if (newSheet == null)
            {
                return false;
            }

            // The first call captures the manager's clipping curves, origins, drawing view, sheet
            // and scale text; later calls change only the scale text and position.
            if (this.addDetailViewCommand == null)
            {
                this.addDetailViewCommand = new AddDetailViewCommand(Window, manager.ClippingCurves,
                    manager.PointOriginInModelSpace.Value, newSheet, manager.SelectedDrawingView, cursorPosition,
                    manager.Tool.ScaleText, manager.DerivedPointOriginInModelSpace);
            }
            else
            {
                this.addDetailViewCommand.ScaleText = manager.Tool.ScaleText;
                this.addDetailViewCommand.CursorPosition = cursorPosition;
            }

            // Reapplying the same object lets the session show the view at the new position.
            Window.Session.ApplyCommand(this.addDetailViewCommand);

            return true;
        }

        /// <summary>
        /// The order matters: the command must see the cursor position updated by this event.
        /// </summary>
        private void Refresh(ILine cursorRay)
        {
            UpdateCursorPoint(cursorRay);
            ApplyCommand(false);
        }

        private void UpdateCursorPoint(ILine ray)
        {
            // Writes the out value straight into the field, so a ray that misses the plane sets
            // the field to whatever TryGetPointInPlane returned.
            manager.TryGetAnnotationPlane().TryGetPointInPlane(ray, out this.cursorPosition);
        }

        /// <summary>
        /// Aborts the pending add command so the previewed view is discarded before going back to
        /// the initial state.
        /// </summary>
        public override bool ProcessEscape()
        {
            Session.Current.AbortCommand(false, false);
            manager.MoveToState(new PartialDetailViewToolInitialState(Window));
            return true;
        }

        #region IClickInteractionHandler Members

        private void ProcessClick(ILine cursorRay)
        {
            // this triggers the CompleteCommand call and shifts to the initial state
            CompleteCommand();
            // Reached whether or not CompleteCommand succeeded.
            manager.MoveToState(new PartialDetailViewToolInitialState(Window));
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
        #endregion

        #region IInteractionHandler Members

        public bool CanAcceptHandleMessages
        {
            get { return false; }
        }

        #endregion

        #region ISelectionPostFilter Members

        /// <summary> Whether this filter permits body selection. </summary>
        public bool AllowBodySelection
        {
            get { return false; }
        }

        /// <summary> Whether the filter permits sketch selection. </summary>
        public bool AllowSketchSelection
        {
            get { return false; }
        }

        /// <summary> Whether the filter permits preselection. </summary>
        public bool AllowPreselection
        {
            get { return false; }
        }

        /// <summary>
        /// Checks whether the specified target is valid for selection or preselection.
        /// </summary>
        /// <param name="target">The target.</param>
        /// <param name="preselection">
        /// true if determining whether the target is valid for preselection only;
        /// false if determining whether the target is valid for selection.
        /// </param>
        /// <returns>true if valid; false if not valid. </returns>
        public bool IsValid(IEvaluation target, bool preselection)
        {
            return target == null;
        }

        #endregion

        #region IDrawingInteractionHandler Members

        /// <summary>
        /// Drawing view geometry stays unselectable during placement, like the body and sketch
        /// geometry blocked by the filter.
        /// </summary>
        public bool IsDrawingViewSectionGeometrySelectable(IDrawingView view)
        {
            return false;
        }

        public bool IsDrawingViewModelGeometrySelectable(IDrawingView view)
        {
            return false;
        }

        #endregion

        #region ICustomRender implementation

        /// <summary>
        /// Same sprite drawing as the sketch state, so the attachment point stays visible while the
        /// view is placed.
        /// </summary>
        public bool Render(IGraphics render, double pixelSize, bool highLight)
        {
            if (manager.Origin != null)
            {
                SnapAnnotation.RenderSprite(render, "OblaLio.Resources.DetailViewAttachmentPoint.png",
                    manager.Origin.Value);
            }

            return true;
        }

        #region Cursor

        public System.Windows.Forms.Cursor Cursor
        {
            get
            {
                return System.Windows.Forms.Cursors.Default;
            }
        }

        #endregion

        #endregion
    }

    /// <summary>
    /// Drag-note state: moves an existing note of a detail view around that view's boundary while
    /// the mouse drags, using the manager's dragged note and first projected pick point.
    /// </summary>
    public class PartialDetailViewToolDragNoteState : AbstractMouseInteractionHandler,
        IPartialDetailViewStateHandle, ICustomRender, ICustomCursor, ISelectionPostFilter, IDrawingInteractionHandler
    {
        private IPartialDetailViewWorkflowManager manager;
        /// <summary>
        /// Plane point of the latest mouse event; the static drag routine projects it again before
        /// use.
        /// </summary>
        private Point3D cursorPosition;

        public PartialDetailViewToolDragNoteState(IInteractionWindow window)
            : base(window)
        {
        }

        #region IPartialDetailViewStateHandle members
        public bool? PreselectionWhileDragging
        {
            get { return true; }
        }

        /// <summary>
        /// Unlike the other two states, the current selection is left as it is.
        /// </summary>
        public void Enter(IPartialDetailViewWorkflowManager manager)
        {
            this.manager = manager;
            base.Window.PushSelectionPostFilter((ISelectionPostFilter) this, true);
            base.Window.PreselectionChanged += new EventHandler(this.Window_PreselectionChanged);
        }

        public void Exit(IPartialDetailViewWorkflowManager manager)
        {
            this.Window.PopSelectionPostFilter((ISelectionPostFilter)this, true);
            this.Window.PreselectionChanged -= new EventHandler(this.Window_PreselectionChanged);
        }
        #endregion

        private void Window_PreselectionChanged(object sender, EventArgs e)
        {
            IInteractionWindow activeWindow = (IInteractionWindow) base.Window;
            if (InteractionWindow.ActiveWindow != activeWindow)
                return;
        }

        #region IMouseHandler Members

        /// <summary>
        /// Release commits the last drag position and leaves the state only if completing succeeds.
        /// </summary>
        public override void EndDrag(ILine cursorRay)
        {
            CompleteBoundaryMovement();
        }

        /// <summary>
        /// Applies a first drag step at the press, so the annotation command exists before any
        /// move.
        /// </summary>
        public override void MouseDown(ILine cursorRay)
        {
            Refresh(cursorRay);
        }

        /// <summary>
        /// Returns false here, where the other states return true.
        /// </summary>
        public override bool MouseMoved(ILine cursorRay)
        {
            Refresh(cursorRay);

            return false;
        }

        /// <summary>
        /// Each step applies a new ModifyAnnotationCommand whose delegate reads the cursor stored
        /// just before.
        /// </summary>
        private void Refresh(ILine cursorRay)
        {
            UpdateCursorPoint(cursorRay);
            ApplyCommand();
        }

        private void UpdateCursorPoint(ILine ray)
        {
            manager.TryGetAnnotationPlane().TryGetPointInPlane(ray, out this.cursorPosition);
        }
        #endregion

        #region PartialDetailViewTool Task

        /// <summary>
        /// A click without a drag cancels the note move.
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
        #endregion

        #region IClickInteractionHandler Members

        public override void StartClick(ILine cursorRay)
        {
            ProcessClick(cursorRay);
        }

        public override void Click(ILine cursorRay)
        {
            ProcessClick(cursorRay);
        }

        #endregion

        /// <summary>
        /// Aborting the session command undoes the drag steps applied so far, then the state
        /// returns to initial.
        /// </summary>
        private void Abort()
        {
            Session.Current.AbortCommand(false, false);
            GotoInitialState();
        }

        private void GotoInitialState()
        {
            manager.MoveToState(new PartialDetailViewToolInitialState(Window));
        }

        // called to actually complete the command after dragging is done
        private void CompleteBoundaryMovement()
        {
            // On failure the state stays active, so the user can drag again or press Escape.
            if (CompleteCommand())
            {
                GotoInitialState();
            }
        }

        /// <summary>
        /// Same effect as Abort.
        /// </summary>
        public override bool ProcessEscape()
        {
            Session.Current.AbortCommand(false, false);
            GotoInitialState();
            return true;
        }

        /// <summary>
        /// Sets the note's evaluated frame from the drag offset (cursor minus first pick point)
        /// added to the note's previous spot. Depending on the note's settings, the note either
        /// sits on the boundary at a proportion or stands off it at a distance, possibly beyond a
        /// segment end.
        /// </summary>
        public static void DragNoteAlongBoundary(IInteractionWindow window, Annotations.INote draggedNote,
            IDetailViewGraphics presentation, Point3D cursorPosition, Point3D firstProjectedPickPoint)
        {
            // A null window, note, presentation, boundary or annotation plane ends the call
            // without changing the note.
            if (window == null)
                return;

            if (draggedNote == null)
            {
                return;
            }

            if (presentation == null)
            {
                return;
            }

            IDetailViewBoundaryFrame frame = draggedNote.EvaluatedFrame as IDetailViewBoundaryFrame;
            CompositeCurve boundary = presentation.CompositeCurve;

            if (boundary == null)
                return;


            var annotationPlane = DynamicDatumTool.GetAnnotationPlane(window);

            if (annotationPlane == null)
            {
                return;
            }

            // Both cursor and pick point must lie in the annotation plane for their difference to
            // be a pure in-plane drag offset.
            cursorPosition = annotationPlane.ProjectPoint(cursorPosition).Point;

            // The index of the boundary segment the note is currently attached to.
            int index = frame.TrimmedCurveIndex;
            var distance = cursorPosition - firstProjectedPickPoint;
            Point3D wouldBeOutsideAlongBoundary = Point3D.Origin;

            ITrimmedCurve segment = null;
            ITrimmedCurve wholeSegment = null;
            double param = 0;
            double proportionAlongBoundaryCurve = 0;
            ISpline spline = null;
            // A boundary made of one spline is replaced by the presentation's fitted circle over 0
            // to 2π, so note positions on it are taken as angle proportions; the index stays as
            // stored.
            if (boundary.TrimmedCurves.Count == 1)
                spline = boundary.TrimmedCurves[0].GetCurve<ISpline>();
            if (spline != null)
            {
                ICircle fitCircle = presentation.CircleBoundary;
                if (fitCircle == null)
                    return;
                segment = new TrimmedCurve(fitCircle, new Interval(0, 2 * System.Math.PI));
                wholeSegment = segment;
            }
            else
            {
                // An index that is out of range falls back to the last segment; a boundary with no
                // curves ends the call.
                int segmentIndex = index;
                if (segmentIndex >= boundary.TrimmedCurves.Count || segmentIndex < 0)
                {
                    segmentIndex = boundary.TrimmedCurves.Count - 1;
                    if (segmentIndex < 0)
                        return;
                }

                segment = boundary.TrimmedCurves[segmentIndex];
                // wholeSegment stays the segment the note was attached to, because
                // frame.Proportion refers to it; segment may then switch to the one under the
                // cursor.
                wholeSegment = segment;

                // When a segment is found under the cursor, the index follows it so the new frame
                // refers to that segment.
                if (boundary.SelectTrimmedCurveByPoint(cursorPosition, out segment))
                {
                    index = boundary.TrimmedCurves.IndexOf(segment);
                }
            }

            // Catches a null segment, from the fit-circle path or from the cursor lookup.
            if (segment == null)
            {
                return;
            }

            if (DetailSettingsHelper.GetSettings(draggedNote).DetailViewNotePlacementOnBoundary ==
                DetailViewNoteBoundaryPlacement.OnBoundary)
            {
                // Rebuilds the note's old boundary point, shifts it by the drag offset and
                // projects it onto the chosen segment.
                wouldBeOutsideAlongBoundary = wholeSegment.EvalProportion(frame.Proportion).Point;
                param = segment.ProjectPointToCurve(wouldBeOutsideAlongBoundary + distance).Param;
                // Converts the projection's parameter to a proportion of the segment's interval;
                // for an interval of [0,10], parameter 2.5 gives 0.25.
                proportionAlongBoundaryCurve = segment.Interval.GetProportion(param);
                draggedNote.EvaluatedFrame =
                    new DetailViewBoundaryFrame(proportionAlongBoundaryCurve, index, draggedNote.NoteText.Width);
            }
            else
            {
                Direction tangent;
                // A stored outside parameter means the note was past a segment end: the anchor is
                // extended from that end along its tangent. A positive value uses the end point
                // and a negative value the start point.
                if (frame.OutsideParameterAlongTangent != null)
                {
                    Point3D boundaryPoint;
                    if (frame.OutsideParameterAlongTangent.Value > 0)
                    {
                        boundaryPoint = wholeSegment.EndPoint;
                        tangent = wholeSegment.EvalProportion(1).Tangent;
                    }
                    else
                    {
                        boundaryPoint = wholeSegment.StartPoint;
                        tangent = wholeSegment.EvalProportion(0).Tangent;
                    }

                    // Example: end point (10,0,0), tangent (1,0,0), outside value 2 gives
                    // (12,0,0).
                    wouldBeOutsideAlongBoundary = boundaryPoint + frame.OutsideParameterAlongTangent.Value * tangent;
                }
                else
                {
                    ICurveEvaluation curveEval =
                        wholeSegment.EvalProportion(frame.Proportion);
                    wouldBeOutsideAlongBoundary = curveEval.Point;
                    tangent = curveEval.Tangent;
                }

                // The offset direction is perpendicular to the tangent within the note's plane,
                // taken from the cross product with the note frame's DirZ.
                var offsetDir =
                    Direction.Cross(tangent, ((IHasFrame) draggedNote.Frame).DirZ);

                // Moves the anchor out to the note's stored distance from the boundary, giving the
                // note's previous location before the drag offset is added.
                wouldBeOutsideAlongBoundary += frame.DistanceFromBoundaryCurve * offsetDir;

                ICurveEvaluation eval = segment.ProjectPointToCurve(wouldBeOutsideAlongBoundary + distance);
                param = eval.Param;
                Point3D projectionPoint = eval.Point;

                Direction normalInPointsPlane =
                    Direction.Cross(eval.Tangent, ((IHasFrame) draggedNote.Frame).DirZ);
                // Turns the session hit radius, in pixels, into model units by the view's pixel
                // size.
                double hitTolerance = Session.HitRadius * window.ActiveView.PixelSize;
                proportionAlongBoundaryCurve = segment.Interval.GetProportion(param);

                // The new stand-off is the distance from the projected boundary point to the
                // dragged note point.
                double distanceFromBoundary = (wouldBeOutsideAlongBoundary + distance - projectionPoint).Magnitude;
                Direction newMovementDirection =
                    (wouldBeOutsideAlongBoundary + distance - projectionPoint).Direction;

                // A zero direction, or one opposite to the side normal, means the note was dragged
                // onto or across the boundary; it then keeps the minimum distance instead.
                if (newMovementDirection.IsZero || newMovementDirection.IsOppositeTo(normalInPointsPlane))
                {
                    distanceFromBoundary = draggedNote.NoteText.Width;
                }

                // The note text width is the minimum stand-off. With width 5, a distance of 3
                // becomes 5.
                if (distanceFromBoundary < draggedNote.NoteText.Width)
                {
                    distanceFromBoundary = draggedNote.NoteText.Width;
                }

                // Snaps to the minimum when within one hit radius of it. With width 5 and
                // tolerance 0.5, a distance of 5.3 becomes 5, while 6 stays 6.
                if (System.Math.Abs(draggedNote.NoteText.Width - distanceFromBoundary) <= hitTolerance)
                {
                    distanceFromBoundary = draggedNote.NoteText.Width;
                }

                // Records how far the projection's parameter lies beyond the segment. For an
                // interval of [0,10], 12 stores 2 and -1 stores -1; inside the interval it stays
                // null.
                double? outsideParameterAlongTangent = null;
                if (param < segment.Interval.Start)
                {
                    outsideParameterAlongTangent = param - segment.Interval.Start;
                }
                else if (param > segment.Interval.End)
                {
                    outsideParameterAlongTangent = param - segment.Interval.End;
                }

                // The next drag step reads these values back from the frame, so each step builds
                // on the frame set by the one before.
                draggedNote.EvaluatedFrame =
                    new DetailViewBoundaryFrame(proportionAlongBoundaryCurve, index,
                        distanceFromBoundary, outsideParameterAlongTangent);
            }
        }

        #region Moving the note along the boundary

        /// <summary>
        /// Runs inside the modify command. A note with no parent detail view presentation is left
        /// unchanged.
        /// </summary>
        private void DragBoundary(ModifyAnnotationCommand cmd)
        {
            IDetailViewPresentation presentation =
                manager.DraggedNote.GetParent<IDetailViewPresentation>();

            if (presentation == null)
                return;

            IDetailViewGraphics graphics = presentation.DetailViewGraphics;

            DragNoteAlongBoundary(Window, manager.DraggedNote, graphics, cursorPosition,
                manager.FirstProjectedPickPoint);
        }

        /// <summary>
        /// Every call builds a new command around DragBoundary and returns whether the session
        /// applied it.
        /// </summary>
        private bool ApplyCommand()
        {
            ModifyAnnotationCommand cmd = new ModifyAnnotationCommand(Window,
                new ModifyAnnotationDelegate(DragBoundary), Resources.DragDetailViewBoundaryText);

            return Window.Session.ApplyCommand(cmd);
        }

        /// <summary>
        /// The &amp;&amp; means the session command is completed only after a successful apply.
        /// </summary>
        private bool CompleteCommand()
        {
            return ApplyCommand() && Window.Session.CompleteCommand(false, false);
        }
        #endregion

        #region IInteractionHandler Members

        public bool CanAcceptHandleMessages
        {
            get { return false; }
        }

        #endregion

        #region ISelectionPostFilter Members

        /// <summary> Whether this filter permits body selection. </summary>
        public bool AllowBodySelection
        {
            get { return false; }
        }

        /// <summary> Whether the filter permits sketch selection. </summary>
        public bool AllowSketchSelection
        {
            get { return false; }
        }

        /// <summary> Whether the filter permits preselection. </summary>
        public bool AllowPreselection
        {
            // Preselection is allowed, yet IsValid rejects every non-null target.
            get { return true; }
        }

        /// <summary>
        /// Checks whether the specified target is valid for selection or preselection.
        /// </summary>
        /// <param name="target">The target.</param>
        /// <param name="preselection">
        /// true if determining whether the target is valid for preselection only;
        /// false if determining whether the target is valid for selection.
        /// </param>
        /// <returns>true if valid; false if not valid. </returns>
        public bool IsValid(IEvaluation target, bool preselection)
        {
            // Only null targets pass, so the note drag cannot pick up other geometry.
            return target == null;
        }

        #endregion

        #region IDrawingInteractionHandler Members

        public bool IsDrawingViewSectionGeometrySelectable(IDrawingView view)
        {
            return false;
        }

        public bool IsDrawingViewModelGeometrySelectable(IDrawingView view)
        {
            return false;
        }

        #endregion

        #region ICustomRender implementation

        /// <summary>
        /// Draws nothing and returns false; the note's own rendering shows the drag.
        /// </summary>
        public bool Render(IGraphics render, double pixelSize, bool highLight)
        {
            return false;
        }

        #region Cursor

        /// <summary>
        /// The default cursor is used throughout the drag.
        /// </summary>
        public System.Windows.Forms.Cursor Cursor
        {
            get
            {
                return System.Windows.Forms.Cursors.Default;
            }
        }

        #endregion

        #endregion
    }
}
