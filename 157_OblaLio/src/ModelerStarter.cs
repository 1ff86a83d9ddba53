/*
 * Starts the geometry kernels and helper libraries a session needs, and registers their shutdown.
 * PreInitialize runs StartModelers. That picks the kernel from the command line, the environment
 * or the license, and finds library folders four levels above the executable folder, or falls back
 * to the executable folder itself. It then prepends those folders to the process PATH, checks for
 * the required DLLs and schema files, and starts the chosen kernel, Stride, Polygonica, the FM
 * kernel and OpenVDB in that order. Missing files only go to ReportError and startup continues;
 * exceptions stop it. Shutdown runs from a Disposed handler, so the kernels stay loaded until this
 * object is disposed.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using OblaLio.Journal;
using OblaLio.Modeler;
using OblaLio.Translator;
using OblaLio.UserInterface;
using Properties = OblaLio.Core.Design.Properties;

namespace OblaLio
{
    /// <summary>
    /// Owns the lifetime of the started kernels: whatever StartModelers starts is stopped by the
    /// Disposed handler it attaches.
    /// </summary>
    public class ModelerStarter : DisposableWithNotify
    {
        /// <summary>
        /// Entry point for startup. Call it once; each call attaches another shutdown handler and
        /// starts everything again.
        /// </summary>
        public void PreInitialize()
        {
            Program.TraceStartup("Starter.PreInitialize: 3");
            StartModelers();
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }

        /// <summary>
        /// This must be created before any of our objects are constructed
        /// </summary>
        private void StartModelers()             
        {
            // The order matters: StartFMKernel reads Modeler.DefaultModeler.Modeler.Type, which is
            // only read here after StartModeler has started the main kernel through
            // Session.Current.
            Program.TraceStartup("Mainform.StartModelers 1");
            StartModeler();
            Program.TraceStartup("Mainform.StartModelers 2");
            StartPolygonica();
            Program.TraceStartup("Mainform.StartModelers 3");
            StartFMKernel(Modeler.DefaultModeler.Modeler.Type);
            Program.TraceStartup("Mainform.StartModelers 4");
            StartOpenVDB();
            Program.TraceStartup("Mainform.StartModelers 5");
            // stop modelers when this window closes
            Disposed += delegate
                            {
                                // Shutdown roughly reverses startup: the FM kernel and the main
                                // modeler first, then Stride, then Polygonica. StopPolygonica
                                // tolerates a mesh modeler that never registered.
                                Modeler.DefaultModeler.StopFMKernel();
                                Modeler.DefaultModeler.StopModeler();
                                StopStride();
                                StopPolygonica();
                            };
        }

        /// <summary>
        /// Resolves the kernel in this order of precedence: the /M or /MODELER argument, then
        /// OblaLioMode, then the environment variable, then a license-based default. Every invalid
        /// value returns (ModelerImplementation)(-1), and StartModeler turns that into Acis.
        /// </summary>
        private static ModelerImplementation GetCurrentModeler()
        {
            string modelerArgs = CommandLine.Instance.ModelerArguments;
            if (!string.IsNullOrEmpty(modelerArgs))
            {
                // Matching is case-insensitive, so "PARASOLID" and "Acis" are both accepted; any
                // other non-empty text is an error.
                if (string.Compare(modelerArgs, "parasolid", true) == 0)
                {
                    return ModelerImplementation.Parasolid;
                }
                if (string.Compare(modelerArgs, "acis", true) == 0)
                {
                    return ModelerImplementation.Acis;
                }
                var err = "ERROR: Invalid argument ('" + modelerArgs +
                      "') to '/M' or '/MODELER' command line option. Please specify 'parasolid' or 'acis'";
                Trace.WriteLine(err);

                // Only an invalid command-line argument is recorded as a journal replay failure;
                // invalid mode or environment values are only traced.
                JournalManager.Instance.OnReplayOutcome(ReplayOutcome.UnknownError);
                JournalManager.Instance.SetLastError(ReplayOutcome.UnknownError, err);

                return (ModelerImplementation)(-1);
            }

            try
            {
                // Values of zero or less mean "not set" and fall through to the environment
                // variable; 1 selects Acis, 2 selects Parasolid, and any other positive value is
                // rejected without trying the environment.
                int oblaLioMode = CommandLine.Instance.OblaLioMode;
                if (oblaLioMode > 0)
                {
                    if (oblaLioMode == 1)
                    {
                        return ModelerImplementation.Acis;
                    }
                    if (oblaLioMode == 2)
                    {
                        return ModelerImplementation.Parasolid;
                    }
                    Trace.WriteLine("ERROR: Invalid OblaLio_Mode argument: " +
                                    oblaLioMode);
                    return (ModelerImplementation)(-1);
                }

                var modeEnv = Environment.GetEnvironmentVariable(ModelerEnvironment.OblaLioModeEnvKey);
                // An unset variable and "0" both mean "use the default", which depends on the two
                // license flags tested on the next line.
                if (string.IsNullOrEmpty(modeEnv) || string.Compare(modeEnv, "0", true) == 0)
                {
                    return (License.Instance.IsTRUMPFMark || License.Instance.IsTorbeFen) ? ModelerImplementation.Parasolid : ModelerImplementation.Acis;
                }

                Trace.WriteLine(ModelerEnvironment.OblaLioModeEnvKey + "=" + modeEnv);
                if (string.Compare(modeEnv, "1", true) == 0)
                {
                    return ModelerImplementation.Acis;
                }
                if (string.Compare(modeEnv, "2", true) == 0)
                {
                    return ModelerImplementation.Parasolid;
                }
                // Falls out of the try to the final return, so an unrecognised value such as "3"
                // gives -1, the same as an exception.
                Trace.WriteLine("ERROR: Invalid env '" + ModelerEnvironment.OblaLioModeEnvKey +
                                "=" + modeEnv + "'");
            }
            catch (Exception ex)
            {
                Trace.WriteLine("Could not get '" + ModelerEnvironment.OblaLioModeEnvKey + "'");
                Trace.WriteLine(ex.Message);
            }
            return (ModelerImplementation)(-1);
        }

        /// <summary>
        /// A CatiaExchange license skips kernel startup entirely, but GetCurrentModeler still runs
        /// and can still log or record an error.
        /// </summary>
        private static void StartModeler()
        {
            try
            {
                var currentModeler = GetCurrentModeler();
                if (!License.Instance.CatiaExchange)
                {
                    StartModeler(currentModeler);
                }
            }
            catch (Exception ex)
            {
                // Shows the error to the user and rethrows, so the exception also stops
                // StartModelers and nothing after StartModeler runs.
                Trace.WriteLine(ex);
                MessageBox.Show("Could not start modeler. Error: " + ex.Message);
                throw;
            }
        }

        /// <summary>
        /// Start the modeler.
        /// </summary>
        public static void StartModeler(ModelerImplementation currentModeler)
        {
            // Any value outside the two known kernels, including the -1 from GetCurrentModeler, is
            // forced to Acis here, so every later branch sees a valid kernel.
            if (currentModeler != ModelerImplementation.Acis && currentModeler != ModelerImplementation.Parasolid)
            {
                Trace.WriteLine("ERROR: Unknown/Invalid Modeler specified - defaulting to Acis.");
                currentModeler = ModelerImplementation.Acis;
            }

            // get the location of the executing assembly
            var exeFolder = ApplicationHelper.Instance.ExeDirectory;

            // An embedded host whose executable lives in another folder takes the folder from
            // EmbeddedExeFilePath. If that is empty, the problem is only traced and the empty
            // value flows into the path setup below.
            if (ApplicationHelper.Instance.IsEmbedded && !ApplicationHelper.Instance.IsEmbeddedSameFolder)
            {

                // Get Location from SC_EXE_DIR Registry Key or Environment Variable
                exeFolder = ApplicationHelper.Instance.EmbeddedExeFilePath;

                if (string.IsNullOrEmpty(exeFolder))
                {
                    Trace.WriteLine(ApplicationHelper.SCRegKeyLocationKey + " registry key or SC_EXE_DIR variable not set");
                }
            }

            DirectoryInfo externalLibFolder = null;
            string PsBinPath, PsBodyShopPath, AcisBinPath, SatSharedRuntimePath, StrideBinPath;
            string hoopsDir = null;
            try
            {
                // Library folders sit four levels above the executable folder: for R\a\b\c\d the
                // root is R, with libraries under R\Library. A path too shallow to climb four
                // levels either gives null here or throws in the Parent chain.
                externalLibFolder = (new DirectoryInfo(exeFolder)).Parent.Parent.Parent.Parent;
                if (externalLibFolder == null)
                {
                    StrideBinPath = null;
                    AcisBinPath = null;
                    PsBodyShopPath = null;
                    PsBinPath = null;
                    SatSharedRuntimePath = null;
                }
                else
                {
                    var libraryFolder = externalLibFolder.FullName + "\\Library";
                    PsBinPath = libraryFolder + "\\PSx64";
                    PsBodyShopPath = libraryFolder + "\\PSBodyShop\\amd64_vc15";
                    SatSharedRuntimePath = libraryFolder + "\\ACISx64\\Release";
                    AcisBinPath = libraryFolder + "\\ACISx64\\Release";
                    StrideBinPath = exeFolder + "\\Stride";
                }
            }
            catch
            {
                // Any failure building the paths, such as an empty exeFolder making DirectoryInfo
                // throw, nulls them all, which sends the code into the local-folder fallback
                // below.
                hoopsDir = null;
                StrideBinPath = null;
                AcisBinPath = null;
                PsBodyShopPath = null;
                PsBinPath = null;
                SatSharedRuntimePath = null;
            }

            string newPath, existingPath;

            // The presence of the ACIS release folder decides the layout. Without it, every kernel
            // path points at the executable folder and PATH is left unchanged until Stride is
            // added.
            if (string.IsNullOrEmpty(AcisBinPath) || !Directory.Exists(AcisBinPath))
            {
                // check local directories
                SatSharedRuntimePath = exeFolder;
                AcisBinPath = exeFolder;
                PsBodyShopPath = exeFolder;
                PsBinPath = exeFolder;
                StrideBinPath = exeFolder + "\\Stride";
                hoopsDir = GetHoopsDirectory(exeFolder);

                // In this local layout, only an IsDisco license with an existing AWPRoot Hoops
                // folder overrides the Hoops folder inside Stride.
                if (License.Instance.IsDisco)
                {
                    if (BuildVersion.Instance.AWPRoot != null)
                    {
                        var awpHoopsPath = Path.Combine(BuildVersion.Instance.AWPRoot, "commonfiles", "CAD", "Hoops", "winx64");
                        if (Directory.Exists(awpHoopsPath))
                        {
                            // IPS Disco uses the full version of Hoops
                            hoopsDir = awpHoopsPath;
                        }
                    }
                }
            }
            else
            {
                // This branch runs only when AcisBinPath exists, so externalLibFolder is non-null
                // here.
                var psReleasePath = (externalLibFolder.FullName + "\\release");
                var autodeskPath = externalLibFolder.FullName + "\\Library\\AutoDeskx64";
                var jtPath = externalLibFolder.FullName + "\\Library\\JTOpen\\lib\\win_64_VS2019";
                var pdfPath = externalLibFolder.FullName + "\\Library\\Pdf3d";
                var sketchupPath = externalLibFolder.FullName + "\\Library\\SketchUp\\x64";
                var tessellatePath = externalLibFolder.FullName + "\\Library\\TGLIB\\bin";
                hoopsDir = externalLibFolder.FullName + "\\Library\\Hoops\\HOOPS_Exchange_Publish_2022_SP2_U1\\bin\\win64_v140";

                // The new folders are prepended so their DLLs are found before any copies
                // elsewhere on PATH. For Parasolid, the Parasolid folders come first, ahead of
                // ACIS.
                existingPath = Environment.GetEnvironmentVariable("PATH");
                if (currentModeler == ModelerImplementation.Parasolid)
                {
                    Environment.SetEnvironmentVariable("PATH", PsBinPath + ";" + PsBodyShopPath + ";" + AcisBinPath + ";" + psReleasePath + ";" + autodeskPath + ";" + jtPath + ";" + pdfPath + ";" + sketchupPath + ";" + tessellatePath + ";" + existingPath);
                }
                else
                {
                    Environment.SetEnvironmentVariable("PATH", AcisBinPath + ";" + psReleasePath + ";" + autodeskPath + ";" + jtPath + ";" + pdfPath + ";" + sketchupPath + ";" + tessellatePath + ";" + existingPath);
                }

            }

            string modelerDLL;
            string modelerType;
            // Both the ACIS folder and the shared runtime folder are checked for SpaACIS.dll. An
            // error is reported only when neither has it, and startup continues either way.
            modelerType = "SpaACIS.dll";
            if (currentModeler == ModelerImplementation.Acis)
            {
                modelerDLL = AcisBinPath + "\\" + modelerType;
                var modelerDllFromSatArea = SatSharedRuntimePath + "\\" + modelerType;
                if (!File.Exists(modelerDLL) && !File.Exists(modelerDllFromSatArea))
                {
                    ReportError(string.Format(Properties.Resources.LibraryAcisNotFound, AcisBinPath));
                }
            }
            else if (currentModeler == ModelerImplementation.Parasolid)
            {
                modelerDLL = (PsBinPath + "\\PSKERNEL.DLL");

                if (!File.Exists(modelerDLL))
                {
                    ReportError(string.Format(Properties.Resources.LibraryParasolidNotFound, PsBinPath));
                }
                else
                {
                    // The schema check runs only when PSKERNEL.DLL exists, and either the SCH_TXT
                    // or the s_t form of the schema file is enough.
                    var schemaFile = PsBinPath + @"\Schema\SCH_0_15.SCH_TXT";
                    var schemaFile2 = PsBinPath + @"\Schema\SCH_0_15.s_t";
                    if (!File.Exists(schemaFile) && !File.Exists(schemaFile2))
                    {
                        ReportError(string.Format(Properties.Resources.LibraryParasolidSchemaFilesNotFound, PsBinPath + @"\Schema"));
                    }
                }
            }
            Trace.WriteLine("Modeler = " + currentModeler);

            // Undo mode only matters for Parasolid, where GetDLURMode returns false unless the
            // command line overrides it. ACIS starts with just the executable folder.
            if (currentModeler == ModelerImplementation.Parasolid)
            {
                var useDLUR = GetDLURMode(currentModeler);
                Session.Current.StartParasolid(exeFolder, PsBinPath, useDLUR);
            }

            if (currentModeler == ModelerImplementation.Acis)
            {
                Session.Current.StartAcis(exeFolder);
            }
            // StrideBinPath is always the Stride subfolder of the executable folder, whichever
            // layout was used.
            if (!File.Exists(StrideBinPath + "\\stride.dll"))
            {
                ReportError(string.Format(Properties.Resources.LibraryStrideNotFound, StrideBinPath));
            }

            // A missing Hoops folder is only checked for Parasolid and for licenses other than the
            // two excluded ones. It is reported with the warning flag, which only changes the
            // prefix in service mode.
            if (!License.Instance.IsTorbeFen &&
                !License.Instance.IsVallalia &&
                currentModeler == ModelerImplementation.Parasolid &&
                !Directory.Exists(hoopsDir))
            {
                ReportError(string.Format("Hoops directory could not be found at {0}", hoopsDir), true);
            }

            TranslatorOptions.Initialize(ApplicationHelper.Instance.IsDisco, currentModeler == ModelerImplementation.Acis, exeFolder);

            // PATH is read again here because the branch above may already have changed it.
            // Stride's folder is prepended just before StartStride so its DLLs take priority.
            existingPath = Environment.GetEnvironmentVariable("PATH");
            newPath = StrideBinPath + ";" + existingPath;
            Environment.SetEnvironmentVariable("PATH", newPath);
            StartStride(exeFolder, hoopsDir, PsBinPath);

            // The default modeler is read only after the Session start calls above. Its type and
            // version are traced for diagnostics.
            var mm = Modeler.DefaultModeler.Modeler;
            Trace.WriteLine(string.Format("{0} version {1}", mm.Type, mm.Version));

            // Sub-division and hybrid modelers are attached only when the incubator option is on
            // and the default modeler is a MixedModeler; otherwise a trace line is the only
            // effect.
            if (IncubatorOptions.UseOpenSubDivHistory)
            {
                var mixedModeler = mm as MixedModeler;
                if (mixedModeler != null)
                {
                    var iSubDModeler = SubDivUndoable.Instance;
                    ((MixedModeler)Modeler.DefaultModeler.Modeler).SubDivModeler = iSubDModeler;
                    var iHybridModeler = HybridModeler.Instance;
                    ((MixedModeler)Modeler.DefaultModeler.Modeler).HybridModeler = iHybridModeler;
                }
                else
                {
                    Trace.WriteLine("cannot start sub-d if we are not mixed modeling!");
                }
            }

            Trace.WriteLine("Environment variable: PATH = " + Environment.GetEnvironmentVariable("PATH"));

            // Undo is initialised last, after any sub-division and hybrid modelers are attached;
            // non-mixed modelers skip it.
            var mixedMm = mm as MixedModeler;
            mixedMm?.InitializeUndo();
        }

        /// <summary>
        /// Returns the Hoops folder inside the executable's Stride folder, with a trailing
        /// backslash.
        /// </summary>
        private static string GetHoopsDirectory(string exeDir)
        {
            return exeDir + @"\Stride\Hoops\";
        }

        /// <summary>
        /// Whether the current executable has Hoops folder in it
        /// </summary>
        public static bool IsHoopsAvailableInExeDir()
        {
            // Checks only the executable-local Hoops folder. It ignores the library layout and the
            // IsDisco override that StartModeler may use.
            var exeFolder = ApplicationHelper.Instance.ExeDirectory;
            var hoopsDir = GetHoopsDirectory(exeFolder);
            return Directory.Exists(hoopsDir);
        }

        /// <summary>
        /// Determine the differential undo recorder behavior
        /// </summary>
        /// <param name="currentModeler">The current modeler being used. This cannot be both modelers.</param>
        /// <returns>The dlur mode to use</returns>
        public static bool GetDLURMode(ModelerImplementation currentModeler)
        {
            //Set dlur to true when using ACIS Modeler
            //Set dlur to false when using Parasolid Modeler
            bool useDLUR = (currentModeler == ModelerImplementation.Parasolid) ? false : true;

            // The DocumentUndo switch is nullable, and when given it overrides the per-kernel
            // default in both directions. For example, Parasolid with the switch set to true gives
            // true.
            if (CommandLine.Instance.DocumentUndo != null)
            {
                //Order of precedence: Command Line Switch
                useDLUR = CommandLine.Instance.DocumentUndo.Value;
            }

            return useDLUR;
        }

        private static void StartStride(string execFolder, string hoopsFolder, string parasolidFolder)
        {
            // Journals go to <ApplicationData>\<exe name>\StrideJournals. If the folder cannot be
            // created, the path is still passed on.
            var appDataFolder = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            var journalFolder = Path.Combine(appDataFolder + Path.DirectorySeparatorChar + ApplicationHelper.Instance.ExeNameWithoutExtension, "StrideJournals");
            if (!Directory.Exists(journalFolder))
            {
                try
                {
                    Directory.CreateDirectory(journalFolder);
                }
                catch (Exception)
                {
                    // allow log file creation to fail silently
                }
            }

            string logFile;
            // When a journal file is given, its base name is appended. For a process with id 1234
            // replaying C:\jobs\part.jrn, the file is Stride_<short date>_1234_part.log. Only '/'
            // in the culture's short date is replaced.
            if (CommandLine.Instance.JournalFile != null)
            {
                // appended to log file name for Convert process
                logFile = journalFolder + "\\Stride_" + DateTime.Now.ToShortDateString().Replace("/", "_") + "_" +
                          System.Diagnostics.Process.GetCurrentProcess().Id + "_" + Path.GetFileNameWithoutExtension(CommandLine.Instance.JournalFile) + ".log";
            }
            else
            {
                logFile = journalFolder + "\\Stride_" + DateTime.Now.ToShortDateString().Replace("/", "_") + "_" +
                          System.Diagnostics.Process.GetCurrentProcess().Id + ".log";
            }
            // The translator folder depends on the IsMelmedex license, and the Stride binaries are
            // expected under its iop\winx64\code\bin subfolder.
            var useMelmedexLicense = License.Instance.IsMelmedex;
            var exchangePath = OblaLio.TranslatorUtilities.ModelerUtilities.LocateTranslatorDirectory(execFolder, useMelmedexLicense);
            exchangePath = exchangePath + @"\iop\winx64\code\bin";
            var strideFolder = execFolder + "\\Stride\\Convert.exe";
            global::StrideModeler.StartStride(logFile, exchangePath, strideFolder, hoopsFolder, parasolidFolder);
        }

        /// <summary>
        /// Stops Stride.
        /// </summary>
        public static void StopStride()
        {
            global::StrideModeler.StopStride();
        }

        /// <summary>
        /// Start the meshing component (Polygonica).
        /// </summary>
        public static void StartPolygonica()
        {
            // Default start arguments are used, except for the journal file set below.
            var arguments = new ModelerStartArguments();

            var appDataFolder = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            var journalFolder = Path.Combine(appDataFolder + Path.DirectorySeparatorChar + ApplicationHelper.Instance.ExeNameWithoutExtension, "PolygonicaJournals");
            if (!Directory.Exists(journalFolder))
            {
                try
                {
                    Directory.CreateDirectory(journalFolder);
                }
                catch (Exception)
                {
                   // allow log file creation to fail silently
                }
            }
            // The journal path is <ApplicationData>\<exe name>\PolygonicaJournals\Polygonica, with
            // no extension, and it is passed on even if the folder could not be created.
            arguments.ModelerJournalFile = Path.Combine(journalFolder, "Polygonica");

            var polygonica = new Polygonica();

            // The mesh modeler is only registered when Start succeeds. Otherwise MeshModeler stays
            // unset, and StopPolygonica then skips the Stop call.
            if (polygonica.Start(arguments))
            {
                Modeler.DefaultModeler.MeshModeler = polygonica;
            }
        }

        private static void StopPolygonica()
        {
            // Does nothing if Start failed and no mesh modeler was registered; the property is
            // cleared either way.
            Modeler.DefaultModeler.MeshModeler?.Stop();
            Modeler.DefaultModeler.MeshModeler = null;
        }

        /// <summary>
        /// NoInlining keeps this call in its own method, so the JIT compiles it, and resolves
        /// ConnectedMesh, only when StartOpenVDB is actually called.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void StartOpenVDB()
        {
            ConnectedMesh.StartOpenVDB();
        }

        /// <summary>
        /// The kernel type picks which FM assembly is loaded from the executable folder.
        /// StartModelers ignores the returned success flag.
        /// </summary>
        public static bool StartFMKernel(ModelerImplementation currentModeler)
        {
            var myExePath = Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath);
            var arguments = new ModelerStartArguments();

            var fmModelerAssembly = FMModelerAssembly.LoadFMModelerAssembly(currentModeler, myExePath);

            return Modeler.DefaultModeler.StartFMKernel(fmModelerAssembly, arguments);
        }

        /// <summary>
        /// The warning flag only affects the console prefix in service mode; in the interactive UI
        /// every report is shown as an error box.
        /// </summary>
        static void ReportError(string message, bool showAsWarningForService = false)
        {
            if (RuntimeHelper.Current == RuntimeEnvironment.Service)
            {
                Console.WriteLine((showAsWarningForService?"WARNING":"ERROR") + ": ModelerStarter: " + message);
            }
            else
            {
                UIMessageBox.Show(message, MessageBoxIcon.Error);
            }
        }
    }
}
