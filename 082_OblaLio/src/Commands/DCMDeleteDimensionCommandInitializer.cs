/*
 * Binds a handler to the delete-dimension command name, but its GetCommand returns null, so this
 * initializer builds no command object.
 */
using OblaLio.Sketch;
using OblaLio.UserInterface;
using OblaLio.Geometry;

namespace OblaLio.Commands
{
    [CommandHandler(DeleteDCMDimensionCommand.CommandName)]
    public class DCMDeleteDimensionCommandInitializer : CommandInitializer, ISketchCommandInitializer
    {
        public override ICommand GetCommand()
        {
            return null;
        }

        public bool AddToPreScript { get { return false; } }
    }
}
