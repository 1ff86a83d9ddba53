namespace OblaLio.UserInterface
{
    /// <summary>
    /// A command that implements this interface can render a custom background.
    /// </summary>
    public interface ICustomBackgroundRender
    {
        /// <summary>
        /// Asks the command to render a custom view.
        /// </summary>
        /// <returns>Return true if the normal background should not be rendered.</returns>
        bool Render(IGraphics render);
    }
}
