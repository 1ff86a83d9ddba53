using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using Melmedex.HistoryTracking.Properties;
using OblaLio;
using OblaLio.Api.Scripting;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Commands.Script;
using OblaLio.Scripting;
using OblaLio.SessionCore;
using OblaLio.UserInterface;

namespace Melmedex.HistoryTracking.Managers
{
    public class ScriptRecordManager : IScriptRecordManager
    {
        /// <summary>
        /// This class holds a global selection/bind object for better performance
        /// </summary>
        private static ScriptRecordManager _instance;

        /// <summary>
        /// Gets the singleton ScriptRecordManager instance.
        /// </summary>
        public static ScriptRecordManager Instance => _instance ?? (_instance = new ScriptRecordManager());

        #region Events

        /// <summary>
        /// The instance event ScriptGenerated copies this static delegate once, when the singleton
        /// is built, so only handlers subscribed here before the first access to Instance receive
        /// generated scripts.
        /// </summary>
        public static event EventHandler<string> GlobalScriptGenerated;

        /// <summary>
        /// Raised when script generation is complete.
        /// </summary>
        public event EventHandler<string> ScriptGenerated = GlobalScriptGenerated;

        #endregion

        #region Fields

        /// <summary>
        /// Cached primary selection(es) used to evaluate Selection.PrimarySelection.
        /// </summary>
        private ICollection<IEvaluation> _primarySel;

        /// <summary>
        /// Cashed power selections
        /// </summary>
        private readonly Dictionary<RuntimeDocumentKey, IEnumerable<ISelectionPoint>> _powerSelections =
            new Dictionary<RuntimeDocumentKey, IEnumerable<ISelectionPoint>>();

        /// <summary>
        /// Combine selection changed to power selection changed for sketch draw
        /// </summary>
        private bool _ignoreSelectionChange;

        /// <summary>
        /// record for current image
        /// </summary>
        private Image _currentImage;

        /// <summary>
        /// Selection mode
        /// </summary>
        private ScriptSelectionMode _selectionMode;

        /// <summary>
        /// undo id
        /// </summary>
        private int _undoId;

        /// <summary>
        /// Gets or sets whether or not whether to include options in the generated script with default values.
        /// </summary>
        private bool _verboseRecord;

        /// <summary>
        /// Scripter used to capture the script from a UI command (buffer).
        /// </summary>
        private IScripter _bufferScripter;

        private readonly IList<IScripter> _nestedScripters = new List<IScripter>();

        #endregion

        #region Constructor(s)

        /// <summary>
        /// Constructor.
        /// </summary>
        private ScriptRecordManager()
        {
            // The singleton is held in a static field and never unsubscribes, so these handlers
            // stay attached for the whole session.
            Session.Current.CommandFinalized += Session_CommandRecord;
            Session.Current.BeforeApplyCommand += Session_ApplyCommandStarted;
            Session.Current.BeforeExecuteCommand += Session_CommandStarted;
            InteractionWindow.ActiveWindowChanged += InteractionWindowOnActiveWindowChanged;
        }

        private void InteractionWindowOnActiveWindowChanged(object sender, ActiveWindowChangedEventArgs e)
        {
            if (!e.WindowChanged || InteractionWindow.ActiveWindow == null)
            {
                return;
            }

            // Removing first keeps a window that becomes active again from being subscribed twice.
            InteractionWindow.ActiveWindow.SelectionChanged -= ActiveWindowOnSelectionChanged;
            InteractionWindow.ActiveWindow.SelectionChanged += ActiveWindowOnSelectionChanged;
        }

        private void ActiveWindowOnSelectionChanged(object sender, SelectionEventArgs e)
        {
            // Consumes the one-shot skip set by OnPowerSelection; any later selection change
            // clears the cached power selection for the document.
            if (_ignoreSelectionChange)
            {
                _ignoreSelectionChange = false;
                return;
            }

            var runKey = (sender as IInteractionWindow)?.Document?.RuntimeKey;
            if (runKey == null)
            {
                return;
            }

            // The entry is set to null rather than removed, so GetActivePowerSelections returns
            // null for a cleared entry as for an unknown document.
            _powerSelections[(RuntimeDocumentKey)runKey] = null;
        }

        #endregion

