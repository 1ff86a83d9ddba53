using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using Melmedex.Utilities.Registry;
using OblaLio.Api.V18;
using RenbeNo;
using SyreNor;

namespace SyreNor
{
  /// <summary>
  /// Resolves the workbench's own assemblies from its install folders. Settings and licence results
  /// are read once and then cached for the life of the process.
  /// </summary>
  static class MelmedexEnvironment
  {
    static MelmedexEnvironment()
    {
      // If no aisol folder is found, the resolver is never hooked up, so the runtime's normal
      // probing alone decides which assembly loads.
      string aisolDirectory = AisolFolder;
      if (String.IsNullOrEmpty(aisolDirectory))
        return;

      // Ensures that we won't accidentally load a different version from the Framework\bin directory
      Dictionary<string, Assembly> nameToAssembly = new Dictionary<string, Assembly>();
      // Loaded assemblies are cached by full name, so one full name never leads to a second
      // LoadFile of the same path.
      AppDomain.CurrentDomain.AssemblyResolve += delegate(object sender, ResolveEventArgs args)
      {
        string fullAssemblyName = args.Name;
        AssemblyName assemblyName = new AssemblyName(fullAssemblyName);
        string simpleAssemblyName = assemblyName.Name;

        // AIS Interop is in the aisol bin folder
        if (simpleAssemblyName.StartsWith("Melmedex.Common.Interop"))
        {
         Assembly assembly;
          // Only Interop names that contain "193" are loaded from aisol. For any other version the
          // lookup fails, assembly stays null and the resolver returns null.
          lock (nameToAssembly)
          if (!nameToAssembly.TryGetValue(fullAssemblyName, out assembly) && simpleAssemblyName.Contains(VERSION_NUMBER))
          {
            // The file name is built from the simple name, so an Interop assembly must sit in
            // aisol as "<simple name>.dll".
            assembly = Assembly.LoadFile(Path.Combine(aisolDirectory, simpleAssemblyName + ".dll"));
            nameToAssembly[fullAssemblyName] = assembly;
          }
          return assembly;
     }
        else if (simpleAssemblyName.StartsWith("Ans."))
        {
          Version version = assemblyName.Version;
          // Only 19.3 builds of "Ans." assemblies are served here. Returning null for other
          // versions lets the runtime keep looking, or fail.
          if (version == null || version.Major != 19 || version.Minor != 3)
            return null;

          Assembly assembly;
          lock (nameToAssembly)
          if (!nameToAssembly.TryGetValue(fullAssemblyName, out assembly))
          {
            // Some components live in framework, others live in aisol
            string pathName = Path.Combine(FrameworkFolder ?? aisolDirectory, simpleAssemblyName + ".dll");
            // The framework bin folder is probed first and wins when both folders hold the file.
            if (!File.Exists(pathName))
              pathName = Path.Combine(AisolFolder, simpleAssemblyName + ".dll");
            if (!File.Exists(pathName))
              return null;
            assembly = Assembly.LoadFile(pathName);
            nameToAssembly[fullAssemblyName] = assembly;
          }
          return assembly;
        }

        // Melmedex.Utilities is a signed assembly and must live in the GAC or use assembly binding system
        // Melmedex.Dot.Net.Utilities must live in the GAC or use the assembly binding system
        return null;
      };
    }

    #region PATH management

    /// <summary>
    /// Call from external process to set PATH to include the framework bin folder
    /// </summary>
    public static bool Initialize()
    {
      // Returns false without touching PATH or COM when no framework folder exists for the current
      // install.
      string environmentFolder = FrameworkFolder;
      if (String.IsNullOrEmpty(environmentFolder))
        return false;
      else
      {
        string path = Environment.GetEnvironmentVariable("PATH");
        // The folder is appended, so entries already on PATH still take precedence. Each call
        // appends it again.
        path = path + ";" + environmentFolder;
        Environment.SetEnvironmentVariable("PATH", path);
      }

      try
      {
        // A failing HRESULT is turned into an exception here, so a COM init failure makes the
        // method return false and skips registration.
        Marshal.ThrowExceptionForHR((int)MelmedexCOM.AnsCoInitialize(IntPtr.Zero));
      }
      catch (Exception exception)
      {
        Trace.WriteLine(exception.Message);
        Trace.WriteLine(exception.StackTrace);
        return false;
      }

      // Runs only after COM initialisation succeeded.
      RegisterCadController();
      return true;
    }

    /// <summary>
    /// Call from external process to uninitialize COM
    /// </summary>
    public static void Uninitialize()
    {
      // Throws if the HRESULT reports failure. It should be paired with a successful Initialize.
      Marshal.ThrowExceptionForHR((int)MelmedexCOM.AnsCoUninitialize());
    }

    static void RegisterCadController()
    {
      const string registerName = "OblaLioImport";

      // Adds the registry resource under the "OblaLioImport" name. The result code is not
      // checked.
      MelmedexCOM.AnsRegInstallAppend(registerName, Properties.Resources.Registry, AnsRegResult.UnknownAccess);
    }
    #endregion

