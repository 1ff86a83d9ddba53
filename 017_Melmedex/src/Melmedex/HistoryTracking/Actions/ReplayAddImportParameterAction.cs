/*
 * Records and replays toggling whether an imported parameter of a feature track block is added.
 * Record writes the flag, the block index and the parameter index through the base DoJournalOut,
 * unless a journal is running. DoExecute requires exactly three parameters and parses them. It
 * resolves the block through the feature track manager's GetFromIndex and sets Added on the
 * indexed imported parameter.
 */
using RalvoLio.ViewModels.Script;
using OblaLio.Journal;
using OblaLio.UserInterface;
using System;

namespace Melmedex.HistoryTracking.Actions
{
    //Replayable action for Toggling a parameter for use in a downstream block
    public class ReplayAddImportParameterAction : JournalExecutableAction
    {
        private const string JournalName = "ReplayAddImportParameterAction";

        public static ReplayAddImportParameterAction Instance => OblaLio.Singleton<ReplayAddImportParameterAction>.Instance;

        public static void Register()
        {
            JournalManager.Instance.JournalActionManager.Add(Instance);
        }

        private ReplayAddImportParameterAction() : base(JournalName, false)
        {
            Execute += DoExecute;
        }

        private object[] CreateParameterList(params object[] objects)
        {
            return objects;
        }

        public void Record(bool add, int block, int paramIndex)
        {
            if (JournalManager.Instance.IsJournalRunning)
            {
                return;
            }

            DoJournalOut(JournalName, string.Empty, new object[] {add, block, paramIndex});
        }

        private void DoExecute(object sender, JournalActionEventArgs e)
        {
            if (e.Parameters.Length != 3)
            {
                throw new ArgumentException("Expecting 3 arguments.");
            }

            // With parameters "True", "2" and "0", the block at index 2 gets
            // ImportedParameters[0].Added set to true. Text that does not parse throws
            // FormatException.
            var state = bool.Parse(e.Parameters[0]);
            var block = Session.Current.ScriptingContext.FeatureTrackEnvironment.FeatureTrackManager;
            var expression = (block as IFeatureTrackManager).GetFromIndex(int.Parse(e.Parameters[1]));
            var paramIndex = int.Parse(e.Parameters[2]);

            expression.ImportedParameters[paramIndex].Added = state;
        }
    }
}
