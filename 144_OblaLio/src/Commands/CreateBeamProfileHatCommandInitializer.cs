using OblaLio.Commands.CAE.Beams;
using OblaLio.Commands.Script;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays the making of a hat beam profile: the cross-section item made
    /// from the dimensions, the dimensions themselves and the creation type. The profile part is
    /// made by a <see cref="CreateBeamProfileFromLibraryCommand"/> in the given window.
    /// </summary>
    public class CreateBeamProfileHatCommandInitializer : EvalTrackerCommandInitializer
    {
        private readonly IInteractionWindow window;

        public CreateBeamProfileHatCommandInitializer(IInteractionWindow window, CrossSectionItem crossSection, double width1, double width2, double width3, double width4, double thickness1, double thickness2, double thickness3, double thickness4, double thickness5,
            CrossSectionItem.eCreationType creationType, ICommandInfo info = null)
            : base(true, info)
        {
            this.window = window;
            CrossSection = crossSection;
            Width1 = width1;
            Width2 = width2;
            Width3 = width3;
            Width4 = width4;
            Thickness1 = thickness1;
            Thickness2 = thickness2;
            Thickness3 = thickness3;
            Thickness4 = thickness4;
            Thickness5 = thickness5;
            CreationType = creationType;
        }

        /// <summary>The cross-section item the profile is made of.</summary>
        public CrossSectionItem CrossSection { get; private set; }

        /// <summary>Width 1.</summary>
        public double Width1 { get; private set; }

        /// <summary>Width 2.</summary>
        public double Width2 { get; private set; }

        /// <summary>Width 3.</summary>
        public double Width3 { get; private set; }

        /// <summary>Width 4.</summary>
        public double Width4 { get; private set; }

        /// <summary>Thickness 1.</summary>
        public double Thickness1 { get; private set; }

        /// <summary>Thickness 2.</summary>
        public double Thickness2 { get; private set; }

        /// <summary>Thickness 3.</summary>
        public double Thickness3 { get; private set; }

        /// <summary>Thickness 4.</summary>
        public double Thickness4 { get; private set; }

        /// <summary>Thickness 5.</summary>
        public double Thickness5 { get; private set; }

        /// <summary>How the profile is made.</summary>
        public CrossSectionItem.eCreationType CreationType { get; private set; }

        public override ICommand GetCommand()
        {
            return CreateBeamProfileFromLibraryCommand.Create(window, CrossSection, CreationType, false);
        }
    }
}
