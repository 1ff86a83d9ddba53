/*
 * Locates the product install folders from the AWP_ROOT222 environment variable and prepares the
 * process to use them. The static constructor runs once, before the first use of any member, and
 * installs an assembly resolver that loads interop and Ans assemblies from those folders and
 * caches them by full name. Initialize then appends the framework folder to PATH and starts the
 * Ans COM layer, and Uninitialize shuts it down. The folder properties return null when the
 * variable is unset or the subfolder is missing, and both license checks are cached after their
 * first call.
 */
using System.Diagnostics;
using System.Reflection;
using RenbeNo;
using Ans.ComponentSystem.Interop;
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.IO;
using System.Collections.Generic;
using OblaLio.Api.V23;

namespace SyreNor
{
    internal static class MelmedexEnvironment
    {
        /// <summary>
        /// Because this runs only once, the variable must be set before the class is first touched;
        /// if the aisol folder is missing no resolver is registered, and setting the variable later
        /// has no effect.
        /// </summary>
        static MelmedexEnvironment()
        {
            string aisolFolder = AisolFolder;
            if (string.IsNullOrEmpty(aisolFolder))
            {
                return;
            }

            // Shared by every call of the handler below and keyed by the full requested name, so
            // requests that differ only in version or key get separate entries; a lock guards it
            // because the handler may run on several threads at once.
            Dictionary<string, Assembly> nameToAssembly = new Dictionary<string, Assembly>();

            AppDomain.CurrentDomain.AssemblyResolve +=
                (sender, args) =>
                {
                    string assemblyName = args.Name;
                    AssemblyName parsedAssemblyName = new AssemblyName(assemblyName);

                    string shortName = parsedAssemblyName.Name;

                    if (shortName.StartsWith("Melmedex.Common.Interop"))
                    {
                        Assembly assembly;
                        // Only names containing 222 are loaded from disk. Other
                        // Melmedex.Common.Interop requests that are not already cached return null,
                        // which leaves normal failure behaviour in place.
                        lock (nameToAssembly)
                        if (!nameToAssembly.TryGetValue(assemblyName, out assembly) && shortName.Contains("222"))
                        {
                            string fileName = Path.Combine(aisolFolder, $"{shortName}.dll");
                            assembly = Assembly.LoadFile(fileName);
                            nameToAssembly[assemblyName] = assembly;
                        }
                        return assembly;
                    }
                    else if (shortName.StartsWith("Ans."))
                    {
                        // Ans assemblies are handled only for version 22.2; a request with no
                        // version or with any other major or minor number returns null, so this
                        // handler does not supply it.
                        Version version = parsedAssemblyName.Version;
                        if (version == null || version.Major != 22 || version.Minor != 2)
                        {
                            return null;
                        }

                        Assembly assembly;
                        lock (nameToAssembly)
                        if (!nameToAssembly.TryGetValue(assemblyName, out assembly))
                        {
                            // Looks in the framework folder first, or in the aisol folder when the
                            // framework folder is missing, then falls back to the aisol folder; a
                            // file found in neither place yields null and nothing is cached, so a
                            // later request checks the disk again.
                            string fileName = Path.Combine(FrameworkFolder ?? aisolFolder, $"{shortName}.dll");
                            if (!File.Exists(fileName))
                            {
                                fileName = Path.Combine(AisolFolder, $"{shortName}.dll");
                            }
                            if (!File.Exists(fileName))
                            {
                                return null;
                            }
                            assembly = Assembly.LoadFile(fileName);
                            nameToAssembly[assemblyName] = assembly;
                        }
                        return assembly;
                    }

                    return null;
                };
        }

        /// <summary>
        /// Returns false without touching PATH when the framework folder is missing. PATH is
        /// changed for this process only, which lets native libraries in the framework folder be
        /// found; each call appends another copy of the folder.
        /// </summary>
        public static bool Initialize()
        {
            // Add environment variables
            string frameworkFolder = FrameworkFolder;
            if (string.IsNullOrEmpty(frameworkFolder))
            {
                return false;
            }

            var path = Environment.GetEnvironmentVariable("PATH");
            path = $"{path};{frameworkFolder}";

            Environment.SetEnvironmentVariable("PATH", path);

            try
            {
                // A failed HRESULT becomes an exception here, which is traced and turned into a
                // false result instead of propagating.
                Marshal.ThrowExceptionForHR((int)MiniCom.AnsCoInitialize(IntPtr.Zero));
            }
            catch (Exception ex)
            {
                Trace.WriteLine(ex.Message);
                Trace.WriteLine(ex.StackTrace);
                return false;
            }

            return true;
        }

