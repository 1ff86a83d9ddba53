using OblaLio.Commands.CAE.Beams;
using OblaLio.Commands.Script;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays the making of a circular tube beam profile: the cross-section item made
    /// from the dimensions, the dimensions themselves and the creation type. The profile part is
    /// made by a <see cref="CreateBeamProfileFromLibraryCommand"/> in the given window.
    /// </summary>
    public class CreateBeamProfileCircularCommandInitializer : EvalTrackerCommandInitializer
    {
        private readonly IInteractionWindow window;

        public CreateBeamProfileCircularCommandInitializer(IInteractionWindow window, CrossSectionItem crossSection, double outerDiameter, double innerDiameter,
            CrossSectionItem.eCreationType creationType, ICommandInfo info = null)
            : base(true, info)
        {
            this.window = window;
            CrossSection = crossSection;
            OuterDiameter = outerDiameter;
            InnerDiameter = innerDiameter;
            CreationType = creationType;
        }

        /// <summary>The cross-section item the profile is made of.</summary>
        public CrossSectionItem CrossSection { get; private set; }

        /// <summary>The outside diameter.</summary>
        public double OuterDiameter { get; private set; }

        /// <summary>The inside diameter.</summary>
        public double InnerDiameter { get; private set; }

        /// <summary>How the profile is made.</summary>
        public CrossSectionItem.eCreationType CreationType { get; private set; }

        public override ICommand GetCommand()
        {
            return CreateBeamProfileFromLibraryCommand.Create(window, CrossSection, CreationType, false);
        }
    }
}
