namespace OblaLio.UserInterface
{
    /// <summary>
    /// Enumeration of mouse gestures.
    /// </summary>
    public enum MouseGestureMovement
    {
        /// <summary>
        /// Eight compass directions plus two circle gestures.
        /// </summary>
        North,
        South,
        East,
        West,
        NorthEast,
        NorthWest,
        SouthEast,
        SouthWest,
        ForwardsCircle,
        BackwardsCircle
    }
}