        /// <summary>
        /// Append IScriptable to pending, create PreScript,
        /// </summary>
        /// <param name="command"></param>
        public void AppendNestedCommand(INestedCommandReplayable command)
        {
            if (!IsRecordEnabled || ScriptHelper.IsScriptRunning)
            {
                return;
            }

            try
            {
                // The pre-script is built from the start command before the executable command's
                // script is generated.
                if (command.StartExecutableCommand() is IScripter preScripter)
                {
                    GeneratePreScript(preScripter);
                }
                if (!(command.GetExecutableCommand() is IScripter scripter))
                {
                    return;
                }
                GenerateScript(scripter);

                if (string.IsNullOrEmpty(scripter.Script))
                {
                    return;
                }

                // Only nested commands that produced a script are queued; DoRecord appends them to
                // the next finalized command's record.
                _nestedScripters.Add(scripter);
            }
            catch (Exception ex)
            {
                // The message text is rewritten so each extra line stays inside a Python comment.
                Add("\n# System failure: cannot generate record script selection\n#Error = " + Regex.Replace(ex.Message, @"(\r\n|\r|\n)", "\n\t#"));
                Trace.WriteLine(ex.Message);
                Trace.WriteLine(ex.StackTrace);
            }
        }

        /// <summary>
        /// Generate record
        /// </summary>
        /// <param name="e"><see cref="OblaLio.SessionCore.CommandFinalizedEventArgs"/></param>
        private void DoRecord(CommandFinalizedEventArgs e)
        {
            // Pending nested scripts are copied and cleared before the enabled check, so they
            // belong only to this command and never carry into the next one, even when recording
            // is off.
            var nestedCommands = new List<IScripter>(_nestedScripters);
            _nestedScripters.Clear();

            if (!IsRecordEnabled || ScriptHelper.IsScriptRunning)
            {
                return;
            }

            // Record to featuretrack by command
            var newId = UndoManagerBase.ReplayInstance.UndoStepIds.FirstOrDefault();
            string headName = null;
            if (newId != _undoId)
            {
                headName = UndoManagerBase.Instance.UndoSteps.FirstOrDefault();
            }

            try
            {
                // Record as Script buffer
                if (Buffer != null)
                {
                    // A buffer starting with # may carry its own name on the first comment line,
                    // so it goes through GetScritper; any other buffer is named after the undo
                    // step, or "Command".
                    if (!Buffer.StartsWith("#"))
                    {
                        var undoId = newId;
                        if (newId == _undoId)
                        {
                            undoId = 0;
                        }
                        Add(null,
                            new ManualScripter
                            {
                                Name = headName ?? "Command",
                                Script = Buffer,
                                UndoId = undoId
                            });
                    }
                    else
                    {
                        Add(null, GetScritper(Buffer, newId));
                    }
                    // Buffer is consumed by one record and takes precedence over BufferScripter
                    // and the finalized command.
                    Buffer = null;
                    return;
                }

                // Record as BufferScripter
                if (BufferScripter != null)
                {
                    BufferScripter.UndoId = newId;
                    if (string.IsNullOrEmpty(BufferScripter.Script))
                    {
                        GenerateScript(BufferScripter);
                    }

                    // Same naming rule as for command scripters: an IScripterHasName keeps its own
                    // name, others prefer the undo step name.
                    BufferScripter.Name = BufferScripter is IScripterHasName ? BufferScripter.Name ?? headName : headName ?? BufferScripter.Name;

                    Add(null, BufferScripter);
                    BufferScripter = null;
                    return;
                }

                // Record as OblaLio Command replayble
                var comm = e.Command;
                var commands = new List<ICommandReplayable>();
                if (comm is ICommandReplayable replayableCommand)
                {
                    commands.Add(replayableCommand);
                }
                else if (comm is CommandArrayCommand command)
                {
                    // Children of a FixArrayCommand are never recorded.
                    if (!(command is FixArrayCommand))
                    {
                        commands.AddRange(command.Commands.OfType<ICommandReplayable>());
                    }
                }

                // Collect all ChangeVisibility commands so group as one
                HashSet<IEvaluation> visEvals = null;
                // Visibility commands are merged only when every child is a
                // ChangeObjectVisibilityCommand; one other child resets the set and nothing is
                // merged. With no children the set stays null, so First() below never runs on an
                // empty list.
                foreach (var child in commands)
                {
                    if (!(child is ChangeObjectVisibilityCommand childCommand))
                    {
                        visEvals = null;
                        break;
                    }
                    if (visEvals == null)
                    {
                        visEvals = new HashSet<IEvaluation>();
                    }
                    // The HashSet drops evaluations that several visibility commands share.
                    visEvals.AddRange(childCommand.Evals);
                }

                if (visEvals != null)
                {
                    if (commands.First() is ChangeObjectVisibilityCommand firstCommand)
                    {
                        // Keep current ChangeObjectVisibilityCommand and get rid of the rest
                        firstCommand.Evals = visEvals.ToArray();
                        commands.Clear();
                        commands.Add(firstCommand);
                    }
                }

                foreach (var child in commands)
                {
                    if (!(child.GetExecutableCommand() is IScripter scripter))
                    {
                        continue;
                    }
                    // Use named if command provides a name (or over-written name specified)
                    if (scripter.OverwriteName)
                    {
                        headName = scripter.Name;
                    }
                    scripter.UndoId = (newId != _undoId)
                        ? newId
                        : 0;

                    // A scripter that implements IScripterHasName keeps its own name and falls
                    // back to the undo step name; any other scripter prefers the undo step name.
                    scripter.Name = scripter is IScripterHasName ? scripter.Name ?? headName : headName ?? scripter.Name;

                    GenerateScript(scripter);
                    if (!string.IsNullOrEmpty(scripter.Script) || scripter is ISketchCommandInitializer)
                    {
                        if (scripter is IIgnoreCommandInitializer ic && ic.Ignore)
                        {
                            continue;
                        }
                        // Inserting at the front puts this command's scripts ahead of nested
                        // scripts captured during execution and reverses the children among
                        // themselves. For children A and B and nested N the list becomes B, A, N,
                        // so B is the head and its script becomes B, A and N joined by blank
                        // lines.
                        nestedCommands.Insert(0, scripter);
                    }
                }

                var myScripter = nestedCommands.FirstOrDefault();
                if (myScripter != null)
                {
                    foreach (var nestedScripter in nestedCommands)
                    {
                        if (myScripter.Equals(nestedScripter) || string.IsNullOrEmpty(nestedScripter.Script))
                        {
                            continue;
                        }
                        myScripter.Script = $"{myScripter.Script}\n\n{nestedScripter.Script}";
                    }

                    // SetNewSketchCommandInitializer may record with an empty script; any other
                    // empty head gets a placeholder so the step still shows in the history.
                    if (string.IsNullOrEmpty(myScripter.Script) && myScripter.GetType() != typeof(SetNewSketchCommandInitializer))
                    {
                        myScripter.Script = "# Record failed";
                    }

                    Add(null, myScripter);
                }

            }
            catch (Exception ex)
            {
                Add("\n# System failure: cannot generate record script selection\n#Error = " + Regex.Replace(ex.Message, @"(\r\n|\r|\n)", "\n\t#"));
                Buffer = null;
                BufferScripter = null;
                Trace.WriteLine(ex.Message);
                Trace.WriteLine(ex.StackTrace);
            }
        }

