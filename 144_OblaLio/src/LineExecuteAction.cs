/*
 * Journals and replays the execution of the current script line. Record writes a step with the
 * single parameter 0, except while a journal is being replayed. On replay, DoExecute checks that
 * exactly one parameter is present. It then runs ExecuteLine on ScriptChangeAction's journal
 * executable if the scripting context has an environment, and does nothing otherwise.
 */
using OblaLio.Journal;
using OblaLio.Controls;
using System;
using OblaLio.ViewModels.Script;
using VIS = OblaLio.UserInterface;

namespace OblaLio
{
    /// <summary>
    /// Executes the current script line.
    /// </summary>
    internal class LineExecuteAction : JournalExecutableAction
    {
        private const string JournalName = nameof(LineExecuteAction);

        #region Singleton

        public static LineExecuteAction Instance
        {
            get { return Singleton<LineExecuteAction>.Instance; }
        }

        public static void Register()
        {
            JournalManager.Instance.JournalActionManager.Add(Instance);
        }

        private LineExecuteAction()
            :   base(JournalName, false)
        {
            Execute += DoExecute;

        }
        #endregion

        #region Record
        private object[] CreateParameterList(params object[] objects)
        {
            return objects;
        }

        public void Record()
        {
            if (JournalManager.Instance.IsJournalRunning)
                return;

            DoJournalOut(JournalName, string.Empty, CreateParameterList(0));
        }

        #endregion

        #region Execute
        void DoExecute(object sender, JournalActionEventArgs e)
        {
            if (e.Parameters.Length != 1)
                throw new System.ArgumentException("Expecting 1 arguments.");

            // The parsed value is not used; parsing only makes a non-integer parameter throw a
            // FormatException before any line runs.
            Int32.Parse(e.Parameters[0]);

            if (!VIS.Session.Current.ScriptingContext.HasEnvironment)
                return;

            ScriptChangeAction.GetJournalExecutable().ExecuteLine();
            
        }
        #endregion
    }
}
