namespace OblaLio.UserInterface
{
    /// <summary>
    /// The mode of the pull tool, this is stored in the feature.
    /// </summary>
    internal enum PullSelectMode
    {
        /// <summary>
        /// None means no pull select mode.
        /// </summary>
        None,
        Direction,
        SelectDirection,
        Rotate,
        SelectRotate,
        Sweep,
        Draft,
        /// <summary>
        /// UpTo pulls up to a target.
        /// </summary>
        UpTo,
        Scale,
        // The base point position pick of an enclosure edit; Default is the plain selection (None).
        Position,
        Default = None
    }
}
