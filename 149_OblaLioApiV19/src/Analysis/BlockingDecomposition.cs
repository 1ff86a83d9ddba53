namespace OblaLio.Api.V19.Analysis
{
    /// <summary>
    /// Values are numbered explicitly and stored as such, so keep them unchanged. Load reads an
    /// external blocking file; None leaves the decomposition to the user.
    /// </summary>
    public enum BlockingDecomposition
    {
        /// <summary>
        /// Let Workbench determine Blocking Decomposition method.
        /// </summary>
        Automatic = 0,

        /// <summary>
        /// Use the Standard decomposition method.
        /// </summary>
        Standard = 1,

        /// <summary>
        /// Use the Aggressive decomposition method.
        /// </summary>
        Aggressive = 2,

        /// <summary>
        /// Use the Free Hex decomposition method.
        /// </summary>
        Free = 3,

        /// <summary>
        /// Use the Bounding Box decomposition method.
        /// </summary>
        BoundingBox = 4,

        /// <summary>
        /// Read in a .axdt blocking file.
        /// </summary>
        Load = 5,

        /// <summary>
        /// Do not add a blocking decomposition, user will provide it themselves.
        /// </summary>
        None = 6,

        /// <summary>
        /// Use the Cartesian decomposition method.
        /// </summary>
        Cartesian = 7
    }
}