        public void Session_CommandRecord(object sender, CommandFinalizedEventArgs e)
        {
            DoRecord(e);
            // Handlers run after the record is added; an early return from DoRecord leaves the
            // start image in place until it is dropped here, so it cannot attach to a later
            // command.
            RecordComplete?.Invoke(this, e);
            _currentImage = null;
        }

        public void Session_ApplyCommandStarted(object sender, EventArgs e)
        {
            if (!IsRecordEnabled || ScriptHelper.IsScriptRunning)
            {
                return;
            }
            // Nested commands are skipped unless RecordNestedCommand is set.
            if (Session.Current.NestingLevel != 0 && !RecordNestedCommand)
            {
                return;
            }

            // Create PreScript command only for primary command not nested
            var cmd = Session.Current.CurrentCommand;
            if (cmd == null)
            {
                return;
            }

            var commands = new List<ICommandReplayable>();
            if (cmd is ICommandReplayable replayableCommand)
            {
                commands.Add(replayableCommand);
            }
            else if (cmd is CommandArrayCommand command)
            {
                if (!(command is FixArrayCommand))
                {
                    commands.AddRange(command.Commands.OfType<ICommandReplayable>());
                }
            }

            foreach (var child in commands)
            {
                // Create PreScript command only for primary command not nested or Child
                if (child is ConstantFilletCommand || child is ChamferCommand)
                {
                    continue;
                }

                // Optimize for rolling without re-apply if possible
                if (!(child.GetExecutableCommand() is IScripter ops))
                {
                    if (!(child.StartExecutableCommand() is IScripter opScripter))
                    {
                        continue;
                    }
                    GeneratePreScript(opScripter);
                }
                else
                {
                    UpdatePreScript(ops);
                }
            }
        }

