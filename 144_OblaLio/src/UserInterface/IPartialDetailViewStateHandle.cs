/*
 * A state of the partial detail view tool. It renders, handles clicks, drags and mouse input,
 * supplies its own cursor, and is given the workflow manager in Enter and Exit.
 */
using OblaLio.Drawing;
using OblaLio.Geometry;
using OblaLio.Annotations;

namespace OblaLio.UserInterface
{
    public interface IPartialDetailViewStateHandle : ICustomRender, IClickInteractionHandler,
        IMultipleClickInteractionHandler, IInteractionHandler, IDrag, IMouseHandler, ICustomCursor
    {
        void Enter(IPartialDetailViewWorkflowManager manager);
        void Exit(IPartialDetailViewWorkflowManager manager);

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

        bool AllowPreselection { get; }
    }
}
