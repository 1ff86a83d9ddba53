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
        BackwardsCircle,

        // The compass abbreviations GraphicsWindow's gesture tables use.
        N = North,
        S = South,
        E = East,
        W = West,
        NE = NorthEast,
        NW = NorthWest,
        SE = SouthEast,
        SW = SouthWest
    }
}
