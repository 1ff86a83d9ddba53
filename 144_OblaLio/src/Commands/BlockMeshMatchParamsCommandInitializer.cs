using System.Collections.Generic;
using System.Linq;
using OblaLio.Api.Scripting;
using OblaLio.Commands.Script;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays a BlockMeshMatchParamsCommand: the high and low block faces and the axis (as script
    /// selections made before the command runs) and the match inputs.
    /// </summary>
    public class BlockMeshMatchParamsCommandInitializer : EvalTrackerCommandInitializer
    {
        private readonly IInteractionWindow window;
        private readonly ICollection<IBlockFace> highFaces;
        private readonly ICollection<IBlockFace> lowFaces;
        private readonly IEvaluation axis;

        public BlockMeshMatchParamsCommandInitializer(IInteractionWindow window, ICollection<IBlockFace> highFaces, ICollection<IBlockFace> lowFaces, MatchControlInputs inputs, IEvaluation axis, ICommandInfo info = null)
            : base(info != null, info)
        {
            this.window = window;
            this.highFaces = highFaces ?? new List<IBlockFace>();
            this.lowFaces = lowFaces ?? new List<IBlockFace>();
            this.axis = axis;
            Inputs = inputs;
            var generator = Session.Current.ScriptingContext.ScriptRecordManager.GeneratorManger;
            HighFaces = generator.GenerateSelection(this.highFaces.Cast<IEvaluation>().ToList());
            LowFaces = generator.GenerateSelection(this.lowFaces.Cast<IEvaluation>().ToList());
            Axis = generator.GenerateSelection(axis != null ? new List<IEvaluation> { axis } : new List<IEvaluation>());
        }

        /// <summary>The high block faces, as the script selects them.</summary>
        public IScriptSelectionObject HighFaces { get; private set; }

        /// <summary>The low block faces, as the script selects them.</summary>
        public IScriptSelectionObject LowFaces { get; private set; }

        /// <summary>The axis, as the script selects it.</summary>
        public IScriptSelectionObject Axis { get; private set; }

        /// <summary>The transformation, tolerance, angle (degrees) and points of the match.</summary>
        public MatchControlInputs Inputs { get; private set; }

        public override ICommand GetCommand()
        {
            return new BlockMeshMatchParamsCommand(window ?? InteractionWindow.ActiveWindow, highFaces, lowFaces, Inputs, axis);
        }
    }
}
