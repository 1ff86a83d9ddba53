namespace OblaLio.UserInterface
{
    /// <summary>
    /// The Cartesian grid spacings the blocking options offer, in combo order: uniform spacing
    /// first, spacing split at key points second (as the options group's labels list them).
    /// </summary>
    internal enum BlockingGridSpacingType
    {
        Uniform = 0,
        KeyPointSplits = 1
    }
}
