namespace OblaLio.UserInterface
{
    /// <summary>
    /// The interaction handler of an add-in tool: it takes clicks and drags like any click handler,
    /// draws the tool's own rendering, and is offered the keys, the escape key and the mouse wheel.
    /// </summary>
    public interface IAddInInteractionHandler : IClickInteractionHandler, ICustomRender, IKeyboardHandler, IEscapeHandler, IMouseWheelHandler
    {
    }
}
