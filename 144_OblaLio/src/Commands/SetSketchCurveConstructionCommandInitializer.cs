using System.Collections.Generic;
using OblaLio.Commands.Script;
using OblaLio.Sketch;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays a SetSketchCurveConstructionCommand on given curves: the curves and
    /// whether they become construction curves.
    /// </summary>
    public class SetSketchCurveConstructionCommandInitializer : EvalTrackerCommandInitializer
    {
        public SetSketchCurveConstructionCommandInitializer(ICollection<ISketchCurve> curves, bool construction, ICommandInfo info = null)
            : base(true, info)
        {
            Curves = curves;
            Construction = construction;
        }

        /// <summary>The curves set.</summary>
        public ICollection<ISketchCurve> Curves { get; private set; }

        /// <summary>True to make the curves construction curves, false to make them plain curves.</summary>
        public bool Construction { get; private set; }

        public override ICommand GetCommand()
        {
            return new SetSketchCurveConstructionCommand(Curves, Construction);
        }
    }
}
