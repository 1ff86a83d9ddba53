using System.Collections.Generic;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Shows or hides the layers of the given names, in every part of the active window's design, under the
    /// window's visual overrides.
    /// </summary>
    public class SetLayerVisibleCommand : PresentationCommand
    {
        private readonly ICollection<string> layerNames;
        private readonly bool visible;

        public SetLayerVisibleCommand(IInteractionWindow window, ICollection<string> layerNames, bool visible)
            : base(window)
        {
            Argument.IsNotNull("layerNames", layerNames);
            this.layerNames = layerNames;
            this.visible = visible;
        }

        public static bool Execute(ICollection<string> layerNames, bool visible)
        {
            if (InteractionWindow.ActiveWindow == null)
                return false;
            return Session.Current.ExecuteCommand(new SetLayerVisibleCommand(InteractionWindow.ActiveWindow, layerNames, visible));
        }

        public override string Name
        {
            get { return visible ? "Show Layer" : "Hide Layer"; }
        }

        public override void Apply()
        {
            IHasVisualOverride overrides = VisualOverrides;
            foreach (string layerName in layerNames)
            {
                PresentationHelper.PerformOnNamedLayers(layerName, delegate(ILayer layer)
                {
                    AppearanceHelper.SetVisible(layer, visible, overrides);
                });
            }
        }
    }
}
