using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Sets the moments of inertia of a beam profile: the profile part's section properties, as they are
    /// now, are saved as its custom beam properties with the new values. A value given as null keeps the profile's own.
    /// </summary>
    public sealed class SetBeamProfileMomentOfInertiaCommand : ICommand
    {
        private readonly SelectionPoint profile;
        private readonly double? Ixx;
        private readonly double? Ixy;
        private readonly double? Iyy;

        private SetBeamProfileMomentOfInertiaCommand(SelectionPoint profile, double? Ixx, double? Ixy, double? Iyy)
        {
            this.profile = profile;
            this.Ixx = Ixx;
            this.Ixy = Ixy;
            this.Iyy = Iyy;
        }

        /// <summary>
        /// The command for the profile part the selection point names.
        /// </summary>
        public static SetBeamProfileMomentOfInertiaCommand Create(SelectionPoint profile, double? Ixx, double? Ixy, double? Iyy)
        {
            return new SetBeamProfileMomentOfInertiaCommand(profile, Ixx, Ixy, Iyy);
        }

        public string Name
        {
            get { return "Set Beam Profile Moment Of Inertia"; }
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
            if (Ixx.HasValue)
                properties.Ixx = Ixx.Value;
            if (Ixy.HasValue)
                properties.Ixy = Ixy.Value;
            if (Iyy.HasValue)
                properties.Iyy = Iyy.Value;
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
