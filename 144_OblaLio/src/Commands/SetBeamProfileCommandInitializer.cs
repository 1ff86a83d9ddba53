using System.Collections.Generic;
using OblaLio.Commands.Script;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays a SetBeamProfileCommand: the beams and the profile part whose section they take.
    /// </summary>
    public class SetBeamProfileCommandInitializer : EvalTrackerCommandInitializer
    {
        /// <summary>The beams.</summary>
        public ICollection<IBeam> Beams { get; private set; }

        /// <summary>The profile part.</summary>
        public IPart Profile { get; private set; }

        public SetBeamProfileCommandInitializer(ICollection<IBeam> beams, IPart profile, ICommandInfo info = null)
            : base(true, info)
        {
            this.Beams = beams;
            this.Profile = profile;
        }

        public override ICommand GetCommand()
        {
            return SetBeamProfileCommand.Create(Beams, Profile);
        }
    }
}
