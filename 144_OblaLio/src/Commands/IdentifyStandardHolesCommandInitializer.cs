using System.Collections.Generic;
using OblaLio.Commands.Script;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays an <see cref="IdentifyStandardHolesCommand"/>: the identified holes
    /// turned into hole objects.
    /// </summary>
    public class IdentifyStandardHolesCommandInitializer : EvalTrackerCommandInitializer
    {
        private readonly IInteractionWindow window;

        public IdentifyStandardHolesCommandInitializer(IInteractionWindow window, ICollection<IdentifyStandardHolesCommand.IdentifiedHole> holes, ICommandInfo info = null)
            : base(true, info)
        {
            this.window = window;
            this.holes = holes ?? new List<IdentifyStandardHolesCommand.IdentifiedHole>();
        }

        /// <summary>The holes made into hole objects.</summary>
        public ICollection<IdentifyStandardHolesCommand.IdentifiedHole> holes { get; private set; }

        public override ICommand GetCommand()
        {
            return new IdentifyStandardHolesCommand(window ?? InteractionWindow.ActiveWindow, holes);
        }
    }
}
