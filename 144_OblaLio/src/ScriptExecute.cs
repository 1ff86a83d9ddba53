/*
 * Journal actions that write script-editor events as journal lines and reproduce those events when
 * a journal replays. Each action is a singleton with a private constructor, reached through
 * Singleton<T>.Instance. Its static Register adds it to the journal action manager, and its
 * constructor hooks DoExecute to the base class's Execute event, which hands in the parameters
 * read from the line. Record writes a line through DoJournalOut under the action's constant name.
 * Most Record methods write nothing while a journal runs, while ScriptOutputAction instead queues
 * the output so DoExecute can compare it with the recorded value.
 */
using RalvoLio.ViewModels;
using InterpreterContracts.Results;
using JetBrains.Annotations;
using OblaLio.Journal;
using OblaLio.Scripting;
using OblaLio.UserInterface;
using OblaLio.ViewModels;
using System;
using System.Collections.Generic;
using System.Linq;

namespace OblaLio
{
    #region Actions

    /// <summary>
    /// Records the index of the active document tab and, on replay, selects that tab or opens a new
    /// document.
    /// </summary>
    internal class ScriptActiveDocChangedAction : JournalExecutableAction
    {
        public static ScriptActiveDocChangedAction Instance =>
            Singleton<ScriptActiveDocChangedAction>.Instance;

        /// <summary>
        /// Adding the instance to the journal action manager is what lets lines carrying this
        /// action's name reach DoExecute.
        /// </summary>
        public static void Register()
        {
            JournalManager.Instance.JournalActionManager.Add(Instance);
        }

        private ScriptActiveDocChangedAction()
            : base(JournalName, false)
        {
            this.Execute +=
                this.DoExecute;
        }

        /// <summary>
        /// Packs its arguments into the object array that DoJournalOut takes as parameters.
        /// </summary>
        private object[] CreateParameterList(params object[] objects)
        {
            return objects;
        }

        /// <summary>
        /// Nothing is written while a journal runs, so tab changes caused by the replay itself do
        /// not add lines.
        /// </summary>
        public void Record(int id)
        {
            if (JournalManager.Instance.IsJournalRunning)
            {
                return;
            }

            this.DoJournalOut(
                JournalName,
                string.Empty,
                id);
        }

        /// <summary>
        /// Takes exactly one parameter, the tab index as text, and int.Parse throws a
        /// FormatException if that text is not an integer.
        /// </summary>
        private void DoExecute(
            object sender,
            JournalActionEventArgs e)
        {
            if (e.Parameters.Length != 1)
            {
                throw new ArgumentException("Expecting 3 arguments.");
            }

            var id = int.Parse(e.Parameters[0]);

            // With three tabs, Count - 1 is 2, so an id of 2 or more creates a new document with
            // the environment's API context, while ids 0 and 1 select the existing tabs.
            if (ScriptIDEViewModel.Instance.DocumentTabs.Count - 1 <= id)
            {
                ScriptIDEViewModel.Instance.CreateNewDocument(null, ((IScriptEnvironmentBase)ScriptIDEViewModel.Instance.ScriptEnvironment).ApiContext);
            }
            else
            {
                ScriptIDEViewModel.Instance.ActiveDocumentTab = ScriptIDEViewModel.Instance.DocumentTabs[id];
            }
        }

        /// <summary>
        /// Name written into journal lines and used to match them back to this action.
        /// </summary>
        private const string JournalName = "ScriptActiveDocChangedAction";
    }

    /// <summary>
    /// Records an integer and, on replay, stores it as the scripting context's
    /// JournalRecordVersion.
    /// </summary>
    internal class ScriptVersionAction : JournalExecutableAction
    {
        public static ScriptVersionAction Instance =>
            Singleton<ScriptVersionAction>.Instance;

        public static void Register()
        {
            JournalManager.Instance.JournalActionManager.Add(Instance);
        }

        private ScriptVersionAction()
            : base(JournalName, false)
        {
            this.Execute +=
                this.DoExecute;
        }

        /// <summary>
        /// Unlike the other Record methods here, this one also writes while a journal is running.
        /// </summary>
        public void Record(int output)
        {
            this.DoJournalOut(
                JournalName,
                string.Empty,
                output);
        }

        private void DoExecute(
            object sender,
            JournalActionEventArgs e)
        {
            if (e.Parameters.Length != 1)
            {
                throw new ArgumentException("Expecting 1 arguments.");
            }

            var id = int.Parse(e.Parameters[0]);
            Session.Current.ScriptingContext.JournalRecordVersion = id;
        }

