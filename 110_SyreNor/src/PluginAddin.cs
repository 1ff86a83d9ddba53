/*
 * Adds ribbon commands to the OblaLio host that hand the active document to external tools: Fluent
 * meshing through a generated journal file, and Workbench, Mechanical and AIM through runWB2.exe
 * script arguments. Connect first sets up MelmedexEnvironment (PATH and MiniCom) and then creates
 * and starts a COM plug-in server; Disconnect shuts the server down and uninitializes MiniCom.
 * Initialize creates the commands. Their Updating handlers enable them from the active window and
 * the install paths, and their Executing handlers save an untitled document, build a command line
 * and start a process. PluginAddin holds state shared across handlers: a Workbench process id, a
 * cross-version disable flag, and a per-document modeling-mode map fed by host command and
 * document-closed events. MelmedexEnvironment derives every folder from the AWP_ROOT194
 * environment variable, hooks an assembly resolver for version-19.4 assemblies, and caches license
 * checks.
 */
using Melmedex.Common.Interop.ActivePIMgrClient;
using OblaLio.Api.V18;
using OblaLio.Api.V18.Extensibility;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Security;
using System.Text;
using System.Windows.Forms;
using Application = OblaLio.Api.V18.Application;
using Icon = System.Drawing.Icon;

namespace SyreNor
{
    /// <summary>
    /// Connect and Disconnect bracket the plug-in server's lifetime, while Initialize builds the
    /// commands. InitializeWorkBenchLauncher creates DocumentToMMEnabled, so it has to run before
    /// IsModelingModeEnabled or the tracking event handlers are used.
    /// </summary>
    public class PluginAddin : AddIn, IExtensibility, IRibbonExtensibility, ICommandExtensibility
    {
        #region IExtensibility

        /// <summary>
        /// The activeworkbench plugIn server.
        /// </summary>
        private IActivePlugInServer _plugInServer;

        /// <summary>
        /// Connect the add-in to the application.
        /// </summary>
        public bool Connect()
        {
            // Initialize returns false when AWP_ROOT194 is unset, when its Framework\bin\Win64
            // folder is missing, or when MiniCom initialization fails. The first touch of
            // MelmedexEnvironment also runs its static constructor, which hooks the assembly
            // resolver.
            if (!MelmedexEnvironment.Initialize())
            {
                return false;
            }

            try
            {
                // ThrowExceptionForHR inside CreateInstance turns a failing HRESULT into an
                // exception. Only COMException is caught below, so other exception types leave
                // Connect.
                _plugInServer = MelmedexCOM.CreateInstance<ActivePlugInServer, IActivePlugInServer>(CLSCTX.ALL);
                // _plugInServer is assigned before Start runs, so it stays set if Start throws,
                // and Disconnect will then still call Shutdown on it.
                _plugInServer.Start(new PmPlugin(_plugInServer), @"OblaLio");
                return true;
            }
            catch (COMException)
            {
                // Unable to connect to PMCOM server. Probably this is a pre-SP4 2008 R1 RC install or a non-fatal
                // issue such as an anti-virus software blocking COM. Gracefully exit the plugin.
            }

            // Reached only after a COMException from creating or starting the server.
            return false;
        }

        /// <summary>
        /// Disconnect the add-in from the application.
        /// </summary>
        public void Disconnect()
        {
            // The null check lets Disconnect run after a Connect that never created the server,
            // and it also lets a repeated Disconnect skip Shutdown.
            if (_plugInServer != null)
            {
                _plugInServer.Shutdown();
                _plugInServer = null;
            }

            // A failing HRESULT here is thrown out of Disconnect rather than traced.
            MelmedexEnvironment.Uninitialize();
        }

        #endregion

        #region PlugIn

        /// <summary>
        /// Handle to the plugin.
        /// </summary>
        /// <remarks>
        /// Current process id is used because in the distributed client scenario there is the possibility
        /// that two local instances of OblaLio are running on behalf of the same user.
        /// Current process id should result in a unique ID regardless of the remote context.
        /// </remarks>
        public uint PlugInId
        {
            // The process id identifies this host instance. For example, pid 4120 gives PlugInName
            // "OblaLio[4120]", which is passed to the external tool so it can find this
            // instance.
            get { return (uint)Process.GetCurrentProcess().Id; }
        }

        #endregion

        /// <summary>
        /// True when AWP_ROOT194 is set and its Framework\bin\Win64 folder exists.
        /// </summary>
        public static bool MelmedexIsInstalled
        {
            get { return !string.IsNullOrEmpty(MelmedexEnvironment.FrameworkFolder); }
        }

