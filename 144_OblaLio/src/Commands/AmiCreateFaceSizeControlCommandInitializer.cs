using System.Collections.Generic;
using System.Linq;
using OblaLio.Api.Scripting;
using OblaLio.Commands.Script;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays an AmiCreateFaceSizeControlCommand: the faces (as a script selection
    /// made before the command runs) and the size inputs of the control.
    /// </summary>
    public class AmiCreateFaceSizeControlCommandInitializer : EvalTrackerCommandInitializer
    {
        private readonly IInteractionWindow window;
        private readonly ICollection<INominalFace> faces;
        private readonly SizeControlInputs inputs;

        public AmiCreateFaceSizeControlCommandInitializer(IInteractionWindow window, ICollection<INominalFace> faces, SizeControlInputs inputs, ICommandInfo info = null)
            : base(info != null, info)
        {
            this.window = window;
            this.faces = faces ?? new List<INominalFace>();
            this.inputs = inputs;
            FaceSelection = Session.Current.ScriptingContext.ScriptRecordManager.GeneratorManger.GenerateSelection(this.faces.Cast<IEvaluation>().ToList());
        }

        /// <summary>The faces, as the script selects them.</summary>
        public IScriptSelectionObject FaceSelection { get; private set; }

        public double? ElementSize => inputs.ElementSize;

        public double? DefeatureSize => inputs.DefeatureSize;

        public double? GrowthRate => inputs.GrowthRate;

        public double? GrowthHeight => inputs.GrowthHeight;

        public SizeFunctionType? SizeFunction => inputs.SizeFunction;

        public double? CurvatureMinSize => inputs.CurvatureMinSize;

        public double? CurvatureNormalAngle => inputs.CurvatureNormalAngle;

        public ProximityDirectionType? ProximityDirection => inputs.ProximityDirection;

        public double? ProximityMinSize => inputs.ProximityMinSize;

        public int? NumCellsAcrossGap => inputs.NumCellsAcrossGap;

        public ProximitySizeFunctionSourcesType? ProximitySizeFunctionSource => inputs.ProximitySizeFunctionSource;

        public override ICommand GetCommand()
        {
            return new AmiCreateFaceSizeControlCommand(window ?? InteractionWindow.ActiveWindow, faces, inputs);
        }
    }
}
