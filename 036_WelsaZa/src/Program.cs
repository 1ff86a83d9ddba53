/*
 * Runs a command-line geometry import and export through the Melmedex part manager components.
 * Switches are parsed into InputPreferences and a key=value preference file is applied. The code
 * then either attaches a CAD file, or reloads a saved database, pushes user parameter values into
 * it and refreshes it. The assembly is saved back to the database file and exported in a format
 * chosen from the output file extension. A result log of part manager warnings, errors and export
 * failures goes to the temp folder. The static constructor first extends PATH and hooks assembly
 * resolution to the install folder named by an environment variable.
 */
using Melmedex.Common.Interop;
using Melmedex.Common.Interop.AnsCoreObjects;
using Melmedex.Common.Interop.ActivePIMgrClient;
using Melmedex.Common.Interop.DSPartMgr;
using Melmedex.Common.Interop.DSPartMgrTypes;
using Melmedex.Common.Interop.PMExporter;
using Melmedex.Common.Interop.WBPlugInPM;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;

namespace WelsaZa
{
    /// <summary>
    /// Holds the install-folder lookups, the startup hooks and the whole run in static members. The
    /// only static fields changed at run time are the install-folder cache and the export error
    /// list.
    /// </summary>
    internal class Program
    {
        /// <summary>
        /// Appended to AWP_ROOT to form the name of the environment variable that holds the install
        /// folder. The assembly resolver also uses it to pick which Melmedex.Common.Interop names
        /// to load from the aisol folder.
        /// </summary>
        private static string _melmedexVersionStr = "231";
        /// <summary>
        /// Filled lazily by MELMEDEXInstallDir. It stays null while the variable is unset, so every
        /// read retries the lookup.
        /// </summary>
        private static string _cachedMelmedexIntallDirectory = null;
        /// <summary>
        /// ExportAssembly appends messages here and SaveResults adds their count to the error
        /// total, then writes them after the part manager errors. ExportAssembly must therefore run
        /// before the successful SaveResults call.
        /// </summary>
        private static List<string> _exportErrorMessages = new();

        /// <summary>
        /// Returns the cached folder when present, otherwise reads the environment variable. A null
        /// or empty value yields null, and each folder property below then returns null as well.
        /// </summary>
        private static string MELMEDEXInstallDir
        {
            get
            {
                if (!string.IsNullOrEmpty(_cachedMelmedexIntallDirectory))
                {
                    return _cachedMelmedexIntallDirectory;
                }

                // Look for the install path using AWP_ROOT variables set by the installer.
                _cachedMelmedexIntallDirectory = Environment.GetEnvironmentVariable("AWP_ROOT" + _melmedexVersionStr);

                if (!string.IsNullOrEmpty(_cachedMelmedexIntallDirectory))
                {
                    return _cachedMelmedexIntallDirectory;
                }

                return null;
            }
        }

        /// <summary>
        /// Builds a fixed Qt binary folder under the install root. It returns null when the root is
        /// unknown or the folder does not exist, and AdjustPATHForThirdParty then logs the folder
        /// and skips it.
        /// </summary>
        private static string QTFolder
        {
            get
            {
                if (string.IsNullOrEmpty(MELMEDEXInstallDir))
                {
                    return null;
                }

                string qtFolder = Path.Combine(
                    MELMEDEXInstallDir,
                    @"tp\qt_fw\5.5.1\Win64\bin");
                if (!Directory.Exists(qtFolder))
                {
                    return null;
                }

                return qtFolder;
            }
        }

        /// <summary>
        /// Unlike the other folder properties, this one does not test whether the folder exists;
        /// AdjustPATHForThirdParty makes that check before adding it to PATH. Example: root C:\X
        /// gives C:\X\tp\hdf5\1.10.5\winx64.
        /// </summary>
        private static string HDF5Folder
        {
            get
            {
                if (string.IsNullOrEmpty(MELMEDEXInstallDir))
                {
                    return null;
                }

                string hdf5Folder = Path.Combine(
                    Path.Combine(
                        Path.Combine(MELMEDEXInstallDir, "tp"),
                        "hdf5",
                        "1.10.5"),
                    "winx64");

                return hdf5Folder;
            }
        }

        /// <summary>
        /// Used both for PATH and as the first place the resolver looks for Ans.* assemblies. It is
        /// null when the root is unknown or the folder is missing.
        /// </summary>
        public static string FrameworkFolder
        {
            get
            {
                if (string.IsNullOrEmpty(MELMEDEXInstallDir))
                {
                    return null;
                }

                string swInteropFrameworkFolder = Path.Combine(
                    MELMEDEXInstallDir,
                    @"Framework\bin\Win64");
                if (!Directory.Exists(swInteropFrameworkFolder))
                {
                    return null;
                }

                return swInteropFrameworkFolder;
            }
        }

        /// <summary>
        /// The resolver loads Melmedex.Common.Interop assemblies whose names contain the version
        /// string from this folder.
        /// </summary>
        public static string AisolFolder
        {
            get
            {
                if (string.IsNullOrEmpty(MELMEDEXInstallDir))
                {
                    return null;
                }

                string swInteropAisolFolder = Path.Combine(
                    MELMEDEXInstallDir,
                    @"aisol\bin\winx64");
                if (!Directory.Exists(swInteropAisolFolder))
                {
                    return null;
                }

                return swInteropAisolFolder;
            }
        }


