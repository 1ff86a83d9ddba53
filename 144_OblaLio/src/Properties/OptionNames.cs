namespace OblaLio.Properties
{
    /// <summary>
    /// Names of the UI commands that tool option panels create for options of their own.
    /// </summary>
    internal static class OptionNames
    {
        /// <summary>
        /// The move tool's choice of how a drag is projected: along the direction, along a
        /// trajectory, or radially.
        /// </summary>
        public const string DirectionProjection = "TransformOptionsDirectionProjection";
    }
}
