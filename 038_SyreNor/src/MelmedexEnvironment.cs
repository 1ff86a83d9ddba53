/*
 * Finds the install tree named by the AWP_ROOT231 environment variable and prepares the process to
 * use it. The static constructor hooks AssemblyResolve so that Melmedex.Common.Interop and Ans.*
 * assemblies of version 23.1 are loaded from the aisol or framework binary folders and cached by
 * full name. Initialize then appends the framework folder to PATH and calls AnsCoInitialize, and
 * Uninitialize calls AnsCoUninitialize. The folder properties read the variable again on every
 * access, while the two license flags are checked once and then cached.
 */
using System;
using System.IO;
using System.Reflection;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.InteropServices;
using Ans.ComponentSystem.Interop;


namespace SyreNor
{
    internal static class MelmedexEnvironment
    {
        /// <summary>
        /// Name of the environment variable that holds the install root; each folder property reads
        /// it on every access, so changing the variable at run time changes their results.
        /// </summary>
        static string AWP_ROOT = "AWP_ROOT231";

        /// <summary>
        /// Runs once, before the first use of any member of this class, so the resolver is already
        /// in place when Initialize runs. If the variable is unset or the aisol folder is absent,
        /// no resolver is added and assemblies resolve by the default rules only.
        /// </summary>
        static MelmedexEnvironment()
        {
            string aisolFolder = AisolFolder;
            if (string.IsNullOrEmpty(aisolFolder))
            {
                return;
            }

            // Cache keyed by the full requested name, including version, so each distinct request
            // is loaded from disk at most once; the handler captures it, so it lives as long as
            // the handler.
            var nameToAssembly = new Dictionary<string, System.Reflection.Assembly>();

            AppDomain.CurrentDomain.AssemblyResolve += delegate (object sender, ResolveEventArgs args)
            {
                var name = args.Name;
                var assemblyName = new System.Reflection.AssemblyName(name);
                var simpleName = assemblyName.Name;
                System.Reflection.Assembly assembly; 

                if (simpleName.StartsWith("Melmedex.Common.Interop"))
                {
                    // A cached entry is returned as is; an uncached interop name without "231"
                    // leaves assembly null, so the handler declines the request.
                    if (!nameToAssembly.TryGetValue(name, out assembly) && simpleName.Contains("231"))
                    {
                        assembly = System.Reflection.Assembly.LoadFile(Path.Combine(aisolFolder, simpleName + ".dll"));
                        nameToAssembly[name] = assembly;
                    }
                    return assembly;
                }

                if (!simpleName.StartsWith("Ans."))
                {
                    return null;
                }

                var version = assemblyName.Version;
                // Only version 23.1 is served; a request for an Ans. assembly of version 22.2, for
                // example, gets null here even if a file of that name exists.
                if (version == null || version.Major != 23 || version.Minor != 1)
                {
                    return null;
                }

                if (!nameToAssembly.TryGetValue(name, out assembly))
                {
                    // The framework folder is tried first and then the aisol folder; when
                    // FrameworkFolder is null, the first path already points into the aisol
                    // folder.
                    string dllToLoad = Path.Combine(FrameworkFolder ?? aisolFolder, simpleName + ".dll");
                    if (!File.Exists(dllToLoad))
                    {
                        dllToLoad = Path.Combine(AisolFolder, simpleName + ".dll");
                    }
                    if (!File.Exists(dllToLoad))
                    {
                        return null;
                    }
                    assembly = System.Reflection.Assembly.LoadFile(dllToLoad);
                    nameToAssembly[name] = assembly;
                }
                return assembly;
            };
        }

        /// <summary>
        /// Returns false without touching PATH when the framework folder is missing, and returns
        /// false after tracing the message and stack when AnsCoInitialize reports a failure
        /// HRESULT. Each call appends the folder to PATH again.
        /// </summary>
        public static bool Initialize()
        {
            string fxDir = FrameworkFolder;
            if (string.IsNullOrEmpty(fxDir))
            {
                return false;
            }

            // Add framework folder to PATH
            string path = Environment.GetEnvironmentVariable("PATH");
            // Appending puts the folder last in the search order, so native DLLs there become
            // loadable, but folders already on PATH are still searched first.
            path += ";" + fxDir;
            Environment.SetEnvironmentVariable("PATH", path);

            try
            {
                // ThrowExceptionForHR throws only for a failure HRESULT, which sends a failed call
                // into the catch below.
                Marshal.ThrowExceptionForHR((int)MiniCom.AnsCoInitialize(IntPtr.Zero));
            }
            catch (Exception e)
            {
                Trace.WriteLine(e.Message);
                Trace.WriteLine(e.StackTrace);
                return false;
            }

            return true;
        }

