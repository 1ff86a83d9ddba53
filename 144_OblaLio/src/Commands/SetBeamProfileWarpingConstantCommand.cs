using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Sets the warping constant of a beam profile: the profile part's section properties, as they are
    /// now, are saved as its custom beam properties with the new values.
    /// </summary>
    public sealed class SetBeamProfileWarpingConstantCommand : ICommand
    {
        private readonly SelectionPoint profile;
        private readonly double warpingConstant;

        private SetBeamProfileWarpingConstantCommand(SelectionPoint profile, double warpingConstant)
        {
            this.profile = profile;
            this.warpingConstant = warpingConstant;
        }

        /// <summary>
        /// The command for the profile part the selection point names.
        /// </summary>
        public static SetBeamProfileWarpingConstantCommand Create(SelectionPoint profile, double warpingConstant)
        {
            return new SetBeamProfileWarpingConstantCommand(profile, warpingConstant);
        }

        public string Name
        {
            get { return "Set Beam Profile Warping Constant"; }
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
            properties.WarpingConstant = warpingConstant;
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