        private const string JournalName = "ScriptVersionAction";
    }

    /// <summary>
    /// Records the text a script printed and, on replay, checks that the replayed script printed
    /// the same text.
    /// </summary>
    internal class ScriptOutputAction : JournalExecutableAction
    {
        public static ScriptOutputAction Instance =>
            Singleton<ScriptOutputAction>.Instance;

        public static void Register()
        {
            JournalManager.Instance.JournalActionManager.Add(Instance);
        }

        private ScriptOutputAction()
            : base(JournalName, false)
        {
            this.Execute +=
                this.DoExecute;
        }

        /// <summary>
        /// Newlines, carriage returns and commas become spaces before trimming, so "a,b\r\n" is
        /// stored as "a b". This keeps the value on one line and free of the comma that separates
        /// the name from the value in the line UpdateJournalLine builds.
        /// </summary>
        public void Record(string output)
        {
            output = output
                .Replace('\n', ' ')
                .Replace('\r', ' ')
                .Replace(',', ' ')
                .Trim();
            // During replay the output is queued in arrival order, and the next replayed line of
            // this action consumes it. Output must therefore be produced before its recorded line
            // executes.
            if (JournalManager.Instance.IsJournalRunning)
            {
                _outputQueue.Enqueue(output);
                return;
            }

            this.DoJournalOut(
                JournalName,
                string.Empty,
                output);
        }

        private object[] CreateParameterList(params object[] objects)
        {
            return objects;
        }

        private void DoExecute(
            object sender,
            JournalActionEventArgs e)
        {
            if (e.Parameters.Length != 1)
            {
                throw new ArgumentException("Expecting 1 arguments.");
            }

            // Dequeue throws if no output was produced before this entry replays; a mismatch
            // throws with both values in regression runs, and offers to update the line otherwise.
            var output = _outputQueue.Dequeue();
            if (output != e.Parameters[0])
            {
                if (JournalHelper.IsJournalRunningRegressionTests)
                    throw new Exception($"Unexpected output: expecting \"{e.Parameters[0]}\", got: \"{output}\"");

                UpdateJournalLine(e.Parameters[0], output);
            }
        }

        /// <summary>
        /// Builds a replacement for the journal line now being replayed. It returns false when the
        /// line lacks this action's name, in which case the new value goes to the clipboard, and
        /// also during regression runs. Otherwise it returns true, whether or not the user accepts
        /// the change.
        /// </summary>
        private static bool UpdateJournalLine(string oldValue, string newValue)
        {
            var updatedLine = Session.JournalReader.CurrentLine;

            int index = updatedLine.IndexOf(JournalName);
            if (index < 0)
            {
                System.Windows.Forms.Clipboard.SetText(newValue);
                return false;
            }

            if (JournalHelper.IsJournalRunningRegressionTests)
                return false;

            // Everything up to the end of the name is kept and the rest becomes a single
            // parameter, so "ScriptOutputAction,old" becomes "ScriptOutputAction,new".
            updatedLine = updatedLine.Substring(0, index + JournalName.Length) + "," + newValue;

            string message = string.Format("The Script Output is different!\r\nUpdate the journal line with new values?\r\n\r\nThat is from:\r\n{0}\r\n\r\nto:\r\n{1}", oldValue, newValue);
            // On Yes, a ReplaceLine update for the reader's current line number is registered, and
            // the method returns true on either answer.
            if (UIMessageBox.Show(null, message, System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes)
                Session.JournalReader.AddOneUpdateInformation(Session.JournalReader.LineNumber, 1, JournalUpdater.UpdatingType.ReplaceLine, Session.JournalReader.CurrentLine, updatedLine, false, null, true);
            return true;
        }

        /// <summary>
        /// Static and shared for the whole process; Record fills it during replay and DoExecute
        /// drains it one entry per replayed line.
        /// </summary>
        private static readonly Queue<string> _outputQueue = new Queue<string>();

        private const string JournalName = "ScriptOutputAction";
    }

    /// <summary>
    /// Records the selected API version string and, on replay, sets it as the IDE's
    /// ActiveApiVersion.
    /// </summary>
    internal class ScriptApiChangedAction : JournalExecutableAction
    {
        public static ScriptApiChangedAction Instance =>
            Singleton<ScriptApiChangedAction>.Instance;

        public static void Register()
        {
            JournalManager.Instance.JournalActionManager.Add(Instance);
        }

