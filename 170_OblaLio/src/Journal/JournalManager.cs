using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Management;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace OblaLio.Journal
{
    /// <summary>
    /// The session's journal: one for the program, holding the journal actions that write and replay its lines.
    /// </summary>
    public class JournalManager : IJournalManager
    {
        private static readonly JournalManager instance = new JournalManager();

        private readonly JournalActionManager journalActionManager = new JournalActionManager();

        private readonly JournalOutputItemBuffer outputItemBuffer = new JournalOutputItemBuffer();

        private int pendingAsyncOperations;

        private Action scriptSync;

        private bool isJournalRunning;

        private int suspendRunningJournal;

        private JournalManager()
        {
        }

        public static JournalManager Instance
        {
            get { return instance; }
        }

        public JournalActionManager JournalActionManager
        {
            get { return journalActionManager; }
        }

        /// <summary>
        /// Output of nested commands, held until the outermost command completes.
        /// </summary>
        public JournalOutputItemBuffer OutputItemBuffer
        {
            get { return outputItemBuffer; }
        }

        /// <summary>
        /// True while a journal is being replayed; actions then run from the journal and write nothing.
        /// </summary>
        public bool IsJournalRunning
        {
            get { return isJournalRunning; }
            internal set
            {
                if (isJournalRunning == value)
                    return;
                isJournalRunning = value;
                EventHandler<ValueChangedEventArgs<bool>> handler = JournalRunningChanged;
                if (handler != null)
                    handler(this, new ValueChangedEventArgs<bool>(!value, value));
            }
        }

        /// <summary>
        /// Raised when a replay starts or ends (<see cref="IsJournalRunning"/> changes).
        /// </summary>
        public event EventHandler<ValueChangedEventArgs<bool>> JournalRunningChanged;

        /// <summary>
        /// The number of the journal step being replayed (0 before the first).
        /// </summary>
        public long JournalReplayingStepNumber { get; internal set; }

        /// <summary>
        /// The path of the journal being replayed.
        /// </summary>
        public string CurrentRunningJournalFile { get; set; }

        /// <summary>
        /// The object whose validation the journal lines being written belong to; its type names the step's class
        /// (VC=) and replay checks against it. Writers set it around their lines and put back what was there.
        /// </summary>
        public object JournalValidateClass { get; set; }

        /// <summary>
        /// Where the journal being recorded is written; null when none is.
        /// </summary>
        public TextWriter JournalStream { get; set; }

        /// <summary>
        /// Sets the validate class (as <see cref="JournalValidateClass"/>) without a journal entry of its own: the
        /// validation line the setter writes next names it.
        /// </summary>
        public object JournalValidateClassOnly
        {
            get { return JournalValidateClass; }
            set { JournalValidateClass = value; }
        }

        /// <summary>
        /// True while a journal is replayed and documents are still loading in the background: what the loading
        /// has not finished (a component's loaded state) is then not compared.
        /// </summary>
        public bool IsJournalBackgroundLoadingInProgress
        {
            get { return IsJournalRunning && BackgroundLoading.IsInProgress; }
        }

        /// <summary>
        /// The start of a validation line for the class named: <c>S=step;VC=typeName</c>, in the form the journal
        /// runner reads back as a validation step (and writes in its suggested lines).
        /// </summary>
        public string BuildJournalValidateHeader(string typeName)
        {
            return JournalKeyNames.S + "=" + JournalReplayingStepNumber.ToString(CultureInfo.InvariantCulture) + ";" + JournalKeys.VC + "=" + typeName;
        }

        /// <summary>
        /// Set when the user has just acted with the mouse in a view (what a journal writer checks before it
        /// writes a step of its own).
        /// </summary>
        public bool HasMouseActionHappenedRecently { get; set; }

        /// <summary>The name of the command a replayed mouse action is running; empty when none.</summary>
        public string CurrentlyExecutingCommand { get; set; }

        /// <summary>
        /// Writes what the journal being recorded holds to its file now.
        /// </summary>
        public void FlushJournalStream()
        {
            TextWriter stream = JournalStream;
            if (stream != null)
                stream.Flush();
        }

        /// <summary>
        /// Writes the line as it is to the journal being recorded.
        /// </summary>
        public void WriteToJournal(string line)
        {
            WriteToJournal(line, null);
        }

        /// <summary>
        /// Writes the line as it is to the journal being recorded; the special results (if given) are asked for
        /// only then, and end the same line as one more quoted item: <c>;"SpecialResults=..."</c>.
        /// </summary>
        public void WriteToJournal(string line, Func<string> specialResults)
        {
            TextWriter stream = JournalStream;
            if (stream == null)
                return;
            if (specialResults != null)
                line += ";\"SpecialResults=" + specialResults() + "\"";
            stream.WriteLine(line);
        }

        /// <summary>
        /// True while work posted through <see cref="JournalBeginInvoke"/> has not yet run; a script waits for it
        /// so that it sees what that work does.
        /// </summary>
        public bool IsWaitingForAsyncOperation
        {
            get { return Volatile.Read(ref pendingAsyncOperations) > 0; }
        }

        /// <summary>
        /// Posts the method to the control's thread (as <see cref="Control.BeginInvoke(Delegate)"/>), counted as
        /// an operation that replay and scripts wait for until it has run.
        /// </summary>
        public void JournalBeginInvoke(Control control, MethodInvoker method)
        {
            Interlocked.Increment(ref pendingAsyncOperations);
            try
            {
                control.BeginInvoke(new MethodInvoker(delegate
                {
                    try
                    {
                        method();
                    }
                    finally
                    {
                        EndAsyncOperation();
                    }
                }));
            }
            catch
            {
                EndAsyncOperation();
                throw;
            }
        }

        /// <summary>
        /// Script sync: once the last posted operation has run, the journal runs the given action (the session's
        /// appended commands) in place of a script polling <see cref="IsWaitingForAsyncOperation"/>.
        /// </summary>
        public void SetUseScriptSync(Action sync)
        {
            scriptSync = sync;
        }

        private void EndAsyncOperation()
        {
            if (Interlocked.Decrement(ref pendingAsyncOperations) == 0 && scriptSync != null)
                scriptSync();
        }

        /// <summary>
        /// Logs a difference that replay validation found (or validation data it could not read) to the trace log,
        /// which an unattended run leaves behind in place of a dialog.
        /// </summary>
        public static void LogValidationError(string message)
        {
            Trace.WriteLine(message);
        }

        /// <summary>
        /// Writes one step: the comment (if any) as a "//" line, then the line with its values, each quoted
        /// ("" inside a value stands for one quote), in brackets: <c>Name("1", "True")</c>.
        /// </summary>
        public void WriteJournalStepLine(string comment, string line, params object[] parameters)
        {
            WriteJournalStepLine(JournalStream, comment, line, parameters);
        }

        /// <summary>
        /// Writes a click on a control as a step: <c>key=controlName,CLICK=value</c> and the values.
        /// </summary>
        public void WriteJournalStepClick(string key, string controlName, string value, params object[] parameters)
        {
            WriteJournalStepLine(string.Empty, key + "=" + controlName + "," + JournalKeys.CLICK + "=" + value, parameters);
        }

        /// <summary>
        /// Writes what a control does as a step: <c>key=controlName,valueKey=value</c> (the command or action it
        /// runs) and the values.
        /// </summary>
        public void WriteJournalClick(string key, string controlName, string value, string valueKey, params object[] parameters)
        {
            WriteJournalClick(JournalStream, key, controlName, value, valueKey, parameters);
        }

        /// <summary>
        /// As <see cref="WriteJournalClick(string, string, string, string, object[])"/>, to the given journal.
        /// </summary>
        public void WriteJournalClick(TextWriter stream, string key, string controlName, string value, string valueKey, params object[] parameters)
        {
            WriteJournalStepLine(stream, string.Empty, key + "=" + controlName + "," + valueKey + "=" + value, parameters);
        }

        private static void WriteJournalStepLine(TextWriter stream, string comment, string line, object[] parameters)
        {
            if (stream == null)
                return;
            if (!String.IsNullOrEmpty(comment))
                stream.WriteLine("// " + comment);
            StringBuilder text = new StringBuilder(line);
            if (parameters != null && parameters.Length > 0)
            {
                text.Append('(');
                for (int i = 0; i < parameters.Length; i++)
                {
                    if (i > 0)
                        text.Append(", ");
                    string value = Convert.ToString(parameters[i], CultureInfo.InvariantCulture) ?? String.Empty;
                    text.Append('"').Append(value.Replace("\"", "\"\"")).Append('"');
                }
                text.Append(')');
            }
            stream.WriteLine(text.ToString());
        }

        /// <summary>
        /// The validation step's command for mass properties (VC=RegenerateMassPropertiesValidationCommand), held
        /// until its end marker compares the values the journal lists with those it measured.
        /// </summary>
        public object JournalMassPropertiesValidateClass { get; set; }

        /// <summary>
        /// The mini toolbar whose validation the journal lines being written (or replayed) belong to.
        /// </summary>
        public object JournalMiniToolbarValidateClass { get; set; }

        /// <summary>
        /// True while a replay checks the values its validation steps hold (the option of the same name).
        /// </summary>
        public bool ValidateDuringReplay
        {
            get { return IsJournalRunning && Options.Default.ValidateDuringReplay; }
        }

        /// <summary>
        /// An error that code run by a replay step reports to the replay, which then stops; Success (Ok) when none.
        /// </summary>
        public ReplayOutcome JournalReplayException { get; set; }

        /// <summary>The last error a replay reported; null when none since <see cref="ResetLastError"/>.</summary>
        public JournalErrorInfo LastError { get; private set; }

        /// <summary>
        /// Records an error of the replay: its outcome and text, with the step replayed and the journal, and logs it.
        /// </summary>
        public void SetLastError(ReplayOutcome outcome, string description)
        {
            LastError = new JournalErrorInfo(outcome, description, JournalReplayingStepNumber, CurrentRunningJournalFile);
            WriteToLog(string.Format(CultureInfo.InvariantCulture, "{0}: step#{1}# {2}", outcome, JournalReplayingStepNumber, description));
        }

        public void ResetLastError()
        {
            LastError = null;
        }

        /// <summary>
        /// Raised as a replay's outcome is reported; a handler may change the outcome before it is recorded.
        /// </summary>
        public event EventHandler<ReplayOutcomeEventArgs> ValidateReplayOutcome;

        /// <summary>The outcome the replay last reported.</summary>
        public ReplayOutcome LastReplayOutcome { get; private set; }

        /// <summary>
        /// Reports a replay's outcome: handlers of <see cref="ValidateReplayOutcome"/> see it first, then it is
        /// recorded and written to the log.
        /// </summary>
        public void OnReplayOutcome(ReplayOutcome outcome)
        {
            ReplayOutcomeEventArgs args = new ReplayOutcomeEventArgs(outcome);
            EventHandler<ReplayOutcomeEventArgs> handler = ValidateReplayOutcome;
            if (handler != null)
                handler(this, args);
            LastReplayOutcome = args.Outcome;
            WriteToLog("Replay outcome: " + args.Outcome + " - " + Path.GetFileName(CurrentRunningJournalFile ?? string.Empty));
        }

        /// <summary>
        /// A new journal starts replaying: no error of the last one is carried over, nor a suspend it asked for.
        /// </summary>
        public void OnStartingNewJournal()
        {
            JournalReplayException = ReplayOutcome.Success;
            suspendRunningJournal = 0;
        }

        /// <summary>
        /// Takes one suspend asked for since the last step; true when there was one and the replay is to stop.
        /// </summary>
        public bool PopSuspendRunningJournal()
        {
            int count;
            do
            {
                count = Volatile.Read(ref suspendRunningJournal);
                if (count <= 0)
                    return false;
            }
            while (Interlocked.CompareExchange(ref suspendRunningJournal, count - 1, count) != count);
            return true;
        }

        /// <summary>The journal file without its extension (folder and name): the replay's log is this plus ".sjlog".</summary>
        public string JournalBaseName { get; set; }

        /// <summary>The validation file the replay compares with: the journal's name plus "_Expect.xml".</summary>
        public string JournalExpectedValidationName { get; set; }

        /// <summary>The validation file the replay writes: the journal's name plus "_Actual.xml".</summary>
        public string JournalActualValidationName { get; set; }

        /// <summary>A file the replayed journal asked for and that could not be found; empty when none.</summary>
        public string JournalsMissingFile { get; set; }

        /// <summary>Where replays put what they write (the -journalscratcharea option); empty when not given.</summary>
        public string JournalScratchArea { get; set; }

        /// <summary>The modeler the journal was recorded with, as the journal names it; empty when it does not say.</summary>
        public string JournalsModeler
        {
            get { return journalsModeler; }
            set { journalsModeler = value ?? string.Empty; }
        }

        private string journalsModeler = string.Empty;

        /// <summary>The validation operation ("Generate" or "Validate") a journal step asked for; it comes before the command line's.</summary>
        public string JournalValidateOp { get; set; }

        /// <summary>While set, closing a window writes no journal line (the program closes it itself).</summary>
        public bool SuppressWindowCloseJournaling { get; set; }

        /// <summary>The number of the journal chapter written next (a chapter is saved as book_N).</summary>
        public int JournalFileSaveChapter
        {
            get { return journalFileSaveChapter; }
            set { journalFileSaveChapter = value; }
        }

        private int journalFileSaveChapter = 1;

        /// <summary>Where each replayed line is also written (the -echojournal option); null when none.</summary>
        public TextWriter EchoJournalStream { get; set; }

        /// <summary>True while the program replays the lines another session appends to a journal (echo).</summary>
        public bool IsJournalEcho { get; set; }

        /// <summary>True while journal debugging (the measure tool's journal debug) is on.</summary>
        public bool IsDebugJournal { get; set; }

        /// <summary>The path of the journal being recorded.</summary>
        public string JournalFile { get; private set; }

        /// <summary>The step number the next recorded step gets (S=); 0 before the first.</summary>
        public long JournalStepNumber { get; set; }

        /// <summary>
        /// Closes the journal being recorded and starts recording a new one at journalFile.
        /// </summary>
        public void Restart(string journalFile)
        {
            Stop();
            JournalFile = journalFile;
            JournalStepNumber = 0;
            JournalStream = new StreamWriter(journalFile, false) { AutoFlush = true };
        }

        /// <summary>
        /// Ends recording: the journal is flushed and closed.
        /// </summary>
        public void Stop()
        {
            TextWriter stream = JournalStream;
            JournalStream = null;
            if (stream != null)
            {
                stream.Flush();
                stream.Close();
            }
        }

        /// <summary>
        /// Starts the journal being recorded with its header.
        /// </summary>
        public void CreateJournalHeader()
        {
            CreateJournalHeader(JournalStream);
        }

        /// <summary>
        /// Writes a journal's header to the given journal: when it was made and the behaviour version it replays
        /// with (the LegacyBehaviorVersion step replay reads first).
        /// </summary>
        public void CreateJournalHeader(TextWriter stream)
        {
            if (stream == null)
                return;
            stream.WriteLine("// Journal created " + GetUniversalTimeFromDateTime(DateTime.Now));
            WriteJournalStepLine(stream, string.Empty, "LegacyBehaviorVersion", new object[] { LegacyBehavior.ActiveVersionString });
        }

        /// <summary>
        /// Writes the behaviour version now active as a step, so that replay from here on behaves as now.
        /// </summary>
        public void WriteLegacyBehaviorVersion()
        {
            WriteJournalStepLine(string.Empty, "LegacyBehaviorVersion", LegacyBehavior.ActiveVersionString);
        }

        /// <summary>
        /// Writes the graphics window's size as a step: <c>S=n,WINDOWSIZE,width,height,isMaximized</c>, the
        /// tokens replay reads after the WINDOWSIZE key.
        /// </summary>
        public void WriteJournalWindowSize(int width, int height, bool isMaximized = false)
        {
            WriteToJournal(string.Format(CultureInfo.InvariantCulture, "{0}={1},{2},{3},{4},{5}",
                JournalKeyNames.S, JournalStepNumber++, JournalKeys.WINDOWSIZE, width, height, isMaximized));
        }

        /// <summary>
        /// Writes the line as it is to the given journal (a chapter or trimmed copy being made).
        /// </summary>
        public void WriteToSpecifiedJournal(TextWriter stream, string line)
        {
            if (stream != null)
                stream.WriteLine(line);
        }

        /// <summary>
        /// Writes the text as a comment line ("// text"), which replay skips.
        /// </summary>
        public void WriteJournalCommentLine(string text)
        {
            WriteToJournal("// " + text);
        }

        /// <summary>
        /// Adds the message to the replay's log (the journal's base name plus ".sjlog"), and to the trace when no
        /// journal is replayed from a file.
        /// </summary>
        public void WriteToLog(string message)
        {
            if (string.IsNullOrEmpty(JournalBaseName))
            {
                Trace.WriteLine(message);
                return;
            }
            try
            {
                File.AppendAllText(JournalBaseName + ".sjlog", message + Environment.NewLine);
            }
            catch (IOException e)
            {
                Trace.WriteLine(message);
                Trace.WriteLine(e.Message);
            }
            catch (UnauthorizedAccessException e)
            {
                Trace.WriteLine(message);
                Trace.WriteLine(e.Message);
            }
        }

        /// <summary>
        /// Traces a replay's progress in the Discovery environment, where the trace is what a run leaves behind.
        /// </summary>
        public void DiscoJournalTrace(string message)
        {
            if (ApplicationHelper.Instance.IsDisco)
                Trace.WriteLine("Journal: " + message);
        }

        /// <summary>
        /// After a replay that succeeded: with the validation operation "Generate", the validation file it wrote
        /// becomes the one later replays compare with.
        /// </summary>
        public void ReplaceUpdatedFileAfterJournalComplete()
        {
            string operation = !string.IsNullOrEmpty(JournalValidateOp) ? JournalValidateOp : CommandLine.Instance.ValidateOp;
            if (!string.Equals(operation, "Generate", StringComparison.CurrentCultureIgnoreCase))
                return;
            string actual = JournalActualValidationName;
            string expected = JournalExpectedValidationName;
            if (string.IsNullOrEmpty(actual) || string.IsNullOrEmpty(expected) || !File.Exists(actual) ||
                string.Equals(Path.GetFullPath(actual), Path.GetFullPath(expected), StringComparison.OrdinalIgnoreCase))
                return;
            try
            {
                File.Copy(actual, expected, true);
            }
            catch (IOException e)
            {
                Trace.WriteLine(e.Message);
            }
            catch (UnauthorizedAccessException e)
            {
                Trace.WriteLine(e.Message);
            }
        }

        /// <summary>
        /// A time as the journal writes it: universal time, "yyyy-MM-dd HH:mm:ssZ".
        /// </summary>
        public static string GetUniversalTimeFromDateTime(DateTime dateTime)
        {
            return dateTime.ToUniversalTime().ToString("u", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Lets go of the modifier keys (Ctrl, Alt, Shift) a replay held down.
        /// </summary>
        public static void ResetModifiers()
        {
            OblaLio.UserInterface.ModifierKeyHelper.SetCtrl(false);
            OblaLio.UserInterface.ModifierKeyHelper.SetAlt(false);
            OblaLio.UserInterface.ModifierKeyHelper.SetShift(false);
        }

        private static bool IsUnattended
        {
            get { return JournalHelper.IsJournalRunningRegressionTests || JournalHelper.ExitAfterRunningJournal; }
        }

        /// <summary>
        /// Reports a difference replay validation found: logged always, and shown to the user unless the run is
        /// unattended.
        /// </summary>
        public static void ShowValidationError(string message)
        {
            LogValidationError(message);
            if (!IsUnattended)
                UIMessageBox.Show(message, "Journal validation error");
        }

        /// <summary>
        /// Reports a difference replay validation found and asks what to do: stop, continue (when allowContinue)
        /// or, when canUpdate, update the journal with what was found and continue (update is then true). An
        /// unattended run only logs it and stops. Success to go on; ReplayValidationFailure to stop.
        /// </summary>
        public static ReplayOutcome ShowNiceValidationError(string message, bool allowContinue, bool canUpdate, out bool update)
        {
            update = false;
            LogValidationError(message);
            if (IsUnattended)
                return ReplayOutcome.ReplayValidationFailure;
            string text = message;
            MessageBoxButtons buttons = MessageBoxButtons.OK;
            if (canUpdate && allowContinue)
            {
                text += "\n\nYes: update the journal and continue. No: continue. Cancel: stop.";
                buttons = MessageBoxButtons.YesNoCancel;
            }
            else if (canUpdate)
            {
                text += "\n\nYes: update the journal and continue. No: stop.";
                buttons = MessageBoxButtons.YesNo;
            }
            else if (allowContinue)
            {
                text += "\n\nOK: continue. Cancel: stop.";
                buttons = MessageBoxButtons.OKCancel;
            }
            DialogResult result = MessageBox.Show(text, "Journal validation error", buttons, MessageBoxIcon.Warning);
            if (result == DialogResult.Yes && canUpdate)
            {
                update = true;
                return ReplayOutcome.Success;
            }
            if ((result == DialogResult.No && allowContinue && canUpdate) || (result == DialogResult.OK && allowContinue))
                return ReplayOutcome.Success;
            return ReplayOutcome.ReplayValidationFailure;
        }

        /// <summary>
        /// The serial numbers of this machine's disks, as Windows reports them; none where they cannot be read.
        /// </summary>
        public IEnumerable<string> GetHardDriveSerialNumbers()
        {
            List<string> serialNumbers = new List<string>();
            try
            {
                using (ManagementObjectSearcher searcher = new ManagementObjectSearcher("SELECT SerialNumber FROM Win32_PhysicalMedia"))
                {
                    foreach (ManagementBaseObject disk in searcher.Get())
                    {
                        object serialNumber = disk["SerialNumber"];
                        if (serialNumber != null)
                            serialNumbers.Add(serialNumber.ToString().Trim());
                    }
                }
            }
            catch (Exception e)
            {
                Trace.WriteLine(e.Message);
            }
            return serialNumbers;
        }

        /// <summary>
        /// Adds to a validation line (begun by <see cref="BuildJournalValidateHeader"/>) the value the target's
        /// method of that name returns now: <c>;name=value</c>, which replay compares with what the method returns
        /// then.
        /// </summary>
        public static string BuildJournalValidateContents(object target, string contents, string name)
        {
            return BuildJournalValidateContents(target, contents, name, false, false, new object[0]);
        }

        /// <summary>
        /// As <see cref="BuildJournalValidateContents(object, string, string)"/>, the method called with the
        /// parameters; with writeParameters each parameter follows as a token of its own (<c>;parameterName=value</c>)
        /// for replay to call the method with.
        /// </summary>
        public static string BuildJournalValidateContents(object target, string contents, string name, bool writeParameters, params object[] parameters)
        {
            return BuildJournalValidateContents(target, contents, name, writeParameters, false, parameters);
        }

        /// <summary>
        /// As above; with quote the name=value token is written in double quotes, which the journal's tokenizer
        /// takes off again (for a value that may hold the separators).
        /// </summary>
        public static string BuildJournalValidateContents(object target, string contents, string name, bool writeParameters, bool quote, params object[] parameters)
        {
            if (parameters == null)
                parameters = new object[0];
            StringBuilder text = new StringBuilder(contents ?? string.Empty);
            MethodInfo method = FindValidateMethod(target, name, parameters.Length);
            object value = null;
            if (method == null)
            {
                Trace.WriteLine("Journal validation: " + (target == null ? "null" : target.GetType().Name) + " has no method " + name);
            }
            else
            {
                value = method.Invoke(target, parameters.Length == 0 ? null : parameters);
            }
            string token = name + "=" + ToValidateString(value);
            text.Append(';').Append(quote ? "\"" + token + "\"" : token);
            if (writeParameters)
            {
                ParameterInfo[] parameterInfos = method != null ? method.GetParameters() : new ParameterInfo[0];
                for (int i = 0; i < parameters.Length; i++)
                {
                    string parameterName = i < parameterInfos.Length ? parameterInfos[i].Name : "P" + i.ToString(CultureInfo.InvariantCulture);
                    text.Append(';').Append(parameterName).Append('=').Append(ToValidateString(parameters[i]));
                }
            }
            return text.ToString();
        }

        private static MethodInfo FindValidateMethod(object target, string name, int parameterCount)
        {
            if (target == null)
                return null;
            foreach (MethodInfo method in target.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
            {
                if (method.Name == name && method.GetParameters().Length == parameterCount)
                    return method;
            }
            return null;
        }

        private static string ToValidateString(object value)
        {
            if (value is double)
                return ((double)value).ToString("R", CultureInfo.InvariantCulture);
            return Convert.ToString(value, CultureInfo.InvariantCulture) ?? string.Empty;
        }

        /// <summary>
        /// Splits a chapter's file name (book_N plus the extension, as a chapter is saved) into the book (folder
        /// and name before the last "_") and the chapter number after it.
        /// </summary>
        public static void GetBookAndChapter(string fileName, out string book, out string chapter)
        {
            string withoutExtension = Path.Combine(Path.GetDirectoryName(fileName) ?? string.Empty, Path.GetFileNameWithoutExtension(fileName));
            int separator = withoutExtension.LastIndexOf('_');
            if (separator < 0)
            {
                book = withoutExtension;
                chapter = string.Empty;
                return;
            }
            book = withoutExtension.Substring(0, separator);
            chapter = withoutExtension.Substring(separator + 1);
        }
    }
}
