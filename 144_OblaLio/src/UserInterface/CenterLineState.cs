/*
 * Declares the state-handle and manager contracts for the center-line tool. A handle's Enter and
 * Exit receive the manager. The manager tracks CurrentState and PreviousState, changes them
 * through MoveToState, and carries the shared Tool, PickPoint, dragged extension handle and
 * annotation plane lookup.
 */
using OblaLio.Annotations;
using OblaLio.Drawing;
using OblaLio.Geometry;
using OblaLio.Numeric;

namespace OblaLio.UserInterface
{
    public interface ICenterLineStateHandle : ICustomRender, IClickInteractionHandler, IMultipleClickInteractionHandler, IInteractionHandler, IDrag, IMouseHandler
    {
        void Enter(ICenterLineWorkflowManager manager);
        void Exit(ICenterLineWorkflowManager manager);
        bool ProcessEscape();

        bool CanAcceptHandleMessages { get; }
        bool? PreselectionWhileDragging { get;}
        bool AllowBodySelection { get; }
        bool AllowSketchSelection { get; }

    }

    public interface ICenterLineWorkflowManager
    {
        ICenterLineStateHandle CurrentState { get; set; }
        ICenterLineStateHandle PreviousState { get; set; }

        void MoveToState(ICenterLineStateHandle newState);
        IPlane TryGetAnnotationPlane();
        CenterLineTool Tool { get;  }
        /// <summary>
        /// PickPoint is a non-nullable Point3D, so it always holds some point, even before any
        /// pick.
        /// </summary>
        Point3D PickPoint { get; set; }
        ICenterLineExtensionHandle DraggedExtensionHandle { get; set; }
        bool ProcessEscape();
        bool AllowBodySelection { get; }
        bool AllowSketchSelection { get;}
    }
}
