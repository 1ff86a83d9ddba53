namespace OblaLio.UserInterface
{
    /// <summary>
    /// Direction used to walk through stacked selection candidates.
    /// </summary>
    public enum SelectionTraversalDirection
    {
        Up,
        Down,
        // The window context's spellings: In goes to the selection's parents (Up), Out back down the path.
        In = Up,
        Out = Down,
        // The scene's mouse wheel spellings: a positive delta walks forward, to the parents (Up).
        Forward = Up,
        Backward = Down
    }
}
