using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Security;
using System.Text;
using System.Windows.Forms;

using Ans.ComponentSystem.Interop;

using Commands;

using OblaLio.Api.V23;
using OblaLio.Api.V23.Analysis;
using OblaLio.Api.V23.Extensibility;
using OblaLio.Api.V23.Geometry;

using Point = OblaLio.Api.V23.Geometry.Point;
using Application = OblaLio.Api.V23.Application;

namespace SyreNor
{

    /// <summary>
    /// This class is used to connect the plug-in to OblaLio
    /// and define UI elements in the ribbon.
    /// </summary>
    public class PluginAddin : AddIn, IExtensibility, IRibbonExtensibility, ICommandExtensibility, IVersionedScriptExtensibility
    {
        #region // DLL Import
        [DllImport("user32.dll", EntryPoint = "SetForegroundWindow")]
        public static extern int SetForegroundWindow(IntPtr hWnd);

        [DllImport("kernel32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        [SuppressUnmanagedCodeSecurity]
        public static extern uint GetShortPathName(
            [MarshalAs(UnmanagedType.LPTStr)] string lpszLongPath,
            [MarshalAs(UnmanagedType.LPTStr)] StringBuilder lpszShortPath,
            uint cchBuffer);

        #endregion

        #region // Plugin Manager interface
        private Melmedex.Common.Interop.ActivePIMgrClient.IActivePlugInServer _plugInServer;
        private PmPlugin _pmPlugin;
        #endregion

        #region // ribbon UI element command names
        private const string FluentLauncherShowRootCommandName = "MelmedexSC.22.2.FluentLauncher.ShowRoot";
        private const string FluentLauncherWaterTightWorkflowCommandName = "MelmedexSC.22.2.FluentLauncher.WaterTightWorkflow";
        private const string FluentLauncherCustomWorkflowCommandName = "MelmedexSC.22.2.FluentLauncher.CustomWorkflow";
        private const string FluentLauncherMeshWorkflowCommandName = "MelmedexSC.22.2.FluentLauncher.MeshWorkflow";
        private const string FluentLauncherPMDBExportCommandName = "MelmedexSC.22.2.FluentLauncher.PMDBWorkflow";
        private const string WBLauncherCommandName = "MelmedexSC.22.2.WorkbenchLauncher";
        private const string MechanicalLauncherCommandName = "MelmedexSC.22.2.MechanicalLauncher";
        #endregion


        internal static PluginAddin Instance { get; private set; }

        public PluginAddin()
        {
            Instance = this;
        }

        public bool Connect()
        {
            bool isOK = MelmedexEnvironment.Initialize();
            
            
            // don't try to connect when OblaLio isn't installed properly

            if (!isOK)
                return false;

            // Returning false from Connect for either reason leaves _plugInServer and _pmPlugin
            // unset. The host then sets up none of the add-in's commands, so the PMDB export never
            // runs without them.
            try
            {
                // check if this is a multiInstance, and there is already a non-responsive OblaLio with the plugin already connected. If so, no need to try again

                if (CheckForUnresponsiveOblaLio())
                {
                    Trace.WriteLine("Skipping initialization due to unresponsive OblaLio");
                    return false;
                }

                // Create a connection to the settings server
                _plugInServer = MelmedexCOM.CreateInstance<Melmedex.Common.Interop.ActivePIMgrClient.ActivePlugInServer, Melmedex.Common.Interop.ActivePIMgrClient.IActivePlugInServer>(CLSCTX.ALL);

                // Register plugin to allow integration with other products like Workbench, Discovery, etc.
                _pmPlugin = new PmPlugin(_plugInServer);
                // The plug-in object is registered before Start, so the server has a handler as
                // soon as it runs.
                _plugInServer.Start(_pmPlugin, "OblaLio");
                return true;

            }
            catch (COMException)
            {
                // fail silently.  this just means the server isn't running at startup, which is fine, because we'll try to connect
                // on an as-needed basis.
            }

            return false;
        }

        public void Disconnect()
        {
            // stop the server, if it has started
            if (_plugInServer != null)
            {
                // The server is shut down before the environment is uninitialized. The field is
                // cleared so a second Disconnect does nothing.
                _plugInServer.Shutdown();
                _plugInServer = null;
            }
            MelmedexEnvironment.Uninitialize();
        }

        public uint PlugInId
        {
            get
            {
                // this is used to correlate the plugin instances together for inter-product communications.

                return (uint) Process.GetCurrentProcess().Id;
            }
        }

        /// <summary>
        /// Is Melmedex installed?
        /// </summary>
        public static bool MelmedexIsInstalled
        {
            get
            {
                return !string.IsNullOrEmpty(MelmedexEnvironment.FrameworkFolder);
            }
        }

        /// <summary>
        /// Checks whether another, non-responsive OblaLio process has loaded this plugin
        /// </summary>
        /// <returns>true if another process is unresponsive</returns>
        private bool CheckForUnresponsiveOblaLio()
        {
            Process[] processes = Process.GetProcessesByName("OblaLio");

            // With one or fewer OblaLio processes, only the current process can be running, so
            // there is nothing else to check.
            if (processes.Length <= 1)
            {
                return false;
            }
            else
            {
                foreach (Process process in processes)
                {
                    if (process.Id == Process.GetCurrentProcess().Id)
                        continue;

                    // Only a non-responding process counts. Other responsive instances do not
                    // block initialization.
                    if (!process.Responding)
                        return true;
                }

            }

            return false;
        }

        #region IAddIn Members

        public void Initialize()
        {
            InitializeRibbonGroup();
            InitializeWorkBenchLauncher();
            InitializeFluentLauncher();
        }

        static void InitializeRibbonGroup()
        {
            Command ribbonGroupCommand = Command.GetCommand("Melmedex.CommandsGroup");
            // The group command is created only once, so an existing Melmedex.CommandsGroup, possibly
            // from another add-in, keeps its text.
            if (ribbonGroupCommand != null)
                return;

            ribbonGroupCommand =
                Command.Create("Melmedex.CommandsGroup");
            ribbonGroupCommand.Text = SyreNor.Properties.Resources.MelmedexGroupName;
        }
        #endregion

        #region IRibbonExtensibility Members

        /// <summary>
        /// Get the custom UI (ribbon) for OblaLio.
        /// </summary>
        /// <returns>Xml string of OblaLio Ribbon.</returns>
        public string GetCustomUI()
        {
            // The ribbon XML refers to commands through a [VERSION] placeholder, which must match
            // the 22.2 in the command name constants above.
            return SyreNor.Properties.Resources.Ribbon.Replace("[VERSION]", "22.2");
        }

        #endregion

        #region IVersionedScriptExtensibility Members
        /// <summary>
        /// Gets the recording and scripting classes and files for this add-in
        /// </summary>
        public System.Collections.Generic.Dictionary<int, IScriptExtensibility> ScriptVersionMap
        {
            get
            {
                // A new dictionary is built on every read. Every script API version from 19 to 23
                // maps to the same Commands assembly and the Workbench namespace, so recorded
                // scripts from any of these versions resolve to the same commands.
                var versionMap = new System.Collections.Generic.Dictionary<int, IScriptExtensibility>();
                var insert = new ScriptExtensibility
                {
                    AddinScriptNamespace = "Workbench",
                    CommandAssemblies = new List<string>
                    {
                        typeof (Fluent).Assembly.Location,
                    },
                    CommandNamespace = "Commands"
                };
                versionMap.Add(23, insert);

                var insert_222 = new ScriptExtensibility
                {
                    AddinScriptNamespace = "Workbench",
                    CommandAssemblies = new List<string>
                    {
                        typeof (Fluent).Assembly.Location,
                    },
                    CommandNamespace = "Commands"
                };
                versionMap.Add(22, insert_222);

                var insert_221 = new ScriptExtensibility
                {
                    AddinScriptNamespace = "Workbench",
                    CommandAssemblies = new List<string>
                    {
                        typeof (Fluent).Assembly.Location,
                    },
                    CommandNamespace = "Commands"
                };
                versionMap.Add(21, insert_221);

                var insert_202 = new ScriptExtensibility
                {
                    AddinScriptNamespace = "Workbench",
                    CommandAssemblies = new List<string>
                    {
                        typeof (Fluent).Assembly.Location,
                    },
                    CommandNamespace = "Commands"
                };
                versionMap.Add(20, insert_202);

                var insert_201 = new ScriptExtensibility
                {
                    AddinScriptNamespace = "Workbench",
                    CommandAssemblies = new List<string>
                    {
                        typeof (Fluent).Assembly.Location,
                    },
                    CommandNamespace = "Commands"
                };
                versionMap.Add(19, insert_201);

                return versionMap;
            }
        }
        #endregion





        // Fluent launch
        #region // Fluent Launcher

        /// <summary>
        /// Initialize commands and button states
        /// </summary>
        public void InitializeFluentLauncher()
        {
            // commands for showing Fluent

            Command fluentRootCommand = Command.Create(FluentLauncherShowRootCommandName);
            fluentRootCommand.Text = string.Format(SyreNor.Properties.Resources.FluentLauncherShowRootCommandText, "2022 R2");
            fluentRootCommand.Hint = string.Format(SyreNor.Properties.Resources.FluentLauncherShowRootCommandHint, "2022 R2");
            fluentRootCommand.Image = SyreNor.Properties.Resources.FluentLogo;
            fluentRootCommand.Updating += new EventHandler<EventArgs>(FluentLauncher_Updating);
            // The root command is shown only in the two hosts named here. The child commands set
            // no visibility of their own.
            fluentRootCommand.IsVisible = MelmedexEnvironment.IsPELRAVEXActive || MelmedexEnvironment.IsDiscoveryLiveActive;

            // commands for launching Fluent with a watertight workflow

            Command fluentWaterTightWorkflowCommand = Command.Create(FluentLauncherWaterTightWorkflowCommandName);
            fluentWaterTightWorkflowCommand.Text = string.Format(SyreNor.Properties.Resources.FluentLauncherWaterTightWorkflowCommandText, "2022 R2");
            fluentWaterTightWorkflowCommand.Hint = string.Format(SyreNor.Properties.Resources.FluentLauncherWaterTightWorkflowCommandHint, "2022 R2");
            fluentWaterTightWorkflowCommand.Image = SyreNor.Properties.Resources.FluentLogo;
            fluentWaterTightWorkflowCommand.Updating += new EventHandler<EventArgs>(FluentLauncher_Updating);
            fluentWaterTightWorkflowCommand.Executing += new EventHandler<CommandExecutingEventArgs>(FluentLauncherSendWaterTight_Executing);

            // commands for launching Fluent with a custom workflow

            Command fluentCustomWorkflowCommand = Command.Create(FluentLauncherCustomWorkflowCommandName);
            fluentCustomWorkflowCommand.Text = string.Format(SyreNor.Properties.Resources.FluentLauncherCustomWorkflowCommandText, "2022 R2");
            fluentCustomWorkflowCommand.Hint = string.Format(SyreNor.Properties.Resources.FluentLauncherCustomWorkflowCommandHint, "2022 R2");
            fluentCustomWorkflowCommand.Image = SyreNor.Properties.Resources.FluentLogo;
            fluentCustomWorkflowCommand.Updating += new EventHandler<EventArgs>(FluentLauncher_Updating);
            fluentCustomWorkflowCommand.Executing += new EventHandler<CommandExecutingEventArgs>(FluentLauncherSendOpen_Executing);

            // commands for launching Fluent with a native meshing flow

            Command fluentMeshWorkflowCommand = Command.Create(FluentLauncherMeshWorkflowCommandName);
            fluentMeshWorkflowCommand.Text = string.Format(SyreNor.Properties.Resources.FluentLauncherMeshWorkflowCommandText, "2022 R2");
            fluentMeshWorkflowCommand.Hint = string.Format(SyreNor.Properties.Resources.FluentLauncherMeshWorkflowCommandHint, "2022 R2");
            fluentMeshWorkflowCommand.Image = SyreNor.Properties.Resources.FluentLogo;
            fluentMeshWorkflowCommand.Updating += new EventHandler<EventArgs>(FluentLauncher_Updating);
            fluentMeshWorkflowCommand.Executing += new EventHandler<CommandExecutingEventArgs>(FluentLauncherSendMesh_Executing);

            // PMDB Only

            Command fluentPMDBWorkflowCommand = Command.Create(FluentLauncherPMDBExportCommandName);
            fluentPMDBWorkflowCommand.Text = string.Format(SyreNor.Properties.Resources.FluentLauncherExportPMDBCommandText, "2022 R2");
            fluentPMDBWorkflowCommand.Hint = string.Format(SyreNor.Properties.Resources.FluentLauncherExportPMDBCommandHint, "2022 R2");
            fluentPMDBWorkflowCommand.Image = SyreNor.Properties.Resources.FluentLogo;
            fluentPMDBWorkflowCommand.Updating += new EventHandler<EventArgs>(FluentLauncher_Updating);
            fluentPMDBWorkflowCommand.Executing += new EventHandler<CommandExecutingEventArgs>(FluentLauncherExportPMDB_Executing);
        }

        /// <summary>
        /// Update event for Fluent ribbon commands
        /// </summary>
        /// <param name="sender">Sender object</param>
        /// <param name="e">Event arguments</param>
        void FluentLauncher_Updating(object sender, EventArgs e)
        {
            ((Command)sender).IsEnabled = !string.IsNullOrEmpty(FluentPath) && FluentButtonIsEnabled;
        }

        /// <summary>
        /// Event handler for watertight workflow button pressed
        /// </summary>
        /// <param name="sender">The sender object.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        void FluentLauncherSendWaterTight_Executing(object sender, EventArgs e)
        {
            ExecuteFluentLauncher(FluentWorkflowMode.WaterTight);
        }

        /// <summary>
        /// Event handler for send model and workflow button pressed
        /// </summary>
        /// <param name="sender">The sender object.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        void FluentLauncherSendOpen_Executing(object sender, EventArgs e)
        {
            ExecuteFluentLauncher(FluentWorkflowMode.Custom);
        }

        /// <summary>
        /// Event handler for send mesh and workflow button pressed
        /// </summary>
        /// <param name="sender">The sender object.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        void FluentLauncherSendMesh_Executing(object sender, EventArgs e)
        {
            ExecuteFluentLauncher(FluentWorkflowMode.Mesh);
        }

        /// <summary>
        /// Event handler for export PMDB button pressed
        /// </summary>
        /// <param name="sender">The sender object.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        void FluentLauncherExportPMDB_Executing(object sender, EventArgs e)
        {
            // Get active document
            Document activeDocument = Window.ActiveWindow.Document;
            //export to PMDB
            var saveFile = new SaveFileDialog();
            saveFile.Filter = "Part Manager Files (*.pmdb)|*.pmdb|All Files (*.*)|*.*";
            saveFile.ShowDialog();
            String fileName = saveFile.FileName;
            // A cancelled dialog leaves the file name empty, which returns quietly without a
            // status message.
            if (fileName.Equals(""))
            {
                return;
            }
            // The extension check ignores case, so a name ending in .PMDB is accepted.
            if (string.IsNullOrEmpty(fileName) || !Path.GetExtension(fileName).Equals(".pmdb", StringComparison.OrdinalIgnoreCase))
            {
                Application.ReportStatus(SyreNor.Properties.Resources.ExportPMDBFilePathWarning);
                return;
            }

            if (string.IsNullOrEmpty(activeDocument.Path))
            {
                // Report document invalid error
                Application.ReportStatus(SyreNor.Properties.Resources.TransferDocNotValidError);
                return;
            }

            SyreNor.Utilities.SetCursor savedCursor = new Utilities.SetCursor(System.Windows.Forms.Cursors.WaitCursor);
            try
            {
                // save the document if needed
                activeDocument.Save();

                // When recording is on, the export is written as a script call. Backslashes and quotes
                // are escaped so the path stays a single valid Python string literal.
                if (OblaLio.Api.V23.Unsupported.ScriptEnvironment.ActiveEnvironment != null && OblaLio.Api.V23.Unsupported.ScriptEnvironment.ActiveEnvironment.RecordEnabled)
                {
                    string scriptFileName = fileName.Replace("\\", "\\\\").Replace("\"", "\\\"");
                    OblaLio.Api.V23.Unsupported.ScriptEnvironment.ActiveEnvironment.SetRecordBuffer("Workbench.Fluent.ExportPMDB(\"" + scriptFileName + "\")");
                }

                DateTime previousWriteTime = File.Exists(fileName) ? File.GetLastWriteTimeUtc(fileName) : DateTime.MinValue;
                // write .pmdb
                _pmPlugin.SaveAssembly(activeDocument.Path, fileName);
                // Success is judged by the file existing afterwards with a write time different
                // from any file already present at that path from an earlier export.
                if (!File.Exists(fileName) || File.GetLastWriteTimeUtc(fileName) == previousWriteTime)
                {
                    Application.ReportStatus(SyreNor.Properties.Resources.TransferFluentNotValidError);
                }
            }
            finally
            {
                // The wait cursor is restored on every path, including an exception from Save or
                // SaveAssembly.
                savedCursor.Dispose();
            }
        }
        /// <summary>
        /// Performs the call to export the PMDB when recording python journal
        /// </summary>
        /// <param name="filePath">path to exported PMDB</param>
        internal void FluentExportPMDBForScripting(String filePath)
        {
            // Get active document
            Document activeDocument = Window.ActiveWindow.Document;
            //export to PMDB path specified in journal
            if (string.IsNullOrEmpty(filePath) || !Path.GetExtension(filePath).Equals(".pmdb", StringComparison.OrdinalIgnoreCase))
            {
                Application.ReportStatus(SyreNor.Properties.Resources.ExportPMDBFilePathWarning);
                return;
            }

            if (string.IsNullOrEmpty(activeDocument.Path))
            {
                // Report document invalid error
                Application.ReportStatus(SyreNor.Properties.Resources.TransferDocNotValidError);
                return;
            }

            SyreNor.Utilities.SetCursor savedCursor = new Utilities.SetCursor(System.Windows.Forms.Cursors.WaitCursor);
            try
            {
                // save the document if needed
                activeDocument.Save();

                DateTime previousWriteTime = File.Exists(filePath) ? File.GetLastWriteTimeUtc(filePath) : DateTime.MinValue;
                // write .pmdb
                _pmPlugin.SaveAssembly(activeDocument.Path, filePath);
                if (!File.Exists(filePath) || File.GetLastWriteTimeUtc(filePath) == previousWriteTime)
                {
                    Application.ReportStatus(SyreNor.Properties.Resources.TransferFluentNotValidError);
                }
            }
            finally
            {
                // The wait cursor is restored on every path, as in the button handler.
                savedCursor.Dispose();
            }
        }

        /// <summary>
        /// Gets the path to fluent install
        /// </summary>
        private string FluentPath
        {
            get
            {
                var path = Path.Combine(MelmedexEnvironment.InstallFolder, "fluent", "ntbin", "win64", "fluent.exe");
                return File.Exists(path) ? path : null;
            }
        }

        /// <summary>
        /// Gets the state of whether or not the Fluent Launcher button is enabled
        /// </summary>
        static bool FluentButtonIsEnabled
        {
            get
            {
                var window = Window.ActiveWindow;

                if (window == null)
                    return false;

                // A document with no window open on its main part disables the launcher.
                if (Window.GetWindows(window.Document.MainPart).Count == 0)
                {
                    return false;
                }

                // check if OblaLio has a currently open instance of Fluent
                if (IsFluentRunning())
                {
                    return false;
                }

                return true;
            }
        }

        /// <summary>
        /// Keeps track of the process ID for Fluent
        /// </summary>
        static int FluentProcessId = -1;

        /// <summary>
        /// Checks if the process associated with the stored ProcessId is still running.
        /// </summary>
        /// <returns>True if Process Id is non-zero and the process is still running</returns>
        private static bool IsFluentRunning()
        {
            // The id is -1 when nothing has been launched. A lookup that throws ArgumentException
            // means the process has exited, so the id is reset so the lookup is not repeated.
            if (FluentProcessId > 0)
            {
                try
                {
                    Process.GetProcessById(FluentProcessId);
                }
                catch (ArgumentException)
                {
                    FluentProcessId = -1;
                    return false;
                }
                return true;
            }
            else
            {
                return false;
            }
        }

        enum FluentWorkflowMode
        {
            WaterTight,
            Custom,
            Mesh
        }

        /// <summary>
        /// Execute CFD Launcher ribbon command
        /// </summary>
        /// <param name="mode">Workflow mode to send Fluent</param>
        private void ExecuteFluentLauncher(FluentWorkflowMode mode)
        {
            // Get window
            Window activeWindow = Window.ActiveWindow;

            // Get active document
            Document activeDocument = activeWindow.Document;

            int dimension = 3;
            string modelPath = activeDocument.Path;

            // Generate a temporary file path if document Path is empty, or has been changed
            if (mode == FluentWorkflowMode.Mesh)
            {
                if (string.IsNullOrEmpty(modelPath))
                {
                    modelPath = Path.GetTempPath() + Guid.NewGuid().ToString() + ".msh";
                }
                else
                {
                    modelPath = Path.ChangeExtension(modelPath, ".msh");
                }

                // In Mesh mode the model is written as a .msh file next to the document, or to a
                // unique file in the temp folder when the document has no path. The document
                // itself is not saved in this mode.
                dimension = (int)MeshMethods.SaveFluentMesh(modelPath);

                // Report file invalid error
                long numBytes = File.Exists(modelPath) && (dimension == 2 || dimension == 3) ? new FileInfo(modelPath).Length : 0;
                if (numBytes == 0)
                {
                    Application.ReportStatus(SyreNor.Properties.Resources.TransferFluentNotValidError);
                    return;
                }
            }
            else if (!IsValidDocumentPath(modelPath))
            {
                // Save the document
                activeDocument.Save();
                modelPath = activeDocument.Path;

                // Check path is valid again, otherwise report error
                if (!IsValidDocumentPath(modelPath))
                {
                    // Report document invalid error
                    Application.ReportStatus(SyreNor.Properties.Resources.TransferDocNotValidError);
                    return;
                }
            }
            String unit = GetLengthUnit(activeWindow);
            // Write journal for selected workflow mode, writes a temporary file
            string journalPath = WriteJournalFile(mode, modelPath, unit);

            try
            {
                string documentDirectory = Path.GetDirectoryName(modelPath);
                // FluentPath may be null if fluent.exe was removed after the button was enabled.
                // The try block catches only Win32Exception.
                ProcessStartInfo fluentStartInfo = new ProcessStartInfo(FluentPath, GetFluentLaunchArguments(journalPath, documentDirectory, mode, dimension));
                // Fluent starts in the user profile folder, while --working_dir passes the
                // document folder to Fluent itself.
                fluentStartInfo.WorkingDirectory = Environment.GetFolderPath(Environment.SpecialFolder.UserProfile);

                var startFluent = new Process();
                startFluent.StartInfo = fluentStartInfo;
                startFluent.Start();

                // Keep track of the launched process
                FluentProcessId = startFluent.Id;
                Trace.WriteLine("Fluent launched:  Process ID = " + startFluent.Id + "  Process Name = " + startFluent.ProcessName);
            }
            catch (System.ComponentModel.Win32Exception e)
            {
                Application.ReportStatus(e.Message);
                return;
            }
        }

        /// <summary>
        /// Creates the Fluent launch arguments
        /// </summary>
        /// <param name="journalPath">Path to the temporary Fluent journal</param>
        /// <param name="documentDirectory">Directory of the current SC document</param>
        /// <param name="mode">Fluent workflow mode to follow for this launch option</param>
        /// <param name="dimension">Dimension of the mesh being sent for Fluent Meshing option</param>
        /// <returns>Array of command line argument strings</returns>
        private string GetFluentLaunchArguments(string journalPath, string documentDirectory, FluentWorkflowMode mode, int dimension)
        {
            // Generate arguments
            //   Assign default launch flags, Fluent performance flags, and choose between solver/meshing mode
            string fluentLaunchArguments =
                "--albion" +
                " --dim_" + dimension + "d 1" +
                " --mesher_mode " + (mode == FluentWorkflowMode.Mesh ? "0" : "1") +
                " --enable_pre_post -i \"" + journalPath + "\"" +
                " --working_dir \"" + documentDirectory + "\"" +
                " --enable_current_dir";

            return fluentLaunchArguments;
        }

        /// <summary>
        /// Write a temporary journal file that sends the necessary commands to Fluent
        /// </summary>
        /// <param name="mode">Workflow mode to send Fluent</param>
        /// <param name="documentPath">Path to the current SC document</param>
        /// <param name="lengthUnit">Length unit to send to the Fluent journal</param>
        /// <returns>Path to the temporary Fluent journal</returns>
        private string WriteJournalFile(FluentWorkflowMode mode, string documentPath, string lengthUnit)
        {
            // A new GUID name is used for each launch, so journals from earlier launches are not
            // overwritten; they are also never deleted here.
            string journalFileName = Guid.NewGuid().ToString() + ".jou";
            string journalPath = Path.Combine(Path.GetTempPath(), journalFileName);

            if (File.Exists(journalPath))
            {
                File.Delete(journalPath);
            }

            StreamWriter journal = new StreamWriter(journalPath);

            // Insert commands to Fluent journal file

            // Fluent meshing mode
            if (mode == FluentWorkflowMode.Mesh)
            {
                // Mesh mode only reads the exported .msh case. The workflow commands below apply
                // to the solver-mode launches.
                journal.WriteLine("/file/read-case \"{0}\"", documentPath);
            }
            else
            {
                // set tui commands to specific version to ensure consistent desired behavior
                journal.WriteLine("/file/set-tui-version \"{0}\"", "22.2");

                // Fluent solver mode, use the specified workflow
                if (mode == FluentWorkflowMode.WaterTight)
                {
                    journal.WriteLine("(%py-exec \"workflow.InitializeWorkflow(WorkflowType = r'Watertight Geometry')\")");
                }
                else if (mode == FluentWorkflowMode.Custom)
                {
                    journal.WriteLine("(%py-exec \"workflow.CreateNewWorkflow()\")");
                    journal.WriteLine("(%py-exec \"workflow.InsertNewTask(CommandName = r'ImportCadFaceting')\")");
                }

                // Configure the workflow with the currently open document
                journal.WriteLine("(%py-exec \"workflow.TaskObject['Import Geometry'].Arguments.setState({{r'FileName': r'{0}', r'LengthUnit': r'{1}',}})\")", EscapeForRawPythonLiteral(documentPath), lengthUnit);

                // Execute
                journal.WriteLine("(%py-exec \"workflow.TaskObject['Import Geometry'].Execute()\")");
            }

            // The writer is not disposed if a WriteLine throws, leaving the file open until
            // finalization.
            journal.Close();

            return journalPath;
        }

        private static string EscapeForRawPythonLiteral(string path)
        {
            string[] parts = path.Split('\'');
            for (int i = 0; i < parts.Length - 1; i++)
            {
                if (parts[i].EndsWith("\\"))
                    parts[i] = parts[i].Substring(0, parts[i].Length - 1) + "'+chr(92)+r'";
            }
            return string.Join("'+chr(39)+r'", parts);
        }

        /// <summary>
        /// Get the units from the active window (the active window follows what the user last selected in the UI)
        /// </summary>
        /// <param name="activeWindow">OblaLio active window</param>
        /// <returns>Unit</returns>
        private string GetLengthUnit(Window activeWindow)
        {
            switch (activeWindow.Units.ActiveUnitsSystem)
            {
                case UnitsSystemType.Metric:
                    switch (activeWindow.Units.MetricUnits.Length)
                    {
                        case MetricLengthUnit.Meters:
                            return "m";
                        case MetricLengthUnit.Centimeters:
                            return "cm";
                        // Any metric length not listed here, and any unknown units system, falls
                        // back to millimeters.
                        default:
                        case MetricLengthUnit.Millimeters:
                            return "mm";
                        case MetricLengthUnit.Micrometers:
                            return "um";
                        case MetricLengthUnit.Nanometers:
                            return "nm";
                    }
                case UnitsSystemType.Imperial:
                    switch (activeWindow.Units.ImperialUnits.Length)
                    {
                        case ImperialLengthUnit.Feet:
                            return "ft";
                        // Thou and any other imperial unit are sent as inches, and the model
                        // geometry is not rescaled here.
                        default:
                        case ImperialLengthUnit.Inches:
                        case ImperialLengthUnit.Thou:
                            return "in";
                    }
                default:
                    return "mm";
            }
        }

        /// <summary>
        /// Loads the process for Fluent by process id so the watin can find window properly
        /// </summary>
        private void ShowFluent()
        {
            // The id may belong to an exited process. GetProcessById would then throw here,
            // because nothing catches the exception.
            if (FluentProcessId > 0)
            {
                var newProcess = Process.GetProcessById(FluentProcessId);
                SetForegroundWindow(newProcess.MainWindowHandle);
            }
        }
        #endregion









        // Workbench Launcher
        #region Workbench Launcher

        private enum WB2SystemType
        {
            Geometry,
            Mechanical,
        };

        /// <summary>
        /// Property indicating whether OblaLio should have the Workbench launcher disabled.  
        /// The reason is that if the OblaLio version and the Framework version do not match, 
        /// then workbench launching doesn't work (errors will pop up in Workbench).  Therefore, this 
        /// is disabled if OblaLio was bootstrapped to use a different version of Framework than 
        /// the version of OblaLio being launched.
        /// </summary>
        /// <remarks> Note that this is publicly settable because the disabling is determined
        /// within the shell.</remarks>
        public bool DisableWorkBenchLauncherOverride { get; set; }

        /// <summary>
        /// Keeps track of the process ID for workbench
        /// </summary>
        public int WorkbenchProcessId { get; set; }

        Dictionary<Document, bool> DocumentToMMEnabled { get; set; }

        /// <summary>
        /// Initialize commands and button states
        /// </summary>
        public void InitializeWorkBenchLauncher()
        {
            Command wbCommand = Command.Create(WBLauncherCommandName);
            wbCommand.Text = string.Format(SyreNor.Properties.Resources.WorkbenchLauncherCommandText, "2022 R2");
            wbCommand.Hint = string.Format(SyreNor.Properties.Resources.WorkbenchLauncherCommandHint, "2022 R2");
            wbCommand.Image = SyreNor.Properties.Resources.MelmedexLogo;
            wbCommand.Updating += new EventHandler<EventArgs>(WorkbenchLauncher_Updating);
            wbCommand.Executing += new EventHandler<CommandExecutingEventArgs>(WorkbenchLauncher_Executing);

            Document.DocumentClosed += Document_DocumentClosed;

            Command mechanicalCommand = Command.Create(MechanicalLauncherCommandName);
            mechanicalCommand.Text = string.Format(SyreNor.Properties.Resources.MechanicalLauncherCommandText, "2022 R2");
            mechanicalCommand.Hint = string.Format(SyreNor.Properties.Resources.MechanicalLauncherCommandHint, "2022 R2");
            mechanicalCommand.Image = SyreNor.Properties.Resources.MechanicalLogo;
            mechanicalCommand.Updating += new EventHandler<EventArgs>(WorkbenchLauncher_Updating);
            mechanicalCommand.Executing += new EventHandler<CommandExecutingEventArgs>(MechanicalLauncher_Executing);
            mechanicalCommand.IsVisible = MelmedexEnvironment.IsPELRAVEXActive;

            Command.CommandExecuted += Command_OnCommandExecuted;

            // The dictionary is created after the event subscriptions. An event that fires before
            // this line would find it null.
            DocumentToMMEnabled = new Dictionary<Document, bool>();
        }

        void WorkbenchLauncher_Updating(object sender, EventArgs e)
        {
            ((Command)sender).IsEnabled = !DisableWorkBenchLauncherOverride &&
                !string.IsNullOrEmpty(MelmedexEnvironment.WorkbenchPath) && WorkbenchButtonIsEnabled;
        }

        /// <summary>
        /// Determines whether Workbench Launcher properties of ribbon command is enabled
        /// </summary>
        static bool WorkbenchButtonIsEnabled
        {
            get
            {
                var window = Window.ActiveWindow;

                if (window == null)
                    return false;

                if (Window.GetWindows(window.Document.MainPart).Count == 0)
                {
                    return false;
                }

                return true;
            }
        }

        /// <summary>
        /// Sets the process id
        /// </summary>
        /// <param name="processId">ID of the workbench process</param>
        public void SetWorkbenchProcessId(int processId)
        {
            WorkbenchProcessId = processId;
        }

        /// <summary>
        /// Loads the process for Workbench by process id so the watin can find window properly
        /// </summary>
        public void ShowWorkbench()
        {
            if (WorkbenchProcessId == 0)
                return;

            // GetProcessById throws ArgumentException if the stored process has exited, and this
            // method does not catch it.
            var newProcess = Process.GetProcessById(WorkbenchProcessId);
            SetForegroundWindow(newProcess.MainWindowHandle);
        }

        /// <summary>
        /// Event handler for workbench geometry button pressed
        /// </summary>
        void WorkbenchLauncher_Executing(object sender, EventArgs e)
        {
            ExecuteWBLauncher(WB2SystemType.Geometry);
        }

        /// <summary>
        /// Event handler for workbench mechanical button pressed
        /// </summary>
        void MechanicalLauncher_Executing(object sender, EventArgs e)
        {
            ExecuteWBLauncher(WB2SystemType.Mechanical);
        }

        /// <summary>
        /// Event handler for OnCommandExecuted.  Used to determine whether this plugin has been executed 
        /// from with Workbench.  This can happen with the shell is open, and also after Workbench has been
        /// opened in OblaLio, but after the user has switched to the native OblaLio mode.  Upon this 
        /// event the we can re-enable the Workbench Launcher ribbon command.
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="subjectEventArgs">args</param>
        private void Command_OnCommandExecuted(object sender, SubjectEventArgs<Command> subjectEventArgs)
        {
            string name = subjectEventArgs.Subject.Name;
            // Executing Ami.Connect marks the active document as being in modeling mode.
            // Document_DocumentClosed removes the entry again, so the dictionary does not keep
            // closed documents.
            if (name.Contains("Ami.Connect"))
            {
                Document activeDocument = Window.ActiveWindow.Document;
                if (!DocumentToMMEnabled.ContainsKey(activeDocument))
                {
                    DocumentToMMEnabled.Add(activeDocument, true);
                }
            }

            bool isWBLauncher = name.Contains("WorkbenchLauncher");
            bool isMechLauncher = name.Contains("MechanicalLauncher");
            if (!isWBLauncher && !isMechLauncher)
                return;

            // shell loaded via command line, or started from OblaLio
            DisableWorkBenchLauncherOverride = name.Contains("22.2") == false;
        }

        /// <summary>
        /// Event handler for DocumentClosed. To help keep track of whether Ami.Connect was executed on the document
        /// </summary>
        private void Document_DocumentClosed(object sender, SubjectEventArgs<Document> args)
        {
            Document closingDocument = args.Subject;
            if (DocumentToMMEnabled.ContainsKey(closingDocument))
            {
                DocumentToMMEnabled.Remove(closingDocument);
            }
        }

        /// <summary>
        /// Determines whether the Modeling Mode is enabled by checking whether the Ami.Connect command has been executed on this Document. The
        /// boolean return value must be set back to false once the MM framework has been torn down.
        /// </summary>
        /// <param name="doc">Document</param>
        /// <returns>Returns true when the MM ribbon command Ami.Connect toggle button is checked</returns>
        public bool IsModelingModeEnabled(Document doc)
        {
            bool value = false;
            DocumentToMMEnabled.TryGetValue(doc, out value);

            if (value)
            {
                return true;
            }

            // When the document has no entry, the current checked state of the Ami.Connect command
            // decides; when no such command is registered, it counts as not checked.
            return Command.GetCommand("Ami.Connect")?.IsChecked == true;
        }

        /// <summary>
        /// PlugIn name used with the add in manager
        /// </summary>
        private string PlugInName
        {
            get { return string.Format("OblaLio[{0}]", PlugInId); }
        }

        /// <summary>
        /// Is this a valid document path (explictly checks for .dsco)
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        private bool IsValidDocumentPath(string path)
        {
            if (string.IsNullOrEmpty(path))
            {
                return false;
            }

            FileInfo file = new FileInfo(path);
            // A path is valid when it is non-empty and its extension is not .dsco, compared
            // without regard to case. Any other extension is accepted.
            return (file.Extension.ToLower() != ".dsco");
        }

        /// <summary>
        /// Execute WB ribbon command
        /// </summary>
        /// <param name="systemType">The system of Workbench to start (Geometry, Mechanical)</param>
        private void ExecuteWBLauncher(WB2SystemType systemType)
        {
            // A stored Workbench process id of 0 means none is known. Any other value makes the
            // button only bring that window forward instead of starting a new Workbench; nothing
            // here resets the id.
            if (WorkbenchProcessId != 0)
            {
                ShowWorkbench();
                return;
            }

            Document activeDocument = Window.ActiveWindow.Document;
            string documentPath = activeDocument.Path;

            if (!IsValidDocumentPath(documentPath))
            {
                // Save the document if the document path is not known yet
                activeDocument.Save();

                // Get path of saved document
                documentPath = activeDocument.Path;

                // If the document path is still invalid, report error
                if (!IsValidDocumentPath(documentPath))
                {
                    // Report document invalid error
                    Application.ReportStatus(SyreNor.Properties.Resources.TransferDocNotValidError);
                    return;
                }
            }

            // used to pass the arguments to Worbench.  Some are optional
            string args = string.Empty;
            // check to see if Modeling Mode is enabled for this Document
            bool isModelingModeEnabled = IsModelingModeEnabled(activeDocument);
            string systemCommand = "";
            if (systemType == WB2SystemType.Geometry)
            {
                systemCommand = "DesignModeler.CreateGeometrySystemWithActiveCAD";
            }
            else if (systemType == WB2SystemType.Mechanical)
            {
                systemCommand = "Mechanical.CreateMechanicalModelSystemWithActiveCAD";
            }
            // The extra IsSCModelingMode argument is added only when modeling mode is on, so the
            // two format strings must keep the same escaping for the shared arguments.
            if (isModelingModeEnabled)
            {
                // add the extra argument for modeling mode
                args =
                    string.Format(
                        "-I \"-E{0}(PlugInName=\\\\\\\"{1}\\\\\\\", FilePath=r\\\\\\\"{2}\\\\\\\", IsSCModelingMode=r\\\\\\\"{3}\\\\\\\")\"", systemCommand, PlugInName, documentPath, isModelingModeEnabled);
            }
            else
            {
                args =
                    string.Format(
                        "-I \"-E{0}(PlugInName=\\\\\\\"{1}\\\\\\\", FilePath=r\\\\\\\"{2}\\\\\\\")\"", systemCommand, PlugInName, documentPath);
            }
            // The preference license mode is appended after the -I argument, whichever system type
            // was chosen.
            if (Application.CheckLicense("Discovery"))
            {
                args += " --license-mode=preference";
            }
            // The arguments include the document path and are written to the trace output.
            Trace.WriteLine("16 args: " + args);


            RunWorkbench(MelmedexEnvironment.WorkbenchPath, args);
        }

        /// <summary>
        /// Runs Workbench as an external application.
        /// </summary>
        /// <param name="workbenchPath">The full path to the application.</param>
        /// <param name="args">The command-line arguments.</param>
        private void RunWorkbench(string workbenchPath, string args)
        {
            string cacheTempPath = Environment.GetEnvironmentVariable("TEMP");
            string cacheTmpPath = Environment.GetEnvironmentVariable("TMP");

            // TEMP and TMP are switched to 8.3 short form only while Workbench is started, so the
            // child process inherits the short paths, and they are then restored for this process.
            // If GetShortPath returns an empty string, the variable is cleared for the launch and
            // restored afterwards.
            Environment.SetEnvironmentVariable("TEMP", GetShortPath(cacheTempPath));
            Environment.SetEnvironmentVariable("TMP", GetShortPath(cacheTmpPath));

            StartProcess(workbenchPath, args);

            Environment.SetEnvironmentVariable("TEMP", cacheTempPath);
            Environment.SetEnvironmentVariable("TMP", cacheTmpPath);
        }

        private static void StartProcess(string exePath, string args)
        {
            try
            {
                ProcessStartInfo startInfo = new ProcessStartInfo(exePath, args)
                {
                    WorkingDirectory = Path.GetDirectoryName(exePath)
                };
                Process.Start(startInfo);
            }
            catch (System.ComponentModel.Win32Exception ex)
            {
                Application.ReportStatus(ex.Message);
            }
        }

        /// <summary>
        /// Converts a given longPath with no short names to a path with 8.3 formatted paths
        /// </summary>
        /// <returns>Path with short name components. If a short name could not be determined then the returned
        /// path contains the long path component.</returns>
        private static string GetShortPath(string longPath)
        {
            try
            {
                if (string.IsNullOrEmpty(longPath))
                {
                    return String.Empty;
                }

                // The buffer holds 256 characters. The return value of GetShortPathName is
                // ignored, so a short path that needs a larger buffer or a failed call gives back
                // whatever the builder holds, possibly an empty string, rather than the long path.
                StringBuilder shortPath = new StringBuilder(256);
                GetShortPathName(longPath, shortPath, 256);

                return shortPath.ToString();
            }
            catch (Exception e)
            {
                Trace.WriteLine(e.Message);
            }
            // This is reached only when the call throws. The long path is then returned unchanged.
            return longPath;
        }

        #endregion
    }
}
