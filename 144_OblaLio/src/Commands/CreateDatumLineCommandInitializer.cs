using OblaLio.Commands.Script;
using OblaLio.Geometry;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays a CreateDatumLineCommand in the active window: the part, the line and
    /// whether the new datum line is selected.
    /// </summary>
    public class CreateDatumLineCommandInitializer : EvalTrackerCommandInitializer
    {
        private CreateDatumLineCommand command;

        public CreateDatumLineCommandInitializer(IPart part, ILine line, bool select, ICommandInfo info = null)
            : base(true, info)
        {
            Part = part;
            Line = line;
            Select = select;
        }

        /// <summary>The part the datum line goes in.</summary>
        public IPart Part { get; private set; }

        /// <summary>The line the datum line lies along.</summary>
        public ILine Line { get; private set; }

        /// <summary>Whether the new datum line becomes the selection.</summary>
        public bool Select { get; private set; }

        /// <summary>The datum line made, once the command has run.</summary>
        public IDatumLine CreatedLine
        {
            get { return command == null ? null : command.Result; }
        }

        public override ICommand GetCommand()
        {
            command = new CreateDatumLineCommand(InteractionWindow.ActiveWindow, Part, Line, null, Select);
            return command;
        }
    }
}
