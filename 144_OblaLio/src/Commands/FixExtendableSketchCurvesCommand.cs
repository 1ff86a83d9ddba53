using System.Collections.Generic;
using System.Linq;
using OblaLio.Sketch;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Extends (or trims) one sketch curve to meet another: the sketch curves picked are replaced
    /// by the curves of the table the corner trim made of them.
    /// </summary>
    public sealed class FixExtendableSketchCurvesCommand : FixCommand
    {
        private readonly ModifiedCurveTable table;

        public FixExtendableSketchCurvesCommand(IInteractionWindow window, ICollection<ISketchCurve> sketchCurves, ModifiedCurveTable table)
            : base(window)
        {
            Argument.IsNotNull("table", table);
            SketchCurves = sketchCurves == null ? new List<ISketchCurve>() : sketchCurves.Where(c => c != null).ToList();
            this.table = table;
        }

        /// <summary>The two sketch curves of the corner, the one extended first.</summary>
        public ICollection<ISketchCurve> SketchCurves { get; private set; }

        public override string NameSingular
        {
            get { return "Fix Extendable Sketch Curve"; }
        }

        public override string NamePlural
        {
            get { return "Fix Extendable Sketch Curves"; }
        }

        public override string ProgressMessage
        {
            get { return "Extending sketch curves..."; }
        }

        public override void Apply()
        {
            if (table.KeyCount == 0 || SketchCurves.All(c => c.IsDeleted))
                return;
            SketchCurveModificationCommand.DoModification(Window.RootContext, Window.RootContext, NameSingular, SketchCommandType.Other, table);
        }
    }
}
