using OblaLio.Sketch;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Closes gaps between curves: the sketch curves at the gaps are replaced by the curves the
    /// gap fix made of them (the table). Its names are those the curve gap command initializers
    /// give the same change.
    /// </summary>
    public sealed class FixCurveGapsCommand : FixCommand
    {
        private readonly ModifiedCurveTable table;

        public FixCurveGapsCommand(IInteractionWindow window, ModifiedCurveTable table)
            : base(window)
        {
            Argument.IsNotNull("table", table);
            this.table = table;
        }

        public override string NameSingular
        {
            get { return "Fix Curve Gap"; }
        }

        public override string NamePlural
        {
            get { return "Fix Curve Gaps"; }
        }

        public override string ProgressMessage
        {
            get { return "Fixing curve gaps..."; }
        }

        public override void Apply()
        {
            if (table.KeyCount == 0)
                return;
            SketchCurveModificationCommand.DoModification(Window.RootContext, Window.RootContext, NameSingular, SketchCommandType.Other, table);
        }
    }
}
