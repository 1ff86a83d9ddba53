using System.Collections.Generic;
using System.Linq;
using OblaLio.Commands.Script;
using OblaLio.Sketch;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays the fix of small curves as one command: the fixes set
    /// (<see cref="SetCommand"/>) run together; the curves of each fix, the length below which a
    /// curve is small, and the two fix options, for the record.
    /// </summary>
    public class FixAllSmallCurvesCommandInitializer : EvalTrackerCommandInitializer
    {
        private List<IFixCommand> commands = new List<IFixCommand>();

        public FixAllSmallCurvesCommandInitializer(IInteractionWindow window, IList<IList<ISketchCurve>> curves, bool removeSmallCurves, bool diameterAveragingOverride,
            double maxCurveLength, ICommandInfo info = null, bool fromSelection = false)
            : base(true, info)
        {
            FromSelection = fromSelection;
            Curves = curves ?? new List<IList<ISketchCurve>>();
            RemoveSmallCurves = removeSmallCurves;
            DiameterAveragingOverride = diameterAveragingOverride;
            MaxCurveLength = maxCurveLength;
        }

        /// <summary>The curves of each fix.</summary>
        public IList<IList<ISketchCurve>> Curves { get; private set; }

        /// <summary>Whether the fixes come from the selection rather than from found problem areas.</summary>
        public bool FromSelection { get; private set; }

        /// <summary>Whether the small curves are removed.</summary>
        public bool RemoveSmallCurves { get; private set; }

        /// <summary>Whether diameter averaging is overridden.</summary>
        public bool DiameterAveragingOverride { get; private set; }

        /// <summary>The length below which a curve is small.</summary>
        public double MaxCurveLength { get; private set; }

        /// <summary>Sets the fixes the command runs.</summary>
        public void SetCommand(IEnumerable<IFixCommand> fixCommands)
        {
            commands = fixCommands == null ? new List<IFixCommand>() : fixCommands.Where(c => c != null).ToList();
        }

        public override ICommand GetCommand()
        {
            return new FixArrayCommand(commands, false, false);
        }
    }
}
