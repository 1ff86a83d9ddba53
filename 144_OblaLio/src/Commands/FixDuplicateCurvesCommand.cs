using System.Collections.Generic;
using OblaLio.Sketch;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Fixes duplicate (overlapping) sketch curves: the sketch curves changed are replaced by the
    /// curves of the table the duplicate fix made of them.
    /// </summary>
    public sealed class FixDuplicateCurvesCommand : FixCommand
    {
        private readonly ModifiedCurveTable table;

        public FixDuplicateCurvesCommand(IInteractionWindow window, ModifiedCurveTable table, ICollection<SelectionPoint> curves)
            : base(window)
        {
            Argument.IsNotNull("table", table);
            this.table = table;
            Curves = curves ?? new List<SelectionPoint>();
        }

        /// <summary>The duplicate curves, as picked.</summary>
        public ICollection<SelectionPoint> Curves { get; private set; }

        /// <summary>The sketch curves changed, each with the curves it becomes.</summary>
        public ModifiedCurveTable CurveTable
        {
            get { return table; }
        }

        public override string NameSingular
        {
            get { return "Fix Duplicate Curve"; }
        }

        public override string NamePlural
        {
            get { return "Fix Duplicate Curves"; }
        }

        public override string ProgressMessage
        {
            get { return "Fixing duplicate curves..."; }
        }

        public override void Apply()
        {
            if (table.KeyCount == 0)
                return;
            SketchCurveModificationCommand.DoModification(Window.RootContext, Window.RootContext, NameSingular, SketchCommandType.Other, table);
        }
    }
}
