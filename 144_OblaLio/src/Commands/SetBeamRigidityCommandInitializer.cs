using System.Collections.Generic;
using OblaLio.Commands.Script;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays a SetBeamRigidityCommand: the beams and whether they are rigid.
    /// </summary>
    public class SetBeamRigidityCommandInitializer : EvalTrackerCommandInitializer
    {
        /// <summary>The beams.</summary>
        public ICollection<IBeam> Beams { get; private set; }

        /// <summary>Whether the beams are rigid.</summary>
        public bool Rigidity { get; private set; }

        public SetBeamRigidityCommandInitializer(ICollection<IBeam> beams, bool rigidity, ICommandInfo info = null)
            : base(true, info)
        {
            this.Beams = beams;
            this.Rigidity = rigidity;
        }

        public override ICommand GetCommand()
        {
            return SetBeamRigidityCommand.Create(Beams, Rigidity);
        }
    }
}
