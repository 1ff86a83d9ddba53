using System.Collections.Generic;
using OblaLio.Commands.Script;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays a SetBeamTypeCommand: the beams and their new type.
    /// </summary>
    public class SetBeamTypeCommandInitializer : EvalTrackerCommandInitializer
    {
        /// <summary>The beams.</summary>
        public readonly ICollection<IBeam> beams;

        /// <summary>The new type.</summary>
        public readonly BeamType type;

        public SetBeamTypeCommandInitializer(ICollection<IBeam> beams, BeamType type, ICommandInfo info = null)
            : base(true, info)
        {
            this.beams = beams;
            this.type = type;
        }

        public override ICommand GetCommand()
        {
            return SetBeamTypeCommand.Create(beams, type);
        }
    }
}