        /// <summary>
        /// Fallback root for Ans.* assemblies that are not in the framework folder. Each add-in has
        /// its own bin\Win64 subfolder under this root.
        /// </summary>
        public static string AddinsFolder
        {
            get
            {
                if (string.IsNullOrEmpty(MELMEDEXInstallDir))
                {
                    return null;
                }

                string addinsFolder = Path.Combine(
                    MELMEDEXInstallDir,
                    @"Addins");
                if (!Directory.Exists(addinsFolder))
                {
                    return null;
                }

                return addinsFolder;
            }
        }

        /// <summary>
        /// Runs once, before any static member of Program is used. PATH and the resolver are
        /// therefore in place before Main starts working with the interop types.
        /// </summary>
        static Program()
        {
            // Adjust the PATH so that any shared libraries in this folder are found.  This is necessary for the ExportACIS library and others.
            AdjustPATHForThirdParty();

            // need to hookup assembly resolution with our installation folder(Bin)
            var assemblyNamesAsKeys = new Dictionary<string, Assembly>();
            // The handler runs only for assemblies the runtime could not find by itself. Loaded
            // assemblies are cached under the full requested name, including version and culture,
            // so each distinct request reads from disk once. Misses are not cached and are retried
            // on the next request.
            AppDomain.CurrentDomain.AssemblyResolve += (sender, eventArgs) =>
            {
                string assemblyFullName = eventArgs.Name;
                var name = new AssemblyName(assemblyFullName);

                string assemblyName = name.Name;
                Assembly targetAssembly;//full assembly name as the key
                if (assemblyName.StartsWith("Melmedex.Common.Interop"))
                {
                    if (!assemblyNamesAsKeys.TryGetValue(assemblyFullName, out targetAssembly))
                    {
                        string pathName = "";
                        // Only Melmedex.Common.Interop names containing the version string are looked
                        // up in the aisol folder; any other name leaves the path empty,
                        // File.Exists fails and resolution returns null.
                        if (assemblyName.Contains(_melmedexVersionStr))
                        {
                            pathName = Path.Combine(AisolFolder, assemblyName + ".dll");
                        }

                        if (!File.Exists(pathName))
                        {
                            return null;
                        }

                        // LoadFile loads from this exact path. The result is stored under the
                        // requested full name, so later requests for that name get the same
                        // Assembly instance.
                        targetAssembly = Assembly.LoadFile(pathName);
                        assemblyNamesAsKeys[assemblyFullName] = targetAssembly;
                    }
                    return targetAssembly;
                }
                else if (assemblyName.StartsWith("Ans."))
                {
                    Version assemblyVersion = name.Version;
                    if (!assemblyNamesAsKeys.TryGetValue(assemblyFullName, out targetAssembly))
                    {
                        // A file in the framework folder wins over any copy in the add-in folders.
                        string pathName = Path.Combine(FrameworkFolder, assemblyName + ".dll");
                        if (File.Exists(pathName))
                        {
                            targetAssembly = Assembly.LoadFile(pathName);
                            assemblyNamesAsKeys[assemblyFullName] = targetAssembly;
                        }
                        else
                        {
                            // Otherwise the add-in folder is the first dotted segment after the
                            // four-character Ans. prefix. Ans.Foo.Bar gives Foo and the path
                            // Addins\Foo\bin\Win64\Ans.Foo.Bar.dll, and Ans.Foo with no further
                            // dot also gives Foo.
                            string addinPathStr = assemblyName.Substring(4);
                            int location = addinPathStr.IndexOf('.');
                            string addinPath = (location == -1) ? addinPathStr : addinPathStr.Substring(0, location);

                            pathName = Path.Combine(AddinsFolder, addinPath, @"bin\Win64", assemblyName + ".dll");

                            if (File.Exists(pathName))
                            {
                                targetAssembly = Assembly.LoadFile(pathName);
                                assemblyNamesAsKeys[assemblyFullName] = targetAssembly;
                            }
                        }
                    }
                    // Null when neither location had the file, because TryGetValue leaves
                    // targetAssembly null on a miss.
                    return targetAssembly;
                }
                // Names with neither prefix are left for the runtime to fail on in its usual way.
                return null;
            };
        }

        /// <summary>
        /// Registered first thing in Main. It only logs the message and whether the runtime is
        /// terminating; it does not keep the process alive.
        /// </summary>
        private static void UnhandledExceptionHandler(object sender, UnhandledExceptionEventArgs args)
        {
            Exception e = (Exception)args.ExceptionObject;
            Console.WriteLine("UnhandledExceptionHandler caught : " + e.Message);
            Console.WriteLine("Runtime terminating: {0}", args.IsTerminating);
        }

