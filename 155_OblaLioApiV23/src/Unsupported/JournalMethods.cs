using OblaLio.Api.V23.Geometry;
using OblaLio.Api.V23.Modeler;
using OblaLio.Api.V23.Unsupported;

namespace OblaLio.Api.V23.Unsupported
{
    /// <summary>
    /// Unsupported journal methods.
    /// </summary>
    public class JournalMethods
    {
        static JournalMethodsStatic factory;
        static JournalMethodsStatic Static
        {
            // The static helper is created on first use. There is no lock, so two threads arriving
            // at once may each create one, and the last one stored wins.
            get { return factory ?? (factory = SingleCall.Create<JournalMethodsStatic>()); }
        }

        /// <summary>
        /// Saves AddIn to a journal file.
        /// </summary>
        public static void RecordAutoLoadAddIn(string triggerCommandName, string manifestLine)
        {
            Static.RecordAutoLoadAddIn(triggerCommandName, manifestLine);
        }

        /// <summary>
        /// Saves AddIn Settings data to a journal file.
        /// </summary>
        public static void RecordAddInSettings(string triggerCommandName, string settingsCommandName, string data)
        {
            Static.RecordAddInSettings(triggerCommandName, settingsCommandName, data);
        }

        /// <summary>
        /// Saves AddIn Settings data to a journal file.
        /// </summary>
        public static void WriteAddInSettings(string settingsCommandName, string data)
        {
            Static.WriteAddInSettings(settingsCommandName, data);
        }

        /// <summary>
        /// Runs the specified journal file without validation.
        /// </summary>
        public static JournalResults RunJournalNoValidation(string journalFile, int delay)
        {
            // Passes validation off and never shows errors. The only difference from the
            // RunJournal overloads is the final flag.
            return Static.RunJournal(journalFile, false, delay, false);
        }

        /// <summary>
        /// Runs the specified journal file.
        /// </summary>
        public static void RunJournal(string journalFile, int delay = 0)
        {
            // Runs with errors hidden. The results are thrown away, so use the other overload to
            // inspect them.
            Static.RunJournal(journalFile, false, delay, true);
        }

        /// <summary>
        /// Runs the specified journal file.
        /// </summary>
        public static JournalResults RunJournal(string journalFile, bool showErrors, int delay = 0)
        {
            // Delay defaults to 0, and validation is always on in this overload.
            return Static.RunJournal(journalFile, showErrors, delay, true);
        }

        /// <summary>
        /// Runs the specified journal file, validated; <see cref="JournalOptions.Interactive"/> shows its errors.
        /// </summary>
        public static JournalResults RunJournal(string journalFile, JournalOptions options)
        {
            return Static.RunJournal(journalFile, options == JournalOptions.Interactive, 0, true);
        }

        /// <summary>
        /// Checks to see if a journal is currently running.
        /// </summary>
        public static bool IsJournalRunning()
        {
            return Static.IsJournalRunning();
        }
    }
}
