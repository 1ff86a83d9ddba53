using OblaLio.Api.Scripting;
using OblaLio.Commands.Script;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays a ValidateBlockingCommand: the blocking validated (as a script
    /// selection) and every count, the quality and the tolerance it is validated against.
    /// </summary>
    public class ValidateBlockingCommandInitializer : EvalTrackerCommandInitializer
    {
        private readonly IInteractionWindow window;
        private readonly IBlocking blocking;

        public ValidateBlockingCommandInitializer(IInteractionWindow window, IBlocking blocking, int numberFree, int numberSwept, int numberMapped,
            int numberSingleEdges, int numberDoubleEdges, int numberMultipleEdges, int numberSingleFaces, int numberDoubleFaces, int numberMultipleFaces,
            int numberNodes, int numberElements, double quality, double tolerance, ICommandInfo info = null)
            : base(info != null, info)
        {
            this.window = window;
            this.blocking = blocking;
            NumberFree = numberFree;
            NumberSwept = numberSwept;
            NumberMapped = numberMapped;
            NumberSingleEdges = numberSingleEdges;
            NumberDoubleEdges = numberDoubleEdges;
            NumberMultipleEdges = numberMultipleEdges;
            NumberSingleFaces = numberSingleFaces;
            NumberDoubleFaces = numberDoubleFaces;
            NumberMultipleFaces = numberMultipleFaces;
            NumberNodes = numberNodes;
            NumberElements = numberElements;
            Quality = quality;
            Tolerance = tolerance;
            BlockingSelection = Session.Current.ScriptingContext.ScriptRecordManager.GeneratorManger.GenerateSelection(new IEvaluation[] { blocking });
        }

        /// <summary>The blocking validated, as the script selects it.</summary>
        public IScriptSelectionObject BlockingSelection { get; private set; }

        public int NumberFree { get; private set; }

        public int NumberSwept { get; private set; }

        public int NumberMapped { get; private set; }

        public int NumberSingleEdges { get; private set; }

        public int NumberDoubleEdges { get; private set; }

        public int NumberMultipleEdges { get; private set; }

        public int NumberSingleFaces { get; private set; }

        public int NumberDoubleFaces { get; private set; }

        public int NumberMultipleFaces { get; private set; }

        public int NumberNodes { get; private set; }

        public int NumberElements { get; private set; }

        public double Quality { get; private set; }

        public double Tolerance { get; private set; }

        public override ICommand GetCommand()
        {
            return new ValidateBlockingCommand(window ?? InteractionWindow.ActiveWindow, blocking, NumberFree, NumberSwept, NumberMapped,
                NumberSingleEdges, NumberDoubleEdges, NumberMultipleEdges, NumberSingleFaces, NumberDoubleFaces, NumberMultipleFaces,
                NumberNodes, NumberElements, Quality, Tolerance);
        }
    }
}
