using System.Collections.Generic;
using OblaLio.Commands.Script;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays a SliceBodyByDatumCommand: the bodies sliced and the datums they are
    /// sliced by.
    /// </summary>
    public class SliceBodyByDatumCommandInitializer : EvalTrackerCommandInitializer
    {
        private readonly CommandResults results;

        public SliceBodyByDatumCommandInitializer(ICollection<INominalBody> targetNomBodies, ICollection<IDatum> toolDatums, CommandResults results, ICommandInfo info = null)
            : base(true, info)
        {
            TargetNomBodies = targetNomBodies;
            ToolDatums = toolDatums;
            this.results = results;
        }

        /// <summary>The bodies sliced.</summary>
        public ICollection<INominalBody> TargetNomBodies { get; private set; }

        /// <summary>The datums the bodies are sliced by.</summary>
        public ICollection<IDatum> ToolDatums { get; private set; }

        public override ICommand GetCommand()
        {
            return new SliceBodyByDatumCommand(TargetNomBodies, ToolDatums, this.results);
        }
    }
}
