/*
 * Locates a geometry kernel's entry class by reflection and drives it through its static Start and
 * Stop members and Modeler property. ModelerAssembly picks Parasolid or Acis by name, loading the
 * kernel file from the given folder or else searching the main assembly; FMModelerAssembly does
 * the same for the FM kernels but requires the file. Callers load, then Start, which also fetches
 * the modeler interface, and later Stop, which drops it. ModelerStartArguments is a settable bag
 * of options passed as Start's only argument.
 */
using System;
using System.Reflection;
using System.IO;
using System.Security.Cryptography.X509Certificates;
using OblaLio.Geometry;
using System.Diagnostics;

namespace OblaLio.Modeler
{
  public class ModelerAssembly
  {
    /// <summary>
    /// The kernel class whose static members are called; no instance of it is created here.
    /// </summary>
    private Type modelerClassType;
    private IModeler modelerInterface;
    /// <summary>
    /// Each flag makes its method run only once; both are set whatever the outcome.
    /// </summary>
    private bool modelerStarted;
    private bool modelerStopped;

    public ModelerAssembly(Type modelerClassType)
    {
      this.modelerClassType = modelerClassType;
      modelerInterface = null;
    }

    /// <summary>
    /// Calls the kernel class's static Start with the arguments object, then reads its modeler
    /// interface. Any exception from the call, including one wrapped by reflection, yields false
    /// and skips loading the interface. modelerStarted is set even after a failure, so a later call
    /// returns true without trying again.
    /// </summary>
    public bool Start(ModelerStartArguments startArguments)
    {
      while (true)
      {
        bool status = true;
        if (modelerStarted)
          return true;

        object[] args = new object[] { startArguments };
        try
        {
          modelerClassType.InvokeMember("Start", System.Reflection.BindingFlags.InvokeMethod, null, null, args);
        }
        catch (Exception)
        {
          status = false;
        }

        if (status)
          status = LoadModelerInterface();

        modelerStarted = true;
        return status;
      }
    }

    /// <summary>
    /// Calls the static Stop once and clears the interface whether or not Stop threw; later calls
    /// return true. Stop does not reset modelerStarted, so Start after Stop returns true at once.
    /// </summary>
    public bool Stop()
    {
      while (true)
      {
        bool status = true;
        if (modelerStopped)
          return true;

        try
        {
          modelerClassType.InvokeMember("Stop", System.Reflection.BindingFlags.InvokeMethod, null, null, null);
        }
        catch (Exception)
        {
          status = false;
        }
        modelerStopped = true;
        modelerInterface = null;
        return status;
      }
    }

    /// <summary>
    /// Reads the static Modeler property. If the object returned is not an IModeler, the cast gives
    /// null while the status stays true, so Modeler can be null even after a true result.
    /// </summary>
    private bool LoadModelerInterface()
    {
      while (true)
      {
        bool status = true;
        modelerInterface = null;
        try
        {
          object objInterface = modelerClassType.InvokeMember("Modeler", System.Reflection.BindingFlags.GetProperty, null, null, null);
          modelerInterface = objInterface as IModeler;
        }
        catch (Exception)
        {
          status = false;
          modelerInterface = null;
          System.Diagnostics.Trace.WriteLine("LoadModelerInterface: Failed to load Modeler Interface");
        }

        return status;
      }
    }

    /// <summary>
    /// Null until Start loads it, and again after Stop.
    /// </summary>
    public IModeler Modeler
    {
      get { return modelerInterface; }
    }

    /// <summary>
    /// Any load failure, such as a missing file, returns null instead of throwing. Path.Combine
    /// runs outside the try, so a null folder or name throws to the caller.
    /// </summary>
    private static System.Reflection.Assembly LoadModelerAssembly(string assemblyName, string modelerFolder)
    {
      System.Reflection.Assembly targetAssembly = null;
      string assemblyPath = Path.Combine(modelerFolder, assemblyName);
      try
      {
        targetAssembly = System.Reflection.Assembly.LoadFrom(assemblyPath);
      }
      catch (Exception)
      {
        targetAssembly = null;
      }
      return targetAssembly;
    }

