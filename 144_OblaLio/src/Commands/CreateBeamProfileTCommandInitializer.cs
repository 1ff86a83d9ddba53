using OblaLio.Commands.CAE.Beams;
using OblaLio.Commands.Script;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays the making of a T beam profile: the cross-section item made
    /// from the dimensions, the dimensions themselves and the creation type. The profile part is
    /// made by a <see cref="CreateBeamProfileFromLibraryCommand"/> in the given window.
    /// </summary>
    public class CreateBeamProfileTCommandInitializer : EvalTrackerCommandInitializer
    {
        private readonly IInteractionWindow window;

        public CreateBeamProfileTCommandInitializer(IInteractionWindow window, CrossSectionItem crossSection, double baseWidth, double flangeThickness, double webThickness, double depth,
            CrossSectionItem.eCreationType creationType, ICommandInfo info = null)
            : base(true, info)
        {
            this.window = window;
            CrossSection = crossSection;
            BaseWidth = baseWidth;
            FlangeThickness = flangeThickness;
            WebThickness = webThickness;
            Depth = depth;
            CreationType = creationType;
        }

        /// <summary>The cross-section item the profile is made of.</summary>
        public CrossSectionItem CrossSection { get; private set; }

        /// <summary>The width of the flange.</summary>
        public double BaseWidth { get; private set; }

        /// <summary>The thickness of the flange.</summary>
        public double FlangeThickness { get; private set; }

        /// <summary>The thickness of the web.</summary>
        public double WebThickness { get; private set; }

        /// <summary>The overall depth.</summary>
        public double Depth { get; private set; }

        /// <summary>How the profile is made.</summary>
        public CrossSectionItem.eCreationType CreationType { get; private set; }

        public override ICommand GetCommand()
        {
            return CreateBeamProfileFromLibraryCommand.Create(window, CrossSection, CreationType, false);
        }
    }
}
