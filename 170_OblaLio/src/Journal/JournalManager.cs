using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace OblaLio.Journal
{
    /// <summary>
    /// The session's journal: one for the program, holding the journal actions that write and replay its lines.
    /// </summary>
    public class JournalManager
    {
        private static readonly JournalManager instance = new JournalManager();

        private readonly JournalActionManager journalActionManager = new JournalActionManager();

        private readonly JournalOutputItemBuffer outputItemBuffer = new JournalOutputItemBuffer();

        private int pendingAsyncOperations;

        private Action scriptSync;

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
        public bool IsJournalRunning { get; internal set; }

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
    }
}