        /// <summary>
        /// The steps run in a fixed order: parse switches, create and initialize the part manager,
        /// subscribe to progress, apply preferences, then mark the active document with the
        /// caller's PID. After that come attach or refresh, saving the database, export and the
        /// result log. An exception during attach or refresh writes a failure log and ends the run
        /// before saving or exporting.
        /// </summary>
        private static void Main(string[] args)
        {
            AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(UnhandledExceptionHandler);

            // Start a timer to evaluate the poor performing part of the workflow
            Stopwatch timer = new Stopwatch();
            timer.Start();

            var input = ApplyInputParameters(args);

            IPmPartMgr welsaZa = new DSPartMgr();
            welsaZa.Initialize();

            using PartManagerProgressHandler handler = new(welsaZa);

            // Preferences go onto the part manager's own preference object before attach. A
            // refresh applies them a second time, to the reloaded assembly's object.
            ApplyPreferences(input, welsaZa, welsaZa.PreferenceObject);

            // Created through AnsCoCreateInstance with every server context allowed. The PID
            // attribute added here is removed at the end of a successful run.
            IActivePlugInServer activeServer = MelmedexCOM.CreateInstance<ActivePlugInServer, IActivePlugInServer>(MelmedexCOM.CLSCTX.ALL);
            activeServer.AddActiveDocAttribute(activeDoc: "AnsPartMgr", ulPId: input.PID);

            bool alwaysSuppress = false;
            IPmAssembly pmAssembly = null;
            try
            {
                // Refresh path: reload the saved database and find the assembly by its id. It is
                // then pointed at the new CAD file, and user parameter values are replayed before
                // it is refreshed.
                if (input.IsRefresh)
                {
                    welsaZa.LoadFromFile(input.RefreshPMDBFile);
                    pmAssembly = welsaZa.get_AssemblyById(input.AssemblyID);
                    pmAssembly.CADFile = input.InputFileName;
                    ApplyPreferences(input, welsaZa, pmAssembly.PreferenceObject);

                    // The parameters file is optional. When present, an optional first line Force
                    // switches the update method to suppress, and the remaining lines alternate
                    // name, then value. Example: the lines Force, Length, 12.5 set alwaysSuppress
                    // and map Length to 12.5.
                    var parameters = input.ParametersFile == null ? [] : File.ReadAllLines(input.ParametersFile);

                    if (parameters.Length >= 1 && parameters[0].Trim() == "Force")
                    {
                        alwaysSuppress = true;
                        parameters = parameters.Skip(1).ToArray();
                    }

                    Dictionary<string, double> paramUserValue = [];

                    // Stepping by two keeps names and values paired. An odd trailing name line is
                    // ignored, and a value that does not parse as an invariant-culture number
                    // drops its pair. A repeated name keeps its last value.
                    for (int i = 0; i + 1 < parameters.Length; i += 2)
                    {
                        string keyStr = parameters[i].Trim();
                        if (double.TryParse(parameters[i + 1], NumberStyles.Any, CultureInfo.InvariantCulture, out double value))
                        {
                            paramUserValue[keyStr] = value;
                        }
                    }

                    // Here we need to map the rule - parameter name -> Melmedex pmParameter

                    var scabAssembly = welsaZa.Assemblies[1]; // scab assembly
                    // Builds a lookup from display names to parameters. Assembly parameters are
                    // keyed by their own name and part parameters as "part display name: parameter
                    // name". Names in the parameters file must match these keys to take effect.
                    Dictionary<string, IPmParameter> parameterCache = [];
                    var assemblyParameterColl = scabAssembly.Parameters;
                    // These collections are indexed from 1 through Count.
                    for (uint i = 1; i <= assemblyParameterColl.Count; i++)
                    {
                        IPmParameter parameter = assemblyParameterColl[i];
                        string nameStr = parameter.Name;
                        // A duplicate name gets a numeric suffix that is bumped until the name is
                        // unique. A second Length becomes Length2; a third finds Length2 taken and
                        // becomes Length3. An existing trailing number is replaced, so a duplicate
                        // D1 becomes D2.
                        while (parameterCache.TryGetValue(nameStr, out _))
                        {
                            var m = Regex.Match(nameStr, @"\d+$"); // the number at end
                            int count = 2;
                            if (m.Success)
                            {
                                count = int.Parse(m.Value) + 1;
                            }
                            nameStr = nameStr.Substring(0, nameStr.Length - m.Length) + count;
                        }
                        parameterCache[nameStr] = parameter;
                    }
                    // The parts are walked with the same 1-based indexing and the same suffix
                    // rule, adding to the same dictionary.
                    var scabParts = scabAssembly.get_Parts(1);
                    for (uint i = 1; i <= scabParts.Count; i++)
                    {
                        IPmPart part = scabParts[i];
                        assemblyParameterColl = scabParts[i].Parameters;
                        for (uint j = 1; j <= assemblyParameterColl.Count; j++)
                        {
                            IPmParameter parameter = assemblyParameterColl[j];
                            string nameStr = part.DisplayName + ": " + parameter.Name;
                            while (parameterCache.TryGetValue(nameStr, out _))
                            {
                                var m = Regex.Match(nameStr, @"\d+$"); // the number at end
                                int count = 2;
                                if (m.Success)
                                {
                                    count = int.Parse(m.Value) + 1;
                                }
                                nameStr = nameStr.Substring(0, nameStr.Length - m.Length) + count;
                            }
                            parameterCache[nameStr] = parameter;
                        }
                    }

                    // apply parameter with dictionary data
                    foreach (KeyValuePair<string, double> kvp in paramUserValue)
                    {
                        // A value is written only when the name resolves, the parameter has a
                        // current value, that value differs from the requested one and AllowEdit
                        // is 1.
                        if (parameterCache.TryGetValue(kvp.Key, out IPmParameter parameter) && parameter.Value != null && !parameter.Value.Equals(kvp.Value) && parameter.AllowEdit == 1)
                        {
                            parameter.Value = kvp.Value; // Param value
                        }
                    }

                    // Force selects eSuppressIt as the refresh update method; otherwise eReplaceIt
                    // is used.
                    welsaZa.RefreshAssembly2(pmAssembly, alwaysSuppress ? eParamUpdateMethod.eSuppressIt : eParamUpdateMethod.eReplaceIt, 0);
                }
                else
                {
                    // Fresh import: the CAD file is attached through the plug-in named by
                    // -cadPluginId.
                    pmAssembly = welsaZa.AttachAssembly(input.CadPluginId, input.InputFileName);
                }

                // make sure old vertex data is deleted
                var atempParts = pmAssembly.get_Parts(1);
                // Each part's vertex cell data is cleared after attach or refresh. A failure on
                // one part is swallowed, so the remaining parts are still cleared.
                for (uint i = 1; i <= atempParts.Count; i++)
                {
                    try
                    {
                        atempParts[i].DeleteAllVCells();
                    }
                    catch (Exception)
                    {
                    }
                }

            }
            catch (Exception attachException)
            {
                // The result log is written with Success:False and the run ends. The progress
                // handler is still disposed because of its using declaration.
                Trace.WriteLine("WelsaZa failed to import model: " + attachException.Message);
                SaveResults(welsaZa, input.TempFilesFolder, input.PID, false);
                return;
            }
            // Reached in both paths, so the file named by -refreshPMDBFile is also written after a
            // fresh attach.
            welsaZa.SaveToFile(input.RefreshPMDBFile, 0, eEntityState.psDisplay);

            // Stop the timer
            timer.Stop();
            // Times are logged in seconds, so 2500 ms prints 2.5.
            Trace.WriteLine(string.Format("Attach Time: {0}", timer.ElapsedMilliseconds / 1000.0));

            Stopwatch timer2 = new Stopwatch();
            timer2.Start();
            ExportAssembly(pmAssembly, input);
            timer2.Stop();
            Trace.WriteLine(string.Format("Export Time: {0}", timer2.ElapsedMilliseconds / 1000.0));
            // Written with Success:True once attach has succeeded. Export problems show up only as
            // extra error lines and in the error count.
            SaveResults(welsaZa, input.TempFilesFolder, input.PID, true);

            // Save the transfer files if desired
            SaveTransferFiles(input.TempFilesFolder);

            // Remove the attribute on the Active document
            activeServer.RemoveActiveDocAttribute(input.PID);
        }

