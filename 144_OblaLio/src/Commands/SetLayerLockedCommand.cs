using System.Collections.Generic;
using OblaLio.Journal;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Locks or unlocks the layers of the given names, in every part of the window's design, under the window's
    /// visual overrides (objects on a locked layer cannot be changed).
    /// </summary>
    public class SetLayerLockedCommand : PresentationCommand
    {
        private readonly ICollection<string> layerNames;
        private readonly bool locked;

        public SetLayerLockedCommand(IInteractionWindow window, ICollection<string> layerNames, bool locked)
            : base(window)
        {
            Argument.IsNotNull("layerNames", layerNames);
            this.layerNames = layerNames;
            this.locked = locked;
        }

        public static bool Execute(IInteractionWindow window, ICollection<string> layerNames, bool locked)
        {
            return Session.Current.ExecuteCommand(new SetLayerLockedCommand(window, layerNames, locked));
        }

        /// <summary>
        /// Runs the lock step of a journal: the layer's name and "true" (locked) or "false".
        /// </summary>
        public static void JournalExecute(object sender, JournalActionEventArgs e)
        {
            string[] parameters = e.Parameters;
            if (parameters.Length < 2 || InteractionWindow.ActiveWindow == null)
                return;
            bool locked = parameters[1].ToLowerInvariant() == "true";
            Execute(InteractionWindow.ActiveWindow, new List<string> { parameters[0] }, locked);
        }

        public override string Name
        {
            get { return locked ? "Lock Layer" : "Unlock Layer"; }
        }

        public override void Apply()
        {
            IHasVisualOverride overrides = VisualOverrides;
            foreach (string layerName in layerNames)
            {
                PresentationHelper.PerformOnNamedLayers(layerName, delegate(ILayer layer)
                {
                    AppearanceHelper.SetLocked(layer, locked, overrides);
                });
            }
        }
    }
}
