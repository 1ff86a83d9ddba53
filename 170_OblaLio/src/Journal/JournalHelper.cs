using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace OblaLio.Journal
{
    /// <summary>
    /// What journal recording and replay share: how a step's options are written and read back, how a recorded
    /// path is found on this machine, and the switches of an unattended (regression) run.
    /// </summary>
    public static class JournalHelper
    {
        private static readonly List<string> journalTagList = new List<string>();

        private static Flag writeJournalFile = new Flag(true);

        /// <summary>
        /// Whether the program exits once the journal it replays is done; held by the journal settings, where the
        /// command line (/ExitAfterJournal) puts it at start-up.
        /// </summary>
        public static bool ExitAfterRunningJournal
        {
            get { return JournalSettings.JournalExitWhenDone; }
            set { JournalSettings.JournalExitWhenDone = value; }
        }

        /// <summary>
        /// True while a journal replays in a run that exits when it is done (a regression run): nothing may then wait
        /// for the user, so errors are logged instead of shown.
        /// </summary>
        public static bool IsJournalRunningRegressionTests
        {
            get { return JournalManager.Instance.IsJournalRunning && ExitAfterRunningJournal; }
        }

        /// <summary>
        /// True when every fault is reported in full, so that a regression run's log tells what went wrong.
        /// </summary>
        public static bool IsJournalReportingPicky
        {
            get { return IsJournalRunningRegressionTests; }
        }

        /// <summary>
        /// Whether the journal being replayed is itself recorded to a journal file (off for unattended runs).
        /// </summary>
        public static Flag WriteJournalFile
        {
            get { return writeJournalFile; }
            set { writeJournalFile = value; }
        }

        /// <summary>
        /// True while the chapters of a journal are replayed one after another.
        /// </summary>
        public static bool IsRunningChapter { get; set; }

        /// <summary>
        /// True when the journal replays with no delay between its steps.
        /// </summary>
        public static bool IsJournalRunningWithoutDelay { get; set; }

        /// <summary>
        /// Forces replay to use the recorded auto-scale values rather than recompute them.
        /// </summary>
        public static bool AutoScaleInfoUseJournalValues { get; set; }

        /// <summary>
        /// Forces replay to use the recorded rotation values rather than recompute them.
        /// </summary>
        public static bool RotationInfoUseJournalValues { get; set; }

        /// <summary>
        /// The tags met in the journal being replayed; emptied when a replay starts.
        /// </summary>
        public static List<string> JournalTagList
        {
            get { return journalTagList; }
        }

        /// <summary>
        /// The journal's form of a bool, as <see cref="StringToBoolean"/> reads it back.
        /// </summary>
        public static string BooleanToString(bool value)
        {
            return value ? Boolean.TrueString : Boolean.FalseString;
        }

        /// <summary>
        /// Reads a bool written by <see cref="BooleanToString"/> (case and surrounding blanks do not matter);
        /// any other text throws <see cref="FormatException"/>.
        /// </summary>
        public static bool StringToBoolean(string value)
        {
            return Boolean.Parse(value);
        }

        /// <summary>
        /// A step's options as the journal line carries them: each value in invariant form, separated by commas.
        /// </summary>
        public static string BuildOptionsString(params object[] options)
        {
            return ParamsToString(options, false);
        }

        /// <summary>
        /// As <see cref="BuildOptionsString"/>, leaving out null and empty values.
        /// </summary>
        public static string BuildOptionsStringSkippingEmpty(params object[] options)
        {
            List<object> values = new List<object>();
            foreach (object option in options)
            {
                if (!String.IsNullOrEmpty(ToJournalString(option)))
                    values.Add(option);
            }
            return ParamsToString(values.ToArray(), false);
        }

        /// <summary>
        /// The values separated by commas; with quote, each in double quotes.
        /// </summary>
        public static string ParamsToString(object[] parameters, bool quote)
        {
            if (parameters == null)
                return String.Empty;
            StringBuilder text = new StringBuilder();
            for (int i = 0; i < parameters.Length; i++)
            {
                if (i > 0)
                    text.Append(',');
                string value = ToJournalString(parameters[i]);
                text.Append(quote ? "\"" + value + "\"" : value);
            }
            return text.ToString();
        }

        /// <summary>
        /// A recorded path as it names the same file here: the folders written as environment variables
        /// (%APPDATA%\..., see FileSettings.CompressFormatPath) expanded.
        /// </summary>
        public static string ConvertToRightPath(string path)
        {
            if (String.IsNullOrEmpty(path))
                return path;
            return Environment.ExpandEnvironmentVariables(path);
        }

        /// <summary>
        /// The file a recorded name stands for: the name itself when that file exists, else the file of that name
        /// beside the journal being replayed; when neither exists, the name unchanged, or null when mustExist.
        /// </summary>
        public static string ResolveName(string name, bool mustExist)
        {
            if (String.IsNullOrEmpty(name) || File.Exists(name))
                return name;
            string journalFile = JournalManager.Instance.CurrentRunningJournalFile;
            if (!String.IsNullOrEmpty(journalFile))
            {
                string besideJournal = Path.Combine(Path.GetDirectoryName(Path.GetFullPath(journalFile)), Path.GetFileName(name));
                if (File.Exists(besideJournal))
                    return besideJournal;
            }
            return mustExist ? null : name;
        }

        /// <summary>
        /// A recorded file name made to fit this machine (<see cref="ConvertToRightPath"/>, then <see cref="ResolveName"/>).
        /// </summary>
        public static string ConvertFilenameToRightFilename(string fileName)
        {
            return ResolveName(ConvertToRightPath(fileName), false);
        }

        /// <summary>
        /// Each recorded file name made to fit this machine, in a new array.
        /// </summary>
        public static string[] ConvertArrayToRightPaths(string[] fileNames)
        {
            if (fileNames == null)
                return null;
            return Array.ConvertAll(fileNames, ConvertFilenameToRightFilename);
        }

        /// <summary>
        /// The mouse button (or buttons, "Left, Right") a journal step names; an empty name is none.
        /// </summary>
        public static MouseButtons GetMouseButtonFromString(string buttonName)
        {
            if (String.IsNullOrEmpty(buttonName))
                return MouseButtons.None;
            return (MouseButtons)Enum.Parse(typeof(MouseButtons), buttonName, true);
        }

        /// <summary>
        /// Writes the message and the exception's to the trace log and gives the text back for the status bar.
        /// </summary>
        public static string OutputTraceDebugPlaybackMessage(string message, Exception exception)
        {
            string text = exception == null ? message : message + ": " + exception.Message;
            Trace.WriteLine(text);
            return text;
        }

        /// <summary>
        /// Writes the message and the exception's to the trace log.
        /// </summary>
        public static void OutputTraceDebugMessage(string message, Exception exception)
        {
            OutputTraceDebugPlaybackMessage(message, exception);
        }

        /// <summary>
        /// As <see cref="OutputTraceDebugMessage"/>, naming the journal replayed and its step.
        /// </summary>
        public static void OutputTraceDebugMessageAboutRunningJournal(string message, Exception exception)
        {
            JournalManager journal = JournalManager.Instance;
            OutputTraceDebugMessage(String.Format(CultureInfo.InvariantCulture, "{0} (journal {1}, step {2})", message,
                journal.CurrentRunningJournalFile, journal.JournalReplayingStepNumber), exception);
        }

        private static string ToJournalString(object value)
        {
            return Convert.ToString(value, CultureInfo.InvariantCulture) ?? String.Empty;
        }
    }
}
