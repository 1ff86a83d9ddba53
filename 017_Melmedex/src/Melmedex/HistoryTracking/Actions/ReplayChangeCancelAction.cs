/*
 * Journals a cancel step carrying one integer id. Record writes the id through the base
 * DoJournalOut, and writes nothing while JournalManager reports a journal running. On replay,
 * DoExecute checks that exactly one parameter came back and reads it as an integer.
 */
using OblaLio.Journal;
using System;

namespace Melmedex.HistoryTracking.Actions
{
    internal class ReplayChangeCancelAction : JournalExecutableAction
    {
        private const string JournalName = "ReplayChangeCancelAction";

        public static ReplayChangeCancelAction Instance => OblaLio.Singleton<ReplayChangeCancelAction>.Instance;

        public static void Register()
        {
            JournalManager.Instance.JournalActionManager.Add(Instance);
        }

        private ReplayChangeCancelAction() : base(JournalName, false)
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
                // A wrong count throws ArgumentException, and non-integer text makes int.Parse
                // throw FormatException.
                throw new ArgumentException("Expecting 1 arguments.");
            }
            var id = int.Parse(e.Parameters[0]);
        }
    }
}
