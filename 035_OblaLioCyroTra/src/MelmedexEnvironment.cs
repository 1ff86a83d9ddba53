/*
 * Installs an AssemblyResolve handler from the static constructor and, through Initialize, adds
 * installation folders to the process PATH. The handler loads certain interop assemblies from the
 * aisol folder, and version-matched "Ans." assemblies from the framework folder. Both folders hang
 * off the installation root that BuildVersion reports. Each folder property returns null when its
 * directory is absent, and every caller treats null as "not available". Any access to a static
 * member runs the static constructor first, so calling Initialize always registers the resolver
 * before PATH is changed.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;

namespace OblaLio.CyroTra
{
    public static class MelmedexEnvironment
    {
        #region Static Initializer
        /// <summary>
        /// Static Constructor 
        /// </summary>
        static MelmedexEnvironment()
        {
            Trace.WriteLine($"Intializing the Melmedex Environment (Assembly Resolver)...");
            // Cache loaded assemblies so each one is loaded only once
            var nameToAssembly = new System.Collections.Concurrent.ConcurrentDictionary<string, Assembly>();

            // The runtime raises this event only after normal probing has failed; returning null
            // lets that failure go ahead.
            AppDomain.CurrentDomain.AssemblyResolve += (sender, eventArgs) =>
            {

                string fullName = eventArgs.Name;
                AssemblyName requestingAssemblyName = new AssemblyName(fullName);
                string name = requestingAssemblyName.Name;
                // This branch is tested first, so "Ans.ModelManager.Interop..." requests are
                // served from the aisol folder with no version check, even though they also start
                // with "Ans.".
                if (name.StartsWith("Melmedex.Common.Interop") || name.StartsWith("Ans.ModelManager.Interop") || name.StartsWith("Melmedex.ModelManager.Contracts"))
                {
                    Assembly assembly;

                    if (nameToAssembly.TryGetValue(fullName, out assembly))
                    {
                        Trace.WriteLine($"... Already loaded");
                        return assembly;
                    }

                    if (String.IsNullOrEmpty(AisolFolder))
                    {
                        return null;
                    }

                    // Only the simple name picks the file, so every requested version of one name
                    // maps to the same DLL path.
                    string assemblyPath = Path.Combine(AisolFolder, name + ".dll");
                    Trace.WriteLine($"... Loading (AMM1): {assemblyPath}");
                    // As in the framework branch, a missing file returns null instead of throwing.
                    if (!File.Exists(assemblyPath))
                    {
                        return null;
                    }
                    // The cache is written only after a successful load, so a missing folder or
                    // file is looked up again on the next request.
                    assembly = Assembly.LoadFile(assemblyPath);
                    nameToAssembly[fullName] = assembly;
                    return assembly;

                }
                else if (name.StartsWith("Ans."))
                {

                    Version version = requestingAssemblyName.Version;
                    if (version == null || version.Major != BuildVersion.Instance.MelmedexMajor || version.Minor != BuildVersion.Instance.MelmedexMajorRevision)
                        return null;

                    Trace.WriteLine($"AssemblyResolve (Melmedex {BuildVersion.Instance.MelmedexShortVersionString}): {fullName}");
                    Assembly assembly;

                    if (nameToAssembly.TryGetValue(fullName, out assembly))
                    {
                        Trace.WriteLine($"... Already loaded");
                        return assembly;
                    }

                    if (String.IsNullOrEmpty(FrameworkFolder))
                    {
                        return null;
                    }

                    var assemblyPath = Path.Combine(FrameworkFolder, name + ".dll");
                    Trace.WriteLine($"... Loading (AMM2): {assemblyPath}");

                    if (File.Exists(assemblyPath))
                    {
                        Trace.WriteLine($"{assemblyPath} exists, trying to load (AMM2).");
                        assembly = Assembly.LoadFile(assemblyPath);
                        nameToAssembly[fullName] = assembly;
                    }
                    else
                    {
                        Trace.WriteLine($"... Didn't load: {assemblyPath}");
                        return null;
                    }
                    return assembly;
                    }
                    return null;
                };
        }

        public static void Initialize()
        {
            SetPATHDependencies();
        }
        #endregion
        #region Dependency Paths

        /// <summary>
        /// Only a non-empty root is cached. An empty or null AWPRoot is queried again on every
        /// access and comes back as null.
        /// </summary>
        private static string MELMEDEXInstallDir
        {
            get
            {
                if (!String.IsNullOrEmpty(_cachedMelmedexIntallDirectory))
                    return _cachedMelmedexIntallDirectory;
                _cachedMelmedexIntallDirectory = BuildVersion.Instance.AWPRoot;
                if (!String.IsNullOrEmpty(_cachedMelmedexIntallDirectory))
                {
                    return _cachedMelmedexIntallDirectory;
                }
                return null;
            }
        }
        private static string _cachedMelmedexIntallDirectory;

        private static string FrameworkFolder
        {
            get
            {
                if (String.IsNullOrEmpty(MELMEDEXInstallDir))
                {
                    return null;
                }

                // The sub-path is fixed and uses Windows separators. The property yields null
                // unless the directory exists at call time, and it rechecks the disk on every
                // read.
                var result = Path.Combine(MELMEDEXInstallDir, @"Framework\bin\Win64");
                return Directory.Exists(result) ? result : null;
            }
        }

        private static string Qt5Folder
        {
            get
            {
                if (String.IsNullOrEmpty(MELMEDEXInstallDir))
                {
                    return null;
                }

                string result = Path.Combine(MELMEDEXInstallDir, @"tp\qt_fw\5.5.1\Win64\bin");
                return Directory.Exists(result) ? result : null;
            }
        }

        private static string AisolFolder
        {
            get
            {
                if (String.IsNullOrEmpty(MELMEDEXInstallDir))
                {
                    return null;
                }

                string aisolFolder = Path.Combine(MELMEDEXInstallDir, @"aisol\bin\winx64");
                return Directory.Exists(aisolFolder) ? aisolFolder : null;
            }
        }

        #endregion
        #region PATH Environment Variable Setting

        /// <summary>
        /// Fails without touching PATH when the framework folder is missing. It also fails when
        /// running as a Service without the Qt5 folder. Elsewhere Qt5 is optional. Initialize
        /// discards the result.
        /// </summary>
        private static bool SetPATHDependencies()
        {
            // .Net code
            string additionalPath = FrameworkFolder;

            if (String.IsNullOrEmpty(additionalPath))
            {
                return false;
            }

            //Native code.
            string qt5Folder = Qt5Folder;
            if (RuntimeHelper.Current == RuntimeEnvironment.Service && String.IsNullOrEmpty(qt5Folder))
            {
                return false;
            }

            // Add AWP to PATH of the process environment
            string pathVariable = Environment.GetEnvironmentVariable("PATH");

            // Folders are appended, so existing PATH entries keep priority. The ContainsPath check
            // keeps repeated calls from adding duplicates.
            if (!PathHelper.ContainsPath(pathVariable, additionalPath))
            {
                // If PATH is unset, the null value concatenates as an empty string, leaving the
                // separator first.
                pathVariable = pathVariable + Path.PathSeparator + additionalPath;
                Environment.SetEnvironmentVariable("PATH", pathVariable);
            }

            // The check runs against the already-extended value, so both folders are compared with
            // the PATH just written.
            if (!String.IsNullOrEmpty(qt5Folder) &&
                !PathHelper.ContainsPath(pathVariable, qt5Folder))
            {
                pathVariable = pathVariable + Path.PathSeparator + qt5Folder;
                Environment.SetEnvironmentVariable("PATH", pathVariable);
            }

            return true;
        }

        #endregion

        #region AIS Environment State

        /// <summary>
        /// Return true if the Melmedex installation has the Melmedex Interop binaries available.
        /// </summary>
        public static bool IsWorkbenchInstalled
        {
            get
            {
                var interopExists = false;

                if (!String.IsNullOrEmpty(AisolFolder))
                {
                    
                    // Returns true as soon as at least one DLL name matches the pattern, such as
                    // "Melmedex.Common.Interop.21.dll".
                    if (Directory.GetFiles(AisolFolder, "*.dll")
                        .Where(path => Regex.IsMatch(Path.GetFileName(path), @"^Melmedex.Common.Interop.[0-9]*.dll|Ans.ModelManager.Interop.[0-9]*.dll")).Any())
                    {
                        interopExists = true;
                    }
                }

                return interopExists;
            }
        }

        /// <summary>
        /// Requires both the interop binaries on disk and a license that reports Melmedex.
        /// </summary>
        public static bool IsPELRAVEXEnvironment => IsWorkbenchInstalled && License.Instance.IsMelmedex;

        #endregion
    }


}
