using System.Collections.Generic;
using OblaLio.Commands.Script;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records an orientation of beams for the script: the beams and the orientation they were left at, replayed by setting it (a SetBeamOrientationCommand).
    /// </summary>
    public class OrientBeamsCommandInitializer : EvalTrackerCommandInitializer
    {
        /// <summary>The beams.</summary>
        public ICollection<IBeam> Beams { get; private set; }

        /// <summary>The orientation the beams were left at.</summary>
        public double Orientation { get; private set; }

        public OrientBeamsCommandInitializer(ICollection<IBeam> beams, double orientation, ICommandInfo info = null)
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
