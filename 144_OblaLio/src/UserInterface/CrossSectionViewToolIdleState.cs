/*
 * Idle state of the cross-section workflow: entering and leaving it does nothing, it turns off
 * handle messages, body selection, sketch selection and preselection during drags, keeps plain
 * preselection on, and draws nothing.
 */
namespace OblaLio.UserInterface
{
    internal class CrossSectionViewToolIdleState : AbstractMouseInteractionHandler,
    CalleLinCrossSectionStateHandle
    {
        public CrossSectionViewToolIdleState(IInteractionWindow window)
            : base(window)
        {
        }

        /// <summary>
        /// There is no setup or teardown on entering or leaving this state.
        /// </summary>
        public void Enter(CalleLinCrossSectionWorkflowManager manager)
        {
        }

        public void Exit(CalleLinCrossSectionWorkflowManager manager)
        {
        }

        public bool CanAcceptHandleMessages
        {
            get { return false; }
        }

        public bool? PreselectionWhileDragging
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

        /// <summary>
        /// Preselection stays available so the user can still hover over geometry while idle.
        /// </summary>
        public bool AllowPreselection
        {
            get { return true; }
        }

        public bool Render(IGraphics render, double pixelSize, bool highLight)
        {
            // Returning false reports that this state drew nothing.
            return false;
        }
    }
}
