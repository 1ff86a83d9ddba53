namespace OblaLio.UserInterface
{
    /// <summary>
    /// The dimension types associated to TrackHandle.
    /// </summary>
    internal enum TrackHandleUIDimensionType
    {
        /// <summary>
        /// Whether the track handle dimension is shown as a percentage or a length.
        /// </summary>
        Percentage,
        Length,
        // A dimension on geometry of its own, not measured along the track (144 Tool).
        CustomGeometry,
        // The extrusion dimension's spelling of Percentage (144 ExtrusionDimension).
        Percent = Percentage
    }
}
