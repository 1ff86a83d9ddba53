/*
 * Replays recorded journal files and keeps the application state around each replay consistent.
 * Every entry point hands off to ReplayJournalFile: RunJournal for the command line, the
 * dropped-file handler, the deferred ReplayJournalFileLater and ReplayJournalFileFromApi.
 * ReplayJournalFile saves the user settings as XML and applies fixed journal defaults. It then
 * prepares the JournalReader, the validation and log file names, and the emptied output files, and
 * calls ReplayJournal with the breakpoint step. Afterwards it acts on the outcome and restores the
 * saved settings. State is shared through static flags, the Session and the JournalManager
 * singleton, so replays are expected to run one at a time.
 */
using DevComponents.DotNetBar;
using OblaLio.Commands;
using OblaLio.Drawing;
using OblaLio.Geometry;
using OblaLio.Journal;
using OblaLio.Modeler;
using OblaLio.Numeric;
using OblaLio.SessionCore;
using OblaLio.UserInterface;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace OblaLio
{
	public partial class JournalRunner
	{
		private bool interruptJournal;
		private double startJournalTickCount;
		private DateTime startJournalDateTime;
		
		private int classReplayStepNumber;
		private static int stopAtThisStep = 0;
		private int inComment;
		
		private Size resizeCorrection = Size.Empty;
		private static bool initializedEcho;
		private static bool projectionChanged;
		
		private static bool mouseUp;
		private static bool mouseDown;
		
		private static bool visibleAction;
		
		private static bool selectionChange;
		private static bool recentUICmd;
		
		private static bool doingNavigation;
		private static bool documentLoaded;
		
		private string[] originalWindowSizeItems;
		private int originalWindowSizeIndex = 0;
		
		private bool checkShadedEnhanced;

		private const int JournalStatusDelayLength = 18000;
		
		private int numPaints = 0;
		
		private int endCounter = 0;
		
		private Matrix startMatrix = null;
		private Matrix endMatrix = null;

		private readonly List<JournalMassPropertiesInfo> massPropertiesInfoList;

		private bool inMultiLineSelectionValidation;
		private string multiLineSelectionValidationXml;
		private string DiscoPrefix;
		private ValidationInfo multiLineSelectionValidationActualInfo;
		private Dictionary<string, DateTime> startTimes;
		// A token runs to the next ',' or ';' outside quotes ("..." with "" inside), from its first to its last non-blank.
		private static readonly Regex journalParserRegex = new Regex("(?:\"(?:[^\"]|\"\")*\"|[^,;\"\\s]|\")(?:(?:\"(?:[^\"]|\"\")*\"|[^,;\"]|\")*(?:\"(?:[^\"]|\"\")*\"|[^,;\"\\s]|\"))?", RegexOptions.Compiled);
		// A validation line's token runs to the next ';' outside quotes: its values may hold commas.
		private static readonly Regex tokenizeSemisRegex = new Regex("(?:\"(?:[^\"]|\"\")*\"|[^;\"\\s]|\")(?:(?:\"(?:[^\"]|\"\")*\"|[^;\"]|\")*(?:\"(?:[^\"]|\"\")*\"|[^;\"\\s]|\"))?", RegexOptions.Compiled);
		private static readonly char[] journalTrimChars = { ' ', '\t' };
		private bool resetActiveWindowScenes;
		private TimeAndMemoryUse lastTimeAndMemoryUse;
		private Type previousControlType;
		private MethodInfo[] previousControlMethods;
		private readonly Dictionary<object, Dictionary<string, ICollection<MethodInfo>>> controlDictionary;
		private bool smtOneShotFired;
		private static bool replayUserSettingsHaveBeenSet;
		private static string dialogName;
		private static long lastPos;
		private static readonly long lastStepNo;
		private readonly Queue<string> linesToProcess;

		public event EventHandler JournalReplayStarted;
		
		private MainForm MainForm
		{
			get
			{
				// In lightweight embedded mode there is no main form to drive, so callers must
				// handle a null here.
				if(ApplicationHelper.Instance.IsEmbedded && Adapter.IsLightweight)
				{
					return null;
				}

				return MainForm.Instance;
			}
		}
		
		private IModuleManager ModuleManager
		{
			get
			{
				return MainForm.ModuleManager;
			}
		}

		private static IInteractionWindow ActiveWindow
		{
			get { return InteractionWindow.ActiveWindow; }
		}

		public static IRootContext ActiveRootContext
		{
			get
			{
				IInteractionWindow activeWindow = InteractionWindow.ActiveWindow;
				return activeWindow == null ? null : ((IHasRootContext)activeWindow).RootContext;
			}
		}
		
		private CoreCommandContainer CommandContainer
		{
			get { return CoreCommandContainer.Instance; }
		}
		
		private IJournalAdapter Adapter
		{
			get
			{
				// Falls back to a FauxJournalAdapter when no main form instance exists, so the
				// adapter is never null.
				return MainForm.Instance ?? (IJournalAdapter)new FauxJournalAdapter();
			}
		}
		
		private void SetOverrideStatusText(string text, int delay, bool showInView = true)
		{
			MainForm.MainFormManager.SetOverrideStatusText(text, delay, showInView);
		}
		
		public static JournalRunner Instance
		{
			get { return Singleton<JournalRunner>.Instance; }
		}

		public bool InterruptJournal
		{
			get { return this.interruptJournal; }
			set { this.interruptJournal = value; }
		}
		
		public string NameToJournal
		{
			get
			{
				return "MainForm";
			}
		}
		
		
		public void Initialize()
		{
			Options.Default.JournalSleepValue = CommandLine.Instance.JournalDelay;
			JournalManager.Instance.JournalScratchArea = CommandLine.Instance.JournalScratchArea;
		}

		#region Journaling

		public void RunJournal(string journalFile)
		{
			if(!string.IsNullOrEmpty(journalFile))
			{
				// A view-only license blocks replay entirely. In exit-when-done runs the refusal
				// is only traced and the app is flagged to exit, so no modal box blocks an
				// unattended run.
				if(License.Instance.IsViewOnly)
				{
					if(CommandLine.Instance.JournalExitWhenDone)
					{
						Trace.WriteLine(Properties.Resources.NoViewOnlyJournalReplay);
						SessionCore.SessionCore.IsExitingApp = true;
					}
					else
					{
						MessageBox.Show(Properties.Resources.NoViewOnlyJournalReplay);
					}
					
					if(ApplicationHelper.Instance.IsDisco)
					{
						JournalManager.Instance.SetLastError(ReplayOutcome.CannotRunInReadonlyMode,
						                                     "Cannot run a journal in read-only license mode.");
					}

					return;
				}

				Session.IsJournalCmdLineSpecified = true;

				// With a scratch area, relative paths inside the journal resolve against the
				// journal's own folder. Disco runs keep the current directory unchanged.
				if(!ApplicationHelper.Instance.IsDisco && !string.IsNullOrEmpty(JournalManager.Instance.JournalScratchArea))
				{
					Directory.SetCurrentDirectory(Path.GetDirectoryName(journalFile));
				}
				
				if(JournalHelper.ExitAfterRunningJournal && MainForm != null)
				{
					MainForm.WindowState = FormWindowState.Normal;
				}

				ReplayJournalFile(journalFile, Session.BreakVal);

				// The AVI is closed only if it was named on the command line, is still open and
				// holds at least one frame.
				if(Session.AVINameSpecified && Session.Current.AviController.IsOpen && Session.Current.AviController.FrameCount > 0)
				{
					Session.Current.AviController.CloseAvi();	
				}
			}
		}

		internal void SetJournalEvents()
		{
			Session.Current.HandleJournalDropped(MainForm, (o, e) => RunDroppedJournalFile());
		}

		private void RunDroppedJournalFile()
		{
			// The file name is read from the session when the drop event fires, not when the
			// handler is attached.
			string journalFile = Session.Current.DroppedJournalFile;
			ReplayJournalFile(journalFile, -1);
		}
		
		/// <summary>
		/// Puts the journal state and a fixed set of user settings into a known baseline, so each
		/// journal replays under the same conditions whatever the user had set. ReplayJournalFile
		/// saves the user settings before calling this and restores them afterwards.
		/// </summary>
		internal void SetDefaultJournalSettings()
		{
			this.interruptJournal = false;
			replayUserSettingsHaveBeenSet = false;
			
			Session.Current.IsJournalRunning = false;
			JournalManager.Instance.JournalReplayingStepNumber = 0;
			JournalManager.Instance.JournalValidateClass = null;
			JournalManager.Instance.JournalMassPropertiesValidateClass = null;
			
			ApplicationSettings.Default.DragThreshold = 10;
			UserSettings.Default.ToolGuidePosition = ToolGuidePosition.NotShown;
			
			// When the active legacy version passes IsLegacy(1.086), solid snapping follows the
			// sketch snap setting. Its increments become 1 and the minor tick interval of the
			// current length units.
			if (LegacyBehavior.IsLegacy(1.086))
			{
				UserSettings.Default.SnapSettings.SnapSolidsLinearEnabled = false;
				UserSettings.Default.SnapSettings.SnapSolidsAngularEnabled = false;
				UserSettings.Default.SnapSettings.SnapSolidsEnabled = UserSettings.Default.SnapSettings.SnapSketchEnabled;
				UserSettings.Default.SnapSettings.SnapSolidsAngleIncrement = 1;
				UserSettings.Default.SnapSettings.SnapSolidsLinearIncrement = Units.Default.LengthProperties.MinorTickInterval;
			}
		}

		internal void ReplayJournalFileLater(string journalFile, int breakpointStepNumber, bool resettingValues,
			int saveSlowDownVal, int oldOptionsVal)
		{
			// The replay is queued through InvokeHelper.BeginInvoke instead of running now. The
			// restore of the caller's sleep values and the AVI close happen only after that queued
			// replay returns, and only when resettingValues is set.
			InvokeHelper.BeginInvoke(new MethodInvoker(delegate {
				ReplayJournalFile(journalFile, breakpointStepNumber);

				if (resettingValues)
				{
					Session.ThisJournalSleepValue = saveSlowDownVal;
					Options.Default.JournalSleepValue = oldOptionsVal;

					if(Session.AVINameSpecified && Session.Current.AviController.IsOpen && Session.Current.AviController.FrameCount > 0)
					{
						Session.Current.AviController.CloseAvi();	
					}
				}
			}));
		}
		
		public void ReplayJournalFileFromApi(string journalFile, int breakpointStepNumber, int delay)
		{
			// Always unload/reload parts on API journal playback to avoid out of memory issues when replaying multiple API journal files
			using(new SetFlag(PackagePartArchiverManager.DisableBackgroundLoading, true, true))
			{
				int oldOptionsVal = Options.Default.JournalSleepValue;
				// The caller's delay applies only to this replay. The previous value is restored
				// afterwards, even if replay throws.
				Options.Default.JournalSleepValue = delay;

				try
				{
					ReplayJournalFile(journalFile, breakpointStepNumber);
				}
				finally
				{
					Options.Default.JournalSleepValue = oldOptionsVal;
				}
			}
		}

		public void ReplayJournalFile(string journalFile, int breakpointStepNumber)
		{
			// The last error is cleared first, so any error reported afterwards belongs to this
			// replay. OnStartReplayJournal is paired with the OnFinishReplayJournal call at the
			// end of this method.
			JournalManager.Instance.ResetLastError();
			
			bool traceModeler = CommandLine.Instance.TraceModeler;

			DefaultModeler.Modeler.OnStartReplayJournal(traceModeler);
			
			string tempSettings = string.Empty;

			try
			{
				// An existing reader with Application source is reused as it is. This branch skips
				// the file check and leaves the validation names, the log file and the output
				// emptying as they were.
				if (Session.JournalReader != null && Session.JournalReader.Source == JournalReaderSource.Application)
				{
					tempSettings = UserSettings.Default.SaveToXmlString();
					SetDefaultJournalSettings();
					JournalManager.Instance.CurrentRunningJournalFile = journalFile;
					JournalManager.Instance.JournalsMissingFile = string.Empty;

					Session.IsStartInJournalFile = IsStartInJournalFile(journalFile);
					JournalManager.Instance.OnStartingNewJournal();
				}
				else
				{
					// The early return comes before any settings are saved or changed, so skipping
					// the restore below leaves nothing altered.
					if(!File.Exists(journalFile))
					{
						var message = "Could not open journal file: " + journalFile;

						OutputError(JournalHelper.OutputTraceDebugPlaybackMessage(message, null));

						JournalManager.Instance.OnReplayOutcome(ReplayOutcome.MissingFile);
						JournalSetStatusLabel(ReplayOutcome.MissingFile, journalFile);
						JournalManager.Instance.SetLastError(ReplayOutcome.MissingFile, message);
						return;
					}

					Trace.WriteLine("\n##### Running journal file - " + journalFile);

					// The settings are saved before SetDefaultJournalSettings changes them. The
					// restore block near the end depends on this string.
					tempSettings = UserSettings.Default.SaveToXmlString();
					SetDefaultJournalSettings();
					JournalManager.Instance.CurrentRunningJournalFile = journalFile;
					JournalManager.Instance.JournalsMissingFile = string.Empty;

					Session.IsStartInJournalFile = IsStartInJournalFile(journalFile);

					// The result is false only when TFS is absent, the app is not Disco and the
					// journal file is read-only. In every other case the reader may remove empty
					// elements.
					bool canRemoveEmptyElements = TfsHelper.ProgramExists() || ApplicationHelper.Instance.IsDisco;

					if(!canRemoveEmptyElements && !TfsHelper.ProgramExists() && !ApplicationHelper.Instance.IsDisco && !new FileInfo(journalFile).IsReadOnly)
					{
						canRemoveEmptyElements = true;
					}

					Session.JournalReader = new JournalReader(journalFile,
					                                          5,
					                                          canRemoveEmptyElements);
					
					// Example: for a journal at C:\runs\case1 with any extension, the base is
					// C:\runs\case1. The expected file is C:\runs\case1_Expect.xml, the actual
					// file is C:\runs\case1_Actual.xml and the log is C:\runs\case1.sjlog.
					var baseJournalName = Path.GetDirectoryName(journalFile) + "\\" + Path.GetFileNameWithoutExtension(journalFile);
					JournalManager.Instance.JournalBaseName = baseJournalName;
					var expectedValidationName = GetGoldenValidationFileName(journalFile);
					JournalManager.Instance.JournalExpectedValidationName = expectedValidationName;
					JournalManager.Instance.JournalActualValidationName = Path.GetDirectoryName(journalFile) + "\\" + Path.GetFileNameWithoutExtension(journalFile) + "_Actual.xml";

					JournalManager.Instance.OnStartingNewJournal();

					// A missing golden file under the Validate operation is only traced, and
					// replay still goes ahead.
					if(!String.IsNullOrEmpty(CommandLine.Instance.ValidateOp)
						&& CommandLine.Instance.ValidateOp.Equals("Validate", StringComparison.CurrentCultureIgnoreCase)
						&& !File.Exists(JournalManager.Instance.JournalExpectedValidationName))
					{
						Trace.WriteLine("File " + JournalManager.Instance.JournalExpectedValidationName +
						                " does not exist.");
					}

					baseJournalName = baseJournalName + ".sjlog";
			
					try
					{
						// With a scratch area, the log and, for any validate operation, the actual
						// file are always created empty. Without one, only files that already
						// exist are truncated.
						if(!string.IsNullOrEmpty(JournalManager.Instance.JournalScratchArea))
						{
							EmptyFile(baseJournalName);

							if(!string.IsNullOrEmpty(CommandLine.Instance.ValidateOp))
							{
								EmptyFile(JournalManager.Instance.JournalActualValidationName);
							}
						}
						else
						{
							if(File.Exists(baseJournalName))
							{
								EmptyFile(baseJournalName);
							}

							if(!String.IsNullOrEmpty(CommandLine.Instance.ValidateOp)
							   && File.Exists(JournalManager.Instance.JournalActualValidationName))
							{
								EmptyFile(JournalManager.Instance.JournalActualValidationName);
							}
						}
					}
					catch(IOException ex)
					{
						Trace.WriteLine(Debug.FormatExceptionDebugOutput(ex));
					}
				}

				// Scenes are marked for reset unless the app runs embedded under a journaling
				// host.
				if(!ApplicationHelper.Instance.IsEmbedded || !FullEmbedding.HasJournalingHost)
				{
					this.resetActiveWindowScenes = true;
				}

				// The handler is added to the view that is active at this moment and later
				// removed from that same view, even if replay changes the active window.
				var subscribedView = ActiveWindow != null ? ActiveWindow.ActiveView : null;
				if(subscribedView != null)
				{
					subscribedView.ProjectionChanged += View_ProjectionChanged;
				}
				
				// Cleared just before replay, so only projection changes raised during this replay
				// set it.
				projectionChanged = false;

				ReplayOutcome replayJournalOutcome;
				try
				{
					replayJournalOutcome = ReplayJournal(breakpointStepNumber);
				
					if(replayJournalOutcome == ReplayOutcome.Success)
					{
						JournalManager.Instance.ReplaceUpdatedFileAfterJournalComplete();
					}
				}
				finally
				{
					if(subscribedView != null)
					{
						subscribedView.ProjectionChanged -= View_ProjectionChanged;
					}
				}

				// After a successful replay the modifiers are reset, and the latest legacy version
				// becomes active and is written out. A clean stop writes the latest version but
				// keeps the modifiers.
				if(replayJournalOutcome == ReplayOutcome.Success)
				{
					JournalManager.ResetModifiers();
					LegacyBehavior.SetActiveVersion(LegacyBehavior.LatestVersion);
					JournalManager.Instance.WriteLegacyBehaviorVersion();
				}

				if(replayJournalOutcome == ReplayOutcome.CleanStopRequested)
				{
					LegacyBehavior.SetActiveVersion(LegacyBehavior.LatestVersion);
					JournalManager.Instance.WriteLegacyBehaviorVersion();
				}
				else if(replayJournalOutcome != ReplayOutcome.Break)
				{
					UserSettings.Default.RotationStyle = RotationStyle.IndependentFlip;
				}
			}
			catch(AssertAsException ex)
			{
				OutputError(JournalHelper.OutputTraceDebugPlaybackMessage("Exception error ", ex));
				JournalManager.ResetModifiers();
				LegacyBehavior.SetActiveVersion(LegacyBehavior.LatestVersion);
				Trace.WriteLine(ex);
				throw;
			}
			catch(Exception ex)
			{
				OutputError(JournalHelper.OutputTraceDebugPlaybackMessage("Exception error ", ex));
				JournalManager.ResetModifiers();
				LegacyBehavior.SetActiveVersion(LegacyBehavior.LatestVersion);
				Trace.WriteLine(ex);
				JournalManager.Instance.SetLastError(ReplayOutcome.Failed, ex.Message);
			}

			// Restore user settings

			try
			{
				using (Session.Current.SuspendGraphics())
				{
					// Reset comes before the restore, so settings missing from the saved XML fall
					// back to defaults and keep no journal values. Graphics stay suspended while
					// the settings change.
					UserSettings.Default.Reset();
					UserSettings.Default.RestoreFromXmlString(tempSettings);
					
					UserSettings.Default.Save();

					if(!SessionCore.SessionCore.IsExitingApp)
					{
						// When the app is not exiting and IsCurrent(1.31) holds, the restored
						// settings are also applied through SetUserSettingsCommand.
						if(LegacyBehavior.IsCurrent(1.31))
						{
							SetUserSettingsCommand.Execute(UserSettings.Default.SaveToXmlString());
						}
					}
				}

				// update the tessellation quality
				GraphicsSceneContext.SetTessellationQuality(UserSettings.Default.TessellationQuality);

				CheckUpdateRenderer();
			}
			catch(ConfigurationErrorsException)
			{
				// Ignore failure to write to user settings.
				// This happens when journals are run at the same time
				// when user account has configuration file already
				// open.
			}
			
			
			// The structure tree is refreshed only when the app stays open after journals and a
			// main form exists.
			if ((!CommandLine.Instance.ExitAfterAnyJournal) && (this.MainForm != null))
			{
				MainForm.StructureDockItem.UpdateTree();
			}

			if (DefaultModeler.Modeler != null)
			{
				DefaultModeler.Modeler.OnFinishReplayJournal(false);
			}
		}

		private static string GetGoldenValidationFileName(string journalFile)
		{
			return Path.GetDirectoryName(journalFile) +
			       "\\" +
			       Path.GetFileNameWithoutExtension(journalFile) +
			       "_Expect.xml";
		}
		
		/// <summary>
		/// Opening with append set to false creates the file or truncates an existing one to zero
		/// length. An IOException from here reaches the caller.
		/// </summary>
		private static void EmptyFile(string newValidationFile)
		{
			// Creating the StreamWriter creates a new, empty file
			StreamWriter emptySw = new StreamWriter(newValidationFile, false);
			emptySw.Close();
		}

		/// <summary>
		/// Reads line by line until a line equals the StartAVI shortcut, ignoring case under the
		/// current culture, and returns true there. Reaching the end of the file returns false. An
		/// empty file gives false.
		/// </summary>
		private static bool IsStartInJournalFile(string journalFile)
		{
			StreamReader journalReader = new StreamReader(journalFile);
			bool isStartInJournalFile = false;
			
			while(true)
			{
				string line = journalReader.ReadLine();

				if(line != null)
				{
					if(!string.Equals(line, ShortCutJournalLines.StartAVI, StringComparison.CurrentCultureIgnoreCase))
					{
						continue;
					}

					isStartInJournalFile = true;
				}

				break;
			}

			journalReader.Close();

			return isStartInJournalFile;
		}
		#endregion
	}
}
