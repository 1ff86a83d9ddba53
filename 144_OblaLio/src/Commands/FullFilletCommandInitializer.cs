using System.Collections.Generic;
using OblaLio.Commands.Script;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>Records and replays a FullFilletCommand: the three faces picked.</summary>
    public class FullFilletCommandInitializer : EvalTrackerCommandInitializer
    {
        private readonly IInteractionWindow window;

        public FullFilletCommandInitializer(IInteractionWindow window, ICollection<IEvaluation> nomFaces, ICommandInfo info = null)
            : base(true, info)
        {
            this.window = window;
            NomFaces = nomFaces ?? new List<IEvaluation>();
        }

        /// <summary>The faces picked: the middle face and the two side faces.</summary>
        public ICollection<IEvaluation> NomFaces { get; private set; }

        public override ICommand GetCommand()
        {
            return new FullFilletCommand(window ?? InteractionWindow.ActiveWindow, NomFaces);
        }
    }
}
