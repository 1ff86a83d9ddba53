using System;
using System.Globalization;

namespace OblaLio.Journal
{
    /// <summary>
    /// A journal action that runs: what it does is written out as a journal step line with its values, and the
    /// values come back as strings to the <see cref="Execute"/> handlers when the action is run from the journal.
    /// </summary>
    public class JournalExecutableAction : JournalAction
    {
        private readonly bool allowRun;

        public JournalExecutableAction(string name)
            : this(name, true)
        {
        }

        /// <param name="allowRun">Whether the action also runs when it is recorded; when false the caller has
        /// done the work already and the action runs only as the journal is replayed.</param>
        public JournalExecutableAction(string name, bool allowRun)
            : base(name)
        {
            this.allowRun = allowRun;
        }

        /// <summary>
        /// Does the action with the values of its journal line.
        /// </summary>
        public event JournalActionEventHandler Execute;

        /// <summary>
        /// Writes a step line: the name and the values that replay passes back.
        /// </summary>
        public override void DoJournalOut(string name, string winName, params object[] parameters)
        {
            JournalManager.Instance.WriteJournalStepLine(winName, name, parameters);
        }

        /// <summary>
        /// The values come in, from the user or from the journal being replayed: outside a replay they are
        /// journalled out; the action runs while the journal runs, or as it is recorded when it allows that.
        /// </summary>
        public virtual bool DoJournalIn(params object[] parameters)
        {
            bool replaying = JournalManager.Instance.IsJournalRunning;
            if (!replaying)
                DoJournalOut(Name, string.Empty, parameters);
            if (replaying || allowRun)
                RaiseExecute(ToStrings(parameters));
            return true;
        }

        /// <summary>
        /// Journals the values out (outside a replay) and runs the action with them.
        /// </summary>
        public void OnExecute(params string[] parameters)
        {
            if (!JournalManager.Instance.IsJournalRunning)
                DoJournalOut(Name, string.Empty, parameters);
            RaiseExecute(parameters);
        }

        private void RaiseExecute(string[] parameters)
        {
            JournalActionEventHandler handler = Execute;
            if (handler != null)
                handler(this, new JournalActionEventArgs(parameters));
        }

        private static string[] ToStrings(object[] parameters)
        {
            if (parameters == null)
                return new string[0];
            string[] strings = new string[parameters.Length];
            for (int i = 0; i < parameters.Length; i++)
                strings[i] = Convert.ToString(parameters[i], CultureInfo.InvariantCulture);
            return strings;
        }
    }
}
