namespace OblaLio.UserInterface
{
    /// <summary>
    /// An <see cref="IMouseWheelHandler"/> optin that determines whether the mouse wheel will be passed to the
    /// handler (Tool or Operation typically) when the mouse button is down or not.
    /// </summary>
    public interface IMouseWheelWithMouseDownHandler
    {
        /// <summary>
        /// Specifies if events of the mouse wheel will be passed to the handler (Tool or Operation typically)
        /// or not based also on the mouse button state.
        /// If programmer is not interested in receiving wheel events when mouse buttons are down, then
        /// this may be set to false to prevent the Tool or Operation seeing the event. NeedWheelWhenMouseDown
        /// is obeyed when set in Tools or Operations.
        /// </summary>
        bool NeedWheelWhenMouseDown { get; }
    }
}