        public static void Uninitialize()
        {
            Marshal.ThrowExceptionForHR((int)MiniCom.AnsCoUninitialize());
        }

        /// <summary>
        /// Returns the raw variable value, or null when it is unset or empty, without checking that
        /// the folder exists.
        /// </summary>
        public static string InstallFolder
        {
            get
            {
                string melmedexInstallFolder = Environment.GetEnvironmentVariable(AWP_ROOT);
                if (string.IsNullOrEmpty(melmedexInstallFolder))
                {
                    return null;
                }

                return melmedexInstallFolder;
            }
        }

        /// <summary>
        /// Framework\bin\Win64 under the install root, or null when the variable is unset or that
        /// folder does not exist; the two properties below follow the same pattern.
        /// </summary>
        public static string FrameworkFolder
        {
            get
            {
                string melmedexInstallFolder = Environment.GetEnvironmentVariable(AWP_ROOT);
                if (string.IsNullOrEmpty(melmedexInstallFolder))
                {
                    return null;
                }
                string candidateFolder = Path.Combine(melmedexInstallFolder, "Framework\\bin\\Win64");
                if (!Directory.Exists(candidateFolder))
                {
                    return null;
                }
                return candidateFolder;
            }
        }

        public static string AisolFolder
        {
            get
            {
                string melmedexInstallFolder = Environment.GetEnvironmentVariable(AWP_ROOT);
                if (string.IsNullOrEmpty(melmedexInstallFolder))
                {
                    return null;
                }
                string candidateFolder = Path.Combine(melmedexInstallFolder, "aisol\\bin\\winx64");
                if (!Directory.Exists(candidateFolder))
                {
                    return null;
                }
                return candidateFolder;
            }
        }

        public static string AIMFolder
        {
            get
            {
                string melmedexInstallFolder = Environment.GetEnvironmentVariable(AWP_ROOT);
                if (string.IsNullOrEmpty(melmedexInstallFolder))
                {
                    return null;
                }
                string candidateFolder = Path.Combine(melmedexInstallFolder, "Addins\\AIM");
                if (!Directory.Exists(candidateFolder))
                {
                    return null;
                }
                return candidateFolder;
            }
        }

        /// <summary>
        /// The file is not checked for existence, and Path.Combine throws ArgumentNullException
        /// when FrameworkFolder is null.
        /// </summary>
        public static string WorkbenchPath => Path.Combine(FrameworkFolder, "runWB2.exe");

        // Custom checks for licensing features
        static bool? discoveryLiveEnabled = null;
        /// <summary>
        /// The license is checked on the first read and the answer is kept in the nullable field
        /// for the rest of the process, so a license gained or lost later is not seen; the property
        /// below works the same way.
        /// </summary>
        public static bool IsDiscoveryLiveActive
        {
            get
            {
                if (discoveryLiveEnabled != null)
                {
                    return (bool)discoveryLiveEnabled;
                }
                else
                {
                    discoveryLiveEnabled = Application.CheckLicense("DiscoveryLive");
                    return (bool)discoveryLiveEnabled;
                }
            }
        }

        static bool? pelravexEnabled = null;
        public static bool IsPELRAVEXActive
        {
            get
            {
                if (pelravexEnabled != null)
                {
                    return (bool)pelravexEnabled;
                }
                else
                {
                    pelravexEnabled = Application.CheckLicense("PELRAVEX");
                    return (bool)pelravexEnabled;
                }
            }
        }

        /// <summary>
        /// Static field initializers run before the static constructor body, so this name is
        /// already set when the constructor reads AisolFolder.
        /// </summary>
        private static string AWP_ROOT = "AWP_ROOT222";
    }
}
