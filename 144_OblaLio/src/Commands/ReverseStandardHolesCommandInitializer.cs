using System.Collections.Generic;
using OblaLio.Commands.Script;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays a <see cref="ReverseStandardHoleCommand"/>: the holes turned round.
    /// </summary>
    public class ReverseStandardHolesCommandInitializer : EvalTrackerCommandInitializer
    {
        private readonly IInteractionWindow window;

        public ReverseStandardHolesCommandInitializer(IInteractionWindow window, ICollection<INominalHole> holes, ICommandInfo info = null)
            : base(true, info)
        {
            this.window = window;
            Holes = holes ?? new List<INominalHole>();
        }

        /// <summary>The holes turned round.</summary>
        public ICollection<INominalHole> Holes { get; private set; }

        public override ICommand GetCommand()
        {
            return new ReverseStandardHoleCommand(window ?? InteractionWindow.ActiveWindow, Holes);
        }
    }
}
