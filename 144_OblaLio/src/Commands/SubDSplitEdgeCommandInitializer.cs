using System.Collections.Generic;
using OblaLio.Commands.Script;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays a SubDSplitEdgeCommand in the active window: the SubD edges split.
    /// </summary>
    public class SubDSplitEdgeCommandInitializer : EvalTrackerCommandInitializer
    {
        public SubDSplitEdgeCommandInitializer(ICollection<IEvaluation> edges, ICommandInfo info = null)
            : base(info != null, info)
        {
            Edges = edges ?? new List<IEvaluation>();
        }

        /// <summary>The SubD edges split, as given.</summary>
        public ICollection<IEvaluation> Edges { get; private set; }

        public override ICommand GetCommand()
        {
            return new SubDSplitEdgeCommand(InteractionWindow.ActiveWindow, Edges);
        }
    }
}
