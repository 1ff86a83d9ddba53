namespace OblaLio.UserInterface
{
    /// <summary>
    /// Direction used to walk through stacked selection candidates.
    /// </summary>
    public enum SelectionTraversalDirection
    {
        Up,
        Down,
        // The window context's spelling: Out goes back down the path (its In is Up, the selection's parents).
        Out = Down,
        // The scene's mouse wheel spelling: a negative delta walks backward, down the path (a positive one
        // walks Up, to the parents).
        Backward = Down
    }
}
