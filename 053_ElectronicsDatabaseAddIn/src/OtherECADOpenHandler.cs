namespace ElectronicsDatabaseAddIn
{
    /// <summary>
    /// The open handler for other ECAD files.
    /// </summary>
    public class OtherECADOpenHandler : EcadOpenHandler
    {
        /// <summary>
        /// Factory used for registration with the host, since the constructor is private.
        /// </summary>
        public static OtherECADOpenHandler Create()
        {
            return new OtherECADOpenHandler();
        }

        /// <summary>
        /// One handler covers several formats under a single filter name; every listed extension
        /// goes through the same import path.
        /// </summary>
        private OtherECADOpenHandler()
            : base(Properties.Resources.FileFilterNameOtherECAD, fileExtensions)
        {
        }

        // The list of file extensions we can open.
        private static readonly string[] fileExtensions = { "anf", "tgz", "xml", "cvg", "gds", "sf", "strm" };
    }
}
