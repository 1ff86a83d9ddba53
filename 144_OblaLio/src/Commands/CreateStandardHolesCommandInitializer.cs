using OblaLio.Collections;
using OblaLio.Commands.Script;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays a CreateStandardHolesCommand: the hole locations on each face, the
    /// secondary face the script picked (null when none) and the hole creation info.
    /// </summary>
    public class CreateStandardHolesCommandInitializer : EvalTrackerCommandInitializer
    {
        private readonly IInteractionWindow window;

        public CreateStandardHolesCommandInitializer(IInteractionWindow window, MultiValueDictionary<INominalFace, CreateStandardHolesCommand.HoleLocation> locations,
            INominalFace secondaryFace, NominalHoleCreationInfo creationInfo, ICommandInfo info = null)
            : base(true, info)
        {
            this.window = window;
            Locations = locations;
            SecondaryFace = secondaryFace;
            CreationInfo = creationInfo;
        }

        /// <summary>The hole locations, by the face each is placed on.</summary>
        public MultiValueDictionary<INominalFace, CreateStandardHolesCommand.HoleLocation> Locations { get; private set; }

        /// <summary>The secondary face the script picked; null when none.</summary>
        public INominalFace SecondaryFace { get; private set; }

        /// <summary>The standard, size and depths of the holes.</summary>
        public NominalHoleCreationInfo CreationInfo { get; private set; }

        public override ICommand GetCommand()
        {
            return new CreateStandardHolesCommand(window ?? InteractionWindow.ActiveWindow, Locations, null, CreationInfo);
        }
    }
}
