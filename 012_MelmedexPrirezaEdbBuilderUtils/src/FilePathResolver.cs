namespace Melmedex.Prireza.EdbBuilderUtils
{
    using System.Collections.Generic;
    using System.IO;

    /// <summary>
    /// Resolve file path in multiple parameters.
    /// </summary>
    public class FilePathResolver
    {
        /// <summary>
        /// Directories tried in list order after the current directory. The first match wins.
        /// </summary>
        public IList<string> SearchPaths { get; set; }

        public FilePathResolver()
        {
            SearchPaths = new List<string>();
        }

        /// <summary>
        /// Resovle a file path, return a empty string if it failed to resove it.
        /// </summary>
        /// <param name="fn">File name or relative path to be resolved.</param>
        /// <returns>The full path of given file name contained in given dir path.</returns>
        public string ResolveFilePath(string fn)
        {
            try
            {
                string absolutePath = Path.GetFullPath(fn);
                if (File.Exists(absolutePath) || Directory.Exists(absolutePath))
                {
                    Logger.Info(string.Format("Resolving file path \"{0}\" at \"{1}\"", fn, absolutePath), "");
                    return absolutePath;
                }

                foreach (string dir in SearchPaths)
                {
                    // When fn is already absolute, Path.Combine returns fn unchanged, so the
                    // search paths repeat the first check.
                    string combinedPath = Path.GetFullPath(Path.Combine(dir, fn));
                    if (File.Exists(combinedPath) || Directory.Exists(combinedPath))
                    {
                        Logger.Info(string.Format("Resolving file path \"{0}\" at \"{1}\"", fn, combinedPath), "");
                        return combinedPath;
                    }
                }
            }
            catch
            {
                // ignore exception
            }

            Logger.Warning(string.Format("Failed to resolve \"{0}\"", fn), "");
            // Failure is signalled by an empty string, not null or an exception.
            return "";
        }
    }
}
