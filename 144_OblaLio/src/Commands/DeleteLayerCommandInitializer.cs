using System.Collections.Generic;
using OblaLio.Commands.Script;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays a DeleteLayerCommand in the active window: the layers deleted.
    /// </summary>
    public class DeleteLayerCommandInitializer : EvalTrackerCommandInitializer
    {
        public DeleteLayerCommandInitializer(IList<string> layerNames, ICommandInfo info = null)
            : base(false, info)
        {
            LayerNames = layerNames;
        }

        /// <summary>The layers deleted.</summary>
        public IList<string> LayerNames { get; private set; }

        public override ICommand GetCommand()
        {
            return new DeleteLayerCommand(InteractionWindow.ActiveWindow, LayerNames);
        }
    }
}
