using System.Collections.Generic;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Sets the line style of the layers of the given names, in every part of the window's design.
    /// </summary>
    public class SetLayerLineStyleCommand : PresentationCommand
    {
        private readonly ICollection<string> layerNames;
        private readonly ILineStyle lineStyle;

        public SetLayerLineStyleCommand(IInteractionWindow window, ICollection<string> layerNames, ILineStyle lineStyle)
            : base(window)
        {
            Argument.IsNotNull("layerNames", layerNames);
            this.layerNames = layerNames;
            this.lineStyle = lineStyle;
        }

        public static bool Execute(IInteractionWindow window, ICollection<string> layerNames, ILineStyle lineStyle)
        {
            return Session.Current.ExecuteCommand(new SetLayerLineStyleCommand(window, layerNames, lineStyle));
        }

        public override string Name
        {
            get { return "Set Layer Line Style"; }
        }

        public override void Apply()
        {
            foreach (string layerName in layerNames)
            {
                PresentationHelper.PerformOnNamedLayers(layerName, delegate(ILayer layer)
                {
                    AppearanceHelper.SetLineStyle(layer, lineStyle, null);
                });
            }
        }
    }
}
