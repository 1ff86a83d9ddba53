using System.Collections.Generic;
using OblaLio.Commands.Script;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays an IntersectBodiesCommand: the target bodies, the tool bodies and the
    /// intersect options. The script generators read the public fields.
    /// </summary>
    public class IntersectBodiesCommandInitializer : EvalTrackerCommandInitializer
    {
        public ICollection<INominalBody> targetNomBodies;
        public ICollection<INominalBody> toolNomBodies;
        public IntersectOptions intersectOptions;

        public IntersectBodiesCommandInitializer(ICollection<INominalBody> targetNomBodies, ICollection<INominalBody> toolNomBodies, IntersectOptions intersectOptions, ICommandInfo info = null)
            : base(true, info)
        {
            this.targetNomBodies = targetNomBodies;
            this.toolNomBodies = toolNomBodies;
            this.intersectOptions = intersectOptions;
        }

        public override ICommand GetCommand()
        {
            return new IntersectBodiesCommand(this.targetNomBodies, this.toolNomBodies, this.intersectOptions, new CommandResults());
        }
    }
}