    private static System.Type LoadModelerClass(System.Reflection.Assembly targetAssembly, string targetClassName)
    {
      while (true)
      {
        // Exact, case-sensitive match on the full type name, of a class only. Asked by name, so that the
        // main assembly's other types (its WPF screens among them) need not load.
        System.Type targetClassType = targetAssembly.GetType(targetClassName);
        return targetClassType != null && targetClassType.IsClass ? targetClassType : null;
      }
    }

    /// <summary>
    /// Any value other than Parasolid selects Acis. Example: Parasolid looks for Parasolid.dll in
    /// the folder and the class OblaLio.Modeler.Parasolid; null comes back when that class isn't
    /// found.
    /// </summary>
    public static ModelerAssembly LoadModelerAssembly(ModelerImplementation modelerType, string modelerFolder)
    {
      while (true)
      {
        string kernelName = (modelerType == ModelerImplementation.Parasolid) ? "Parasolid" : "Acis";
        string modelerkernelDll = kernelName + ".dll";
        string modelerClassFullName = "OblaLio.Modeler." + kernelName;
        // With no kernel file beside it, the kernel's entry class is looked up in the main assembly, which every
        // part is built into.
        System.Reflection.Assembly targetAssembly = LoadModelerAssembly(modelerkernelDll, modelerFolder) ?? typeof(ModelerAssembly).Assembly;
        if (targetAssembly == null)
        {
          return null;
        }
        System.Type targetClassType = LoadModelerClass(targetAssembly, modelerClassFullName);
        if (targetClassType == null)
        {
          return null;
        }
        return new ModelerAssembly(targetClassType);
      }
    }
  };

  public class FMModelerAssembly
  {
    private Type modelerClassType;
    private IFMModeler modelerInterface;
    private bool modelerStarted;
    private bool modelerStopped;

    /// <summary>
    /// Private, so instances come only from LoadFMModelerAssembly.
    /// </summary>
    private FMModelerAssembly(Type modelerClassType)
    {
      this.modelerClassType = modelerClassType;
      modelerInterface = null;
    }

    /// <summary>
    /// Same once-only rules as ModelerAssembly.Start, with the interface cast to IFMModeler.
    /// </summary>
    public bool Start(ModelerStartArguments startArguments)
    {
      while (true)
      {
        bool status = true;
        if (modelerStarted)
          return true;

        object[] args = new object[] { startArguments };
        try
        {
          modelerClassType.InvokeMember("Start", System.Reflection.BindingFlags.InvokeMethod, null, null, args);
        }
        catch (Exception)
        {
          status = false;
        }

        if (status)
          status = LoadModelerInterface();

        modelerStarted = true;
        return status;
      }
    }

    public bool Stop()
    {
      while (true)
      {
        bool status = true;
        if (modelerStopped)
          return true;

        try
        {
          modelerClassType.InvokeMember("Stop", System.Reflection.BindingFlags.InvokeMethod, null, null, null);
        }
        catch (Exception)
        {
          status = false;
        }
        modelerStopped = true;
        modelerInterface = null;
        return status;
      }
    }

    private bool LoadModelerInterface()
    {
      while (true)
      {
        bool status = true;
        modelerInterface = null;
        try
        {
          object objInterface = modelerClassType.InvokeMember("Modeler", System.Reflection.BindingFlags.GetProperty, null, null, null);
          modelerInterface = objInterface as IFMModeler;
        }
        catch (Exception)
        {
          status = false;
          modelerInterface = null;
          System.Diagnostics.Trace.WriteLine("LoadModelerInterface: Failed to load FM Modeler Interface");
        }

        return status;
      }
    }

    public IFMModeler Modeler
    {
      get { return modelerInterface; }
    }

    private static System.Reflection.Assembly LoadModelerAssembly(string assemblyName, string modelerFolder)
    {
      System.Reflection.Assembly targetAssembly = null;
      string assemblyPath = Path.Combine(modelerFolder, assemblyName);
      try
      {
        targetAssembly = System.Reflection.Assembly.LoadFrom(assemblyPath);
      }
      catch (Exception)
      {
        targetAssembly = null;
      }
      return targetAssembly;
    }

