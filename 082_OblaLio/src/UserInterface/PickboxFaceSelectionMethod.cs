namespace OblaLio.UserInterface
{
    /// <summary>
    /// Whether a pick box picks only visible faces, faces behind them, or chooses between these
    /// automatically.
    /// </summary>
    public enum PickboxFaceSelectionMethod
    {
        Automatic,
        Visible,
        Through
    }
}
