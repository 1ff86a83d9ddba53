/*
 * Stores a root context, a dimension and the new value for that dimension, and turns them into an
 * EditDCMDimensionCommand when GetCommand is called. The command it builds is kept in the public
 * _command field.
 */
using OblaLio.Sketch;
using OblaLio.UserInterface;
using OblaLio.Geometry;


namespace OblaLio.Commands
{
    [CommandHandler(EditDCMDimensionCommand.CommandName)]
    public class EditDCMDimensionCommandInitializer : ContextCommandInitializer, ISketchCommandInitializer
    {
        public double NewDimensionValue;
        public IDimension Dimension;
        public IRootContext RootContext;
        public EditDCMDimensionCommand _command;

        public EditDCMDimensionCommandInitializer(IRootContext rootContext, double newDimensionValue, IDimension dimension) : base(rootContext)
        {
            this.RootContext = rootContext;
            this.NewDimensionValue = newDimensionValue;
            this.Dimension = dimension;
        }

        public override ICommand GetCommand()
        {
            // Built from the field values at call time. Each call creates a new command and
            // replaces the earlier one in _command.
            _command = new EditDCMDimensionCommand(RootContext, NewDimensionValue, Dimension);
            return _command;
        }

        public bool AddToPreScript { get { return false; } }
    }
}
