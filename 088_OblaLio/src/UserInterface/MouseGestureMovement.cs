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
        SW = SouthWest,

        // The screen-direction names the main window's gesture strings use ("L", "R", "U", "D", the keypad
        // diagonals, "+" and "-"): the forwards circle zooms in, the backwards circle zooms out.
        Left = West,
        Right = East,
        Up = North,
        Down = South,
        UpLeft = NorthWest,
        UpRight = NorthEast,
        DownLeft = SouthWest,
        DownRight = SouthEast,
        ZoomIn = ForwardsCircle,
        ZoomOut = BackwardsCircle
    }
}
