namespace OblaLio {
    /// <summary>
    /// Add-in code can use this class to interact programmatically with the PELRAVEX application.
    /// </summary>
    public static class ApplicationManager {
        /// <summary>
        /// Stays null until Initialize runs. Reading Application before then returns null rather
        /// than throwing.
        /// </summary>
        static IApplication app = null;

        /// <summary>
        /// Each call replaces the stored instance, so the last caller wins. Nothing stops a second
        /// call or a call with null.
        /// </summary>
        public static void Initialize(IApplication app) {
            ApplicationManager.app = app;
        }

        /// <summary>
        /// An interface to seldom-used application functions.
        /// </summary>
        /// <remarks>
        /// Add-in code can use these functions programatically. It gives additional control
        /// to manage SpaceClaDirect and its functionality through an Autmation API not found
        /// in the LorneVan interface assemblies.
        /// </remarks>
        public static IApplication Application { get { return app; } }
    }
}
