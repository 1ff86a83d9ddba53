namespace OblaLio.Api.V19.Geometry
{
    /// <summary>
    /// An arrow that has been cut out of a plane. This is the projection of an oriented
    /// <see cref="ArrowShape"/> onto a <see cref="Plane"/>.
    /// </summary>
    public interface IArrow : IPolygon
    {
        /// <summary>
        /// The computed arrow head length.
        /// </summary>
        double HeadLength { get; }

        /// <summary>
        /// The computed arrow head width.
        /// </summary>
        double HeadWidth { get; }

        /// <summary>
        /// The computed arrow shaft length.
        /// </summary>
        double ShaftLength { get; }

        /// <summary>
        /// The computed arrow shaft width.
        /// </summary>
        double ShaftWidth { get; }

        /// <summary>
        /// The computed amount that the arrow head and shaft regions overlap.
        /// </summary>
        double Overlap { get; }
    }
}
