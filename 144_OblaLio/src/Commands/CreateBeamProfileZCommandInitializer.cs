using OblaLio.Commands.CAE.Beams;
using OblaLio.Commands.Script;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays the making of a Z beam profile: the cross-section item made
    /// from the dimensions, the dimensions themselves and the creation type. The profile part is
    /// made by a <see cref="CreateBeamProfileFromLibraryCommand"/> in the given window.
    /// </summary>
    public class CreateBeamProfileZCommandInitializer : EvalTrackerCommandInitializer
    {
        private readonly IInteractionWindow window;

        public CreateBeamProfileZCommandInitializer(IInteractionWindow window, CrossSectionItem crossSection, double width1, double width2, double width3, double thickness1, double thickness2, double thickness3,
            CrossSectionItem.eCreationType creationType, ICommandInfo info = null)
            : base(true, info)
        {
            this.window = window;
            CrossSection = crossSection;
            Width1 = width1;
            Width2 = width2;
            Width3 = width3;
            Thickness1 = thickness1;
            Thickness2 = thickness2;
            Thickness3 = thickness3;
            CreationType = creationType;
        }

        /// <summary>The cross-section item the profile is made of.</summary>
        public CrossSectionItem CrossSection { get; private set; }

        /// <summary>The width of the top flange.</summary>
        public double Width1 { get; private set; }

        /// <summary>The height of the web.</summary>
        public double Width2 { get; private set; }

        /// <summary>The width of the bottom flange.</summary>
        public double Width3 { get; private set; }

        /// <summary>The thickness of the top flange.</summary>
        public double Thickness1 { get; private set; }

        /// <summary>The thickness of the web.</summary>
        public double Thickness2 { get; private set; }

        /// <summary>The thickness of the bottom flange.</summary>
        public double Thickness3 { get; private set; }

        /// <summary>How the profile is made.</summary>
        public CrossSectionItem.eCreationType CreationType { get; private set; }

        public override ICommand GetCommand()
        {
            return CreateBeamProfileFromLibraryCommand.Create(window, CrossSection, CreationType, false);
        }
    }
}
