using System;
using System.IO;

namespace OblaLio
{
    /// <summary>
    /// File path checks as the program makes them: Windows paths, compared without regard to case.
    /// </summary>
    public static class PathHelper
    {
        /// <summary>
        /// A null, empty or blank path names no file (a document never saved has one).
        /// </summary>
        public static bool IsPathEmpty(string path)
        {
            return string.IsNullOrWhiteSpace(path);
        }

        /// <summary>
        /// True when both paths name the same file once simplified, or both are empty.
        /// </summary>
        public static bool EqualPaths(string path1, string path2)
        {
            if (IsPathEmpty(path1) || IsPathEmpty(path2))
                return IsPathEmpty(path1) && IsPathEmpty(path2);
            return string.Equals(Simplify(path1), Simplify(path2), StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// True when a search path list (folders separated by the path separator, as in PATH) holds the
        /// folder, compared as EqualPaths compares.
        /// </summary>
        public static bool ContainsPath(string pathList, string path)
        {
            if (string.IsNullOrEmpty(pathList))
                return false;
            foreach (string entry in pathList.Split(Path.PathSeparator))
            {
                if (!IsPathEmpty(entry) && EqualPaths(entry.Trim(), path))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// A rooted path without its '.\' and '..\' steps; a relative or invalid path is returned
        /// as it is.
        /// </summary>
        public static string Simplify(string path)
        {
            try
            {
                return Path.IsPathRooted(path) ? Path.GetFullPath(path) : path;
            }
            catch (Exception)
            {
                return path;
            }
        }

        /// <summary>
        /// True for an absolute http or https address, such as a file opened from the web.
        /// </summary>
        public static bool IsHttpUrl(string path)
        {
            Uri uri;
            return !string.IsNullOrEmpty(path) && Uri.TryCreate(path, UriKind.Absolute, out uri)
                && (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps);
        }

        /// <summary>
        /// True for a mail address written as a mailto URL ("mailto:support@example.com").
        /// </summary>
        public static bool IsMailToUrl(string path)
        {
            Uri uri;
            return !string.IsNullOrEmpty(path) && Uri.TryCreate(path, UriKind.Absolute, out uri)
                && uri.Scheme == Uri.UriSchemeMailto;
        }

        /// <summary>
        /// True for an address written as a file URL ("file:///C:/a.chm"); a plain path is not one.
        /// </summary>
        public static bool IsFileUrl(string path)
        {
            Uri uri;
            return !string.IsNullOrEmpty(path) && path.StartsWith(Uri.UriSchemeFile + ":", StringComparison.OrdinalIgnoreCase)
                && Uri.TryCreate(path, UriKind.Absolute, out uri) && uri.IsFile;
        }

        /// <summary>
        /// The file name without its folder and extension ("C:\a\b.scdoc" gives "b").
        /// </summary>
        public static string GetFileNameWithoutExtension(string path)
        {
            return Path.GetFileNameWithoutExtension(path);
        }

        /// <summary>
        /// The path without its extension, folder kept ("C:\a\b.x_t" gives "C:\a\b").
        /// </summary>
        public static string StripExtension(string path)
        {
            return Path.ChangeExtension(path, null);
        }

        /// <summary>
        /// The path with its extension replaced by (or given) the one passed, with or without its dot.
        /// </summary>
        public static string ChangeExtension(string path, string extension)
        {
            return Path.ChangeExtension(path, extension);
        }

        /// <summary>
        /// The path that leads from the folder fromFolder to the folder toFolder, by their common part
        /// ("C:\a\b" to "C:\a\c\d" gives "..\c\d"; to itself gives ""). Folders on different roots
        /// share no part: toFolder is returned as it is.
        /// </summary>
        public static string GetRelativePath(string fromFolder, string toFolder)
        {
            char[] separators = { Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar, '\\', '/' };
            string[] from = Simplify(fromFolder).Split(separators, StringSplitOptions.RemoveEmptyEntries);
            string[] to = Simplify(toFolder).Split(separators, StringSplitOptions.RemoveEmptyEntries);

            string root = Path.GetPathRoot(fromFolder);
            if (!string.Equals(root, Path.GetPathRoot(toFolder), StringComparison.OrdinalIgnoreCase))
                return toFolder;

            int common = 0;
            while (common < from.Length && common < to.Length &&
                string.Equals(from[common], to[common], StringComparison.OrdinalIgnoreCase))
                common++;
            // A drive written as the first step ("C:") is the root when the system does not see one.
            if (common == 0 && string.IsNullOrEmpty(root))
                return toFolder;

            var steps = new System.Collections.Generic.List<string>();
            for (int i = common; i < from.Length; i++)
                steps.Add("..");
            for (int i = common; i < to.Length; i++)
                steps.Add(to[i]);
            return string.Join("\\", steps);
        }

        /// <summary>
        /// The folder reached from folder by the relative path (as GetRelativePath gives it), its '..'
        /// steps resolved; a rooted relativePath is returned as it is.
        /// </summary>
        public static string ApplyRelativePath(string folder, string relativePath)
        {
            if (string.IsNullOrEmpty(relativePath))
                return folder;
            return Simplify(Path.Combine(folder, relativePath));
        }

        /// <summary>
        /// A new file name in the user's temporary folder with the modeler's text extension (".sat"); the file is
        /// not created.
        /// </summary>
        public static string GetTempAcisFileName()
        {
            return Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".sat");
        }

        /// <summary>
        /// The name with every character that a file name may not hold removed.
        /// </summary>
        public static string GetValidFileName(this string name)
        {
            foreach (char c in Path.GetInvalidFileNameChars())
                name = name.Replace(c.ToString(), string.Empty);
            return name;
        }
    }
}
