/*
 * Journals selection changes of feature track blocks. Replay sets Selected on the block view that
 * the feature track manager's GetFromIndex returns for the recorded index. Record writes two
 * parameters, the index and the new selected value, and replay also accepts a three-parameter
 * form.
 */
using RalvoLio.ViewModels;
using RalvoLio.ViewModels.Script;
using OblaLio.Journal;
using OblaLio.UserInterface;
using System;

namespace OblaLio
{
    internal class ReplaySelectAction : JournalExecutableAction
    {
        private const string JournalName = "ReplaySelectAction";

        public static ReplaySelectAction Instance
        {
            get
            {
                return Singleton<ReplaySelectAction>.Instance;
            }
        }

        public static void Register()
        {
            JournalManager.Instance.JournalActionManager.Add((JournalAction)ReplaySelectAction.Instance);
        }

        private ReplaySelectAction()
          : base("ReplaySelectAction", false)
        {
            Execute += new JournalActionEventHandler(DoExecute);
        }

        private object[] CreateParameterList(params object[] objects)
        {
            return objects;
        }

        public void Record(int from, bool value)
        {
            // Nothing is written while the journal is running.
            if (JournalManager.Instance.IsJournalRunning)
                return;
            DoJournalOut(JournalName, string.Empty, this.CreateParameterList(from, value));
        }

        private void DoExecute(object sender, JournalActionEventArgs e)
        {
            int index;
            bool selected;
            // In the three-parameter form the first value is parsed but not applied, so ["1", "5",
            // "true"] and ["5", "true"] both select the block at index 5.
            if (e.Parameters.Length == 3)
            {
                int ignored = int.Parse(e.Parameters[0]);
                index = int.Parse(e.Parameters[1]);
                selected = bool.Parse(e.Parameters[2]);
            }
            else
            {
                // Any count other than two or three throws.
                if (e.Parameters.Length != 2)
                    throw new ArgumentException("Expecting 3 arguments.");
                index = int.Parse(e.Parameters[0]);
                selected = bool.Parse(e.Parameters[1]);
            }
            (Session.Current.ScriptingContext.FeatureTrackEnvironment.FeatureTrackManager as IFeatureTrackManager).GetFromIndex(index).Selected = selected;
        }
    }
}
