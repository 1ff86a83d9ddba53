/*
 * Runs two interaction states of a broken-out section workflow. One sketches a new circular
 * boundary by dragging out from a first pick point. The other drags a handle of an existing
 * boundary to move it, resize it or re-anchor it. The workflow manager switches between them
 * through Enter and Exit, which push and pop the state as the window's selection post-filter and
 * hook its preselection event. The sketch state executes an add command once, on release or click.
 * The drag state keeps one modify command open, reapplies it on every mouse move, and completes or
 * aborts it at the end; both then return to the initial state.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Drawing;
using OblaLio.Commands;
using OblaLio.Journal;
using OblaLio.SessionCore;
using Line = OblaLio.Geometry.Line;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Sketching state for a new boundary. The cursor point starts on the first pick point, so
    /// nothing is rendered or created until the mouse leaves that point.
    /// </summary>
    public class BrokenOutSectionViewToolSketchState : AbstractMouseInteractionHandler, IBrokenOutSectionViewStateHandle, ICustomRender, IClickInteractionHandler, IMultipleClickInteractionHandler, IInteractionHandler, IDrag, IMouseHandler, ICustomCursor, ISelectionPostFilter
    {
        /// <summary>
        /// Set in Enter and read by nearly every other member, so Enter must run before any mouse,
        /// render or cursor call.
        /// </summary>
        private IBrokenOutSectionViewWorkflowManager manager;
        /// <summary>
        /// Latest cursor position on the annotation plane. It keeps its previous value when the ray
        /// misses the plane.
        /// </summary>
        private Point3D cursorPosition;

        public bool? PreselectionWhileDragging
        {
            get
            {
                return true;
            }
        }
        public BrokenOutSectionViewToolSketchState(IInteractionWindow window)
            : base(window)
        {
        }

        /// <summary>
        /// Clears the selection and preselection, then installs this state as the post-filter,
        /// whose IsValid accepts only null while sketching.
        /// </summary>
        public void Enter(IBrokenOutSectionViewWorkflowManager manager)
        {
            this.manager = manager;
            // Precondition: the manager must already hold a first pick point, because reading
            // Value on an empty nullable throws InvalidOperationException.
            this.cursorPosition = manager.FirstSketchPickPoint.Value;
            CurrentContext.SingleSelection = null;
            CurrentContext.Preselection = null;
            Window.PushSelectionPostFilter(this, true);
            Window.PreselectionChanged += new EventHandler(this.Window_PreselectionChanged);
        }

        /// <summary>
        /// Reverses Enter. Removing a freshly created delegate works because delegate removal
        /// matches on target and method, not on instance.
        /// </summary>
        public void Exit(IBrokenOutSectionViewWorkflowManager manager)
        {
            Window.PopSelectionPostFilter(this, true);
            Window.PreselectionChanged -= new EventHandler(this.Window_PreselectionChanged);
        }

        private void Window_PreselectionChanged(object sender, EventArgs e)
        {
            IInteractionWindow interactionWindow = Window;
            IInteractionWindow activeWindow = InteractionWindow.ActiveWindow;
        }

        /// <summary>
        /// Complete dragging, and move to the appropriate next state.
        /// </summary>
        private void CompleteDragging()
        {
            // Returns to the initial state whether or not CompleteCommand executed anything, since
            // its result is ignored here.
            CompleteCommand();
            manager.MoveToState(new BrokenOutSectionViewToolInitialState(Window));
        }

        /// <summary>
        /// Retrieves all ITrimmedCurves to be used for rendering.
        /// </summary>
        /// <param name="lineAppearance">Line appearance for rendering</param>
        private ICollection<ITrimmedCurve> GetCurvesForRendering(out LineAppearance lineAppearance)
        {
            // Sketched curves are always drawn as rubberband lines, and the preview uses the same
            // curves that creation would use.
            lineAppearance = LineAppearance.RubberbandLine;
            return GetCurvesForCreation();
        }

        /// <summary>
        /// Renders the sketched ITrimmedCurves. Overrides AbstractMouseInteractionHandler
        /// </summary>
        public override ICollection<Point3D[]> GetRendering(IGraphics render, double pixelSize, out LineAppearance renderingType)
        {
            // Each curve is tessellated by SketchHandler and its polylines are concatenated. With
            // no curves, the shared empty collection is returned instead of a new list.
            ICollection<ITrimmedCurve> curves = GetCurvesForRendering(out renderingType);
            if (curves.Count > 0)
            {
                List<Point3D[]> polylinePoints = new List<Point3D[]>();
                foreach (ITrimmedCurve curve in curves)
                {
                    polylinePoints.AddRange(SketchHandler.GetTrimmedCurveRendering(CurrentContext, render, curve));
                }
                return polylinePoints;
            }
            return Collections.EmptyCollection<Point3D[]>.Default;
        }

        /// <summary>
        /// Pressing does nothing; the cursor is tracked through moves and the sketch finishes on
        /// release or click.
        /// </summary>
        public override void MouseDown(ILine cursorRay)
        {
        }

        /// <summary>
        /// Refreshing first makes the created circle use the release position rather than the last
        /// reported move.
        /// </summary>
        public override void EndDrag(ILine cursorRay)
        {
            //Completes the circle geometry on releasing the left mouse button after dragging. 
            Refresh(cursorRay);
            CompleteDragging();
        }

        /// <summary>
        /// MouseMoved and OnMouseMove both just track the cursor, so the preview follows either
        /// kind of move notification.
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

        /// <summary>
        /// Selects the boundary handle of the section just added, assuming it is the last entry in
        /// the region's list, e.g. three sections give handle index 2. Nothing happens when the
        /// command has no cross section or region, the list is empty, or no handle exists.
        /// </summary>
        public static void TrySelectBrokenOutHandle(IInteractionWindow window, IInteractionContext context, AddBrokenOutSectionCommand cmd)
        {
            IBrokenOutCrossSection xsec = cmd.XSec;
            IViewRegion region = cmd.Region;
            if (xsec != null && region != null)
            {
                var regionList = region.BrokenOutSectionsList;
                if (regionList != null && regionList.Count > 0)
                {
                    int index = regionList.Count - 1;
                    IBrokenOutBoundaryHandle handle = region.GetBrokenOutBoundaryHandle(index);
                    if (handle != null)
                    {
                        // The selection is queued through the journal manager on the view's host
                        // control instead of being set inline. The SetFlag scope keeps selection
                        // validation suspended only for that one assignment.
                        JournalManager.Instance.JournalBeginInvoke(window.ActiveView.Host.Control, new MethodInvoker(() =>
                        {
                            //this pins the boundary line in place until the user selects a new point
                            //but it also prevents us from immediately dragging the curve
                            using (new SetFlag(SetSelectionCommand.SuspendValidation, true, true))
                            {
                                context.Selection = new IEvaluation[] { handle };
                            }
                        }));
                    }
                }
            }
        }

        /// <summary>
        /// Builds the add command from the sketched curves, the model-space origins, the selected
        /// drawing view and the tool depth, and executes it on the session. It returns false
        /// without executing when there is no curve or either origin is missing. Otherwise it
        /// records the curves on the manager and tries to select the new handle.
        /// </summary>
        private bool CompleteCommand()
        {
            IList<ITrimmedCurve> curves = GetCurvesForCreation();
            if (curves.Count < 1 || manager.DerivedPointOriginInModelSpace == null || !manager.PointOriginInModelSpace.HasValue)
            {
                return false;
            }
            AddBrokenOutSectionCommand cmd = new AddBrokenOutSectionCommand(Window, curves, manager.PointOriginInModelSpace.Value,
                    manager.SelectedDrawingView, manager.DerivedPointOriginInModelSpace, manager.Tool.Depth);
            Window.Session.ExecuteCommand(cmd);
            manager.ClippingCurves = curves;
            TrySelectBrokenOutHandle(Window, CurrentContext, cmd);
            return true;
        }

        /// <summary>
        /// Create the reactangle Plane from the user's picks
        /// </summary>
        /// <returns>The Points for the corners</returns>
        private Point3D[] GetCornerPoints()
        {
            // Builds four corners from the first pick and the cursor. The result is rebuilt from
            // the minimum and maximum world X and Y of those two points, at the cursor's Z, and
            // ordered min, X-side corner, max, Y-side corner. Example with plane axes along world
            // X and Y: pick (4,1,0) and cursor (1,3,0) give min (1,1,0), max (4,3,0), corner1
            // (4,1,0) and corner3 (1,3,0).
            var cornerPoints = new Point3D[4];
            cornerPoints[0] = manager.FirstSketchPickPoint.Value;
            cornerPoints[2] = cursorPosition;
            var plane = manager.TryGetAnnotationPlane();
            // These first projections are replaced below by corners derived from the min and max
            // points.
            cornerPoints[1] = new Line(cornerPoints[0], plane.DirX).ProjectPoint(cursorPosition).Point;
            cornerPoints[3] = new Line(cornerPoints[0], plane.DirY).ProjectPoint(cursorPosition).Point;
            var minPoint = new Point3D(Math.Min(cornerPoints[0].X, cornerPoints[2].X),
                                       Math.Min(cornerPoints[0].Y, cornerPoints[2].Y), cursorPosition.Z);
            var maxPoint = new Point3D(Math.Max(cornerPoints[0].X, cornerPoints[2].X),
                                       Math.Max(cornerPoints[0].Y, cornerPoints[2].Y), cursorPosition.Z);
            var corner1 = new Line(minPoint, plane.DirX).ProjectPoint(maxPoint).Point;
            var corner3 = new Line(minPoint, plane.DirY).ProjectPoint(maxPoint).Point;
            cornerPoints[0] = minPoint;
            cornerPoints[1] = corner1;
            cornerPoints[2] = maxPoint;
            cornerPoints[3] = corner3;
            return cornerPoints;
        }

        /// <summary>
        /// Create the circle from the user's picks
        /// </summary>
        /// <returns>The Circle curve</returns>
        private IList<ITrimmedCurve> GetCurvesForCreation()
        {
            // A cursor still on the first pick point would give a zero radius, so no curve is
            // produced.
            if (manager.FirstSketchPickPoint == cursorPosition)
            {
                return Collections.EmptyList<ITrimmedCurve>.Default;
            }

            // Only the circle option yields a curve here. Any other option setting falls through
            // to the empty list.
            if (manager.Tool.Options.SketchCircle)
            {
                var plane = manager.TryGetAnnotationPlane();
                // Radius is the distance from the first pick to the cursor, e.g. pick (0,0,0) and
                // cursor (3,4,0) give a circle of radius 5 centred on the pick, normal to the
                // plane's DirZ.
                var newRadius = (manager.FirstSketchPickPoint.Value - cursorPosition).Magnitude;
                return new[] { TrimmedCurve.Create(new Circle(manager.FirstSketchPickPoint.Value, plane.DirZ, newRadius)) };
            }

            return Collections.EmptyList<ITrimmedCurve>.Default;
        }

        private void Refresh(ILine cursorRay)
        {
            // Updates the current cursor point to the current mouse position
            UpdateCursorPoint(cursorRay);
        }

        /// <summary>
        /// Intersects the cursor ray with the manager's annotation plane. When there is no
        /// intersection, cursorPosition is left as it was.
        /// </summary>
        private void UpdateCursorPoint(ILine ray)
        {
            var plane = manager.TryGetAnnotationPlane();
            Point3D pointInPlane;
            if (plane.TryGetPointInPlane(ray, out pointInPlane))
            {
                this.cursorPosition = pointInPlane;
            }
        }

        /// <summary>
        /// Both StartClick and Click finish the sketch, so a plain click also ends this state,
        /// creating nothing when the cursor never moved off the first pick.
        /// </summary>
        private void ProcessClick(ILine cursorRay)
        {
            Refresh(cursorRay);
            CompleteDragging();
        }

        /// <summary>
        /// Escape returns to the initial state without executing any command.
        /// </summary>
        public override bool ProcessEscape()
        {
            manager.MoveToState(new BrokenOutSectionViewToolInitialState(Window));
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

        public bool AllowPreselection
        {
            get
            {
                return true;
            }
        }
        /// <summary>
        /// Only a null target passes, so the post-filter rejects every real object while sketching,
        /// even though preselection stays allowed.
        /// </summary>
        public bool IsValid(IEvaluation target, bool preselection)
        {
            return target == null;
        }

        /// <summary>
        /// Draws the attachment sprite at the manager's origin when one is set, and reports true
        /// either way.
        /// </summary>
        public bool Render(IGraphics render, double pixelSize, bool highLight)
        {
            if (manager.Origin != null)
            {
                SnapAnnotation.RenderSprite(render, "OblaLio.Resources.DetailViewAttachmentPoint.png", manager.Origin.Value);
            }

            return true;
        }
        /// <summary>
        /// The circle option takes priority over the spline option when both are set. The default
        /// cursor is used when there is no tool or neither option is set.
        /// </summary>
        public Cursor Cursor
        {
            get
            {
                if (manager.Tool != null)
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
                return Cursors.Default;
            }
        }
    }

    /// <summary>
    /// State for dragging a handle of an existing broken-out boundary. One ModifyAnnotationCommand
    /// is created lazily on the first refresh and reapplied on every move. PrepareDrag is its
    /// preparation step and DragBoundary its action, and the stored cursor ray is what each
    /// application reads.
    /// </summary>
    public class BrokenOutSectionViewToolDragBoundaryState : AbstractMouseInteractionHandler, IBrokenOutSectionViewStateHandle, ICustomRender, IClickInteractionHandler, IMultipleClickInteractionHandler, IInteractionHandler, IDrag, IMouseHandler, ICustomCursor, ISelectionPostFilter, IDrawingInteractionHandler
    {
        private IBrokenOutSectionViewWorkflowManager manager;
        /// <summary>
        /// Latest cursor ray, stored before each application so that DragBoundary intersects the
        /// current ray with the handle's own plane.
        /// </summary>
        private ILine cursorRay;
        /// <summary>
        /// Cleared on Enter and Exit so each drag starts with a fresh command instead of reapplying
        /// a previous one.
        /// </summary>
        private ModifyAnnotationCommand cmd;

        public bool? PreselectionWhileDragging
        {
            get
            {
                return true;
            }
        }
        public BrokenOutSectionViewToolDragBoundaryState(IInteractionWindow window) : base(window)
        {

        }

        public void Enter(IBrokenOutSectionViewWorkflowManager manager)
        {
            cmd = null;
            this.manager = manager;
            Window.PushSelectionPostFilter(this, true);
            Window.PreselectionChanged += new EventHandler(this.Window_PreselectionChanged);
        }

        /// <summary>
        /// Clears SuspendClippedBodyDisplays so clipped-body display resumes however the state is
        /// left, including abort and escape.
        /// </summary>
        public void Exit(IBrokenOutSectionViewWorkflowManager manager)
        {
            cmd = null;
            GraphicsSceneContext.SuspendClippedBodyDisplays = false;
            Window.PopSelectionPostFilter(this, true);
            Window.PreselectionChanged -= new EventHandler(this.Window_PreselectionChanged);
        }

        private void Window_PreselectionChanged(object sender, EventArgs e)
        {
            IInteractionWindow interactionWindow = Window;
            IInteractionWindow activeWindow = InteractionWindow.ActiveWindow;
        }

        /// <summary>
        /// The state moves back to the initial state only when completing the command succeeds;
        /// otherwise it stays here.
        /// </summary>
        public override void EndDrag(ILine cursorRay)
        {
            CompleteBoundaryMovement();
        }

        /// <summary>
        /// Applying on press means the command is already open before the first move arrives.
        /// </summary>
        public override void MouseDown(ILine cursorRay)
        {
            Refresh(cursorRay);
        }

        public override bool MouseMoved(ILine cursorRay)
        {
            Refresh(cursorRay);
            return false;
        }

        /// <summary>
        /// The ray must be stored before ApplyCommand, because the command's action reads cursorRay
        /// when it runs.
        /// </summary>
        private void Refresh(ILine cursorRay)
        {
            // Updates the current cursor point to the current mouse position
            UpdateCursorPoint(cursorRay);
            ApplyCommand();
        }

        /// <summary>
        /// Only the ray is retained here; DragBoundary does its own intersection against the
        /// dragged handle's plane.
        /// </summary>
        private void UpdateCursorPoint(ILine ray)
        {
            cursorRay = ray;
            var plane = manager.TryGetAnnotationPlane();
            Point3D pointInPlane;
            plane.TryGetPointInPlane(ray, out pointInPlane);
        }

        /// <summary>
        /// Any click, start click or double click aborts the open command and returns to the
        /// initial state, so only a drag ending in EndDrag commits a change.
        /// </summary>
        private void ProcessClick(ILine cursorRay)
        {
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
        /// Aborts the current command on the session core with both flags false, then leaves for
        /// the initial state.
        /// </summary>
        private void Abort()
        {
            ((ISessionCore)Session.Current).AbortCommand(false, false);
            GotoInitialState();
        }

        /// <summary>
        /// Go back to the initial state of the tool.
        /// </summary>
        private void GotoInitialState()
        {
            {
                manager.MoveToState(new BrokenOutSectionViewToolInitialState(Window));
            }
        }

        private void CompleteBoundaryMovement()
        {
            if (CompleteCommand())
            {
                GotoInitialState();
            }
        }

        /// <summary>
        /// Same as Abort, and returns true.
        /// </summary>
        public override bool ProcessEscape()
        {
            ((ISessionCore)Session.Current).AbortCommand(false, false);
            GotoInitialState();
            return true;
        }


        /// <summary>
        /// Returns true if the composite curve and all trimmed curves are valid.  A null or "tiny" composite curve is not valid.
        /// </summary>
        private static bool IsCompositeCurveValid(CompositeCurve curve)
        {
            if (curve == null)
            {
                return false;
            }

            foreach (ITrimmedCurve trimcurve in curve.TrimmedCurves)
            {
                if (trimcurve == null)
                {
                    return false;
                }

                if (TrimmedCurve.IsTiny(trimcurve, Accuracy.LengthAccuracy))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// translate or resize the broken-out section boundary, or move its attachment point.
        /// </summary>
        private void DragBoundary(ModifyAnnotationCommand cmd)
        {
            var xsec = manager.DraggedDetailViewGraphics as IBrokenOutBoundaryHandle;
            if (xsec == null || xsec.IsDeleted)
            {
                return;
            }
            var plane = xsec.Plane;
            if (plane == null)
            {
                return;
            }
            Point3D cursorPoint;
            if (!plane.TryGetPointInPlane(cursorRay, out cursorPoint))
            {
                return;
            }
            var attachmentPoint = xsec.AttachmentPoint;
            if (!attachmentPoint.HasValue)
            {
                return;
            }
            // Both handle points are projected into the plane so the offset to the in-plane cursor
            // point stays within the plane.
            attachmentPoint = new Point3D?(plane.ProjectPoint(attachmentPoint.Value).Point);
            var translationPoint = xsec.TranslationPoint;
            if (!translationPoint.HasValue)
            {
                return;
            }
            translationPoint = new Point3D?(plane.ProjectPoint(translationPoint.Value).Point);
            var drawingView = xsec.GetParent<IDrawingView>();
            if (drawingView == null)
            {
                return;
            }
            var compositeCurve = xsec.CompositeCurve;
            if (compositeCurve == null)
            {
                return;
            }
            var xsecInfo = xsec.XsecInfo;
            if (xsecInfo == null || xsecInfo.IsDeleted)
            {
                return;
            }
            var brokenOutCrossSection = xsecInfo.Subject as IBrokenOutCrossSection;
            if (brokenOutCrossSection == null || brokenOutCrossSection.IsDeleted)
            {
                return;
            }
            var index = manager.DraggingData;
            Matrix matrix;
            CompositeCurve boundaryCurve = null;
            if (index.pointHandleType != null)
            {
                index = manager.DraggingData;
                if (index.pointHandleType.Value == DetailViewBoundaryPointHandleType.TranslationPoint)
                {
                    // The offset is cursor minus translation point, e.g. translation point (2,2,0)
                    // and cursor (5,6,0) give a move of (3,4,0). The moved pieces are then rebuilt
                    // into a boundary for the drawing view and attachment point, and a null result
                    // leaves the boundary unchanged.
                    matrix = Matrix.CreateTranslation(cursorPoint - translationPoint.Value);
                    compositeCurve = compositeCurve.CreateTransformedCopy(matrix);
                    boundaryCurve = AddDetailViewCommand.GetBoundaryCurve(compositeCurve.TrimmedCurves, drawingView, attachmentPoint.Value);
                    if (boundaryCurve == null)
                    {
                        return;
                    }
                    brokenOutCrossSection.BoundaryCurve = boundaryCurve;
                    return;
                }
                // Re-anchoring needs a current preselection with an approximate point.
                // TryCreateDrawingViewAnchorPoint turns it into derived point geometry, which
                // becomes the region attachment point.
                if (CurrentContext.Preselection == null)
                {
                    return;
                }
                var preselectionPoint = CurrentContext.PreselectionPoint;
                if (preselectionPoint.IsEmpty || !preselectionPoint.ApproximatePoint.HasValue)
                {
                    return;
                }
                IDerivedPointGeometry point;
                Point3D approxPoint;
                if (!PartialDetailViewTool.TryCreateDrawingViewAnchorPoint(true, true, preselectionPoint.Target,
                    preselectionPoint.ApproximatePoint, out point, out approxPoint))
                {
                    return;
                }
                brokenOutCrossSection.RegionAttachmentPoint = point;
                return;
            }
            else
            {
                // Resizing keeps the circle's centre and changes the radius by how much the
                // distance from the centre changed between the original pick and the cursor.
                ICircle circleBoundary = xsec.CircleBoundary;
                if (circleBoundary == null)
                {
                    return;
                }
                Point3D originPoint = manager.FirstProjectedPickPoint;
                originPoint = plane.ProjectPoint(originPoint).Point;
                double pickDistance = (originPoint - circleBoundary.Origin).Magnitude;
                if (!Accuracy.LengthIsPositive(pickDistance))
                {
                    return;
                }
                double maginfyOriginalCenterToPoint = (cursorPoint - circleBoundary.Origin).Magnitude;
                if (!Accuracy.LengthIsPositive(maginfyOriginalCenterToPoint))
                {
                    return;
                }
                // Example: radius 10, pick at distance 10 and cursor at 13 give delta 3, radius 13
                // and scale 1.3. A pick at 4 and cursor at 2 give delta -2, radius 8 and scale
                // 0.8. A zero pick or cursor distance, an exactly zero delta, or a non-positive
                // new radius stops the update.
                double radiusDelta = maginfyOriginalCenterToPoint - pickDistance;
                if (radiusDelta == 0.0)
                {
                    return;
                }
                double radiusToppedOff = circleBoundary.Radius + radiusDelta;
                if (!Accuracy.LengthIsPositive(radiusToppedOff))
                {
                    return;
                }
                double originalRadius = circleBoundary.Radius;
                double scale = radiusToppedOff / originalRadius;
                if (!Accuracy.LengthIsPositive(scale))
                {
                    return;
                }
                Point3D center = plane.ProjectPoint(circleBoundary.Origin).Point;
                // The scale is applied to the whole composite curve about the projected centre, so
                // non-circular pieces scale together with the circle.
                matrix = Matrix.CreateScaleAboutPoint(scale, center);
                compositeCurve = compositeCurve.CreateTransformedCopy(matrix);
                boundaryCurve = AddDetailViewCommand.GetBoundaryCurve(compositeCurve.TrimmedCurves, drawingView, attachmentPoint.Value);
                if (boundaryCurve == null)
                {
                    return;
                }
                brokenOutCrossSection.BoundaryCurve = boundaryCurve;
                return;
            }
        }

        /// <summary>
        /// Runs once as the command's preparation step and makes the same handle and cross-section
        /// checks as DragBoundary before touching anything.
        /// </summary>
        private void PrepareDrag(ModifyAnnotationCommand cmd)
        {
            var xsec = manager.DraggedDetailViewGraphics as IBrokenOutBoundaryHandle;
            if (xsec == null)
            {
                return;
            }
            var xsecInfo = xsec.XsecInfo;
            if (xsecInfo == null || xsecInfo.IsDeleted)
            {
                return;
            }
            var brokenOutCrossSection = xsecInfo.Subject as IBrokenOutCrossSection;
            if (brokenOutCrossSection == null || brokenOutCrossSection.IsDeleted)
            {
                return;
            }
            CompositeCurve compositeCurve = brokenOutCrossSection.BoundaryCurve;
            if (compositeCurve == null)
            {
                return;
            }
            //suppress redraw of the model due to changes to the circle boundary to avoid looking strange when dragged
            GraphicsSceneContext.SuspendClippedBodyDisplays = true;
            brokenOutCrossSection.BoundaryCurve = null;
            brokenOutCrossSection.BoundaryCurve = compositeCurve;
            UndoManagerBase.Instance.AddUndoAction(new PartialDetailViewToolDragBoundaryState.SetSuspendClippedBodyDisplays(false), UndoActionType.Undo);
        }

        /// <summary>
        /// Creates the command only once per state visit, labelled with the drag-boundary resource
        /// string, and returns whether the session applied it.
        /// </summary>
        private bool ApplyCommand()
        {
            if (cmd == null)
            {
                cmd = new ModifyAnnotationCommand(Window, DragBoundary, PrepareDrag, Properties.Resources.DragDetailViewBoundaryCurve);
            }
            return Window.Session.ApplyCommand(cmd);
        }

        /// <summary>
        /// Resumes clipped-body display first, applies once more with the latest ray, and completes
        /// the session command only when that application succeeded, because &amp;&amp;
        /// short-circuits.
        /// </summary>
        private bool CompleteCommand()
        {
            GraphicsSceneContext.SuspendClippedBodyDisplays = false;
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

        public bool AllowPreselection
        {
            get
            {
                return true;
            }
        }
        /// <summary>
        /// Section geometry and model geometry of every drawing view stay selectable, so they can
        /// be preselected as new anchor targets.
        /// </summary>
        public bool IsDrawingViewSectionGeometrySelectable(IDrawingView view)
        {
            return true;
        }

        public bool IsDrawingViewModelGeometrySelectable(IDrawingView view)
        {
            return true;
        }

        /// <summary>
        /// Null targets are accepted, and boundary handles and inner handles are always rejected,
        /// so preselection never lands on a boundary handle. Only while the attachment point is
        /// being dragged are other targets checked with IsValidForAnchorPoint; in every other case
        /// non-null targets are rejected.
        /// </summary>
        public bool IsValid(IEvaluation target, bool preselection)
        {
            if (target == null)
            {
                return true;
            }
            if (target is IBrokenOutBoundaryHandle)
            {
                return false;
            }
            if (target is IBrokenOutBoundaryInnerHandle)
            {
                return false;
            }
            var index = manager.DraggingData;
            if (index.pointHandleType != null)
            {
                index = manager.DraggingData;
                if (index.pointHandleType.Value == DetailViewBoundaryPointHandleType.AttachmentPoint)
                {
                    return PartialDetailViewTool.IsValidForAnchorPoint(target, true);
                }
            }
            return false;
        }

        /// <summary>
        /// Draws the spline preview when the handle has at least two polyline points, then
        /// highlights the whole handle. It returns false when there is no dragged handle or the
        /// cursor ray has no view.
        /// </summary>
        public bool Render(IGraphics render, double pixelSize, bool highLight)
        {
            var xsec = manager.DraggedDetailViewGraphics as IBrokenOutBoundaryHandle;
            if (xsec == null)
            {
                return false;
            }
            // The cast requires the renderer's cursor ray to be a CursorRay and throws
            // InvalidCastException otherwise.
            var scene = ((CursorRay)render.CursorRay).View;
            if (scene == null)
            {
                return false;
            }
            Point3D[] polyline = xsec.SplinePolyline;
            if (polyline != null && polyline.Length > 1)
            {
                DrawingViewToolHelper.RenderBoundaryPolylinePreview(render, polyline);
            }
            xsec.HighlightAll(null, scene, SelectionStyle.None, true, true, true);
            return true;
        }

        public Cursor Cursor
        {
            get
            {
                return Cursors.Default;
            }
        }
    }
}
