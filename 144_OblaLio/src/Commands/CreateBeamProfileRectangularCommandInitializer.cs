using OblaLio.Commands.CAE.Beams;
using OblaLio.Commands.Script;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays the making of a rectangular tube beam profile: the cross-section item made
    /// from the dimensions, the dimensions themselves and the creation type. The profile part is
    /// made by a <see cref="CreateBeamProfileFromLibraryCommand"/> in the given window.
    /// </summary>
    public class CreateBeamProfileRectangularCommandInitializer : EvalTrackerCommandInitializer
    {
        private readonly IInteractionWindow window;

        public CreateBeamProfileRectangularCommandInitializer(IInteractionWindow window, CrossSectionItem crossSection, double thickness, double width, double depth,
            CrossSectionItem.eCreationType creationType, ICommandInfo info = null)
            : base(true, info)
        {
            this.window = window;
            CrossSection = crossSection;
            Thickness = thickness;
            Width = width;
            Depth = depth;
            CreationType = creationType;
        }

        /// <summary>The cross-section item the profile is made of.</summary>
        public CrossSectionItem CrossSection { get; private set; }

        /// <summary>The wall thickness.</summary>
        public double Thickness { get; private set; }

        /// <summary>The width.</summary>
        public double Width { get; private set; }

        /// <summary>The depth.</summary>
        public double Depth { get; private set; }

        /// <summary>How the profile is made.</summary>
        public CrossSectionItem.eCreationType CreationType { get; private set; }

        public override ICommand GetCommand()
        {
            return CreateBeamProfileFromLibraryCommand.Create(window, CrossSection, CreationType, false);
        }
    }
}
