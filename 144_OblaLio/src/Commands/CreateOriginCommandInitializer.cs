using OblaLio.Commands.Script;
using OblaLio.Geometry;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays a CreateOriginCommand in the active window: the part and the frame.
    /// </summary>
    public class CreateOriginCommandInitializer : EvalTrackerCommandInitializer
    {
        private CreateOriginCommand command;

        public CreateOriginCommandInitializer(IPart part, IFrame frame, ICommandInfo info = null)
            : base(true, info)
        {
            Part = part;
            Frame = frame;
        }

        /// <summary>The part the origin goes in.</summary>
        public IPart Part { get; private set; }

        /// <summary>The frame of the origin.</summary>
        public IFrame Frame { get; private set; }

        /// <summary>The origin made, once the command has run.</summary>
        public ICoordinateSystem CreatedOrigin
        {
            get { return command == null ? null : command.Result; }
        }

        public override ICommand GetCommand()
        {
            command = new CreateOriginCommand(InteractionWindow.ActiveWindow, Part, Frame);
            return command;
        }
    }
}
