using System.Collections.Generic;
using OblaLio.Commands.Script;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays a SetBeamOrientationCommand: the beams and their new orientation.
    /// </summary>
    public class SetBeamOrientationCommandInitializer : EvalTrackerCommandInitializer
    {
        /// <summary>The beams.</summary>
        public ICollection<IBeam> Beams { get; private set; }

        /// <summary>The new orientation.</summary>
        public double Orientation { get; private set; }

        public SetBeamOrientationCommandInitializer(ICollection<IBeam> beams, double orientation, ICommandInfo info = null)
            : base(true, info)
        {
            this.Beams = beams;
            this.Orientation = orientation;
        }

        public override ICommand GetCommand()
        {
            return SetBeamOrientationCommand.Create(Beams, Orientation);
        }
    }
}
