using System.Collections.Generic;
using System.Linq;
using OblaLio.Api.Scripting;
using OblaLio.Commands.Script;
using OblaLio.Geometry;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays an ExtrudeBlockEdgesUpToBodyCommand: the block edges, the targets and the secondary
    /// selection (as script selections), the direction (none when the edges find their own), the extrude type, the
    /// distance and whether the new vertices are projected.
    /// </summary>
    public class ExtrudeBlockEdgesUpToBodyCommandInitializer : EvalTrackerCommandInitializer
    {
        private readonly IRootContext context;
        private readonly ICollection<IBlockEdge> edges;
        private readonly ICollection<SelectionPoint> upToPoints;
        private readonly ICollection<IEvaluation> secondary;

        public ExtrudeBlockEdgesUpToBodyCommandInitializer(IRootContext context, ICollection<IBlockEdge> edges, ICollection<SelectionPoint> upToPoints,
            ICollection<IEvaluation> secondarySelection, Direction? direction, ExtrudeType extrudeType, double distance, bool doProjection, ICommandInfo info = null)
            : base(info != null, info)
        {
            this.context = context;
            this.edges = edges ?? new List<IBlockEdge>();
            this.upToPoints = upToPoints ?? new List<SelectionPoint>();
            this.secondary = secondarySelection ?? new List<IEvaluation>();
            Direction = direction;
            ExtrudeType = extrudeType;
            Distance = distance;
            DoProjection = doProjection;
            var generator = Session.Current.ScriptingContext.ScriptRecordManager.GeneratorManger;
            BlockEdgeSelection = generator.GenerateSelection(this.edges.Cast<IEvaluation>().ToList());
            TargetSelection = generator.GenerateSelection(this.upToPoints.Select(p => p.Target).Where(t => t != null).ToList());
            SecondarySelection = generator.GenerateSelection(this.secondary.ToList());
        }

        /// <summary>The block edges, as the script selects them.</summary>
        public IScriptSelectionObject BlockEdgeSelection { get; private set; }

        /// <summary>What the edges go up to, as the script selects it.</summary>
        public IScriptSelectionObject TargetSelection { get; private set; }

        /// <summary>The secondary selection (what gives the direction), as the script selects it.</summary>
        public IScriptSelectionObject SecondarySelection { get; private set; }

        public Direction? Direction { get; private set; }

        public ExtrudeType ExtrudeType { get; private set; }

        public double Distance { get; private set; }

        public bool DoProjection { get; private set; }

        public override ICommand GetCommand()
        {
            IRootContext rootContext = context ?? ((IHasRootContext)InteractionWindow.ActiveWindow).RootContext;
            return new ExtrudeBlockEdgesUpToBodyCommand(rootContext, edges, upToPoints, secondary, null, Direction, ExtrudeType, Distance, DoProjection);
        }
    }
}
