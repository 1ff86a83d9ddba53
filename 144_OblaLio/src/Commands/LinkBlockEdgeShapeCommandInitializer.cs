using System.Collections.Generic;
using System.Linq;
using OblaLio.Api.Scripting;
using OblaLio.Commands.Script;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays a LinkBlockEdgeShapeCommand: the source block edges and the target edge (as script
    /// selections), the factor and whether the edges are unlinked.
    /// </summary>
    public class LinkBlockEdgeShapeCommandInitializer : EvalTrackerCommandInitializer
    {
        private readonly IInteractionWindow window;
        private readonly ICollection<IBlockEdge> sourceEdges;
        private readonly IBlockEdge targetEdge;

        public LinkBlockEdgeShapeCommandInitializer(IInteractionWindow window, ICollection<IBlockEdge> sourceEdges, IBlockEdge targetEdge, double factor, bool unlinkFlag, ICommandInfo info = null)
            : base(info != null, info)
        {
            this.window = window;
            this.sourceEdges = sourceEdges ?? new List<IBlockEdge>();
            this.targetEdge = targetEdge;
            Factor = factor;
            UnlinkFlag = unlinkFlag;
            var generator = Session.Current.ScriptingContext.ScriptRecordManager.GeneratorManger;
            SourceEdges = generator.GenerateSelection(this.sourceEdges.Cast<IEvaluation>().ToList());
            TargetEdge = generator.GenerateSelection(targetEdge == null ? new List<IEvaluation>() : new List<IEvaluation> { targetEdge });
        }

        /// <summary>The source block edges, as the script selects them.</summary>
        public IScriptSelectionObject SourceEdges { get; private set; }

        /// <summary>The target block edge, as the script selects it (empty when unlinking).</summary>
        public IScriptSelectionObject TargetEdge { get; private set; }

        public double Factor { get; private set; }

        public bool UnlinkFlag { get; private set; }

        public override ICommand GetCommand()
        {
            return new LinkBlockEdgeShapeCommand(window ?? InteractionWindow.ActiveWindow, sourceEdges, targetEdge, Factor, UnlinkFlag);
        }
    }
}
