using System.Collections.Generic;
using OblaLio.SheetMetal;
using OblaLio.UserInterface;

namespace OblaLio.Commands.SheetMetal
{
    /// <summary>
    /// Reverses sheet metal junctions: each junction among the inputs, or found on an input
    /// edge, exchanges the roles of its two edges (<see cref="ISheetMetalJunction.Flip"/>).
    /// </summary>
    public class ReverseSheetMetalObjectsCommand : ICommand
    {
        private readonly IInteractionWindow window;
        private readonly GeometryCommandOptions options;
        private readonly ICollection<IEvaluation> inputs;
        private readonly PullResults pullResults;

        public ReverseSheetMetalObjectsCommand(IInteractionWindow window, GeometryCommandOptions options, ICollection<IEvaluation> inputs, PullResults pullResults)
        {
            Argument.IsNotNull("inputs", inputs);
            this.window = window;
            this.options = options;
            this.inputs = inputs;
            this.pullResults = pullResults;
        }

        /// <summary>
        /// The inputs that are live junctions, or edges that lie on one; false when there is none.
        /// </summary>
        public static bool TryGetArguments(IEnumerable<IEvaluation> selection, out ICollection<IEvaluation> inputs)
        {
            inputs = new List<IEvaluation>();
            if (selection == null)
                return false;
            foreach (IEvaluation eval in selection)
            {
                if (GetJunction(eval) != null && !inputs.Contains(eval))
                    inputs.Add(eval);
            }
            return inputs.Count > 0;
        }

        private static ISheetMetalJunction GetJunction(IEvaluation eval)
        {
            ISheetMetalJunction junction = eval as ISheetMetalJunction;
            if (junction == null)
                junction = SheetMetalHelper.GetJunctionFromGivenOrOtherEndEdge(eval as INominalEdge);
            return junction != null && !junction.IsDeleted ? junction : null;
        }

        public string Name
        {
            get { return "Reverse Sheet Metal Junction"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            List<ISheetMetalJunction> junctions = new List<ISheetMetalJunction>();
            foreach (IEvaluation eval in inputs)
            {
                ISheetMetalJunction junction = GetJunction(eval);
                if (junction != null && !junctions.Contains(junction))
                    junctions.Add(junction);
            }
            if (junctions.Count == 0)
                throw CommandException.Create(Name);
            foreach (ISheetMetalJunction junction in junctions)
                junction.Flip();
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }

        public bool IsAborted
        {
            get { return false; }
        }
    }
}
