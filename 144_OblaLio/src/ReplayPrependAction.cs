/*
 * Registers a singleton journal action named ReplayPrependAction. Its Record writes an id, a from
 * value and a to value as three parameters when the journal is not running, and replay demands
 * exactly three parameters and parses each as an integer.
 */
using OblaLio.Journal;
using System;

namespace OblaLio
{
    internal class ReplayPrependAction : JournalExecutableAction
    {
        private const string JournalName = "ReplayPrependAction";

        public static ReplayPrependAction Instance
        {
            get
            {
                return Singleton<ReplayPrependAction>.Instance;
            }
        }

        public static void Register()
        {
            JournalManager.Instance.JournalActionManager.Add((JournalAction)ReplayPrependAction.Instance);
        }

        private ReplayPrependAction()
          : base("ReplayPrependAction", false)
        {
            Execute += new JournalActionEventHandler(DoExecute);
        }

        private object[] CreateParameterList(params object[] objects)
        {
            return objects;
        }

        public void Record(int id, int from, int to)
        {
            if (JournalManager.Instance.IsJournalRunning)
                return;
            DoJournalOut(JournalName, string.Empty, this.CreateParameterList(id, from, to));
        }

        private void DoExecute(object sender, JournalActionEventArgs e)
        {
            // Any count other than three throws, and int.Parse throws FormatException if a
            // recorded value is not an integer.
            if (e.Parameters.Length != 3)
                throw new ArgumentException("Expecting 3 arguments.");
            int id = int.Parse(e.Parameters[0]);
            int from = int.Parse(e.Parameters[1]);
            int to = int.Parse(e.Parameters[2]);
        }
    }
}