        public void Session_CommandStarted(object sender, EventArgs e)
        {
            try
            {
                if (!IsRecordEnabled || ScriptHelper.IsScriptRunning)
                {
                    return;
                }
                // Save the undo ID for the command if we are in parameter or tracking mode in order to roll back later
                _undoId = UndoManagerBase.ReplayInstance.UndoStepIds.FirstOrDefault();
                if (Session.Current.NestingLevel != 0 && !RecordNestedCommand)
                {
                    return;
                }
                // Create a thumbnail for the current command so that we can include it on FeatureTrack.
                if (Session.Current.ScriptingContext.FeatureTrackEnvironment != null && !UndoManagerBase.Instance.IsRolling)
                {
                    try
                    {
                        var thumbNailOptions = new CreateThumbNailOptions(){KeepScale = true, DrawSelection = true, ShowDatums = true};
                        var image =
                            InteractionWindow.ActiveWindow.ActiveView.CreateThumbNail(new Size(256, 256), InteractionWindow.ActiveWindow.ActiveView.Projection,ref thumbNailOptions);
                        _currentImage = image;
                    }
                    catch
                    {
                        // ignored
                    }
                }
                // Create PreScript command only for primary command not nested
                var cmd = Session.Current.CurrentCommand;
                if (cmd == null)
                {
                    return;
                }

                var commands = new List<ICommandReplayable>();
                if (cmd is ICommandReplayable replayableCommand)
                {
                    commands.Add(replayableCommand);
                }
                else if (cmd is CommandArrayCommand command)
                {
                    if (!(command is FixArrayCommand))
                    {
                        commands.AddRange(command.Commands.OfType<ICommandReplayable>());
                    }
                }

                foreach (var child in commands)
                {
                    // Create PreScript command only for primary command not nested or Child
                    var opScripter = child.StartExecutableCommand() as IScripter;
                    if (opScripter == null)
                    {
                        continue;
                    }
                    var initializer = GeneratorManger.GetInitializer(opScripter.GetType(), GetActiveEnvironment().ApiVersion);
                    initializer?.GeneratePreScript(opScripter);
                }
            }
            catch (Exception ex)
            {
                // Under feature tracking the error goes to the status bar instead of being
                // recorded as a script comment.
                if (Session.Current.ScriptingContext.ActiveEnvironment is IFeatureTrackEnvironment)
                {
                    Session.Current.StatusQueue.ReportStatus(Resources.BlockRecordScriptError);
                }
                else
                {
                    Add("\n# System failure: cannot generate record script selection\n#Error = " + Regex.Replace(ex.Message, @"(\r\n|\r|\n)", "\n\t#"));
                    Trace.WriteLine(ex.Message);
                    Trace.WriteLine(ex.StackTrace);
                }
            }
        }

        #region IScriptRecordManager Members

        /// <summary>
        /// Gets the Selection Mode.  If ScriptSelectionMode.ByObject is set and no meta data
        /// is recorded, the ByIndex selection mode is used, otherwise the set mode is returned.
        /// </summary>
        public ScriptSelectionMode GetSelectionMode(bool recordMetaData)
        {
            // A Default mode without recorded metadata falls back to ByIndex; any explicit mode is
            // returned unchanged.
            if (_selectionMode == ScriptSelectionMode.ByObject && !recordMetaData)
            {
                return ScriptSelectionMode.ByIndex;
            }

            return _selectionMode;
        }

