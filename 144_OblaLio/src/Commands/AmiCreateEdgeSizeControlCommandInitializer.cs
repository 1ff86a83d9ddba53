using System.Collections.Generic;
using System.Linq;
using BriveVik.MeshModeler;
using OblaLio.Api.Scripting;
using OblaLio.Commands.Script;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays an AmiCreateEdgeSizeControlCommand: the edges (as a script selection
    /// made before the command runs) and every input of the control.
    /// </summary>
    public class AmiCreateEdgeSizeControlCommandInitializer : EvalTrackerCommandInitializer
    {
        private readonly IInteractionWindow window;
        private readonly ICollection<INominalEdge> edges;
        private readonly SizeControlInputs inputs;

        public AmiCreateEdgeSizeControlCommandInitializer(IInteractionWindow window, ICollection<INominalEdge> edges, SizeControlInputs inputs, ICommandInfo info = null)
            : base(info != null, info)
        {
            this.window = window;
            this.edges = edges ?? new List<INominalEdge>();
            this.inputs = inputs;
            EdgeSelection = Session.Current.ScriptingContext.ScriptRecordManager.GeneratorManger.GenerateSelection(this.edges.Cast<IEvaluation>().ToList());
        }

        /// <summary>The edges, as the script selects them.</summary>
        public IScriptSelectionObject EdgeSelection { get; private set; }

        public AnalysisEdgeControlSizeMode SizeMode => inputs.SizeMode;

        public int NumberDivision => inputs.NumberDivision;

        public double? ElementSize => inputs.ElementSize;

        public AnalysisSizeControlBehavior Behavior => inputs.Behavior;

        public AnalysisMeshControlBiasType Bias => inputs.Bias;

        public BiasOptions BiasOption => inputs.BiasOption;

        public double BiasFactor => inputs.BiasFactor;

        public double LeftSpacing => inputs.LeftSpacing;

        public double RightSpacing => inputs.RightSpacing;

        public double LeftGrowthRate => inputs.LeftGrowthRate;

        public double RightGrowthRate => inputs.RightGrowthRate;

        public override ICommand GetCommand()
        {
            return new AmiCreateEdgeSizeControlCommand(window ?? InteractionWindow.ActiveWindow, edges, inputs);
        }
    }
}
