namespace OblaLio
{
    using System;
    using System.Collections.Generic;
    using RalvoLio.ViewModels.Script;
    using Journal;
    using UserInterface;
    using ViewModels.Script;

    /// <summary>
    /// Journal action for opening a parameter button
    /// </summary>
    internal class ParameterButtonOpenAction : JournalExecutableAction
    {
        /// <summary>
        /// Journal step name written by Record and matched on replay.
        /// </summary>
        private const string JournalName = "ParameterButtonOpenAction";

        /// <summary>
        /// Return the action instance
        /// </summary>
        public static ParameterButtonOpenAction Instance
        {
            get { return Singleton<ParameterButtonOpenAction>.Instance; }
        }

        /// <summary>
        /// Register the instance action
        /// </summary>
        public static void Register()
        {
            JournalManager.Instance.JournalActionManager.Add(Instance);
        }

        /// <summary>
        /// Constructor
        /// </summary>
        private ParameterButtonOpenAction()
            : base(JournalName)
        {
            Execute += DoExecute;
        }

        private object[] CreateParameterList(params object[] objects)
        {
            return objects;
        }

        /// <summary>
        /// Records the given change as journal output.
        /// </summary>
        /// <param name="moniker">The moniker of the clicked button.</param>
        public void Record(string moniker)
        {
            // Clicks made while a journal is replaying are not recorded again.
            if (JournalManager.Instance.IsJournalRunning)
            {
                return;
            }

            DoJournalOut(JournalName, string.Empty, CreateParameterList(moniker));
        }

        private void DoExecute(object sender, JournalActionEventArgs e)
        {
            // The only value is the button moniker, which is looked up in the active document's
            // button map.
            string moniker = e.Parameters[0];

            // Buttons are found per document by the active window's document runtime key, so that
            // window must be the one that was recorded.
            if (!ParameterButton.JournalButtonMap.TryGetValue(((IHostWindow)InteractionWindow.ActiveWindow).Document.RuntimeKey, out Dictionary<string, ParameterButton> currentDoc))
            {
                throw new ArgumentException("Unable to find doc");
            }

            // Throws when no button with the recorded moniker is registered for that document.
            if (!currentDoc.TryGetValue(moniker, out ParameterButton button))
            {
                throw new ArgumentException("Unable to find button");
            }

            // Open the button.
            button.SplitButton.Expanded = true;
        }

        /// <summary>
        /// DoJournalOut
        /// </summary>
        /// <param name="name"></param>
        /// <param name="winName"></param>
        /// <param name="parameters"></param>
        public override void DoJournalOut(string name, string winName, params object[] parameters)
        {
            JournalManager.Instance.WriteJournalStepLine(string.Empty, name, parameters);
        }
    }
}
