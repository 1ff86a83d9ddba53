/*
 * Records and replays the step of expanding a parameter button named by a moniker string. Record
 * writes a journal step holding just the moniker, and skips it while JournalManager reports a
 * journal running. On replay, DoExecute is hooked to Execute in the constructor. It takes the
 * active host window's document runtime key and finds that document's buttons in JournalButtonMap.
 * It then finds the recorded moniker among them and expands that button.
 */
using OblaLio.Journal;
using OblaLio.UserInterface;
using System;
using System.Collections.Generic;

namespace Melmedex.HistoryTracking.Actions
{
    /// <summary>
    /// Journaling for automatically switching from disconnected to an expanded parameter view
    /// </summary>
    public class ParameterButtonOpenAction : JournalExecutableAction
    {
        private const string JournalName = "ParameterButtonOpenAction";

        /// <summary>
        /// Holds buttons per document runtime key and then per moniker. The active document and the
        /// recorded moniker must both be present at replay, or DoExecute throws ArgumentException.
        /// </summary>
        public static readonly Dictionary<OblaLio.RuntimeDocumentKey, Dictionary<string, IReplayParameterButton>> JournalButtonMap =
            new Dictionary<OblaLio.RuntimeDocumentKey, Dictionary<string, IReplayParameterButton>>();

        public static ParameterButtonOpenAction Instance => OblaLio.Singleton<ParameterButtonOpenAction>.Instance;

        public static void Register()
        {
            JournalManager.Instance.JournalActionManager.Add(Instance);
        }

        private ParameterButtonOpenAction() : base(JournalName, false)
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

            DoJournalOut(JournalName, string.Empty, new object[] {moniker});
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
        /// The window name is always written empty, whatever is passed as winName.
        /// </summary>
        public override void DoJournalOut(string name, string winName, params object[] parameters)
        {
            JournalManager.Instance.WriteJournalStepLine(string.Empty, name, parameters);
        }
    }
}
