using System.Collections.Generic;
using OblaLio.Commands.Script;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays a ReverseBeamCommand: the beams and whether their paths run reversed.
    /// </summary>
    public class ReverseBeamCommandInitializer : EvalTrackerCommandInitializer
    {
        /// <summary>The beams.</summary>
        public ICollection<IBeam> Beams { get; private set; }

        /// <summary>Whether the paths run reversed.</summary>
        public bool IsReversed { get; private set; }

        public ReverseBeamCommandInitializer(ICollection<IBeam> beams, bool isReversed, ICommandInfo info = null)
            : base(true, info)
        {
            this.Beams = beams;
            this.IsReversed = isReversed;
        }

        public override ICommand GetCommand()
        {
            return ReverseBeamCommand.Create(Beams, IsReversed);
        }
    }
}
