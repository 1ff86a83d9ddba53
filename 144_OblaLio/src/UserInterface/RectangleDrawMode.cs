namespace OblaLio.UserInterface
{
    /// <summary>
    /// Describes how to create a rectangle.
    /// </summary>
    internal enum RectangleDrawMode
    {
        /// <summary>
        /// First point at corner and second point specifies orientation and size.
        /// </summary>
        TwoPoint,

        /// <summary>
        /// First point and second point define an edge, third point specifies orientation and size.
        /// </summary>
        ThreePoint
    }
}
