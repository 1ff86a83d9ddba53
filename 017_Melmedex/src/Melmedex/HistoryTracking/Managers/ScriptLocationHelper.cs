using System.IO;
using OblaLio.UserInterface;

namespace Melmedex.HistoryTracking.Managers
{
    /// <summary>
    /// Helping class to find script locations.
    /// </summary>
    public static class ScriptLocationHelper
    {
        /// <summary>
        /// Gets the default location of comments which will be available in script editor.
        /// </summary>
        /// <returns>DirectoryInfo object pointing to expected locations of comments</returns>
        public static DirectoryInfo GetCommentsPath()
        {
            try
            {
                return
                    new DirectoryInfo(Path.Combine(OblaLio.UserSettings.Default.FileSettings.ScriptingFolder,
                                                   "FrameworkComments"));
            }
            catch (System.Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Gets the path to python standard language library.
        /// It can be used to provide intellisence in editor.
        /// </summary>
        /// <returns>DirectoryInfo object pointing to expected locations of library</returns>
        public static DirectoryInfo GetLibraryPath()
        {
            string runningPath = System.Windows.Forms.Application.ExecutablePath;
            string filename = Path.GetFileName(runningPath);

            DirectoryInfo parentDirectory = new FileInfo(runningPath).Directory;

            //special messy case if a user script is starting the python interpreter it needs to find the right library 
            const string DISCO = "Discovery.exe";
            // The name comparison is ordinal and case-sensitive, so any other casing of the
            // executable name goes straight to the configured folder.
            if (!string.IsNullOrEmpty(filename) && filename.Equals(DISCO))
            {
                if (parentDirectory != null)
                {
                    // A library shipped next to the executable wins over the configured IronPython
                    // folder.
                    string libraryFullPath = parentDirectory.FullName + @"\library\IronPython\Lib";
                    if (Directory.Exists(libraryFullPath))
                        return new DirectoryInfo(libraryFullPath);
                }

                // When running from a build output folder named Debug or Release, the library is
                // looked up under the build root instead.
                if (parentDirectory != null && (parentDirectory.Name.Equals("Debug") ||
                                                parentDirectory.Name.Equals("Release")))
                {
                    string path = OblaLio.BuildVersion.Instance.AWPRoot +
                                  @"\Discovery\Library\IronPython\Lib";
                    if (Directory.Exists(path))
                        return new DirectoryInfo(path);
                }
            }

            // Fallback for every other host, and whenever neither of the earlier folders exists.
            return new DirectoryInfo(Path.Combine(OblaLio.UserSettings.Default.FileSettings.IronPythonFolder, "Lib"));
        }

        public static DirectoryInfo GetSnippetsPath(int api)
        {
            // Runs on the main thread because it reads user settings and the current session.
            return ScriptHelper.ExecuteAllOnMainThread<DirectoryInfo>(() =>
                {
                    try
                    {
                        // For api 3 this gives ScriptingFolder\Snippets\V3; the user scripting
                        // folder wins when that folder exists.
                        DirectoryInfo snippetsPath = new DirectoryInfo(
                        Path.Combine(
                        new string[]{OblaLio.UserSettings.Default.FileSettings.ScriptingFolder, 
                                    "Snippets",
                                    string.Format("V{0}", api)}));
                        if (snippetsPath.Exists)
                            return snippetsPath;
                        snippetsPath = new DirectoryInfo(
                        Path.Combine(
                        new string[]{Session.Current.ScriptingContext.ExecutableFolder, 
                                    "Snippets",
                                    string.Format("V{0}", api)}));
                        // The executable-folder path is returned even when it does not exist, so
                        // callers must check Exists.
                        return snippetsPath;
                    }
                    catch
                    {
                        // Any failure, such as a missing session, returns null.
                        return null;
                    }

                });
        }

        /// <summary>
        /// Gets the path to UserBindings.xml.
        /// File has to be created manually
        /// </summary>
        /// <returns>FileInfo object pointing to expected location of bindings</returns>
        public static FileInfo GetBindingsFile()
        {
            try
            {
                string xmlPath = System.Environment.GetEnvironmentVariable("OblaLioScriptBinding");
                // An environment variable naming an existing file overrides the scripting folder;
                // an unset variable or a missing file is ignored.
                if (xmlPath != null && File.Exists(xmlPath))
                {
                    return new FileInfo(xmlPath);
                }
                FileInfo xmlFile = new FileInfo(Path.Combine(OblaLio.UserSettings.Default.FileSettings.ScriptingFolder, "UserBindings.xml"));
                // DefaultBindings.xml is returned without an existence check, so the result may
                // point to a missing file.
                if (!xmlFile.Exists)
                    xmlFile = new FileInfo(Path.Combine(OblaLio.UserSettings.Default.FileSettings.ScriptingFolder, "DefaultBindings.xml"));
                return xmlFile;
            }
            catch (System.Exception)
            {
                return null;
            }
        }
    }
}
