using System.IO;
using OblaLio.Journal;

namespace OblaLio.Api.V19.Unsupported
{
    ///<summary>Utilities for the <see cref="Journal"/></summary>
    public class JournalMethods
    {
        /// <summary>
        /// Created lazily by Static and reused for every later call.
        /// </summary>
        private static JournalMethodsStatic factory;

        private static JournalMethodsStatic Static
        {
            get { return factory ?? (factory = SingleCall.Create<JournalMethodsStatic>()); }
        }

        /// <summary>   Writes the auto load addIn json to the journal </summary>
        /// <param name="triggerCommandName">The name of the command that will cause loading of the addIn. Empty string if load is immediate. </param>
        /// <param name="manifestLine">The Json string that contains all of the information required to load the addIn </param>
        public static void RecordAutoLoadAddIn(string triggerCommandName, string manifestLine)
        {
            Static.RecordAutoLoadAddIn(triggerCommandName, manifestLine);
        }


        public static void RecordAddInSettings(string triggerCommandName, string settingsCommandName, string data)
        {
            Static.RecordAddInSettings(triggerCommandName, settingsCommandName, data);
        }

        public static void WriteAddInSettings(string settingsCommandName, string data)
        {
            Static.WriteAddInSettings(settingsCommandName, data);
        }

        /// <summary>
        /// This is an unsupported API that may change in the future.
        /// Run the <see cref="Journal"/> associated with a particular file path.
        /// </summary>
        /// <param name="journalFile">Path to the file to open and run.</param>
        /// <param name="delay">Milliseconds between each command</param>
        /// <remarks>
        /// Unlike <see cref="RunJournal(string,bool,int)"/>, this does not force validation and will also not show errors in the GUI. 
        /// </remarks>
        public static JournalResults RunJournalNoValidation(string journalFile, int delay)
        {
            // The final true or false is the validate flag. Here validation is off, and errors are
            // not shown.
            return Static.RunJournal(journalFile, false, delay, false);
        }

        /// <summary>
        /// This is an unsupported API that may change in the future.
        /// Run the <see cref="Journal"/> associated with a particular file path.
        /// Validation is forced and errors are ignored.
        /// </summary>
        /// <param name="journalFile">Path to the file to open and run.</param>
        /// <param name="delay">Milliseconds between each command</param>
        public static void RunJournal(string journalFile, int delay = 0)
        {
            // Errors are not shown. The results are discarded, and the method still waits for the
            // replay to finish.
            Static.RunJournal(journalFile, false, delay, true);
        }

        /// <summary>
        /// This is an unsupported API that may change in the future.
        /// Run the <see cref="Journal"/> associated with a particular file path.
        /// Validation is forced.
        /// </summary>
        /// <param name="journalFile">Path to the file to open and run.</param>
        /// <param name="showErrors">If true, any errors that occur will be shown in the GUI. Otherwise, they will be ignored and can be found in the journal results.</param>
        /// <param name="delay">Milliseconds between each command</param>
        public static JournalResults RunJournal(string journalFile, bool showErrors, int delay = 0)
        {
            return Static.RunJournal(journalFile, showErrors, delay, true);
        }

        ///<summary>True if currently running a journal</summary>
        public static bool IsJournalRunning()
        {
            return Static.IsJournalRunning();
        }
    }
}
