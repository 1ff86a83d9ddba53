namespace OblaLio.UserInterface
{
    /// <summary>
    /// Describes the type of things we want to select.
    /// </summary>
    public enum SelectionMode
    {
        /// <summary>
        /// Allow selection of Blockables, components, bodies or geometries
        /// </summary>
        Blocking,

        /// <summary>
        /// Allow selection of bodies or geometries only
        /// </summary>
        Geometry
    }
}
