namespace OblaLio.UserInterface
{
    public interface IMouseHandler
    {
        /// <summary>
        /// Events arrive in order: down, move, up. Each comes with the cursor ray at that moment.
        /// </summary>
        void OnMouseDown(MouseHandlerEventArgs eventArgs, ICursorRay cursorRay);

        void OnMouseMove(MouseHandlerEventArgs eventArgs, ICursorRay cursorRay);

        void OnMouseUp(MouseHandlerEventArgs eventArgs, ICursorRay cursorRay);

        /// <summary>
        /// Specifies if this Handler wants to update the selection list before starting
        /// OnMouseDown, OnMouseMove, OnMoveUp processing. 
        /// If TRUE this Handler will be treated just like the tool itself and is the first one to
        /// recieve an updated Selection list.
        /// If FALSE this Handler is last in line and will be updated after the tool has handled the
        /// mouse events, processed it and updated the Selection list to be consumend by handlers.
        /// </summary>
        bool UpdateSelectionFirst { get; }
    }
}