        /// <summary>
        /// Gets or sets a buffer for the record scripter to generate non-direct update methods from non-interative operations (scripts).
        /// </summary>
        public string Buffer { get; set; }

        /// <summary>
        /// Gets or sets the selection to be copied (using the Duplicate command).
        /// </summary>
        public IScriptSelectionObject ClipboardSel { get; set; }
        /// <summary>
        /// Gets or sets the record scripter.  This can be set directly by methods that
        /// non-interactively update the document.  Duplicate Body is an example since
        /// it is a copy command and need to record the "source selection" instead of the
        /// "target selection" For interactive undos, use the UndoPoint classes.
        /// This varaible will automatically be cleared after the it has been processed.
        /// </summary>
        public IScripter BufferScripter
        {
            get => _bufferScripter;
            set
            {
                _bufferScripter = value;
                if (value != null)
                {
                    GeneratePreScript(value);
                }
            }
        }

        /// <summary>
        /// Gets or sets whether or not to record commands initiated by other commands.
        /// </summary>
        public bool RecordNestedCommand { get; set; }

        /// <summary>
        /// SelectionMode is determined by environment using Metadata (default) based on the particular type requesting.
        /// </summary>
        /// <remarks>
        /// ICreateIterator in some cases must use IndexSelection without Metadata (Fix, Sketch, 
        /// and some other newer commands) versus Metadata.
        /// </remarks>
        public ScriptSelectionMode SelectionMode
        {
            get
            {
                var environment = GetActiveEnvironment();
                // Default becomes ByIndex when the active environment cannot use metadata.
                return _selectionMode == ScriptSelectionMode.ByObject && !environment.CanUseMetaData ? ScriptSelectionMode.ByIndex : _selectionMode;
            }
            set => _selectionMode = value;
        }
        /// <summary>
        /// Gets or sets whether or not whether to include options in the generated script with default values.
        /// </summary>
        public bool VerboseRecord
        {
            get
            {
                if (_verboseRecord)
                {
                    return true;
                }
                // Feature tracking always records options with default values, whatever the stored
                // flag.
                return Session.Current.ScriptingContext?.FeatureTrackEnvironment != null;
            }
            set => _verboseRecord = value;
        }

        /// <summary>
        /// Gets an image representative of the model at the time of the command start for use in Feature Track
        /// </summary>
        public Image CurrentImage => _currentImage;

        public bool IsRecordEnabled
        {
            get
            {
                // Recording is always on while a feature track environment exists, regardless of
                // the active environment's own setting.
                if (Session.Current.ScriptingContext.FeatureTrackEnvironment != null)
                {
                    return true;
                }
                return (Session.Current.ScriptingContext.HasEnvironment &&
                    Session.Current.ScriptingContext.ActiveEnvironment.RecordEnabled) || Session.Current.ScriptingContext.FullEmbeddedScriptRecord;
            }
        }

        public void AddGeneratedScript(IScripter initializer)
        {
            GenerateScript(initializer);
            if (string.IsNullOrEmpty(initializer.Script))
            {
                return;
            }
            Add(null, initializer);
        }

        public void Add(IScripter initializer)
        {
            Add(null, initializer);

        }
        /// <summary>
        /// count is passed on to the initializer lookup, like the count in GenerateScript.
        /// </summary>
        public void GeneratePreScript(IScripter initializer, int count = 0)
        {
            if (!IsRecordEnabled || ScriptHelper.IsScriptRunning)
            {
                return;
            }

            var generator = ScriptGeneratorManager.Instance.GetInitializer(initializer.GetType(), GetActiveEnvironment().ApiVersion, count);
            if (generator == null)
            {
                return;
            }
            generator.GeneratePreScript(initializer);
        }

        /// <summary>
        /// Cached selection used to evaluate Selection.Primary and Selection.Power
        /// </summary>
        /// <returns></returns>
        public IEnumerable<ISelectionPoint> GetActivePowerSelections()
        {
            var runKey = InteractionWindow.ActiveWindow.Document?.RuntimeKey;
            // Returns null when the active document has no runtime key, no cached entry or a
            // cleared entry.
            if (runKey == null || !_powerSelections.TryGetValue((RuntimeDocumentKey)runKey, out IEnumerable<ISelectionPoint> selectionPoints))
            {
                return null;
            }

            return selectionPoints;
        }

