using System;
using OblaLio.Journal;
using OblaLio.ViewModels;

namespace OblaLio
{
    /// <summary>
    /// Journal action that sets a breakpoint in the script editor.
    /// </summary>
    internal class ScriptSetBreakPointAction : JournalExecutableAction
    {
        /// <summary>
        /// The journal name.
        /// </summary>
        private const string JournalName = "ScriptSetBreakPointAction";

        /// <summary>
        /// Gets the single instance.
        /// </summary>
        public static ScriptSetBreakPointAction Instance => Singleton<ScriptSetBreakPointAction>.Instance;

        /// <summary>
        /// Registers this action.
        /// </summary>
        public static void Register()
        {
            JournalManager.Instance.JournalActionManager.Add(Instance);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ScriptSetBreakPointAction"/> class.
        /// </summary>
        private ScriptSetBreakPointAction() : base(JournalName, false)
        {
            this.Execute += DoExecute;
        }

        /// <summary>
        /// Creates the parameter list.
        /// </summary>
        /// <param name="objects">The objects.</param>
        /// <returns>The created parameter list.</returns>
        private object[] CreateParameterList(params object[] objects)
        {
            return objects;
        }

        /// <summary>
        /// Records the specified line.
        /// </summary>
        /// <param name="line">The line.</param>
        public void Record(int line)
        {
            if (JournalManager.Instance.IsJournalRunning)
            {
                return;
            }
            DoJournalOut(JournalName, string.Empty, line);
        }

        /// <summary>
        /// Does the execute.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="JournalActionEventArgs"/> instance containing the event data.</param>
        private void DoExecute(object sender, JournalActionEventArgs e)
        {
            if (e.Parameters.Length != 1)
            {
                throw new ArgumentException("Expecting 1 arguments.");
            }
            // The line number is stored as text in the journal and parsed back here; a value that
            // is not an integer throws a FormatException.
            var Line = int.Parse(e.Parameters[0]);
            var time = DateTime.Now;
            // Waits about one second while pumping Windows messages, so the editor can finish
            // pending UI work before the breakpoint is set.
            while (true)
            {
                if ((DateTime.Now - time).TotalSeconds >= 1)
                {
                    break;
                }

                System.Threading.Thread.Sleep(10);
                System.Windows.Forms.Application.DoEvents();
            }
            ScriptIDEViewModel.Instance.SetBreakPoint(Line);
            time = DateTime.Now;
            // A second one second pump after setting the breakpoint lets the editor process and
            // draw the change before the next journal step runs.
            while (true)
            {
                if ((DateTime.Now - time).TotalSeconds >= 1)
                {
                    break;
                }

                System.Threading.Thread.Sleep(10);
                System.Windows.Forms.Application.DoEvents();
            }
        }
    }
}
