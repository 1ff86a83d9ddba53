using System;
using OblaLio.Commands;
using OblaLio.Journal;
using OblaLio.UserInterface;

namespace OblaLio
{
    /// <summary>
    /// Journal action that records and replays putting the selection on a layer, under the name
    /// "MoveToLayerCommand": its one value is the layer's name.
    /// </summary>
    internal class MoveToLayerJournalExecutableAction : JournalExecutableAction
    {
        private const string JournalName = "MoveToLayerCommand";

        private MoveToLayerJournalExecutableAction()
            : base(JournalName, false)
        {
            Execute += DoExecute;
        }

        /// <summary>
        /// Returns the single registered instance, creating and registering it on first use.
        /// </summary>
        public static MoveToLayerJournalExecutableAction Demand()
        {
            var action = JournalManager.Instance.JournalActionManager.FindName(JournalName) as MoveToLayerJournalExecutableAction;
            if (action != null)
                return action;
            action = new MoveToLayerJournalExecutableAction();
            JournalManager.Instance.JournalActionManager.Add(action);
            return action;
        }

        /// <summary>
        /// Puts the active window's selection on the layer of its presentation that has the name; a name that
        /// names no layer does nothing.
        /// </summary>
        private void DoExecute(object sender, JournalActionEventArgs e)
        {
            IInteractionWindow window = InteractionWindow.ActiveWindow;
            if (window == null)
                return;
            if (e.Parameters.Length != 1)
                throw new ArgumentException("wrong argument count");
            ILayer layer = PresentationCommand.FindLayerByName(window, e.Parameters[0]);
            if (layer != null)
                MoveToLayerCommand.Execute(window, layer);
        }
    }
}