        /// <summary>
        /// Cached power selection used to evaluate Selection.PrimarySelection
        /// </summary>
        public void OnPowerSelection(IEnumerable<ISelectionPoint> selectedGroups)
        {
            var runKey = InteractionWindow.ActiveWindow.Document?.RuntimeKey;
            if (runKey == null)
            {
                return;
            }

            _powerSelections[(RuntimeDocumentKey)runKey] = selectedGroups;
            // The power selection just stored triggers a selection change of its own, so the next
            // SelectionChanged is swallowed once instead of wiping this cache entry.
            _ignoreSelectionChange = true;
        }

        /// <summary>
        /// Generates script for a command (runs all Script Generator GetScript callbacks registered for the object in order of NamespaceVersion and Definition Type).
        /// </summary>
        /// <param name="scripter"></param>
        /// <param name="count"></param>
        /// <param name="autoOnly"></param>
        public void GenerateScript(IScripter scripter, int count = 0, bool autoOnly=false)
        {
            var culture = CultureInfo.GetCultureInfo("en-US");
            // The names are crossed: oldUiCulture holds CurrentCulture and oldCulture holds
            // CurrentUICulture, and the finally block restores each to the property it came from,
            // so keep the two in step if renaming.
            var oldUiCulture = Thread.CurrentThread.CurrentCulture;
            var oldCulture = Thread.CurrentThread.CurrentUICulture;
            try
            {
                // Generators run under en-US so any culture-sensitive formatting of numbers in the
                // script is the same whatever the user's locale, and the caller's cultures come
                // back even if a generator throws.
                Thread.CurrentThread.CurrentCulture = culture;
                Thread.CurrentThread.CurrentUICulture = culture;
                if (scripter is ICommandInitializer commandInitializer)
                {
                    var binaryData = commandInitializer.GetCommandBinaryData();
                    if (binaryData != null)
                    {
                        ScriptCommandBinaryDataManager.Instance.AddToMap(binaryData);
                    }
                }
                // Using the active environment's api, how many times was the command initializer used in the same document.  If initializer exists directly use it, otherwise try FullEmbeddedScript, etc...

                // For recording, ignore what the currently executing script is using since it should be isolated.
                scripter.Script = null;
                var initializer = GeneratorManger.GetInitializer(scripter.GetType(), GetActiveEnvironment().ApiVersion, count);
                // not supported built in, but try FullEmbedded etc.
                if (initializer == null && !autoOnly)
                {
                    scripter.Script = GeneratorManger.GenerateScript(scripter, GetActiveEnvironment().ApiVersion);
                    // Currently the script failed and since latest version was not used, try again later it might pass.=
                    //  For example this case we know if the initializer existed using the latest version it would succeed:
                    // Latest Api version 16, Plane created on 13, Object created version 16 [initializer] but using version 13 it fails
                    if (string.IsNullOrEmpty(scripter.Script))
                    {
                        // An empty result is marked as failed only when the newest API version has
                        // an initializer for this type; otherwise the script stays empty and the
                        // command is not recorded.
                        if (GetActiveEnvironment().ApiVersion < ScriptHelper.MaxApiVersion &&
                            GeneratorManger.GetInitializer(scripter.GetType(), ScriptHelper.MaxApiVersion) != null)
                        {
                            scripter.Script = "# Record failed: Try using latest API version";
                        }
                        return;
                    }
                    scripter.Script = scripter.Script.Trim();
                }
                else
                {
                    scripter.Script = initializer?.GenerateScript(scripter);
                    // Currently the script is empty using the latest version it could mean the record should be skipped.
                    if (string.IsNullOrEmpty(scripter.Script))
                    {
                        return;
                    }
                    scripter.Script = scripter.Script.Trim();
                }
                // HasBeenRecorded is set only when a non-empty script was produced, because empty
                // results return before this.
                if (scripter is ITrackRecordInitializer trackInitializer)
                {
                    trackInitializer.HasBeenRecorded = true;
                }
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = oldUiCulture;
                Thread.CurrentThread.CurrentUICulture = oldCulture;
            }
        }

