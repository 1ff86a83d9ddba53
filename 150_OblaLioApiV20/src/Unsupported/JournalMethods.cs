using System;
using System.IO;
using OblaLio.Journal;
using OblaLio.UserInterface;

namespace OblaLio.Api.V20.Unsupported
{
    using JournalResults = OblaLio.Api.V23.Unsupported.JournalResults;
    using JournalResultsHelper = OblaLio.Api.V23.Unsupported.JournalResultsHelper;
    using SingleCall = OblaLio.Api.V23.SingleCall;

    /// <summary>
    /// <para>By using this class you acknowledge that you are accessing unsupported APIs. 
    /// Please be aware that the implementation of these APIs may be changed or the APIs may be removed in the 
    /// following releases of OblaLio.</para>
    /// 
    /// <para>This class contains a number of static methods that may be of interest to some add-ins, but are not 
    /// considered primary functionality. </para>
    /// </summary>
    public class JournalMethods
    {
        static JournalMethodsStatic factory;
        /// <summary>
        /// Lazily created on first use and then cached; the null check is not synchronized.
        /// </summary>
        static JournalMethodsStatic Static => factory ?? (factory = SingleCall.Create<JournalMethodsStatic>());

        /// <summary>Record an add-in so it will be automatically loaded when some trigger command is played from the journal.</summary>
        /// <param name="triggerCommandName">The name of the command that will trigger the add-in to be loaded.</param>
        /// <param name="manifestLine">The line in the manifest file needed to load the command.</param>
        public static void RecordAutoLoadAddIn(string triggerCommandName, string manifestLine)
        {
            Static.RecordAutoLoadAddIn(triggerCommandName, manifestLine);
        }

        /// <summary>Record a settings package that will be automatically written when some trigger command is played from the journal.</summary>
        /// <param name="triggerCommandName">The name of the command that will trigger the add-in to be loaded.</param>
        /// <param name="settingsCommandName">The name of the command that will be played.</param>
        /// <param name="data">The data package to send as the second string to the settings command.</param>
        /// <remarks>A common pattern would be to install a journal command that brings up a UI whose OK button 
        /// should record the user selections in the journal. When the some other UI (trigger command) is OK'ed, the journal would
        /// first record the regular journal command for that trigger UI, then record the settings command, and already filled
        /// in settings package. Finally after all the standard journaling is complete from the trigger, the settings package would
        /// be played to reapply the user selections from the original UI. </remarks>
        public static void RecordAddInSettings(string triggerCommandName, string settingsCommandName, string data)
        {
            Static.RecordAddInSettings(triggerCommandName, settingsCommandName, data);
        }

        /// <summary>Immediately record the settings package to the journal.</summary>
        /// <param name="settingsCommandName">The name of the command that will be played.</param>
        /// <param name="data">The data package to send as the second string to the settings command.</param>
        public static void WriteAddInSettings(string settingsCommandName, string data)
        {
            Static.WriteAddInSettings(settingsCommandName, data);
        }

        /// <summary>
        /// Runs a journal file, suppressing all errors and asserts, and disabling validation of the journal.
        /// </summary>
        /// <param name="journalFile">The journal to play</param>
        /// <param name="delay">Delay (in ms) between playing back commands</param>
        public static JournalResults RunJournalNoValidation(string journalFile, int delay)
        {
            // Validation is off, which installs the assert listener and turns off replay
            // validation.
            return Static.RunJournal(journalFile, false, delay, false);
        }

        /// <summary>Runs a journal file, suppressing viewing any errors.</summary>
        /// <param name="journalFile">The journal to play.</param>
        /// <param name="delay">Delay (in ms) between playing back commands.</param>
        public static void RunJournal(string journalFile, int delay = 0)
        {
            // The results are discarded; errors are not shown.
            Static.RunJournal(journalFile, false, delay, true);
        }

        /// <summary>Runs a journal file.</summary>
        /// <param name="journalFile">The journal to play.</param>
        /// <param name="showErrors">Determines whether to report any journaling errors in a UI, or return them quietly.</param>
        /// <param name="delay">Delay (in ms) between playing back commands.</param>
        public static JournalResults RunJournal(string journalFile, bool showErrors, int delay = 0)
        {
            return Static.RunJournal(journalFile, showErrors, delay, true);
        }
        /// <summary>Returns true if a journal is currently being played back.</summary>
        public static bool IsJournalRunning()
        {
            return Static.IsJournalRunning();
        }
    }

    [Private]
    class JournalMethodsStatic : RemoteStatic
    {
        [Private]
        public void RecordAutoLoadAddIn(string triggerCommandName, string manifestLine)
        {
            ApplicationHelper.Instance.IMainForm.RecordAutoLoadAddIn(triggerCommandName, manifestLine);
        }

        [Private]
        public void RecordAddInSettings(string triggerCommandName, string settingsCommandName, string data)
        {
            ApplicationHelper.Instance.IMainForm.RecordAddInSettingsCommand(triggerCommandName, settingsCommandName, data);
        }

        [Private]
        public void WriteAddInSettings(string settingsCommandName, string data)
        {
            ApplicationHelper.Instance.IMainForm.WriteAddInSettingsCommand(settingsCommandName, data);
        }

        [Private]
        public void UpdateJournalValidation(string newValue)
        {
            ApplicationManager.Application.UpdateJournalValidationFromApi(newValue);
        }

        [Private]
        public JournalResults RunJournal(string journalFile, bool showErrors, int delay, bool validate)
        {
            // These checks run on the calling thread before playback, so a missing file or main
            // form fails before any journal options are changed.
            if (!File.Exists(journalFile))
                throw new ArgumentException("The file doesn't exist");
            IMainForm mainForm = ApplicationHelper.Instance.IMainForm;
            if (mainForm == null)
                throw new NullReferenceException("Could not get MainForm. Add-in autoload not recorded.");
            // Playback runs on the main thread.
            return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Main, new GetValue<JournalResults>(() =>
            {
                if (!showErrors)
                {
                    // These flags are set globally and are never restored here, so they carry over
                    // to later use of the session.
                    JournalHelper.ExitAfterRunningJournal = true;
                    JournalHelper.WriteJournalFile = false;
                }
                if (!validate)
                {
                    JournalAssertListener.Setup();
                    // This global option stays false after playback.
                    OblaLio.Options.Default.ValidateDuringReplay = false;
                }
                // -1 and the delay in milliseconds are passed straight to the replay; the result
                // is the journal manager's last error.
                mainForm.ReplayJournalFileFromApi(journalFile, -1, delay);
                return JournalResultsHelper.ToExternal(JournalManager.Instance.LastError);
            }));
        }

        [Private]
        public bool IsJournalRunning()
        {
            return JournalManager.Instance.IsJournalRunning;
        }
    }
}
