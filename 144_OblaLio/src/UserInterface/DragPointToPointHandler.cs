/*
 * Turns a mouse drag on a point into a point-to-point move command: TryCreate builds the command
 * from the current selection, and each mouse move or preselection change aims it at a new
 * destination and applies it to the session. EndDrag completes the command, and
 * AbortMouseOperation aborts it. Both then remove the drag handles that the 3D drag host draws in
 * Render. While enabled, the handler listens for key and preselection events on the window. A
 * mouse-wheel step records the preselection, so that a later preselection change can retarget the
 * drag without a cursor ray.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.SessionCore;
using OblaLio.UserInterface.Snap;

namespace OblaLio.UserInterface
{
    public partial class DragPointToPointHandler : AbstractInteractionHandler, IHasSnapProviders, IInteractionHandler, IDrag, ICustomRender, IMouseWheelHandler, IMouseWheelWithMouseDownHandler
    {
        /// <summary>
        /// Returns null in view-only mode or when no command can be built for the selection.
        /// Control and Alt are read once here, so pressing them later in the drag does not switch
        /// between detaching and copying.
        /// </summary>
        public static DragPointToPointHandler TryCreate(ICollection<IEvaluation> selection, ICollection<IEvaluation> secondarySelection, IEvaluation preselection, IInteractionWindow window)
        {
            if (License.Instance.IsViewOnly)
                return null;
            bool detachCurve = ModifierKeyHelper.IsPressed(Keys.Control);
            bool copyCurve = ModifierKeyHelper.IsPressed(Keys.Alt);
            DragPointToPointCommand command = DragPointToPointCommand.TryCreate(selection, secondarySelection, preselection, detachCurve, copyCurve, window);
            if (command == null)
                return null;
            return new DragPointToPointHandler(window, command, detachCurve, copyCurve);
        }

        private readonly bool detachCurve;
        private readonly bool copyCurve;
        private readonly IDragHost dragHost;
        private DragPointToPointCommand command;
        private bool shiftKeyPressed;

        private DragPointToPointHandler(IInteractionWindow window, DragPointToPointCommand command, bool detachCurve, bool copyCurve)
            : base(window)
        {
            this.command = command;
            this.detachCurve = detachCurve;
            this.copyCurve = copyCurve;
            // The 3D host: it draws the drag handles, gives their snap providers and shift-snaps.
            dragHost = new DragHost3D(window);
        }

        public override void GetDragThresholdParameters(ref int pixels, ref int milliseconds)
        {
            // Only the pixel distance is changed. The milliseconds value keeps whatever the caller
            // passed in.
            pixels = 12;
        }

        public override bool MouseMoved(ILine cursorRay)
        {
            Window.UpdatePreselection();
            if (((IHasRootContext)Window).RootContext == null)
                return false;
            // The destination comes from the snapped preselection point. The command is re-applied
            // only when SetDestination reports a change. The method returns true even if nothing
            // was applied, and false only when there is no root context.
            IEvaluation preselection = ((IHasSelection)((IHasRootContext)Window).RootContext).PreselectionPoint.Target;
            if (command.SetDestination(preselection, cursorRay))
                ((IHostWindow)Window).Session.ApplyCommand(command);
            return true;
        }

        public override void EndDrag(ILine cursorRay)
        {
            Window.UpdatePreselection();
            if (((IHasRootContext)Window).RootContext == null)
                return;
            IEvaluation preselection = ((IHasSelection)((IHasRootContext)Window).RootContext).PreselectionPoint.Target;
            // The session is completed only if the final destination is accepted. The drag handles
            // are removed either way, once a root context exists.
            if (command.SetDestination(preselection, cursorRay))
                ((IHostWindow)Window).Session.CompleteCommand(false, false);
            dragHost.RemoveDragHandles();
        }

        public override bool AbortMouseOperation()
        {
            ((ISessionCore)((IHostWindow)Window).Session).AbortCommand(false, false);
            dragHost.RemoveDragHandles();
            return false;
        }

        public bool IsValid(IEvaluation evaluation)
        {
            if (command == null)
                return false;
            else
                return command.IsValid(evaluation);
        }

        public static bool ShowMoveCursor(IInteractionWindow window)
        {
            // This returns true only when the new section modes are on and the mode is ThreeD. The
            // preselection must also be movable, and then either already selected or movable at
            // once.
            IEvaluation preselection = ((IHasSelection)((IHasRootContext)window).RootContext).Preselection;
            SectionMode sectionMode = ((IHostWindow)window).SectionMode;
            if (!DragPointToPointCommand.CanMove(preselection, sectionMode))
                return false;
            bool isSelected = ((IHasSelection)((IHasRootContext)window).RootContext).Selection.Contains(preselection);
            return LegacyHelper.NewSectionModes && sectionMode != SectionMode.Sketch && sectionMode != SectionMode.Plane && (sectionMode == SectionMode.ThreeD && (isSelected || DragPointToPointCommand.CanImmedaiteMove(preselection, sectionMode)));
        }

        public bool DetachCurve
        {
            get
            {
                return detachCurve;
            }
        }

        public override bool IsEnabled
        {
            get
            {
                return base.IsEnabled;
            }
            set
            {
                // Returning early on an unchanged value keeps the handlers below from being added
                // twice or removed when they were never added.
                if (value == IsEnabled)
                    return;
                base.IsEnabled = value;
                if (!value)
                    dragHost.RemoveDragHandles();
                if (value)
                    Window.KeyDown += new KeyEventHandler(OnKeyDown);
                else
                    Window.KeyDown -= new KeyEventHandler(OnKeyDown);
                if (value)
                    Window.KeyUp += new KeyEventHandler(OnKeyUp);
                else
                    Window.KeyUp -= new KeyEventHandler(OnKeyUp);
                if (value)
                    Window.PreselectionChanged += new EventHandler(Window_PreselectionChanged);
                else
                    Window.PreselectionChanged -= new EventHandler(Window_PreselectionChanged);
            }
        }

        public bool Render(IGraphics render, double pixelSize, bool highLight)
        {
            dragHost.Render(render, pixelSize, highLight);
            if (((IHostWindow)Window).MouseOperation != MouseOperation.None)
                render.DrawSnapManager();
            return true;
        }

        public ICollection<ISnapProvider> SnapProviders
        {
            get
            {
                return dragHost.SnapProviders;
            }
        }


        private void OnKeyDown(object sender, KeyEventArgs e)
        {
            // Shift is checked through the helper instead of e, so any key pressed while Shift is
            // held starts a shift-snap. The scenes are then redrawn to show it.
            if (ModifierKeyHelper.IsPressed(Keys.Shift))
            {
                shiftKeyPressed = true;
                IShiftSnap shiftSnap = dragHost as IShiftSnap;
                if(shiftSnap != null)
                {
                    shiftSnap.ShiftSnap();
                    ((IHostWindow)Window).UpdateScenes();
                }
            }
            
        }

        private void OnKeyUp(object sender, KeyEventArgs e)
        {
            // The flag is cleared only when the released key is Shift itself.
            if(e.KeyData == Keys.ShiftKey && shiftKeyPressed)
            {
                shiftKeyPressed = false;
            }
        }

        private IEvaluation preselectionBeforeMouseWheel = null;

        bool IMouseWheelHandler.OnMouseWheel(MouseEventArgs e)
        {
           // Returning false lets the wheel keep its normal effect while the preselection before
           // it is remembered.
           preselectionBeforeMouseWheel = ((IHasSelection)((IHasRootContext)Window).RootContext).Preselection;
           return false;
        }

        /// <summary>
        /// This asks for wheel events even while a mouse button is held, which is always the case
        /// during a drag.
        /// </summary>
        bool IMouseWheelWithMouseDownHandler.NeedWheelWhenMouseDown => true;

        private void Window_PreselectionChanged(object sender, System.EventArgs e)
        {
            IHasSelection rootContext = (IHasSelection)((IHasRootContext)Window).RootContext;
            // The retarget happens only after a wheel step has changed the preselection from one
            // non-null item to another. Because the recorded value is cleared on every change,
            // only the first change after each wheel step counts.
            if (preselectionBeforeMouseWheel != rootContext.Preselection && preselectionBeforeMouseWheel !=null && rootContext.Preselection != null)
            {
                var preselection = rootContext.PreselectionPoint.Target;
                // A null cursor ray is passed, so the destination rests on the preselection point
                // alone.
                if (command.SetDestination(preselection, null))
                    ((IHostWindow)Window).Session.ApplyCommand(command);
            }
            preselectionBeforeMouseWheel = null;
        }
    }
}
