/*
 * A tool state for rendering and for click, drag and mouse input, with a handle-message flag.
 */
namespace OblaLio.UserInterface
{
    public interface IToolInternalState : ICustomRender, IClickInteractionHandler,
        IMultipleClickInteractionHandler, IInteractionHandler, IDrag, IMouseHandler
    {
        bool CanAcceptHandleMessages { get; }
    }
}
