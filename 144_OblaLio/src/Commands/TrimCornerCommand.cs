using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Sketch;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Makes a corner of two sketch curves: both are trimmed or extended to meet, keeping the
    /// sides picked (the points of the pairs); with trimOne only the second curve is changed.
    /// Curves on the same geometry are joined into one.
    /// </summary>
    public sealed class TrimCornerCommand : SketchCurveModificationCommand, ICommandReplayable
    {
        private readonly IInteractionContext currentContext;
        private readonly Pair<IEvaluation, ParamPoint> firstPair;
        private readonly Pair<IEvaluation, ParamPoint> secondPair;
        private readonly bool trimOne;
        private TrimCornerCommandInitializer initializer;

        public TrimCornerCommand(IRootContext context, IInteractionContext currentContext, Pair<IEvaluation, ParamPoint> firstPair, Pair<IEvaluation, ParamPoint> secondPair, bool trimOne)
            : base(context, "Sketch Corner", SketchCommandType.Corner, false, CreateTable(firstPair, secondPair, trimOne))
        {
            this.currentContext = currentContext;
            this.firstPair = firstPair;
            this.secondPair = secondPair;
            this.trimOne = trimOne;
        }

        /// <summary>
        /// The changes of the corner: the new shapes of the curves; empty when the pairs name no
        /// two curves that can meet.
        /// </summary>
        private static ModifiedCurveTable CreateTable(Pair<IEvaluation, ParamPoint> firstPair, Pair<IEvaluation, ParamPoint> secondPair, bool trimOne)
        {
            var table = new ModifiedCurveTable();
            var curve1 = firstPair.First as ISketchCurve;
            var curve2 = secondPair.First as ISketchCurve;
            if (curve1 == null || curve2 == null || firstPair.Second == null || secondPair.Second == null)
                return table;
            if (!SketchHelper.TrimCorner(curve1, curve2, firstPair.Second.Point, secondPair.Second.Point, false, table))
                return new ModifiedCurveTable();
            if (trimOne && table.ContainsKey(curve2))
                table.RemoveKey(curve1);
            return table;
        }

        public override void Prepare()
        {
            if (CurveTable.IsEmpty)
                throw CommandException.Create(Name);
            base.Prepare();
        }

        public new IHasExecutableCommand StartExecutableCommand()
        {
            this.initializer = new TrimCornerCommandInitializer(Context, this.currentContext, this.firstPair, this.secondPair, this.trimOne);
            return this.initializer;
        }

        public new IHasExecutableCommand GetExecutableCommand()
        {
            return this.initializer;
        }
    }
}
