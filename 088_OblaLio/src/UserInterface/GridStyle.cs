namespace OblaLio.UserInterface
{
    /// <summary>
    /// How the sketch grid of a window is drawn (GraphicsWindow.GridStyle, IGraphics.DrawGrid).
    /// </summary>
    public enum GridStyle
    {
        Off,
        None,
        Lines,
        SolidLines,
        Dots,
        Blocks,
        Flat,
        Snap,
        Dark
    }
}