        /// <summary>
        /// Holds the parsed switches. As a struct it is copied into every method that takes it, so
        /// changes made inside a callee do not reach Main.
        /// </summary>
        internal struct InputPreferences
        {
            public string InputFileName { get; set; }
            public string OutputFileName { get; set; }
            public string TempFilesFolder { get; set; }
            public string RefreshPMDBFile { get; set; }
            public string PreferenceFile { get; set; }
            public uint PID { get; set; }
            public string CadPluginId { get; set; }
            public uint AssemblyID { get; set; }
            public bool IsRefresh { get; set; }
            public int DoHealing { get; set; }
            public int DoCleaning { get; set; }
            public int DoCurves { get; set; }
            public int DoSurf { get; set; }
            public double OutputUnit { get; set; }
            public int DoSubAssemblies { get; set; }
            public string ParametersFile { get; set; }
            /// <summary>
            /// Set by ApplyInputParameters from the output file extension, not by a switch of its
            /// own.
            /// </summary>
            public eExportType ExportFormat { get; set; }
        }

        /// <summary>
        /// Unknown covers any extension the parser does not map, and GetExporterFormat turns it
        /// into UnknownExport.
        /// </summary>
        internal enum eExportType
        {
            Unknown,
            AcisText,
            AcisEbom,
            ParasolidText,
            ParasolidBinary
        }

        /// <summary>
        /// Bridges the part manager's OnProgress event to a native callback that prints each
        /// progress value to standard error.
        /// </summary>
        internal class PartManagerProgressHandler : IDisposable
        {
            private IntPtr _funcPtr;
            private readonly INoMarshalAnsDelegate _importProgress;
            /// <summary>
            /// Keeps the delegate reachable while the native side holds its function pointer. A
            /// collected delegate would leave that pointer calling into freed code.
            /// </summary>
            private readonly OnProgressHandler _progressHandler;

            public PartManagerProgressHandler(IPmPartMgr partMgr)
            {
                // Throws if OnProgress does not expose this interface, which stops Main before any
                // import.
                this._importProgress = partMgr.OnProgress as INoMarshalAnsDelegate;
                if (_importProgress == null)
                {
                    throw new Exception("Cannot access the OnProgress event");
                }
                _progressHandler = new OnProgressHandler(OnProgress);
                _funcPtr = Marshal.GetFunctionPointerForDelegate(_progressHandler);
                _importProgress.AddCFncPtr(_funcPtr);
            }

            public void OnProgress(object sender, IPmPartMgrEventArgs args)
            {
                // Prints one line per event to stderr, leaving stdout for other output.
                Console.Error.WriteLine(Convert.ToDouble(args.TotalProgress));
            }

            public void Dispose()
            {
                // Zeroing the pointer makes a second Dispose do nothing.
                if (_funcPtr != IntPtr.Zero)
                {
                    _importProgress.RemoveCFncPtr(_funcPtr);
                    _funcPtr = IntPtr.Zero;
                }
            }
            /// <summary>
            /// Marshals the sender as IUnknown and the arguments as a COM interface, to match the
            /// native callback's signature.
            /// </summary>
            private delegate void OnProgressHandler([MarshalAs(UnmanagedType.IUnknown)] object sender, [MarshalAs(UnmanagedType.Interface)] IPmPartMgrEventArgs args);
        }

