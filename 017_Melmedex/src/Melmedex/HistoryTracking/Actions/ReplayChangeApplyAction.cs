/*
 * Journals an apply step carrying one integer id. Record writes the id through the base
 * DoJournalOut, unless JournalManager reports a journal running. On replay, DoExecute accepts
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
    internal class ReplayChangeApplyAction : JournalExecutableAction
    {
        private const string JournalName = "ReplayChangeApplyAction";

        /// <summary>
        /// The constructor is private, so the shared Singleton instance is the only one used.
        /// </summary>
        public static ReplayChangeApplyAction Instance => OblaLio.Singleton<ReplayChangeApplyAction>.Instance;

        public static void Register()
        {
            JournalManager.Instance.JournalActionManager.Add(Instance);
        }

        private ReplayChangeApplyAction() : base(JournalName, false)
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
            // Any other count throws ArgumentException, and text that is not an integer makes
            // int.Parse throw FormatException.
            if (e.Parameters.Length != 1)
            {
                throw new ArgumentException("Expecting 1 arguments.");
            }
            var id = int.Parse(e.Parameters[0]);
        }
    }
}
