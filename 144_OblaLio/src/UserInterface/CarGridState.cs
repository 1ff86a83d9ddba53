/*
 * Declares the state-handle and manager contracts for the CarGrid tool. A handle's Enter and Exit
 * take the manager. The manager tracks CurrentState and PreviousState, switches them with
 * MoveToState, and keeps the drag data (dragged presentation, side, anchor point and first
 * projected pick point) for every state to share. Unlike the broken-out view handle, this handle
 * does not extend ICustomCursor.
 */
using OblaLio.Annotations;
using OblaLio.Drawing;
using OblaLio.Geometry;
using OblaLio.Numeric;

namespace OblaLio.UserInterface
{
    public interface ICarGridStateHandle : ICustomRender, IClickInteractionHandler, IMultipleClickInteractionHandler, IInteractionHandler, IDrag, IMouseHandler
    {
        void Enter(ICarGridWorkflowManager manager);
        void Exit(ICarGridWorkflowManager manager);
        bool ProcessEscape();

        bool CanAcceptHandleMessages { get; }
        bool? PreselectionWhileDragging { get;}
        bool AllowBodySelection { get; }
        bool AllowSketchSelection { get; }

    }

    public interface ICarGridWorkflowManager
    {
        ICarGridStateHandle CurrentState { get; set; }
        ICarGridStateHandle PreviousState { get; set; }

        void MoveToState(ICarGridStateHandle newState);

        ICarGridPresentation DraggedPresentation { get; set; }
        LocationUV DraggedSide { get; set; }
        Point3D AnchorPointForDragging { get; set; }
        Point3D FirstProjectedPickPoint { get; set; }
        bool ProcessEscape();
        bool AllowBodySelection { get; }
        bool AllowSketchSelection { get;}
    }
}
