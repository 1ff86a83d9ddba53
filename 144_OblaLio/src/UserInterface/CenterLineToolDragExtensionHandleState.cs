/*
 * Lets the user drag an extension handle of an existing center line and stores the new offset for
 * that handle. Each mouse down or move projects the cursor ray onto the annotation plane and
 * reapplies a fresh ModifyAnnotationCommand. That command's delegate rebuilds the center-line
 * geometry and writes the offset into the annotation's OffsetTable. Mouse up applies once more,
 * completes the command and returns to the initial state, while double click, a new click or
 * Escape abort it and return. Enter must run before any event because it stores the manager every
 * path uses, and the selection filter pushed in Enter rejects every target until Exit pops it.
 */
using System;
using OblaLio.Geometry;
using OblaLio;
using OblaLio.Commands;
using OblaLio.UserInterface;
using OblaLio.SessionCore;

namespace OblaLio.UserInterface
{
    // This the typicall FeedBackInteractionHandler:
    // 1) While mouse moves, update the command with cursor position
    // 2) Mouse up, exit from the state, release the handler and return to the specified tool
    // 3) Mouse double click, abort and exit the state.
    public class CenterLineToolDragExtensionHandleState : AbstractMouseInteractionHandler, ICenterLineStateHandle, ICustomRender, ISelectionPostFilter
    {
        #region Fields

        /// <summary>
        /// Fixed geometry version passed to CenterLineHelper.CalculateCenterLineGeometry; the
        /// initial state passes the same value, so the preview and the drag compute geometry with
        /// the same version.
        /// </summary>
        private const BuildVersion.MajorReleaseVersions CenterLineGeometryVersion = (BuildVersion.MajorReleaseVersions)600;

        /// <summary>
        /// Set in Enter and dereferenced by every mouse, Escape and plane-loss path, so no event
        /// may arrive before Enter.
        /// </summary>
        private ICenterLineWorkflowManager manager;

        /// <summary>
        /// Cursor projected onto the annotation plane; it keeps its previous value whenever a
        /// projection fails and stays at its default until the first projection succeeds.
        /// </summary>
        private Point3D cursorPosition;
        /// <summary>
        /// Latest cursor ray, kept only so DragExtensionHandleComplex can ask the view for a hit
        /// radius around it.
        /// </summary>
        private ILine currentCursorRay;

        #endregion

        #region Constructor

        public CenterLineToolDragExtensionHandleState(IInteractionWindow window) : base(window)
        {
        }

        #endregion

        #region ICenterLineStateHandler

        public bool NeedsProtectionFromDisappearingPlane
        {
            get
            {
                return false;
            }
        }

        // The annotation plane is gone: return to the initial state and abort the command.
        public void OnAnnotationPlaneAndParentGone()
        {
            manager.MoveToState(new CenterLineToolInitialState(Window));

            Session.Current.AbortCommand();
        }

        public void Enter(ICenterLineWorkflowManager manager)
        {
            this.manager = manager;
            // Pairs with the pop in Exit; while pushed, IsValid rejects every target, so nothing
            // can be picked during the drag.
            Window.PushSelectionPostFilter(this);
        }


        public void Exit(ICenterLineWorkflowManager manager)
        {
            Window.PopSelectionPostFilter(this);
        }

        #endregion

        #region IMouseHandler
        /// <summary>
        /// A double click abandons the drag: the pending command is aborted and the tool returns to
        /// its initial state.
        /// </summary>
        public override bool DoubleClick(System.Windows.Forms.MouseEventArgs e)
        {
            Abort();
            return true;
        }

        /// <summary>
        /// A new click during the drag also abandons it rather than committing the position.
        /// </summary>
        public override void StartClick(ILine cursorRay)
        {
            Abort();
        }

        /// <summary>
        /// The initial state replays this with the ray saved when the button went down, so the
        /// first preview uses the press position rather than the first move.
        /// </summary>
        public override void MouseDown(ILine cursorRay)
        {
            Refresh(cursorRay);
        }

        /// <summary>
        /// Every move recomputes the offset through a newly applied command; the handler returns
        /// false.
        /// </summary>
        public override bool MouseMoved(ILine cursorRay)
        {
            Refresh(cursorRay);
            return false;
        }

