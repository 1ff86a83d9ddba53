namespace OblaLio.UserInterface
{
    /// <summary>
    /// An interface that allows commands to react to cursor events. This is a VERY limited list of events
    /// on the cursor.
    /// </summary>
    public interface IAnalysisInteractionTool
    {
        /// <summary>
        /// Mouse move event occurred on the graphics for a command that implements this interface. We only call it if the cursor
        /// hits something in the model.
        /// </summary>
        bool MouseMove(IGraphics render, ICursorRay cursorRay);

        /// <summary>
        /// Return current selection hit
        /// from last MouseMoved called
        /// </summary>
        SelectionHit SelectionHit { get; }
    }
}