        /// <summary>
        /// GetProcessesByName matches the process name without extension. The method returns true
        /// at the first other OblaLio process whose Responding is false. With one or no matching
        /// processes it returns false without checking any of them.
        /// </summary>
        private bool CheckForUnresponsiveOblaLio()
        {
            Process[] processes = Process.GetProcessesByName("OblaLio");

            //Assume at least one process is running the add-in
            if (processes.Length > 1)
            {
                foreach (Process p in processes)
                {
                    //Only check other processes
                    if (p.Id != Process.GetCurrentProcess().Id)
                    {
                        if (!p.Responding)
                        {
                            return true;
                        }
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// ShowWorkbench uses this to raise the main window of the recorded Workbench process.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern int SetForegroundWindow(IntPtr hWnd);
        /// <summary>
        /// GetShortPath uses this to rewrite TEMP and TMP in their short form. The return value is
        /// a character count, and GetShortPath does not read it.
        /// </summary>
        [DllImport("kernel32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        [SuppressUnmanagedCodeSecurity]
        public static extern uint GetShortPathName([MarshalAs(UnmanagedType.LPTStr)] string lpszLongPath,
        [MarshalAs(UnmanagedType.LPTStr)] StringBuilder lpszShortPath, uint cchBuffer);

        /// <summary>
        /// The ribbon group is created first, then the Workbench-family and Fluent commands with
        /// their handlers. The workbench step also hooks DocumentClosed and CommandExecuted and
        /// creates the modeling-mode map.
        /// </summary>
        public void Initialize()
        {
            InitializeRibbonGroup();
            InitializeWorkBenchLauncher();
            InitializeFluentLauncher();
        }

        /// <summary>
        /// Initialize the ribbon group
        /// </summary>
        private static void InitializeRibbonGroup()
        {
            //There is already ribbon group with the same Id, return
            if (Command.GetCommand("Melmedex.CommandsGroup") != null)
                return;

            // The early return above means Command.Create runs at most once for this id, even when
            // another loaded add-in already made the group. Only the group's label is set.
            Command commands = Command.Create("Melmedex.CommandsGroup");
            // Ribbon
            commands.Text = Properties.Resources.MelmedexGroupName;
        }

        #region IRibbonExtensibility

        /// <summary>
        /// Provide a customization for the ribbon.
        /// </summary>
        /// <returns>Ribbon xml.</returns>
        public string GetCustomUI()
        {
            // The ribbon XML carries a [VERSION] token, so command ids in the markup match the
            // version-specific names created in code, for example "MelmedexSC.19.4...".
            return Properties.Resources.Ribbon
                .Replace("[VERSION]", MelmedexEnvironment.ProductVersion);
        }

        #endregion IRibbonExtensibility

        #region FluentLauncher

        /// <summary>
        /// Selects both the workflow the journal sets up and the temp file name it is written to.
        /// </summary>
        private enum FluentWorkflowMode
        {
            WaterTight,
            Custom
        }

        private const string FluentLauncherShowRootCommandName = "MelmedexSC.19.4.FluentLauncher.ShowRoot";
        private const string FluentLauncherWaterTightWorkflowCommandName = "MelmedexSC.19.4.FluentLauncher.WaterTightWorkflow";
        private const string FluentLauncherCustomWorkflowCommandName = "MelmedexSC.19.4.FluentLauncher.CustomWorkflow";

        /// <summary>
        /// All three commands share FluentLauncher_Updating for enablement. Only the two workflow
        /// commands get Executing handlers, and only the ShowRoot command has its visibility tied
        /// to the PELRAVEX or DiscoveryLive license.
        /// </summary>
        public void InitializeFluentLauncher()
        {
            // Now add the MelmedexFluentLauncher
            Command commandShowRootFluentMesher = Command.Create(FluentLauncherShowRootCommandName);
            // Each resource string has a {0} slot that is filled with the display version, for
            // example "2019 R2".
            commandShowRootFluentMesher.Text = string.Format(Properties.Resources.FluentLauncherShowRootCommandText, MelmedexEnvironment.ProductVersionDisplay);
            commandShowRootFluentMesher.Hint = string.Format(Properties.Resources.FluentLauncherShowRootCommandHint, MelmedexEnvironment.ProductVersionDisplay);
            commandShowRootFluentMesher.Image = Properties.Resources.FluentLogo;
            commandShowRootFluentMesher.Updating += FluentLauncher_Updating;
            // Both license checks are cached after their first call, so visibility is fixed when
            // the command is created.
            commandShowRootFluentMesher.IsVisible = MelmedexEnvironment.IsPELRAVEXActive || MelmedexEnvironment.IsDiscoveryLiveActive;

            Command commandWaterTightFluentMesher = Command.Create(FluentLauncherWaterTightWorkflowCommandName);
            commandWaterTightFluentMesher.Text = string.Format(Properties.Resources.FluentLauncherWaterTightWorkflowCommandText, MelmedexEnvironment.ProductVersionDisplay);
            commandWaterTightFluentMesher.Hint = string.Format(Properties.Resources.FluentLauncherWaterTightWorkflowCommandHint, MelmedexEnvironment.ProductVersionDisplay);
            commandWaterTightFluentMesher.Image = Properties.Resources.FluentLogo;
            commandWaterTightFluentMesher.Updating += FluentLauncher_Updating;
            commandWaterTightFluentMesher.Executing += FluentLauncherSendWaterTight_Executing;

            Command commandCustomFluentMesher = Command.Create(FluentLauncherCustomWorkflowCommandName);
            commandCustomFluentMesher.Text = string.Format(Properties.Resources.FluentLauncherCustomWorkflowCommandText, MelmedexEnvironment.ProductVersionDisplay);
            commandCustomFluentMesher.Hint = string.Format(Properties.Resources.FluentLauncherCustomWorkflowCommandHint, MelmedexEnvironment.ProductVersionDisplay);
            commandCustomFluentMesher.Image = Properties.Resources.FluentLogo;
            commandCustomFluentMesher.Updating += FluentLauncher_Updating;
            commandCustomFluentMesher.Executing += FluentLauncherSendOpen_Executing;
        }

        /// <summary>
        /// FluentPath probes the disk on every refresh, so enablement follows fluent.exe appearing
        /// or disappearing while the host runs.
        /// </summary>
        private void FluentLauncher_Updating(object sender, EventArgs e)
        {
            ((Command)sender).IsEnabled = FluentPath != null && FluentButtonIsEnabled;
        }

        /// <summary>
        /// Builds &lt;install&gt;\fluent\ntbin\win64\fluent.exe from AWP_ROOT194 and returns null
        /// when that file does not exist.
        /// </summary>
        private string FluentPath
        {
            get
            {
                string path = Path.Combine(MelmedexEnvironment.InstallFolder, "fluent", "ntbin", "win64", "fluent.exe");
                if (!File.Exists(path))
                {
                    return null;
                }

                return path;
            }
        }

        /// <summary>
        /// Requires an active window whose document's main part is shown in at least one window.
        /// This is the same test as WorkbenchButtonIsEnabled.
        /// </summary>
        private static bool FluentButtonIsEnabled
        {
            get
            {
                Window activeWindow = Window.ActiveWindow;

                if(activeWindow == null)
                {
                    return false;
                }

                if(Window.GetWindows(activeWindow.Document.MainPart).Count == 0)
                { 
                    return false;
                }

                return true;
            }
        }

        private void FluentLauncherSendWaterTight_Executing(object sender, EventArgs e)
        {
            ExecuteFluentLauncher(FluentWorkflowMode.WaterTight);
        }

        private void FluentLauncherSendOpen_Executing(object sender, EventArgs e)
        {
            ExecuteFluentLauncher(FluentWorkflowMode.Custom);
        }

        /// <summary>
        /// Gives an untitled document a path by saving it, writes the journal for the chosen mode,
        /// and starts fluent.exe in meshing mode with that journal. Failures go to the host status
        /// bar rather than being thrown.
        /// </summary>
        private void ExecuteFluentLauncher(FluentWorkflowMode mode)
        {
            Document activeDoc = Window.ActiveWindow.Document;
            string docPath = activeDoc.Path;

            // Attempt to save the document soon before transferring for 2 reasons:
            // 1) To ensure latest visible body changes (creation and suppression state) are written to .scdoc and to avoid stale read
            // 2) If you do not currently have a doc open. System.NullReferenceException: Sequence contains no elements.  @ PluginAddIn.ExecuteFluentLauncher
            if (String.IsNullOrEmpty(docPath))
            {
                // If Path is still empty after Save, the launch stops with an error status and no
                // journal is written.
                activeDoc.Save();
                docPath = activeDoc.Path;

                if (String.IsNullOrEmpty(docPath))
                {
                    Application.ReportStatus(Properties.Resources.TransferDocNotValidError, StatusMessageType.Error, null);
                    return;
                }
            }

            // FluentPath is evaluated again when the process starts in the next step, separately
            // from the check in Updating.
            string journalPath = WriteJournalFile(mode, docPath);

            try
            {
                // Only Win32Exception, for example a missing or blocked executable, is reported.
                // The started process is not kept or tracked.
                Process p = Process.Start(new ProcessStartInfo(FluentPath, GetFluentLaunchArguments(journalPath)));
            }
            catch (System.ComponentModel.Win32Exception error)
            {
                Application.ReportStatus(error.Message, StatusMessageType.Error, null);
            }
        }

        /// <summary>
        /// For the journal C:\Temp\read-scfile-custom.jou this gives 3ddp -meshing -i
        /// "C:\Temp\read-scfile-custom.jou". The quotes keep a path with spaces as one argument.
        /// </summary>
        private string GetFluentLaunchArguments(string journalPath)
        {
            return "3ddp -meshing -i \"" + journalPath + "\"";
        }


        /// <summary>
        /// The journal name is fixed per mode inside the user's temp folder, so each launch
        /// replaces the previous journal of the same mode. The method returns the full journal
        /// path.
        /// </summary>
        private string WriteJournalFile(FluentWorkflowMode mode, string documentPath)
        {
            string ext = (mode == FluentWorkflowMode.WaterTight) ?
                "read-scfile-watertight.jou" :
                "read-scfile-custom.jou";
            string journal = Path.Combine(Path.GetTempPath(), ext);

            if (File.Exists(journal))
            {
                File.Delete(journal);
            }

            // Constructing a StreamWriter from a path creates the file or overwrites it. The first
            // line sets the text-UI version to ProductVersion, "19.4".
            StreamWriter journalWriter = new StreamWriter(journal);
            journalWriter.WriteLine("/file/set-tui-version \"{0}\"", MelmedexEnvironment.ProductVersion);

            // These lines load Python support and bind the workflow state engine's root. The
            // mode-specific lines and the task setup below call methods on that root.
            journalWriter.WriteLine(@"(load-pyscheme-library)");
            journalWriter.WriteLine(@"(%py-exec ""import sys, os"")");
            journalWriter.WriteLine(@"(%py-exec ""sys.path.append(os.path.join(os.environ['FLUENT_PROD_DIR'], 'cortex', os.environ['FLUENT_ARCH']))"")");
            journalWriter.WriteLine(@"(%py-exec ""import PyStateEngine"")");
            journalWriter.WriteLine(@"(%py-exec ""workflow = PyStateEngine.getRules('workflow')"")");
            journalWriter.WriteLine(@"(%py-exec ""workflow___Root = workflow.getRoot()"")");

            // WaterTight initializes the predefined watertight geometry workflow. Custom creates
            // an empty workflow and inserts an ImportCadFaceting task. In both modes the setState
            // line below configures TaskObject1.
            if (mode == FluentWorkflowMode.WaterTight)
            {
                journalWriter.WriteLine(@"(%py-exec ""workflow___Root.InitializeWorkflow(WorkflowType = r'Watertight Geometry')"")");
            }
            else if (mode == FluentWorkflowMode.Custom)
            {
                journalWriter.WriteLine(@"(%py-exec ""workflow___Root.CreateNewWorkflow()"")");
                journalWriter.WriteLine(@"(%py-exec ""workflow___Root.InsertNewTask(CommandName = r'ImportCadFaceting')"")");
            }

            // The doubled braces are literal braces for string.Format. The document path is placed
            // in a raw Python string, so backslashes are kept; its single quotes are joined in as
            // chr(39).
            journalWriter.WriteLine(@"(%py-exec ""workflow___Root.TaskObject['TaskObject1'].Arguments.setState({{ r'AppendMesh': False,r'Directory': None,r'FileName': r'{0}',r'ImportCadPreferences': {{ r'CISeparation': r'region',r'CISeparationAngle': 40,r'CITolerence': 0.1,r'MaxFacetLength': 0,r'ShowImportCadPreferences': False,}},r'ImportType': r'Single File',r'LengthUnit': r'mm',r'Pattern': None,}})"")", EscapeForRawPythonLiteral(documentPath));
            // Running TaskObject1 performs the CAD import with the file name and preferences set
            // on the line above.
            journalWriter.WriteLine(@"(%py-exec ""workflow___Root.TaskObject['TaskObject1'].Execute()"")");

            // If you close the stream right after you create a StreamWriter but before you actually write anything to the file, then the file will be empty.
            journalWriter.Close();

            return journal;
        }

        /// <summary>
        /// Splits the path on single quotes and rejoins the pieces with '+chr(39)+r'. Each quote
        /// therefore closes the raw literal, adds the quote by character code and opens a new raw
        /// literal. A piece ending in a backslash just before a quote has that backslash moved out
        /// as chr(92), because a raw Python literal cannot end in a backslash. Example: C:\a\'b
        /// becomes C:\a'+chr(92)+r''+chr(39)+r'b. A path without quotes is returned unchanged.
        /// </summary>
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

        #endregion

        #region WorkbenchLauncher

        /// <summary>
        /// Chooses the Workbench script command that ExecuteWBLauncher calls: a geometry system or
        /// a Mechanical model system.
        /// </summary>
        private enum WB2SystemType
        {
            Geometry,
            Mechanical,
        }

        private const string WBLauncherCommandName = "MelmedexSC.19.4.WorkbenchLauncher";
        private const string AIMLauncherCommandName = "MelmedexSC.19.4.AIMLauncher";
        private const string MechanicalLauncherCommandName = "MelmedexSC.19.4.MechanicalLauncher";
        private const string DiscoveryLiveWithPhysicsAIMLauncherCommandName = "MelmedexSC.19.4.DiscoveryLive.WithPhysics.AIMLauncher";
        private const string DiscoveryLiveAIMLauncherCommandName = "MelmedexSC.19.4.DiscoveryLive.AIMLauncher";
        
        /// <summary>
        /// Command_OnCommandExecuted sets this when a launcher command without "19.4" in its name
        /// runs. While it is true, WorkbenchLauncher_Updating disables every Workbench, Mechanical
        /// and AIM command of this add-in.
        /// </summary>
        public bool DisableWorkBenchLauncherOverride { get; set; }

        /// <summary>
        /// Workbench's process id if it is open.
        /// 0 if Workbench is not open
        /// </summary>
        public int WorkbenchProcessId { get; set; }

        /// <summary>
        /// Tracks which documents have modeling mode enabled
        /// </summary>
        private Dictionary<Document, bool> DocumentToMMEnabled { get; set; }

        /// <summary>
        /// Creates the Workbench, AIM, Mechanical and two Discovery Live AIM commands. All of them
        /// share WorkbenchLauncher_Updating. The three AIM commands share AIMLauncher_Executing,
        /// which tells them apart by the sender's Name.
        /// </summary>
        public void InitializeWorkBenchLauncher()
        {
            // Now add the MelmedexWorkbenchLauncher
            Command commandWorkbench = Command.Create(WBLauncherCommandName);
            commandWorkbench.Text = String.Format(Properties.Resources.WorkbenchLauncherCommandText, MelmedexEnvironment.ProductVersionDisplay);
            commandWorkbench.Hint = String.Format(Properties.Resources.WorkbenchLauncherCommandHint, MelmedexEnvironment.ProductVersionDisplay);
            commandWorkbench.Image = Properties.Resources.MelmedexLogo;
            commandWorkbench.Updating += WorkbenchLauncher_Updating;
            commandWorkbench.Executing += WorkbenchLauncher_Executing;

            // Closing a document drops its modeling-mode entry, so the map holds only open
            // documents.
            Document.DocumentClosed += Document_DocumentClosed;

            Command commandAimVizDeployment = Command.Create(AIMLauncherCommandName);
            commandAimVizDeployment.Text = String.Format(Properties.Resources.AIMLauncherCommandText, MelmedexEnvironment.ProductVersionDisplay);
            commandAimVizDeployment.Hint = string.Format(Properties.Resources.AIMLauncherCommandHint, MelmedexEnvironment.ProductVersionDisplay);
            commandAimVizDeployment.Image = Properties.Resources.AIMLogo;
            commandAimVizDeployment.Updating += WorkbenchLauncher_Updating;
            commandAimVizDeployment.Executing += AIMLauncher_Executing;
            // The plain AIM command shows only without a Discovery Live license and when
            // <install>\Addins\AIM exists. AIMFolder is null when that folder is missing, and
            // Directory.Exists then returns false.
            commandAimVizDeployment.IsVisible = !MelmedexEnvironment.IsDiscoveryLiveActive && Directory.Exists(MelmedexEnvironment.AIMFolder);
            
            Command commandMechanicalLauncher = Command.Create(MechanicalLauncherCommandName);
            commandMechanicalLauncher.Text = String.Format(Properties.Resources.MechanicalLauncherCommandText, MelmedexEnvironment.ProductVersionDisplay);
            commandMechanicalLauncher.Hint = String.Format(Properties.Resources.MechanicalLauncherCommandHint, MelmedexEnvironment.ProductVersionDisplay);
            commandMechanicalLauncher.Image = Properties.Resources.MechanicalLogo;
            commandMechanicalLauncher.Updating += WorkbenchLauncher_Updating;
            commandMechanicalLauncher.Executing += MechanicalLauncher_Executing;
            // Make the mechanical launcher visible only when PELRAVEX or Discovery Live is licensed
            commandMechanicalLauncher.IsVisible = MelmedexEnvironment.IsPELRAVEXActive || MelmedexEnvironment.IsDiscoveryLiveActive;

            // Computed once so that both Discovery Live AIM commands get the same visibility.
            bool isDiscoveryLiveWithPhysicsEnabled = MelmedexEnvironment.IsDiscoveryLiveActive && Directory.Exists(MelmedexEnvironment.AIMFolder);

            // This command is created under DiscoveryLiveAIMLauncherCommandName with the general
            // AIM text. The next one uses DiscoveryLiveWithPhysicsAIMLauncherCommandName, which is
            // the name AIMLauncher_Executing checks to choose the physics import.
            Command commandDiscoveryLiveWithPhysicsAimVizDeployment = Command.Create(DiscoveryLiveAIMLauncherCommandName);
            commandDiscoveryLiveWithPhysicsAimVizDeployment.Text = String.Format(Properties.Resources.AIMLauncherCommandText, MelmedexEnvironment.ProductVersionDisplay);
            commandDiscoveryLiveWithPhysicsAimVizDeployment.Hint = string.Format(Properties.Resources.AIMLauncherCommandHint, MelmedexEnvironment.ProductVersionDisplay);
            commandDiscoveryLiveWithPhysicsAimVizDeployment.Image = Properties.Resources.AIMLogo;
            commandDiscoveryLiveWithPhysicsAimVizDeployment.Updating += WorkbenchLauncher_Updating;
            commandDiscoveryLiveWithPhysicsAimVizDeployment.Executing += AIMLauncher_Executing;
            commandDiscoveryLiveWithPhysicsAimVizDeployment.IsVisible = isDiscoveryLiveWithPhysicsEnabled;

            Command commandDiscoveryLiveAimVizDeployment = Command.Create(DiscoveryLiveWithPhysicsAIMLauncherCommandName);
            commandDiscoveryLiveAimVizDeployment.Text = String.Format(Properties.Resources.DiscoveryLiveAIMLauncherCommandText, MelmedexEnvironment.ProductVersionDisplay);
            commandDiscoveryLiveAimVizDeployment.Hint = string.Format(Properties.Resources.DiscoveryLiveAIMLauncherCommandHint, MelmedexEnvironment.ProductVersionDisplay);
            commandDiscoveryLiveAimVizDeployment.Image = Properties.Resources.AIMLogo;
            commandDiscoveryLiveAimVizDeployment.Updating += WorkbenchLauncher_Updating;
            commandDiscoveryLiveAimVizDeployment.Executing += AIMLauncher_Executing;
            commandDiscoveryLiveAimVizDeployment.IsVisible = isDiscoveryLiveWithPhysicsEnabled;

            // Every host command execution passes through Command_OnCommandExecuted. The map is
            // created after the event handlers are hooked, which relies on neither event firing
            // before this method returns.
            Command.CommandExecuted += Command_OnCommandExecuted;
            DocumentToMMEnabled = new Dictionary<Document, bool>();
        }

        /// <summary>
        /// Enabled when no cross-version override is set, a Workbench path is known, and the active
        /// window shows the document's main part.
        /// </summary>
        private void WorkbenchLauncher_Updating(object sender, EventArgs e)
        {
            ((Command)sender).IsEnabled = !DisableWorkBenchLauncherOverride && !String.IsNullOrEmpty(MelmedexEnvironment.WorkbenchPath) && WorkbenchButtonIsEnabled;
        }


        private static bool WorkbenchButtonIsEnabled
        {
            get
            {
                Window activeWindow = Window.ActiveWindow;

                if (activeWindow == null)
                {
                    return false;
                }

                if (Window.GetWindows(activeWindow.Document.MainPart).Count == 0)
                {
                    return false;
                }

                return true;
            }
        }

        /// <summary>
        /// Any non-zero id makes the Workbench, Mechanical and AIM handlers bring that process
        /// forward instead of starting a new one. Nothing in this class resets the id to 0.
        /// </summary>
        public void SetWorkbenchProcessId(int processId)
        {
            WorkbenchProcessId = processId;
        }

        /// <summary>
        /// Does nothing while the id is 0. Otherwise it looks up the process by id and passes its
        /// MainWindowHandle to SetForegroundWindow.
        /// </summary>
        public void ShowWorkbench()
        {
            if (WorkbenchProcessId == 0)
                return;

            // Set the Workbench window as the active window
            SetForegroundWindow(Process.GetProcessById(WorkbenchProcessId).MainWindowHandle);
        }

        /// <summary>
        /// Reuses a recorded Workbench when there is one. Otherwise it saves the document if it is
        /// untitled, picks the AIM script call from the sender command and the modeling mode, and
        /// starts runWB2.exe with it.
        /// </summary>
        private void AIMLauncher_Executing(object sender, EventArgs e)
        {
            // Bring the existing Workbench to front if it's already open
            if (WorkbenchProcessId != 0)
            {
                ShowWorkbench();
                return;
            }

            // Attempt to save the document soon before transferring for 2 reasons:
            // 1) To ensure latest visible body changes (creation and suppression state) are written to .scdoc and to avoid stale read
            // 2) If you do not currently have a doc open. System.NullReferenceException: Sequence contains no elements.  @ AIMLauncher_Executing
            Document activeDoc = Window.ActiveWindow.Document;
            string docPath = activeDoc.Path;

            if (String.IsNullOrEmpty(docPath))
            {
                activeDoc.Save();
                docPath = activeDoc.Path;

                if (String.IsNullOrEmpty(docPath))
                {
                    Application.ReportStatus(Properties.Resources.TransferDocNotValidError, StatusMessageType.Error, null);
                    return;
                }
            }

            string args = string.Empty;
            // Modeling mode is read before the branch, but only the LaunchAIMFromCAD branch uses
            // it.
            bool isModelingModeEnabled = IsModelingModeEnabled(activeDoc);

            Command cmd = sender as Command;

            // The physics import runs only with a Discovery Live license and for the command named
            // DiscoveryLiveWithPhysicsAIMLauncherCommandName. The test cmd is object rejects a
            // sender that is not a Command.
            if ((MelmedexEnvironment.IsDiscoveryLiveActive) && (cmd is object) && (cmd.Name == DiscoveryLiveWithPhysicsAIMLauncherCommandName))
            {
                // With unsaved changes the user is asked, with No as the default button, whether
                // to continue. Only docPath is passed on, so the file on disk is what gets
                // imported.
                if (activeDoc.IsModified
                    && System.Windows.Forms.MessageBox.Show(Application.MainWindow,
                                                            Properties.Resources.DiscoveryLiveTransferDocModifiedWarning,
                                                            Properties.Resources.DiscoveryLiveTransferDocModifiedWarningTitle,
                                                            System.Windows.Forms.MessageBoxButtons.YesNo,
                                                            System.Windows.Forms.MessageBoxIcon.Warning,
                                                            System.Windows.Forms.MessageBoxDefaultButton.Button2) == DialogResult.No)
                {
                    return;
                }

                // In this verbatim string each \\\"" is the three characters \\\ followed by a
                // quote. Under the usual Windows argument rules the -I value reads
                // -EStudy.ImportPhysicsFromDiscoveryLive(FilePath=r\"<path>\"), with the path
                // still wrapped in backslash-escaped quotes.
                args = string.Format(@"-wASimHTML -cASimUI -I ""-EStudy.ImportPhysicsFromDiscoveryLive(FilePath=r\\\""{0}\\\"")""", docPath);
            }
            else
            {
                if (isModelingModeEnabled)
                {
                    // This branch is reached only when the mode is true, so IsSCModelingMode is
                    // always formatted as "True". For process 4120 and C:\d\x.scdoc, the call is
                    // LaunchAIMFromCAD with PlugInName OblaLio[4120], FilePath C:\d\x.scdoc and
                    // IsSCModelingMode True.
                    args = string.Format(@"-wASimHTML -cASimUI -I ""-EStudy.LaunchAIMFromCAD(PlugInName=\\\""{0}\\\"", FilePath=r\\\""{1}\\\"", IsSCModelingMode=r\\\""{2}\\\"")""", PlugInName, docPath, isModelingModeEnabled);
                }
                else
                {
                    args = string.Format(@"-wASimHTML -cASimUI -I ""-EStudy.LaunchAIMFromCAD(PlugInName=\\\""{0}\\\"", FilePath=r\\\""{1}\\\"")""", PlugInName, docPath);
                }
            }

            // A Discovery license appends --license-mode=preference to whichever argument form was
            // built.
            if (Application.CheckLicense("Discovery"))
            {
                args += " --license-mode=preference";
            }

            Trace.WriteLine("AIM Args: " + args);
            RunWorkbench(MelmedexEnvironment.WorkbenchPath, args);
        }

        private void WorkbenchLauncher_Executing(object sender, EventArgs e)
        {
            ExecuteWBLauncher(WB2SystemType.Geometry);
        }

        private void MechanicalLauncher_Executing(object sender, EventArgs e)
        {
            ExecuteWBLauncher(WB2SystemType.Mechanical);
        }

        /// <summary>
        /// Runs after every host command. Names containing Ami.Connect record modeling mode for the
        /// active document, and launcher-style names set or clear the cross-version override.
        /// </summary>
        private void Command_OnCommandExecuted(object sender, SubjectEventArgs<Command> subjectEventArgs)
        {
            var name = subjectEventArgs.Subject.Name;

            //Only care about the ACT commands
            bool isWBLaunchResult = name.Contains(@"WorkbenchLauncher");
            bool isMechanicalLaunchResult = name.Contains(@"MechanicalLauncher");
            bool isVisualizatonLaunchResult = name.Contains(@"AIMLauncher");

            //Track Modeling Mode
            if (name.Contains("Ami.Connect"))
            {
                // Only the first Ami.Connect for a document adds an entry, with the value true.
                // Later ones find the key and leave it unchanged.
                Document doc = Window.ActiveWindow.Document;
                if (!DocumentToMMEnabled.ContainsKey(doc))
                {
                    DocumentToMMEnabled.Add(doc, true);
                }

                //Assume Modeling is enabled for the second bump, ignore the toggling. This is a MM limitation.
            }

            // Example: "MelmedexSC.19.4.AIMLauncher" contains "19.4" and clears the override. A
            // launcher name without "19.4" sets the override, which disables this add-in's
            // launchers through WorkbenchLauncher_Updating.
            if (isWBLaunchResult || isMechanicalLaunchResult || isVisualizatonLaunchResult)
            {
                //If the target product version is not our current one, don't disable all ACTs, since this can pop up the license dialog too early
                DisableWorkBenchLauncherOverride = !name.Contains(MelmedexEnvironment.ProductVersion);
            }
        }

        /// <summary>
        /// Documents that never had an entry are ignored.
        /// </summary>
        private void Document_DocumentClosed(object sender, SubjectEventArgs<Document> args)
        {
            Document doc = args.Subject;
            if (DocumentToMMEnabled.ContainsKey(doc))
            {
                DocumentToMMEnabled.Remove(doc);
            }
        }

        /// <summary>
        /// Check whether modeling mode is enabled for the document
        /// </summary>
        /// <returns>true if enabled, false otherwise</returns>
        public bool IsModelingModeEnabled(Document doc)
        {
            //Check if SCM has been opened
            bool mmEnabled = false;
            // TryGetValue leaves mmEnabled false for a document with no entry. In that case the
            // answer falls back to the checked state of the Ami.Connect command.
            DocumentToMMEnabled.TryGetValue(doc, out mmEnabled);
            if (mmEnabled)
            {
                return true;
            }

            //If it's open via Ribbon, we don't have this bit
            //If it's the only one with the "Melmedex." group, we assume it's open since only one instance of SC is running
            return Command.GetCommand(@"Ami.Connect").IsChecked;
        }

        /// <summary>
        /// Builds the PlugInName value used in the Workbench and AIM launch arguments. It is the
        /// same on every call because it comes from the current process id.
        /// </summary>
        private string PlugInName
        {
            get
            {
                return String.Format("OblaLio[{0}]", PlugInId);
            }
        }

        /// <summary>
        /// Follows the same flow as AIMLauncher_Executing. The script call is the Workbench command
        /// for the system type, and no -w or -c switches are added.
        /// </summary>
        private void ExecuteWBLauncher(WB2SystemType systemType)
        {
            // Bring the existing Workbench to front if it's already open
            if (WorkbenchProcessId != 0)
            {
                ShowWorkbench();
                return;
            }

            // Attempt to save the document soon before transferring for 2 reasons:
            // 1) To ensure latest visible body changes (creation and suppression state) are written to .scdoc and to avoid stale read
            // 2) If you do not currently have a doc open. System.NullReferenceException: Sequence contains no elements.  @ ExecuteWBLauncher
            Document activeDoc = Window.ActiveWindow.Document;
            string docPath = activeDoc.Path;

            if (String.IsNullOrEmpty(docPath))
            {
                activeDoc.Save();
                docPath = activeDoc.Path;

                if (String.IsNullOrEmpty(docPath))
                {
                    Application.ReportStatus(Properties.Resources.TransferDocNotValidError, StatusMessageType.Error, null);
                    return;
                }
            }

            string args = string.Empty;
            bool isModelingModeEnabled = IsModelingModeEnabled(activeDoc);

            string commandName = "";
            // Geometry maps to the DesignModeler geometry-system command and Mechanical to the
            // Mechanical model-system command. Both take the active CAD file.
            if (systemType == WB2SystemType.Geometry)
            {
                commandName = "DesignModeler.CreateGeometrySystemWithActiveCAD";
            }
            else if (systemType == WB2SystemType.Mechanical)
            {
                commandName = "Mechanical.CreateMechanicalModelSystemWithActiveCAD";
            }

            if (isModelingModeEnabled)
            {
                // For Mechanical this gives -I
                // "-EMechanical.CreateMechanicalModelSystemWithActiveCAD(PlugInName=\\\"OblaLio[4120]\\\",
                // FilePath=r\\\"<path>\\\", IsSCModelingMode=r\\\"True\\\")".
                args = string.Format(@"-I ""-E{0}(PlugInName=\\\""{1}\\\"", FilePath=r\\\""{2}\\\"", IsSCModelingMode=r\\\""{3}\\\"")""", commandName, PlugInName, docPath, isModelingModeEnabled);
            }
            else
            {
                args = string.Format(@"-I ""-E{0}(PlugInName=\\\""{1}\\\"", FilePath=r\\\""{2}\\\"")""", commandName, PlugInName, docPath);
            }

            if (Application.CheckLicense("Discovery"))
            {
                args += " --license-mode=preference";
            }

            Trace.WriteLine("16 args: " + args);
            RunWorkbench(MelmedexEnvironment.WorkbenchPath, args);
        }

        /// <summary>
        /// Swaps TEMP and TMP for their short forms only while the process starts, because the
        /// child takes its environment from this process. Both are then restored. An original null
        /// is restored as null, which removes the variable again.
        /// </summary>
        private void RunWorkbench(string workbenchPath, string args)
        {
            var tmpDir = System.Environment.GetEnvironmentVariable(@"TEMP");
            var tmpDir2 = System.Environment.GetEnvironmentVariable(@"TMP");
            System.Environment.SetEnvironmentVariable(@"TEMP", GetShortPath(tmpDir));
            System.Environment.SetEnvironmentVariable(@"TMP", GetShortPath(tmpDir2));

            StartProcess(workbenchPath, args);

            System.Environment.SetEnvironmentVariable(@"TEMP", tmpDir);
            System.Environment.SetEnvironmentVariable(@"TMP", tmpDir2);

        }

        /// <summary>
        /// The working directory is the executable's own folder, which for runWB2.exe is
        /// Framework\bin\Win64. Only Win32Exception is turned into an error status.
        /// </summary>
        private static void StartProcess(string exePath, string args)
        {
            try
            {
                Process p = Process.Start(new ProcessStartInfo(exePath, args) { WorkingDirectory = Path.GetDirectoryName(exePath) });
            }
            catch (System.ComponentModel.Win32Exception e)
            {
                Application.ReportStatus(e.Message, StatusMessageType.Error, null);
            }
        }

        /// <summary>
        /// Null or empty input gives an empty string. An exception from the call is traced and the
        /// long path is returned unchanged. Otherwise the 256-character buffer receives the short
        /// form that GetShortPathName writes.
        /// </summary>
        private static string GetShortPath(string longPath)
        {
            try
            {
                if (string.IsNullOrEmpty(longPath))
                    return string.Empty;

                StringBuilder shortPath = new StringBuilder(256);
                GetShortPathName(longPath, shortPath, 256);
                return shortPath.ToString();
            }
            catch (Exception e)
            {
                Trace.WriteLine(e.Message);
                return longPath;
            }
        }

        #endregion //WorkbenchLauncher
    }

    /// <summary>
    /// Wraps MiniCom activation. The GUIDs of the class and interface types select the object, and
    /// ThrowExceptionForHR throws on a failing HRESULT before ptr is used.
    /// </summary>
    static class MelmedexCOM
    {
        /// <summary>
        /// Creates an instance of the default interface for a specified CoClass.
        /// </summary>
        public static TInterface CreateInstance<TClass, TInterface>(CLSCTX context)
        {
            IntPtr ptr;
            Marshal.ThrowExceptionForHR((int)Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(TClass).GUID,
                null,
                (uint)context,
                typeof(TInterface).GUID,
                out ptr));
            try
            {
                // GetObjectForIUnknown takes its own reference for the runtime wrapper. The
                // finally block therefore releases the reference returned by the create call,
                // whether the cast succeeds or fails.
                return (TInterface)Marshal.GetObjectForIUnknown(ptr);
            }
            finally
            {
                Marshal.Release(ptr);
            }
        }
    }

    /// <summary>
    /// Derives install folders from AWP_ROOT194 on every access, prepares the process for MiniCom,
    /// and caches the two license checks for the life of the process.
    /// </summary>
    static class MelmedexEnvironment
    {
        /// <summary>
        /// ProductVersion feeds the version checks on command names, the ribbon [VERSION] token and
        /// the journal's TUI version. ProductVersionDisplay fills the {0} in command texts.
        /// </summary>
        public const string ProductVersion = "19.4";
        public const string ProductVersionDisplay = "2019 R2";

        /// <summary>
        /// The static constructor runs before the first use of any MelmedexEnvironment member, so the
        /// resolver is in place before Initialize touches MiniCom types. If no aisol folder exists,
        /// no resolver is hooked at all.
        /// </summary>
        static MelmedexEnvironment()
        {
            // Read once here and captured by the resolver lambda below.
            string aisolFolder = AisolFolder;
            if (string.IsNullOrEmpty(aisolFolder))
            {
                return;
            }

            // Map of resolvable Melmedex assembly simple names to their absolute paths
            Dictionary<string, Assembly> nameToAssembly = new Dictionary<string, Assembly>();
            // The handler runs whenever normal binding fails. Results are cached by the requested
            // full name, so repeated requests for one identity reuse the loaded Assembly and
            // LoadFile runs once per name.
            AppDomain.CurrentDomain.AssemblyResolve += (sender, args) =>
            {
                string assemblyFullName = args.Name;
                AssemblyName assemblyName = new AssemblyName(assemblyFullName);
                string assemblySimpleName = assemblyName.Name;

                // If it's an interop assembly, look in aisol\bin\winx64
                if (assemblySimpleName.StartsWith("Melmedex.Common.Interop"))
                {
                    Assembly assembly;
                    // An uncached interop assembly is loaded from the aisol folder only when its
                    // simple name contains "194". Other interop names return null, and nothing
                    // null is cached, so they are retried on each request.
                    if (!nameToAssembly.TryGetValue(assemblyFullName, out assembly) && assemblySimpleName.Contains("194"))
                    {
                        assembly = Assembly.LoadFile(Path.Combine(aisolFolder, assemblySimpleName + ".dll"));
                        nameToAssembly[assemblyFullName] = assembly;
                    }
                    return assembly;
                }
                // If it's an Melmedex CLR assembly, look in the R19.4 Framework\bin\Win64 folder
                if (assemblySimpleName.StartsWith("Ans."))
                {
                    Version version = assemblyName.Version;
                    // Ans.* requests must ask for version 19.4 exactly. Any other version, or
                    // none, returns null so that binding fails as usual.
                    if (version == null || version.Major != 19 || version.Minor != 4)
                        return null;

                    Assembly assembly;
                    if (!nameToAssembly.TryGetValue(assemblyFullName, out assembly))
                    { 
                        // FrameworkFolder is read again on each request. When it is null the aisol
                        // folder is used, and a file missing from the first folder is looked for
                        // in aisol.
                        string path = Path.Combine(FrameworkFolder ?? aisolFolder, assemblySimpleName + ".dll");
                        if(!File.Exists(path))
                        {
                            path = Path.Combine(AisolFolder, assemblySimpleName + ".dll");
                        }

                        // Returning null leaves the request unresolved unless another handler
                        // resolves it, in which case the runtime raises its usual load failure.
                        if (!File.Exists(path))
                            return null;

                        assembly = Assembly.LoadFile(path);
                        nameToAssembly[assemblyFullName] = assembly;
                    }
                    return assembly;
                }
                return null;
            };
        }

        #region Paths

        /// <summary>
        /// Returns false without changes when there is no framework folder. Otherwise PATH keeps
        /// its new entry even if initialization then fails, and each further call appends the
        /// folder again.
        /// </summary>
        public static bool Initialize()
        {
            string frameworkFolder = FrameworkFolder;
            if (string.IsNullOrEmpty(frameworkFolder))
            {
                return false;
            }

            string path = Environment.GetEnvironmentVariable("PATH");
            //OBLALIO-100541 - append to the end so framework is searched last
            path = path + ";" + frameworkFolder;
            Environment.SetEnvironmentVariable("PATH", path);

            // Any exception inside the try, including one from loading the MiniCom interop, is
            // traced with its stack and turns into false.
            try
            {
                Marshal.ThrowExceptionForHR((int)Ans.ComponentSystem.Interop.MiniCom.AnsCoInitialize(IntPtr.Zero));
            }
            catch (Exception e)
            {
                Trace.WriteLine(e.Message);
                Trace.WriteLine(e.StackTrace);
                return false;
            }

            return true; // Success
        }

        /// <summary>
        /// Called from Disconnect. A failing HRESULT is thrown here, not traced.
        /// </summary>
        public static void Uninitialize()
        {
            Marshal.ThrowExceptionForHR((int)Ans.ComponentSystem.Interop.MiniCom.AnsCoUninitialize());
        }

        /// <summary>
        /// Every folder property reads this variable at each access, so nothing is cached and a
        /// change during the session is seen at once.
        /// </summary>
        private static string AWP_ROOT = "AWP_ROOT194";
        /// <summary>
        /// An unset and an empty variable both give null.
        /// </summary>
        public static string InstallFolder
        {
            get
            {
                string installFolder = Environment.GetEnvironmentVariable(AWP_ROOT);
                if (string.IsNullOrEmpty(installFolder))
                {
                    return null;
                }

                return installFolder;
            }
        }

        /// <summary>
        /// Returns &lt;install&gt;\Framework\bin\Win64, or null when the variable is unset or the
        /// folder is absent. Initialize, MelmedexIsInstalled, WorkbenchPath and the resolver all
        /// rely on it.
        /// </summary>
        public static string FrameworkFolder
        {
            get
            {
                    string installFolder = Environment.GetEnvironmentVariable(AWP_ROOT);
                if (string.IsNullOrEmpty(installFolder))
                {
                    return null;
                }

                string frameworkFolder = Path.Combine(installFolder, @"Framework\bin\Win64");
                if (!Directory.Exists(frameworkFolder))
                {
                    return null;
                }
                return frameworkFolder;
            }
        }

        /// <summary>
        /// Returns &lt;install&gt;\aisol\bin\winx64, or null when it is missing. The static
        /// constructor hooks no resolver in that case.
        /// </summary>
        public static string AisolFolder
        {
            get
            {
                string installFolder = Environment.GetEnvironmentVariable(AWP_ROOT);
                if (string.IsNullOrEmpty(installFolder))
                {
                    return null;
                }

                string aisolFolder = Path.Combine(installFolder, @"aisol\bin\winx64");
                if (!Directory.Exists(aisolFolder))
                {
                    return null;
                }
                return aisolFolder;
            }
        }
        /// <summary>
        /// Returns &lt;install&gt;\Addins\AIM, or null when it is missing. Its presence decides
        /// whether the AIM commands are visible.
        /// </summary>
        public static string AIMFolder
        {
            get
            {
                string installFolder = Environment.GetEnvironmentVariable(AWP_ROOT);
                if (string.IsNullOrEmpty(installFolder))
                {
                    return null;
                }

                string aimFolder = Path.Combine(installFolder, @"Addins\AIM");
                if (!Directory.Exists(aimFolder))
                {
                    return null;
                }
                return aimFolder;
            }
        }
        #endregion

        /// <summary>
        /// Path to the Workbench executable
        /// </summary>
        public static string WorkbenchPath
        {
            // Combines the path on each read, so an install at C:\Prog gives
            // C:\Prog\Framework\bin\Win64\runWB2.exe. Whether the file exists is not checked here.
            get { return System.IO.Path.Combine(FrameworkFolder, @"runWB2.exe"); }
        }

        /// <summary>
        /// Null means not yet checked. After the first read the license result is kept for the rest
        /// of the process, so license changes during the session are not seen.
        /// </summary>
        private static bool? discoveryLiveEnabled = null;
        public static bool IsDiscoveryLiveActive
        {
            get
            {
                if (discoveryLiveEnabled != null)
                {
                    return (bool)discoveryLiveEnabled;
                }

                discoveryLiveEnabled = Application.CheckLicense("DiscoveryLive");
                return (bool)discoveryLiveEnabled;
            }
        }

        /// <summary>
        /// Cached in the same way as the Discovery Live check: the first read queries PELRAVEX and
        /// later reads return that result.
        /// </summary>
        private static bool? pelravexEnabled = null;
        public static bool IsPELRAVEXActive
        {
            get
            {
                if (pelravexEnabled != null)
                {
                    return (bool)pelravexEnabled;
                }

                pelravexEnabled = Application.CheckLicense("PELRAVEX");
                return (bool)pelravexEnabled;
            }
        }
    }
}