        /// <summary>
        /// Configures a BrExport from the parsed switches, adds format-specific settings, then
        /// exports. Exceptions and the exporter's error code become messages in
        /// _exportErrorMessages instead of being thrown.
        /// </summary>
        internal static void ExportAssembly(IPmAssembly assembly, InputPreferences input)
        {
            IBrExport exporter = new BrExport();
            exporter.Healing = input.DoHealing;
            exporter.Cleaning = input.DoCleaning;
            exporter.ExportName = input.OutputFileName;
            exporter.GeomSimplification_DoCurves = input.DoCurves;
            exporter.GeomSimplification_DoSurfaces = input.DoSurf;

            Trace.WriteLine("PmExport Preferences:");
            Trace.WriteLine("\tHealing: " + input.DoHealing);
            Trace.WriteLine("\tCleaning: " + input.DoCleaning);
            Trace.WriteLine("\tExportName: " + input.OutputFileName);
            Trace.WriteLine("\tGeomSimplification_DoCurves: " + input.DoCurves);
            Trace.WriteLine("\tGeomSimplification_DoSurfaces: " + input.DoSurf);

            // ACIS text uses the fixed ACIS export version. Unknown gets no version setting and is
            // passed on as UnknownExport.
            if (input.ExportFormat == eExportType.AcisText)
            {
                exporter.Version = GetCurrentACISExportVersion();
            }
            else if (input.ExportFormat == eExportType.AcisEbom)
            {
                exporter.Version = GetCurrentACISExportVersion();
                exporter.ExportStructure = 1;
                // input is a local copy here, so this override only changes the unit passed to the
                // export call below.
                input.OutputUnit = 1; // Only supports meters
            }
            else if (input.ExportFormat == eExportType.ParasolidText
                    || input.ExportFormat == eExportType.ParasolidBinary)
            {
                // Specify Version = 0 to get the current version used by WB.
                exporter.Version = 0;
                exporter.Frustrum = 0;
                // Parasolid output keeps sub-assembly structure when -doSubassemblies was 1. Only
                // the binary case sets FileFormat.
                exporter.ExportStructure = input.DoSubAssemblies;
                if (input.ExportFormat == eExportType.ParasolidBinary)
                {
                    exporter.FileFormat = Melmedex.Common.Interop.exportTypes.eXpFileFormat.eXpFileFormat_Binary;
                }
            }

            try
            {
                // The unit is 1000 unless the ACIS EBOM branch set it to 1.
                exporter.ExportAssembly(assembly, GetExporterFormat(input.ExportFormat), input.OutputUnit);
            }
            catch (Exception e)
            {
                Trace.WriteLine("ERROR: Export Exception: \n" + e.ToString());
                _exportErrorMessages.Add("Export failed: " + e.Message);
            }
            finally
            {
                // Runs even after an exception, so error codes 1 and 2 are reported either way. A
                // missing output file is only traced and is not added to the result log.
                int ec = exporter.ErrorCode;
                if (ec == 1 || ec == 2)
                {
                    _exportErrorMessages.Add("Model bounding box was outside the modeler limits.");
                }

                if (!File.Exists(input.OutputFileName))
                {
                    Trace.WriteLine("ERROR: The model was not exported to " + input.OutputFileName);
                }
            }
        }

        /// <summary>
        /// Maps the internal type to the exporter's output enum. Both Parasolid variants share one
        /// output kind and are told apart by the FileFormat set in ExportAssembly. ACIS EBOM maps
        /// to eXpExpOut_patranBinary.
        /// </summary>
        internal static Melmedex.Common.Interop.exportTypes.eXpExpOut GetExporterFormat(eExportType type)
        {
            switch (type)
            {
                case eExportType.Unknown:
                    return Melmedex.Common.Interop.exportTypes.eXpExpOut.UnknownExport;
                case eExportType.AcisText:
                    return Melmedex.Common.Interop.exportTypes.eXpExpOut.eXpExpOut_Acis;
                case eExportType.AcisEbom:
                    return Melmedex.Common.Interop.exportTypes.eXpExpOut.eXpExpOut_patranBinary;
                case eExportType.ParasolidText:
                case eExportType.ParasolidBinary:
                    return Melmedex.Common.Interop.exportTypes.eXpExpOut.eXpExpOut_Parasolid;
                default:
                    return Melmedex.Common.Interop.exportTypes.eXpExpOut.UnknownExport;
            }
        }

