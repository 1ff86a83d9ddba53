using System.IO;

namespace OblaLio.Api.V19.Internal
{
    /// <summary>
    /// Helpers for the script files the API is asked to run.
    /// </summary>
    internal static class ScriptUtils
    {
        /// <summary>
        /// The script file's full path: surrounding blanks and quotes are dropped, environment
        /// variables expanded, and a relative name taken from the current directory.
        /// </summary>
        public static string GetNormalizedInputFile(string filename)
        {
            string name = System.Environment.ExpandEnvironmentVariables(filename.Trim().Trim('"'));
            return Path.GetFullPath(name);
        }
    }
}
