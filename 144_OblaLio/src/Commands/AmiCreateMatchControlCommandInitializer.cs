using System.Collections.Generic;
using System.Linq;
using OblaLio.Api.Scripting;
using OblaLio.Commands.Script;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays an AmiCreateMatchControlCommand: the high and low faces, the axis and the vertex
    /// pair (as script selections made before the command runs) and the match inputs.
    /// </summary>
    public class AmiCreateMatchControlCommandInitializer : EvalTrackerCommandInitializer
    {
        private readonly IInteractionWindow window;
        private readonly ICollection<INominalFace> highFaces;
        private readonly ICollection<INominalFace> lowFaces;
        private readonly ICollection<IEvaluation> axis;
        private readonly ICollection<IEvaluation> vertices;

        public AmiCreateMatchControlCommandInitializer(IInteractionWindow window, ICollection<INominalFace> highFaces, ICollection<INominalFace> lowFaces, ICollection<IEvaluation> axis, ICollection<IEvaluation> vertices, MatchControlInputs inputs, ICommandInfo info = null)
            : base(info != null, info)
        {
            this.window = window;
            this.highFaces = highFaces ?? new List<INominalFace>();
            this.lowFaces = lowFaces ?? new List<INominalFace>();
            this.axis = axis ?? new List<IEvaluation>();
            this.vertices = vertices ?? new List<IEvaluation>();
            Inputs = inputs;
            var generator = Session.Current.ScriptingContext.ScriptRecordManager.GeneratorManger;
            HighFaces = generator.GenerateSelection(this.highFaces.Cast<IEvaluation>().ToList());
            LowFaces = generator.GenerateSelection(this.lowFaces.Cast<IEvaluation>().ToList());
            Axis = generator.GenerateSelection(this.axis.ToList());
            VertexPoints = generator.GenerateSelection(this.vertices.ToList());
        }

        /// <summary>The high faces, as the script selects them.</summary>
        public IScriptSelectionObject HighFaces { get; private set; }

        /// <summary>The low faces, as the script selects them.</summary>
        public IScriptSelectionObject LowFaces { get; private set; }

        /// <summary>The axis, as the script selects it.</summary>
        public IScriptSelectionObject Axis { get; private set; }

        /// <summary>The high and low vertices, as the script selects them.</summary>
        public IScriptSelectionObject VertexPoints { get; private set; }

        /// <summary>The transformation, tolerance, angle (degrees) and points of the match.</summary>
        public MatchControlInputs Inputs { get; private set; }

        public override ICommand GetCommand()
        {
            return new AmiCreateMatchControlCommand(window ?? InteractionWindow.ActiveWindow, highFaces, lowFaces, axis, vertices, Inputs);
        }
    }
}
