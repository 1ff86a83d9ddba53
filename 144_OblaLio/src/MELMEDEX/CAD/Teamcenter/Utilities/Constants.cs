/*
 * Works out file-system locations from environment variables and from the location of the running
 * assembly. These are an install root with fallbacks, the configuration XML path under an install
 * directory, and the plugin DLL path that Connection loads. The MELMEDEX constant picks between
 * two variants of folder and file name.
 */
using System;
using System.IO;
using System.Reflection;

namespace MELMEDEX.CAD.Teamcenter.Utilities
{
    public class Constants
    {
        public const Boolean MELMEDEX = false;

        internal static String TCPlugInPath = String.Empty;

        /// <summary>
        /// Falls back in order: TC_ROOT, then the parent of FMS_HOME, then the parent of TPR.
        /// Example: with TC_ROOT unset and FMS_HOME = C:\X\fms, the result is C:\X.
        /// </summary>
        public static String INSTALL_ROOT
        {
            get
            {
                String rootDir = TC_ROOT;
                if (String.IsNullOrEmpty(rootDir) && !String.IsNullOrEmpty(FMS_HOME))
                    rootDir = Directory.GetParent(FMS_HOME).FullName;

                //Client install, no TC_ROOT, FMS_HOME
                if (String.IsNullOrEmpty(rootDir) && !String.IsNullOrEmpty(PORTAL_ROOT))
                    rootDir = Directory.GetParent(PORTAL_ROOT).FullName;
                return rootDir;
            }
        }
        public static String TC_ROOT
        {
            get
            {
                return Environment.GetEnvironmentVariable("TC_ROOT");
            }
        }

        public static String PORTAL_ROOT
        {
            get
            {
                return Environment.GetEnvironmentVariable("TPR");
            }
        }

        public static String FMS_HOME
        {
            get
            {
                return Environment.GetEnvironmentVariable("FMS_HOME");
            }
        }

        public static String ConfigXMLPath(String installDir)
        {
            // With MELMEDEX false this gives installDir\install\configuration.xml.
            return Path.Combine(Path.Combine(installDir, (MELMEDEX) ? @"teamcenter\install" : @"install", "configuration.xml"));
        }

        /// <summary>
        /// Computed on first read and cached in TCPlugInPath: a Teamcenter subfolder beside the
        /// executing assembly, holding WBPlugInTC.dll while MELMEDEX is false.
        /// </summary>
        public static String PluginPath
        {
            get
            {
                if (String.IsNullOrEmpty(TCPlugInPath))
                {
                    TCPlugInPath = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "Teamcenter");
                    TCPlugInPath = Path.Combine(TCPlugInPath, (MELMEDEX) ? "WBPlugInTCA.dll" : "WBPlugInTC.dll");
                }
                return TCPlugInPath;
            }
        }
    }
}
