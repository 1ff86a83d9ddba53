using System.Collections.Generic;
using OblaLio.Commands.Script;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays an ImprintCurvesFromDatumCommand: the target bodies, the datums and
    /// whether the curves are imprinted as edges. The script generators read the public fields.
    /// </summary>
    public class ImprintCurvesFromDatumCommandInitializer : EvalTrackerCommandInitializer
    {
        public ICollection<INominalBody> targetNomBodies;
        public ICollection<IDatum> toolDatums;
        public bool imprintAsEdges;

        public ImprintCurvesFromDatumCommandInitializer(ICollection<INominalBody> targetNomBodies, ICollection<IDatum> toolDatums, bool imprintAsEdges, ICommandInfo info = null)
            : base(true, info)
        {
            this.targetNomBodies = targetNomBodies;
            this.toolDatums = toolDatums;
            this.imprintAsEdges = imprintAsEdges;
        }

        public override ICommand GetCommand()
        {
            return new ImprintCurvesFromDatumCommand(this.targetNomBodies, this.toolDatums, this.imprintAsEdges, new CommandResults());
        }
    }
}
