/*
 * Journals block moves in the feature track and replays them. Record writes the prepend flag, the
 * target's number and the moved blocks' numbers as one flat parameter list. On replay, DoExecute
 * turns each number back into a block view through the feature track manager's GetFromIndex and
 * hands them to MoveBlockCommand.UndoThenExecuteCommand, which itself calls Record.
 */
using RalvoLio.ViewModels;
using RalvoLio.ViewModels.Script;
using OblaLio.Journal;
using OblaLio.Scripting.Replay.Commands;
using OblaLio.UserInterface;
using System;
using System.Collections.Generic;
using System.Linq;

namespace OblaLio
{
    internal class ReplayMoveAction : JournalExecutableAction
    {
        private const string JournalName = "ReplayMoveAction";

        public static ReplayMoveAction Instance
        {
            get
            {
                return Singleton<ReplayMoveAction>.Instance;
            }
        }

        public static void Register()
        {
            JournalManager.Instance.JournalActionManager.Add((JournalAction)ReplayMoveAction.Instance);
        }

        private ReplayMoveAction()
          : base("ReplayMoveAction", false)
        {
            Execute += new JournalActionEventHandler(DoExecute);
        }

        private object[] CreateParameterList(params object[] objects)
        {
            return objects;
        }

        public void Record(bool prepend, int toItem, params int[] from)
        {
            // Nothing is written while the journal is running.
            if (JournalManager.Instance.IsJournalRunning)
                return;
            // Parameters are laid out as prepend, target, then each source in order, so
            // Record(true, 7, 3, 4) writes [true, 7, 3, 4].
            List<object> list = from.Cast<object>().ToList<object>();
            list.Insert(0, (object)toItem);
            list.Insert(0, (object)prepend);
            DoJournalOut(JournalName, string.Empty, list.ToArray());
        }

        private void DoExecute(object sender, JournalActionEventArgs e)
        {
            // Index 0 is the flag and index 1 the target, so fewer than three parameters would
            // leave no source block.
            if (e.Parameters.Length < 3)
                throw new ArgumentException("Expecting 3 arguments.");
            bool prepend = bool.Parse(e.Parameters[0]);
            var itemToPrependTo = (Session.Current.ScriptingContext.FeatureTrackEnvironment.FeatureTrackManager as IFeatureTrackManager).GetFromIndex(int.Parse(e.Parameters[1]));
            // Every parameter from index 2 on is parsed and resolved to a block view, keeping the
            // recorded order, and the result is passed on as a fresh list.
            MoveBlockCommand.UndoThenExecuteCommand((IList<IFeatureTrackBlockViewModel>)((IEnumerable<string>)e.Parameters).Skip<string>(2).Select<string, IFeatureTrackBlockViewModel>((Func<string, IFeatureTrackBlockViewModel>)(p => (Session.Current.ScriptingContext.FeatureTrackEnvironment.FeatureTrackManager as IFeatureTrackManager).GetFromIndex(int.Parse(p)))).ToList<IFeatureTrackBlockViewModel>(), itemToPrependTo, prepend, (Session.Current.ScriptingContext.FeatureTrackEnvironment.FeatureTrackManager as IFeatureTrackManager));
        }
    }
}
