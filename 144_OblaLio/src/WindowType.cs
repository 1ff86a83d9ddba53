namespace OblaLio
{
    /// <summary>
    /// The kind of window a journal "Window" step records. The step writes the value as the number
    /// of windows, so the graphics window, the one window a journal starts with, is 1.
    /// </summary>
    internal enum WindowType
    {
        GraphicsWindow = 1
    }
}
