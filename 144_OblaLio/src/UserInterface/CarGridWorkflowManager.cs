/*
 * Coordinates the drag of a car grid presentation boundary in an interaction window as a small
 * state machine. TryCreate checks its inputs and projects the cursor ray onto the active view's
 * car grid presentation plane. Only then does it build a manager, which starts in a
 * CarGridToolDragBoundaryState. Mouse, click, escape and rendering calls are forwarded to the
 * current state object, cast to the interface each call belongs to. States share the dragged
 * presentation, side and pick points through public properties and switch states with MoveToState.
 * The static Get helpers stand apart: each reduces a selection to one boolean.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using OblaLio.Annotations;
using OblaLio.Drawing;
using OblaLio.Geometry;
using OblaLio.ViewModels.Properties;

namespace OblaLio.UserInterface
{
    public class CarGridWorkflowManager : AbstractMouseInteractionHandler, ICustomRender, ICarGridWorkflowManager
    {
        private ICarGridStateHandle currentState;
        /// <summary>
        /// Only MoveToState writes previousState in this class. It holds the state that was current
        /// before the last switch.
        /// </summary>
        private ICarGridStateHandle previousState;
        private ICarGridPresentation draggedPresentation;
        private Point3D anchorPointForDragging;
        private Point3D firstProjectedPickPoint;
        private LocationUV draggedSide;

        public LocationUV DraggedSide
        {
            get
            {
                return draggedSide;
            }
            set
            {
                draggedSide = value;
            }
        }

        /// <summary>
        /// Returns null instead of throwing whenever the drag cannot start. That covers any null
        /// argument, a location CarGridToolDragBoundaryState rejects, no active view, no
        /// presentation plane, or a cursor ray that TryGetPointInPlane cannot place in the plane.
        /// </summary>
        public static CarGridWorkflowManager TryCreate(IInteractionWindow window, ICarGridPresentation draggedPresentation, ILine currentCursorRay, LocationUV location)
        {
            if (window == null || draggedPresentation == null || currentCursorRay == null || !CarGridToolDragBoundaryState.IsValidLocation(location))
            {
                return null;
            }

            if (window.ActiveView == null)
            {
                return null;
            }

            IPlane plane = window.ActiveView.CarGridPresentationPlane;
            if (plane == null)
            {
                return null;
            }

            Point3D anchorPoint;
            if (!plane.TryGetPointInPlane(currentCursorRay, out anchorPoint))
            {
                return null;
            }

            return new CarGridWorkflowManager(window, draggedPresentation, currentCursorRay, location, anchorPoint);
        }

        private CarGridWorkflowManager(IInteractionWindow window, ICarGridPresentation draggedPresentation, ILine currentCursorRay, LocationUV location, Point3D anchorPoint) : base(window)
        {
            this.DraggedPresentation = draggedPresentation;
            this.DraggedSide = location;
            // The projected cursor point found by TryCreate becomes FirstProjectedPickPoint.
            // AnchorPointForDragging is not assigned here.
            this.FirstProjectedPickPoint = anchorPoint;

            // The first state is entered last, after the fields it may read are set. CurrentState
            // is still null at this point, so MoveToState skips Exit and PreviousState stays null.
            MoveToState(new CarGridToolDragBoundaryState(window));
        }

        public Point3D FirstProjectedPickPoint
        {
            get
            {
                return this.firstProjectedPickPoint;
            }
            set
            {
                this.firstProjectedPickPoint = value;
            }
        }

        public Point3D AnchorPointForDragging
        {
            get
            {
                return this.anchorPointForDragging;
            }
            set
            {
                this.anchorPointForDragging = value;
            }
        }

        public ICarGridPresentation DraggedPresentation
        {
            get
            {
                return this.draggedPresentation;
            }
            set
            {
                this.draggedPresentation = value;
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
                base.IsEnabled = value;
                // Disabling the manager makes the current state run its Exit step. Enabling it
                // does not run Enter again.
                if (!value)
                {
                    CurrentState.Exit(this);
                }
            }
        }

        /// <summary>
        /// Each forwarding call casts the current state to one specific interface. A state that
        /// lacks that interface makes the cast throw InvalidCastException.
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
            return ((IMultipleClickInteractionHandler)this.CurrentState).DoubleClick(e);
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
        /// <summary>
        /// Each of these helpers asks PropertiesHelper.GetCommonValue for the value shared by the
        /// items and treats a null result as false. It returns true only when that result is a
        /// non-null true.
        /// </summary>
        public static bool GetViewShowCarGridDescriptionForSelection(ICollection<ICrossSectionArrow> arrows)
        {
            var isVisible = PropertiesHelper.GetCommonValue(arrows, delegate (ICrossSectionArrow eval) { return eval.ShowCarGridDescription; });
            return isVisible != null && (bool)isVisible;
        }

        public static bool GetViewShowBendDimensions(ICollection<IDrawingView> selection)
        {
            var isVisible = PropertiesHelper.GetCommonValue(selection, delegate (IDrawingView eval) { return eval.ShowBendDimensionNotes; });
            return isVisible != null && (bool)isVisible;
        }

        public static bool GetViewLocked(ICollection<IDrawingView> selection)
        {
            var isLocked = PropertiesHelper.GetCommonValue(selection, delegate (IDrawingView eval) { return eval.Locked; });
            return isLocked != null && (bool)isLocked;
        }

        public static bool GetLeaderUnderlined(ICollection<ILeader> selection)
        {
            var isUnderlined = PropertiesHelper.GetCommonValue(selection, delegate (ILeader eval) { return eval.IsUnderlined; });
            return isUnderlined != null && (bool)isUnderlined;
        }

        public static bool GetViewShowProjectionArrow(ICollection<IDrawingView> selection)
        {
            var isVisible = PropertiesHelper.GetCommonValue(selection, delegate (IDrawingView eval) { return eval.ShowProjectionArrow; });
            return isVisible != null && (bool)isVisible;
        }

        public static bool GetViewShowProjectionLabel(ICollection<IDrawingView> selection)
        {
            var isVisible = PropertiesHelper.GetCommonValue(selection, delegate (IDrawingView eval) { return eval.ShowProjectedViewLabel; });
            return isVisible != null && (bool)isVisible;
        }

        public static bool GetShowCarGridForSelection(IInteractionWindow window, ICollection<IEvaluation> selection)
        {
            // For each item, the value is the car grid visibility of the presentation found for
            // it, or false when no presentation is found.
            object isVisible = PropertiesHelper.GetCommonValue(selection, delegate (IEvaluation eval)
            {
                ICarGridPresentation presentation;
                if (CarGridHelper.TryGetCarGridPresentationFromPreselectionOrSingleSelection(eval, out presentation))
                {
                    return CarGridHelper.IsCarGridVisible(presentation);
                }
                else
                {
                    return false;
                }
            });
            return isVisible != null && (bool)isVisible;
        }

        #region ICarGridWorkflowManager Members

        public bool AllowBodySelection
        {
            // Selection permissions come from the current state, so they change as the workflow
            // moves between states.
            get { return CurrentState.AllowBodySelection; }
        }

        public bool AllowSketchSelection
        {
            get { return CurrentState.AllowSketchSelection; }
        }

        public ICarGridStateHandle CurrentState
        {
            get
            {
                return currentState;
            }
            set
            {
                currentState = value;
            }
        }
        public ICarGridStateHandle PreviousState
        {
            get { return previousState; }
            set { previousState = value; }
        }
        /// <summary>
        /// Order matters here. The old state exits before the switch and PreviousState records it.
        /// The new state enters only after CurrentState already points at it.
        /// </summary>
        public void MoveToState(ICarGridStateHandle newState)
        {
            if (CurrentState != null)
            {
                CurrentState.Exit(this);
            }

            PreviousState = CurrentState;
            CurrentState = newState;

            newState.Enter(this);

        }
        #endregion

        /// <summary>
        /// Escape handling is left to the current state, and its return value is passed on
        /// unchanged.
        /// </summary>
        public override bool ProcessEscape()
        {
            return CurrentState.ProcessEscape();
        }

        #region ICustomRender Members

        /// <summary>
        /// Custom rendering also goes to the current state, which must implement ICustomRender or
        /// the cast throws.
        /// </summary>
        public bool Render(IGraphics render, double pixelSize, bool highLight)
        {
            return ((ICustomRender)CurrentState).Render(render, pixelSize, highLight);
        }

        #endregion


    }




}
