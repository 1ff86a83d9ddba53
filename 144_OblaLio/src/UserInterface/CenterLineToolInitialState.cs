/*
 * Starting state of the center-line tool. Preselection changes and mouse moves call Refresh, which
 * applies a ModifyAnnotationCommand whose delegate creates a center line for the preselected axis
 * geometry as a charcoal preview. A click applies the command again and completes it, inserting
 * the center line. A button press on an extension handle records the handle, pick point and ray,
 * and the next move hands control to CenterLineToolDragExtensionHandleState, replaying the press
 * and the move there. Enter subscribes to two window events and pushes the selection filter; Exit
 * reverses each, so the two calls must pair.
 */
using System;
using OblaLio.Geometry;
using OblaLio;
using OblaLio.Commands;
using OblaLio.UserInterface;
using OblaLio.Drawing;
using OblaLio.SessionCore;
using OblaLio.Tools;
using OblaLio.Sketch;
using OblaLio.Modeler;

namespace OblaLio.UserInterface
{
    // The following workflow has:
    // 1) Move to the start state.
    // 2) Click to insert the new center line. Each click must restart the state.
    // 3) Drag an extension handle. Moving to the drag extension handle state, it processes the drag event and after completion, restarts the state.
    public class CenterLineToolInitialState : AbstractMouseInteractionHandler, ICenterLineStateHandle, ICustomRender, ISelectionPostFilter
    {
        #region Fields

        /// <summary>
        /// Same geometry version as the drag state, so the preview and later drags compute
        /// identical geometry.
        /// </summary>
        private const BuildVersion.MajorReleaseVersions CenterLineGeometryVersion = (BuildVersion.MajorReleaseVersions)600;

        private ICenterLineWorkflowManager manager;
        /// <summary>
        /// The geometry that the preview builds on, reset on every preselection change; after
        /// filtering through GetAxisOfGeometric it can be a face instead of the preselected edge,
        /// or null.
        /// </summary>
        private IGeometric axisGeometry;
        /// <summary>
        /// Only ever null or true: every MouseDown resets it to null and sets it to true only when
        /// the press lands on an extension handle, and MouseMoved hands off while it is set.
        /// </summary>
        private bool? dragExtensionHandle;
        /// <summary>
        /// Save the cursor position where the movement begins
        /// </summary>
        private ILine savedCursorRay;
        /// <summary>
        /// Last center line created by the preview delegate; IsValid uses it so the preview's own
        /// handles are not preselected.
        /// </summary>
        private ICenterLine centerLine;

        #endregion

        #region Constructor

        public CenterLineToolInitialState(IInteractionWindow window) : base(window)
        {
        }

        #endregion

        #region Properties

        public bool? PreselectionWhileDragging
        {
            get
            {
                return true;
            }
        }

        #endregion

        #region ICenterLineStateHandler
        public void Enter(ICenterLineWorkflowManager manager)
        {
            this.manager = manager;
            // Clears the selection and preselection, so the preview starts with no geometry.
            this.CurrentContext.SingleSelection = null;
            this.CurrentContext.Preselection = null;
            Window.PushSelectionPostFilter(this);

            // Both handlers are removed in Exit; a second Enter without an Exit would subscribe
            // them twice.
            Window.PreselectionChanged += Window_PreselectionChanged;
            Window.ActiveView.HostWindow.InputContextActivated += InputContextActivated;
        }


        public void Exit(ICenterLineWorkflowManager manager)
        {
            Window.PopSelectionPostFilter(this);

            Window.PreselectionChanged -= Window_PreselectionChanged;
            Window.ActiveView.HostWindow.InputContextActivated -= InputContextActivated;
        }

        private void Window_PreselectionChanged(object sender, System.EventArgs e)
        {
            // Events from other windows are ignored, so only the active window's preselection
            // drives the preview.
            if (Window != InteractionWindow.ActiveWindow)
            {
                return;
            }
            axisGeometry = this.CurrentContext.Preselection as IGeometric;
            // Non-axis geometry becomes null here, which makes the preview delegate return without
            // creating anything.
            axisGeometry = GetAxisOfGeometric(axisGeometry as IEvaluation);
            Refresh();
        }

        private void InputContextActivated(bool active)
        {
            // If the input context is deactivated while a ModifyAnnotationCommand is pending, that
            // command is aborted rather than left open.
            if (!active
                && Session.Current.CurrentCommand is ModifyAnnotationCommand)
            {
                Session.Current.AbortCommand();
            }
        }

        #endregion

