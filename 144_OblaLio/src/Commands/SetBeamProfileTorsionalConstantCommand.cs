using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Sets the torsional constant of a beam profile: the profile part's section properties, as they are
    /// now, are saved as its custom beam properties with the new values.
    /// </summary>
    public sealed class SetBeamProfileTorsionalConstantCommand : ICommand
    {
        private readonly SelectionPoint profile;
        private readonly double torsionalConstant;

        private SetBeamProfileTorsionalConstantCommand(SelectionPoint profile, double torsionalConstant)
        {
            this.profile = profile;
            this.torsionalConstant = torsionalConstant;
        }

        /// <summary>
        /// The command for the profile part the selection point names.
        /// </summary>
        public static SetBeamProfileTorsionalConstantCommand Create(SelectionPoint profile, double torsionalConstant)
        {
            return new SetBeamProfileTorsionalConstantCommand(profile, torsionalConstant);
        }

        public string Name
        {
            get { return "Set Beam Profile Torsional Constant"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            IPart profilePart = profile.Target as IPart;
            BeamProfileAspect aspect = profilePart == null ? null : BeamProfileAspect.GetBeamProfileAspect(Occurrence.GetMaster(profilePart));
            if (aspect == null || aspect.BeamProperties == null)
                throw CommandException.Create(Name);

            BeamProperties properties = new BeamProperties(aspect.BeamProperties);
            properties.TorsionalConstant = torsionalConstant;
            aspect.CustomBeamProperties = properties;
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }

        public bool IsAborted
        {
            get { return false; }
        }
    }
}
