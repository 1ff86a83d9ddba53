/*
 * Journals a run step carrying one integer id. Record hands the id to the base DoJournalOut as the
 * only parameter, unless JournalManager reports a journal running. On replay, DoExecute accepts
 * exactly one parameter and reads it as an integer.
 */
using RalvoLio.ViewModels.Script;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.Journal;
using OblaLio.Scripting;
using OblaLio.UserInterface;
using System;

namespace Melmedex.HistoryTracking.Actions
{
    internal class ReplayChangeRunAction : JournalExecutableAction
    {
        private const string JournalName = "ReplayChangeRunAction";

        /// <summary>
        /// Only the Singleton instance is used, since the constructor is private, and Register adds
        /// it to the journal action manager.
        /// </summary>
        public static ReplayChangeRunAction Instance => OblaLio.Singleton<ReplayChangeRunAction>.Instance;

        public static void Register()
        {
            JournalManager.Instance.JournalActionManager.Add(Instance);
        }

        private ReplayChangeRunAction() : base(JournalName, false)
        {
            Execute += DoExecute;
        }

        private object[] CreateParameterList(params object[] objects)
        {
            return objects;
        }

        public void Record(int id)
        {
            if (JournalManager.Instance.IsJournalRunning)
            {
                return;
            }

            DoJournalOut(JournalName, string.Empty, CreateParameterList(id));
        }

        private void DoExecute(object sender, JournalActionEventArgs e)
        {
            if (e.Parameters.Length != 1)
            {
                // Any other count throws ArgumentException, and text that is not an integer makes
                // int.Parse throw FormatException.
                throw new ArgumentException("Expecting 1 arguments.");
            }
            var id = int.Parse(e.Parameters[0]);
        }
    }
}
