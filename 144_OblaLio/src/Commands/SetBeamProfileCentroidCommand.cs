using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Sets the centroid of a beam profile: the profile part's section properties, as they are
    /// now, are saved as its custom beam properties with the new values. A value given as null keeps the profile's own.
    /// </summary>
    public sealed class SetBeamProfileCentroidCommand : ICommand
    {
        private readonly SelectionPoint part;
        private readonly double? Xcentroid;
        private readonly double? Ycentroid;

        private SetBeamProfileCentroidCommand(SelectionPoint part, double? Xcentroid, double? Ycentroid)
        {
            this.part = part;
            this.Xcentroid = Xcentroid;
            this.Ycentroid = Ycentroid;
        }

        /// <summary>
        /// The command for the profile part the selection point names.
        /// </summary>
        public static SetBeamProfileCentroidCommand Create(SelectionPoint part, double? Xcentroid, double? Ycentroid)
        {
            return new SetBeamProfileCentroidCommand(part, Xcentroid, Ycentroid);
        }

        public string Name
        {
            get { return "Set Beam Profile Centroid"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            IPart profilePart = part.Target as IPart;
            BeamProfileAspect aspect = profilePart == null ? null : BeamProfileAspect.GetBeamProfileAspect(Occurrence.GetMaster(profilePart));
            if (aspect == null || aspect.BeamProperties == null)
                throw CommandException.Create(Name);

            BeamProperties properties = new BeamProperties(aspect.BeamProperties);
            if (Xcentroid.HasValue)
                properties.CentroidX = Xcentroid.Value;
            if (Ycentroid.HasValue)
                properties.CentroidY = Ycentroid.Value;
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
