/*
 * Turns commands run in the session into recorded script text and hands it to the scripting
 * environment. The session handlers run in order: Session_CommandStarted saves the current undo
 * id, may take a thumbnail and generates pre-scripts; Session_ApplyCommandStarted updates or
 * generates pre-scripts; Session_CommandRecord calls DoRecord. DoRecord uses a pending text Buffer
 * first, then a pending BufferScripter, and otherwise builds scripts from the command plus any
 * nested scripters appended in the meantime. Every path ends in Add, which raises ScriptGenerated,
 * attaches the thumbnail, marks scripts that fail to compile and calls the environment's OnRecord.
 * A feature-track environment, when present, is used in place of the active environment.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using OblaLio.Api.Scripting;
using OblaLio.ApolloAdapter;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Commands.Script;
using OblaLio.Geometry;
using OblaLio.UserInterface;

namespace OblaLio.Scripting
{
    public class ScriptRecordManager : IScriptRecordManager
    {
        private static ScriptRecordManager _instance;
        /// <summary>
        /// Thumbnail taken when a command starts. It is attached to the next scripter passed
        /// through Add and then cleared, and it is also cleared after each record.
        /// </summary>
        private Image _currentImage;

        private ScriptSelectionMode _selectionMode;
        /// <summary>
        /// Undo step id saved when a command starts. At record time a different id means the
        /// command added an undo step; an unchanged id gives the recorded scripter an UndoId of 0.
        /// </summary>
        private int _undoId;
        private bool _verboseRecord;
        private IScripter _bufferScripter;

        /// <summary>
        /// Scripters from nested commands, gathered by AppendNestedCommand between command start
        /// and record. DoRecord copies them and then clears the list.
        /// </summary>
        private readonly IList<IScripter> _nestedScripters;

        /// <summary>
        /// Gets the singleton instance of this class.
        /// </summary>
        public static ScriptRecordManager Instance
        {
            get { return _instance ?? (_instance = new ScriptRecordManager()); }
        }

        /// <summary>
        /// Generates the pre-script from the start executable and the script from the final
        /// executable. Only scripters that produce non-empty text are kept, and DoRecord later
        /// merges them into the master script.
        /// </summary>
        public void AppendNestedCommand(INestedCommandReplayable command)
        {
            if (!IsRecordEnabled || ScriptHelper.IsScriptRunning) return;

            try
            {
                var scripterStart = command.StartExecutableCommand() as IScripter;

                if (scripterStart != null)
                    GeneratePreScript(scripterStart);

                // A command whose executable is not an IScripter has nothing to record.
                if (!(command.GetExecutableCommand() is IScripter scripterEnd)) return;

                GenerateScript(scripterEnd);

                if (!string.IsNullOrEmpty(scripterEnd.Script))
                {
                    _nestedScripters.Add(scripterEnd);
                }
            }
            catch (Exception ex)
            {
                // Each line break in the error becomes a tabbed comment line.
                Add("\n# System failure: cannot generate record script selection\n#Error = "
                    + Regex.Replace(ex.Message, @"(\r\n|\r|\n)", "\n\t#"));

                // The failure is recorded as a comment in the script through Add, and it is also
                // traced with its stack.
                Trace.WriteLine(ex.Message);
                Trace.WriteLine(ex.StackTrace);
            }
        }

        private void DoRecord(CommandRecordEventArgs e)
        {
            // The list is copied and cleared before the enable check, so nested scripters never
            // carry over into a later record, even when recording is off or a script is running.
            var nestedScripters = new List<IScripter>(_nestedScripters);
            _nestedScripters.Clear();

            if (!IsRecordEnabled || ScriptHelper.IsScriptRunning) return;
            // When this undo id differs from the one saved at start, the newest undo step's name
            // labels the script; otherwise name stays null.
            var currentUndoId = UndoManagerBase.ReplayInstance.UndoStepIds.FirstOrDefault();
            string name = null;
            if (currentUndoId != _undoId)
            {
                name = UndoManagerBase.Instance.UndoSteps.FirstOrDefault();
            }

            try
            {
                // The text buffer takes priority and ends the record. Text that does not start
                // with # becomes a ManualScripter named after the undo step, or "Command". Text
                // that starts with # goes to GetScritper, which takes the name from its first
                // comment line.
                if (Buffer != null)
                {
                    if (!Buffer.StartsWith("#"))
                    {
                        var undoId = currentUndoId;
                        if (currentUndoId == _undoId) undoId = 0;

                        Add(null, new ManualScripter()
                        {
                            Name = name ?? "Command",
                            Script = Buffer,
                            UndoId = undoId
                        });
                    }
                    else
                    {
                        Add(null, GetScritper(Buffer, currentUndoId));
                    }
                    Buffer = null;
                    return;
                }

                // A pending BufferScripter comes next, and its script is generated only if it is
                // still empty. Scripters that implement IScripterHasName keep their own name and
                // fall back to the undo step name; others prefer the undo step name.
                if (BufferScripter != null)
                {
                    BufferScripter.UndoId = (currentUndoId != _undoId ? currentUndoId : 0);

                    if (string.IsNullOrEmpty(BufferScripter.Script))
                    {
                        GenerateScript(BufferScripter);
                    }

                    // Example: with an undo name "Pull" and a scripter Name "Offset", an
                    // IScripterHasName scripter keeps "Offset" and any other scripter becomes
                    // "Pull".
                    BufferScripter.Name = BufferScripter is IScripterHasName ? (BufferScripter.Name ?? name) : (name ?? BufferScripter.Name);
                    Add(null, BufferScripter);
                    BufferScripter = null;
                    return;
                }

                var command = e.Command;
                
                // Collects the command itself if it is replayable. Otherwise, for a
                // CommandArrayCommand that is not a FixArrayCommand, it collects that array's
                // replayable members.
                List<ICommandReplayable> restorable = new List<ICommandReplayable>();

                ICommandReplayable commandReplayable = command as ICommandReplayable;

                if (commandReplayable != null)
                {
                    restorable.Add(commandReplayable);
                }
                else
                {
                    var commandArray = command as CommandArrayCommand;
                    if (commandArray != null && !(commandArray is FixArrayCommand))
                    {
                        restorable.AddRange(commandArray.Commands.OfType<ICommandReplayable>());
                    }
                }

                // The evals are merged only when every collected command is a
                // ChangeObjectVisibilityCommand. Any other command resets this to null and leaves
                // the list unchanged, and an empty list also leaves it null.
                HashSet<IEvaluation> visibilityEvals = null;

                foreach (var item in restorable)
                {
                    var changeVisibility = item as ChangeObjectVisibilityCommand;
                    if (changeVisibility == null)
                    {
                        visibilityEvals = null;
                        break;
                    }
                    else
                    {
                        if (visibilityEvals == null) visibilityEvals = new HashSet<IEvaluation>();
                        visibilityEvals.AddRange(changeVisibility.Evals);
                    }
                }

                if (visibilityEvals != null)
                {
                    // First() cannot fail here, because a non-null set means at least one item was
                    // seen. Example: two visibility commands with evals {A,B} and {B,C} become the
                    // first command with {A,B,C}.
                    var first = restorable.First() as ChangeObjectVisibilityCommand;
                    if (first != null)
                    {
                        first.Evals = visibilityEvals.ToArray();
                        restorable.Clear();
                        restorable.Add(first);
                    }
                }

                foreach (var item in restorable)
                {
                    var scripter = item.GetExecutableCommand() as IScripter;

                    if (scripter != null)
                    {
                        // The same rule applies as for BufferScripter: UndoId is 0 unless a new
                        // undo step appeared since command start.
                        scripter.UndoId = (currentUndoId != _undoId ? currentUndoId : 0);

                        scripter.Name = scripter is IScripterHasName ? (scripter.Name ?? name) : (name ?? scripter.Name);
                        GenerateScript(scripter);

                        // A scripter is kept if it has script text or is a sketch initializer,
                        // unless it is marked to be ignored. Each one goes to index 0, so the last
                        // kept top-level scripter comes first, ahead of the nested ones.
                        if ((!string.IsNullOrEmpty(scripter.Script) ||
                             scripter is ISketchCommandInitializer) &&
                             !(scripter is IIgnoreCommandInitializer))
                            nestedScripters.Insert(0, scripter);
                    }
                }

                // The first scripter becomes the master, and every other non-empty script is
                // appended to it after a blank line. Example: S1 and S2 from the command plus
                // nested N1 give [S2, S1, N1], and the master script is S2, S1 and N1 joined by
                // blank lines.
                var masterScripter = nestedScripters.FirstOrDefault();
                if (masterScripter != null)
                {
                    foreach (var scripter in nestedScripters)
                    {
                        if (!masterScripter.Equals(scripter) && !string.IsNullOrEmpty(scripter.Script))
                        {
                            masterScripter.Script += "\n\n" + scripter.Script;
                        }
                    }

                    // This applies when the master is, for example, a sketch initializer that
                    // produced no text and no other script was appended.
                    if (string.IsNullOrEmpty(masterScripter.Script)) masterScripter.Script = "# Record failed";

                    Add(null, masterScripter);
                }
            }
            catch (Exception ex)
            {
                Add("\n# System failure: cannot generate record script selection\n#Error = "
                    + Regex.Replace(ex.Message, @"(\r\n|\r|\n)", "\n\t#"));
                // Both buffers are cleared on failure, so the same pending buffer is not recorded
                // again with the next command.
                Buffer = null;
                BufferScripter = null;

                Trace.WriteLine(ex.Message);
                Trace.WriteLine(ex.StackTrace);
            }
        }

        public void Session_CommandRecord(object sender, CommandRecordEventArgs e)
        {
            DoRecord(e);
            // RecordComplete is raised after every DoRecord call, even when nothing was recorded.
            // The thumbnail is then dropped so it cannot attach to a later command.
            if (RecordComplete != null) RecordComplete(this, e);
            _currentImage = null;
        }

        public void Session_ApplyCommandStarted(object sender, EventArgs e)
        {
            if (!IsRecordEnabled || ScriptHelper.IsScriptRunning) return;

            // Nested commands are skipped unless RecordNestedCommand is set.
            if (Session.Current.NestingLevel != 0 && !RecordNestedCommand)
                return;

            var command = Session.Current.CurrentCommand;

            if (command == null) return;

            List<ICommandReplayable> restorable = new List<ICommandReplayable>();

            ICommandReplayable commandReplayable = command as ICommandReplayable;

            if (commandReplayable != null)
            {
                restorable.Add(commandReplayable);
            }
            else
            {
                var commandArray = command as CommandArrayCommand;
                if (commandArray != null && !(commandArray is FixArrayCommand))
                {
                    restorable.AddRange(commandArray.Commands.OfType<ICommandReplayable>());
                }
            }

            foreach (var item in restorable)
            {
                // Fillet and chamfer commands get no pre-script at this stage.
                if (item is ConstantFilletCommand || item is ChamferCommand) continue;

                // A scripter from the executable command has its pre-script updated. If there is
                // none, a pre-script is generated from the start executable instead.
                var scripter = item.GetExecutableCommand() as IScripter;
                if (scripter == null)
                {
                    scripter = item.StartExecutableCommand() as IScripter;
                    if (scripter != null)
                        GeneratePreScript(scripter);
                }
                else UpdatePreScript(scripter);
            }
        }

        public void Session_CommandStarted(object sender, EventArgs e)
        {
            try
            {
                if (!IsRecordEnabled || ScriptHelper.IsScriptRunning) return;

                // Saved before the nesting check, so nested commands refresh the undo id even when
                // they are not recorded.
                _undoId = UndoManagerBase.ReplayInstance.UndoStepIds.FirstOrDefault();

                if (Session.Current.NestingLevel != 0 && !RecordNestedCommand)
                    return;

                // A thumbnail is taken only when a feature-track environment exists and the undo
                // manager is not rolling. Any error is swallowed, and _currentImage then keeps its
                // previous value.
                if (Session.Current.ScriptingContext.FeatureTrackEnvironment != null &&
                    !UndoManagerBase.Instance.IsRolling)
                {
                    try
                    {
                        var image = InteractionWindow.ActiveWindow.ActiveView.CreateThumbNail(new Size(256, 256),
                            InteractionWindow.ActiveWindow.ActiveView.Projection, true);
                        _currentImage = image;
                    }
                    catch { }

                }

                var command = Session.Current.CurrentCommand;

                if (command == null) return;

                List<ICommandReplayable> restorable = new List<ICommandReplayable>();

                ICommandReplayable commandReplayable = command as ICommandReplayable;

                if (commandReplayable != null)
                {
                    restorable.Add(commandReplayable);
                }
                else
                {
                    var commandArray = command as CommandArrayCommand;
                    if (commandArray != null && !(commandArray is FixArrayCommand))
                    {
                        restorable.AddRange(commandArray.Commands.OfType<ICommandReplayable>());
                    }
                }

                foreach (var item in restorable)
                {
                    var scripter = item.StartExecutableCommand() as IScripter;

                    if (scripter != null)
                    {
                        // Looks up the initializer directly and skips GeneratePreScript's enable
                        // check, which already ran at the top of this method.
                        var initializer = GeneratorManger.GetInitializer(scripter.GetType(), GetActiveEnvironment().ApiVersion);
                        if (initializer != null)
                        {
                            initializer.GeneratePreScript(scripter);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Add("\n# System failure: cannot generate record script selection\n#Error = "
                    + Regex.Replace(ex.Message, @"(\r\n|\r|\n)", "\n\t#"));

                Trace.WriteLine(ex.Message);
                Trace.WriteLine(ex.StackTrace);
            }
        }

        /// <summary>
        /// Default becomes Nominal when no metadata is recorded. Every other mode is returned as
        /// set.
        /// </summary>
        public ScriptSelectionMode GetSelectionMode(bool recordMetaData)
        {
            if (_selectionMode == ScriptSelectionMode.Default && !recordMetaData)
                return ScriptSelectionMode.Nominal;
            return _selectionMode;
        }

        /// <summary>
        /// Gets or sets the record buffer.
        /// </summary>
        /// <value>The record buffer.</value>
        public string Buffer { get; set; }

        /// <summary>
        /// Gets or sets the record scripter buffer.
        /// </summary>
        /// <value>The record scripter buffer.</value>
        public IScripter BufferScripter
        {
            get { return _bufferScripter; }
            // Assigning a non-null scripter generates its pre-script at once. Assigning null only
            // clears the field.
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
        /// Gets or sets a value that indicate whether record nested commands.
        /// </summary>
        public bool RecordNestedCommand { get; set; }

        /// <summary>
        /// Gets or sets the selection mode for the next automatically recorded command.
        /// </summary>
        public ScriptSelectionMode SelectionMode
        {
            get
            {
                // Follows the same rule as GetSelectionMode, but takes the metadata flag from the
                // environment's CanUseMetaData.
                if (_selectionMode == ScriptSelectionMode.Default)
                {
                    // Without metadata the default mode falls back to the index-based selection.
                    bool recordMetaData = GetActiveEnvironment().CanUseMetaData;
                    if (!recordMetaData)
                        return ScriptSelectionMode.Nominal;
                }
                return _selectionMode;
            }
            set { _selectionMode = value; }
        }

        public bool VerboseRecord
        {
            // Returns true whenever a feature-track environment exists, whatever value was stored.
            get { return _verboseRecord || Session.Current.ScriptingContext?.FeatureTrackEnvironment != null; }
            set { _verboseRecord = value; }
        }

        public Image CurrentImage
        {
            get { return _currentImage; }
        }

        public bool IsRecordEnabled
        {
            get
            {
                // A feature-track environment always enables recording. Otherwise recording needs
                // the active environment's RecordEnabled or the FullEmbedding record flag.
                if (Session.Current.ScriptingContext.FeatureTrackEnvironment != null)
                    return true;
                return (Session.Current.ScriptingContext.HasEnvironment &&
                        Session.Current.ScriptingContext.ActiveEnvironment.RecordEnabled) ||
                       FullEmbedding.IsRecordScriptEnabled;
            }
        }

        public event EventHandler<string> ScriptGenerated;

        public event EventHandler<CommandRecordEventArgs> RecordComplete;

        /// <summary>
        /// Generates the script and records it only when it is non-empty. Add(IScripter) below
        /// records the scripter as it is, without generating.
        /// </summary>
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
        /// Builds a selection scripter from the root context's selection points, using Component
        /// mode here, Nominal in GetSelectionIndex, Default in GetSelectionObject and Ray in
        /// GetSelectionRay. Each returns the generated text, or an empty string when no window is
        /// active.
        /// </summary>
        public string GetSelectionId()
        {
            var window = InteractionWindow.ActiveWindow;

            if (window != null)
            {
                var states = window.RootContext.SelectionPoints.ToList();
                var script = new InsertSelectionScripter(ScriptSelectionMode.Component, states.Cast<ISelectionPoint>().ToList());

                GenerateScript(script);

                return script.Script;
            }
            return string.Empty;
        }

        public string GetSelectionIndex()
        {
            var window = InteractionWindow.ActiveWindow;

            if (window != null)
            {
                var states = window.RootContext.SelectionPoints;
                var script = new InsertSelectionScripter(ScriptSelectionMode.Nominal, states.Cast<ISelectionPoint>().ToList());

                GenerateScript(script);

                return script.Script;
            }

            return string.Empty;
        }

        public string GetSelectionObject()
        {
            var window = InteractionWindow.ActiveWindow;

            if (window != null)
            {
                var states = window.RootContext.SelectionPoints;
                var script = new InsertSelectionScripter(ScriptSelectionMode.Default, states.Cast<ISelectionPoint>().ToList());

                GenerateScript(script);

                return script.Script;
            }
            return string.Empty;
        }

        public string GetSelectionRay()
        {
            var window = InteractionWindow.ActiveWindow;

            if (window != null)
            {
                var states = window.RootContext.SelectionPoints;
                var script = new InsertSelectionScripter(ScriptSelectionMode.Ray, states.Cast<ISelectionPoint>().ToList());

                GenerateScript(script);

                return script.Script;
            }
            return string.Empty;
        }

        /// <summary>
        /// The Active and WaitForSelection forms pass an empty point list and do not need an active
        /// window.
        /// </summary>
        public string GetSelectionActive()
        {
            var script = new InsertSelectionScripter(ScriptSelectionMode.Active, new List<ISelectionPoint>());

            GenerateScript(script);

            return script.Script;
        }

        public string GetSelectionInteractive()
        {
            var script = new InsertSelectionScripter(ScriptSelectionMode.WaitForSelection, new List<ISelectionPoint>());

            GenerateScript(script);

            return script.Script;
        }

        public void GeneratePreScript(IScripter initializer, int count = 0)
        {
            // Nothing happens while recording is off, while a script runs, or when no generator
            // exists for the type, API version and count.
            if (!IsRecordEnabled || ScriptHelper.IsScriptRunning) return;

            var generator = ScriptGeneratorManager.Instance.GetInitializer(initializer.GetType(), GetActiveEnvironment().ApiVersion, count);
            if (generator == null) return;

            generator.GeneratePreScript(initializer);
        }

        public void GenerateScript(IScripter scripter, int count = 0, bool autoOnly = false)
        {
            // The thread culture and UI culture are switched to en-US so generated numbers use a
            // period as the decimal separator. The finally block restores both, even when
            // generation throws.
            CultureInfo oldLanguage = CultureInfo.GetCultureInfo("en-US");
            var oldThreadCulture = Thread.CurrentThread.CurrentCulture;
            var oldUiCulture = Thread.CurrentThread.CurrentUICulture;
            try
            {
                Thread.CurrentThread.CurrentCulture = oldLanguage;
                Thread.CurrentThread.CurrentUICulture = oldLanguage;

                if (scripter is ICommandInitializer)
                {
                    var binaryData = ((ICommandInitializer) scripter).GetCommandBinaryData();
                    if (binaryData != null)
                    {
                        ScriptCommandBinaryDataManager.Instance.AddToMap(binaryData);
                    }
                }

                // Cleared first so that old text never survives a failed generation.
                scripter.Script = null;
                var generator = GeneratorManger.GetInitializer(scripter.GetType(), GetActiveEnvironment().ApiVersion,count);
                // With no registered initializer, the manager's generic GenerateScript is used.
                // With autoOnly set, the else branch runs and generator?. leaves Script null.
                if (generator == null && !autoOnly)
                {
                    scripter.Script = GeneratorManger.GenerateScript(scripter, GetActiveEnvironment().ApiVersion);
                    if (string.IsNullOrEmpty(scripter.Script))
                    {
                        // Below API version 19, an empty result is replaced by a hint when an
                        // initializer exists for version 19.
                        if (GetActiveEnvironment().ApiVersion < 19)
                        {
                            var latest = GeneratorManger.GetInitializer(scripter.GetType(), 19);
                            if (latest != null)
                            {
                                scripter.Script = "# Record failed: Try using latest API version";
                            }
                        }
                    }
                    else
                    {
                        scripter.Script = scripter.Script.Trim();
                    }
                }
                else
                {
                    scripter.Script = generator?.GenerateScript(scripter);
                    if (!string.IsNullOrEmpty(scripter.Script))
                    {
                        scripter.Script = scripter.Script.Trim();
                    }
                }
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = oldThreadCulture;
                Thread.CurrentThread.CurrentUICulture = oldUiCulture;
            }
        }

        public static event EventHandler<string> GlobalScriptGenerated;

        /// <summary>
        /// Unlike GeneratePreScript this does no enable check, so callers must do it first.
        /// </summary>
        private void UpdatePreScript(IScripter initializer)
        {
            var generator = GeneratorManger.GetInitializer(initializer.GetType(), GetActiveEnvironment().ApiVersion);
            if (generator == null) return;

            generator.UpdatePreScript(initializer);
        }

        public IScriptGeneratorManager GeneratorManger
        {
            get { return ScriptGeneratorManager.Instance; }
        }

        public bool RecordMetaData { get; set; }

        /// <summary>
        /// Returns null when there is no active window or root context. A null seed is replaced
        /// with an empty collection.
        /// </summary>
        public System.Collections.Generic.ICollection<IEvaluation> GetSelectionAll(System.Collections.Generic.ICollection<IEvaluation> seed)
        {
            System.Collections.Generic.ICollection<IEvaluation> result = null;
            var window = InteractionWindow.ActiveWindow;
            var context = window?.RootContext;
            if (window != null && context != null)
            {
                result = SelectAllHelper.SelectAll(window, context,
                    seed ?? new System.Collections.ObjectModel.Collection<IEvaluation>());
            }
            return result;
        }

        /// <summary>
        /// Builds a ManualScripter named "Command", with UndoId 0 when newId matches the id saved
        /// at start. If any line begins with optional whitespace and #, the text after the first #
        /// on the first non-empty line becomes the name, and that line's text is removed from the
        /// script.
        /// </summary>
        private IScripter GetScritper(string command, int newId)
        {
            IScripter scripter = new ManualScripter();
            scripter.Script = command;
            scripter.Name = "Command";
            scripter.UndoId = newId;
            if (newId == _undoId)
            {
                scripter.UndoId = 0;
            }

            if (!Regex.Match(command, @"^\s*#", RegexOptions.Multiline).Success) return scripter;

            // Example: "# Move\nmove()" gives the name " Move", keeping the leading space, and the
            // script "move()". For "x=1\n# note" the first line has no #, so the scripter is
            // returned unchanged.
            var head = command.Split(new[] { "\r\n", "\n" }, StringSplitOptions.RemoveEmptyEntries).FirstOrDefault();

            if (head == null) return scripter;
            var commentIndex = head.IndexOf("#", StringComparison.InvariantCulture);

            if (commentIndex < 0) return scripter;

            var name = head.Substring(commentIndex + 1);

            if (string.IsNullOrEmpty(name)) return scripter;

            scripter.Script = command.Replace(head, string.Empty).Trim();
            scripter.Name = name;
            return scripter;
        }

        private void Add(string data, IScripter scripter = null)
        {
            // ScriptGenerated receives the raw data or, failing that, the scripter's script.
            // Without metadata support, used ICommandInfo script objects are renamed to "None" in
            // the event text only, and the recorded scripter keeps its own text.
            if (ScriptGenerated != null)
            {
                string source = null;
                if (!string.IsNullOrEmpty(data))
                {
                    source = data;
                }
                else if (scripter != null && !string.IsNullOrEmpty(scripter.Script))
                {
                    source = scripter.Script;
                }

                if (!string.IsNullOrEmpty(source))
                {
                    // A missing environment counts as supporting metadata, because of the "??
                    // true".
                    if (!(GetActiveEnvironment()?.CanUseMetaData ?? true))
                    {
                        var replaceList = Session.Current.ScriptingContext.ScriptObjectManager.GetUsedScriptObjects(source);
                        foreach (var item in replaceList)
                        {
                            if (item is ICommandInfo)
                            {
                                source = ScriptHelper.RenameVariable(item.Name, "None", source);
                            }
                        }
                    }

                    ScriptGenerated(this, source);
                }
            }
            // With no scripter, the data is parsed by GetScritper using the current undo id.
            var instance = scripter ?? GetScritper(data, UndoManagerBase.ReplayInstance.UndoStepIds.FirstOrDefault());

            instance.Image = _currentImage;
            _currentImage = null;

            var compiledScript = GetActiveEnvironment()?.Interpreter.CompileScript(instance.Script);

            // Compile errors mentioning "return" are ignored. Any other error replaces the
            // recorded script with a failure marker.
            if (compiledScript != null && compiledScript.GetErrors().Any(e => e.Text != "return" && !e.Message.Contains("return")))
            {
                instance.Script = "# Record Failed";
            }
            
            GetActiveEnvironment()?.OnRecord(instance);
        }

        private IScriptEnvironmentBase GetActiveEnvironment()
        {
            // The feature-track environment is preferred, and the active environment is used only
            // when there is none.
            var featureEnv = Session.Current.ScriptingContext.FeatureTrackEnvironment;
            return featureEnv ?? Session.Current.ScriptingContext.ActiveEnvironment;
        }
    }
}
