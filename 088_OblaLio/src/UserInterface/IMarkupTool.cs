namespace OblaLio.UserInterface
{
    /// <summary>
    /// A tool that draws markup (pen strokes, lines, text) over the window. The window and its
    /// scenes ask the active tool for it to keep markup drawing on while the tool runs.
    /// </summary>
    public interface IMarkupTool : IInteractionTool
    {
    }
}
