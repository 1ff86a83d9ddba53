using OblaLio.Sketch;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Connects beams across a gap: the sketch curves of the beams' paths are replaced by the
    /// curves the gap fix made of them (the table), and the beams follow their paths.
    /// </summary>
    public sealed class FixConnectBeamsCommand : FixCommand
    {
        private readonly ModifiedCurveTable table;

        public FixConnectBeamsCommand(IInteractionWindow window, ModifiedCurveTable table)
            : base(window)
        {
            Argument.IsNotNull("table", table);
            this.table = table;
        }

        public override string NameSingular
        {
            get { return Properties.Resources.FixConnectBeamsCommandName; }
        }

        public override string NamePlural
        {
            get { return Properties.Resources.FixConnectBeamsCommandName; }
        }

        public override string ProgressMessage
        {
            get { return Properties.Resources.FixConnectBeamsProgressMessage; }
        }

        public override void Apply()
        {
            if (table.KeyCount == 0)
                return;
            SketchCurveModificationCommand.DoModification(Window.RootContext, Window.RootContext, NameSingular, SketchCommandType.Other, table);
        }
    }
}
