using System.Collections.Generic;
using OblaLio.Commands.Script;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays a SetLayerVisibleCommand in the active window: the layers and whether they are shown.
    /// </summary>
    public class SetLayerVisibleCommandInitializer : EvalTrackerCommandInitializer
    {
        public SetLayerVisibleCommandInitializer(IList<string> layerNames, bool visible, ICommandInfo info = null)
            : base(false, info)
        {
            LayerNames = layerNames;
            Visible = visible;
        }

        /// <summary>The layers shown or hidden.</summary>
        public IList<string> LayerNames { get; private set; }

        /// <summary>Whether the layers are shown.</summary>
        public bool Visible { get; private set; }

        public override ICommand GetCommand()
        {
            return new SetLayerVisibleCommand(InteractionWindow.ActiveWindow, LayerNames, Visible);
        }
    }
}