        /// <summary>
        /// Scans the arguments left to right, and recognised switches take their value from the
        /// following argument. Unrecognised arguments are passed over, and a repeated switch
        /// overwrites the earlier value.
        /// </summary>
        public static InputPreferences ApplyInputParameters(string[] args)
        {
            InputPreferences input = default;

            // Default set of unit set to meters for the exported output.
            input.OutputUnit = 1000;
            for (int i = 0; i < args.Length; i++)
            {
                if (args[i] == "-i")
                {
                    input.InputFileName = args[i + 1];
                    i++;
                }
                else if (args[i] == "-o")
                {
                    input.OutputFileName = args[i + 1];
                    i++;
                }
                else if (args[i] == "-tempFilesFolder")
                {
                    input.TempFilesFolder = args[i + 1];
                    i++;
                }
                else if (args[i] == "-refreshPMDBFile")
                {
                    input.RefreshPMDBFile = args[i + 1];
                    i++;
                }
                else if (args[i] == "-parametersFile")
                {
                    input.ParametersFile = args[i + 1];
                    i++;
                }
                else if (args[i] == "-ounits")
                {
                    // The output should always be in meters for WB to read it correctly
                    string exportUnit = args[i + 1];
                    i++;
                }
                else if (args[i] == "-preferences")
                {
                    input.PreferenceFile = args[i + 1];
                    i++;
                }
                else if (args[i] == "-processID")
                {
                    // A value that does not convert makes Convert.ChangeType throw. Nothing here
                    // catches that, so the run ends.
                    input.PID = (uint)Convert.ChangeType(args[i + 1], typeof(uint));
                    i++;
                }
                else if (args[i] == "-cadPluginId")
                {
                    input.CadPluginId = (string)Convert.ChangeType(args[i + 1], typeof(string));
                    i++;
                }
                else if (args[i] == "-isRefresh")
                {
                    // Converting a string to bool accepts True or False in any letter case.
                    input.IsRefresh = (bool)Convert.ChangeType(args[i + 1], typeof(bool));
                    i++;
                }
                else if (args[i] == "-refreshAssemblyID")
                {
                    input.AssemblyID = (uint)Convert.ChangeType(args[i + 1], typeof(uint));
                    i++;
                }
                else if (args[i] == "-doCleaning")
                {
                    input.DoCleaning = (int)Convert.ChangeType(args[i + 1], typeof(int));
                    i++;
                }
                else if (args[i] == "-doHealing")
                {
                    input.DoHealing = (int)Convert.ChangeType(args[i + 1], typeof(int));
                    i++;
                }
                else if (args[i] == "-doSurfaces")
                {
                    input.DoSurf = (int)Convert.ChangeType(args[i + 1], typeof(int));
                    i++;
                }
                else if (args[i] == "-doCurves")
                {
                    input.DoCurves = (int)Convert.ChangeType(args[i + 1], typeof(int));
                    i++;
                }
                else if (args[i] == "-doSubassemblies")
                {
                    input.DoSubAssemblies = (int)Convert.ChangeType(args[i + 1], typeof(int));
                }
            }

            eExportType exportFormat = eExportType.Unknown;
            // Lower-casing makes the match case-insensitive, so OUT.X_T counts as Parasolid text.
            string extension = Path.GetExtension(input.OutputFileName).ToLower();
            if (extension.Equals(".x_t") || extension.Equals(".x_b"))
            {
                // The dspsexport variable is set for this process only: 1 for .x_t and 2 for .x_b.
                Environment.SetEnvironmentVariable("dspsexport", extension.Equals(".x_t") ? "1" : "2");
                exportFormat = extension.Equals(".x_t") ? eExportType.ParasolidText : eExportType.ParasolidBinary;
            }
            else if (extension.Equals(".xml") && input.DoSubAssemblies == 1)
            {
                exportFormat = eExportType.AcisEbom;
            }
            else if (extension.Equals(".sat"))
            {
                exportFormat = eExportType.AcisText;
            }
            input.ExportFormat = exportFormat;

            return input;
        }

        /// <summary>
        /// Creates component objects through the AnsCoCreateInstance export of the component system
        /// library, not through the runtime's own COM activation.
        /// </summary>
        internal static class MelmedexCOM
        {
            public enum CLSCTX
            {
                INPROC_SERVER = 0x1,
                INPROC_HANDLER = 0x2,
                LOCAL_SERVER = 0x4,
                REMOTE_SERVER = 0x10,
                SERVER = INPROC_SERVER | LOCAL_SERVER | REMOTE_SERVER,
                /// <summary>
                /// ALL combines 0x1, 0x2, 0x4 and 0x10 into 0x17. SERVER leaves out the in-process
                /// handler and comes to 0x15.
                /// </summary>
                ALL = INPROC_SERVER | INPROC_HANDLER | LOCAL_SERVER | REMOTE_SERVER
            }

            /// <summary>
            /// This overload allows in-process servers only.
            /// </summary>
            public static TInterface CreateInstance<TClass, TInterface>()
            {
                return CreateInstance<TClass, TInterface>(CLSCTX.INPROC_SERVER);
            }

            public static TInterface CreateInstance<TClass, TInterface>(CLSCTX context)
            {
                IntPtr pUnknown;
                // The class GUID comes from TClass and the requested interface from TInterface. A
                // failing HRESULT becomes an exception before the pointer is used.
                Marshal.ThrowExceptionForHR((int)AnsCoCreateInstance(typeof(TClass).GUID, null, (uint)context, typeof(TInterface).GUID, out pUnknown));
                try
                {
                    return (TInterface)Marshal.GetObjectForIUnknown(pUnknown);
                }
                finally
                {
                    // The runtime callable wrapper holds its own reference, so the raw reference
                    // from creation is released here whether or not the cast succeeds.
                    Marshal.Release(pUnknown);
                }
            }

            [DllImport("ComponentSystem.231.dll", EntryPoint = "AnsCoInitialize")]
            internal static extern uint AnsCoInitialize(IntPtr pvoid);

            [DllImport("ComponentSystem.231.dll", EntryPoint = "AnsCoUninitialize")]
            internal static extern uint AnsCoUninitialize();

            [DllImport("ComponentSystem.231.dll", EntryPoint = "AnsCoCreateInstance")]
            internal static extern uint AnsCoCreateInstance(
                [In, MarshalAs(UnmanagedType.LPStruct)] Guid rclsid,
                [In, MarshalAs(UnmanagedType.IUnknown)] object pUnkOuter,
                uint dwClsContext,
                [In, MarshalAs(UnmanagedType.LPStruct)] Guid riid,
                out IntPtr ppv);

            [DllImport("ComponentSystem.231.dll", EntryPoint = "AnsRegInstallAppend")]
            internal static extern int AnsRegInstallAppend(string fileName, string xmlToWrite, int userAccess);
        }

