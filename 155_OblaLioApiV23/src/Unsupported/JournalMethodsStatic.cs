/*
 * Passes journal and add-in settings requests from the API to the main form, the journal manager
 * and the application object. RunJournal checks its inputs on the calling thread. It then replays
 * the journal on the main thread, optionally turning off error reporting and validation, and
 * converts the last journal error into an external result.
 */
using System;
using OblaLio.Journal;

namespace OblaLio.Api.V23.Unsupported
{
    internal class JournalMethodsStatic : RemoteStatic
    {
        public void RecordAutoLoadAddIn(string triggerCommandName, string manifestLine)
        {
            ApplicationHelper.Instance.IMainForm.RecordAutoLoadAddIn(triggerCommandName, manifestLine);
        }

        public void RecordAddInSettings(string triggerCommandName, string settingsCommandName, string data)
        {
            ApplicationHelper.Instance.IMainForm.RecordAddInSettingsCommand(triggerCommandName, settingsCommandName,
                data);
        }

        public void WriteAddInSettings(string settingsCommandName, string data)
        {
            ApplicationHelper.Instance.IMainForm.WriteAddInSettingsCommand(settingsCommandName, data);
        }

        public void UpdateJournalValidation(string newValue)
        {
            ApplicationManager.Application.UpdateJournalValidationFromApi(newValue);
        }

        public JournalResults RunJournal(string journalFile, bool showErrors, int delay, bool validate)
        {
            // A missing file is rejected before any journal flag or option is changed, so a bad
            // path leaves the application state as it was.
            if (!System.IO.File.Exists(journalFile))
            {
                throw new ArgumentException("The file doesn't exist");
            }
            var mainForm = ApplicationHelper.Instance.IMainForm;
            if (mainForm == null)
            {
                throw new NullReferenceException("Could not get MainForm. Add-in autoload not recorded.");
            }
            return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Main,
                () =>
                {
                    // With showErrors false, the application is told to exit after replay and not
                    // to write a journal file; nothing shown here sets these flags back.
                    if (!showErrors)
                    {
                        JournalHelper.ExitAfterRunningJournal = true;
                        JournalHelper.WriteJournalFile = (Flag)false;
                    }
                    // With validate false, the assert listener is set up and replay validation is
                    // switched off in the default options before replay starts.
                    if (!validate)
                    {
                        JournalAssertListener.Setup();
                        OblaLio.Options.Default.ValidateDuringReplay = false;
                    }
                    mainForm.ReplayJournalFileFromApi(journalFile, -1, delay);
                    // LastError is read after the replay call returns and is converted to the
                    // public JournalResults type.
                    return JournalResultsHelper.ToExternal(JournalManager.Instance.LastError);
                });
        }

        public bool IsJournalRunning()
        {
            return JournalManager.Instance.IsJournalRunning;
        }
    }
}
