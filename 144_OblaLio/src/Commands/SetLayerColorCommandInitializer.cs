using System.Collections.Generic;
using System.Drawing;
using OblaLio.Commands.Script;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays a SetLayerColorCommand in the active window: the layers, the color and whether it is exact.
    /// </summary>
    public class SetLayerColorCommandInitializer : EvalTrackerCommandInitializer
    {
        public SetLayerColorCommandInitializer(IList<string> layerNames, Color color, bool exact, ICommandInfo info = null)
            : base(false, info)
        {
            LayerNames = layerNames;
            Color = color;
            Exact = exact;
        }

        /// <summary>The layers colored.</summary>
        public IList<string> LayerNames { get; private set; }

        /// <summary>The color given.</summary>
        public Color Color { get; private set; }

        /// <summary>Whether the color is set as given, alpha included (else each layer keeps its own alpha).</summary>
        public bool Exact { get; private set; }

        public override ICommand GetCommand()
        {
            return new SetLayerColorCommand(InteractionWindow.ActiveWindow, LayerNames, Color, Exact);
        }
    }
}
