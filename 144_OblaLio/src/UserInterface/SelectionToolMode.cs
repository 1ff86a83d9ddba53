namespace OblaLio.UserInterface
{
    public enum SelectionToolMode
    {
        /// <summary>
        /// The normal mode, where components or geometries are directly selected.
        /// </summary>
        Normal,

        /// <summary>
        /// The tool switches into a mode where components are selected, rather than
        /// geometries.
        /// </summary>
        SelectComponents,
        /// <summary>
        /// Mode for the legacy 2D pull.
        /// </summary>
        LegacyPull2D
    }
}
