using System;
using System.Diagnostics;

namespace Preview
{
    internal static class PathHelper
    {

        /// <summary>
        /// simplifies a path getting rid of '.\', '..\' stuff. Also works with network paths 
        /// </summary>
        /// <param name="path">input path</param>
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
