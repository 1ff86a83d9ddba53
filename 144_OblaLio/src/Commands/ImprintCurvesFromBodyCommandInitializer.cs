using System.Collections.Generic;
using OblaLio.Commands.Script;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays an ImprintCurvesFromBodyCommand: the target bodies, the tool body and
    /// the make-curves options. The script generators read the public fields.
    /// </summary>
    public class ImprintCurvesFromBodyCommandInitializer : EvalTrackerCommandInitializer
    {
        public ICollection<INominalBody> targetNomBodies;
        public INominalBody toolBody;
        public bool imprintAsEdges;
        public bool extendEdges;

        public ImprintCurvesFromBodyCommandInitializer(ICollection<INominalBody> targetNomBodies, INominalBody toolBody, bool imprintAsEdges, bool extendEdges, ICommandInfo info = null)
            : base(true, info)
        {
            this.targetNomBodies = targetNomBodies;
            this.toolBody = toolBody;
            this.imprintAsEdges = imprintAsEdges;
            this.extendEdges = extendEdges;
        }

        public override ICommand GetCommand()
        {
            return new ImprintCurvesFromBodyCommand(this.targetNomBodies, this.toolBody, this.imprintAsEdges, this.extendEdges, new CommandResults());
        }
    }
}