        public static void Uninitialize()
        {
            Marshal.ThrowExceptionForHR((int)MiniCom.AnsCoUninitialize());
        }

        /// <summary>
        /// Returns the installation folder if it can be found, or null
        /// </summary>
        public static string InstallFolder
        {
            get
            {
                string rootFolder = Environment.GetEnvironmentVariable(AWP_ROOT);
                if (String.IsNullOrEmpty(rootFolder))
                {
                    return null;
                }

                return rootFolder;
            }
        }

        /// <summary>
        /// Returns the framework folder if it can be found, or null
        /// </summary>
        public static string FrameworkFolder
        {
            get
            {
                string rootFolder = Environment.GetEnvironmentVariable(AWP_ROOT);
                if (String.IsNullOrEmpty(rootFolder))
                {
                    return null;
                }

                string fxFolder = Path.Combine(rootFolder, "Framework\\bin\\Win64");
                if (!Directory.Exists(fxFolder))
                {
                    return null;
                }

                return fxFolder;
            }
        }

        /// <summary>
        /// Returns the aisol folder if it can be found, or null
        /// </summary>
        public static string AisolFolder
        {
            get
            {
                string rootFolder = Environment.GetEnvironmentVariable(AWP_ROOT);
                if (String.IsNullOrEmpty(rootFolder))
                {
                    return null;
                }

                string aisolFolder = Path.Combine(rootFolder, "aisol\\bin\\winx64");
                if (!Directory.Exists(aisolFolder))
                {
                    return null;
                }

                return aisolFolder;
            }
        }

        /// <summary>
        /// Returns the AIM addin folder if it can be found, or null
        /// </summary>
        public static string AIMFolder
        {
            get
            {
                string rootFolder = Environment.GetEnvironmentVariable(AWP_ROOT);
                if (String.IsNullOrEmpty(rootFolder))
                {
                    return null;
                }

                string aimFolder = Path.Combine(rootFolder, "Addins\\AIM");
                if (!Directory.Exists(aimFolder))
                {
                    return null;
                }

                return aimFolder;
            }
        }

        /// <summary>
        /// Returns the full path to the Workbench executable.
        /// </summary>
        public static string WorkbenchPath
        {
            get
            {
                // Path.Combine throws ArgumentNullException when FrameworkFolder is null, so this
                // needs the variable and the framework folder to exist.
                return Path.Combine(FrameworkFolder, "runWB2.exe");
            }
        }

        /// <summary>
        /// Null until the first read; after that it holds the license result for the rest of the
        /// process, so a license gained or lost later is not seen.
        /// </summary>
        static bool? discoveryLiveEnabled = null;
        /// <summary>
        /// Indicates that OblaLio currently has a Discovery Live license.
        /// </summary>
        public static bool IsDiscoveryLiveActive
        {
            get
            {
                if (discoveryLiveEnabled == null)
                {
                    discoveryLiveEnabled = OblaLio.Api.V23.Application.CheckLicense("DiscoveryLive");
                }
                return (bool)discoveryLiveEnabled;
            }
        }

        /// <summary>
        /// Cached once per process in the same way as discoveryLiveEnabled, using the PELRAVEX
        /// feature name.
        /// </summary>
        static bool? pelravexEnabled = null;
        /// <summary>
        /// Indicates that OblaLio currently has an PELRAVEX license.
        /// </summary>
        public static bool IsPELRAVEXActive
        {
            get
            {
                if (pelravexEnabled == null)
                {
                    pelravexEnabled = OblaLio.Api.V23.Application.CheckLicense("PELRAVEX");
                }
                return (bool)pelravexEnabled;
            }
        }
    }
}
