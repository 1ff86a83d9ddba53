using System.Collections.Generic;
using System.Drawing;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Sets the color of the layers of the given names, in every part of the window's design. Not exact: each
    /// layer keeps its own alpha.
    /// </summary>
    public class SetLayerColorCommand : PresentationCommand
    {
        private readonly ICollection<string> layerNames;
        private readonly Color color;
        private readonly bool exact;

        public SetLayerColorCommand(IInteractionWindow window, ICollection<string> layerNames, Color color, bool exact)
            : base(window)
        {
            Argument.IsNotNull("layerNames", layerNames);
            this.layerNames = layerNames;
            this.color = color;
            this.exact = exact;
        }

        public static bool Execute(IInteractionWindow window, ICollection<string> layerNames, Color color, bool exact)
        {
            return Session.Current.ExecuteCommand(new SetLayerColorCommand(window, layerNames, color, exact));
        }

        public override string Name
        {
            get { return "Set Layer Color"; }
        }

        public override void Apply()
        {
            foreach (string layerName in layerNames)
            {
                PresentationHelper.PerformOnNamedLayers(layerName, delegate(ILayer layer)
                {
                    layer.Color = exact ? color : Color.FromArgb(layer.Color.A, color);
                });
            }
        }
    }
}
