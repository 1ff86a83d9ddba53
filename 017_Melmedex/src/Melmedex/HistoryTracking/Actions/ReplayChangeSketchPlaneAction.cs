/*
 * Records and replays a change of sketch plane type for a feature track sketch block. Record
 * writes the block index and the type, unless a journal is running. DoExecute needs exactly two
 * integer parameters and resolves the block at that index through the feature track manager. It
 * then runs an UpdateSketchCommand with the type through the session's ExecuteCommand.
 */
using RalvoLio.ViewModels.Script;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.Journal;
using OblaLio.Scripting;
using OblaLio.UserInterface;
using System;
using Melmedex.HistoryTracking.ViewModels;
using Melmedex.HistoryTracking.Commands;

namespace Melmedex.HistoryTracking.Actions
{
    public class ReplayChangeSketchPlaneAction : JournalExecutableAction
    {
        private const string JournalName = "ReplayChangeSketchPlaneAction";

        public static ReplayChangeSketchPlaneAction Instance => OblaLio.Singleton<ReplayChangeSketchPlaneAction>.Instance;

        public static void Register()
        {
            JournalManager.Instance.JournalActionManager.Add(Instance);
        }

        private ReplayChangeSketchPlaneAction() : base(JournalName, false)
        {
            Execute += DoExecute;
        }

        private object[] CreateParameterList(params object[] objects)
        {
            return objects;
        }

        public void Record(int id, int type)
        {
            if (JournalManager.Instance.IsJournalRunning)
            {
                return;
            }

            DoJournalOut(JournalName, string.Empty, CreateParameterList(id, type));
        }

        private void DoExecute(object sender, JournalActionEventArgs e)
        {
            if (e.Parameters.Length != 2)
            {
                throw new ArgumentException("Expecting 2 arguments.");
            }
            // Parameters "3" and "1" pick the block at index 3 and ask for type 1.
            var id = int.Parse(e.Parameters[0]);
            var type = int.Parse(e.Parameters[1]);

            var block = Session.Current.ScriptingContext.FeatureTrackEnvironment.FeatureTrackManager;
            // The block at id must be a sketch block view model. Otherwise the as-casts give null
            // and reading Block throws NullReferenceException.
            var blockViewModel = (block as IFeatureTrackManager)?.GetFromIndex(id) as IFeatureTrackSketchBlockViewModel;
            Session.Current.ExecuteCommand(new Melmedex.HistoryTracking.Commands.UpdateSketchCommand(type, blockViewModel.Block));
        }
    }
}
