using OblaLio.Api.Scripting;
using OblaLio.Commands.Script;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays a ValidateMeshCommand: the mesh validated (as a script selection) and
    /// the node and element counts, quality and tolerance it is validated against.
    /// </summary>
    public class ValidateMeshCommandInitializer : EvalTrackerCommandInitializer
    {
        private readonly IInteractionWindow window;
        private readonly IEvaluation mesh;

        public ValidateMeshCommandInitializer(IInteractionWindow window, IEvaluation mesh, int numberNodes, int numberElements, double quality, double tolerance,
            ICommandInfo info = null)
            : base(info != null, info)
        {
            this.window = window;
            this.mesh = mesh;
            NumberNodes = numberNodes;
            NumberElements = numberElements;
            Quality = quality;
            Tolerance = tolerance;
            MeshSelection = Session.Current.ScriptingContext.ScriptRecordManager.GeneratorManger.GenerateSelection(new IEvaluation[] { mesh });
        }

        /// <summary>The mesh validated, as the script selects it.</summary>
        public IScriptSelectionObject MeshSelection { get; private set; }

        /// <summary>The node count expected (0: not checked).</summary>
        public int NumberNodes { get; private set; }

        /// <summary>The element count expected (0: not checked).</summary>
        public int NumberElements { get; private set; }

        /// <summary>The average element quality expected (0: not checked).</summary>
        public double Quality { get; private set; }

        /// <summary>The relative tolerance of the counts and the quality.</summary>
        public double Tolerance { get; private set; }

        public override ICommand GetCommand()
        {
            return new ValidateMeshCommand(window ?? InteractionWindow.ActiveWindow, mesh, NumberNodes, NumberElements, Quality, Tolerance);
        }
    }
}