        /// <summary>
        /// Gets the script generator manager.
        /// </summary>
        public IScriptGeneratorManager GeneratorManger => ScriptGeneratorManager.Instance;

        /// <summary>
        /// NO-opt, not used
        /// </summary>
        public bool RecordMetaData { get; set; }

        /// <summary>
        /// Returns a selection equivalent to the selection expression All(), if no selection has been made.
        /// </summary>
        /// <param name="seed"></param>
        public ICollection<IEvaluation> GetSelectionAll(ICollection<IEvaluation> seed)
        {

            ICollection<IEvaluation> sel = null;
            var window = InteractionWindow.ActiveWindow;
            var context = window?.RootContext;
            // Returns null when there is no active window or root context.
            if (window != null && context != null)
            {

                sel = Session.Current.ScriptingContext.SelectAll(seed);
            }

            return sel;
        }

        #endregion
        
        #region Private Methods

        private void UpdatePreScript(IScripter initializer)
        {
            var generator = GeneratorManger.GetInitializer(initializer.GetType(), GetActiveEnvironment().ApiVersion);
            if (generator == null)
            {
                return;
            }
            generator.UpdatePreScript(initializer);
        }

        private IScripter GetScritper(string command, int newId)
        {
            IScripter currentStepScripter = new ManualScripter
            {
                Script = command,
                Name = "Command",
                UndoId = newId
            };
            // Same id as at command start means no new undo step, so 0 is stored instead of an id.
            if (newId == _undoId)
            {
                currentStepScripter.UndoId = 0;
            }
            // The multiline match succeeds if any line starts with optional whitespace and #, but
            // the name is read only from the first non-empty line.
            if (!Regex.Match(command, "^\\s*#", RegexOptions.Multiline).Success)
            {
                return currentStepScripter;
            }
            // This is for UI only command with name
            var lines = command.Split(new[] { "\r\n", "\n" }, StringSplitOptions.RemoveEmptyEntries);
            if (!(lines.FirstOrDefault() is string firstLine))
            {
                return currentStepScripter;
            }

            var index = firstLine.IndexOf("#", StringComparison.InvariantCulture);
            if (index < 0)
            {
                return currentStepScripter;
            }

            // For a first line of "# Move", newName is " Move" with its leading space, and that
            // line is cut from the script.
            var newName = firstLine.Substring(index + 1);
            if (string.IsNullOrEmpty(newName))
            {
                return currentStepScripter;
            }

            currentStepScripter.Script = command.Remove(command.IndexOf(firstLine, StringComparison.Ordinal), firstLine.Length).Trim();
            currentStepScripter.Name = newName;
            return currentStepScripter;
        }

        /// <summary>
        /// This is called when script is generated
        /// </summary>
        /// <param name="data">null for script scripter function</param>
        /// <param name="scripter"></param>
        private void Add(string data, IScripter scripter = null)
        {
            if (ScriptGenerated != null)
            {
                string script = null;
                // Explicit data takes precedence over the scripter's script for the event; the
                // event is skipped entirely when nothing is subscribed.
                if (!string.IsNullOrEmpty(data))
                {
                    script = data;
                }
                else if (scripter != null && !string.IsNullOrEmpty(scripter.Script))
                {
                    script = scripter.Script;
                }
                if (!string.IsNullOrEmpty(script))
                {
                    // If UI is not supported rename UI constructs to None
                    var activeEnvironment = GetActiveEnvironment();
                    // Environments that cannot use metadata cannot run UI constructs such as
                    // Selection or Pick, so every ICommandInfo name used in the script is renamed
                    // to None.
                    if (activeEnvironment?.CanUseMetaData == false)
                    {
                        foreach (var scriptObject in Session.Current.ScriptingContext.ScriptObjectManager.GetUsedScriptObjects(script))
                        {
                            if (scriptObject is ICommandInfo) // ICommandInfo includes UI constructs such as Selection, Pick so if not supported rename to None
                            {
                                script = ScriptHelper.RenameVariable(scriptObject.Name, "None", script);
                            }
                        }
                    }

                    ScriptGenerated(this, script);
                }
            }
            // Raw text without a scripter is wrapped through GetScritper, so a leading comment
            // line can become the record name and the current top undo step id is compared with
            // _undoId.
            var script1 = scripter ?? GetScritper(data, UndoManagerBase.ReplayInstance.UndoStepIds.FirstOrDefault());

            // Add characteristic image to capture of record 
            script1.Image = _currentImage;

            // The thumbnail taken at command start is attached to one record only and is cleared
            // even when the script is empty.
            _currentImage = null;

            if (string.IsNullOrEmpty(script1.Script))
            {
                return;
            }
            var compiledScript = Session.Current.ScriptingContext.ActiveEnvironment.Interpreter.CompileScript(script1.Script);

            // Compile errors that mention return are tolerated; any other error replaces the
            // stored script. ScriptGenerated handlers have already received the uncompiled text
            // above.
            if (compiledScript.GetErrors().Any(e => e.Text != "return" && !e.Message.Contains("return")))
            {
                script1.Script = "# Record Failed";
            }

            GetActiveEnvironment()?.OnRecord(script1);
        }