        /// <summary>
        /// Release commits the last position; the tool only returns to the initial state when
        /// completion succeeds, otherwise it stays in this state.
        /// </summary>
        public override void EndDrag(ILine cursorRay)
        {
            CompleteNoteMovement();
        }

        public override bool AbortMouseOperation()
        {
            return base.AbortMouseOperation();
        }

        #endregion

        #region Private methods

        /// <summary>
        /// The cursor fields must be updated first because the command delegate reads
        /// cursorPosition and currentCursorRay while the command is applied.
        /// </summary>
        private void Refresh(ILine cursorRay)
        {
            UpdateCursorPoint(cursorRay);
            ApplyCommand();
        }

        private void Abort()
        {
            Session.Current.AbortCommand();
            GotoInitialState();
        }

        private void GotoInitialState()
        {
            manager.MoveToState(new CenterLineToolInitialState(Window));
        }

        /// <summary>
        /// Success requires both the final apply and the session's completion to succeed.
        /// </summary>
        private void CompleteNoteMovement()
        {
            if (CompleteCommand())
            {
                GotoInitialState();
            }
        }

        /// <summary>
        /// Runs as the ModifyAnnotationCommand delegate: it rebuilds the handle's center-line
        /// geometry, projects the cursor onto the line the handle moves along, rejects positions
        /// that would cross or touch another offset, and writes the new offset or null into the
        /// annotation's OffsetTable. Every early return leaves the table unchanged.
        /// </summary>
        private void DragExtensionHandleComplex(ModifyAnnotationCommand cmd)
        {
            ICenterLineExtensionHandle extensionHandleEval = manager.DraggedExtensionHandle;
            ICenterLine annotation = extensionHandleEval.Parent;
            CenterLineOffsetType type = extensionHandleEval.OffsetType;

            // May be null; a lifted comparison such as "<= radius" is then false, so the proximity
            // guards and snapping below never trigger.
            double? radius = Window.ActiveView.CalculateHitRadius(currentCursorRay);
            IDetailSettings context = DetailSettingsHelper.GetSettings(annotation);
            double centerLinesExtend = context.CenterLinesExtend;

            IGeometric referenceGeometry = annotation.ReferenceGeometry;
            if (referenceGeometry == null)
            {
                return;
            }
            // Built from the annotation's current offset table; it supplies both lines with their
            // intervals plus the snap and actual parameters for each offset type.
            var bboxGeometry = CenterLineHelper.CalculateCenterLineGeometry(referenceGeometry, annotation.OffsetTable, annotation.Context, annotation.DrawingView, context, annotation.Plane, CenterLineGeometryVersion);
            if (bboxGeometry == null || !bboxGeometry.IsValid)
            {
                return;
            }

            ITrimmedCurve curve = null;
            // A null snapParam disables snapping for this handle; actualParam is where the
            // handle's offset currently lies.
            double? snapParam = bboxGeometry.SnapParams[type];
            double actualParam = bboxGeometry.ActualParams[type];
            // ScrewHole and the north/south types move along the north-south line, the east/west
            // types along the east-west line, and any other type returns without a change.
            switch (type)
            {
                case CenterLineOffsetType.ScrewHole:
                case CenterLineOffsetType.FullLongNorth:
                case CenterLineOffsetType.FullLongNorthNorth:
                case CenterLineOffsetType.FullLongSouth:
                    curve = TrimmedCurve.Create(bboxGeometry.NorthSouthLine, bboxGeometry.NorthSouthLineInterval);
                    break;
                case CenterLineOffsetType.FullLongWest:
                case CenterLineOffsetType.FullLongEast:
                    curve = TrimmedCurve.Create(bboxGeometry.EastWestLine, bboxGeometry.EastWestLineInterval);
                    break;
                default:
                    return;
            }

            // The parameter where the cursor projects; the cross check below treats 0.0 as the
            // dividing point between the two sides.
            double curveParameter = curve.ProjectPointToCurve(cursorPosition).Param;
            Point3D snapPoint = curve.ProjectPointToCurve(cursorPosition).Point;

            // This offset is stored unless a guard returns first or snapping replaces it with
            // null.
            double? offset = SymmetricIntervalOffset.CreateRelativeOffset(curve.Interval, curveParameter);
            // On a cross the handle may not pass parameter 0: with actualParam 5, a cursor at -1
            // returns without a change, while a cursor at 3 continues.
            if (bboxGeometry.IsCross)
            {
                // One offset can't cross another offset
                if (actualParam > 0.0)
                {
                    if (curveParameter <= 0.0)
                    {
                        return;
                    }
                }
                else if (curveParameter >= 0.0)
                {
                    return;
                }
            }
            else if (type == CenterLineOffsetType.FullLongNorth)
            {
                // FullLongNorth may not come within radius of FullLongNorthNorth: with radius 0.5
                // and FullLongNorthNorth at 10, a cursor at 9.7 returns.
                if (Math.Abs(curveParameter - bboxGeometry.ActualParams[CenterLineOffsetType.FullLongNorthNorth]) <= radius)
                {
                    return;
                }
            }
            else if (Math.Abs(curveParameter - bboxGeometry.ActualParams[CenterLineOffsetType.FullLongNorth]) <= radius)
            {
                // Every other type, including FullLongNorthNorth and the east/west types, is held
                // off FullLongNorth's current parameter by the same radius test.
                return;
            }

            // Close to the snap parameter the stored offset becomes null: with a snap at 0 and
            // radius 0.5, a cursor at 0.3 stores null.
            if (radius != null && snapParam != null && Math.Abs(curveParameter - snapParam.Value) <= radius)
            {
                offset = null;
            }

            annotation.OffsetTable[type] = offset;
        }

