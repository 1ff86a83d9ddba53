using System.Collections.Generic;
using System.Linq;
using OblaLio.Api.Scripting;
using OblaLio.Commands.Script;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays a SplitBlockExtendEdgeCommand: the block edge and target blocks (as script selections) and
    /// whether the vertices are snapped.
    /// </summary>
    public class SplitBlockExtendEdgeCommandInitializer : EvalTrackerCommandInitializer
    {
        private readonly IInteractionWindow window;
        private readonly IBlockEdge edge;
        private readonly ICollection<IBlockVolume> blocks;

        public SplitBlockExtendEdgeCommandInitializer(IInteractionWindow window, IBlockEdge edge, ICollection<IBlockVolume> blocks, bool snapVertices, ICommandInfo info = null)
            : base(info != null, info)
        {
            this.window = window;
            this.edge = edge;
            this.blocks = blocks ?? new List<IBlockVolume>();
            SnapVertices = snapVertices;
            BlockEdgeSelection = Session.Current.ScriptingContext.ScriptRecordManager.GeneratorManger.GenerateSelection(edge != null ? new List<IEvaluation> { edge } : new List<IEvaluation>());
            TargetBlockSelection = Session.Current.ScriptingContext.ScriptRecordManager.GeneratorManger.GenerateSelection(this.blocks.Cast<IEvaluation>().ToList());
        }

        /// <summary>The block edge, as the script selects it.</summary>
        public IScriptSelectionObject BlockEdgeSelection { get; private set; }

        /// <summary>The blocks split, as the script selects them.</summary>
        public IScriptSelectionObject TargetBlockSelection { get; private set; }

        public bool SnapVertices { get; private set; }

        public override ICommand GetCommand()
        {
            return new SplitBlockExtendEdgeCommand(window ?? InteractionWindow.ActiveWindow, edge, blocks, SnapVertices);
        }
    }
}
