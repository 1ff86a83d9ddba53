namespace ElectronicsDatabaseAddIn
{
    /// <summary>
    /// The import options of the ECAD open handlers, kept in the settings as ints.
    /// </summary>
    public static class EcadFileOptions
    {
        /// <summary>
        /// How an ECAD file is brought in: as layout geometry (design bodies) or as layer topology.
        /// </summary>
        public enum ImportMode
        {
            LayoutGeometry = 0,
            LayerTopology = 1,
        }

        /// <summary>
        /// How the solderballs of a layer topology import are modeled.
        /// </summary>
        public enum SolderballsMode
        {
            BoundingBox = 0,
            Cylinder = 1,
        }
    }
}
