/*
 * Runs journal replays and records add-in journal entries for the public JournalMethods wrappers.
 * The recording calls pass straight to the main form. RunJournal checks its inputs on the calling
 * thread, then replays on the main thread. Before the replay it adjusts global journal settings,
 * and it returns the last journal error as the result.
 */
using OblaLio.Journal;
using OblaLio.UserInterface;

namespace OblaLio.Api.V19.Unsupported
{
    internal class JournalMethodsStatic : RemoteStatic
    {
        public void RecordAutoLoadAddIn(string triggerCommandName, string manifestLine)
        {
            ApplicationHelper.Instance.IMainForm.RecordAutoLoadAddIn(triggerCommandName, manifestLine);
        }

        public void RecordAddInSettings(string triggerCommandName, string settingsCommandName, string data)
        {
            ApplicationHelper.Instance.IMainForm.RecordAddInSettingsCommand(triggerCommandName, settingsCommandName, data);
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
            // Both checks run before dispatch, so a missing file or an absent main form throws on
            // the caller's thread without touching any journal setting.
            if (System.IO.File.Exists(journalFile) == false)
            {
                throw new System.ArgumentException("The file doesn't exist");
            }

            var mainForm = ApplicationHelper.Instance.IMainForm;
            if (mainForm == null)
            {
                throw new System.NullReferenceException("Could not get MainForm. Add-in autoload not recorded.");
            }

            return GetValue(access: Access.Read,
                            thread: UseThread.Main,
                            getValue: () =>
                           {
                               // These flags live on shared static settings and nothing here sets
                               // them back, so they stay in effect after the replay returns.
                               if (showErrors == false)
                               {
                                   JournalHelper.ExitAfterRunningJournal = true;
                                   JournalHelper.WriteJournalFile = (Flag)false;
                               }
                               if (validate == false)
                               {
                                   JournalAssertListener.Setup();
                                   OblaLio.Options.Default.ValidateDuringReplay = false;
                               }
                               mainForm.ReplayJournalFileFromApi(journalFile, -1, delay);
                               // The result is whatever error the journal manager last recorded,
                               // converted to the external JournalResults type.
                               return JournalManager.Instance.LastError.ToExternal();
                           });
        }

        public bool IsJournalRunning()
        {
            // The flag is read directly rather than through GetValue, so no thread or access mode
            // is applied.
            return OblaLio.Journal.JournalManager.Instance.IsJournalRunning;
        }
    }
}
