namespace OblaLio.Api.V18
{
    /// <summary>
    /// The kind of a design curve group, as the sketch curve group it maps to.
    /// </summary>
    public enum DesignCurveGroupType
    {
        /// <summary>
        /// General type, default
        /// </summary>
        General = 0,
        /// <summary>
        /// Group of curves that form a rectangle.
        /// </summary>
        Rectangle = 1,
        /// <summary>
        /// Group of connected line segments.
        /// </summary>
        Polyline = 2
    }
}
