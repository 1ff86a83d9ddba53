using OblaLio.Commands.Script;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays a RenameLayerCommand in the active window: the layer's name before and
    /// the new name.
    /// </summary>
    public class RenameLayerCommandInitializer : EvalTrackerCommandInitializer
    {
        public RenameLayerCommandInitializer(string oldName, string newName, ICommandInfo info = null)
            : base(info != null, info)
        {
            OldName = oldName;
            NewName = newName;
        }

        /// <summary>The name of the layer before.</summary>
        public string OldName { get; private set; }

        /// <summary>The new name.</summary>
        public string NewName { get; private set; }

        public override ICommand GetCommand()
        {
            return new RenameLayerCommand(InteractionWindow.ActiveWindow, OldName, NewName);
        }
    }
}
