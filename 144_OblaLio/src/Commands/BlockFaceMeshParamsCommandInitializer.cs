using System.Collections.Generic;
using System.Linq;
using OblaLio.Api.Scripting;
using OblaLio.Commands.Script;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays a BlockFaceMeshParamsCommand: the block faces (as a script selection) and the size inputs.
    /// </summary>
    public class BlockFaceMeshParamsCommandInitializer : EvalTrackerCommandInitializer
    {
        private readonly IInteractionWindow window;
        private readonly ICollection<IBlockFace> faces;

        public BlockFaceMeshParamsCommandInitializer(IInteractionWindow window, ICollection<IBlockFace> faces, SizeControlInputs inputs, ICommandInfo info = null)
            : base(info != null, info)
        {
            this.window = window;
            this.faces = faces ?? new List<IBlockFace>();
            ElementSize = inputs.ElementSize;
            DefeatureSize = inputs.DefeatureSize;
            GrowthRate = inputs.GrowthRate;
            GrowthHeight = inputs.GrowthHeight;
            SizeFunction = inputs.SizeFunction;
            CurvatureMinSize = inputs.CurvatureMinSize;
            CurvatureNormalAngle = inputs.CurvatureNormalAngle;
            ProximityDirection = inputs.ProximityDirection;
            ProximityMinSize = inputs.ProximityMinSize;
            NumCellsAcrossGap = inputs.NumCellsAcrossGap;
            ProximitySizeFunctionSource = inputs.ProximitySizeFunctionSource;
            FaceSelection = Session.Current.ScriptingContext.ScriptRecordManager.GeneratorManger.GenerateSelection(this.faces.Cast<IEvaluation>().ToList());
        }

        /// <summary>The block faces, as the script selects them.</summary>
        public IScriptSelectionObject FaceSelection { get; private set; }

        public double? ElementSize { get; private set; }

        public double? DefeatureSize { get; private set; }

        public double? GrowthRate { get; private set; }

        public double? GrowthHeight { get; private set; }

        public SizeFunctionType? SizeFunction { get; private set; }

        public double? CurvatureMinSize { get; private set; }

        public double? CurvatureNormalAngle { get; private set; }

        public ProximityDirectionType? ProximityDirection { get; private set; }

        public double? ProximityMinSize { get; private set; }

        public int? NumCellsAcrossGap { get; private set; }

        public ProximitySizeFunctionSourcesType? ProximitySizeFunctionSource { get; private set; }

        public override ICommand GetCommand()
        {
            var inputs = new SizeControlInputs
            {
                SizeMode = BriveVik.MeshModeler.AnalysisEdgeControlSizeMode.MeshSizeControl,
                ElementSize = ElementSize,
                DefeatureSize = DefeatureSize,
                GrowthRate = GrowthRate,
                GrowthHeight = GrowthHeight,
                SizeFunction = SizeFunction,
                CurvatureMinSize = CurvatureMinSize,
                CurvatureNormalAngle = CurvatureNormalAngle,
                ProximityDirection = ProximityDirection,
                ProximityMinSize = ProximityMinSize,
                NumCellsAcrossGap = NumCellsAcrossGap,
                ProximitySizeFunctionSource = ProximitySizeFunctionSource
            };
            return new BlockFaceMeshParamsCommand(window ?? InteractionWindow.ActiveWindow, faces, inputs);
        }
    }
}
