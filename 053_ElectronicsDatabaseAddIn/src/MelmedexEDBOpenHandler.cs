namespace ElectronicsDatabaseAddIn
{
    /// <summary>
    /// The open handler for MELMEDEX EDB (Pro) .def files.
    /// </summary>
    public class MelmedexEDBOpenHandler : EcadOpenHandler
    {
        /// <summary>
        /// Factory used for registration with the host, since the constructor is private.
        /// </summary>
        public static MelmedexEDBOpenHandler Create()
        {
            return new MelmedexEDBOpenHandler();
        }

        /// <summary>
        /// Reads the filter name and extensions; the extensions are passed without a leading dot.
        /// </summary>
        private MelmedexEDBOpenHandler()
            : base(Properties.Resources.FileFilterNameEDB, fileExtensions)
        {
        }

        // The list of file extensions we can open.
        private static readonly string[] fileExtensions = { "def" };
    }
}
