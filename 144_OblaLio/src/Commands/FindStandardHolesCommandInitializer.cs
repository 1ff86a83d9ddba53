using System.Collections.Generic;
using OblaLio.Commands.Script;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays a standard-hole search: the bodies searched and the search options, by
    /// the names the script generator writes them under.
    /// </summary>
    public class FindStandardHolesCommandInitializer : EvalTrackerCommandInitializer
    {
        private readonly IInteractionWindow window;
        private FindStandardHolesCommand command;

        public FindStandardHolesCommandInitializer(IInteractionWindow window, ICollection<INominalBody> bodies, FindStandardHolesOptions options, ICommandInfo info = null)
            : base(false, info)
        {
            Argument.IsNotNull("options", options);
            this.window = window;
            nomBodies = bodies ?? new List<INominalBody>();
            matchStandardSeries = options.MatchSeries;
            series = options.Series;
            tolerance = options.Tolerance;
            matchThroughHole = options.ThroughHole;
            matchBlindHole = options.BlindHole;
            matchCounterbore = options.Counterbore;
            matchCountersink = options.Countersink;
        }

        public ICollection<INominalBody> nomBodies { get; private set; }

        public bool matchStandardSeries { get; private set; }

        public string series { get; private set; }

        public double tolerance { get; private set; }

        public bool matchThroughHole { get; private set; }

        public bool matchBlindHole { get; private set; }

        public bool matchCounterbore { get; private set; }

        public bool matchCountersink { get; private set; }

        /// <summary>The holes found, once the command has run (empty before).</summary>
        public ICollection<IdentifyStandardHolesCommand.IdentifiedHole> IdentifiedHoles
        {
            get
            {
                if (command != null)
                    return command.identifiedHoles;
                return new List<IdentifyStandardHolesCommand.IdentifiedHole>();
            }
        }

        public override ICommand GetCommand()
        {
            command = new FindStandardHolesCommand(window ?? InteractionWindow.ActiveWindow, nomBodies,
                new FindStandardHolesOptions(matchStandardSeries, series, tolerance, matchThroughHole, matchBlindHole, matchCounterbore, matchCountersink));
            return command;
        }
    }
}
