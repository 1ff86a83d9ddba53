/*
 * A leader workflow tool state that is given the manager on Enter and Exit. It handles escape and
 * has a method for when the annotation plane and parent are gone.
 */
using OblaLio.Geometry;
using OblaLio.Drawing;
using OblaLio.Annotations;
using OblaLio.UICommands;
using OblaLio.Commands;

namespace OblaLio.UserInterface
{
    interface IUIHandleState : IToolInternalState
    {
        void Enter(ILeaderWorkflowManager tool);
        void Exit(ILeaderWorkflowManager tool);

        bool ProcessEscape();

        bool? PreselectionWhileDragging { get; }

        void OnAnnotationPlaneAndParentGone();

        bool NeedsProtectionFromDisappearingPlane { get; }
    }
}