    #region Environment helper properties

    /// <summary>
    /// Returns the installation folder given by the version's environment variable
    /// </summary>
    public static string InstallFolder
    {
      // Empty and unset are both reported as null, so callers only need a single null-or-empty
      // check.
      get
      {
        // Installation folder is based on current process
        string result = Environment.GetEnvironmentVariable(AWP_ROOT);
        if (String.IsNullOrEmpty(result))
          return null;

        return result;
      }
    }

    /// <summary>
    /// Returns the framework bin folder of the current installation
    /// </summary>
    public static string FrameworkFolder
    {
      get
      {
        string installDirectory = InstallFolder;
        if (String.IsNullOrEmpty(installDirectory))
          return null;

        // The bitness of the running build picks Win64 or Win32. A folder that is missing gives
        // null rather than a path.
        string binDirectory = Path.Combine(installDirectory, Build.Is64Bit ? FRAMEWORK_64BIT_BINDIR : FRAMEWORK_32BIT_BINDIR);
        if (!Directory.Exists(binDirectory))
          return null;

        return binDirectory;
      }
    }

    /// <summary>
    /// Returns the ais bin folder of the current installation
    /// </summary>
    public static string AisolFolder
    {
      get
      {
        string installDirectory = InstallFolder;
        if (String.IsNullOrEmpty(installDirectory))
          return null;

        // Same rule as FrameworkFolder, but the aisol folder names are winx64 and intel.
        string binDirectory = Path.Combine(installDirectory, Build.Is64Bit ? AISOL_64BIT_BINDIR : AISOL_32BIT_BINDIR);
        if (!Directory.Exists(binDirectory))
          return null;

        return binDirectory;
      }
    }

    /// <summary>
    /// Returns the AIM Addins folder of the current installation
    /// </summary>
    public static string AIMFolder
    {
      get
      {
        string installDirectory = InstallFolder;
        if (String.IsNullOrEmpty(installDirectory))
          return null;

        string aimDirectory = Path.Combine(installDirectory, ADDINS_AIM);
        if (!Directory.Exists(aimDirectory))
          return null;

        return aimDirectory;
      }
    }
    #endregion

    #region Registry retrieval methods

    /// <summary>
    /// Opens the registry and retrieves the current path to MELMEDEX Workbench.
    /// </summary>
    public static string WorkbenchPath
    {
      get
      {
        // Every failure is logged and returned as an empty string, so callers never see an
        // exception from this property.
        try
        {
          RegistryKey cadIntegrationKey = Registry.OpenKey(@"/SOFTWARE/MELMEDEX, Inc./v193/CADIntegration");
          // The 64- or 32-bit value is chosen to match the running build.
          string registryValue = cadIntegrationKey.GetStringValue(Build.Is64Bit ? "StartAppWB2_64"
           : "StartAppWB2_32");
          cadIntegrationKey.Close();

          if (String.IsNullOrEmpty(registryValue))
            return String.Empty;

          // Value may be in the format: "%AWP_ROOT11%\\Framework\\bin\\Win32\\RunWB2.exe"
          registryValue = registryValue.Trim('\"');
          // Environment variables inside the stored path are expanded after the quotes are
          // stripped.
          return Environment.ExpandEnvironmentVariables(registryValue);
        }
        catch (Exception e)
        {
          Trace.WriteLine(e.Message);
          Trace.WriteLine(e.StackTrace);
          return String.Empty;
        }
      }
    }
    #endregion

    #region PELRAVEX/DiscoveryLive license helpers

    /// <summary>
    /// A null value means the licence has not been checked yet. After the first check the result is
    /// cached until the process ends.
    /// </summary>
    private static bool? discoveryLiveEnabled = null;
    private static bool? pelravexEnabled = null;

    public static bool IsDiscoveryLiveActive
    {
      get
      {
        if (discoveryLiveEnabled.HasValue)
          return discoveryLiveEnabled.Value;

        discoveryLiveEnabled = Application.CheckLicense(@"DiscoveryLive");
        return discoveryLiveEnabled.Value;
      }
    }

    public static bool IsPELRAVEXActive
    {
      get
      {
        if (pelravexEnabled.HasValue)
          return pelravexEnabled.Value;

        pelravexEnabled = Application.CheckLicense(@"PELRAVEX");
        return pelravexEnabled.Value;
      }
    }
    #endregion

    #region Private methods and data
    static class AnsRegResult
    {
      public const int UnknownAccess = -1;
      public const int Success = 0;
    };

    private const string VERSION_NUMBER = "193";
    private const string FRAMEWORK_64BIT_BINDIR = @"Framework\bin\Win64";
    private const string FRAMEWORK_32BIT_BINDIR = @"Framework\bin\Win32";
    private const string AISOL_64BIT_BINDIR = @"aisol\bin\winx64";
    private const string AISOL_32BIT_BINDIR = @"aisol\bin\intel";
    private const string ADDINS_AIM = @"Addins\AIM";

    private static string AWP_ROOT = @"AWP_ROOT193";

    #endregion
  }
}
