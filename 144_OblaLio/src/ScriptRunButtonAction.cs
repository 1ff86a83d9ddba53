/*
 * Journals presses of a script button by button name. Replay runs that button's published scripts
 * through ScriptButtonManager. Unlike the other actions in this group, the class is public.
 */
using OblaLio.Scripting;
using OblaLio.Journal;
using System;
using System.Linq;
using OblaLio.Collections;

namespace OblaLio
{
    public class ScriptRunButtonAction : JournalExecutableAction
    {
        private const string JournalName = "ScriptRunButtonAction";

        public static ScriptRunButtonAction Instance
        {
            get
            {
                return Singleton<ScriptRunButtonAction>.Instance;
            }
        }

        public static void Register()
        {
            JournalManager.Instance.JournalActionManager.Add((JournalAction)ScriptRunButtonAction.Instance);
        }

        private ScriptRunButtonAction()
          : base("ScriptRunButtonAction", false)
        {
            Execute += new JournalActionEventHandler(DoExecute);
        }

        private object[] CreateParameterList(params object[] objects)
        {
            return objects;
        }

        public void Record(string name)
        {
            if (JournalManager.Instance.IsJournalRunning)
                return;
            DoJournalOut(JournalName, string.Empty, this.CreateParameterList(name));
        }

        private void DoExecute(object sender, JournalActionEventArgs e)
        {
            if (e.Parameters.Length != 1)
                throw new ArgumentException("Expecting 1 arguments.");
            // The match is an exact, case-sensitive string comparison against each button's Name;
            // with duplicate names, the first button returned by GetScriptButtons wins.
            IScriptButton scriptButton = ScriptButtonManager.Instance.GetScriptButtons().FirstOrDefault(b => b.Name == e.Parameters[0]);
            // The button is wrapped with List() for RunPublishedScripts, and the empty lambda
            // supplies a completion callback that does nothing.
            ScriptButtonManager.Instance.RunPublishedScripts((scriptButton).List(), (System.Action)(() => { }));
        }
    }
}
