using System;
using System.IO;

namespace OblaLio.Scripting.Helpers
{
    /// <summary>
    /// Contains helper functions for finding script related items
    /// </summary>
    public static class ScriptLocationHelper
    {
        /// <summary>
        /// Gets the directory path of the comments folder for the Framework
        /// </summary>
        /// <returns>The <see cref="DirectoryInfo"/> containing the Framework Comments path</returns>
        public static DirectoryInfo GetCommentsPath()
        {
            try
            {
                // Any failure reading the setting or combining the path ends in null rather than
                // an exception.
                string stubComments = Path.Combine(UserSettings.Default.FileSettings.ScriptingFolder, "FrameworkComments");
                return new DirectoryInfo(stubComments);
            }
            catch (Exception)
            {
                // Callers must handle null; the folder is not checked for existence here.
                return null;
            }
        }


        /// <summary>
        /// Gets the directory path of the IronPython Library
        /// </summary>
        /// <returns>The <see cref="DirectoryInfo"/> containing the IronPython Library path</returns>
        public static DirectoryInfo GetLibraryPath()
        {
            // No try/catch here, unlike the other helpers, so a bad IronPython folder setting
            // throws to the caller.
            return new DirectoryInfo(Path.Combine(UserSettings.Default.FileSettings.IronPythonFolder, "Lib"));
        }

        /// <summary>
        /// Gets the directory path of the Snippets folder for the specified API level
        /// </summary>
        /// <param name="api">The API level corresponding to the desired snippet set</param>
        /// <returns>The <see cref="DirectoryInfo"/> pointing to the folder containing the stubs for the specified API, or <see langword="null"/> if
        /// the path cannot be determined</returns>
        public static DirectoryInfo GetSnippetsPath(int api)
        {
            DirectoryInfo stubs = null;
            try
            {
                string scriptingFolder = UserSettings.Default.FileSettings.ScriptingFolder;
                // For api 21 the result is <ScriptingFolder>\Snippets\V21.
                stubs = new DirectoryInfo(Path.Combine(scriptingFolder, "Snippets", string.Format("V{0}", api)));
                if (stubs.Exists)
                {
                    return stubs;
                }

                // If we didn't find the stubs folder in the scripting folder, try in the app root
                stubs = new DirectoryInfo(Path.Combine(OblaLio.Application.ExecutableFolder, "Snippets", string.Format("V{0}", api)));
                // This fallback is returned even when it does not exist, so callers still need to
                // check Exists.
                return stubs;
            }
            catch (Exception)
            {
                // Null only when the path cannot be built, not when the folder is missing.
                return null;
            }
        }

        /// <summary>
        /// Gets the file path of the bindings file
        /// </summary>
        /// <returns>The <see cref="FileInfo"/> containing the file path of the connect bindings file</returns>
        public static FileInfo GetBindingsFile()
        {
            try
            {
                // Check to see if a user bindings were saved and use that instead
                string userBindings = Path.Combine(UserSettings.Default.FileSettings.ScriptingFolder, "UserBindings.xml");
                var bindings = new FileInfo(userBindings);
                // A saved UserBindings.xml takes precedence; DefaultBindings.xml in the same
                // folder is the fallback.
                if (!bindings.Exists)
                {
                    string bindingsFile = Path.Combine(UserSettings.Default.FileSettings.ScriptingFolder, "DefaultBindings.xml");
                    bindings = new FileInfo(bindingsFile);
                }
                // The default file is returned without an existence check, so it may not exist.
                return bindings;
            }
            catch (Exception)
            {
                // Null when the scripting folder setting cannot be read or combined into a path.
                return null;
            }
        }
    }
}
