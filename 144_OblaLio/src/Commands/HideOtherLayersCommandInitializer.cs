using System.Collections.Generic;
using OblaLio.Commands.Script;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays a HideOtherLayersCommand in the active window: the layers left shown.
    /// </summary>
    public class HideOtherLayersCommandInitializer : EvalTrackerCommandInitializer
    {
        public HideOtherLayersCommandInitializer(IList<string> layerNames, ICommandInfo info = null)
            : base(false, info)
        {
            LayerNames = layerNames;
        }

        /// <summary>The layers left shown.</summary>
        public IList<string> LayerNames { get; private set; }

        public override ICommand GetCommand()
        {
            return new HideOtherLayersCommand(InteractionWindow.ActiveWindow, LayerNames);
        }
    }
}
