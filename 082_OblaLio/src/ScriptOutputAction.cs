/*
 * Checks script output during journal playback against the output stored when the journal was
 * recorded. Outside playback, Record writes the cleaned output as a journal line. During playback
 * it only queues the live output, and DoExecute dequeues one entry per replayed line and compares
 * the two. A mismatch throws under regression tests; otherwise the user is offered a rewrite of
 * the journal line.
 */
using System;
using System.Collections.Generic;
using OblaLio.Journal;
using OblaLio.UserInterface;

namespace OblaLio
{
    public class ScriptOutputAction : JournalExecutableAction
    {
        private const string JournalName = "ScriptOutputAction";

        static readonly Queue<string> _outputQueue = new Queue<string>();

        private ScriptOutputAction() : base(JournalName, allowRun: false)
        {
            this.Execute += DoExecute;
        }

        public static ScriptOutputAction Instance
        {
            get { return Singleton<ScriptOutputAction>.Instance; }
        }

        public static void Register()
        {
            JournalManager.Instance.JournalActionManager.Add(Instance);
        }

        public void Record(string output)
        {
            // Line breaks and commas become spaces, so the text stays on one journal line and
            // holds no comma, the character that follows the name in UpdateJournalLine. For
            // example, "a\r\nb,c " ends up as "a  b c".
            output = output.Replace('\n', ' ');
            output = output.Replace('\r', ' ');
            output = output.Replace(',', ' ');
            output = output.Trim();

            if (JournalManager.Instance.IsJournalRunning)
                _outputQueue.Enqueue(output);
            else
                DoJournalOut(JournalName, string.Empty, output);
        }

        private object[] CreateParameterList(params object[] objects)
        {
            return objects;
        }

        private void DoExecute(object sender, JournalActionEventArgs e)
        {
            if (e.Parameters.Length != 1)
                throw new ArgumentException("Expecting 1 arguments.");

            // Dequeue throws InvalidOperationException on an empty queue, so the live output must
            // be queued before its line is replayed.
            var actualOutput = _outputQueue.Dequeue();

            if (actualOutput != e.Parameters[0])
            {
                string message = string.Format("Unexpected output: expecting \"{0}\", got: \"{1}\"", e.Parameters[0], actualOutput);
                if (JournalHelper.IsJournalRunningRegressionTests)
                    throw new Exception(message);

                UpdateJournalLine(e.Parameters[0], actualOutput);
            }
        }

        private static bool UpdateJournalLine(string oldValue, string newValue)
        {
            var updatedLine = Session.JournalReader.CurrentLine;

            int index = updatedLine.IndexOf(JournalName);
            // Without the action name the line cannot be rewritten, so the new value is put on the
            // clipboard and false is returned.
            if (index < 0)
            {
                System.Windows.Forms.Clipboard.SetText(newValue);
                return false;
            }

            if (JournalHelper.IsJournalRunningRegressionTests)
                return false;

            // Everything after the name is replaced: "ScriptOutputAction,old" becomes
            // "ScriptOutputAction,new".
            updatedLine = updatedLine.Substring(0, index + JournalName.Length) + "," + newValue;

            string message = string.Format("The Script Output is different!\r\nUpdate the journal line with new values?\r\n\r\nThat is from:\r\n{0}\r\n\r\nto:\r\n{1}", oldValue, newValue);
            // The rewrite is registered with the journal reader only if the user answers Yes, yet
            // true is returned either way.
            if (UIMessageBox.Show(null, message, System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes)
                Session.JournalReader.AddOneUpdateInformation(Session.JournalReader.LineNumber, 1, JournalUpdater.UpdatingType.ReplaceLine, Session.JournalReader.CurrentLine, updatedLine, false, null, true);
            return true;
        }
    }
}