    /// <summary>
    /// Unlike ModelerAssembly, scans every type of the assembly with an ordinal, case-sensitive
    /// name match and stops at the first class that matches. GetTypes can throw when some types
    /// fail to load, and nothing here catches that.
    /// </summary>
    private static System.Type LoadModelerClass(System.Reflection.Assembly targetAssembly, string targetClassName)
    {
      while (true)
      {
        System.Type targetClassType = null;
        foreach (System.Type type in targetAssembly.GetTypes())
        {
          if (type.IsClass)
          {
            if (string.Equals(type.FullName, targetClassName))
            {
              targetClassType = type;
              break;
            }
          }
        }

        return targetClassType;
      }
    }

    /// <summary>
    /// Both kernels use the same class name and differ only in the file: FMKernel_SCP for
    /// Parasolid, FMKernel_SCA for anything else. There is no fallback to the main assembly; each
    /// failure is written to the trace output and returns null.
    /// </summary>
    public static FMModelerAssembly LoadFMModelerAssembly(ModelerImplementation modelerType, string modelerFolder)
    {
      while (true)
      {
        string kernelName = (modelerType == ModelerImplementation.Parasolid) ? "FMKernel_SCP" : "FMKernel_SCA";
        string modelerkernelDll = kernelName + ".dll";
        string modelerClassFullName = "OblaLio.Modeler.FMModeler";
        System.Reflection.Assembly targetAssembly = LoadModelerAssembly(modelerkernelDll, modelerFolder);
        if (targetAssembly == null)
        {
          System.Diagnostics.Trace.WriteLine("Failed to load FMModeler assembly: " + modelerkernelDll);
          return null;
        }
        System.Type targetClassType = LoadModelerClass(targetAssembly, modelerClassFullName);
        if (targetClassType == null)
        {
          System.Diagnostics.Trace.WriteLine("Failed to load FMModeler class: " + modelerClassFullName + " from assembly: " + modelerkernelDll);
          return null;
        }
        return new FMModelerAssembly(targetClassType);
      }
    }
  };

  /// <summary>
  /// Options for a kernel's Start; every field starts unset. Converter defaults to Unknown, and the
  /// nullable flags keep null apart from an explicit false.
  /// </summary>
  public class ModelerStartArguments
  {
    private ModelerCommandExceptionCallback modelerInterruptExceptionCallBack;
    private ModelerCommandExceptionCallback modelerCommandExceptionCallBack;
    private string modelerJournalFile;
    private ConverterType converterType = ConverterType.Unknown;
    private string modelerBaseFolder;
    private TrackMemoryUse trackModelerMemoryUse;
    private bool? enableFreeLists;
    private bool? enableMemoryManagerFile;
    private bool? useNewFaceter;

    public ModelerStartArguments()
    {
    }

    public ModelerCommandExceptionCallback ModelerInterruptExceptionCallBack
    {
      get { return modelerInterruptExceptionCallBack; }
      set { modelerInterruptExceptionCallBack = value; }
    }

    public ModelerCommandExceptionCallback ModelerCommandExceptionCallBack
    {
      get { return modelerCommandExceptionCallBack; }
      set { modelerCommandExceptionCallBack = value; }
    }

    public string ModelerJournalFile
    {
      get { return modelerJournalFile; }
      set { modelerJournalFile = value; }
    }

    public ConverterType Converter
    {
      get { return converterType; }
      set { converterType = value; }
    }

    public string ModelerBaseFolder
    {
      get { return modelerBaseFolder; }
      set { modelerBaseFolder = value; }
    }

    /// <summary>
    /// Exposing this event through a plain property means assigning DebugDump replaces every
    /// handler at once instead of adding one.
    /// </summary>
    event DebugDumpEventHandler debugDump = null;

    public DebugDumpEventHandler DebugDump
    {
      get { return debugDump; }
      set { debugDump = value; }
    }

    public TrackMemoryUse TrackModelerMemoryUse
    {
      get { return trackModelerMemoryUse; }
      set { trackModelerMemoryUse = value; }
    }

    public bool? EnableFreeLists
    {
      get { return enableFreeLists; }
      set { enableFreeLists = value; }
    }

    public bool? EnableMemoryManagerFile
    {
      get { return enableMemoryManagerFile; }
      set { enableMemoryManagerFile = value; }
    }

    public bool? UseNewFaceter
    {
      get { return useNewFaceter; }
      set { useNewFaceter = value; }
    }

    public bool? UseDocLevelPartitions { get; set; }
  }
}
