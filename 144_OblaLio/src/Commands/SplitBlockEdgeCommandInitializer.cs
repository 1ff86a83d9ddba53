using System.Collections.Generic;
using System.Linq;
using OblaLio.Api.Scripting;
using OblaLio.Commands.Script;
using OblaLio.Geometry;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays a SplitBlockEdgeCommand: the block edge and target blocks (as script selections), where
    /// the edge is split (a length from its start, or a fraction of its length) and whether the vertices are snapped.
    /// </summary>
    public class SplitBlockEdgeCommandInitializer : EvalTrackerCommandInitializer
    {
        private readonly IInteractionWindow window;
        private readonly IBlockEdge edge;
        private readonly ICollection<IBlockVolume> blocks;

        public SplitBlockEdgeCommandInitializer(IInteractionWindow window, IBlockEdge edge, ICollection<IBlockVolume> blocks, double distance, bool useDistance, bool snapVertices, ICommandInfo info = null)
            : base(info != null, info)
        {
            this.window = window;
            this.edge = edge;
            this.blocks = blocks ?? new List<IBlockVolume>();
            UseDistance = useDistance;
            Distance = useDistance ? distance : 0;
            Percent = useDistance ? 0 : distance;
            SnapVertices = snapVertices;
            BlockEdgeSelection = Session.Current.ScriptingContext.ScriptRecordManager.GeneratorManger.GenerateSelection(edge != null ? new List<IEvaluation> { edge } : new List<IEvaluation>());
            TargetBlockSelection = Session.Current.ScriptingContext.ScriptRecordManager.GeneratorManger.GenerateSelection(this.blocks.Cast<IEvaluation>().ToList());
        }

        /// <summary>The block edge, as the script selects it.</summary>
        public IScriptSelectionObject BlockEdgeSelection { get; private set; }

        /// <summary>The blocks split, as the script selects them.</summary>
        public IScriptSelectionObject TargetBlockSelection { get; private set; }

        /// <summary>The length from the start of the edge (when UseDistance).</summary>
        public double Distance { get; private set; }

        /// <summary>The fraction of the length of the edge (when not UseDistance).</summary>
        public double Percent { get; private set; }

        public bool UseDistance { get; private set; }

        public bool SnapVertices { get; private set; }

        public override ICommand GetCommand()
        {
            Point3D position = Point3D.Origin;
            Vector tangent = Vector.Zero;
            if (edge != null && !edge.IsDeleted)
            {
                double fraction = UseDistance ? (edge.Length > 0 ? Distance / edge.Length : 0) : Percent;
                BlockingHelper.GetBlockEdgePoint(edge, fraction, ref position, ref tangent);
            }
            return new SplitBlockEdgeCommand(window ?? InteractionWindow.ActiveWindow, edge, blocks, position, UseDistance, SnapVertices);
        }
    }
}
