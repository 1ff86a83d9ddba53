namespace Melmedex.Toolkit.Wpf.Controls.Geometry
{
    /// <summary>
    /// The side of its base radius on which a radial wedge lays out its depth.
    /// </summary>
    public enum RadialWedgeLayoutDirection
    {
        /// <summary>
        /// The base radius is the inner radius; the wedge grows outward by its depth.
        /// </summary>
        AwayFromCenter,

        /// <summary>
        /// The base radius is the outer radius; the wedge grows inward by its depth.
        /// </summary>
        TowardCenter,
    }
}
