using System.Collections.Generic;
using System.Linq;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// The search for standard holes in bodies (<see cref="StandardHoleIdentifyHelper.IdentifyHoles"/>):
    /// the holes are found when the command is made (<see cref="identifiedHoles"/>); running it
    /// finds them again in the bodies as they are then. It changes nothing: the holes become hole
    /// objects through <see cref="IdentifyStandardHolesCommand"/>.
    /// </summary>
    public sealed class FindStandardHolesCommand : WindowCommand, ICommand
    {
        private readonly ICollection<INominalBody> bodies;
        private readonly FindStandardHolesOptions options;

        public FindStandardHolesCommand(IInteractionWindow window, ICollection<INominalBody> bodies, FindStandardHolesOptions options)
            : base(window)
        {
            Argument.IsNotNull("bodies", bodies);
            Argument.IsNotNull("options", options);
            this.bodies = bodies;
            this.options = options;
            identifiedHoles = Find();
        }

        /// <summary>The holes found in the bodies, by the options.</summary>
        public ICollection<IdentifyStandardHolesCommand.IdentifiedHole> identifiedHoles { get; private set; }

        /// <summary>The bodies searched.</summary>
        public ICollection<INominalBody> Bodies
        {
            get { return bodies; }
        }

        /// <summary>What the search looks for.</summary>
        public FindStandardHolesOptions Options
        {
            get { return options; }
        }

        private ICollection<IdentifyStandardHolesCommand.IdentifiedHole> Find()
        {
            List<INominalBody> live = bodies.Where(b => b != null && !b.IsDeleted).ToList();
            if (live.Count == 0)
                return new List<IdentifyStandardHolesCommand.IdentifiedHole>();
            return StandardHoleIdentifyHelper.IdentifyHoles(live, options.MatchSeries, options.Series, options.Tolerance,
                options.ThroughHole, options.BlindHole, options.Counterbore, options.Countersink);
        }

        #region ICommand Members

        public string Name
        {
            get { return Properties.NameResources.Holes; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            identifiedHoles = Find();
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }

        #endregion
    }
}
