using System.Collections.Generic;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Sets the line weight of the layers of the given names, in every part of the window's design.
    /// </summary>
    public class SetLayerLineWeightCommand : PresentationCommand
    {
        private readonly ICollection<string> layerNames;
        private readonly LineWeight lineWeight;

        public SetLayerLineWeightCommand(IInteractionWindow window, ICollection<string> layerNames, LineWeight lineWeight)
            : base(window)
        {
            Argument.IsNotNull("layerNames", layerNames);
            this.layerNames = layerNames;
            this.lineWeight = lineWeight;
        }

        public static bool Execute(IInteractionWindow window, ICollection<string> layerNames, LineWeight lineWeight)
        {
            return Session.Current.ExecuteCommand(new SetLayerLineWeightCommand(window, layerNames, lineWeight));
        }

        public override string Name
        {
            get { return "Set Layer Line Weight"; }
        }

        public override void Apply()
        {
            foreach (string layerName in layerNames)
            {
                PresentationHelper.PerformOnNamedLayers(layerName, delegate(ILayer layer)
                {
                    AppearanceHelper.SetLineWeight(layer, lineWeight, null);
                });
            }
        }
    }
}
