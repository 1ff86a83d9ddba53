using System;
using OblaLio.Commands;
using OblaLio.Journal;
using OblaLio.UserInterface;

namespace OblaLio
{
    /// <summary>
    /// Journal action that records and replays making a layer the current one, under the name
    /// "MakeActiveLayerCommand": its one value is the layer's name.
    /// </summary>
    internal class MakeActiveLayerJournalExecutableAction : JournalExecutableAction
    {
        private const string JournalName = "MakeActiveLayerCommand";

        private MakeActiveLayerJournalExecutableAction()
            : base(JournalName, false)
        {
            Execute += DoExecute;
        }

        /// <summary>
        /// Returns the single registered instance, creating and registering it on first use.
        /// </summary>
        public static MakeActiveLayerJournalExecutableAction Demand()
        {
            var action = JournalManager.Instance.JournalActionManager.FindName(JournalName) as MakeActiveLayerJournalExecutableAction;
            if (action != null)
                return action;
            action = new MakeActiveLayerJournalExecutableAction();
            JournalManager.Instance.JournalActionManager.Add(action);
            return action;
        }

        /// <summary>
        /// Makes the layer of the active window's presentation that has the name current; a name that names
        /// no layer does nothing.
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
                ActivateLayerCommand.Execute(window, layer, true);
        }
    }
}
