using System.Collections.Generic;
using OblaLio.Commands.Script;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays a SetLayerLockedCommand in the active window: the layer and whether it is locked.
    /// </summary>
    public class SetLayerLockedCommandInitializer : EvalTrackerCommandInitializer
    {
        public SetLayerLockedCommandInitializer(string layerName, bool locked, ICommandInfo info = null)
            : base(false, info)
        {
            LayerName = layerName;
            Locked = locked;
        }

        /// <summary>The layer locked or unlocked.</summary>
        public string LayerName { get; private set; }

        /// <summary>Whether the layer is locked.</summary>
        public bool Locked { get; private set; }

        public override ICommand GetCommand()
        {
            return new SetLayerLockedCommand(InteractionWindow.ActiveWindow, new List<string> { LayerName }, Locked);
        }
    }
}
