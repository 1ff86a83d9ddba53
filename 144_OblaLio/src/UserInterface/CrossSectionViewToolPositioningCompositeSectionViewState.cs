/*
 * Handles the last step of creating a composite cross-sectional view, where the user positions the
 * view with the mouse. Enter stores the workflow manager, installs this object as a selection post
 * filter and clears preselection. Exit undoes those steps and clears the selection. Each mouse
 * move projects the cursor ray onto the manager's annotation plane and applies one reused
 * AddCompositeCrossSectionalViewCommand with the new pick point. A click applies it once more,
 * completes it in the session and returns to the initial state, while Escape aborts it and also
 * returns there.
 */
using System;
using OblaLio.Geometry;
using OblaLio.Commands;
using OblaLio.Modeler;

namespace OblaLio.UserInterface
{
    public class CrossSectionViewToolPositioningCompositeSectionViewState : AbstractMouseInteractionHandler, CalleLinCrossSectionStateHandle, ICustomRender, IClickInteractionHandler, IMultipleClickInteractionHandler, IInteractionHandler, IDrag, IMouseHandler, ISelectionPostFilter, Drawing.IDrawingInteractionHandler
    {
        private CalleLinCrossSectionWorkflowManager manager;
        /// <summary>
        /// Last point where a cursor ray met the annotation plane. It keeps its default value until
        /// a ray first hits the plane, and the command receives that value.
        /// </summary>
        private Point3D cursorPosition;
        /// <summary>
        /// Created on the first apply and reused by every later mouse move. CompleteCommand clears
        /// it, so the next positioning starts with a fresh command.
        /// </summary>
        private AddCompositeCrossSectionalViewCommand cmd;

        public CrossSectionViewToolPositioningCompositeSectionViewState(IInteractionWindow window)
            : base(window)
        {
        }

        public bool? PreselectionWhileDragging { get { return true; } }

        #region CalleLinCrossSectionStateHandle Members

        /// <summary>
        /// Must run before any mouse event, since ApplyCommand, DemandCommand and UpdateCursorPoint
        /// all read the manager stored here.
        /// </summary>
        public void Enter(CalleLinCrossSectionWorkflowManager manager)
        {
            this.manager = manager;
            ((IHasSelectionPostFilters)base.Window).PushSelectionPostFilter(this, true);
            this.CurrentContext.Preselection = null;

            base.Window.PreselectionChanged += Window_PreselectionChanged;
        }

        public void Exit(CalleLinCrossSectionWorkflowManager manager)
        {
            ((IHasSelectionPostFilters)base.Window).PopSelectionPostFilter(this, true);
            // Removing the same handler that Enter added keeps repeated Enter/Exit cycles from
            // adding extra subscriptions.
            base.Window.PreselectionChanged -= Window_PreselectionChanged;
            this.CurrentContext.Preselection = null;
            this.CurrentContext.SingleSelection = null;
        }

        #endregion

        void Window_PreselectionChanged(object sender, EventArgs e)
        {
        }

        void Refresh()
        {
            ApplyCommand();
        }

        /// <summary>
        /// Every move applies the command again, so the session always holds the latest pick point.
        /// A move that misses the plane applies it again at the old point.
        /// </summary>
        public override void OnMouseMove(MouseHandlerEventArgs eventArgs, ICursorRay cursorRay)
        {
            UpdateCursorPoint(cursorRay.Ray);

            Refresh();
        }

        bool CompleteCommand()
        {
            // Completion happens only when ApplyCommand succeeded, that is, when a cutting plane
            // exists. With no plane, nothing is completed and cmd is kept.
            bool success = false;
            // Apply the command
            if (ApplyCommand())
            {
                // Complete the command
                this.Window.Session.CompleteCommand(false, false);

                // clear the saved command
                ClearSavedCommand();
                success = true;
            }

            return success;
        }

        /// <summary>
        /// The move to the initial state happens whether or not CompleteCommand succeeded, so a
        /// click always ends this state.
        /// </summary>
        void CompleteCrossing()
        {
            // Complete the command to create the cross section view
            this.CompleteCommand();

            // Move to the initial state
            this.manager.MoveToState(new CrossSectionViewToolInitialState(this.Window));
        }

        private void ProcessClick(ILine cursorRay)
        {
            // find the point on the annotation plane
            this.UpdateCursorPoint(cursorRay);

            this.CompleteCrossing();
        }

        /// <summary>
        /// StartClick and Click share ProcessClick, so either one places the view and leaves this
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

        private void ClearSavedCommand()
        {
            cmd = null;
        }

        AddCompositeCrossSectionalViewCommand DemandCommand()
        {
            // Read on every call from the tool's static placement mode, so changing the mode while
            // positioning takes effect on the next mouse move.
            bool placeGeneral = (CrossSectionalViewTool.ViewPlacementMode == CrossSectionViewToolViewPlacementMode.General);

            if (cmd == null)
            {
                // The arrow view, cutting plane and segments are fixed when the command is built.
                // Only the three values reassigned below change on later calls.
                cmd = new AddCompositeCrossSectionalViewCommand(base.Window, manager.CompositeArrowView,
                    manager.CuttingPlaneGeometry.Plane, manager.CompositeSegments, null, manager.MakeTotalCrossSection,
                    cursorPosition, placeGeneral);
            }

            cmd.MakeTotalXsec = manager.MakeTotalCrossSection;
            cmd.PickPoint = cursorPosition;
            cmd.PlaceGeneral = placeGeneral;

            return cmd;
        }

        bool ApplyCommand()
        {
            // Without a cutting plane nothing is built or applied, and callers get false.
            if (manager.CuttingPlaneGeometry.Plane == null)
            {
                return false;
            }
            AddCompositeCrossSectionalViewCommand xSectionCommand = DemandCommand();
            this.Window.Session.ApplyCommand(xSectionCommand);

            return true;
        }

        private void UpdateCursorPoint(ILine ray)
        {
            // If the ray misses the plane, cursorPosition keeps its last value,
            // so a miss does not move the view.
            Point3D point;
            if (manager.TryGetAnnotationPlane().TryGetPointInPlane(ray, out point))
            {
                cursorPosition = point;
            }
        }

        /// <summary>
        /// Escape aborts the session's current command instead of completing it, then returns to
        /// the initial state. Returning true tells the caller the key was handled.
        /// </summary>
        public override bool ProcessEscape()
        {
            // Abort the command as if the user had pressed the "Cancel"
            Session.Current.AbortCommand(false, false);

            // Move to the initial state
            manager.MoveToState(new CrossSectionViewToolInitialState(this.Window));

            return true;
        }

        #region IInteractionHandler Members

        public bool CanAcceptHandleMessages
        {
            get { return false; }
        }

        #endregion

        #region ICustomRender Members

        public bool Render(IGraphics render, double pixelSize, bool highLight)
        {
            return false;
        }

        #endregion

        #region ISelectionPostFilter Members

        /// <summary>
        /// Accepts every target, whether or not it is a preselection, while the Allow flags below
        /// are all false.
        /// </summary>
        public bool IsValid(IEvaluation target, bool preselection)
        {
            // returning true leaves the selection alone and continues 
            // the default processing, false modifies the selection
            return true;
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
            get { return false; }
        }

        #endregion

        /// <summary>
        /// In this state, neither the section geometry nor the model geometry of any drawing view
        /// is selectable.
        /// </summary>
        public bool IsDrawingViewSectionGeometrySelectable(Drawing.IDrawingView view)
        {
            return false;
        }

        public bool IsDrawingViewModelGeometrySelectable(Drawing.IDrawingView view)
        {
            return false;
        }
    }
}
