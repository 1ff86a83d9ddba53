using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.Commands.Script;
using OblaLio.Sketch;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays the fix of one beam split (<see cref="FixSplitBeamsCommand"/>): the intersection
    /// fixed (the script generators record its target point, tool beam and type).
    /// </summary>
    public class FixSplitBeamsCommandInitializer : EvalTrackerCommandInitializer
    {
        private readonly IInteractionWindow window;

        public FixSplitBeamsCommandInitializer(IInteractionWindow window, BeamIntersection beamIntersection, ICommandInfo info = null)
            : base(true, info)
        {
            this.window = window;
            BeamIntersection = beamIntersection;
        }

        /// <summary>The intersection fixed.</summary>
        public BeamIntersection BeamIntersection { get; private set; }

        public override ICommand GetCommand()
        {
            IDictionary<IBeam, ISketchCurve> curves;
            IMultiValueDictionary<SelectionPoint, double> splitNoMerge, splitWithMerge, noSplitJustMerges;
            SplitBeamsHelper.CollectingBeamSplitInformaiton(new List<BeamIntersection> { BeamIntersection }, null,
                out curves, out splitNoMerge, out splitWithMerge, out noSplitJustMerges);
            return FixSplitBeamsCommand.Create(window ?? InteractionWindow.ActiveWindow, curves, splitNoMerge, splitWithMerge, noSplitJustMerges);
        }
    }
}