        #endregion

        #region Overridden Methods

        /// <summary>
        /// Handles an Escape keypress
        /// </summary>
        /// <returns></returns>
        public override bool ProcessEscape()
        {
            // Escape does the same as Abort and reports that the key was handled.
            Session.Current.AbortCommand();
            GotoInitialState();
            return true;
        }

        /// <summary>
        /// Apply the command with the CurrentContext and cursor position
        /// </summary>
        /// <returns></returns>
        private bool ApplyCommand()
        {
            // A new command is created for each update, with DragExtensionHandleComplex as its
            // delegate.
            ModifyAnnotationCommand command = new ModifyAnnotationCommand(Window, DragExtensionHandleComplex, OblaLio.Properties.Resources.DragCenterLineExtension);
            return ((IHostWindow)Window).Session.ApplyCommand(command);
        }

        private bool CompleteCommand()
        {
            // Short-circuit evaluation means completion is only attempted after the final apply
            // succeeded.
            return ApplyCommand()
                && ((IHostWindow)Window).Session.CompleteCommand();
        }

        #endregion

        #region Cursor Methods

        /// <summary>
        /// Update the internal variable with the position where the cursor is
        /// </summary>
        /// <param name="ray">The cursor movement</param>
        private void UpdateCursorPoint(ILine ray)
        {
            // Lets callers pass null, in which case the view's current cursor ray is used.
            if (ray == null)
            {
                ray = Window.ActiveView.CursorRay.Ray;
            }

            // If there is no annotation plane or the cursor ray misses it, cursorPosition keeps
            // its last value.
            var annotationPlane = manager.TryGetAnnotationPlane();
            Point3D point;
            if (annotationPlane != null && annotationPlane.TryGetPointInPlane(ray, out point))
            {
                cursorPosition = point;
            }
            // The ray is updated even when the projection fails, so the hit radius follows the
            // latest ray while the position may lag behind it.
            currentCursorRay = ray;
        }

        #endregion

        #region ISelectionPostFilter

        public bool CanAcceptHandleMessages
        {
            get
            {
                return false;
            }
        }

        public bool AllowBodySelection
        {
            get { return false; }
        }

        public bool AllowSketchSelection
        {
            get { return false; }
        }

        public bool? PreselectionWhileDragging
        {
            get
            {
                return true;
            }
        }

        public bool IsValid(IEvaluation target, bool preselection)
        {
            // Nothing is selectable while dragging
            return false;
        }

        #endregion

        #region ICustomRender Members

        public bool IsVisible
        {
            get { return true; }
        }

        public bool Render(IGraphics render, double pixelSize, bool highLight)
        {
            return true;
        }

        #endregion
    }
}
