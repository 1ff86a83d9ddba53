using System;
using System.Diagnostics;
using System.IO;

namespace OblaLio
{
    /// <summary>
    /// File path checks and clean-up the document loaders share.
    /// </summary>
    public static class PathHelper
    {
        /// <summary>
        /// True for a null, empty or blank path: no file was named.
        /// </summary>
        public static bool IsPathEmpty(string path)
        {
            return String.IsNullOrWhiteSpace(path);
        }

        /// <summary>
        /// True when both paths name the same file: compared as full paths, ignoring case as Windows does.
        /// Two empty paths are equal; an empty and a named one are not.
        /// </summary>
        public static bool EqualPaths(string path1, string path2)
        {
            if (IsPathEmpty(path1) || IsPathEmpty(path2))
                return IsPathEmpty(path1) && IsPathEmpty(path2);
            return String.Equals(Simplify(Path.GetFullPath(path1)), Simplify(Path.GetFullPath(path2)), StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Simplifies a path, getting rid of '.\' and '..\' parts; also works with network paths. A path that is
        /// not absolute is returned as it is.
        /// </summary>
        public static string Simplify(string path)
        {
            try
            {
                return new Uri(path).LocalPath;
            }
            catch (Exception ex)
            {
                Trace.WriteLine("PathSimplify: " + ex.Message);
                return path;
            }
        }
    }
}