        private ScriptApiChangedAction()
            : base(JournalName, false)
        {
            this.Execute +=
                this.DoExecute;
        }

        private object[] CreateParameterList(params object[] objects)
        {
            return objects;
        }

        /// <summary>
        /// Like the tab action, this skips writing while a journal runs.
        /// </summary>
        public void Record(string id)
        {
            if (JournalManager.Instance.IsJournalRunning)
            {
                return;
            }

            this.DoJournalOut(
                JournalName,
                string.Empty,
                id);
        }

        private void DoExecute(
            object sender,
            JournalActionEventArgs e)
        {
            if (e.Parameters.Length != 1)
            {
                throw new ArgumentException("Expecting 1 arguments.");
            }

            ScriptIDEViewModel.Instance.ActiveApiVersion = e.Parameters[0];
        }

        private const string JournalName = "ScriptApiChangedAction";
    }

    /// <summary>
    /// Records an integer id as the single parameter of its journal line.
    /// </summary>
    public class ScriptCloseAction : JournalExecutableAction
    {
        public static ScriptCloseAction Instance =>
            Singleton<ScriptCloseAction>.Instance;

        public static void Register()
        {
            JournalManager.Instance.JournalActionManager.Add(Instance);
        }

        private ScriptCloseAction() : base(JournalName, false)
        {
            this.Execute +=
                this.DoExecute;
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

            this.DoJournalOut(
                JournalName,
                string.Empty,
                CreateParameterList(id));
        }

        private void DoExecute(
            object sender,
            JournalActionEventArgs e)
        {
        }

        private const string JournalName = "ScriptCloseAction";
    }

    /// <summary>
    /// Records a script button's name and, on replay, removes the first button whose name matches.
    /// </summary>
    public class ScriptDeleteButtonAction : JournalExecutableAction
    {
        public static ScriptDeleteButtonAction Instance =>
            Singleton<ScriptDeleteButtonAction>.Instance;

        public static void Register()
        {
            JournalManager.Instance.JournalActionManager.Add(Instance);
        }

        private ScriptDeleteButtonAction()
            : base(JournalName, false)
        {
            this.Execute +=
                this.DoExecute;
        }

        private object[] CreateParameterList(params object[] objects)
        {
            return objects;
        }

        public void Record(string name)
        {
            if (JournalManager.Instance.IsJournalRunning)
            {
                return;
            }

            this.DoJournalOut(
                JournalName,
                string.Empty,
                CreateParameterList(name));
        }

        private void DoExecute(
            object sender,
            JournalActionEventArgs e)
        {
            if (e.Parameters.Length != 1)
            {
                throw new ArgumentException("Expecting 3 arguments.");
            }

            // Names are compared with string equality, so if two buttons share a name only the
            // first one is removed.
            var button =
                ScriptButtonManager.Instance.GetScriptButtons()
                    .FirstOrDefault(b => b.Name == e.Parameters[0]);

            // A recorded name that matches no current button is ignored rather than treated as an
            // error.
            if (button == null)
            {
                return;
            }
            ScriptGalleryManager.Instance.RemoveButton(button, null);
        }

        private const string JournalName = "ScriptDeleteButtonAction";
    }

    /// <summary>
    /// Records a script button's name and, on replay, opens the published script of the first
    /// button with that name.
    /// </summary>
    public class ScriptEditButtonAction : JournalExecutableAction
    {
        public static ScriptEditButtonAction Instance =>
            Singleton<ScriptEditButtonAction>.Instance;

        public static void Register()
        {
            JournalManager.Instance.JournalActionManager.Add(Instance);
        }

        private ScriptEditButtonAction()
            : base(JournalName, false)
        {
            this.Execute +=
                this.DoExecute;
        }

        private object[] CreateParameterList(params object[] objects)
        {
            return objects;
        }

        public void Record(string name)
        {
            if (JournalManager.Instance.IsJournalRunning)
            {
                return;
            }

            this.DoJournalOut(
                JournalName,
                string.Empty,
                CreateParameterList(name));
        }

        private void DoExecute(
            object sender,
            JournalActionEventArgs e)
        {
            if (e.Parameters.Length != 1)
            {
                throw new ArgumentException("Expecting 3 arguments.");
            }

            var button =
                ScriptButtonManager.Instance.GetScriptButtons()
                    .FirstOrDefault(b => b.Name == e.Parameters[0]);

            Session.Current.ScriptingContext.ScriptButtonManager.OpenPublishedScript(button);
        }

        private const string JournalName = "ScriptEditButtonAction";
    }

    #endregion
}
