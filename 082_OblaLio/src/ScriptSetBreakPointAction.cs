/*
 * Journals setting a breakpoint on a script line and replays it. Record writes the line number and
 * is skipped during playback. DoExecute waits about a second, then sets the breakpoint through the
 * active scripting environment and waits another second. The breakpoint is set only if that
 * environment is an IScriptEditorEnvironment; otherwise the as cast yields null and nothing
 * happens.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using OblaLio.Journal;
using OblaLio.UserInterface;

namespace OblaLio
{
    public class ScriptSetBreakPointAction : JournalExecutableAction
    {
        private const string JournalName = "ScriptSetBreakPointAction";

        public static ScriptSetBreakPointAction Instance
        {
            get { return Singleton<ScriptSetBreakPointAction>.Instance; }
        }

        public static void Register()
        {
            JournalManager.Instance.JournalActionManager.Add(Instance);
        }

        private ScriptSetBreakPointAction() : base(JournalName, allowRun: false)
        {
            this.Execute += DoExecute;
        }

        private object[] CreateParameterList(params object[] objects)
        {
            return objects;
        }

        public void Record(int line)
        {
            if (JournalManager.Instance.IsJournalRunning)
                return;
            DoJournalOut(JournalName, string.Empty, line);
        }

        private void DoExecute(object sender, JournalActionEventArgs e)
        {
            if (e.Parameters.Length != 1)
                throw new ArgumentException("Expecting 1 arguments.");

            var line = Int32.Parse(e.Parameters[0]);

            var now = DateTime.Now;
            // Waits one second in 10 ms steps while Application.DoEvents keeps processing window
            // messages, so the UI can handle pending work before the breakpoint is set.
            while ((DateTime.Now - now).TotalSeconds < 1)
            {
                Thread.Sleep(10);
                Application.DoEvents();
            }

            (Session.Current.ScriptingContext.ActiveEnvironment as IScriptEditorEnvironment)?.SetBreakPoint(line);

            now = DateTime.Now;
            // The same pumped one-second wait after setting the breakpoint lets the UI react to it
            // before this handler returns.
            while ((DateTime.Now - now).TotalSeconds < 1)
            {
                Thread.Sleep(10);
                Application.DoEvents();
            }
        }
    }
}
