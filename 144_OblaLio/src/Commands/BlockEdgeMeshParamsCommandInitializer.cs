using System.Collections.Generic;
using System.Linq;
using BriveVik.MeshModeler;
using OblaLio.Api.Scripting;
using OblaLio.Commands.Script;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays a BlockEdgeMeshParamsCommand: the block edges and the source edge (as script selections),
    /// every mesh parameter, whether they are copied to parallel edges and how the source edge is linked.
    /// </summary>
    public class BlockEdgeMeshParamsCommandInitializer : EvalTrackerCommandInitializer
    {
        private readonly IInteractionWindow window;
        private readonly ICollection<IBlockEdge> edges;
        private readonly IBlockEdge sourceEdge;

        public BlockEdgeMeshParamsCommandInitializer(IInteractionWindow window, ICollection<IBlockEdge> edges, SizeControlInputs inputs, bool copyToParallelEdges, IBlockEdge sourceEdge, int linkSourceBlockEdge, ICommandInfo info = null)
            : base(info != null, info)
        {
            this.window = window;
            this.edges = edges ?? new List<IBlockEdge>();
            this.sourceEdge = sourceEdge;
            SizeMode = inputs.SizeMode;
            ElementSize = inputs.ElementSize ?? 0;
            NumberDivision = inputs.NumberDivision;
            Behavior = inputs.Behavior;
            Bias = inputs.Bias;
            BiasOption = inputs.BiasOption;
            BiasFactor = inputs.BiasFactor;
            BiasGrowthRate = inputs.BiasGrowthRate;
            LeftSpacing = inputs.LeftSpacing;
            RightSpacing = inputs.RightSpacing;
            LeftGrowthRate = inputs.LeftGrowthRate;
            RightGrowthRate = inputs.RightGrowthRate;
            CopytoParallelEdges = copyToParallelEdges;
            LinkSourceBlockEdge = (BlockEdgeLink)linkSourceBlockEdge;
            EdgeSelection = Session.Current.ScriptingContext.ScriptRecordManager.GeneratorManger.GenerateSelection(this.edges.Cast<IEvaluation>().ToList());
            SourceEdge = Session.Current.ScriptingContext.ScriptRecordManager.GeneratorManger.GenerateSelection(sourceEdge != null ? new List<IEvaluation> { sourceEdge } : new List<IEvaluation>());
        }

        /// <summary>The block edges, as the script selects them.</summary>
        public IScriptSelectionObject EdgeSelection { get; private set; }

        /// <summary>The source edge, as the script selects it (empty when none).</summary>
        public IScriptSelectionObject SourceEdge { get; private set; }

        public AnalysisEdgeControlSizeMode SizeMode { get; private set; }

        public double ElementSize { get; private set; }

        public int NumberDivision { get; private set; }

        public AnalysisSizeControlBehavior Behavior { get; private set; }

        public AnalysisMeshControlBiasType Bias { get; private set; }

        public BiasOptions BiasOption { get; private set; }

        public double BiasFactor { get; private set; }

        public double BiasGrowthRate { get; private set; }

        public double LeftSpacing { get; private set; }

        public double RightSpacing { get; private set; }

        public double LeftGrowthRate { get; private set; }

        public double RightGrowthRate { get; private set; }

        /// <summary>Whether the parameters are copied to the parallel edges.</summary>
        public bool CopytoParallelEdges { get; private set; }

        /// <summary>How the source edge's bunching is taken.</summary>
        public BlockEdgeLink LinkSourceBlockEdge { get; private set; }

        public override ICommand GetCommand()
        {
            var inputs = new SizeControlInputs
            {
                SizeMode = SizeMode,
                ElementSize = ElementSize,
                NumberDivision = NumberDivision,
                Behavior = Behavior,
                Bias = Bias,
                BiasOption = BiasOption,
                BiasFactor = BiasFactor,
                BiasGrowthRate = BiasGrowthRate,
                LeftSpacing = LeftSpacing,
                RightSpacing = RightSpacing,
                LeftGrowthRate = LeftGrowthRate,
                RightGrowthRate = RightGrowthRate
            };
            return new BlockEdgeMeshParamsCommand(window ?? InteractionWindow.ActiveWindow, edges, inputs, CopytoParallelEdges, sourceEdge, (int)LinkSourceBlockEdge);
        }
    }
}
