namespace OblaLio.UserInterface
{
    /// <summary>
    /// Direction used to walk through stacked selection candidates.
    /// </summary>
    public enum SelectionTraversalDirection
    {
        Up,
        Down
    }
}