        /// <summary>
        /// Gets the script environment that provides script generation, preferring the feature track environment
        /// over the active environment.
        /// </summary>
        private IScriptEnvironmentBase GetActiveEnvironment()
        {
            // The feature track environment wins over the active environment when both exist.
            return Session.Current.ScriptingContext.FeatureTrackEnvironment ?? (IScriptEnvironmentBase)Session.Current.ScriptingContext.ActiveEnvironment;
        }
        #endregion

        public bool IsParameterRecord
        {
            // Parameter recording is detected by reference identity with the parameter
            // environment.
            get { return Session.Current.ScriptingContext.HasEnvironment && ReferenceEquals(Session.Current.ScriptingContext.ActiveEnvironment, ParameterScriptHelper.ParameterEnvironment); }
        }

        public event EventHandler<CommandFinalizedEventArgs> RecordComplete;

        public string GetSelectionId()
        {
            var window = InteractionWindow.ActiveWindow;
            // The selection snippet getters return an empty string when no window is active.
            if (window != null)
            {
                var mySelection = window.RootContext.SelectionPoints.ToList();
                var insertSelection = new InsertSelectionScripter(ScriptSelectionMode.ById, mySelection.Cast<ISelectionPoint>().ToList()) as IScripter;
                GenerateScript(insertSelection);

                return insertSelection.Script;
            }
            return string.Empty;
        }

        public string GetSelectionIndex()
        {
            var window = InteractionWindow.ActiveWindow;
            if (window != null)
            {
                var plan = window.RootContext.SelectionPoints;
                var insertSelection = new InsertSelectionScripter(ScriptSelectionMode.ByIndex, plan.Cast<ISelectionPoint>().ToList()) as IScripter;
                GenerateScript(insertSelection);

                return insertSelection.Script;
            }
            return string.Empty;
        }

        public string GetSelectionObject()
        {
            var window = InteractionWindow.ActiveWindow;
            if (window != null)
            {
                var plan = window.RootContext.SelectionPoints;
                var insertSelection = new InsertSelectionScripter(ScriptSelectionMode.ByObject, plan.Cast<ISelectionPoint>().ToList()) as IScripter;
                GenerateScript(insertSelection);

                return insertSelection.Script;
            }
            return string.Empty;
        }

        public string GetSelectionRay()
        {
            var window = InteractionWindow.ActiveWindow;
            if (window != null)
            {
                var plan = window.RootContext.SelectionPoints;
                var insertSelection = new InsertSelectionScripter(ScriptSelectionMode.ByRay, plan.Cast<ISelectionPoint>().ToList()) as IScripter;
                GenerateScript(insertSelection);

                return insertSelection.Script;
            }
            return string.Empty;
        }

        public string GetSelectionActive()
        {
            // Interactive and active-context snippets take no selection points, so they work
            // without an active window.
            var insertSelection = new InsertSelectionScripter(ScriptSelectionMode.ByPrimaryInteractiveSelection, new List<ISelectionPoint>()) as IScripter;
            GenerateScript(insertSelection);
            return insertSelection.Script;
        }

        public string GetSelectionInteractive()
        {
            var insertSelection = new InsertSelectionScripter(ScriptSelectionMode.ByActiveContext, new List<ISelectionPoint>()) as IScripter;
            GenerateScript(insertSelection);
            return insertSelection.Script;
        }
    }
}
