using System.Collections.Generic;
using OblaLio.Commands.Script;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays a <see cref="RemoveStandardHoleAssociationsCommand"/>: the holes whose
    /// association is removed and the geometry options.
    /// </summary>
    public class RemoveStandardHoleAssociationsCommandInitializer : EvalTrackerCommandInitializer
    {
        private readonly IInteractionWindow window;

        public RemoveStandardHoleAssociationsCommandInitializer(IInteractionWindow window, ICollection<INominalHole> holes, GeometryCommandOptions options, ICommandInfo info = null)
            : base(true, info)
        {
            this.window = window;
            Holes = holes ?? new List<INominalHole>();
            Options = options;
        }

        /// <summary>The holes whose association is removed.</summary>
        public ICollection<INominalHole> Holes { get; private set; }

        /// <summary>What the command keeps beside its change.</summary>
        public GeometryCommandOptions Options { get; private set; }

        public override ICommand GetCommand()
        {
            return new RemoveStandardHoleAssociationsCommand(window ?? InteractionWindow.ActiveWindow, Options, Holes);
        }
    }
}
