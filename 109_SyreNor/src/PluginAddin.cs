/*
 * Adds a ribbon group and launcher commands, and starts a plug-in manager COM server with a
 * PmPlugin for this add-in. Connect checks the Melmedex environment and other OblaLio processes
 * before creating and starting that server; Disconnect shuts it down and uninitializes the
 * environment. Initialize builds the group and commands, wiring Updating handlers that enable
 * buttons only when an active window shows the document and a target path is known, and Executing
 * handlers that save a new document, build a command line around its path and start a process.
 * WorkbenchProcessId, DocumentToMMEnabled and DisableWorkBenchLauncherOverride carry state between
 * handlers, and InitializeWorkBenchLauncher must run before any launcher executes because it
 * creates DocumentToMMEnabled.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using System.Security;
using System.Text;
using Melmedex.Common.Interop.ActivePIMgrClient;
using SyreNor.Properties;
using OblaLio.Api.V18;
using OblaLio.Api.V18.Extensibility;

namespace SyreNor
{
    public class PluginAddin : AddIn, IExtensibility, IRibbonExtensibility, ICommandExtensibility
    {
        
        /// <summary>
        /// Set only inside Connect and cleared by Disconnect; the PmPlugin started with it receives
        /// the same server object.
        /// </summary>
        private IActivePlugInServer _plugInServer;
        /// <summary>
        /// Name of the launch fluent command.
        /// </summary>
        private const string FluentLauncherShowRootCommandName = "MelmedexSC.19.3.FluentLauncher.ShowRoot";
        private const string FluentLauncherWaterTightWorkflowCommandName =
            "MelmedexSC.19.3.FluentLauncher.WaterTightWorkflow";
        private const string FluentLauncherCustomWorkflowCommandName =
            "MelmedexSC.19.3.FluentLauncher.CustomWorkflow";

        /// <summary>
        /// Every launcher name contains both "19.3" and one of the keywords WorkbenchLauncher,
        /// MechanicalLauncher or AIMLauncher; Command_OnCommandExecuted matches on both substrings
        /// to set DisableWorkBenchLauncherOverride.
        /// </summary>
        private const string WBLauncherCommandName = "MelmedexSC.19.3.WorkbenchLauncher";
        private const string AIMLauncherCommandName = "MelmedexSC.19.3.AIMLauncher";
        private const string MechanicalLauncherCommandName = "MelmedexSC.19.3.MechanicalLauncher";
        private const string DiscoveryLiveWithPhysicsAIMLauncherCommandName = "MelmedexSC.19.3.DiscoveryLive.WithPhysics.AIMLauncher";

        private const string DiscoveryLiveAIMLauncherCommandName = "MelmedexSC.19.3.DiscoveryLive.AIMLauncher";

        /// <summary>
        /// Called by ShowWorkbench with the main window handle of the recorded workbench process.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern int SetForegroundWindow(IntPtr hWnd);

        /// <summary>
        /// Used by GetShortPath to get the space-free short form of the TEMP and TMP folders; the
        /// result is written into lpszShortPath, limited to cchBuffer characters.
        /// </summary>
        [SuppressUnmanagedCodeSecurity]
        [DllImport("kernel32.dll", SetLastError = true, CharSet = CharSet.Unicode, EntryPoint = "GetShortPathName", ExactSpelling = false, CallingConvention = CallingConvention.Winapi)]
        public static extern uint GetShortPathName([MarshalAs(UnmanagedType.LPTStr)]
                                                   string lpszLongPath,
                                                   [MarshalAs(UnmanagedType.LPTStr)]
                                                   StringBuilder lpszShortPath,
                                                   uint cchBuffer);


        #region "IExtensibility members"

        /// <summary>
        /// Implementation for connecting the plugin through the PIM interface.
        /// </summary>
        public bool Connect()
        {
            //check if melmedex installed
            if (!MelmedexEnvironment.Initialize())
            {
                // Returning here leaves _plugInServer null, so a later Disconnect skips Shutdown
                // but still calls MelmedexEnvironment.Uninitialize.
                return false;
            }

            try
            {
                // Another OblaLio process that is not responding leads to skipping
                // plugin-manager registration entirely, so Connect returns false.
                if (CheckForUnresponsiveOblaLio())
                {
                    Trace.WriteLine("Skipping initialization due to unresponsive OblaLio");
                    return false;
                }

                // CLSCTX.ALL lets activation use any server context rather than the in-process
                // default of the one-argument CreateInstance.
                _plugInServer = MelmedexCOM.CreateInstance
                    <ActivePlugInServer, IActivePlugInServer>(CLSCTX.ALL);
                // A COMException from either creation or Start goes to the catch below; if Start
                // throws, _plugInServer already holds the created server, and Disconnect will
                // still call Shutdown on it.
                _plugInServer.Start(new PmPlugin(this._plugInServer), "OblaLio");
                return true;
            }
            catch (COMException)
            {
                //windows may not have fully registered new melmedex environment variables.
            }
            // Reached only after a COMException; the add-in then reports that it did not connect.
            return false;
        }

        /// <summary>
        /// Implementation for disconnecting the plugin through the PIM interface.
        /// </summary>
        public void Disconnect()
        {
            // The null check covers a Connect that returned false before creation or that was
            // never called.
            if (_plugInServer != null)
            {
                _plugInServer.Shutdown();
                _plugInServer = null;
            }
            // Runs even when Connect stopped early.
            MelmedexEnvironment.Uninitialize();
        }

        public uint PlugInId
        {
            // The process id identifies this session and becomes part of PlugInName, for example
            // "OblaLio[4120]".
            get { return (uint)Process.GetCurrentProcess().Id; }
        }

        public static bool MelmedexIsInstalled
        {
            get
            {
                // A null or empty FrameworkFolder counts as not installed.
                return !string.IsNullOrEmpty(MelmedexEnvironment.FrameworkFolder);
            }
        }


        /// <summary>
        /// Returns true only when more than one OblaLio process exists and one of the others
        /// reports Responding as false; the current process is never tested.
        /// </summary>
        private bool CheckForUnresponsiveOblaLio()
        {
            // The result includes the current process, so a single match means no other instance
            // is running and the check returns false without testing Responding.
            Process[] _processes = Process.GetProcessesByName("OblaLio");
            if (_processes.Length > 1)
            {
                foreach (Process _proc in _processes)
                {
                    if (_proc.Id != Process.GetCurrentProcess().Id)
                    {
                        // The first other process found not responding ends the scan with true.
                        if (!_proc.Responding)
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }
        #endregion

        #region "IRibbonExtensibility members"

        /// <summary>
        /// The calls are independent of each other, but InitializeWorkBenchLauncher also creates
        /// DocumentToMMEnabled, which the CommandExecuted handler and IsModelingModeEnabled read.
        /// </summary>
        public void Initialize()
        {
            InitializeRibbonGroup();
            InitializeWorkBenchLauncher();
            InitializeFluentLauncher();
        }

        private static void InitializeRibbonGroup()
        {
            // Creation is skipped when a command with this name already exists, so a repeated
            // Initialize does not create the group twice.
            if (Command.GetCommand("Melmedex.CommandsGroup") != null)
                return;

            Command.Create("Melmedex.CommandsGroup").Text =
                Resources.MelmedexGroupName;
        }

        /// <summary>
        /// Provides the Ribbon markup.
        /// </summary>
        public string GetCustomUI()
        {
            return Resources.Ribbon;
        }

        #endregion

        #region Fluent Launcher
        /// <summary>
        /// Selects both the journal file name and the workflow lines written in WriteJournalFile.
        /// </summary>
        private enum FluentWorkflowMode
        {
            WaterTight,
            Custom
        }

        public void InitializeFluentLauncher()
        {
            // The show-root command has an Updating handler but no Executing handler, and only its
            // visibility depends on the product flags; the other two commands keep their default
            // visibility.
            var showRootCommand = Command.Create(FluentLauncherShowRootCommandName);
            showRootCommand.Text = string.Format(Resources.FluentLauncherShowRootCommandText, "2019 R1");
            showRootCommand.Hint = string.Format(Resources.FluentLauncherShowRootCommandHint, "2019 R1");
            showRootCommand.Image = Resources.FluentLogo;
            showRootCommand.Updating += FluentLauncher_Updating;
            showRootCommand.IsVisible = MelmedexEnvironment.IsPELRAVEXActive || MelmedexEnvironment.IsDiscoveryLiveActive;

            var waterTightCommand = Command.Create(FluentLauncherWaterTightWorkflowCommandName);
            waterTightCommand.Text = string.Format(Resources.FluentLauncherWaterTightWorkflowCommandText, "2019 R1");
            waterTightCommand.Hint = string.Format(Resources.FluentLauncherWaterTightWorkflowCommandHint, "2019 R1");
            waterTightCommand.Image = Resources.FluentLogo;
            waterTightCommand.Updating += FluentLauncher_Updating;
            waterTightCommand.Executing += FluentLauncherSendWaterTight_Executing;

            var customCommand = Command.Create(FluentLauncherCustomWorkflowCommandName);
            customCommand.Text = string.Format(Resources.FluentLauncherCustomWorkflowCommandText, "2019 R1");
            customCommand.Hint = string.Format(Resources.FluentLauncherCustomWorkflowCommandHint, "2019 R1");
            customCommand.Image = Resources.FluentLogo;
            customCommand.Updating += FluentLauncher_Updating;
            customCommand.Executing += FluentLauncherSendOpen_Executing;
        }

        /// <summary>
        /// Shared by all three Fluent commands, with sender being the command refreshed; FluentPath
        /// checks the disk on each update, so a missing executable disables the buttons.
        /// </summary>
        private void FluentLauncher_Updating(object sender, EventArgs e)
        {
            (sender as Command).IsEnabled = !string.IsNullOrEmpty(FluentPath) && FluentButtonIsEnabled;
        }

        private void FluentLauncherSendWaterTight_Executing(object sender, EventArgs e)
        {
            ExecuteFluentLauncher(FluentWorkflowMode.WaterTight);
        }

        private void FluentLauncherSendOpen_Executing(object sender, EventArgs e)
        {
            ExecuteFluentLauncher(FluentWorkflowMode.Custom);
        }

        //Get fluent path
        private string FluentPath
        {
            get
            {
                // Example: an InstallFolder of C:\M gives C:\M\fluent\ntbin\win64\fluent.exe; if
                // that file is absent the property returns null.
                var fluentPath = Path.Combine(MelmedexEnvironment.InstallFolder, "fluent", "ntbin", "win64", "fluent.exe");
                if (!File.Exists(fluentPath))
                {
                    return null;
                }
                return fluentPath;
            }
        }

        private static bool FluentButtonIsEnabled
        {
            get
            {
                // With no active window, or when the document's main part has no windows, the
                // button stays disabled.
                var wnd = Window.ActiveWindow;
                if (wnd == null)
                    return false;

                if (Window.GetWindows(wnd.Document.MainPart).Count == 0)
                {
                    return false;
                }

                return true;
            }
        }

        /// <summary>
        /// Implementation of launching fluent
        /// </summary>
        private void ExecuteFluentLauncher(FluentWorkflowMode mode)
        {
            // Relies on an active window, which the Updating handler requires before the command
            // can be enabled.
            var activeDocument = Window.ActiveWindow.Document;
            var fullPath = activeDocument.Path;

            // Save open project if it is a new file.
            if (string.IsNullOrEmpty(fullPath))
            {
                // If Save leaves Path empty, the check below reports the error status and the
                // launch stops.
                activeDocument.Save();
                fullPath = activeDocument.Path;
            }

            // Check if we have a saved file.
            if (string.IsNullOrEmpty(fullPath))
            {
                Application.ReportStatus(Resources.FluentDocNotValidError, StatusMessageType.Information, null);
                return;
            }

            // The journal is written before starting the process; it lives in the temp folder
            // under a fixed name per mode, so each launch of a mode replaces the previous journal
            // of that mode.
            string jouFilePath = WriteJournalFile(mode, fullPath);
            try
            {
                // The journal path goes in quoted, so -i receives it as a single argument even
                // when it contains spaces.
                Process.Start(new ProcessStartInfo(FluentPath,
                    GetFluentLaunchArguments(jouFilePath)));
            }
            catch (Win32Exception ex)
            {
                // A Win32Exception from Process.Start is reported as a status message instead of
                // propagating.
                Application.ReportStatus(ex.Message, StatusMessageType.Information, null);
            }
        }

        private string GetFluentLaunchArguments(string journalPath)
        {
            // Example: a journal at C:\T\a b.jou gives the arguments 3ddp -meshing -i "C:\T\a
            // b.jou".
            return "3ddp" +
                " -meshing" +
                " -i \"" + journalPath + "\"";
        }

        private string WriteJournalFile(FluentWorkflowMode mode, string documentPath)
        {
            // WaterTight uses read-scfile-watertight.jou; any other mode uses
            // read-scfile-custom.jou.
            string jouFile = (mode == FluentWorkflowMode.WaterTight)
                ? "read-scfile-watertight.jou"
                : "read-scfile-custom.jou";
            string filePath = Path.Combine(Path.GetTempPath(), jouFile);
            if (File.Exists(filePath))
            {
                // The old journal of the same mode is removed before a new one is written.
                File.Delete(filePath);
            }
            // Lines are written in order: the TUI version, the Python setup, the workflow creation
            // for the mode, then the import arguments and the task execution.
            StreamWriter jouFileWriter = new StreamWriter(filePath);
            jouFileWriter.WriteLine("/file/set-tui-version \"{0}\"", "19.3");
            jouFileWriter.WriteLine("(load-pyscheme-library)");
            jouFileWriter.WriteLine("(%py-exec \"import sys, os\")");
            jouFileWriter.WriteLine(
                "(%py-exec \"sys.path.append(os.path.join(os.environ['FLUENT_PROD_DIR'], 'cortex', os.environ['FLUENT_ARCH']))\")");
            jouFileWriter.WriteLine("(%py-exec \"import PyStateEngine\")");
            jouFileWriter.WriteLine("(%py-exec \"workflow = PyStateEngine.getRules('workflow')\")");
            jouFileWriter.WriteLine("(%py-exec \"workflow___Root = workflow.getRoot()\")");
            // WaterTight starts a preset workflow; Custom creates an empty workflow and inserts a
            // single import task.
            if (mode == FluentWorkflowMode.WaterTight)
            {
                jouFileWriter.WriteLine(
                    "(%py-exec \"workflow___Root.InitializeWorkflow(WorkflowType = r'Watertight Geometry')\")");
            }
            else if (mode == FluentWorkflowMode.Custom)
            {
                jouFileWriter.WriteLine(
                    "(%py-exec \"workflow___Root.CreateNewWorkflow()\")");
                jouFileWriter.WriteLine(
                    "(%py-exec \"workflow___Root.InsertNewTask(CommandName = r'ImportCadFaceting')\")");

            }
            // Doubled braces are literal braces for string.Format; only {0} is replaced. The path
            // goes into a Python raw string r'...', so backslashes pass through and its quotes are
            // joined in as chr(39). TaskObject1 refers to the first task created by either
            // workflow.
            jouFileWriter.WriteLine(
                "(%py-exec \"workflow___Root.TaskObject['TaskObject1'].Arguments.setState({{ r'AppendMesh': False,r'Directory': None,r'FileName': r'{0}',r'ImportCadPreferences': {{ r'CISeparation': r'region',r'CISeparationAngle': 40,r'CITolerence': 0.1,r'MaxFacetLength': 0,r'ShowImportCadPreferences': False,}},r'ImportType': r'Single File',r'LengthUnit': r'mm',r'Pattern': None,}})\")",
                EscapeForRawPythonLiteral(documentPath));
            // Execute must follow setState so the import runs with the arguments set above.
            jouFileWriter.WriteLine("(%py-exec \"workflow___Root.TaskObject['TaskObject1'].Execute()\")");

            // Close flushes the buffered lines, so the journal is complete on disk before the
            // process that reads it is started.
            jouFileWriter.Close();

            return filePath;
        }

        private static string EscapeForRawPythonLiteral(string path)
        {
            // Splitting on single quotes lets each quote be rejoined as chr(39) outside the raw
            // string. Example: C:\a'b.scdoc becomes C:\a'+chr(39)+r'b.scdoc, which Python reads
            // back as C:\a'b.scdoc. A part before a quote that ends in a backslash has that
            // backslash replaced by chr(92), because a raw string cannot end in a lone backslash:
            // C:\x\'y gives C:\x'+chr(92)+r''+chr(39)+r'y.
            string[] parts = path.Split('\'');
            for (int i = 0; i < parts.Length - 1; i++)
            {
                if (parts[i].EndsWith("\\"))
                    parts[i] = parts[i].Substring(0, parts[i].Length - 1) + "'+chr(92)+r'";
            }
            return string.Join("'+chr(39)+r'", parts);
        }
        #endregion

        #region Melmedex Workbench Launcher
        // Disable MM commmand from first iteration of executing the command through the scripting console.
        public bool DisableWorkBenchLauncherOverride { get; set; }
        /// <summary>
        /// Zero means no recorded workbench; any other value makes the launchers bring that process
        /// to the front instead of starting a new one.
        /// </summary>
        public int WorkbenchProcessId { get; set; }
        /// <summary>
        /// Maps a document to true once an Ami.Connect command has run while it was active; entries
        /// are removed on DocumentClosed. It stays null until InitializeWorkBenchLauncher runs.
        /// </summary>
        private Dictionary<Document, bool> DocumentToMMEnabled { get; set; }

        public void InitializeWorkBenchLauncher()
        {
            var launcherCommand = Command.Create(WBLauncherCommandName);
            launcherCommand.Text = string.Format(Resources.WorkbenchLauncherCommandText, "2019 R1");
            launcherCommand.Hint = string.Format(Resources.WorkbenchLauncherCommandHint, "2019 R1");
            launcherCommand.Image = Resources.MelmedexLogo;
            launcherCommand.Updating += WorkbenchLauncher_Updating;
            launcherCommand.Executing += WorkbenchLauncher_Executing;
            // Hook onto Document.DocumentClosed to clean up the cached state.
            Document.DocumentClosed += Document_DocumentClosed;

            var aimLauncherCommand = Command.Create(AIMLauncherCommandName);
            aimLauncherCommand.Text = string.Format(Resources.AIMLauncherCommandText, "2019 R1");
            aimLauncherCommand.Hint = string.Format(Resources.AIMLauncherCommandHint, "2019 R1");
            aimLauncherCommand.Image = Resources.AIMLogo;
            aimLauncherCommand.Updating += WorkbenchLauncher_Updating;
            aimLauncherCommand.Executing += AIMLauncher_Executing;
            // Hidden when the DiscoveryLive flag is set; the two DiscoveryLive AIM commands below
            // use the opposite flag, so at most one set of AIM buttons is visible.
            aimLauncherCommand.IsVisible =
                !MelmedexEnvironment.IsDiscoveryLiveActive && Directory.Exists(MelmedexEnvironment.AIMFolder);

            var mechanicalLauncherCommand = Command.Create(MechanicalLauncherCommandName);
            mechanicalLauncherCommand.Text = string.Format(Resources.MechanicalLauncherCommandText, "2019 R1");
            mechanicalLauncherCommand.Hint = string.Format(Resources.MechanicalLauncherCommandHint, "2019 R1");
            mechanicalLauncherCommand.Image = Resources.MechanicalLogo;
            mechanicalLauncherCommand.Updating += WorkbenchLauncher_Updating;
            mechanicalLauncherCommand.Executing += MechanicalLauncher_Executing;
            mechanicalLauncherCommand.IsVisible = MelmedexEnvironment.IsPELRAVEXActive || MelmedexEnvironment.IsDiscoveryLiveActive;

            bool isDLiveEnabled = MelmedexEnvironment.IsDiscoveryLiveActive && Directory.Exists(MelmedexEnvironment.AIMFolder);
            var dLiveAimLauncherCommand = Command.Create(DiscoveryLiveAIMLauncherCommandName);
            dLiveAimLauncherCommand.Text = string.Format(Resources.AIMLauncherCommandText, "2019 R1");
            dLiveAimLauncherCommand.Hint = string.Format(Resources.AIMLauncherCommandHint, "2019 R1");
            dLiveAimLauncherCommand.Image = Resources.AIMLogo;
            dLiveAimLauncherCommand.Updating += WorkbenchLauncher_Updating;
            dLiveAimLauncherCommand.Executing += AIMLauncher_Executing;
            dLiveAimLauncherCommand.IsVisible = isDLiveEnabled;

            var dLiveWithPhysicsAimLauncherCommand = Command.Create(DiscoveryLiveWithPhysicsAIMLauncherCommandName);
            dLiveWithPhysicsAimLauncherCommand.Text = string.Format(Resources.DiscoveryLiveAIMLauncherCommandText, "2019 R1");
            dLiveWithPhysicsAimLauncherCommand.Hint = string.Format(Resources.DiscoveryLiveAIMLauncherCommandHint, "2019 R1");
            dLiveWithPhysicsAimLauncherCommand.Image = Resources.AIMLogo;
            dLiveWithPhysicsAimLauncherCommand.Updating += WorkbenchLauncher_Updating;
            dLiveWithPhysicsAimLauncherCommand.Executing += AIMLauncher_Executing;
            dLiveWithPhysicsAimLauncherCommand.IsVisible = isDLiveEnabled;

            // Receives every executed command, not only these launchers; Command_OnCommandExecuted
            // filters by name.
            Command.CommandExecuted += new EventHandler<SubjectEventArgs<Command> >(Command_OnCommandExecuted);
            DocumentToMMEnabled = new Dictionary<Document, bool>();
        }

        private void WorkbenchLauncher_Updating(object sender, EventArgs e)
        {
            (sender as Command).IsEnabled = !DisableWorkBenchLauncherOverride &&
                                            !string.IsNullOrEmpty(MelmedexEnvironment.WorkbenchPath) &&
                                            WorkbenchButtonIsEnabled;
        }
        private static bool WorkbenchButtonIsEnabled
        {
            get
            {
                // Same rule as FluentButtonIsEnabled: an active window is needed, and its
                // document's main part must have at least one window.
                var wnd = Window.ActiveWindow;
                if (wnd == null)
                    return false;

                if (Window.GetWindows(wnd.Document.MainPart).Count == 0)
                {
                    return false;
                }

                return true;
            }
        }

        public void SetWorkbenchProcessId(int processId)
        {
            WorkbenchProcessId = processId;
        }

        public void ShowWorkbench()
        {
            if (WorkbenchProcessId == 0)
                return;

            // GetProcessById throws ArgumentException when no process has that id.
            var window = Process.GetProcessById(WorkbenchProcessId).MainWindowHandle;
            SetForegroundWindow(window);
        }

        private void AIMLauncher_Executing(object sender, EventArgs e)
        {
            // A recorded workbench is reused whichever AIM command was clicked; nothing new is
            // launched.
            if (WorkbenchProcessId != 0)
            {
                ShowWorkbench();
                return;
            }

            // Get the file name, depending on how we were opened.
            var activeDocument = Window.ActiveWindow.Document;
            var fullPath = activeDocument.Path;

            // Save open project if it is a new file.
            if (string.IsNullOrEmpty(fullPath) &&
                Command.GetCommand(string.Format("Melmedex.{0}.SaveProject", "19.3")) == null) // License check
            {
                // After saving, an empty path stops the launch only when the DiscoveryLive license
                // check passes; otherwise the launch continues with an empty FilePath.
                activeDocument.Save();
                fullPath = activeDocument.Path;
                if (Application.CheckLicense("DiscoveryLive"))
                {
                    if (string.IsNullOrEmpty(fullPath))
                        return;
                }
            }

            string argument = string.Empty;
            // Read before the branch; only the LaunchAIMFromCAD case uses it.
            bool isModelingModeEnabled = IsModelingModeEnabled(activeDocument);

            // The physics command is recognized by its name; the other two AIM commands share this
            // handler and take the else branch.
            if (MelmedexEnvironment.IsDiscoveryLiveActive &&
                sender as Command != null &&
                (sender as Command).Name == DiscoveryLiveWithPhysicsAIMLauncherCommandName)
            {
                if (activeDocument.IsModified)
                {
                    // No is the default button and cancels the transfer; Yes continues without
                    // saving.
                    if (System.Windows.Forms.MessageBox.Show(Application.MainWindow,
                            Resources.DiscoveryLiveTransferDocModifiedWarning,
                            Resources.DiscoveryLiveTransferDocModifiedWarningTitle,
                            System.Windows.Forms.MessageBoxButtons.YesNo,
                            System.Windows.Forms.MessageBoxIcon.Warning,
                            System.Windows.Forms.MessageBoxDefaultButton.Button2) == System.Windows.Forms.DialogResult.No)
                    {
                        return;
                    }
                }
                // Each \\\\\\\" in the source becomes \\\" in the argument. Example: C:\m.scdoc
                // gives -wASimHTML -cASimUI -I
                // "-EStudy.ImportPhysicsFromDiscoveryLive(FilePath=r\\\"C:\m.scdoc\\\")".
                argument = string.Format("-wASimHTML -cASimUI -I \"-EStudy.ImportPhysicsFromDiscoveryLive(FilePath=r\\\\\\\"{1}\\\\\\\")\"", PlugInName, fullPath);
            }
            else
            {
                // IsSCModelingMode is added only when modeling mode is on, so its formatted value
                // is always True.
                if (isModelingModeEnabled)
                    argument = string.Format("-wASimHTML -cASimUI -I \"-EStudy.LaunchAIMFromCAD(PlugInName=\\\\\\\"{0}\\\\\\\", FilePath=r\\\\\\\"{1}\\\\\\\", IsSCModelingMode=r\\\\\\\"{2}\\\\\\\")\"",
                                                PlugInName, fullPath, isModelingModeEnabled);
                else
                    argument = string.Format("-wASimHTML -cASimUI -I \"-EStudy.LaunchAIMFromCAD(PlugInName=\\\\\\\"{0}\\\\\\\", FilePath=r\\\\\\\"{1}\\\\\\\")\"",
                                                PlugInName, fullPath);
            }

            // A passing Discovery license check adds a license preference flag to every AIM launch
            // variant.
            if (OblaLio.Api.V18.Application.CheckLicense("Discovery"))
            {
                argument += " --license-mode=preference";
            }

            Trace.WriteLine("AIM Args: " + argument);
            RunWorkbench(MelmedexEnvironment.WorkbenchPath, argument);
        }

        /// <summary>
        /// Implementation of launching Melmedex CAD
        /// </summary>
        private void WorkbenchLauncher_Executing(object sender, System.EventArgs e)
        {
            ExecuteWBLauncher(WB2SystemType.Geometry);
        }

        /// <summary>
        /// Implementation of launching Mechanical.
        /// </summary>
        private void MechanicalLauncher_Executing(object sender, System.EventArgs e)
        {
            ExecuteWBLauncher(WB2SystemType.Mechanical);
        }

        private void Command_OnCommandExecuted(object sender, SubjectEventArgs<Command> subjectEventArgs)
        {
            string commandName = subjectEventArgs.Subject.Name;

            // Because the match uses Contains, any command whose name includes Ami.Connect marks
            // the active document, and only once; nothing here sets the flag back to false.
            if (commandName.Contains("Ami.Connect"))
            {
                var activeDocument = Window.ActiveWindow.Document;
                if (!DocumentToMMEnabled.ContainsKey(activeDocument))
                    DocumentToMMEnabled.Add(activeDocument, true);
            }

            // Enable/disable command override cache
            bool isWbCommand = commandName.Contains("WorkbenchLauncher");
            bool isMechCommand = commandName.Contains("MechanicalLauncher");
            bool isAimCommand = commandName.Contains("AIMLauncher");

            // Commands without a launcher keyword leave the override unchanged. Example:
            // MelmedexSC.19.3.WorkbenchLauncher clears the override, while a WorkbenchLauncher
            // command name without 19.3 sets it, and WorkbenchLauncher_Updating then disables
            // every launcher button.
            if (!isWbCommand && !isMechCommand && !isAimCommand)
                return;

            // disable override on command that was not launched from the button
            DisableWorkBenchLauncherOverride = !commandName.Contains("19.3");
        }

        private void Document_DocumentClosed(object sender, SubjectEventArgs<Document> args)
        {
            // Remove the cached state of this document.
            var doc = args.Subject;
            if (DocumentToMMEnabled.ContainsKey(doc))
                DocumentToMMEnabled.Remove(doc);
        }

        public bool IsModelingModeEnabled(Document doc)
        {
            bool isEnabled = false;
            // TryGetValue leaves isEnabled false for a document without an entry; a cached true
            // wins, and otherwise the checked state of the Ami.Connect command decides.
            DocumentToMMEnabled.TryGetValue(doc, out isEnabled);
            if (isEnabled)
                return true;

            // When no "Ami.Connect" command is registered, it counts as not checked.
            if (Command.GetCommand("Ami.Connect")?.IsChecked == true)
                return true;

            return false;
        }

        private string PlugInName => string.Format("OblaLio[{0}]", PlugInId);

        private void ExecuteWBLauncher(WB2SystemType systemType)
        {
            // As in AIMLauncher_Executing, a recorded workbench is brought forward and no launch
            // happens.
            if (WorkbenchProcessId != 0)
            {
                ShowWorkbench();
                return;
            }

            // Get the file name, depending on how we were opened.
            var activeDocument = Window.ActiveWindow.Document;
            var fullPath = activeDocument.Path;
            // Save project if is new one.
            if (string.IsNullOrEmpty(fullPath) &&
                Command.GetCommand(string.Format("Melmedex.{0}.SaveProject", "19.3")) == null) // License check
            {
                // Unlike AIMLauncher_Executing, an empty path after saving does not stop this
                // launch.
                activeDocument.Save();
                fullPath = activeDocument.Path;
            }

            string argument = string.Empty;
            bool isModelingModeEnabled = IsModelingModeEnabled(activeDocument);

            string wbCommand = "";
            // Each WB2SystemType value maps to one workbench command name that is passed into the
            // -E argument.
            if (systemType == WB2SystemType.Geometry)
            {
                wbCommand = "DesignModeler.CreateGeometrySystemWithActiveCAD";
            }
            else if (systemType == WB2SystemType.Mechanical)
            {
                wbCommand = "Mechanical.CreateMechanicalModelSystemWithActiveCAD";
            }

            // Example: Geometry with PlugInName OblaLio[4120], path C:\m.scdoc and modeling mode
            // off gives -I
            // "-EDesignModeler.CreateGeometrySystemWithActiveCAD(PlugInName=\\\"OblaLio[4120]\\\",
            // FilePath=r\\\"C:\m.scdoc\\\")".
            if (isModelingModeEnabled)
                argument = string.Format("-I \"-E{0}(PlugInName=\\\\\\\"{1}\\\\\\\", FilePath=r\\\\\\\"{2}\\\\\\\", IsSCModelingMode=r\\\\\\\"{3}\\\\\\\")\"",
                                                wbCommand, PlugInName, fullPath, isModelingModeEnabled);
            else
                argument = string.Format("-I \"-E{0}(PlugInName=\\\\\\\"{1}\\\\\\\", FilePath=r\\\\\\\"{2}\\\\\\\")\"",
                                                wbCommand, PlugInName, fullPath);

            if (Application.CheckLicense("Discovery"))
            {
                argument += " --license-mode=preference";
            }

            Trace.WriteLine("16 args: " + argument);
            RunWorkbench(MelmedexEnvironment.WorkbenchPath, argument);
        }

        private void RunWorkbench(string workbenchPath, string args)
        {
            // Workaround for drag dropping outside of a oblalio window
            // Set Temp and Tmp to a short path name - no spaces
            string tempVar = Environment.GetEnvironmentVariable("TEMP");
            string tmpVar = Environment.GetEnvironmentVariable("TMP");
            // Only this process's variables change, and the started process inherits the short
            // forms. If a variable was unset, it is set to empty for the launch, and restoring
            // null afterwards removes it again.
            Environment.SetEnvironmentVariable("TEMP", GetShortPath(tempVar));
            Environment.SetEnvironmentVariable("TMP", GetShortPath(tmpVar));
            // StartProcess catches Win32Exception itself, so the restore lines also run after a
            // failed start.
            StartProcess(workbenchPath, args);
            Environment.SetEnvironmentVariable("TEMP", tempVar);
            Environment.SetEnvironmentVariable("TMP", tmpVar);
        }

        /// <summary>
        /// Launches a process using the passed in exe path and arguemnts.
        /// </summary>
        private static void StartProcess(string exePath, string args)
        {
            try
            {
                // Example: C:\W\bin\run.exe starts with C:\W\bin as its working directory.
                string workingDirectory = Path.GetDirectoryName(exePath);
                Process.Start(new ProcessStartInfo(exePath, args)
                {
                    WorkingDirectory = workingDirectory
                });
            }
            catch (Win32Exception ex)
            {
                Application.ReportStatus(ex.Message, StatusMessageType.Information, null);
            }
        }

        private static string GetShortPath(string longPath)
        {
            try
            {
                // Null or empty input returns an empty string without calling the API.
                if (string.IsNullOrEmpty(longPath)) return string.Empty;
                StringBuilder shortPath = new StringBuilder(256);
                // The buffer holds up to 256 characters.
                GetShortPathName(longPath, shortPath, 256);
                return shortPath.ToString();
            }
            catch (Exception ex)
            {
                // On any exception the long path is returned unchanged.
                Trace.WriteLine(ex.Message);
                return longPath;
            }
        }
        #endregion
        #region "Workbench Licensing"

        /// <summary>
        /// Chooses which workbench command ExecuteWBLauncher puts into the -E argument.
        /// </summary>
        private enum WB2SystemType
        {
            Geometry,
            Mechanical
        }

        #endregion
    }
}