        /// <summary>
        /// Appends the framework, HDF5 and Qt folders to this process's PATH, in that order, so
        /// native libraries in them can be found. A folder that does not exist, or is null, is
        /// traced and skipped. A folder is added only if PATH does not already contain its text.
        /// The local path accumulates, so each update writes every folder added so far.
        /// </summary>
        internal static void AdjustPATHForThirdParty()
        {
            string path = Environment.GetEnvironmentVariable("PATH");
            string frameworkFolder = FrameworkFolder;
            if (!Directory.Exists(frameworkFolder))
            {
                Trace.WriteLine("FW directory did not exist.");
            }
            else
            {
                if (!path.Contains(frameworkFolder))
                {
                    path = path + Path.PathSeparator + frameworkFolder;
                    Environment.SetEnvironmentVariable("PATH", path);
                }
            }

            // Try hdf5
            string hdf5Path = HDF5Folder;
            if (!Directory.Exists(hdf5Path))
            {
                Trace.WriteLine("HDF5 directory did not exist in the Third Party Repository.");
            }
            else
            {
                if (!path.Contains(hdf5Path))
                {
                    path = path + Path.PathSeparator + hdf5Path;
                    Environment.SetEnvironmentVariable("PATH", path);
                }
            }

            // Try QT
            string qtPath = QTFolder;
            if (!Directory.Exists(qtPath))
            {
                Trace.WriteLine("QT directory did not exist in the Third Party Repository.");
            }
            else
            {
                if (!path.Contains(qtPath))
                {
                    path = path + Path.PathSeparator + qtPath;
                    Environment.SetEnvironmentVariable("PATH", path);
                }
            }
        }

        /// <summary>
        /// Reads key=value lines and sets the matching fields on the given preference object; lines
        /// without '=' and unknown keys are skipped. With no preference file nothing is applied,
        /// not even the flattened-assembly and facet settings at the end.
        /// </summary>
        private static void ApplyPreferences(InputPreferences input, IPmPartMgr welsaZa, IPmPreferenceObject preferenceObject)
        {
            string preferenceFile = input.PreferenceFile;
            if (!File.Exists(preferenceFile))
            {
                return;
            }

            using StreamReader pref = new(preferenceFile);
            string line = null;

            // Set once, as soon as the file exists and before any line is read.
            preferenceObject.TargetApp = eTargetApp.eTargetGenericMelmedex;

            while ((line = pref.ReadLine()) != null)
            {
                string[] tokens = line.Split('=');
                if (tokens.Length < 2)
                {
                    continue;
                }

                string key = tokens[0];
                // Only the text between the first and second '=' is used as the value.
                string value = tokens[1];


                switch (key)
                {
                    case "ePrefType.kPrefType_PartDimension":
                        // An unknown enum name makes Enum.Parse throw. During the refresh call
                        // that exception lands in Main's catch.
                        eEntityDim entityDim = (eEntityDim)Enum.Parse(typeof(eEntityDim), value);
                        preferenceObject.ProcessPartDimension = entityDim;
                        break;
                    case "ePrefType.kPrefType_ParameterProcessing":
                        eImportParameterType paramType = (eImportParameterType)Enum.Parse(typeof(eImportParameterType), value);
                        // Parameter processing is set both on the part manager and on the
                        // preference object.
                        welsaZa.SetPref(ePrefType.kPrefType_ParameterProcessing, paramType);
                        preferenceObject.ProcessParameterType = paramType;
                        break;
                    case "ePrefType.kPrefType_ParameterKey":
                        preferenceObject.ParameterKey = value;
                        break;
                    case "ePrefType.kPrefType_AttributeProcessing":
                        // A flag is 1 only for the exact text True; true, 1 or any other text
                        // gives 0.
                        int processAttributes = (value == "True") ? 1 : 0;
                        preferenceObject.ProcessAttributes = processAttributes;
                        break;
                    case "ePrefType.kPrefType_AttributePrefixes":
                        preferenceObject.AttributeKey = value;
                        break;
                    case "ePrefType.kPrefType_NamedSelectionProcessing":
                        int processNamedSelections = (value == "True") ? 1 : 0;
                        preferenceObject.ProcessNamedSelections = processNamedSelections;
                        break;
                    case "ePrefType.kPrefType_NamedSelectionPrefixes":
                        preferenceObject.NamedSelectionKey = value;
                        break;
                    case "ePrefType.kPrefType_MaterialProperties":
                        int processMaterialProperties = (value == "True") ? 1 : 0;
                        preferenceObject.ProcessMaterialProperties = processMaterialProperties;
                        break;
                    case "ePrefType.kPrefType_AnalysisType":
                        // True selects e3D, and any other text selects eMeshData.
                        eAnalysisType analysisType = (value == "True") ? eAnalysisType.e3D : eAnalysisType.eMeshData;
                        preferenceObject.AnalysisType = analysisType;
                        break;
                    case "ePrefType.kPrefType_CADAssociativity":
                        int cadAssociativity = (value == "True") ? 1 : 0;
                        preferenceObject.CADAssociativity = cadAssociativity;
                        break;
                    case "ePrefType.kPrefType_ImportCSys":
                        int processCsys = (value == "True") ? 1 : 0;
                        preferenceObject.ProcessCoordinateSystems = processCsys;
                        break;
                    case "ePrefType.kPrefType_ImportCSysKey":
                        preferenceObject.CoordinateSystemKey = value;
                        break;
                    case "ePrefType.kPrefType_ImportWorkPoints":
                        int processWps = (value == "True") ? 1 : 0;
                        preferenceObject.ProcessWorkPoints = processWps;
                        break;
                    case "ePrefType.kPrefType_ReaderSaveFile":
                        int saveFiles = (value == "True") ? 1 : 0;
                        preferenceObject.ReaderSaveFile = saveFiles;
                        break;
                    case "ePrefType.kPrefType_ComparePartsOnUpdate":
                        preferenceObject.ComparePartsOnUpdate = eComparePartsMethod.eGenny;
                        break;
                    case "ePrefType.kPrefType_AdvancedGeometryProcessing":
                        int enableANF = (value == "True") ? 1 : 0;
                        preferenceObject.AdvancedGeometryProcessing = enableANF;
                        break;
                    case "ePrefType.kPrefType_DecomposeDisjointGeometry":
                        int enableDecomp = (value == "True") ? 1 : 0;
                        preferenceObject.DecomposeDisjointGeometry = enableDecomp;
                        break;
                    case "ePrefType.kPrefType_Clean":
                        int enableWELD = (value == "True") ? 1 : 0;
                        preferenceObject.Clean = enableWELD;
                        break;
                    case "ePrefType.kPrefType_Stitch":
                        int enableUIF = (value == "True") ? 1 : 0;
                        preferenceObject.Stitch = enableUIF;
                        break;
                    case "ePrefType.kPrefType_SecondaryImportPref":
                        eMixedPartImportType mixedPartImportType = (eMixedPartImportType)Enum.Parse(typeof(eMixedPartImportType), value);
                        preferenceObject.MixedImportResolution = mixedPartImportType;
                        break;
                    case "ePrefType.kPrefType_TempDirectory":
                        // tokens[1] is the same text as value.
                        preferenceObject.TempDirectory = tokens[1];
                        break;
                    default:
                        break;
                }
            }
            pref.Close();

            // For all input other than Design Modeler the flattened assemblies are not needed
            if (input.DoSubAssemblies == 1)
            {
                // We always want to attach as a single assembly
                welsaZa.PreferenceObject.AttachFlattenedAsm = 0;
            }

            // This is an internal test setting provided in the scripts to validate whether attach or unload in CAD products triggers
            // facet creation.
            string facetTest = Environment.GetEnvironmentVariable("ANS_TEST_FACETLESS_ATTACH");
            // Facets are requested unless the variable is exactly 0. Unset, empty or 1 give AllB,
            // and 0 gives ForceNone.
            if (string.IsNullOrEmpty(facetTest) || facetTest != "0")
            {
                welsaZa.PreferenceObject.CADFacetQuality = ePlugInFacetQuality.ePlugInFacetQuality_AllB;
            }
            else
            {
                welsaZa.PreferenceObject.CADFacetQuality = ePlugInFacetQuality.ePlugInFacetQuality_ForceNone;
            }
        }

