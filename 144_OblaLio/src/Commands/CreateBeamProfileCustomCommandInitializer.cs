using OblaLio.Commands.CAE.Beams;
using OblaLio.Commands.Script;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays the making of a custom beam profile: a profile described by its
    /// section properties, which are saved on the new profile part over the ones of its
    /// (placeholder) section.
    /// </summary>
    public class CreateBeamProfileCustomCommandInitializer : EvalTrackerCommandInitializer
    {
        private readonly IInteractionWindow window;

        public CreateBeamProfileCustomCommandInitializer(IInteractionWindow window, CrossSectionItem crossSection, BeamProperties beamProperties,
            CrossSectionItem.eCreationType creationType, ICommandInfo info = null)
            : base(true, info)
        {
            this.window = window;
            CrossSection = crossSection;
            BeamProperties = beamProperties;
            CreationType = creationType;
        }

        /// <summary>The cross-section item the profile is made of.</summary>
        public CrossSectionItem CrossSection { get; private set; }

        /// <summary>The section properties of the profile.</summary>
        public BeamProperties BeamProperties { get; private set; }

        /// <summary>How the profile is made.</summary>
        public CrossSectionItem.eCreationType CreationType { get; private set; }

        public override ICommand GetCommand()
        {
            CreateBeamProfileFromLibraryCommand command = CreateBeamProfileFromLibraryCommand.Create(window, CrossSection, CreationType, false);
            command.CustomBeamProperties = BeamProperties;
            return command;
        }
    }
}
