/*
 * A state of the projection arrow tool. It renders and handles clicks, drags and mouse input, and
 * it is given the workflow manager in Enter and Exit.
 */
using OblaLio.Drawing;
using OblaLio.Geometry;

namespace OblaLio.UserInterface
{
    public interface IProjectionArrowStateHandle : ICustomRender, IClickInteractionHandler,
        IMultipleClickInteractionHandler, IInteractionHandler, IDrag, IMouseHandler
    {
        void Enter(IProjectionArrowWorkflowManager manager);
        void Exit(IProjectionArrowWorkflowManager manager);

        bool ProcessEscape();

        bool CanAcceptHandleMessages { get; }
        /// <summary>
        /// Nullable, so null is a third answer beside true and false.
        /// </summary>
        bool? PreselectionWhileDragging { get; }

        bool AllowBodySelection
        {
            get;
        }

        bool AllowSketchSelection
        {
            get;
        }
    }
}
