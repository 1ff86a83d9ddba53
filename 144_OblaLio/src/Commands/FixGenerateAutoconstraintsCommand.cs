using OblaLio.Sketch;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Applies the constraints an autoconstraint search deduced for sketch curves (what the
    /// manager holds after its search and filters) to the sketch.
    /// </summary>
    public sealed class FixGenerateAutoconstraintsCommand : FixCommand
    {
        private readonly IDeducedConstraintManagerProxy manager;

        public FixGenerateAutoconstraintsCommand(IInteractionWindow window, IDeducedConstraintManagerProxy manager)
            : base(window)
        {
            Argument.IsNotNull("manager", manager);
            this.manager = manager;
        }

        public override string NameSingular
        {
            get { return "Generate Autoconstraint"; }
        }

        public override string NamePlural
        {
            get { return "Generate Autoconstraints"; }
        }

        public override string ProgressMessage
        {
            get { return "Generating autoconstraints..."; }
        }

        public override void Apply()
        {
            manager.ApplyDeducedConstraints();
        }
    }
}
