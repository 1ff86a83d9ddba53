namespace OblaLio.UserInterface
{
    /// <summary>
    /// Represents the types of objects that produce different messages.
    /// </summary>
    internal enum StatusMessageObjectType
    {
        /// <summary>
        /// Unknown is the case when the type is not known.
        /// </summary>
        Unknown,
        Edge,
        Face,
        SketchCurve,
        Component,
        Point
    }
}
