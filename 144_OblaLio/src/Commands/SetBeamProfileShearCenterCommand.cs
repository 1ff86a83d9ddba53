using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Sets the shear center of a beam profile: the profile part's section properties, as they are
    /// now, are saved as its custom beam properties with the new values. A value given as null keeps the profile's own.
    /// </summary>
    public sealed class SetBeamProfileShearCenterCommand : ICommand
    {
        private readonly SelectionPoint profile;
        private readonly double? X_ShearCenter;
        private readonly double? Y_ShearCenter;

        private SetBeamProfileShearCenterCommand(SelectionPoint profile, double? X_ShearCenter, double? Y_ShearCenter)
        {
            this.profile = profile;
            this.X_ShearCenter = X_ShearCenter;
            this.Y_ShearCenter = Y_ShearCenter;
        }

        /// <summary>
        /// The command for the profile part the selection point names.
        /// </summary>
        public static SetBeamProfileShearCenterCommand Create(SelectionPoint profile, double? X_ShearCenter, double? Y_ShearCenter)
        {
            return new SetBeamProfileShearCenterCommand(profile, X_ShearCenter, Y_ShearCenter);
        }

        public string Name
        {
            get { return "Set Beam Profile Shear Center"; }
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
            if (X_ShearCenter.HasValue)
                properties.ShearCenterX = X_ShearCenter.Value;
            if (Y_ShearCenter.HasValue)
                properties.ShearCenterY = Y_ShearCenter.Value;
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
