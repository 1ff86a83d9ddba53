using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using OblaLio.Avi;
using OblaLio.Commands;
using OblaLio.DocumentArchive;
using OblaLio.Journal;
using OblaLio.SessionCore;
using OblaLio.UICommands;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// The program's session: the core session (commands, undo, documents) together with the main program's
    /// scripting context and status queue. There is one: the first use of <see cref="Current"/> makes it.
    /// </summary>
    public partial class Session : OblaLio.SessionCore.SessionCore, ISession
    {
        private static readonly object currentLock = new object();

        private readonly StatusQueue statusQueue = new StatusQueue();

        private readonly Flag graphicsSuspended = new Flag(false);

        private readonly Flag forceCommandCompression = new Flag(false);

        private volatile bool interrupted;

        private Session()
            : base(new Helper())
        {
            // An interrupt stops the command that runs; the next one starts uninterrupted.
            CommandCompleted += delegate { interrupted = false; };
            // The document property helpers run their edits as commands of the session.
            DocumentPropertyHelper.ExecuteCommand = ExecuteCommand;
            // Each document a save writes is passed on to the session's listeners.
            SaveDocumentWorker.DocumentSaved += (sender, e) => DocumentSaved?.Invoke(this, e);
        }

        /// <summary>
        /// Raised after a save has written a document (once for each document the save writes); the
        /// arguments are the save's <see cref="SaveDocumentEventArgs"/>.
        /// </summary>
        public event EventHandler DocumentSaved;

        /// <summary>
        /// The current session (the core session's instance), made on first use.
        /// </summary>
        public static Session Current
        {
            get
            {
                lock (currentLock)
                {
                    return CoreInstance as Session ?? new Session();
                }
            }
        }

        /// <summary>
        /// The outcome the program ends with (a licence that fails, a journal that fails): the process's exit code,
        /// since the start's Main returns nothing.
        /// </summary>
        public static ReplayOutcome ExitCode
        {
            get { return (ReplayOutcome)Environment.ExitCode; }
            set { Environment.ExitCode = (int)value; }
        }

        /// <summary>
        /// The main window's way of asking for the path to save a document under (given the name proposed): during
        /// a replay the journal's next answer, otherwise the user's choice; empty when none is chosen.
        /// </summary>
        public static Func<string, string> GetSaveFileName { get; set; }

        /// <summary>
        /// The main window's way of asking the user for a file to open: the setup fills the dialog in (title,
        /// filter, folder); null when the user cancels.
        /// </summary>
        public static GetOpenFileName GetOpenFileName { get; set; }

        private static Type powerPointType;

        /// <summary>
        /// PowerPoint's automation class (the redline export starts it through late binding); null where
        /// PowerPoint is not installed. Looked up until it is found.
        /// </summary>
        public static Type PowerPointType
        {
            get { return powerPointType ?? (powerPointType = Type.GetTypeFromProgID("PowerPoint.Application")); }
        }

        /// <summary>
        /// The name proposed when <paramref name="doc"/> is first saved in the program's own format: the
        /// name of the file it was read from, else its document name, with the native extension.
        /// </summary>
        public static string GetDefaultFileName(IDocument doc)
        {
            string path = DocManager.Instance.GetDocumentPath(doc);
            string name = string.IsNullOrEmpty(path) ? DocManager.Instance.GetDocumentName(doc) : Path.GetFileNameWithoutExtension(path);
            return name + FileName.OblaLioFileExtension;
        }

        /// <summary>
        /// Gives the name a journal step records for the window it acts on: a step that names no window acts on
        /// the main window, so an empty name becomes the main window's journal name.
        /// </summary>
        public static void ChangeWindowName(ref string windowName)
        {
            if (String.IsNullOrEmpty(windowName))
                windowName = JournalScenes.MainForm;
        }

        /// <summary>
        /// Sets the session up for the main window, before its command events are subscribed to: the replay
        /// values start as they do for a new journal, and the session takes a new update state.
        /// </summary>
        public void Initialize()
        {
            SetInitialJournalValues();
            CreateSessionUpdateState();
        }

        /// <summary>
        /// The main program's scripting context (the main window sets it when it sets up scripting): the script
        /// environments, the feature track and the solve and regenerate states that decide whether a UI command may run.
        /// </summary>
        public IScriptingContextImplementation ScriptingContext { get; set; }

        /// <summary>
        /// Records the graphics into a video file (journal replays and the record-video dialog).
        /// </summary>
        public AviController AviController { get; } = new AviController();

        /// <summary>
        /// Starts Parasolid as the session's modeler, loaded from the program's folder, with its
        /// kernel and schema in psBinPath; useDLUR gives each document its own undo partition
        /// (document-level undo and redo).
        /// </summary>
        public bool StartParasolid(string exeFolder, string psBinPath, bool useDLUR = false)
        {
            var arguments = new global::OblaLio.Modeler.ModelerStartArguments();
            arguments.ModelerBaseFolder = psBinPath;
            arguments.UseDocLevelPartitions = useDLUR;
            var modelerAssembly = global::OblaLio.Modeler.ModelerAssembly.LoadModelerAssembly(ModelerImplementation.Parasolid, exeFolder);
            return global::OblaLio.Modeler.DefaultModeler.StartPrimaryModeler(modelerAssembly, arguments);
        }

        /// <summary>Starts ACIS as the session's modeler, loaded from the program's folder.</summary>
        public bool StartAcis(string exeFolder)
        {
            var modelerAssembly = global::OblaLio.Modeler.ModelerAssembly.LoadModelerAssembly(ModelerImplementation.Acis, exeFolder);
            return global::OblaLio.Modeler.DefaultModeler.StartPrimaryModeler(modelerAssembly, new global::OblaLio.Modeler.ModelerStartArguments());
        }

        /// <summary>
        /// Makes a new empty design (its one empty root part, which callers take at once, named as the document) in
        /// its own document of this session, with no window; the document takes the given name (none when null) and
        /// its settings: the user's top view direction and default units, which the new window's units start from.
        /// </summary>
        public IDesign CreateEmptyDesign(string documentName = null)
        {
            return Document.CreateDesignWithRoot<IDesign>(documentName, delegate(IEvalContext context)
            {
                var settings = new DocumentSettingsDef(context.Document, UserSettings.Default.TopViewDirection);
                _ = ((DocumentSettings) settings.GetEvaluation(context)).DemandUnitsEval;
                IDesign design = Design.Create(context);
                Part.Create(design, documentName);
                return design;
            });
        }

        /// <summary>
        /// A new part of the redline design that marks up the base part (linked to it through its redline component).
        /// </summary>
        public static IRedlinePart CreateRedlinePart(IRedlineDesign design, IPart basePart)
        {
            return RedlinePart.Create(design, basePart);
        }

        /// <summary>
        /// Makes a new redline design in its own document of this session, with no window, as CreateEmptyDesign makes
        /// a design: its root part is a redline part marking up the base part.
        /// </summary>
        public IRedlineDesign CreateRedlineDesign(IPart basePart)
        {
            return Document.CreateDesignWithRoot<IRedlineDesign>(null, delegate(IEvalContext context)
            {
                var settings = new DocumentSettingsDef(context.Document, UserSettings.Default.TopViewDirection);
                _ = ((DocumentSettings) settings.GetEvaluation(context)).DemandUnitsEval;
                IRedlineDesign design = RedlineDesign.Create(context);
                RedlinePart.Create(design, basePart);
                return design;
            });
        }

        /// <summary>
        /// Saves the context's document, and the documents it refers to that need it, to the path and format of
        /// the options; false when no path is found.
        /// </summary>
        public bool Save(IEvalContext context, DocumentArchive.SaveOptions options)
        {
            return new SaveDocumentWorker(FilePackageDatabase.Instance).Save(context.Document, options);
        }

        /// <summary>
        /// The queue of status messages shown to the user.
        /// </summary>
        public StatusQueue StatusQueue
        {
            get { return statusQueue; }
        }

        /// <summary>
        /// True while a journal is replayed: nothing then asks the user.
        /// </summary>
        public bool IsJournalRunning
        {
            get { return JournalManager.Instance.IsJournalRunning; }
            set { JournalManager.Instance.IsJournalRunning = value; }
        }

        /// <summary>
        /// While a journal is replayed, holds the running task until the work the journal posted
        /// (<see cref="JournalManager.JournalBeginInvoke"/>) has run, so the task sees what it did.
        /// </summary>
        public void JournalWaitForTask()
        {
            while (IsJournalRunning && JournalManager.Instance.IsWaitingForAsyncOperation)
                System.Windows.Forms.Application.DoEvents();
        }

        /// <summary>
        /// True once the user (or a script abort) asked the running operation to stop; long operations check it.
        /// </summary>
        public bool Interrupted
        {
            get { return interrupted; }
        }

        /// <summary>
        /// Asks the running operation to stop.
        /// </summary>
        public void Interrupt()
        {
            interrupted = true;
        }

        /// <summary>
        /// Stops an interrupted operation as an interrupted modeler operation stops: with the exception of a
        /// command the user terminated.
        /// </summary>
        public void ModelerThrowInterruptException()
        {
            throw new CommandInterruptedException(global::OblaLio.Properties.Resources.UserTermination);
        }

        /// <summary>
        /// True while graphics are suspended (<see cref="SuspendGraphics"/>).
        /// </summary>
        public bool GraphicsSuspended
        {
            get { return graphicsSuspended; }
        }

        /// <summary>
        /// Runs the action with graphics not suspended, so what it starts (an animation) draws
        /// its frames; the suspension there was comes back after.
        /// </summary>
        public void OverrideSuspend(System.Action action)
        {
            using (new SetFlag(graphicsSuspended, false))
            {
                action();
            }
        }

        /// <summary>
        /// Suspends graphics until the result is disposed; suspensions nest.
        /// </summary>
        public IGraphicsSuspended SuspendGraphics()
        {
            return new GraphicsSuspension(graphicsSuspended);
        }

        /// <summary>
        /// Reports an exception that occurred while saving or loading; null reports nothing.
        /// </summary>
        public static void ReportSaveLoadException(SaveLoadException exception)
        {
            if (exception == null)
                return;
            Current.StatusQueue.ReportStatus(exception.Message, StatusMessageType.Error);
        }

        /// <summary>
        /// The hit radius (pixels) that user settings start with.
        /// </summary>
        public const int HitRadiusDefault = 5;

        /// <summary>
        /// The zoom factor that user settings start with.
        /// </summary>
        public const double ZoomFactorDefault = 1.25;

        /// <summary>
        /// How near (pixels) the cursor must be to an object to hit it; the main window takes it from user settings.
        /// </summary>
        public static int HitRadius { get; set; } = HitRadiusDefault;

        /// <summary>
        /// The factor a zoom step scales the view by; the main window takes it from user settings.
        /// </summary>
        public static double ZoomFactor { get; set; } = ZoomFactorDefault;

        /// <summary>
        /// Whether curve centers are drawn (from user settings).
        /// </summary>
        public static bool ShowCurvesCenters { get; set; }

        /// <summary>
        /// Whether cross sections are shown (from user settings).
        /// </summary>
        public static bool ShowCrossSections { get; set; }

        /// <summary>
        /// Whether cross section faces are drawn (from user settings).
        /// </summary>
        public static bool ShowCrossSectionsFaces { get; set; }

        /// <summary>
        /// The message when every tessellation tolerance is zero.
        /// </summary>
        public static string TessellationZeroError
        {
            get { return global::OblaLio.Properties.Resources.TessellationZeroError; }
        }

        /// <summary>
        /// The name of the surface tolerance field, in the message on empty fields.
        /// </summary>
        public static string TessellationSurfaceTolerance
        {
            get { return global::OblaLio.Properties.Resources.TessellationSurfaceTolerance; }
        }

        /// <summary>
        /// The name of the normal tolerance field, in the message on empty fields.
        /// </summary>
        public static string TessellationNoamrlTolerance
        {
            get { return global::OblaLio.Properties.Resources.TessellationNoamrlTolerance; }
        }

        /// <summary>
        /// The name of the maximum edge length field, in the message on empty fields.
        /// </summary>
        public static string TessellationMaxEdgelength
        {
            get { return global::OblaLio.Properties.Resources.TessellationMaxEdgelength; }
        }

        /// <summary>
        /// The end of the message on empty tessellation fields.
        /// </summary>
        public static string TessellationEmptyError
        {
            get { return global::OblaLio.Properties.Resources.TessellationEmptyError; }
        }

        /// <summary>
        /// The label of the image performance end of the image quality slider.
        /// </summary>
        public static string ImagePerformanceText
        {
            get { return global::OblaLio.Properties.Resources.ImagePerformanceText; }
        }

        /// <summary>
        /// The label of the image quality end of the image quality slider.
        /// </summary>
        public static string ImageQualityText
        {
            get { return global::OblaLio.Properties.Resources.ImageQualityText; }
        }

        /// <summary>
        /// The label of a custom image quality.
        /// </summary>
        public static string ImageQualityCustom
        {
            get { return global::OblaLio.Properties.Resources.ImageQualityCustom; }
        }

        /// <summary>
        /// The store of binary command data by document (the main window sets it).
        /// </summary>
        public static ICommandDataManager CommandDataManager { get; set; }

        /// <summary>
        /// The store of binary command data by id that scripts use (the main window sets it).
        /// </summary>
        public static IScriptCommandDataManager ScriptCommandDataManager { get; set; }

        /// <summary>
        /// The journal step a replay stops at.
        /// </summary>
        public static int BreakVal { get; set; }

        /// <summary>
        /// The pause (milliseconds) between the steps of this journal's replay.
        /// </summary>
        public static int ThisJournalSleepValue { get; set; }

        /// <summary>
        /// The step from which a replay slows down.
        /// </summary>
        public static int JournalSlowDownStep { get; set; }

        /// <summary>
        /// True once a file was named to record the replay to.
        /// </summary>
        public static bool AVINameSpecified { get; set; }

        /// <summary>
        /// The video file a replay is recorded to; empty when none.
        /// </summary>
        public static string AVIName { get; set; } = String.Empty;

        /// <summary>
        /// True when the recorded replay keeps every frame.
        /// </summary>
        public static bool DoNotSkipFrames { get; set; }

        /// <summary>
        /// Gives the replay values (break step, slow-down step, sleep, recording) the values they start with.
        /// </summary>
        public static void SetInitialJournalValues()
        {
            BreakVal = 0;
            JournalSlowDownStep = 0;
            ThisJournalSleepValue = 0;
            AVINameSpecified = false;
            AVIName = String.Empty;
            DoNotSkipFrames = false;
        }

        /// <summary>
        /// Starts recording the replayed journal into the video named for it (<see cref="AVIName"/>, set when the
        /// replay was asked to make a video): the application window, at one frame a second (the recording
        /// dialog's default rate), 24 bits a pixel. Nothing is started when no video was named or a recording is
        /// already open; the replay closes the video when the journal ends.
        /// </summary>
        public void StartAVI()
        {
            if (!AVINameSpecified || string.IsNullOrEmpty(AVIName) || AviController.IsOpen)
            {
                return;
            }
            AviController.OpenAvi(AVIName, true, Record.App, null, 1, 24);
        }

        /// <summary>
        /// The DWG library the session's imports use, as the AutoCAD file options set it.
        /// </summary>
        public DwgImplementation DwgImport
        {
            get { return UserSettings.Default.FileSettings.Autocad.DwgImport; }
        }

        /// <summary>
        /// The DWG library the session's exports use, as the AutoCAD file options set it.
        /// </summary>
        public DwgImplementation DwgExport
        {
            get { return UserSettings.Default.FileSettings.Autocad.DwgExport; }
        }

        /// <summary>
        /// How a replay places recorded mouse positions: JournalKeys.Pixel or JournalKeys.Percentage (of the
        /// view), kept in the user settings the mouse replay reads.
        /// </summary>
        public static string PixelOrPercentage
        {
            get { return UserSettings.Default.JournalPixelOrPercentage; }
            set { UserSettings.Default.JournalPixelOrPercentage = value; }
        }

        /// <summary>
        /// True once a replay has come to the end of its journal; false while it runs.
        /// </summary>
        public bool EndOfJournal { get; set; }

        /// <summary>
        /// The journal file last dropped on the control given to <see cref="HandleJournalDropped"/>.
        /// </summary>
        public string DroppedJournalFile { get; private set; }

        /// <summary>
        /// Lets the control take a dropped journal file: a drop of one .scjournal file sets
        /// <see cref="DroppedJournalFile"/> and runs the handler.
        /// </summary>
        public void HandleJournalDropped(Control control, EventHandler journalDropped)
        {
            control.DragDrop += (sender, e) =>
            {
                var files = e.Data.GetData(DataFormats.FileDrop) as string[];
                if (files == null || files.Length != 1 || !files[0].EndsWith(".scjournal", StringComparison.OrdinalIgnoreCase))
                    return;
                DroppedJournalFile = files[0];
                journalDropped(control, EventArgs.Empty);
            };
        }

        /// <summary>
        /// True when the debug options and tools are on (the debug menu shown, or the host's setting): the views
        /// then show what only a developer reads.
        /// </summary>
        public static bool ShowDebugOptions
        {
            get { return ApplicationHelper.Instance.DebugToolsEnabled; }
        }

        /// <summary>
        /// Records a key going down (withKeyDown) or up in the view named as a step the view replays:
        /// <c>S=n,WC=view,DC=KeyDown|KeyUp,key,False,False,False</c>. The modifiers are recorded as steps of
        /// their own (keys 18, 17 and 16), so the step names none.
        /// </summary>
        public static void WriteKeyUpKeyDown(bool withKeyDown, int key, string nameToJournal)
        {
            WriteJournalStep(nameToJournal, withKeyDown ? "KeyDown" : "KeyUp", key.ToString(System.Globalization.CultureInfo.InvariantCulture) + ",False,False,False");
        }

        /// <summary>
        /// Records a key press (the character typed) in the view named: <c>S=n,WC=view,DC=KeyPressMethod,key</c>.
        /// </summary>
        public static void WriteKeyPress(int key, string nameToJournal)
        {
            WriteJournalStep(nameToJournal, "KeyPressMethod", key.ToString(System.Globalization.CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// Records a modifier key (keys 18, 17 and 16: Alt, Control and Shift) going down (isDown) or up as the
        /// view saw it when its window was activated: <c>S=n,WC=view,DC=KeyDownMethod|KeyUpMethod,key,True</c>.
        /// The view replays the step with fromActivate set, so the modifier state is set again and the step is
        /// not written a second time.
        /// </summary>
        public static void WriteModifierFromActivate(bool isDown, int key, string nameToJournal)
        {
            WriteJournalStep(nameToJournal, isDown ? "KeyDownMethod" : "KeyUpMethod", key.ToString(System.Globalization.CultureInfo.InvariantCulture) + ",True");
        }

        private static void WriteJournalStep(string nameToJournal, string method, string arguments)
        {
            JournalManager journalManager = JournalManager.Instance;
            if (journalManager == null || journalManager.JournalStream == null)
            {
                return;
            }
            journalManager.WriteToJournal(string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}={1},{2}={3},DC={4},{5}",
                JournalKeyNames.S, journalManager.JournalStepNumber++, JournalKeyNames.WC, nameToJournal, method, arguments));
        }

        /// <summary>
        /// Records when the session did what the shortcut line names (ShortCutJournalLines.BeginTime, EndTime,
        /// FaultTime): <c>key=time</c>, in universal time.
        /// </summary>
        public static void WriteJournalTime(string key)
        {
            JournalManager journalManager = JournalManager.Instance;
            if (journalManager == null || journalManager.JournalStream == null)
            {
                return;
            }
            journalManager.WriteToJournal(key + "=" + JournalManager.GetUniversalTimeFromDateTime(DateTime.Now));
        }

        /// <summary>
        /// The reader of the journal being replayed; null when no replay runs (the run window sets it when a
        /// replay starts and disposes it when the replay ends).
        /// </summary>
        public static JournalReader JournalReader { get; set; }

        /// <summary>
        /// True while the visual debugger shows its scene; the graphics scene context reads and sets it here.
        /// </summary>
        public static bool InVisualDebug { get; set; }

        /// <summary>
        /// True when the journal to run was given on the command line.
        /// </summary>
        public static bool IsJournalCmdLineSpecified { get; set; }

        /// <summary>
        /// True when the journal replayed holds its own line that starts recording the replay.
        /// </summary>
        public static bool IsStartInJournalFile { get; set; }

        /// <summary>
        /// The path the replayed journal is echoed to; null when it is not echoed.
        /// </summary>
        public static string EchoJournalPath { get; set; }

        /// <summary>
        /// The name (without chapter and extension) that journal chapters are saved under.
        /// </summary>
        public static string JournalFileSaveName { get; set; }

        /// <summary>
        /// True while journal chapters are written.
        /// </summary>
        public static bool WritingChapters { get; set; }

        /// <summary>
        /// What the chapter numbers of a replay are offset by (one below the chapter of the document opened).
        /// </summary>
        public static int JournalOffsetChapter { get; set; }

        /// <summary>
        /// True while the program ends with the user's session (Windows shutting down or logging off).
        /// </summary>
        public bool ProcessingEndSession { get; set; }

        /// <summary>
        /// Whether bodies glow.
        /// </summary>
        public bool GlowBody { get; set; }

        /// <summary>
        /// What the main program offers the rest of the program (the main window sets it as it starts).
        /// </summary>
        public static IApplicationContext ApplicationContext { get; set; }

        /// <summary>
        /// What a face colour is applied to (the face, or the body over the face); the colour target
        /// commands set it.
        /// </summary>
        public static FaceColorTarget FaceColorTarget { get; set; }

        /// <summary>
        /// What an edge colour is applied to (the edge, or the body over the edge); the colour target
        /// commands set it.
        /// </summary>
        public static EdgeColorTarget EdgeColorTarget { get; set; }

        /// <summary>
        /// Completes documents that were loaded incomplete and cannot be completed from their package (the main
        /// window sets it).
        /// </summary>
        public IImportedDocumentCompleter DocumentCompleter { get; set; }

        /// <summary>
        /// A long operation that the user may interrupt began.
        /// </summary>
        public event EventHandler BeginInterruptibleOperation;

        /// <summary>
        /// A long operation that the user may interrupt ended.
        /// </summary>
        public event EventHandler EndInterruptibleOperation;

        public void OnBeginInterruptibleOperation(EventArgs e)
        {
            if (BeginInterruptibleOperation != null)
                BeginInterruptibleOperation(this, e);
        }

        public void OnEndInterruptibleOperation(EventArgs e)
        {
            if (EndInterruptibleOperation != null)
                EndInterruptibleOperation(this, e);
        }

        /// <summary>
        /// True while a command runs, is open (applied, not yet completed) or a command frame is open.
        /// </summary>
        public bool InCommand
        {
            get { return NestingLevel > 0 || CurrentCommand != null; }
        }

        /// <summary>
        /// True while a command runs and the world does not yet show what it changed.
        /// </summary>
        public bool InCommandAndWorldIsOutOfDate
        {
            get { return InCommand && WorldNeedsUpdate(false); }
        }

        /// <summary>
        /// The two parts of <see cref="InCommandAndWorldIsOutOfDate"/>, for debug traces.
        /// </summary>
        public string InCommandAndWorldIsOutOfDateDebugString
        {
            get { return string.Format("InCommand={0}, WorldNeedsUpdate={1}", InCommand, WorldNeedsUpdate(false)); }
        }

        /// <summary>
        /// Opens a command frame for an API block, as <see cref="SessionCore.StartCommand(string, bool, bool)"/>
        /// does; command may be null. With ignoreTracking the command is kept out of feature tracking,
        /// as a branch command is (its <see cref="ICustomCommand.IgnoreFeatureTracking"/>).
        /// </summary>
        public void StartCommand(UICommand command, string commandText, bool isCalledFromApi, bool ignoreTracking, bool branchCommand)
        {
            StartCommand(commandText, isCalledFromApi, ignoreTracking || branchCommand);
        }

        /// <summary>
        /// Closes a frame opened by <see cref="StartCommand(UICommand, string, bool, bool, bool)"/>; command may be null.
        /// </summary>
        public void EndCommand(UICommand command, bool addToLastCommand, bool endFeatureCommand)
        {
            EndCommand(addToLastCommand, endFeatureCommand);
        }

        /// <summary>
        /// True while the commands appended during CommandCompleted run.
        /// </summary>
        public bool RunningDeferredCommands
        {
            get { return runningDeferredCommands; }
        }

        public void AssertWithinCommand()
        {
            System.Diagnostics.Debug.Assert(InCommand, "Not within a command.");
        }

        /// <summary>
        /// Stops the running command when the user interrupted it or it was aborted.
        /// </summary>
        public void CheckCommandAborted()
        {
            if (interrupted)
                ModelerThrowInterruptException();
            if (CurrentCommand != null && CurrentCommand.IsAborted)
                throw CommandException.Create(OblaLio.SessionCore.Properties.Resources.CommandTerminated);
        }

        /// <summary>
        /// Updates the document given (if any) and the world while a command runs, so that what follows sees it.
        /// </summary>
        public void UpdateWorldInCommand(IDocument document)
        {
            if (document != null)
                UpdateDocument(document);
            UpdateWorld();
        }

        /// <summary>
        /// Forgets the recovery point, so a failure no longer rolls back to it.
        /// </summary>
        public static void ClearRecoveryPoint()
        {
            recoveryPoint.Clear();
        }

        /// <summary>
        /// Adds an action to the undo step of the running command.
        /// </summary>
        public void AddUndoAction(IUndoAction action)
        {
            AddUndoAction(action, UndoActionType.Command);
        }

        public void AddUndoAction(IUndoAction action, UndoActionType actionType)
        {
            UndoManagerBase.Instance.AddUndoAction(action, actionType);
        }

        /// <summary>
        /// Runs a command whole (prepare, apply, complete) as one undo step, and completes a command begun with
        /// <see cref="ApplyCommand"/>. Within a running command it runs as part of that command. False when it fails
        /// or a <see cref="SessionCore.SessionCore.BeforeExecuteCommand"/> handler cancels it.
        /// </summary>
        public bool ExecuteCommand(ICommand command)
        {
            return Play(command, true, null);
        }

        /// <summary>
        /// Runs a task as a command of the given name.
        /// </summary>
        public bool ExecuteCommand(string name, Task task)
        {
            return ExecuteCommand(new CustomCommand(name, task));
        }

        public bool ExecuteCommand(string name, Task task, bool canInterrupt)
        {
            return ExecuteCommand(new CustomCommand(name, task, canInterrupt));
        }

        /// <summary>
        /// Runs a task as a command that a replay leaves out.
        /// </summary>
        public bool ExecuteNoReplayCommand(string name, Task task)
        {
            return ExecuteCommand(new CustomCommand(name, task, true, true));
        }

        /// <summary>
        /// Runs a command and then, in a further stage of the same undo step, what depends on its result; false
        /// (and both undone) when either fails.
        /// </summary>
        public bool ExecuteCommandInStages(ICommand command, GetValue<bool> nextStage)
        {
            Argument.IsNotNull("nextStage", nextStage);
            return Play(command, true, nextStage);
        }

        /// <summary>
        /// Applies a command without completing it (a preview while the user drags or types): the command stays
        /// current and each further apply replaces what the last one made; <see cref="ExecuteCommand(ICommand)"/>
        /// or <see cref="SessionCore.SessionCore.CompleteCommand(bool, bool)"/> completes it.
        /// </summary>
        public bool ApplyCommand(ICommand command)
        {
            return Play(command, false, null);
        }

        /// <summary>
        /// Plays a command: a command not yet current is begun as a new undo step and prepared, then it is applied;
        /// with complete, the next stage (if any) runs and the command is completed, and a failure aborts it.
        /// </summary>
        private bool Play(ICommand command, bool complete, GetValue<bool> nextStage)
        {
            Argument.IsNotNull("command", command);
            BeforeExecuteEventArgs before = new BeforeExecuteEventArgs(command);
            OnBeforeExecuteCommand(before);
            if (before.Cancel)
                return false;

            if (NestingLevel > 0)
            {
                // Part of the command that runs: its undo step and its completion are that command's.
                SessionCore.CommandActions nested = complete ? SessionCore.CommandActions.All : SessionCore.CommandActions.Prepare | SessionCore.CommandActions.Apply;
                return PlayCommand(command, nested, false) && (nextStage == null || nextStage());
            }

            SessionCore.CommandActions actions = SessionCore.CommandActions.Apply;
            if (command != CurrentCommand)
            {
                if (CurrentCommand != null)
                    TerminateCurrentCommand(command);
                LogChange();
                UndoManagerBase.Instance.StartCommand(GetUndoStepNameFromCommandName(command.Name), command, GetCommandAttribute(command).AutoComplete);
                recoveryPoint.StoreCurrentMarks();
                CurrentCommand = command;
                actions |= SessionCore.CommandActions.Prepare;
            }

            bool applied = PlayCommand(command, actions, false);
            if (!complete)
                return applied;
            if (applied && nextStage != null)
            {
                UndoManagerBase.Instance.StartStage();
                applied = nextStage();
            }
            if (!applied)
            {
                AbortCommand(false, false);
                return false;
            }
            return CompleteCommand(false, false);
        }

        /// <summary>
        /// Set by callers while the commands they run are to be recorded compressed (a nudge).
        /// </summary>
        public Flag ForceCommandCompression
        {
            get { return forceCommandCompression; }
        }

        /// <summary>
        /// Undoes steps and shows the result.
        /// </summary>
        public void Undo(int steps)
        {
            StartRoll(SessionCore.RollEventType.Commit, SessionCore.RollDirection.Undo);
            try
            {
                UndoManagerBase.Instance.Undo(steps);
            }
            finally
            {
                EndRoll(SessionCore.RollEventType.Commit, SessionCore.RollDirection.Undo);
            }
            UpdateWorld();
        }

        /// <summary>
        /// Redoes steps and shows the result.
        /// </summary>
        public void Redo(int steps)
        {
            StartRoll(SessionCore.RollEventType.Commit, SessionCore.RollDirection.Redo);
            try
            {
                UndoManagerBase.Instance.Redo(steps);
            }
            finally
            {
                EndRoll(SessionCore.RollEventType.Commit, SessionCore.RollDirection.Redo);
            }
            UpdateWorld();
        }

        /// <summary>
        /// True while the documents are updated by an undo or redo (a roll of the undo manager).
        /// </summary>
        public bool UpdateFromUndoRedo
        {
            get { return UndoManagerBase.Instance.IsRolling; }
        }

        /// <summary>
        /// Runs a feature track's undo or redo (the action) as one committed roll, so that the roll
        /// events bracket it as for Undo and Redo, and shows the result. Every direction but Redo
        /// and Indeterminate goes back through the undo steps.
        /// </summary>
        public void RollFeatureTrackAction(RollDirection direction, Action action)
        {
            var coreDirection = direction == RollDirection.Redo ? SessionCore.RollDirection.Redo
                : direction == RollDirection.Indeterminate ? SessionCore.RollDirection.Indeterminate : SessionCore.RollDirection.Undo;
            StartRoll(SessionCore.RollEventType.Commit, coreDirection);
            try
            {
                action();
            }
            finally
            {
                EndRoll(SessionCore.RollEventType.Commit, coreDirection);
            }
            UpdateWorld();
        }

        /// <summary>
        /// Shows the world again as the documents now are.
        /// </summary>
        public void RefreshWorld()
        {
            UpdateWorld();
        }

        /// <summary>
        /// Runs the commands appended while a command completed.
        /// </summary>
        public void RunAppendedCommands()
        {
            RunDeferredAppendedCommands();
        }

        /// <summary>
        /// Runs a task with an undo action as a command merged into the last undo step, so one undo reverts both.
        /// </summary>
        public void AddUndoActionMergingWithTask(IUndoAction action, Task task)
        {
            AppendCommand(String.Empty, new Task(() =>
            {
                AddUndoAction(action);
                task();
            }));
        }

        /// <summary>
        /// Writes a UI command to the journal by its name.
        /// </summary>
        public void JournalCommand(UICommand command)
        {
            JournalManager.Instance.WriteJournalStepLine(null, "UI_CMD=" + command.CommandName);
        }

        /// <summary>
        /// Writes a command to the journal through the session helper (by name, while a journal is recorded).
        /// </summary>
        public void JournalCommand(ICommand command)
        {
            SessionHelper.DoJournalCommand(command);
        }

        /// <summary>
        /// Reports an error to the user through the status queue.
        /// </summary>
        public void ReportError(string message)
        {
            statusQueue.ReportStatus(message, StatusMessageType.Error);
        }

        /// <summary>
        /// Completes the documents from their packages (with recursive, also the documents they refer to); a
        /// document its package cannot complete goes to <see cref="DocumentCompleter"/>.
        /// </summary>
        public void CompleteDocuments(ICollection<IDocument> documents, CompletionFilters filters, bool recursive)
        {
            try
            {
                LoadDocumentFromFile worker = new LoadDocumentFromFile(this, FilePackageDatabase.Instance, null);
                foreach (IDocument document in documents)
                    worker.CompleteDocument(document, DocumentCompleter, filters, recursive);
            }
            catch (SaveLoadException exception)
            {
                ReportSaveLoadException(exception);
            }
        }

        /// <summary>
        /// Completes the documents as <see cref="CompleteDocuments"/> does, on a background loading thread.
        /// </summary>
        public void CompleteDocumentsInBackground(ICollection<IDocument> documents, CompletionFilters filters, bool recursive)
        {
            BackgroundLoading.StartBackgroundLoadingThread(new Task(() => CompleteDocuments(documents, filters, recursive)));
        }

        /// <summary>
        /// Completes a document and every document it refers to, in the background.
        /// </summary>
        public void CompleteDocumentTreeInBackground(IDocument document)
        {
            CompleteDocumentsInBackground(new List<IDocument> { document }, CompletionFilters.All, true);
        }

        /// <summary>
        /// False while a journal or a script runs, when nobody can answer a question.
        /// </summary>
        private bool UserCanAnswer
        {
            get { return !IsJournalRunning && !ScriptHelper.IsScriptRunning; }
        }

        /// <summary>
        /// A command that made an undo step says so in the status bar, by its name.
        /// </summary>
        protected override void ReportCommandResultToStatus(ICommand command)
        {
            if (!String.IsNullOrEmpty(command.Name))
                statusQueue.ReportStatus(command.Name, StatusMessageType.Information);
        }

        protected override void CoreDoWriteWaitLineToJournal()
        {
            writeWaitLineToJournal = false;
            JournalManager.Instance.WriteJournalStepLine(null, "Wait");
        }

        /// <summary>
        /// The undo step is named by the command's text without its menu marks (mnemonic, ellipsis).
        /// </summary>
        protected override string GetUndoStepNameFromCommandName(string commandName)
        {
            return UICommandHelper.StripText(commandName);
        }

        protected override string FindMissingPackage(string targetPath, Guid docId, Guid docVersion)
        {
            string extension = Path.GetExtension(targetPath);
            return FindMissingPackage(targetPath, String.IsNullOrEmpty(extension) ? "*.*|*.*" : "*" + extension + "|*" + extension);
        }

        /// <summary>
        /// Lets the user browse for the missing file; an empty path when none is chosen or nobody can answer.
        /// </summary>
        protected override string FindMissingPackage(string targetPath, string filter)
        {
            if (!UserCanAnswer)
                return String.Empty;
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                dialog.Title = targetPath;
                dialog.Filter = filter;
                dialog.FileName = Path.GetFileName(targetPath);
                return dialog.ShowDialog() == DialogResult.OK ? dialog.FileName : String.Empty;
            }
        }

        /// <summary>
        /// Asks whether to look for a file that is not found: No skips this file, Cancel stops asking for the rest.
        /// </summary>
        protected override bool AskFileNotFound(string targetPath, ref bool keepAsking)
        {
            if (!keepAsking || !UserCanAnswer)
                return false;
            DialogResult answer = MessageBox.Show(String.Format("{0} was not found. Look for it?", targetPath),
                System.Windows.Forms.Application.ProductName, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
            if (answer == DialogResult.Cancel)
                keepAsking = false;
            return answer == DialogResult.Yes;
        }

        /// <summary>
        /// The file found is not the document referenced: true drops it and looks again, false keeps it.
        /// </summary>
        protected override bool SearchForCorrectDocument(string targetPath, bool keepAsking)
        {
            if (!keepAsking || !UserCanAnswer)
                return false;
            return MessageBox.Show(String.Format("{0} is not the document that was referenced. Look for another?", targetPath),
                System.Windows.Forms.Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;
        }

        protected override SessionCore.SessionCore.SaveLoadManagerBase CreateSaveLoadManagerBase(GeometrySerializationOptions serializationOptions, Document document)
        {
            return new SaveLoadManager(serializationOptions, document);
        }

        /// <summary>
        /// Every file is opened by the package loader: none is taken as an old-format package here.
        /// </summary>
        protected override IDocPackage OpenOldFile(string packagePath)
        {
            return null;
        }

        protected override LoadDocumentWorker.RestorePromptResult PromptForRestore(string prompt, bool multipleFiles)
        {
            if (!UserCanAnswer)
                return LoadDocumentWorker.RestorePromptResult.No;
            return MessageBox.Show(prompt, System.Windows.Forms.Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes
                ? LoadDocumentWorker.RestorePromptResult.Yes
                : LoadDocumentWorker.RestorePromptResult.No;
        }

        /// <summary>
        /// The program's save options: a document is saved with the geometry options given, through the program's
        /// save/load manager (which completes the package). The documents saved along with it take options of
        /// their own from <see cref="GetSaveOptions"/>.
        /// </summary>
        public class SaveOptions : DocumentArchive.SaveOptions
        {
            protected GeometrySerializationOptions serializationOptions;

            public SaveOptions(GeometrySerializationOptions serializationOptions, IDocument doc)
                : base(doc)
            {
                this.serializationOptions = serializationOptions;
            }

            public override PackagePartArchiverManager CreatePartManager(Document doc)
            {
                return new SaveLoadManager(serializationOptions, doc, FilePath);
            }

            /// <summary>The options of another document saved along: these geometry options, and SaveAsCopy.</summary>
            public virtual SaveOptions GetSaveOptions(IDocument doc)
            {
                return new SaveOptions(serializationOptions, doc) { SaveAsCopy = SaveAsCopy };
            }

            public sealed override DocumentArchive.SaveOptions GetOptions(IDocument doc)
            {
                return GetSaveOptions(doc);
            }
        }

        /// <summary>
        /// Holds graphics suspended until disposed; disposing gives the flag back the value it had.
        /// </summary>
        private sealed class GraphicsSuspension : SetFlag, IGraphicsSuspended
        {
            public GraphicsSuspension(Flag suspended)
                : base(suspended, true)
            {
            }
        }

        /// <summary>
        /// What the core session asks of the program: the journal, the running script, the status queue and the graphics.
        /// </summary>
        private sealed class Helper : ISessionHelper
        {
            public string CommandLineScript
            {
                get { return CommandLine.Instance.RunScript; }
            }

            public bool IsSheetMetalTextUpdatePending
            {
                get { return false; }
            }

            public bool IsJournalReportingPicky
            {
                get { return JournalHelper.IsJournalReportingPicky; }
            }

            public bool IsScriptRunning
            {
                get { return ScriptHelper.IsScriptRunning; }
            }

            public bool IsJournalRunning
            {
                get { return JournalManager.Instance.IsJournalRunning; }
            }

            public void BeepPlayConditionally()
            {
                Sounds.Beep.PlayConditionally();
            }

            public void SetNewJournalStep()
            {
            }

            public long JournalReplayingStepNumber
            {
                get { return JournalManager.Instance.JournalReplayingStepNumber; }
            }

            public void AbortScript()
            {
                ScriptHelper.RequestAbort();
            }

            /// <summary>
            /// A command is journaled by name while a journal is recorded.
            /// </summary>
            public void DoJournalCommand(ICommand command)
            {
                if (!JournalManager.Instance.IsJournalRunning)
                    JournalManager.Instance.WriteJournalStepLine(command.Name, command.GetType().Name);
            }

            public void OnCommandStatus(StatusEventArgs message)
            {
                Current.StatusQueue.Report(message);
            }

            public bool JournalFoundAndSuccess()
            {
                return false;
            }

            public void DebugOnUpdated()
            {
            }

            public bool UpdateAnimation(global::OblaLio.SessionCore.UpdatedEventArgs e)
            {
                return false;
            }

            public void ReportStatus(string message, StatusMessageType type)
            {
                Current.StatusQueue.ReportStatus(message, type);
            }

            public void ReportSaveLoadException(SaveLoadException exception)
            {
                Session.ReportSaveLoadException(exception);
            }

            public IDisposable SuspendGraphics()
            {
                return Current.SuspendGraphics();
            }
        }
    }
}
