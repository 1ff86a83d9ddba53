using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Commands.Script;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Sketch;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays a find-and-fix of beam connections: the fixes run together, whether
    /// they came from the selection, the gaps (each with the map of its curves to sketch curves:
    /// the ones fixed from a selection, else the ones left out), and the search options.
    /// </summary>
    public class FixAllConnectBeamsCommandInitializer : EvalTrackerCommandInitializer
    {
        private readonly List<IFixCommand> commands;

        public FixAllConnectBeamsCommandInitializer(IEnumerable<IFixCommand> commands, bool fromSelection,
            ICollection<Tuple<FixCurveGapsHelper.Gap, Dictionary<ITrimmedCurve, ISketchCurve>>> gaps, double distance, bool freeEndsOnly, ICommandInfo info = null)
            : base(true, info)
        {
            this.commands = commands == null ? new List<IFixCommand>() : commands.ToList();
            FromSelection = fromSelection;
            Gaps = gaps ?? new List<Tuple<FixCurveGapsHelper.Gap, Dictionary<ITrimmedCurve, ISketchCurve>>>();
            Distance = distance;
            FreeEndsOnly = freeEndsOnly;
        }

        /// <summary>Whether the fixes come from the selection rather than from found problem areas.</summary>
        public bool FromSelection { get; private set; }

        /// <summary>The gaps fixed from the selection, else the ones left out.</summary>
        public ICollection<Tuple<FixCurveGapsHelper.Gap, Dictionary<ITrimmedCurve, ISketchCurve>>> Gaps { get; private set; }

        /// <summary>The largest gap searched for.</summary>
        public double Distance { get; private set; }

        /// <summary>Whether only free ends are connected.</summary>
        public bool FreeEndsOnly { get; private set; }

        public override ICommand GetCommand()
        {
            return new FixArrayCommand(commands, false, FromSelection);
        }
    }
}
