namespace OblaLio.UserInterface
{
    /// <summary>
    /// A command that implements this interface can render custom graphics.
    /// </summary>
    public interface ICustomRender
    {
        /// <summary>
        /// Asks the command to render.
        /// </summary>
        bool Render(IGraphics render, double pixelSize, bool highLight);
    }

    /// <summary>
    /// A command that implements this interface can render custom graphics after the selection.
    /// </summary>
    public interface ICustomRenderAfterSelection
    {
        /// <summary>
        /// Asks the command to render after the selection.
        /// </summary>
        bool RenderAfterSelection(IGraphics render, double pixelSize, bool highLight);
    }
}