        #region IDrag

        /// <summary>
        /// Release does nothing here; a drag is finished by the drag state after the handoff.
        /// </summary>
        public override void EndDrag(ILine cursorRay)
        {
        }

        public override void MouseDown(ILine cursorRay)
        {
            // The preview is refreshed before the preselection is read for a possible handle drag.
            Refresh();

            // A press that is not on an extension handle cancels any pending handoff.
            dragExtensionHandle = null;
            if (CurrentContext.Preselection != null)
            {
                ICenterLineExtensionHandle extensionEval = CurrentContext.Preselection as ICenterLineExtensionHandle;

                if (extensionEval != null)
                {
                    manager.DraggedExtensionHandle = extensionEval;
                    Point3D temp;
                    extensionEval.Parent.Plane.TryGetPointInPlane(cursorRay, out temp);

                    manager.PickPoint = temp;
                    // Stores a copy of the ray, which MouseMoved replays as MouseDown in the drag
                    // state.
                    savedCursorRay = new Line(cursorRay);

                    dragExtensionHandle = true;
                }
            }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Check if the evaluation is appropriate to get the axis of geometric, return null if none are found
        /// </summary>
        /// <param name="eval"></param>
        /// <returns></returns>
        private static IGeometric GetAxisOfGeometric(IEvaluation eval)
        {
            // For an edge, the first adjacent face that is a revolution or spherical face is
            // returned instead of the edge. A circular edge is returned itself, and any other edge
            // falls through to the checks below.
            INominalEdge nominalEdge = eval as INominalEdge;
            if (nominalEdge != null)
            {
                foreach (INominalFace subFace in nominalEdge.Faces)
                {
                    ILine line;
                    // Edge with one revolution surface can have circled bbox
                    if (FaceGeometry.TryGetAxisOfRevolution(subFace.ModelerFace, out line)
                        || FaceGeometry.IsFaceSpherical(subFace.ModelerFace))
                    {
                        return subFace;
                    }
                }

                ITrimmedCurve trimmedCurve = nominalEdge.TrimmedCurve;
                // A circular edge has an axis of its own
                if (trimmedCurve != null && trimmedCurve.IsGeometry<ICircle>())
                {
                    return nominalEdge;
                }
            }

            INominalFace nominalFace = eval as INominalFace;
            // Only the arc faces are allowed to have circled bbox
            if (nominalFace != null)
            {
                ILine line;
                if (FaceGeometry.TryGetAxisOfRevolution(nominalFace.ModelerFace, out line)
                    || FaceGeometry.IsFaceSpherical(nominalFace.ModelerFace))
                {
                    return nominalFace;
                }
            }

            // For sketch
            ISketchCurve sketchCurve = eval as ISketchCurve;
            // A sketch curve qualifies only when AxisOfGeometric.TryCreate returns non-null and
            // the curve is not a line.
            if (sketchCurve != null && AxisOfGeometric.TryCreate(sketchCurve) != null)
            {
                // There is no need to show the crosshair for linear entities.
                if (sketchCurve.GetGeometry<ILine>() != null)
                {
                    return null;
                }
                return sketchCurve;
            }

            return null;
        }

        /// <summary>
        /// Apply the command with the CurrentContext and cursor position
        /// </summary>
        /// <returns></returns>
        private bool ApplyCommand()
        {
            bool commandResult = false;
            // Runs while the session applies the command; each early return leaves commandResult
            // false, so no axis, no drawing sheet context, an existing center line or invalid
            // geometry all make ApplyCommand return false.
            ModifyAnnotationCommand command = new ModifyAnnotationCommand(Window, delegate(ModifyAnnotationCommand cmd)
                {
                    if (axisGeometry == null)
                    {
                        return;
                    }

                    var drawingCtx = Window.GetActiveContext<IDrawingSheetContext>();
                    if (drawingCtx == null)
                    {
                        return;
                    }
                    var parent = drawingCtx.Sheet;

                    // Stops a second center line from being placed on geometry that already has
                    // one on this sheet.
                    if (AlreadyHasCenterLine(axisGeometry, parent))
                    {
                        return;
                    }
                    var detailSetting = DetailSettingsHelper.GetSettings(parent);
                    // Validity is tested with an empty offset dictionary and no drawing view, so a
                    // new center line starts from default offsets.
                    var bbox = CenterLineHelper.CalculateCenterLineGeometry(axisGeometry,
                        CenterLineDef.GetEmptyOffsetExtensibleDictionary(), parent.Context, null,
                        detailSetting, parent.Plane, CenterLineGeometryVersion);
                    if (bbox == null || !bbox.IsValid)
                    {
                        return;
                    }

                    centerLine = OblaLio.CenterLine.Create(parent, axisGeometry);
                    cmd.AddCharcoalPreviewEval(centerLine);
                    commandResult = true;
                }, OblaLio.Properties.Resources.InsertCenterLineCommandName);
            ((IHostWindow) Window).Session.ApplyCommand(command);
            // True only when the delegate reached the end and created a center line during this
            // apply.
            return commandResult;
        }

        private void CompletePlacement()
        {
            // Refresh applies the command once and CompleteCommand applies it again before
            // completing, so a click performs two applies.
            Refresh();
            CompleteCommand();
        }

        private bool CompleteCommand()
        {
            bool isComplete = false;
            // Completion is attempted only when a center line was created; a click on non-axis
            // geometry leaves the command uncompleted.
            if (ApplyCommand())
            {
                isComplete = ((IHostWindow)Window).Session.CompleteCommand();
            }
            return isComplete;
        }

        #endregion

        #region IMouseHandler

        public override bool MouseMoved(ILine cursorRay)
        {
            Refresh();

            // Move to the drag extension handle state
            if (dragExtensionHandle.HasValue)
            {
                // Handoff to the drag state: the saved press ray is replayed as MouseDown, then
                // the current ray as MouseMoved, so the first drag update covers both positions.
                manager.MoveToState(new CenterLineToolDragExtensionHandleState(Window));
                if (savedCursorRay != null)
                {
                    manager.CurrentState.MouseDown(savedCursorRay);
                }
                manager.CurrentState.MouseMoved(cursorRay);

                return true;
            }
            return false;
        }

        #endregion

        #region Retained Mode functions

        /// <summary>
        /// Check if a center line for the given geometry has already been inserted into the drawing sheet
        /// </summary>
        /// <param name="eval"></param>
        /// <param name="parent"></param>
        /// <returns></returns>
        private static bool AlreadyHasCenterLine(IEvaluation eval, IDrawingSheet parent)
        {
            // Both arguments must be non-null; the preview delegate checks axisGeometry for null
            // before it calls this.
            Argument.IsNotNull("eval", eval);
            Argument.IsNotNull("parent", parent);

            foreach (ICenterLine childNote in parent.GetChildren<ICenterLine>())
            {
                // Matches by reference against each child's PaperSpaceReferenceGeometry, and only
                // for children whose ReferenceGeometry is set.
                if (childNote.ReferenceGeometry != null && childNote.PaperSpaceReferenceGeometry == eval)
                {
                    return true;
                }
            }

            return false;
        }

        private void Refresh()
        {
            ApplyCommand();
        }

        /// <summary>
        /// Handles the click and double click mouse events
        /// </summary>
        /// <param name="cursorRay">Current position of the cursor</param>
        private void ProcessClick(ILine cursorRay)
        {
            CompletePlacement();
        }

        #endregion

        #region IClickInteractionHandler

        /// <summary>
        /// StartClick and Click both complete a placement through the same path.
        /// </summary>
        public override void StartClick(ILine cursorRay)
        {
            ProcessClick(cursorRay);
        }

        public override void Click(ILine cursorRay)
        {
            ProcessClick(cursorRay);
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

        /// <summary>
        /// Checks run in order: null is accepted; section curves (tested on the master), deleted
        /// targets and drawing views are rejected; extension handles are accepted unless they
        /// belong to the previewed line; everything else must have an axis.
        /// </summary>
        public bool IsValid(IEvaluation target, bool preselection)
        {
            if (target == null)
                return true;

            IEvaluation masterEval = Occurrence.GetMaster(target);
            if (masterEval != null && masterEval is ISectionCurve)
            {
                return false;
            }

            if (target.IsDeleted)
            {
                return false;
            }

            if (target is IDrawingView)
            {
                return false;
            }

            // Preselect extension handles, except those of the center line being placed
            if (target is ICenterLineExtensionHandle)
            {
                if (centerLine != null && centerLine == target.Parent)
                {
                    return false;
                }
                return true;
            }

            // The local variable shadows the field, so filtering never changes the geometry the
            // preview uses.
            IGeometric axisGeometry = GetAxisOfGeometric(target);
            return axisGeometry != null;
        }

        #endregion

        #region ICustomRender

        public bool Render(IGraphics render, double pixelSize, bool highLight)
        {
            return true;
        }

        #endregion
    }
}
