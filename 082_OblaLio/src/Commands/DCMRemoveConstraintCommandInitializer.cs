/*
 * Stores a root context and the constraint proxy to remove, and turns them into a
 * DCMRemoveConstraintCommand when GetCommand is called. The command built is kept in the public
 * _command field.
 */
using OblaLio.Sketch;
using OblaLio.UserInterface;
using OblaLio.Geometry;

namespace OblaLio.Commands
{
    [CommandHandler(DCMRemoveConstraintCommand.CommandName)]
    public class DCMRemoveConstraintCommandInitializer : ContextCommandInitializer, ISketchCommandInitializer
    {
        public IRootContext RootContext;
        public ISketchConstraintProxy ConstraintInstanceToRemove;
        public DCMRemoveConstraintCommand _command;

        public DCMRemoveConstraintCommandInitializer(IRootContext rootContext,
            ISketchConstraintProxy constraintInstanceToRemove) : base(rootContext)
        {
            this.RootContext = rootContext;
            this.ConstraintInstanceToRemove = constraintInstanceToRemove;
        }

        public override ICommand GetCommand()
        {
            // Each call builds a fresh command from the current field values and replaces the
            // previous one in _command.
            _command = new DCMRemoveConstraintCommand(RootContext, ConstraintInstanceToRemove);
            return _command;
        }

        public bool AddToPreScript { get { return false; } }
    }
}
