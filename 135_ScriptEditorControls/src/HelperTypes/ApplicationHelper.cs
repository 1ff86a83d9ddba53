using ActiproSoftware.Text.Languages.Python.Reflection;
using ActiproSoftware.Text.Languages.Python.Reflection.Implementation;
using ActiproSoftware.Text.Parsing;
using ActiproSoftware.Text.Parsing.Implementation;
using System;
using System.IO;

namespace ScriptEditorControls.HelperTypes
{
    /// <summary>
    /// Helper to handle application startup and shutdown.
    /// </summary>
    public static class ApplicationHelper
    {
        /// <summary>
        /// Releases the ambient parse request dispatcher when the application exits.
        /// </summary>
        public static void OnExit()
        {
            // Dispose of the ambient parse request dispatcher
            IParseRequestDispatcher parseRequestDispatcher = AmbientParseRequestDispatcherProvider.Dispatcher;
            // A null dispatcher means startup never ran or exit already ran, so calling this twice
            // is harmless.
            if (parseRequestDispatcher != null)
            {
                // Clear the ambient reference before disposing, so nothing picks up a dispatcher
                // that is being torn down.
                AmbientParseRequestDispatcherProvider.Dispatcher = null;
                // Disposing stops the background parsing work that OnStartup set going.
                parseRequestDispatcher.Dispose();
            }
        }

        /// <summary>
        /// Sets up the ambient parse request dispatcher and the Python package repository. This method should be run once on startup.
        /// </summary>
        public static void OnStartup()
        {
            // Set up an ambient parse request dispatcher to be used by the application...
            // this will asynchronously handle parse requests
            AmbientParseRequestDispatcherProvider.Dispatcher = new ThreadedParseRequestDispatcher();

            // Set up a package repository for any CPython-based packages used. This is similar to Python's site-packages.
            AmbientPackageRepositoryProvider.Repository = new FileBasedPackageRepository(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Melmedex\\ScriptEditor\\Package Repository"));
        }
    }
}
