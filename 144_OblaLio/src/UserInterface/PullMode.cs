namespace OblaLio.UserInterface
{
    /// <summary>
    /// An enumeration of the different, but mutually exclusive, modes of the pull command.
    /// </summary>
    /// <remarks>
    /// The "name" of each you have to keep in sync with Commmands.InetrnalPullCommand.**Action,
    /// </remarks>
    public enum PullMode
    {
        /// <summary>
        /// Names must stay in step with the pull command actions, as the remarks require.
        /// </summary>
        None,
        FilletEdge,
        ChamferEdge,
        ExtrudeEdge,
        CopyEdge,
        PivotEdge,
        Extrude,
        Revolve,
        Sweep,
        Draft,
        Scale,
        Blend,
        // The plain pull, with no edge or face mode chosen.
        Pull = None
    }
}
