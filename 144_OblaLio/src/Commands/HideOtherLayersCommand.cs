using System.Collections.Generic;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Hides every layer of the active window's presentation but the ones of the given names (these stay as
    /// they are), under the window's visual overrides.
    /// </summary>
    public class HideOtherLayersCommand : PresentationCommand
    {
        private readonly ICollection<string> layerNames;

        public HideOtherLayersCommand(IInteractionWindow window, ICollection<string> layerNames)
            : base(window)
        {
            Argument.IsNotNull("layerNames", layerNames);
            this.layerNames = layerNames;
        }

        public static bool Execute(ICollection<string> layerNames)
        {
            if (InteractionWindow.ActiveWindow == null)
                return false;
            return Session.Current.ExecuteCommand(new HideOtherLayersCommand(InteractionWindow.ActiveWindow, layerNames));
        }

        public override string Name
        {
            get { return "Hide Other Layers"; }
        }

        public override void Apply()
        {
            IHasVisualOverride overrides = VisualOverrides;
            foreach (ILayer layer in new List<ILayer>(RootContext.Presentation.Layers))
            {
                if (!layerNames.Contains(layer.Name))
                    AppearanceHelper.SetVisible(layer, false, overrides);
            }
        }
    }
}
