/*
 * Adds commands to the OblaLio host that hand the active document to external tools: Fluent in
 * watertight, custom or mesh workflows, a PMDB export through the plug-in server, and Workbench,
 * Mechanical and AIM launchers. Connect sets up MelmedexEnvironment and starts a COM plug-in
 * server, and Disconnect shuts both down. Initialize must run before any command is used, because
 * it creates the commands and the per-document modeling-mode table. Updating handlers enable
 * commands from the active window and tool paths, while Executing handlers save an unsaved
 * document, build arguments or a journal file and start the tool process. An executed-command hook
 * records Ami.Connect use per document and whether the last launcher run carried 20.1 in its name.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Ans.Common.Interop.ActivePIMgrClient;
using OblaLio.Api.V19;
using OblaLio.Api.V19.Extensibility;
using OblaLio.Api.V19.Geometry;
using OblaLio.Api.V19.Modeler;
using SyreNor.Properties;
using SyreNor.Utilities;


namespace SyreNor
{
    public class PluginAddin : AddIn, IExtensibility, IRibbonExtensibility, ICommandExtensibility
    {
        #region Private fields
        /// <summary>
        /// Created in Connect and cleared in Disconnect; null means no plug-in server is running.
        /// </summary>
        private IActivePlugInServer m_PlugInServer = null;
        /// <summary>
        /// Built around m_PlugInServer in Connect and used by the PMDB export; Disconnect leaves it
        /// set.
        /// </summary>
        private PmPlugin m_PmPlugin = null;
        /// <summary>
        /// Every command name holds 20.1, which Command_OnCommandExecuted looks for; the ShowRoot
        /// command gets an Updating handler but no Executing handler here.
        /// </summary>
        private const string FluentLauncherShowRootCommandName = "MelmedexSC.20.1.FluentLauncher.ShowRoot";
        private const string FluentLauncherWaterTightWorkflowCommandName = "MelmedexSC.20.1.FluentLauncher.WaterTightWorkflow";
        private const string FluentLauncherCustomWorkflowCommandName = "MelmedexSC.20.1.FluentLauncher.CustomWorkflow";
        private const string FluentLauncherMeshWorkflowCommandName = "MelmedexSC.20.1.FluentLauncher.MeshWorkflow";
        private const string FluentLauncherPMDBExportCommandName = "MelmedexSC.20.1.FluentLauncher.PMDBWorkflow";

        /// <summary>
        /// Command_OnCommandExecuted matches these by the substrings WorkbenchLauncher,
        /// MechanicalLauncher and AIMLauncher, so both DiscoveryLive names count as AIM launchers.
        /// </summary>
        private const string WBLauncherCommandName = "MelmedexSC.20.1.WorkbenchLauncher";
        private const string AIMLauncherCommandName = "MelmedexSC.20.1.AIMLauncher";
        private const string MechanicalLauncherCommandName = "MelmedexSC.20.1.MechanicalLauncher";
        private const string DiscoveryLiveWithPhysicsAIMLauncherCommandName = "MelmedexSC.20.1.DiscoveryLive.WithPhysics.AIMLauncher";
        private const string DiscoveryLiveAIMLauncherCommandName = "MelmedexSC.20.1.DiscoveryLive.AIMLauncher";

		/// <summary>
		/// Selects the journal content, the journal file name and the --mesher_mode value for a
		/// Fluent launch.
		/// </summary>
		enum FluentWorkflowMode
		{
			WaterTight,
			Custom,
			Mesh
        }

        /// <summary>
        /// Selects the Workbench script function that ExecuteWBLauncher places after -E.
        /// </summary>
        enum WB2SystemType
        {
            Geometry,
            Mechanical,
        }
        #endregion

        /// <summary>
        /// Used by ShowWorkbench to bring a running Workbench window to the front.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern int SetForegroundWindow(IntPtr hWnd);

        /// <summary>
        /// Used by GetShortPath to turn TEMP and TMP into short form before Workbench starts.
        /// </summary>
        [DllImport("kernel32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        [System.Security.SuppressUnmanagedCodeSecurity]
        public static extern uint GetShortPathName([MarshalAs(UnmanagedType.LPTStr)] string lpszLongPath,
                                                   [MarshalAs(UnmanagedType.LPTStr)] StringBuilder lpszShortPath,
                                                   uint cchBuffer);

        #region IExtensibility Members

        // called when the addin was connected to the product, bool.False if error
        public bool Connect()
        {
            // Environment setup comes first; if it fails no plug-in server is created and the host
            // sees false.
            if (!MelmedexEnvironment.Initialize())
            {
                return false;
            }

            try
            {
                // ThrowExceptionForHR inside CreateInstance turns a failing HRESULT into an
                // exception; only COMException is caught below, so other exception types leave
                // Connect.
                this.m_PlugInServer = MelmedexCOM.CreateInstance<ActivePlugInServer, IActivePlugInServer>(CLSCTX.ALL);

                this.m_PmPlugin = new PmPlugin(m_PlugInServer);
                // The server is started with the PmPlugin callback object and the host name
                // OblaLio.
                this.m_PlugInServer.Start(m_PmPlugin, "OblaLio");
                return true;
            }
            catch (COMException)
            {
                return false;
            }

         }

        /// <summary>
        /// The server is shut down before the environment is uninitialized; when Connect created no
        /// server only the environment step runs.
        /// </summary>
        public void Disconnect()
        {
            if (this.m_PlugInServer != null)
            {
                this.m_PlugInServer.Shutdown();
                this.m_PlugInServer = null;
            }

            MelmedexEnvironment.Uninitialize();
        }

        /// <summary>
        /// The host process id serves as the plug-in id, e.g. process 1234 gives 1234 and
        /// PlugInName OblaLio[1234].
        /// </summary>
        public uint PlugInId
        {
            get
            {
                return (uint)Process.GetCurrentProcess().Id;
            }
        }
        #endregion

        #region Install Check
        /// <summary>
        /// True when the framework folder resolves to a non-empty string.
        /// </summary>
        public static bool MelmedexIsInstalled
        {
            get
            {
                return (!String.IsNullOrEmpty(MelmedexEnvironment.FrameworkFolder));
            }
        }
        #endregion

        /// <summary>
        /// Returns true only when at least two OblaLio processes run and one other than this
        /// process is not responding; with a single process it returns false without checking.
        /// </summary>
        private bool CheckForUnresponsiveOblaLio()
        {
            Process[] all = Process.GetProcessesByName("OblaLio");
            if (all.Length > 1)
            {
                foreach (Process p in all)
                {
                    if (p.Id != Process.GetCurrentProcess().Id && !p.Responding)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        #region InitializeMelmedexTab       
        /// <summary>
        /// Must run before any command handler, since InitializeWorkBenchLauncher creates the
        /// DocumentToMMEnabled table that IsModelingModeEnabled and the executed-command hook read.
        /// </summary>
        public void Initialize()
        {
            InitializeRibbonGroup();
            InitializeWorkBenchLauncher();
            InitializeFluentLauncher();
        }

        /// <summary>
        /// Returns early when the group exists, so repeated calls create it only once.
        /// </summary>
        private static void InitializeRibbonGroup()
        {
            if (Command.GetCommand("Melmedex.CommandsGroup") != null)
            {
                return;
            }

            Command group = Command.Create("Melmedex.CommandsGroup");
            group.Text = Resources.MelmedexGroupName;
        }
        #endregion

        #region Ribbon Commands

        /// <summary>
        /// Every [VERSION] placeholder in the ribbon resource becomes 20.1, the same text embedded
        /// in this class's command names.
        /// </summary>
        public string GetCustomUI()
        {
            return Resources.Ribbon.Replace("[VERSION]", "20.1");
        }

        /// <summary>
        /// Creates the five Fluent commands with texts formatted for 2020 R1. All of them share
        /// FluentLauncher_Updating, and only the ShowRoot command gets an explicit visibility, true
        /// when PELRAVEX or DiscoveryLive is active.
        /// </summary>
        public void InitializeFluentLauncher()
        {
            Command cmd = Command.Create(FluentLauncherShowRootCommandName);
            cmd.Text = String.Format(Resources.FluentLauncherShowRootCommandText, "2020 R1");
            cmd.Hint = String.Format(Resources.FluentLauncherShowRootCommandHint, "2020 R1");
            cmd.Image = Resources.FluentLogo;
            cmd.Updating += FluentLauncher_Updating;
            cmd.IsVisible = (MelmedexEnvironment.IsPELRAVEXActive || MelmedexEnvironment.IsDiscoveryLiveActive);

			Command cmd2 = Command.Create(FluentLauncherWaterTightWorkflowCommandName);
			cmd2.Text = String.Format(Resources.FluentLauncherWaterTightWorkflowCommandText, "2020 R1");
			cmd2.Hint = String.Format(Resources.FluentLauncherWaterTightWorkflowCommandHint, "2020 R1");
			cmd2.Image = Resources.FluentLogo;
			cmd2.Updating += FluentLauncher_Updating;
			cmd2.Executing += FluentLauncherSendWaterTight_Executing;

			Command cmd3 = Command.Create(FluentLauncherCustomWorkflowCommandName);
			cmd3.Text = String.Format(Resources.FluentLauncherCustomWorkflowCommandText, "2020 R1");
			cmd3.Hint = String.Format(Resources.FluentLauncherCustomWorkflowCommandHint, "2020 R1");
			cmd3.Image = Resources.FluentLogo;
			cmd3.Updating += FluentLauncher_Updating;
			cmd3.Executing += FluentLauncherSendOpen_Executing;

			Command cmd4 = Command.Create(FluentLauncherMeshWorkflowCommandName);
			cmd4.Text = String.Format(Resources.FluentLauncherMeshWorkflowCommandText, "2020 R1");
			cmd4.Hint = String.Format(Resources.FluentLauncherMeshWorkflowCommandHint, "2020 R1");
			cmd4.Image = Resources.FluentLogo;
			cmd4.Updating += FluentLauncher_Updating;
			cmd4.Executing += FluentLauncherSendMesh_Executing;

			Command cmd5 = Command.Create(FluentLauncherPMDBExportCommandName);
			cmd5.Text = String.Format(Resources.FluentLauncherExportPMDBCommandText, "2020 R1");
			cmd5.Hint = String.Format(Resources.FluentLauncherExportPMDBCommandHint, "2020 R1");
			cmd5.Image = Resources.FluentLogo;
			cmd5.Updating += FluentLauncher_Updating;
			cmd5.Executing += FluentLauncherExportPMDB_Executing;
		}

		/// <summary>
		/// Enabled only when fluent.exe exists under the install folder and the active window shows
		/// the document's main part; both are rechecked on every update.
		/// </summary>
		private void FluentLauncher_Updating(object sender, EventArgs e)
		{
			((Command)sender).IsEnabled = (!String.IsNullOrEmpty(this.FluentPath) && FluentButtonIsEnabled);
		}

		private void FluentLauncherSendWaterTight_Executing(object sender, EventArgs e)
		{
			ExecuteFluentLauncher(FluentWorkflowMode.WaterTight);
		}

		private void FluentLauncherSendOpen_Executing(object sender, EventArgs e)
		{
			ExecuteFluentLauncher(FluentWorkflowMode.Custom);
		}

		private void FluentLauncherSendMesh_Executing(object sender, EventArgs e)
		{
			ExecuteFluentLauncher(FluentWorkflowMode.Mesh);
		}

		/// <summary>
		/// Saves the document, exports it through the plug-in to a user-chosen .pmdb file and
		/// checks that the file was really written.
		/// </summary>
		private void FluentLauncherExportPMDB_Executing(object sender, EventArgs e)
		{
			Document doc = Window.ActiveWindow.Document;

			// get filename to export to
			SaveFileDialog pmdbFileDialog = new SaveFileDialog();
			pmdbFileDialog.Filter = "Part Manager Files (*.pmdb)|*.pmdb|All Files (*.*)|*.*";
			// The dialog result is not read; a cancel leaves FileName empty, which the next check
			// turns into a silent return.
			pmdbFileDialog.ShowDialog();
			string pmDatabaseFilename = pmdbFileDialog.FileName;
			if (pmDatabaseFilename.Equals(""))
			{
				return;
			}

			// An unsaved document has no path to export from, so the user is told and nothing is
			// written.
			if (string.IsNullOrEmpty(doc.Path))
			{
				OblaLio.Api.V19.Application.ReportStatus(Resources.TransferDocNotValidError, StatusMessageType.Error, null);
				return;
			}

			// The wait cursor is restored on every path, including an exception from Save or
			// SaveAssembly.
			SetCursor sc = new SetCursor(Cursors.WaitCursor);
			try
			{
				// Saving first makes the file at doc.Path match the open document before that path
				// goes to SaveAssembly.
				doc.Save();
				// DateTime.MinValue marks that no file existed, so any file the export creates
				// passes the check below.
				DateTime previousWriteTime = File.Exists(pmDatabaseFilename) ? File.GetLastWriteTimeUtc(pmDatabaseFilename) : DateTime.MinValue;
				m_PmPlugin.SaveAssembly(doc.Path, pmDatabaseFilename);

				// The output file must exist afterwards with a write time other than that of a file
				// left there by an earlier export.
				if (!File.Exists(pmDatabaseFilename) || File.GetLastWriteTimeUtc(pmDatabaseFilename) == previousWriteTime)
				{
					OblaLio.Api.V19.Application.ReportStatus(Resources.TransferFluentNotValidError, StatusMessageType.Error, null);
				}
			}
			finally
			{
				sc.Dispose();
			}
		}

		/// <summary>
		/// Rebuilt on each read as InstallFolder\fluent\ntbin\win64\fluent.exe, or null when that
		/// file is missing, which keeps the Fluent commands disabled.
		/// </summary>
		private string FluentPath
		{
			get
			{
				string path = Path.Combine(MelmedexEnvironment.InstallFolder,
										   "fluent", "ntbin", "win64", "fluent.exe");
				return File.Exists(path) ? path : null;
			}
		}
		/// <summary>
		/// False when there is no active window or when no window displays the active document's
		/// main part.
		/// </summary>
		private static bool FluentButtonIsEnabled
		{
			get
			{
				Window window = Window.ActiveWindow;

				if (window == null)
				{
					return false;
				}

				if (Window.GetWindows(window.Document.MainPart).Count == 0)
				{
					return false;
				}
				return true;
			}
		}

		/// <summary>
		/// Mesh mode writes a .msh file and passes that file on. The other modes pass the saved
		/// document file, saving once if the document has no path. A journal is then written and
		/// Fluent is started.
		/// </summary>
		private void ExecuteFluentLauncher(FluentWorkflowMode mode)
		{
			Document doc = Window.ActiveWindow.Document;
			// Stays 3 for the watertight and custom workflows; mesh mode replaces it with the
			// dimension returned by SaveFluentMesh.
			int dimension = 3;
			string documentPath = doc.Path;

			if (mode == FluentWorkflowMode.Mesh)
			{
				if (string.IsNullOrEmpty(documentPath))
				{
					// An unsaved document gets a unique file such as <temp>\<guid>.msh; a saved
					// C:\w\part.dat gives C:\w\part.msh beside it.
					documentPath = (Path.GetTempPath() + Guid.NewGuid().ToString() + ".msh");
				}
				else
				{
					documentPath = Path.ChangeExtension(documentPath, ".msh");
				}
				dimension = Analysis.MeshMethods.SaveFluentMesh(documentPath);

				// The ternary binds looser than &&, so the length is read only when the file
				// exists and the dimension is 2 or 3, and the result is false otherwise. E.g.
				// dimension 3 with an empty file fails, and so does dimension 1 with any file.
				bool hasDataInFileToPass = File.Exists(documentPath) && (dimension == 2 || dimension == 3) ? new FileInfo(documentPath).Length > 0 : false;
				if (!hasDataInFileToPass)
				{
					OblaLio.Api.V19.Application.ReportStatus(Resources.TransferFluentNotValidError, StatusMessageType.Error, null);
					return;
				}
			}
			else if (string.IsNullOrEmpty(documentPath))
			{
				// Watertight and custom workflows need a file on disk, so an unsaved document is
				// saved once; if it still has no path the launch stops.
				doc.Save();
				documentPath = doc.Path;
				if (string.IsNullOrEmpty(documentPath))
				{
					OblaLio.Api.V19.Application.ReportStatus(Resources.TransferDocNotValidError, StatusMessageType.Error, null);
					return;
				}
			}

			// The journal carries the document path to Fluent, so only the journal path goes on
			// the command line.
			string journalPath = WriteJournalFile(mode, documentPath);

			ProcessStartInfo psi = new ProcessStartInfo(FluentPath, GetFluentLaunchArguments(journalPath, mode, dimension));
			// The working folder is the user profile rather than the document folder.
			psi.WorkingDirectory = Environment.GetFolderPath(Environment.SpecialFolder.UserProfile);
			try
			{
				// Only a Win32Exception from starting the process is caught, and it is shown as a
				// status error.
				Process.Start(psi);
			}
			catch (System.ComponentModel.Win32Exception e)
			{
				OblaLio.Api.V19.Application.ReportStatus(e.Message, StatusMessageType.Error, null);
			}
		}

		private string GetFluentLaunchArguments(string journalPath, FluentWorkflowMode mode, int dimension)
		{
			// With dimension 3 and mesh mode the result is --albion --dim_3d 1 --mesher_mode 0
			// --enable_pre_post --fluent_options -i "<journal>", the journal path quoted as the temp
			// folder may hold a space; the other workflows use mesher mode 1.
			return "--albion" +
				   $" --dim_{dimension}d 1" +
				   $" --mesher_mode {(mode == FluentWorkflowMode.Mesh ? "0" : "1")}" +
				   " --enable_pre_post" +
				   " --fluent_options -i \"" + journalPath + "\"";
		}

		/// <summary>
		/// Mesh journals get a unique GUID name in the temp folder; the two workflow journals use
		/// fixed names, so each launch replaces the previous journal of that mode.
		/// </summary>
		private string WriteJournalFile(FluentWorkflowMode mode, string documentPath)
		{
			string filename;

			if (mode == FluentWorkflowMode.Mesh)
			{
				filename = Guid.NewGuid().ToString() + ".jou";
			}
			else
			{
				filename = (mode == FluentWorkflowMode.WaterTight) ? "read-scfile-watertight.jou" : "read-scfile-custom.jou";
			}

			string fullPath = Path.Combine(Path.GetTempPath(), filename);
			// A journal left from an earlier launch is deleted before the new one is written.
			if (File.Exists(fullPath))
			{
				File.Delete(fullPath);
			}

			StreamWriter sw = new StreamWriter(fullPath);

			if (mode == FluentWorkflowMode.Mesh)
			{
				// The mesh journal only reads the .msh file as a case; the path is inserted inside
				// double quotes as it stands.
				sw.WriteLine("/file/read-case \"{0}\"", documentPath);
			}
			else
			{
				// Workflow journals first set TUI version 20.1. They then either start the
				// Watertight Geometry workflow or create a new workflow with an ImportCadFaceting
				// task. Finally they set and run the Import Geometry task.
				sw.WriteLine("/file/set-tui-version \"{0}\"", "20.1");
				if (mode == FluentWorkflowMode.WaterTight)
				{
					sw.WriteLine("(%py-exec \"workflow.InitializeWorkflow(WorkflowType = r'Watertight Geometry')\")");
				}
				else if (mode == FluentWorkflowMode.Custom)
				{
					sw.WriteLine("(%py-exec \"workflow.CreateNewWorkflow()\")");
					sw.WriteLine("(%py-exec \"workflow.InsertNewTask(CommandName = r'ImportCadFaceting')\")");
				}
				// Doubled braces are literal in String.Format, so this writes
				// setState({r'FileName': r'<path>',}) with the escaped path inside the raw Python
				// literal.
				sw.WriteLine("(%py-exec \"workflow.TaskObject['Import Geometry'].Arguments.setState({{r'FileName': r'{0}',}})\")", EscapeForRawPythonLiteral(documentPath));
				sw.WriteLine("(%py-exec \"workflow.TaskObject['Import Geometry'].Execute()\")");
			}

			sw.Close();

			return fullPath;
		}

		/// <summary>
		/// Makes a path usable inside r'...' by closing and reopening the raw literal around
		/// characters it cannot hold. E.g. C:\a'b becomes C:\a'+chr(39)+r'b, which Python joins
		/// back to C:\a'b. A backslash just before a quote would escape the closing quote, so it
		/// moves out as chr(92): C:\x\'y becomes C:\x'+chr(92)+r''+chr(39)+r'y.
		/// </summary>
		private static string EscapeForRawPythonLiteral(string path)
		{
			string[] parts = path.Split('\'');
			// Only parts followed by a quote are checked, since only their end meets a closing
			// quote of the split literal.
			for (int i = 0; i < parts.Length - 1; i++)
			{
				if (parts[i].EndsWith("\\"))
					parts[i] = parts[i].Substring(0, parts[i].Length - 1) + "'+chr(92)+r'";
			}
			// A path without quotes passes through unchanged; each quote becomes the chr(39)
			// splice.
			return string.Join("'+chr(39)+r'", parts);
		}
		#endregion

		#region Workbench Commands

		/// <summary>
		/// Set by Command_OnCommandExecuted and read by WorkbenchLauncher_Updating; true disables
		/// every launcher sharing that handler.
		/// </summary>
		public bool DisableWorkBenchLauncherOverride { get; set; }
        
        /// <summary>
        /// Zero means no known Workbench process; a non-zero id makes every launcher bring that
        /// process forward instead of starting a new one.
        /// </summary>
        public int WorkbenchProcessId { get; set; }
        
        /// <summary>
        /// Holds documents marked by an executed Ami.Connect command; entries are only ever true
        /// and are dropped when the document closes.
        /// </summary>
        private Dictionary<Document, bool> DocumentToMMEnabled { get; set; }

        /// <summary>
        /// Creates the Workbench, Mechanical and three AIM commands with one shared Updating
        /// handler. It also subscribes to document close and executed commands, and creates the
        /// modeling-mode table.
        /// </summary>
        public void InitializeWorkBenchLauncher()
        {
            Command cmd = Command.Create(WBLauncherCommandName);
            cmd.Text = String.Format(Resources.WorkbenchLauncherCommandText, "2020 R1");
            cmd.Hint = String.Format(Resources.WorkbenchLauncherCommandHint, "2020 R1");
            cmd.Image = Resources.MelmedexLogo;
            cmd.Updating += WorkbenchLauncher_Updating;
            cmd.Executing += WorkbenchLauncher_Executing;
            Document.DocumentClosed += Document_DocumentClosed;

            Command cmd2 = Command.Create(AIMLauncherCommandName);
            cmd2.Text = String.Format(Resources.AIMLauncherCommandText, "2020 R1");
            cmd2.Hint = String.Format(Resources.AIMLauncherCommandHint, "2020 R1");
            cmd2.Image = Resources.AIMLogo;
            cmd2.Updating += WorkbenchLauncher_Updating;
            cmd2.Executing += AIMLauncher_Executing;
            cmd2.IsVisible = !MelmedexEnvironment.IsDiscoveryLiveActive && Directory.Exists(MelmedexEnvironment.AIMFolder);

            Command cmd3 = Command.Create(MechanicalLauncherCommandName);
            cmd3.Text = String.Format(Resources.MechanicalLauncherCommandText, "2020 R1");
            cmd3.Hint = String.Format(Resources.MechanicalLauncherCommandHint, "2020 R1");
            cmd3.Image = Resources.MechanicalLogo;
            cmd3.Updating += WorkbenchLauncher_Updating;
            cmd3.Executing += MechanicalLauncher_Executing;
            cmd3.IsVisible = (MelmedexEnvironment.IsPELRAVEXActive || MelmedexEnvironment.IsDiscoveryLiveActive);

            // The plain AIM command shows only outside DiscoveryLive and the two DiscoveryLive AIM
            // commands only inside it; all three need the AIM folder, so at most one set is
            // visible.
            bool isDiscoveryLiveAIMVisible = MelmedexEnvironment.IsDiscoveryLiveActive && Directory.Exists(MelmedexEnvironment.AIMFolder);
            Command cmd4 = Command.Create(DiscoveryLiveAIMLauncherCommandName);
            cmd4.Text = String.Format(Resources.AIMLauncherCommandText, "2020 R1");
            cmd4.Hint = String.Format(Resources.AIMLauncherCommandHint, "2020 R1");
            cmd4.Image = Resources.AIMLogo;
            cmd4.Updating += WorkbenchLauncher_Updating;
            cmd4.Executing += AIMLauncher_Executing;
            cmd4.IsVisible = isDiscoveryLiveAIMVisible;

            Command cmd5 = Command.Create(DiscoveryLiveWithPhysicsAIMLauncherCommandName);
            cmd5.Text = String.Format(Resources.DiscoveryLiveAIMLauncherCommandText, "2020 R1");
            cmd5.Hint = String.Format(Resources.DiscoveryLiveAIMLauncherCommandHint, "2020 R1");
            cmd5.Image = Resources.AIMLogo;
            cmd5.Updating += WorkbenchLauncher_Updating;
            cmd5.Executing += AIMLauncher_Executing;
            cmd5.IsVisible = isDiscoveryLiveAIMVisible;

            Command.CommandExecuted += Command_OnCommandExecuted;

            DocumentToMMEnabled = new Dictionary<Document, bool>();
        }

        /// <summary>
        /// Enabled when no launcher lacking 20.1 has set the override, a Workbench path is known
        /// and the active window shows its main part.
        /// </summary>
        private void WorkbenchLauncher_Updating(object sender, EventArgs e)
        {
            ((Command)sender).IsEnabled = (!DisableWorkBenchLauncherOverride &&
                                           !String.IsNullOrEmpty(MelmedexEnvironment.WorkbenchPath) &&
                                           WorkbenchButtonIsEnabled);
        }

        /// <summary>
        /// Same test as FluentButtonIsEnabled: an active window that shows its document's main
        /// part.
        /// </summary>
        private static bool WorkbenchButtonIsEnabled
        {
            get
            {
                Window window = Window.ActiveWindow;

                if (window == null)
                {
                    return false;
                }

                if (Window.GetWindows(window.Document.MainPart).Count == 0)
                {
                    return false;
                }
                return true;
            }
        }

        public void SetWorkbenchProcessId(int processId)
        {
            this.WorkbenchProcessId = processId;
        }

        /// <summary>
        /// GetProcessById throws when no process with the stored id is running.
        /// </summary>
        public void ShowWorkbench()
        {
            if (this.WorkbenchProcessId == 0)
            {
                return;
            }

            Process proc = Process.GetProcessById(this.WorkbenchProcessId);
            SetForegroundWindow(proc.MainWindowHandle);
        }

        /// <summary>
        /// Shared by the three AIM commands; the sender's name decides whether the DiscoveryLive
        /// physics import or the CAD launch script is passed.
        /// </summary>
        private void AIMLauncher_Executing(object sender, EventArgs e)
        {
            if (this.WorkbenchProcessId != 0)
            {
                ShowWorkbench();
                return;
            }
            
            Document doc = Window.ActiveWindow.Document;
            string documentPath = doc.Path;
            if (string.IsNullOrEmpty(documentPath))
            {
                doc.Save();
                documentPath = doc.Path;
                if (string.IsNullOrEmpty(documentPath))
                {
                    OblaLio.Api.V19.Application.ReportStatus(Resources.TransferDocNotValidError, StatusMessageType.Error, null);
                    return;
                }
            }
            
            string cmdArgs = string.Empty;
            bool isModelingMode = IsModelingModeEnabled(doc);
            var command = sender as Command;
            
            // The physics import runs only when DiscoveryLive is active and the sender is the
            // WithPhysics command; the plain DiscoveryLive AIM command falls through to the CAD
            // launch.
            if (MelmedexEnvironment.IsDiscoveryLiveActive && command != null && command.Name == DiscoveryLiveWithPhysicsAIMLauncherCommandName)
            {
                // The import is given the path of the saved file, so unsaved changes are missing
                // from it; No, the default button, cancels the launch.
                if (doc.IsModified && MessageBox.Show(OblaLio.Api.V19.Application.MainWindow, Resources.DiscoveryLiveTransferDocModifiedWarning, Resources.DiscoveryLiveTransferDocModifiedWarningTitle,
                        MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) == DialogResult.No)
                { return; }
                // Each escaped quote sequence in these literals yields three backslashes and a
                // quote in the argument, so the inner quotes stay escaped inside the quoted -I
                // value.
                cmdArgs = string.Format("-wASimHTML -cASimUI -I \"-EStudy.ImportPhysicsFromDiscoveryLive(FilePath=r\\\\\\\"{0}\\\\\\\")\"", documentPath);
            }
            else if(isModelingMode)
            {
                // IsSCModelingMode is added only in this branch, where the bool always formats as
                // True.
                cmdArgs = string.Format("-wASimHTML -cASimUI -I \"-EStudy.LaunchAIMFromCAD(PlugInName=\\\\\\\"{0}\\\\\\\", FilePath=r\\\\\\\"{1}\\\\\\\", IsSCModelingMode=r\\\\\\\"{2}\\\\\\\")\"", PlugInName, documentPath, isModelingMode);
            }
            else
            {
                cmdArgs = string.Format("-wASimHTML -cASimUI -I \"-EStudy.LaunchAIMFromCAD(PlugInName=\\\\\\\"{0}\\\\\\\", FilePath=r\\\\\\\"{1}\\\\\\\")\"", PlugInName, documentPath);
            }

            // A Discovery license adds --license-mode=preference to whichever argument set was
            // built.
            if (OblaLio.Api.V19.Application.CheckLicense("Discovery"))
            {
                cmdArgs += " --license-mode=preference";
            }

            Trace.WriteLine("AIM Args: " + cmdArgs);
            RunWorkbench(MelmedexEnvironment.WorkbenchPath, cmdArgs);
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
        /// Runs after every host command. An Ami.Connect command marks the active document for
        /// modeling mode. A launcher command re-enables this class's launchers when its name holds
        /// 20.1 and disables them otherwise, e.g. a WorkbenchLauncher name without 20.1 sets the
        /// override to true.
        /// </summary>
        private void Command_OnCommandExecuted(object sender, SubjectEventArgs<Command> subjectEventArgs)
        {
            string name = subjectEventArgs.Subject.Name;

            if (name.Contains("Ami.Connect"))
            {
                Document currDoc = Window.ActiveWindow.Document;
                // A document is marked once; later Ami.Connect runs leave its entry as it is.
                if (!DocumentToMMEnabled.ContainsKey(currDoc))
                    DocumentToMMEnabled.Add(currDoc, true);
            }

            bool isWB = name.Contains("WorkbenchLauncher");
            bool isMechanical = name.Contains("MechanicalLauncher");
            bool isAIM = name.Contains("AIMLauncher");

            // Commands that are not launchers leave the override untouched.
            if (!isWB && !isMechanical && !isAIM)
            {
                return;
            }
            this.DisableWorkBenchLauncherOverride = !name.Contains("20.1");
        }

        /// <summary>
        /// Closed documents are removed so the table does not keep them.
        /// </summary>
        private void Document_DocumentClosed(object sender, SubjectEventArgs<Document> args)
        {
            Document doc = args.Subject;
            if (this.DocumentToMMEnabled.ContainsKey(doc))
            {
                this.DocumentToMMEnabled.Remove(doc);
            }
        }

        /// <summary>
        /// A document marked by Ami.Connect counts as in modeling mode; otherwise the current
        /// checked state of the Ami.Connect command decides.
        /// </summary>
        public bool IsModelingModeEnabled(Document doc)
        {
            if (DocumentToMMEnabled.TryGetValue(doc, out bool isEnabled) && isEnabled)
            {
                return true;
            }

            Command cmd = Command.GetCommand("Ami.Connect");
            return cmd.IsChecked;
        }
        
        private string PlugInName
        {
            get { return String.Format("OblaLio[{0}]", this.PlugInId); }
        }
        
        /// <summary>
        /// Same flow as AIMLauncher_Executing, with the Workbench script function chosen by
        /// systemType. It reuses a running Workbench, makes sure the document has a path, builds
        /// the -I -E argument, adds the license flag and starts Workbench.
        /// </summary>
        private void ExecuteWBLauncher(WB2SystemType systemType)
        {
            if (this.WorkbenchProcessId != 0)
            {
                ShowWorkbench();
                return;
            }

            Document currDoc = Window.ActiveWindow.Document;
            string docPath = currDoc.Path;
            if (String.IsNullOrEmpty(docPath))
            {
                currDoc.Save();
                docPath = currDoc.Path;
                if (string.IsNullOrEmpty(docPath))
                {
                    OblaLio.Api.V19.Application.ReportStatus(Resources.TransferDocNotValidError, StatusMessageType.Error, null);
                    return;
                }
            }

            string cmdArgs = string.Empty;
            bool isModelingMode = IsModelingModeEnabled(currDoc);

            string wbSystemType = "";
            if (systemType == WB2SystemType.Geometry)
            {
                wbSystemType = "DesignModeler.CreateGeometrySystemWithActiveCAD";
            }
            else if (systemType == WB2SystemType.Mechanical)
            {
                wbSystemType = "Mechanical.CreateMechanicalModelSystemWithActiveCAD";
            }

            if (isModelingMode)
            {
                // E.g. Geometry in modeling mode gives -I
                // "-EDesignModeler.CreateGeometrySystemWithActiveCAD(PlugInName=...,
                // FilePath=r..., IsSCModelingMode=r...True...)" with the inner quotes escaped.
                cmdArgs = string.Format("-I \"-E{0}(PlugInName=\\\\\\\"{1}\\\\\\\", FilePath=r\\\\\\\"{2}\\\\\\\", IsSCModelingMode=r\\\\\\\"{3}\\\\\\\")\"", wbSystemType, PlugInName, docPath, isModelingMode);
            }
            else
            {
                cmdArgs = string.Format("-I \"-E{0}(PlugInName=\\\\\\\"{1}\\\\\\\", FilePath=r\\\\\\\"{2}\\\\\\\")\"", wbSystemType, PlugInName, docPath);
            }

            if (OblaLio.Api.V19.Application.CheckLicense("Discovery"))
            {
                cmdArgs += " --license-mode=preference";
            }

            Trace.WriteLine("16 args: " + cmdArgs);

            RunWorkbench(MelmedexEnvironment.WorkbenchPath, cmdArgs);
        }

        /// <summary>
        /// TEMP and TMP hold their short forms only around the start, so the new process inherits
        /// them and this process gets its own values back afterwards.
        /// </summary>
        private void RunWorkbench(string workbenchPath, string args)
        {
            string tempPath = Environment.GetEnvironmentVariable("TEMP");
            string tmpPath = Environment.GetEnvironmentVariable("TMP");
            Environment.SetEnvironmentVariable("TEMP", GetShortPath(tempPath));
            Environment.SetEnvironmentVariable("TMP", GetShortPath(tmpPath));

            StartProcess(workbenchPath, args);

            Environment.SetEnvironmentVariable("TEMP", tempPath);
            Environment.SetEnvironmentVariable("TMP", tmpPath);
        }

        private static void StartProcess(string exePath, string args)
        {
            ProcessStartInfo psi = new ProcessStartInfo(exePath, args);
            // Workbench starts in its executable's own folder, unlike Fluent, which starts in the
            // user profile.
            psi.WorkingDirectory = Path.GetDirectoryName(exePath);
            try
            {
                Process.Start(psi);
            }
            catch (System.ComponentModel.Win32Exception e)
            {
                OblaLio.Api.V19.Application.ReportStatus(e.Message, StatusMessageType.Error, null);
            }
        }

        /// <summary>
        /// Null or empty input gives an empty string; any exception is traced and the long path is
        /// returned unchanged.
        /// </summary>
        private static string GetShortPath(string longPath)
        {
            try
            {
                if (string.IsNullOrEmpty(longPath))
                    return string.Empty;


                // The buffer holds at most 256 characters, terminator included.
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

       

        #endregion
    }
}
