using System.Collections.Generic;
using OblaLio.Commands.Script;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays a <see cref="ModifyStandardHolesCommand"/>: the holes and the creation
    /// info they are given.
    /// </summary>
    public class ModifyStandardHolesCommandInitializer : EvalTrackerCommandInitializer
    {
        private readonly IInteractionWindow window;

        public ModifyStandardHolesCommandInitializer(IInteractionWindow window, ICollection<INominalHole> holes, NominalHoleCreationInfo creationInfo, ICommandInfo info = null)
            : base(true, info)
        {
            this.window = window;
            Holes = holes ?? new List<INominalHole>();
            CreationInfo = creationInfo;
        }

        /// <summary>The holes modified.</summary>
        public ICollection<INominalHole> Holes { get; private set; }

        /// <summary>The standard, size and depths the holes are given.</summary>
        public NominalHoleCreationInfo CreationInfo { get; private set; }

        public override ICommand GetCommand()
        {
            return new ModifyStandardHolesCommand(window ?? InteractionWindow.ActiveWindow, Holes, CreationInfo);
        }
    }
}