        /// <summary>
        /// Used for both ACIS text and ACIS EBOM export.
        /// </summary>
        private static uint GetCurrentACISExportVersion()
        {
            // Must match the value defined in ACISApplication\dvplat\inc\PmExport.h
            return 28;
        }

        /// <summary>
        /// Writes &lt;folder&gt;\&lt;pid&gt;ResultLog.txt, replacing any earlier file; pid 1234
        /// gives 1234ResultLog.txt. The file holds a Success flag, the warning count and an error
        /// count that adds the export messages to the part manager errors. The warning lines
        /// follow, then the error lines.
        /// </summary>
        private static void SaveResults(IPmPartMgr welsaZa, string filepath, uint pid, bool success)
        {
            // save result messages
            string resultFile = filepath + @"\" + pid + "ResultLog.txt";
            if (File.Exists(resultFile))
            {
                File.Delete(resultFile);
            }

            uint warningMsgCount = welsaZa.NumberWarningMessages();
            uint errorMsgCount = welsaZa.NumberErrorMessages();

            StreamWriter results = new StreamWriter(resultFile);
            results.WriteLine("Success:" + success);
            results.WriteLine("Warning Count:" + warningMsgCount);
            results.WriteLine("Error Count:" + (errorMsgCount + _exportErrorMessages.Count));

            results.WriteLine("WARNINGS");
            // Part manager messages are read by 0-based index, unlike the 1-based parameter
            // collections.
            for (int i = 0; i < warningMsgCount; i++)
            {
                results.WriteLine(welsaZa.GetWarningMessage(i));
            }

            results.WriteLine("ERRORS");

            for (int i = 0; i < errorMsgCount; i++)
            {
                results.WriteLine(welsaZa.GetErrorMessage(i));
            }

            // Export messages follow the part manager errors, matching the combined count in the
            // header.
            foreach (string error in _exportErrorMessages)
            {
                results.WriteLine(error);
            }

            results.Close();
        }

        private static void SaveTransferFiles(string transferFilesFolder)
        {
            // Only when ANS_PELRAVEX_SAVE_TRANSFER is exactly "1", the temp files are copied to
            // SCTransferData under the system temp path. That folder is deleted first, so only
            // this run's files remain.
            string saveTransferFiles = Environment.GetEnvironmentVariable("ANS_PELRAVEX_SAVE_TRANSFER");
            if (!string.IsNullOrEmpty(saveTransferFiles) && saveTransferFiles.Equals("1"))
            {
                DirectoryInfo transferInfo = new DirectoryInfo(transferFilesFolder);
                string newTransferFolder = Path.Combine(Path.GetTempPath(), "SCTransferData");
                if (Directory.Exists(newTransferFolder))
                {
                    Directory.Delete(newTransferFolder, true);
                }
                Directory.CreateDirectory(newTransferFolder);

                // GetFiles with no options lists only the top level, so files inside subfolders
                // are not copied.
                foreach (FileInfo file in transferInfo.GetFiles())
                {
                    file.CopyTo(Path.Combine(newTransferFolder, file.Name), true);
                }
            }
        }
    }
}
