/*
 * Records and replays the step of expanding a parameter button identified by a moniker string.
 * Record writes one journal step holding only the moniker, and writes nothing while JournalManager
 * reports a journal running. On replay, the Execute event reaches DoExecute. DoExecute takes the
 * active host window's document key and looks it up in the static JournalButtonMap. It then finds
 * the moniker among that document's buttons and calls SetExpanded(true) on the match.
 */
using OblaLio.Journal;
using OblaLio.UserInterface;
using System;
using System.Collections.Generic;

namespace Melmedex.HistoryTracking.Actions
{
    /// <summary>
    /// Journaling for automatically switching block from disconnected to an expanded parameter view
    /// </summary>
    public class BlockSelectorButtonOpenAction : JournalExecutableAction
    {
        private const string JournalName = "BlockSelectorButtonOpenAction";

        /// <summary>
        /// Keyed first by document runtime key and then by moniker. At replay it must hold both the
        /// active document and the recorded moniker, or DoExecute throws ArgumentException.
        /// </summary>
        public static readonly Dictionary<OblaLio.RuntimeDocumentKey, Dictionary<string, IReplayParameterButton>> JournalButtonMap =
            new Dictionary<OblaLio.RuntimeDocumentKey, Dictionary<string, IReplayParameterButton>>();

        public static BlockSelectorButtonOpenAction Instance => OblaLio.Singleton<BlockSelectorButtonOpenAction>.Instance;

        public static void Register()
        {
            JournalManager.Instance.JournalActionManager.Add(Instance);
        }

        /// <summary>
        /// The constructor is private, so the shared Singleton instance is the only one that
        /// Register adds and Execute runs on.
        /// </summary>
        private BlockSelectorButtonOpenAction() : base(JournalName, false)
        {
            Execute += DoExecute;
        }

        private object[] CreateParameterList(params object[] objects)
        {
            return objects;
        }

        public void Record(string moniker)
        {
            if (JournalManager.Instance.IsJournalRunning)
            {
                return;
            }

            DoJournalOut(JournalName, string.Empty, new object[] { moniker });
        }

        private void DoExecute(object sender, JournalActionEventArgs e)
        {
            var moniker = e.Parameters[0];

            var docKey = (InteractionWindow.ActiveWindow as IHostWindow).Document.RuntimeKey;
            if (!JournalButtonMap.TryGetValue(docKey, out var buttons))
            {
                throw new ArgumentException("Unable to find doc");
            }

            if (!buttons.TryGetValue(moniker, out var button))
            {
                throw new ArgumentException("Unable to find button");
            }
            button.SetExpanded(true);
        }

        /// <summary>
        /// Writes the step line with an empty window name whatever winName holds.
        /// </summary>
        public override void DoJournalOut(string name, string winName, params object[] parameters)
        {
            JournalManager.Instance.WriteJournalStepLine(string.Empty, name, parameters);
        }
    }
}
