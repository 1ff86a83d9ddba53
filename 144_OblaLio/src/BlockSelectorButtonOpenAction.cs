/*
 * Journals and replays the opening of a block selector's split button. Register must run first so
 * the journal manager knows this action. Record writes one step line holding the button's moniker,
 * but not while a journal is already running, so replay does not record itself again. On replay,
 * the handler finds the button for that moniker and sets its SplitButton.Expanded to true.
 */
using OblaLio.Journal;
using OblaLio.UserInterface;
using VIS = OblaLio.UserInterface;
using System;
using OblaLio.ViewModels.Script;
using System.Collections.Generic;

namespace OblaLio
{
    /// <summary>
    /// Used to track button states
    /// </summary>
    internal class BlockSelectorButtonOpenAction : JournalExecutableAction
    {
        private const string JournalName = nameof(BlockSelectorButtonOpenAction);

        #region Singleton

        public static BlockSelectorButtonOpenAction Instance
        {
            get { return Singleton<BlockSelectorButtonOpenAction>.Instance; }
        }

        public static void Register()
        {
            JournalManager.Instance.JournalActionManager.Add(Instance);
        }

        private BlockSelectorButtonOpenAction()
            : base(JournalName, false)
        {
            Execute += DoExecute;

        }
        #endregion

        #region Record
        private object[] CreateParameterList(params object[] objects)
        {
            return objects;
        }

        public void Record(string moniker)
        {
            if (JournalManager.Instance.IsJournalRunning)
                return;


            DoJournalOut(JournalName, string.Empty, moniker);
        }

        #endregion

        #region Execute
        void DoExecute(object sender, JournalActionEventArgs e)
        {
            string moniker = e.Parameters[0];
            // The lookup has two levels: first the active window's document RuntimeKey, then the
            // moniker. Replay must happen with the same document active, or either lookup fails
            // and an ArgumentException stops the step.
            if (!BlockSelector.JournalButtonMap.TryGetValue(InteractionWindow.ActiveWindow.Document.RuntimeKey, out Dictionary<string, BlockSelector> data))
                throw new ArgumentException("Unable to find doc");
            if (!data.TryGetValue(moniker, out BlockSelector selector))
                throw new ArgumentException("Unable to find button");

            selector.SplitButton.Expanded = true;
        }
        #endregion

        public override void DoJournalOut(string name, string winName, params object[] parameters)
        {
            // The winName argument is dropped, so every step line is written with an empty window
            // name.
            JournalManager.Instance.WriteJournalStepLine(string.Empty, name, parameters);
        }
    }
}
